/*
 * Exposes the Instructors and Modules lists as typed entity lists through a LINQ to SharePoint
 * data context bound to one site URL.
 */
using Microsoft.SharePoint.Linq;
namespace LINQ2SP
{
    public class Entities : DataContext
    {
        public Entities(string requestUrl) : base(requestUrl)
        {
        }

		[ListAttribute(Name="Instructors")]
		public EntityList<Instructor> Instructors
		{
			get
			{
				return this.GetList<Instructor>("Instructors");
			}
		}

		[ListAttribute(Name="Modules")]
		public EntityList<ModulesItem> Modules
		{
			get
			{
				return this.GetList<ModulesItem>("Modules");
			}
		}
    }
}
