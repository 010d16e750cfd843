// Stand-in for SharePoint's server object model, not its API: sites, lists and items of the farm
// file, a CAML <Where><Eq> query, and external-data columns resolved against the farm's entities.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Office.Server.Search.Query;

namespace Microsoft.SharePoint
{
    public class SPSite : IDisposable
    {
        internal readonly XDocument farm;
        internal readonly XElement site;

        public SPSite(string requestUrl)
        {
            farm = Farm.Load();
            site = Farm.Site(farm, requestUrl);
        }

        public SPWeb OpenWeb()
        {
            return new SPWeb(this);
        }

        public void Dispose()
        {
        }
    }

    public class SPWeb : IDisposable
    {
        internal SPWeb(SPSite site)
        {
            Lists = new SPListCollection(site);
        }

        public SPListCollection Lists { get; }

        public void Dispose()
        {
        }
    }

    public class SPListCollection
    {
        private readonly SPSite site;

        internal SPListCollection(SPSite site)
        {
            this.site = site;
        }

        public SPList this[string title]
        {
            get { return new SPList(site, Farm.Child(site.site, "List", "Title", title)); }
        }
    }

    public class SPList
    {
        private readonly SPSite site;
        private readonly XElement list;

        internal SPList(SPSite site, XElement list)
        {
            this.site = site;
            this.list = list;
        }

        /// <summary>Items whose column equals the value of the query's &lt;Where&gt;&lt;Eq&gt;, limited to its view fields.</summary>
        public SPListItemCollection GetItems(SPQuery query)
        {
            var eq = XElement.Parse("<Query>" + query.Query + "</Query>").Descendants("Eq").FirstOrDefault();
            var viewFields = XElement.Parse("<View>" + query.ViewFields + "</View>").Elements("FieldRef").Select(f => (string)f.Attribute("Name")).ToList();
            var items = new SPListItemCollection();
            foreach (var item in list.Elements("Item"))
            {
                if (eq == null || (string)item.Attribute((string)eq.Element("FieldRef").Attribute("Name")) == (string)eq.Element("Value"))
                    items.Add(new SPListItem(this, item, viewFields.Count > 0 ? viewFields : null));
            }
            return items;
        }

        public SPListItem GetItemById(int id)
        {
            return new SPListItem(this, Farm.Child(list, "Item", "ID", id.ToString()), null);
        }

        internal SPSite Site
        {
            get { return site; }
        }

        internal XElement Element
        {
            get { return list; }
        }
    }

    public class SPQuery
    {
        public string Query { get; set; }

        public string ViewFields { get; set; }
    }

    public class SPListItemCollection : List<SPListItem>
    {
    }

    public class SPListItem
    {
        private readonly SPList list;
        private readonly XElement item;
        private readonly List<string> viewFields;
        private readonly Dictionary<string, object> changes = new Dictionary<string, object>();

        internal SPListItem(SPList list, XElement item, List<string> viewFields)
        {
            this.list = list;
            this.item = item;
            this.viewFields = viewFields;
        }

        public int ID
        {
            get { return (int)item.Attribute("ID"); }
        }

        public object this[string fieldName]
        {
            get
            {
                if (changes.TryGetValue(fieldName, out var value))
                    return value;
                return viewFields == null || viewFields.Contains(fieldName) ? (string)item.Attribute(fieldName) : null;
            }
            set { changes[fieldName] = value; }
        }

        public SPFieldCollection Fields
        {
            get { return new SPFieldCollection(list); }
        }

        /// <summary>Writes the changed columns to the item and saves the farm file.</summary>
        public void Update()
        {
            foreach (var change in changes)
                item.SetAttributeValue(change.Key, change.Value);
            Farm.Save(list.Site.farm);
            changes.Clear();
        }
    }

    public class SPFieldCollection
    {
        private readonly SPList list;

        internal SPFieldCollection(SPList list)
        {
            this.list = list;
        }

        public SPField this[string name]
        {
            get
            {
                var field = Farm.Child(list.Element, "Field", "Name", name);
                return (string)field.Attribute("Type") == "BusinessData" ? new SPBusinessDataField(list, field) : new SPField(field);
            }
        }
    }

    public class SPField
    {
        internal readonly XElement element;

        internal SPField(XElement field)
        {
            this.element = field;
        }

        internal string InternalName
        {
            get { return (string)element.Attribute("Name"); }
        }
    }

    public class SPBusinessDataField : SPField
    {
        private readonly SPList list;

        internal SPBusinessDataField(SPList list, XElement field) : base(field)
        {
            this.list = list;
        }

        /// <summary>
        /// Finds the external row whose BdcFieldName column equals the text, throws when none does,
        /// and sets the column and its "_ID" column to the text and the row's identifier.
        /// </summary>
        public void ParseAndSetValue(SPListItem item, string value)
        {
            var entity = Farm.Entity(list.Site.site, (string)element.Attribute("EntityNamespace"), (string)element.Attribute("EntityName"));
            var rows = Farm.Child(entity, "LobSystemInstance", "Name", (string)element.Attribute("LobSystemInstance")).Elements("Row");
            var row = rows.FirstOrDefault(r => (string)r.Attribute((string)element.Attribute("BdcFieldName")) == value)
                ?? throw new ArgumentException("The value '" + value + "' was not found in " + (string)element.Attribute("EntityName") + ".");
            item[InternalName] = value;
            item[InternalName + "_ID"] = (string)row.Attribute((string)entity.Attribute("Identifier"));
        }
    }

    public class SPServiceContext
    {
        private readonly SPSite site;

        private SPServiceContext(SPSite site)
        {
            this.site = site;
        }

        public static SPServiceContext GetContext(SPSite site)
        {
            return new SPServiceContext(site);
        }

        /// <summary>The site's default search proxy, or null for another type or a site without one.</summary>
        public object GetDefaultProxy(Type serviceApplicationProxyType)
        {
            var id = (string)site.site.Attribute("SearchServiceApplication");
            return serviceApplicationProxyType == typeof(SearchServiceApplicationProxy) && id != null ? new SearchServiceApplicationProxy(Guid.Parse(id)) : null;
        }
    }
}
