// Example host for the connector: does the BDC runtime's part (provider registration, the
// LobSystemInstance with its "ElnozaCatalog" property, one call) and no more.
using System;
using System.Collections;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.SQLite;
using System.Data.SQLite.EF6;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.BusinessData.MetadataModel;
using Microsoft.BusinessData.SystemSpecific;
using ProductConnector.ProductModel;

namespace ProductConnector.Example
{
    public static class Program
    {
        private class SQLiteConfiguration : DbConfiguration
        {
            public SQLiteConfiguration()
            {
                SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
                SetProviderServices("System.Data.SQLite.EF6", (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices)));
            }
        }

        private static bool registered;

        /// <summary>Registers the SQLite provider once and returns the instance that names the database file.</summary>
        public static LobSystemInstance Catalog(string databaseFile)
        {
            if (!registered)
            {
                DbProviderFactories.RegisterFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
                DbConfiguration.SetConfiguration(new SQLiteConfiguration());
                registered = true;
            }
            var instance = new LobSystemInstance("ElnozaCatalog");
            instance.GetProperties()["ElnozaCatalog"] = "metadata=res://*/ElnozaBCSModel.csdl|res://*/ElnozaBCSModel.ssdl|res://*/ElnozaBCSModel.msl;"
                + "provider=System.Data.SQLite.EF6;provider connection string=\""
                + new SQLiteConnectionStringBuilder { DataSource = Path.GetFullPath(databaseFile) } + "\"";
            return instance;
        }

        public static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("Usage: ProductConnector.Example DatabaseFile Operation [ID | Property=Value ...]");
                return;
            }
            IContextProperty service = typeof(ProductService).GetMethod(args[1]) != null ? new ProductService() : new CategoryService();
            service.LobSystemInstance = Catalog(args[0]);
            var method = service.GetType().GetMethod(args[1]) ?? throw new ArgumentException("Unknown operation " + args[1] + ".");
            var parameters = method.GetParameters().Select(p => Argument(p.ParameterType, args.Skip(2).ToArray())).ToArray();
            try
            {
                var result = method.Invoke(service, parameters);
                if (result == null && method.ReturnType != typeof(void))
                    Console.WriteLine("(none)");
                Print(result);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
                Environment.ExitCode = 1;
            }
        }

        private static object Argument(Type type, string[] values)
        {
            if (type == typeof(int))
                return int.Parse(values[0]);
            var argument = Activator.CreateInstance(type);
            foreach (var pair in values.Select(v => v.Split('=', 2)))
            {
                var property = type.GetProperty(pair[0]);
                property.SetValue(argument, Convert.ChangeType(pair[1], property.PropertyType));
            }
            return argument;
        }

        private static void Print(object result)
        {
            if (result is Stream photo)
                Console.WriteLine(photo.Length + " bytes");
            else if (result is IEnumerable list)
                foreach (var item in list)
                    Print(item);
            else if (result != null)
                Console.WriteLine(string.Join(" ", result.GetType().GetProperties().Select(p => p.Name + "=" + p.GetValue(result))));
        }
    }
}
