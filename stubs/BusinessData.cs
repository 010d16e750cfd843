// Stand-in for SharePoint's Business Data Connectivity, not its API: the connector's interfaces and
// the client object model's catalog, entity and LobSystem, over the Entity elements of the farm file.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Microsoft.BusinessData.MetadataModel.Collections;
using Microsoft.BusinessData.Runtime;
using Microsoft.SharePoint;

namespace Microsoft.BusinessData.SystemSpecific
{
    public interface IContextProperty
    {
        IExecutionContext ExecutionContext { get; set; }
        Microsoft.BusinessData.MetadataModel.ILobSystemInstance LobSystemInstance { get; set; }
        Microsoft.BusinessData.MetadataModel.IMethodInstance MethodInstance { get; set; }
    }
}

namespace Microsoft.BusinessData.Runtime
{
    public interface IExecutionContext
    {
    }

    public class EntityFieldValueDictionary
    {
        public Dictionary<string, object> FieldValues { get; } = new Dictionary<string, object>();
    }

    public class MethodExecutionResult
    {
        public List<EntityFieldValueDictionary> ReturnParameterCollection { get; } = new List<EntityFieldValueDictionary>();
    }
}

namespace Microsoft.BusinessData.MetadataModel.Collections
{
    public interface INamedPropertyDictionary : IDictionary<string, object>
    {
    }

    public class LobSystemInstanceCollection : List<LobSystemInstance>
    {
    }
}

namespace Microsoft.BusinessData.MetadataModel
{
    public interface ILobSystemInstance
    {
        INamedPropertyDictionary GetProperties();
    }

    public interface IMethodInstance
    {
    }

    /// <summary>A named external system instance holding named properties, as the host hands one in.</summary>
    public class LobSystemInstance : ILobSystemInstance
    {
        private class NamedPropertyDictionary : Dictionary<string, object>, INamedPropertyDictionary
        {
        }

        private readonly NamedPropertyDictionary properties = new NamedPropertyDictionary();

        public LobSystemInstance(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public INamedPropertyDictionary GetProperties()
        {
            return properties;
        }
    }

    public class AppBdcCatalog
    {
        private readonly XElement site;

        internal AppBdcCatalog(XElement site)
        {
            this.site = site;
        }

        public Entity GetEntity(string entityNamespace, string entityName)
        {
            return new Entity(Farm.Entity(site, entityNamespace, entityName));
        }
    }

    public class Entity
    {
        private readonly XElement element;

        internal Entity(XElement element)
        {
            this.element = element;
        }

        public LobSystem GetLobSystem()
        {
            return new LobSystem(element);
        }

        /// <summary>Runs the named method instance over the rows that the given instance holds.</summary>
        public MethodExecutionResult Execute(string methodInstanceName, LobSystemInstance lobSystemInstance, object[] inputParams)
        {
            Farm.Child(element, "MethodInstance", "Name", methodInstanceName);
            var result = new MethodExecutionResult();
            foreach (var row in Farm.Child(element, "LobSystemInstance", "Name", lobSystemInstance.Name).Elements("Row"))
            {
                var values = new EntityFieldValueDictionary();
                foreach (var field in row.Attributes())
                    values.FieldValues.Add(field.Name.LocalName, field.Value);
                result.ReturnParameterCollection.Add(values);
            }
            return result;
        }
    }

    public class LobSystem
    {
        private readonly XElement entity;

        internal LobSystem(XElement entity)
        {
            this.entity = entity;
        }

        public LobSystemInstanceCollection GetLobSystemInstances()
        {
            var instances = new LobSystemInstanceCollection();
            instances.AddRange(entity.Elements("LobSystemInstance").Select(i => new LobSystemInstance((string)i.Attribute("Name"))));
            return instances;
        }
    }
}
