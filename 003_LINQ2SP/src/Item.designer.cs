using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.SharePoint.Linq;

namespace LINQ2SP
{
	public partial class Item : ITrackEntityState, ITrackOriginalValues, INotifyPropertyChanged, INotifyPropertyChanging
	{
		private System.Nullable<int> _id;
		private System.Nullable<int> _version;
		private string _path;
		private EntityState _entityState;
		private IDictionary<string, object> _originalValues;
		private string _title;

		public Item()
		{
		}

		[ColumnAttribute(Name="ID", Storage="_id", ReadOnly=true, FieldType="Counter")]
		public System.Nullable<int> Id
		{
			get
			{
				return this._id;
			}
			set
			{
				if ((this._id != value))
				{
					this.OnPropertyChanging("Id", this._id);
					this._id = value;
					this.OnPropertyChanged("Id");
				}
			}
		}

		[ColumnAttribute(Name="owshiddenversion", Storage="_version", ReadOnly=true, FieldType="Integer")]
		public System.Nullable<int> Version
		{
			get
			{
				return this._version;
			}
			set
			{
				if ((this._version != value))
				{
					this.OnPropertyChanging("Version", this._version);
					this._version = value;
					this.OnPropertyChanged("Version");
				}
			}
		}

		[ColumnAttribute(Name="FileDirRef", Storage="_path", ReadOnly=true, FieldType="Lookup", IsLookupValue=true)]
		public string Path
		{
			get
			{
				return this._path;
			}
			set
			{
				if ((this._path != value))
				{
					this.OnPropertyChanging("Path", this._path);
					this._path = value;
					this.OnPropertyChanged("Path");
				}
			}
		}

		[ColumnAttribute(Name="Title", Storage="_title", Required=true, FieldType="Text")]
		public virtual string Title
		{
			get
			{
				return this._title;
			}
			set
			{
				if ((this._title != value))
				{
					this.OnPropertyChanging("Title", this._title);
					this._title = value;
					this.OnPropertyChanged("Title");
				}
			}
		}

		EntityState ITrackEntityState.EntityState
		{
			get
			{
				return this._entityState;
			}
			set
			{
				if ((value != this._entityState))
				{
					this._entityState = value;
				}
			}
		}

		IDictionary<string, object> ITrackOriginalValues.OriginalValues
		{
			get
			{
				if ((this._originalValues == null))
				{
					this._originalValues = new Dictionary<string, object>();
				}
				return this._originalValues;
			}
		}
	}
}
