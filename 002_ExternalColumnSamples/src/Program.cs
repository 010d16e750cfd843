/*
 * Finds items in a SharePoint document library whose Company column equals a fixed value, prints
 * each match's Title and Company, then sets a new Company value on the last match and saves it.
 * The site and web are released by the using blocks before the final key-press prompt.
 */
using System;
using Microsoft.SharePoint;

namespace ExternalColumnSamples
{
    class Program
    {
        static void Main(string[] args)
        {
            using (SPSite loSite = new SPSite(@"http://sharepoint.example/bcs"))   //NOTE: Update with your test SharePoint server
            using (SPWeb loWeb = loSite.OpenWeb())
            {
                SPList loList = loWeb.Lists[@"Shared Documents"];

                Console.WriteLine(@"CAML Query");
                Console.WriteLine(@"**********");

                SPQuery loQuery = new SPQuery();
                loQuery.Query = @"<Where><Eq><FieldRef Name='Company'/><Value Type='Text'>Blue Yonder Airlines</Value></Eq></Where>"; //NOTE: Update with the data source value
                // ViewFields limits the returned columns to the two fields read in the loop below.
                loQuery.ViewFields = @"<FieldRef Name='Title'/><FieldRef Name='Company'/>";
                SPListItemCollection loItems = loList.GetItems(loQuery);

                int lnItemID = 0;
                int lnTotalItems = loItems.Count;
                Console.WriteLine(@"Found " + lnTotalItems + @" item(s).");
                foreach (SPListItem loItem in loItems)
                {
                    Console.WriteLine(loItem["Title"]);
                    Console.WriteLine(loItem["Company"]);

                    // Overwritten on every pass, so after the loop this holds the ID of the last
                    // item enumerated.
                    lnItemID = loItem.ID;
                }

                loItems = null;

                // With no matches, lnItemID stays 0 and nothing is fetched or updated.
                if (lnTotalItems > 0)
                {
                    Console.WriteLine();
                    Console.WriteLine(@"Column Update");
                    Console.WriteLine(@"*************");

                    SPListItem loItem = loList.GetItemById(lnItemID);

                    SPBusinessDataField loField;

                    // The cast fails at runtime unless Company is a business data column.
                    loField = (SPBusinessDataField)loItem.Fields["Company"];
                    loField.ParseAndSetValue(loItem, "Wingtip Toys");    //NOTE: Update with the data source value you wish to write to back out

                    // The new value is not persisted until Update is called.
                    loItem.Update();
                }
            }

            Console.WriteLine();
            Console.WriteLine(@"Done");
            Console.Read();
        }
    }
}
