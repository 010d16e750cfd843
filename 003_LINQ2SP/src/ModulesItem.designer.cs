using Microsoft.SharePoint.Linq;
using System;

namespace LINQ2SP
{
	[ContentTypeAttribute(Name="Item", Id="0x01", List="Modules")]
	public class ModulesItem : Item
	{
		private string _audience;
		private System.Nullable<double> _moduleID;
		private EntityRef<Instructor> _instructor;

		public ModulesItem()
		{
		_instructor = new EntityRef<Instructor>();
		_instructor.OnSync += new EventHandler<AssociationChangedEventArgs<Instructor>>(OnInstructorSync);
		_instructor.OnChanged += new EventHandler(OnInstructorChanged);
		_instructor.OnChanging += new EventHandler(OnInstructorChanging);
		}

		private void OnInstructorChanging(object sender, EventArgs e)
		{
			this.OnPropertyChanging("Instructor", this._instructor.Clone());
		}
		private void OnInstructorChanged(object sender, EventArgs e)
		{
			this.OnPropertyChanged("Instructor");
		}
		private void OnInstructorSync(object sender, AssociationChangedEventArgs<Instructor> e)
		{
			if (e.State == AssociationChangedState.Added)
				e.Item.ModulesItem.Add(this);
			else
			e.Item.ModulesItem.Remove(this);
		}
		
		[ColumnAttribute(Name="Audience", Storage="_audience", FieldType="Text")]
		public string Audience
		{
			get
			{
				return this._audience;
			}
			set
			{
				if ((this._audience != value))
				{
					this.OnPropertyChanging("Audience", this._audience);
					this._audience = value;
					this.OnPropertyChanged("Audience");
				}
			}
		}

		[ColumnAttribute(Name="ModuleID", Storage="_moduleID", FieldType="Number")]
		public System.Nullable<double> ModuleID
		{
			get
			{
				return this._moduleID;
			}
			set
			{
				if ((this._moduleID != value))
				{
					this.OnPropertyChanging("ModuleID", this._moduleID);
					this._moduleID = value;
					this.OnPropertyChanged("ModuleID");
				}
			}
		}

		

		[AssociationAttribute(Name="Instructor", Storage="_instructor", MultivalueType=AssociationType.Single, List="Instructors")]
		public Instructor Instructor
		{
			get
			{
				return this._instructor.GetEntity();
			}
			set
			{
				this._instructor.SetEntity(value);
			}
		}	}
}
