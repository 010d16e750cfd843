/*
 * Defines the plain Product and Category shapes handed to the host, and a service that reads,
 * creates, updates and deletes product rows and serves product photos. Each public method opens a
 * fresh ElnozaBCSCatalog from the connection string GetConnectionInfo takes from
 * LobSystemInstance. It works on ProductConnector.Product entities and maps them to or from the
 * plain Product, which has no photo field, so photos travel only through ReadPhoto as a stream.
 * The host must set LobSystemInstance before any call.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.BusinessData.MetadataModel;
using Microsoft.BusinessData.MetadataModel.Collections;
using Microsoft.BusinessData.Runtime;
using Microsoft.BusinessData.SystemSpecific;
using System.IO;

namespace ProductConnector.ProductModel
{
    /// <summary>
    /// Plain copy of a product row without Photo; inside this namespace the name Product means this
    /// class, so entity references are written ProductConnector.Product.
    /// </summary>
    public class Product
    {
        public int ProductID { get; set; }
        public int CategoryID { get; set; }
        public string Name { get; set; }
        public string Number { get; set; }
        public string Color { get; set; }
        public string Description { get; set; }


    }

    /// <summary>
    /// Plain copy of a category row, also used by CategoryService in the same namespace.
    /// </summary>
    public class Category
    {
        public int CategoryID { get; set; }
        public string Name { get; set; }
    }

    public class ProductService : IContextProperty
    {
        public IList<Product> ReadProducts()
        {

            ElnozaBCSCatalog context = new ElnozaBCSCatalog(GetConnectionInfo());
            // Every product, sorted by Name, is loaded when the foreach enumerates the query.
            var entities = from p in context.Products.OrderBy(p => p.Name)
                           select p;
            List<Product> list = new List<Product>();

            foreach (var entity in entities)
            {
                list.Add(new Product()
                {
                    ProductID = entity.ProductID,
                    CategoryID = entity.CategoryID,
                    Name = entity.Name,
                    Number = entity.Number,
                    Color = entity.Color,
                    Description = entity.Description
                });
            }

            return list;
        }



        public Product ReadProduct(int productID)
        {

            ElnozaBCSCatalog context = new ElnozaBCSCatalog(GetConnectionInfo());
            var entities = from p in context.Products
                           where p.ProductID == productID
                           select p;

            // Count() and each First() below run their own queries; zero or several matches give
            // null.
            if (entities.Count() == 1)
            {
                return new Product()
                {
                    ProductID = entities.First().ProductID,
                    CategoryID = entities.First().CategoryID,
                    Name = entities.First().Name,
                    Number = entities.First().Number,
                    Color = entities.First().Color,
                    Description = entities.First().Description
                };
            }
            else
            {
                return null;
            }

        }



        public Product CreateProduct(Product newProduct)
        {


            ElnozaBCSCatalog context = new ElnozaBCSCatalog(GetConnectionInfo());
            // ProductID is not copied, so the entity starts at 0, and the value read after
            // SaveChanges is the one that goes back into newProduct.
            ProductConnector.Product product = new ProductConnector.Product();
            product.CategoryID = newProduct.CategoryID;
            product.Name = newProduct.Name;
            product.Number = newProduct.Number;
            product.Color = newProduct.Color;
            product.Description = newProduct.Description;
            context.AddToProducts(product);
            context.SaveChanges();
            newProduct.ProductID = product.ProductID;
            return newProduct;
        }



        public void DeleteProduct(int productID)
        {

            ElnozaBCSCatalog context = new ElnozaBCSCatalog(GetConnectionInfo());
            // First throws InvalidOperationException for an unknown ID, so deleting a missing
            // product fails instead of doing nothing.
            ProductConnector.Product product = context.Products.First(p => p.ProductID == productID);
            context.DeleteObject(product);
            context.SaveChanges();
        }



        public void UpdateProduct(Product product)
        {

            ElnozaBCSCatalog context = new ElnozaBCSCatalog(GetConnectionInfo());
            // The lookup matches on the key, which is left unchanged, and every other field except
            // Photo is overwritten; a null Name or Number is rejected by the non-nullable setters.
            ProductConnector.Product adwProduct = context.Products.First(p => p.ProductID == product.ProductID);
            adwProduct.CategoryID = product.CategoryID;
            adwProduct.Name = product.Name;
            adwProduct.Color = product.Color;
            adwProduct.Description = product.Description;
            adwProduct.Number = product.Number;

            context.SaveChanges();

            return;
        }



        /// <summary>
        /// Returns the product's photo bytes as a stream (empty when none is stored), or null when
        /// no single product matches the ID.
        /// </summary>
        public Stream ReadPhoto(int productID)
        {
            ElnozaBCSCatalog context = new ElnozaBCSCatalog(GetConnectionInfo());
            var entities = from p in context.Products
                           where p.ProductID == productID
                           select p;

            if (entities.Count() == 1)
            {
                byte[] data = entities.First().Photo;

              
                // The stream wraps the array at position 0, so a reader gets the bytes from the
                // beginning.
                return new MemoryStream(data ?? new byte[0]);
              

            }
            else
            {
                return null;
            }
        }

        internal string GetConnectionInfo()
        {
            INamedPropertyDictionary properties = LobSystemInstance.GetProperties();
            // Same lookup as CategoryService.GetConnectionInfo; both must read the same property
            // for the two services to reach one catalog.
            if (properties.ContainsKey("ElnozaCatalog"))
                return properties["ElnozaCatalog"].ToString();
            else
                return string.Empty;
        }


        #region IContextProperty Members

        public IExecutionContext ExecutionContext { get; set; }
        public ILobSystemInstance LobSystemInstance { get; set; }
        public IMethodInstance MethodInstance { get; set; }

        #endregion
    }
}
