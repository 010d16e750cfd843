// Stand-in for SharePoint's search administration, not its API: the farm file's search service
// applications and their result sources.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Office.Server.Administration;
using Microsoft.Office.Server.Search.Administration.Query;
using Microsoft.SharePoint;

namespace Microsoft.Office.Server.Administration
{
    public class SearchServiceApplicationInfo
    {
        internal SearchServiceApplicationInfo(Guid id)
        {
            SearchServiceApplicationId = id;
        }

        public Guid SearchServiceApplicationId { get; }
    }
}

namespace Microsoft.Office.Server.Search.Query
{
    public class SearchServiceApplicationProxy
    {
        private readonly Guid id;

        internal SearchServiceApplicationProxy(Guid id)
        {
            this.id = id;
        }

        public SearchServiceApplicationInfo GetSearchServiceApplicationInfo()
        {
            return new SearchServiceApplicationInfo(id);
        }
    }
}

namespace Microsoft.Office.Server.Search.Administration.Query
{
    public class SourceRecord
    {
        public string Name { get; internal set; }

        public Guid Id { get; internal set; }
    }
}

namespace Microsoft.Office.Server.Search.Administration
{
    public enum SearchObjectLevel
    {
        SPWeb,
        SPSite,
        SPSiteSubscription,
        Ssa
    }

    public class SearchObjectFilter
    {
        public SearchObjectFilter(SearchObjectLevel level)
        {
            Level = level;
        }

        internal SearchObjectLevel Level { get; }
    }

    public class SearchService
    {
        public static SearchService Service
        {
            get { return new SearchService(); }
        }

        public IEnumerable<SearchServiceApplication> SearchServiceApplications
        {
            get { return Farm.Load().Root.Elements("SearchServiceApplication").Select(a => new SearchServiceApplication(a)).ToList(); }
        }
    }

    public class SearchServiceApplication
    {
        private readonly XElement application;

        internal SearchServiceApplication(XElement application)
        {
            this.application = application;
        }

        public SearchServiceApplicationInfo GetSearchServiceApplicationInfo()
        {
            return new SearchServiceApplicationInfo((Guid)application.Attribute("Id"));
        }

        /// <summary>The result sources defined at the filter's level.</summary>
        public List<SourceRecord> GetResultSourceList(SearchObjectFilter filter, bool canUse)
        {
            return application.Elements("ResultSource")
                .Where(s => Enum.Parse<SearchObjectLevel>((string)s.Attribute("Level")) == filter.Level)
                .Select(s => new SourceRecord { Name = (string)s.Attribute("Name"), Id = (Guid)s.Attribute("Id") })
                .ToList();
        }
    }
}
