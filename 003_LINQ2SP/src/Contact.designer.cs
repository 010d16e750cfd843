using Microsoft.SharePoint.Linq;

namespace LINQ2SP
{
	/// <summary>
	/// The Contact content type (0x0106); each property maps to the contact column of its internal name.
	/// </summary>
	[ContentTypeAttribute(Name="Contact", Id="0x0106")]
	public class Contact : Item
	{
		private string _lastName;
		private string _lastName0;
		private string _firstName;
		private string _eMail;
		private string _company;
		private string _jobTitle;
		private string _businessPhone;
		private string _homePhone;
		private string _mobileNumber;
		private string _faxNumber;
		private string _address;
		private string _city;
		private string _stateProvince;
		private string _zIPPostalCode;
		private string _countryRegion;
		private string _webPage;
		private string _comments;

		[ColumnAttribute(Name="LinkTitle", Storage="_lastName", ReadOnly=true, FieldType="Computed")]
		public virtual string LastName
		{
			get
			{
				return this._lastName;
			}
			set
			{
				if ((this._lastName != value))
				{
					this.OnPropertyChanging("LastName", this._lastName);
					this._lastName = value;
					this.OnPropertyChanged("LastName");
				}
			}
		}

		[ColumnAttribute(Name="LinkTitleNoMenu", Storage="_lastName0", ReadOnly=true, FieldType="Computed")]
		public virtual string LastName0
		{
			get
			{
				return this._lastName0;
			}
			set
			{
				if ((this._lastName0 != value))
				{
					this.OnPropertyChanging("LastName0", this._lastName0);
					this._lastName0 = value;
					this.OnPropertyChanged("LastName0");
				}
			}
		}

		[ColumnAttribute(Name="FirstName", Storage="_firstName", FieldType="Text")]
		public virtual string FirstName
		{
			get
			{
				return this._firstName;
			}
			set
			{
				if ((this._firstName != value))
				{
					this.OnPropertyChanging("FirstName", this._firstName);
					this._firstName = value;
					this.OnPropertyChanged("FirstName");
				}
			}
		}

		[ColumnAttribute(Name="EMail", Storage="_eMail", FieldType="Text")]
		public virtual string EMail
		{
			get
			{
				return this._eMail;
			}
			set
			{
				if ((this._eMail != value))
				{
					this.OnPropertyChanging("EMail", this._eMail);
					this._eMail = value;
					this.OnPropertyChanged("EMail");
				}
			}
		}

		[ColumnAttribute(Name="Company", Storage="_company", FieldType="Text")]
		public virtual string Company
		{
			get
			{
				return this._company;
			}
			set
			{
				if ((this._company != value))
				{
					this.OnPropertyChanging("Company", this._company);
					this._company = value;
					this.OnPropertyChanged("Company");
				}
			}
		}

		[ColumnAttribute(Name="JobTitle", Storage="_jobTitle", FieldType="Text")]
		public virtual string JobTitle
		{
			get
			{
				return this._jobTitle;
			}
			set
			{
				if ((this._jobTitle != value))
				{
					this.OnPropertyChanging("JobTitle", this._jobTitle);
					this._jobTitle = value;
					this.OnPropertyChanged("JobTitle");
				}
			}
		}

		[ColumnAttribute(Name="WorkPhone", Storage="_businessPhone", FieldType="Text")]
		public virtual string BusinessPhone
		{
			get
			{
				return this._businessPhone;
			}
			set
			{
				if ((this._businessPhone != value))
				{
					this.OnPropertyChanging("BusinessPhone", this._businessPhone);
					this._businessPhone = value;
					this.OnPropertyChanged("BusinessPhone");
				}
			}
		}

		[ColumnAttribute(Name="HomePhone", Storage="_homePhone", FieldType="Text")]
		public virtual string HomePhone
		{
			get
			{
				return this._homePhone;
			}
			set
			{
				if ((this._homePhone != value))
				{
					this.OnPropertyChanging("HomePhone", this._homePhone);
					this._homePhone = value;
					this.OnPropertyChanged("HomePhone");
				}
			}
		}

		[ColumnAttribute(Name="CellPhone", Storage="_mobileNumber", FieldType="Text")]
		public virtual string MobileNumber
		{
			get
			{
				return this._mobileNumber;
			}
			set
			{
				if ((this._mobileNumber != value))
				{
					this.OnPropertyChanging("MobileNumber", this._mobileNumber);
					this._mobileNumber = value;
					this.OnPropertyChanged("MobileNumber");
				}
			}
		}

		[ColumnAttribute(Name="WorkFax", Storage="_faxNumber", FieldType="Text")]
		public virtual string FaxNumber
		{
			get
			{
				return this._faxNumber;
			}
			set
			{
				if ((this._faxNumber != value))
				{
					this.OnPropertyChanging("FaxNumber", this._faxNumber);
					this._faxNumber = value;
					this.OnPropertyChanged("FaxNumber");
				}
			}
		}

		[ColumnAttribute(Name="WorkAddress", Storage="_address", FieldType="Note")]
		public virtual string Address
		{
			get
			{
				return this._address;
			}
			set
			{
				if ((this._address != value))
				{
					this.OnPropertyChanging("Address", this._address);
					this._address = value;
					this.OnPropertyChanged("Address");
				}
			}
		}

		[ColumnAttribute(Name="WorkCity", Storage="_city", FieldType="Text")]
		public virtual string City
		{
			get
			{
				return this._city;
			}
			set
			{
				if ((this._city != value))
				{
					this.OnPropertyChanging("City", this._city);
					this._city = value;
					this.OnPropertyChanged("City");
				}
			}
		}

		[ColumnAttribute(Name="WorkState", Storage="_stateProvince", FieldType="Text")]
		public virtual string StateProvince
		{
			get
			{
				return this._stateProvince;
			}
			set
			{
				if ((this._stateProvince != value))
				{
					this.OnPropertyChanging("StateProvince", this._stateProvince);
					this._stateProvince = value;
					this.OnPropertyChanged("StateProvince");
				}
			}
		}

		[ColumnAttribute(Name="WorkZip", Storage="_zIPPostalCode", FieldType="Text")]
		public virtual string ZIPPostalCode
		{
			get
			{
				return this._zIPPostalCode;
			}
			set
			{
				if ((this._zIPPostalCode != value))
				{
					this.OnPropertyChanging("ZIPPostalCode", this._zIPPostalCode);
					this._zIPPostalCode = value;
					this.OnPropertyChanged("ZIPPostalCode");
				}
			}
		}

		[ColumnAttribute(Name="WorkCountry", Storage="_countryRegion", FieldType="Text")]
		public virtual string CountryRegion
		{
			get
			{
				return this._countryRegion;
			}
			set
			{
				if ((this._countryRegion != value))
				{
					this.OnPropertyChanging("CountryRegion", this._countryRegion);
					this._countryRegion = value;
					this.OnPropertyChanged("CountryRegion");
				}
			}
		}

		[ColumnAttribute(Name="WebPage", Storage="_webPage", FieldType="URL")]
		public virtual string WebPage
		{
			get
			{
				return this._webPage;
			}
			set
			{
				if ((this._webPage != value))
				{
					this.OnPropertyChanging("WebPage", this._webPage);
					this._webPage = value;
					this.OnPropertyChanged("WebPage");
				}
			}
		}

		[ColumnAttribute(Name="Comments", Storage="_comments", FieldType="Note")]
		public virtual string Comments
		{
			get
			{
				return this._comments;
			}
			set
			{
				if ((this._comments != value))
				{
					this.OnPropertyChanging("Comments", this._comments);
					this._comments = value;
					this.OnPropertyChanged("Comments");
				}
			}
		}
	}
}
