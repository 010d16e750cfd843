using Microsoft.SharePoint.Linq;

namespace LINQ2SP
{
	[DerivedEntityClassAttribute(Type = typeof(Contact))]
	[DerivedEntityClassAttribute(Type = typeof(ModulesItem))]
	[ContentTypeAttribute(Name="Item", Id="0x01")]
	public partial class Item
	{
    
	}
}
