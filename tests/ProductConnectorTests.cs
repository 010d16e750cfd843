using System;
using System.Data.Entity.Core;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using ProductConnector.Example;
using ProductConnector.ProductModel;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>Each test gets a new database made from the connector's schema, and calls the services as the example host does.</summary>
    public class ProductConnectorTests
    {
        private readonly string database = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
        private readonly ProductService products = new ProductService();
        private readonly CategoryService categories = new CategoryService();

        public ProductConnectorTests()
        {
            Sql(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ElnozaCatalog.sql")));
            products.LobSystemInstance = categories.LobSystemInstance = Program.Catalog(database);
        }

        private void Sql(string sql, params SQLiteParameter[] parameters)
        {
            using (var connection = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = database }.ToString()))
            using (var command = new SQLiteCommand(sql, connection))
            {
                connection.Open();
                command.Parameters.AddRange(parameters);
                command.ExecuteNonQuery();
            }
        }

        [Fact]
        public void ProductOperations()
        {
            var road = products.CreateProduct(new Product { Name = "Road-150", Number = "BK-R150", CategoryID = 1, Color = "Red" });
            var helmet = products.CreateProduct(new Product { Name = "Helmet", Number = "HL-1", CategoryID = 2 });
            Assert.Equal(new[] { 1, 2 }, new[] { road.ProductID, helmet.ProductID });
            Assert.Equal(new[] { "Helmet", "Road-150" }, products.ReadProducts().Select(p => p.Name));

            Sql("UPDATE Product SET Photo = @photo WHERE ProductID = @id", new SQLiteParameter("@photo", new byte[] { 1, 2, 3 }), new SQLiteParameter("@id", road.ProductID));
            road.Color = "Black";
            products.UpdateProduct(road);
            Assert.Equal("Black", products.ReadProduct(road.ProductID).Color);
            Assert.Equal(3, products.ReadPhoto(road.ProductID).Length);
            Assert.Equal(0, products.ReadPhoto(helmet.ProductID).Length);

            products.DeleteProduct(helmet.ProductID);
            Assert.Equal(new[] { "Road-150" }, products.ReadProducts().Select(p => p.Name));
        }

        [Fact]
        public void CategoryOperations()
        {
            var bikes = categories.CreateCategory(new Category { Name = "Bikes" });
            var gear = categories.CreateCategory(new Category { Name = "Accessories" });
            Assert.Equal(new[] { 1, 2 }, new[] { bikes.CategoryID, gear.CategoryID });
            Assert.Equal(new[] { "Accessories", "Bikes" }, categories.ReadCategories().Select(c => c.Name));

            gear.Name = "Gear";
            categories.UpdateCategory(gear);
            Assert.Equal("Gear", categories.ReadCategory(gear.CategoryID).Name);

            products.CreateProduct(new Product { Name = "Road", Number = "R", CategoryID = bikes.CategoryID });
            products.CreateProduct(new Product { Name = "Helmet", Number = "H", CategoryID = gear.CategoryID });
            products.CreateProduct(new Product { Name = "Mountain", Number = "M", CategoryID = bikes.CategoryID });
            Assert.Equal(new[] { "Mountain", "Road" }, categories.CategoryToProduct(bikes.CategoryID).Select(p => p.Name));

            categories.DeleteCategory(gear.CategoryID);
            Assert.Equal(new[] { "Bikes" }, categories.ReadCategories().Select(c => c.Name));
        }

        [Fact]
        public void UnknownIdsReadAsNullAndFailOnDelete()
        {
            Assert.Null(products.ReadProduct(7));
            Assert.Null(products.ReadPhoto(7));
            Assert.Null(categories.ReadCategory(7));
            Assert.Throws<InvalidOperationException>(() => products.DeleteProduct(7));
            Assert.Throws<InvalidOperationException>(() => categories.DeleteCategory(7));
        }

        [Fact]
        public void AProductWithoutNumberIsRefused()
        {
            Assert.Throws<PropertyConstraintException>(() => products.CreateProduct(new Product { Name = "Road", CategoryID = 1 }));
            Assert.Empty(products.ReadProducts());
        }
    }
}
