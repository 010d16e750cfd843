/*
 * Serves reads and writes of categories, and the products of one category, to a host that fills
 * the three context properties at the bottom of the class. Each public method builds its own
 * ElnozaBCSCatalog from the connection string that GetConnectionInfo takes from LobSystemInstance.
 * It then queries or changes entity rows and copies the results into the plain Category and
 * Product classes of this namespace instead of returning tracked entities. LobSystemInstance must
 * be set before any method runs.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.BusinessData.MetadataModel;
using Microsoft.BusinessData.MetadataModel.Collections;
using Microsoft.BusinessData.Runtime;
using Microsoft.BusinessData.SystemSpecific;

namespace ProductConnector.ProductModel
{
    public class CategoryService : IContextProperty
    {
        public IList<Category> ReadCategories()
        {

            // The query runs only when the foreach enumerates it, and rows arrive ordered by Name.
            ElnozaBCSCatalog context = new ElnozaBCSCatalog (GetConnectionInfo());
            var entities = from c in context.Categories
                           orderby c.Name
                           select c;
            List<Category> list = new List<Category>();

            foreach (var entity in entities)
            {
                list.Add(new Category()
                {
                    CategoryID = entity.CategoryID,
                    Name = entity.Name
                });
            }

            return list;
        }



        public Category ReadCategory(int categoryID)
        {
            ElnozaBCSCatalog context = new ElnozaBCSCatalog(GetConnectionInfo());
            var entities = from c in context.Categories
                           where c.CategoryID == categoryID
                           select c;

            // Count() and each First() below run separate queries; any result other than exactly
            // one row, including zero, yields null.
            if (entities.Count() == 1)
            {
                return new Category()
                {
                    CategoryID = entities.First().CategoryID,
                    Name = entities.First().Name
                };
            }
            else
            {
                return null;
            }

        }



        /// <summary>
        /// Both CategoryID and Name come from the caller, and the key read back after SaveChanges
        /// is written onto the same object that is returned.
        /// </summary>
        public Category CreateCategory(Category newCategory)
        {
            ElnozaBCSCatalog context = new ElnozaBCSCatalog(GetConnectionInfo());
            ProductConnector.Category category = new ProductConnector.Category();
            category.CategoryID = newCategory.CategoryID;
            category.Name = newCategory.Name;

            context.AddToCategories(category);
            context.SaveChanges();
            newCategory.CategoryID = category.CategoryID;

            return newCategory;
        }



        public void UpdateCategory(Category category)
        {
            ElnozaBCSCatalog context = new ElnozaBCSCatalog(GetConnectionInfo());
            // First throws InvalidOperationException when no row has this ID. Reassigning the same
            // CategoryID reports no change, because that setter only acts when the value differs;
            // Name is non-nullable in the model, so a null Name is rejected by its setter.
            ProductConnector.Category adwCategory = context.Categories.First(c => c.CategoryID == category.CategoryID);
            adwCategory.CategoryID = category.CategoryID;
            adwCategory.Name = category.Name;

            context.SaveChanges();

            return;
        }



        public void DeleteCategory(int categoryID)
        {
            ElnozaBCSCatalog context = new ElnozaBCSCatalog(GetConnectionInfo());
            // First throws when the ID does not exist; DeleteObject only marks the entity, and
            // SaveChanges sends the delete.
            ProductConnector.Category category = context.Categories.First(c => c.CategoryID == categoryID);
            context.DeleteObject(category);
            context.SaveChanges();
        }



        public IList<Product> CategoryToProduct(int categoryID)
        {

            ElnozaBCSCatalog context = new ElnozaBCSCatalog(GetConnectionInfo());
            // Sorting before the filter still returns this category's products in name order;
            // Photo is not copied into the results.
            var entities = from p in context.Products.OrderBy(p => p.Name)
                           where p.CategoryID == categoryID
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

        internal string GetConnectionInfo()
        {
            // A null LobSystemInstance makes this call throw before any query is built.
            INamedPropertyDictionary properties = LobSystemInstance.GetProperties();
            // The connection string comes from the "ElnozaCatalog" property of the external
            // system instance. If that property is missing, string.Empty is returned.
            if (properties.ContainsKey("ElnozaCatalog"))
                return properties["ElnozaCatalog"].ToString();
            else
                return string.Empty;
        }

        public IExecutionContext ExecutionContext { get; set; }
        public ILobSystemInstance LobSystemInstance { get; set; }
        public IMethodInstance MethodInstance { get; set; }
    }
}
