using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Enterprise.Tests
{
    public class SharePointProgramTests
    {
        private const string Bcs = "http://sharepoint.example/bcs";

        [Fact]
        public void ExecuteFinderPrintsTheRowsOfTheNamedInstanceFieldByField()
        {
            TestHost.Farm();
            var lines = TestHost.Run("ExecuteFinder", Bcs, "CrmArchive", "Customer", "Elnoza.Crm", "ReadCustomers");
            Assert.Equal(new[] { "10", "Fabrikam Inc", "Denver", "11", "Adventure Works", "Bothell" }, lines);
        }

        [Fact]
        public void ExecuteFinderPrintsUsageAndErrorMessages()
        {
            TestHost.Farm();
            Assert.StartsWith("Useage: ExecuteFinder SiteCollectionUrl", TestHost.Run("ExecuteFinder", Bcs).Single());
            Assert.Equal("Sequence contains no elements", TestHost.Run("ExecuteFinder", Bcs, "CrmTest", "Customer", "Elnoza.Crm", "ReadCustomers").Single());
            Assert.Equal("MethodInstance 'ReadOrders' does not exist.", TestHost.Run("ExecuteFinder", Bcs, "CrmArchive", "Customer", "Elnoza.Crm", "ReadOrders").Single());
        }

        [Fact]
        public void ExternalColumnQueryPrintsExactlyTheMatches()
        {
            TestHost.Farm();
            var lines = TestHost.Run("ExternalColumnSamples");
            Assert.Equal(new[] { "Found 3 item(s).", "Fleet Contract", "Blue Yonder Airlines", "Catering Quote", "Blue Yonder Airlines", "Hangar Lease", "Blue Yonder Airlines" },
                lines.Skip(2).Take(7));
        }

        [Fact]
        public void ExternalColumnUpdateSavesTheLastMatchWithItsIdentifier()
        {
            var farm = TestHost.Farm();
            TestHost.Run("ExternalColumnSamples");
            var items = XDocument.Load(farm).Descendants("Item").Where(i => (string)i.Parent.Attribute("Title") == "Shared Documents").ToList();
            Assert.Equal(new[] { "Blue Yonder Airlines", "Contoso Ltd", "Blue Yonder Airlines", "Wingtip Toys", "Wingtip Toys" }, items.Select(i => (string)i.Attribute("Company")));
            Assert.Equal("2", (string)items[3].Attribute("Company_ID"));
        }

        [Fact]
        public void ExternalColumnWithNoMatchChangesNothing()
        {
            var farm = TestHost.Farm(f => f.Descendants("Item").Where(i => (string)i.Attribute("Company") == "Blue Yonder Airlines").Remove());
            var before = File.ReadAllText(farm);
            Assert.Equal(new[] { "CAML Query", "**********", "Found 0 item(s).", "Done" }, TestHost.Run("ExternalColumnSamples"));
            Assert.Equal(before, File.ReadAllText(farm));
        }

        [Fact]
        public void ExternalColumnRefusesAValueMissingFromTheExternalData()
        {
            var farm = TestHost.Farm(f => f.Descendants("Row").Where(r => (string)r.Attribute("CompanyName") == "Wingtip Toys").Remove());
            var before = File.ReadAllText(farm);
            Assert.Throws<ArgumentException>(() => TestHost.Run("ExternalColumnSamples"));
            Assert.Equal(before, File.ReadAllText(farm));
        }

        [Fact]
        public void ListResultSourcesPrintsTheSsaLevelSourcesOfTheSitesApplication()
        {
            TestHost.Farm();
            Assert.Equal(new[] { "Local SharePoint Results: 8413cd39-2156-4e00-b54d-11efd9abdb89", "Conversations: 459dd1b7-216f-4386-9709-287d5d22f568" },
                TestHost.Run("ListResultSources"));
        }
    }
}
