// Stand-in for SharePoint's client object model, not its API: the context opens a site of the
// farm file and answers at once, so Load and ExecuteQuery have nothing left to fetch.
using Microsoft.BusinessData.MetadataModel;

namespace Microsoft.SharePoint.Client
{
    public class ClientContext
    {
        public ClientContext(string webFullUrl)
        {
            Web = new Web(Farm.Site(Farm.Load(), webFullUrl));
        }

        public Web Web { get; }

        public void Load<T>(T clientObject)
        {
        }

        public void ExecuteQuery()
        {
        }
    }

    public class Web
    {
        private readonly System.Xml.Linq.XElement site;

        internal Web(System.Xml.Linq.XElement site)
        {
            this.site = site;
        }

        public AppBdcCatalog GetAppBdcCatalog()
        {
            return new AppBdcCatalog(site);
        }
    }
}
