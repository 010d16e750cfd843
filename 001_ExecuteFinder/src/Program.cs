using Microsoft.BusinessData.MetadataModel;
using Microsoft.BusinessData.MetadataModel.Collections;
using Microsoft.BusinessData.Runtime;
using Microsoft.SharePoint.Client;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ExecuteFinder
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                if (args.Count() != 5)
                {
                    throw new Exception("Useage: ExecuteFinder SiteCollectionUrl LobSystemInstance EntityName EntityNamespace FinderMethodInstance");
                }

                //Read the parameters provided to the console application.
                var siteCollectionUrl = args[0];
                var lobSystemInstanceName = args[1];
                var entityName = args[2];
                var entityNamespace = args[3];
                var methodInstanceName = args[4];

                //Configure an authenticated client context for SharePoint.
                var clientContext = new ClientContext(siteCollectionUrl);

                //Retrieve the specified <Entity> definition from the App's Catalog.
                var entity = clientContext.Web.GetAppBdcCatalog().GetEntity(entityNamespace, entityName);
                clientContext.Load(entity);

                //Get the <LobSystem> from the retrieved <Entity>.
                var lobSystem = entity.GetLobSystem();
                clientContext.Load(lobSystem);

                //Get the available <LobSystemInstances> from the <LobSystem>
                var lobSystemInstances = lobSystem.GetLobSystemInstances();
                clientContext.Load(lobSystemInstances);

                clientContext.ExecuteQuery();

                //Get the specific <LobSystemInstance> from the collection of available <LobSystemInstances>
                var lobSystemInstance = lobSystemInstances.Where(l => l.Name == lobSystemInstanceName).First();
                clientContext.Load(lobSystemInstance);

                //Execute the Finder Method instance specified on the entity, without parameters.
                var result = entity.Execute(methodInstanceName, lobSystemInstance, null);
                clientContext.Load(result);

                //Execute the remote operations defined so far (get lobsysteminstance, execute method).
                clientContext.ExecuteQuery();

                foreach (EntityFieldValueDictionary entityDictionary in result.ReturnParameterCollection)
                {
                    Dictionary<string, object> returnedEntity = entityDictionary.FieldValues;
                    foreach (KeyValuePair<string, object> fieldValue in returnedEntity)
                    {
                        Console.WriteLine(fieldValue.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            Console.Read();
        }
    }
}
