/*
 * Maps the SharePoint Contact content type (Id 0x0106) in the Instructors list to a LINQ to
 * SharePoint entity that inherits Contact. Almost every inherited contact column is overridden as
 * removed: both accessors throw InvalidOperationException and the editor hides them. What
 * Instructor adds is a read-only backward association to the Modules list. The constructor creates
 * the ModulesItem set and wires three events. OnChanging snapshots the set before an edit,
 * OnChanged reports the property as changed, and OnSync keeps each module's Instructor lookup
 * pointing back at this object.
 */
namespace LINQ2SP
{
	using System;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System.Collections.Generic;
	using System.Web;
	using Microsoft.SharePoint;
	using Microsoft.SharePoint.Linq;
	using Microsoft.SharePoint.Client;
	
	
	/// <summary>
	/// The content type Id and list name bind this class to rows of the Instructors list, so
	/// queries over that list materialize Instructor objects instead of plain Contact objects.
	/// </summary>
	[Microsoft.SharePoint.Linq.ContentTypeAttribute(Name="Contact", Id="0x0106", List="Instructors")]
	public class Instructor : Contact
	{
		//Fields
		private EntitySet<ModulesItem> _modulesItem;
		/// <summary>
		/// The set and its handlers are created here, before any item can be added, so every later
		/// change to ModulesItem raises change notifications and keeps back-references in step.
		/// </summary>
		public Instructor ()
		{
			this._modulesItem = new EntitySet<ModulesItem>();
			// OnSync fires for each item added to or removed from the set, and is what keeps the
			// module side of the link consistent.
			this._modulesItem.OnSync += new System.EventHandler<AssociationChangedEventArgs<ModulesItem>>(this.OnModulesItemSync);
			this._modulesItem.OnChanged += new System.EventHandler(this.OnModulesItemChanged);
			// OnChanging is wired separately from OnChanged so the old contents can be captured
			// before the set is modified.
			this._modulesItem.OnChanging += new System.EventHandler(this.OnModulesItemChanging);
		}
		
		#region Content type properties
		
		/// <summary>
		/// Each removed column follows the same pattern: RemovedColumnAttribute marks it as absent
		/// from this list, and EditorBrowsable(Never) keeps it out of code completion.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Microsoft.SharePoint.Linq.RemovedColumnAttribute()]
		public override string LastName
		{
			get
			{
				// Both accessors throw, so code written against Contact compiles but fails at run
				// time for an Instructor. The message names the internal field LinkTitle, not the
				// property LastName.
				throw new System.InvalidOperationException("Field LinkTitle was removed from content type Contact.");
			}
			set
			{
				throw new System.InvalidOperationException("Field LinkTitle was removed from content type Contact.");
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		
		[Microsoft.SharePoint.Linq.RemovedColumnAttribute()]
		public override string LastName0
		{
			get
			{
				// LastName0 maps to the internal field LinkTitleNoMenu, which is the name this
				// message reports.
				throw new System.InvalidOperationException("Field LinkTitleNoMenu was removed from content type Contact.");
			}
			set
			{
				throw new System.InvalidOperationException("Field LinkTitleNoMenu was removed from content type Contact.");
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		
		[Microsoft.SharePoint.Linq.RemovedColumnAttribute()]
		public override string Title
		{
			get
			{
				throw new System.InvalidOperationException("Field Title was removed from content type Contact.");
			}
			set
			{
				throw new System.InvalidOperationException("Field Title was removed from content type Contact.");
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		
		[Microsoft.SharePoint.Linq.RemovedColumnAttribute()]
		public override string FirstName
		{
			get
			{
				throw new System.InvalidOperationException("Field FirstName was removed from content type Contact.");
			}
			set
			{
				throw new System.InvalidOperationException("Field FirstName was removed from content type Contact.");
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		
		[Microsoft.SharePoint.Linq.RemovedColumnAttribute()]
		public override string EMail
		{
			get
			{
				throw new System.InvalidOperationException("Field EMail was removed from content type Contact.");
			}
			set
			{
				throw new System.InvalidOperationException("Field EMail was removed from content type Contact.");
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		
		[Microsoft.SharePoint.Linq.RemovedColumnAttribute()]
		public override string Company
		{
			get
			{
				throw new System.InvalidOperationException("Field Company was removed from content type Contact.");
			}
			set
			{
				throw new System.InvalidOperationException("Field Company was removed from content type Contact.");
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		
		[Microsoft.SharePoint.Linq.RemovedColumnAttribute()]
		public override string JobTitle
		{
			get
			{
				throw new System.InvalidOperationException("Field JobTitle was removed from content type Contact.");
			}
			set
			{
				throw new System.InvalidOperationException("Field JobTitle was removed from content type Contact.");
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		
		[Microsoft.SharePoint.Linq.RemovedColumnAttribute()]
		public override string BusinessPhone
		{
			get
			{
				// The message reports the internal field name WorkPhone rather than BusinessPhone.
				// Search for that name when tracing the error.
				throw new System.InvalidOperationException("Field WorkPhone was removed from content type Contact.");
			}
			set
			{
				throw new System.InvalidOperationException("Field WorkPhone was removed from content type Contact.");
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		
		[Microsoft.SharePoint.Linq.RemovedColumnAttribute()]
		public override string HomePhone
		{
			get
			{
				throw new System.InvalidOperationException("Field HomePhone was removed from content type Contact.");
			}
			set
			{
				throw new System.InvalidOperationException("Field HomePhone was removed from content type Contact.");
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		
		[Microsoft.SharePoint.Linq.RemovedColumnAttribute()]
		public override string MobileNumber
		{
			get
			{
				// MobileNumber is reported under its internal field name CellPhone.
				throw new System.InvalidOperationException("Field CellPhone was removed from content type Contact.");
			}
			set
			{
				throw new System.InvalidOperationException("Field CellPhone was removed from content type Contact.");
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		
		[Microsoft.SharePoint.Linq.RemovedColumnAttribute()]
		public override string FaxNumber
		{
			get
			{
				throw new System.InvalidOperationException("Field WorkFax was removed from content type Contact.");
			}
			set
			{
				throw new System.InvalidOperationException("Field WorkFax was removed from content type Contact.");
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		
		[Microsoft.SharePoint.Linq.RemovedColumnAttribute()]
		public override string Address
		{
			get
			{
				// Address, City, StateProvince, ZIPPostalCode and CountryRegion report the
				// internal Work* field names (WorkAddress, WorkCity, WorkState, WorkZip,
				// WorkCountry).
				throw new System.InvalidOperationException("Field WorkAddress was removed from content type Contact.");
			}
			set
			{
				throw new System.InvalidOperationException("Field WorkAddress was removed from content type Contact.");
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		
		[Microsoft.SharePoint.Linq.RemovedColumnAttribute()]
		public override string City
		{
			get
			{
				throw new System.InvalidOperationException("Field WorkCity was removed from content type Contact.");
			}
			set
			{
				throw new System.InvalidOperationException("Field WorkCity was removed from content type Contact.");
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		
		[Microsoft.SharePoint.Linq.RemovedColumnAttribute()]
		public override string StateProvince
		{
			get
			{
				throw new System.InvalidOperationException("Field WorkState was removed from content type Contact.");
			}
			set
			{
				throw new System.InvalidOperationException("Field WorkState was removed from content type Contact.");
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		
		[Microsoft.SharePoint.Linq.RemovedColumnAttribute()]
		public override string ZIPPostalCode
		{
			get
			{
				throw new System.InvalidOperationException("Field WorkZip was removed from content type Contact.");
			}
			set
			{
				throw new System.InvalidOperationException("Field WorkZip was removed from content type Contact.");
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		
		[Microsoft.SharePoint.Linq.RemovedColumnAttribute()]
		public override string CountryRegion
		{
			get
			{
				throw new System.InvalidOperationException("Field WorkCountry was removed from content type Contact.");
			}
			set
			{
				throw new System.InvalidOperationException("Field WorkCountry was removed from content type Contact.");
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		
		[Microsoft.SharePoint.Linq.RemovedColumnAttribute()]
		public override string WebPage
		{
			get
			{
				throw new System.InvalidOperationException("Field WebPage was removed from content type Contact.");
			}
			set
			{
				throw new System.InvalidOperationException("Field WebPage was removed from content type Contact.");
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		
		[Microsoft.SharePoint.Linq.RemovedColumnAttribute()]
		public override string Comments
		{
			get
			{
				// Comments is the last removed column. Every override above throws on both get and
				// set.
				throw new System.InvalidOperationException("Field Comments was removed from content type Contact.");
			}
			set
			{
				throw new System.InvalidOperationException("Field Comments was removed from content type Contact.");
			}
		}
		
		/// <summary>
		/// Backward means the link is stored on Modules items through their Instructor lookup, not
		/// on the instructor. ReadOnly marks the association as read-only, and Storage names the
		/// backing field the provider fills directly.
		/// </summary>
		[Microsoft.SharePoint.Linq.AssociationAttribute(Name="Instructor", Storage="_modulesItem", ReadOnly=true, MultivalueType=AssociationType.Backward, List="Modules")]
		public EntitySet<ModulesItem> ModulesItem
		{
			get
			{
				return this._modulesItem;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than the field itself.
				// This keeps the handlers attached in the constructor; storing a new EntitySet in
				// the field would lose them.
				this._modulesItem.Assign(value);
			}
		}
		
		#endregion

		#region Change Handlers
		
		private void OnModulesItemChanging(object sender, EventArgs e)
		{
			// A clone is passed as the old value because the live set is about to change. Passing
			// the set itself would leave change tracking comparing the set with itself.
			this.OnPropertyChanging("ModulesItem", this._modulesItem.Clone());
		}
		
		private void OnModulesItemChanged(object sender, EventArgs e)
		{
			// This runs after the set has changed and pairs with the Changing notification above.
			this.OnPropertyChanged("ModulesItem");
		}
		
		private void OnModulesItemSync(object sender, AssociationChangedEventArgs<ModulesItem> e)
		{
            // This keeps both ends of the link consistent. Adding module M to ModulesItem sets
            // M.Instructor to this instructor, and removing M sets it to null.
            if (e.State == AssociationChangedState.Added)
				{
					e.Item.Instructor = this;
				}
            else
				{
					// Any state other than Added is treated as a removal, so the module's lookup
					// is cleared rather than left pointing at an instructor that no longer lists
					// it.
					e.Item.Instructor = null;
				}
		}
		#endregion

	}
}
#pragma warning restore 1591
