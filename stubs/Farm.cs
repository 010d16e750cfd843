// Stand-in for SharePoint, not its API: reads and saves the farm file named by SHAREPOINT_FARM.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint
{
    internal static class Farm
    {
        public static string FilePath
        {
            get
            {
                return Environment.GetEnvironmentVariable("SHAREPOINT_FARM")
                    ?? throw new InvalidOperationException("SHAREPOINT_FARM names no farm file.");
            }
        }

        public static XDocument Load()
        {
            return XDocument.Load(FilePath);
        }

        public static void Save(XDocument farm)
        {
            farm.Save(FilePath);
        }

        public static XElement Site(XDocument farm, string url)
        {
            return farm.Root.Elements("Site").FirstOrDefault(s => ((string)s.Attribute("Url")).TrimEnd('/') == url.TrimEnd('/'))
                ?? throw new FileNotFoundException("The site " + url + " could not be found.");
        }

        public static XElement Entity(XElement site, string entityNamespace, string entityName)
        {
            return site.Elements("Entity").FirstOrDefault(e => (string)e.Attribute("Namespace") == entityNamespace && (string)e.Attribute("Name") == entityName)
                ?? throw new ArgumentException("Entity " + entityNamespace + "." + entityName + " does not exist.");
        }

        public static XElement Child(XElement parent, string name, string key, string value)
        {
            return parent.Elements(name).FirstOrDefault(e => (string)e.Attribute(key) == value)
                ?? throw new ArgumentException(name + " '" + value + "' does not exist.");
        }
    }
}
