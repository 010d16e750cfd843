using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SharePoint;
using Microsoft.Office.Server;
using Microsoft.Office.Server.Administration;
using Microsoft.Office.Server.Search.Administration;
using Microsoft.Office.Server.Search.Administration.Query;
using Microsoft.Office.Server.Search.Query;



namespace ListResultSources
{
    class Program
    {
        static void Main(string[] args)
        {
            // Disposing the SPSite releases its resources once listing ends.
            using (SPSite site = new SPSite("http://intranet.portal.example"))
            {
                SPServiceContext serviceContext = SPServiceContext.GetContext(site);
                SearchServiceApplicationProxy searchProxy = 
                    serviceContext.GetDefaultProxy(
                    typeof(SearchServiceApplicationProxy)) as SearchServiceApplicationProxy;
                // GetDefaultProxy is read through "as", so a site with no default search proxy
                // leaves searchProxy null and this call throws.
                SearchServiceApplicationInfo info = searchProxy.GetSearchServiceApplicationInfo();

                // The local proxy only yields info, so the matching service application is found
                // by comparing SearchServiceApplicationId across the farm's search service;
                // FirstOrDefault gives null when none matches.
                SearchServiceApplication searchApplication = 
                    Microsoft.Office.Server.Search.Administration.SearchService.Service.SearchServiceApplications
                    .Where(i => i.GetSearchServiceApplicationInfo().SearchServiceApplicationId
                        == info.SearchServiceApplicationId).FirstOrDefault();

                // The scope is set as Farm Level since we will get the result sources list from the Farm level
                SearchObjectFilter filter = new SearchObjectFilter(SearchObjectLevel.Ssa);

                // CanUse is set as False since we need to get all the result sources and not the ones the current user has rights on
                List<SourceRecord> resultSourcesList = searchApplication.GetResultSourceList(filter, false);

                // Display the names and IDs of the results sources 
                foreach (SourceRecord source in resultSourcesList)
                {
                    Console.WriteLine(source.Name + ": " + source.Id);
                }
            }
            // Keeps the console window open until input arrives, after the site has been disposed.
            Console.Read();
        }
    }
}
