namespace ProductConnector
{
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.EntityClient;
    
    /// <summary>
    /// Object context for the catalog model. Every constructor passes "ElnozaBCSCatalog" as the
    /// default container name, so that name must match the entity container in the model.
    /// </summary>
    public class ElnozaBCSCatalog : ObjectContext
    {
        #region Constructors
    
        /// <summary>
        /// Initializes a new ElnozaBCSCatalog object using the connection string found in the 'ElnozaBCSCatalog' section of the application configuration file.
        /// </summary>
        public ElnozaBCSCatalog()
            : base("name=ElnozaBCSCatalog", "ElnozaBCSCatalog")
        {
            // All three constructors turn on lazy loading. A new constructor should do the same so
            // behaviour does not depend on which one was used.
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Initialize a new ElnozaBCSCatalog object.
        /// </summary>
        public ElnozaBCSCatalog(string connectionString)
            : base(connectionString, "ElnozaBCSCatalog")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Initialize a new ElnozaBCSCatalog object.
        /// </summary>
        public ElnozaBCSCatalog(EntityConnection connection)
            : base(connection, "ElnozaBCSCatalog")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        #endregion
        #region ObjectSet Properties
    
        public ObjectSet<Category> Categories
        {
            get
            {
                // The set is created on first access and reused for the life of this context. The
                // string must match the entity set name in the model.
                if ((_Categories == null))
                {
                    _Categories = base.CreateObjectSet<Category>("Categories");
                }
                return _Categories;
            }
        }
        private ObjectSet<Category> _Categories;
    
        public ObjectSet<Product> Products
        {
            get
            {
                if ((_Products == null))
                {
                    _Products = base.CreateObjectSet<Product>("Products");
                }
                return _Products;
            }
        }
        private ObjectSet<Product> _Products;

        #endregion
        #region AddTo Methods
    
        /// <summary>
        /// Deprecated Method for adding a new object to the Categories EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToCategories(Category category)
        {
            // The category stays in the Added state until SaveChanges is called.
            base.AddObject("Categories", category);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the Products EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToProducts(Product product)
        {
            base.AddObject("Products", product);
        }

        #endregion
    }
}
