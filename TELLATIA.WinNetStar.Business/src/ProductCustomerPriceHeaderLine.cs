#region Using Directives

using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

#endregion

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// ProductCustomerPriceHeaderLine Read Only Object.
	/// </summary>
	/// <remarks>
	/// This is a generated <see cref="ProductCustomerPriceHeaderLine"/> object.
	/// </remarks>
	[Serializable()] 
	public class ProductCustomerPriceHeaderLine : ReadOnlyBase<ProductCustomerPriceHeaderLine>
	{
		#region Private Declarations

		private int _id;
		private int _locationId;
		private int _customerId;
		private bool _inactive;
		/// <summary>
		/// Dates default to today until loaded, and the EmptyIsMin flag of these defaults decides
		/// how a NULL date in the row reads back.
		/// </summary>
		private SmartDate _startDate = new SmartDate(DateTime.Today);
		private SmartDate _endDate = new SmartDate(DateTime.Today);
		private string _name = string.Empty;
		private string _description = string.Empty;
		private string _externalReference = string.Empty;
		private string _memo = string.Empty;
		private bool _applyToInvoice = false;
		private bool _applyToWGInvoice = false;
		private bool _applyToServiceInvoice = false;
		private bool _applyToRentalInvoice = false;
		/// <summary>
		/// The field starts as the current user's name, but the public constructor resets it to
		/// empty.
		/// </summary>
		private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
		private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
		private string _c_reference_ID = string.Empty;
		private string _customerName = string.Empty;
		private bool _allowPriceBelowCost;

		#endregion
		#region Public Properties

		/// <summary>
		/// Gets the value for the property Id.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, true)]
		public int Id
		{
			get
			{
				// Each getter calls CanReadProperty with true, and since AddAuthorizationRules
				// adds no rules, read access is decided by the base class.
				CanReadProperty("Id", true);
				return _id;
			}
		}
		/// <summary>
		/// Gets the value for the property LocationId.
		/// </summary>
		public int LocationId
		{
			get
			{
				CanReadProperty("LocationId", true);
				return _locationId;
			}
		}
		/// <summary>
		/// Gets the value for the property CustomerId.
		/// </summary>
		public int CustomerId
		{
			get
			{
				CanReadProperty("CustomerId", true);
				return _customerId;
			}
		}
		/// <summary>
		/// Gets the value for the property Inactive.
		/// </summary>
		public bool Inactive
		{
			get
			{
				CanReadProperty("Inactive", true);
				return _inactive;
			}
		}
		/// <summary>
		/// Gets the StartDate property.
		/// </summary>
		public DateTime StartDate
		{
			get
			{
				CanReadProperty("StartDate", true);
				return _startDate.Date;
			}
		}

		/// <summary>
		/// Gets the StartDate property.
		/// </summary>
		public string StartDateString
		{
			get
			{
				CanReadProperty("StartDateString", true);
				return _startDate.Text;
			}
		}

		/// <summary>
		/// Gets the EndDate property.
		/// </summary>
		public DateTime EndDate
		{
			get
			{
				CanReadProperty("EndDate", true);
				return _endDate.Date;
			}
		}
		/// <summary>
		/// Gets the EndDate property.
		/// </summary>
		public string EndDateString
		{
			get
			{
				CanReadProperty("EndDateString", true);
				return _endDate.Text;
			}
		}
		/// <summary>
		/// Gets the value for the property Name.
		/// </summary>
		public string Name
		{
			get
			{
				CanReadProperty("Name", true);
				return _name;
			}
		}
		/// <summary>
		/// Gets the value for the property Description.
		/// </summary>
		public string Description
		{
			get
			{
				CanReadProperty("Description", true);
				return _description;
			}
		}
		/// <summary>
		/// Gets the value for the property ExternalReference.
		/// </summary>
		public string ExternalReference
		{
			get
			{
				CanReadProperty("ExternalReference", true);
				return _externalReference;
			}
		}
		/// <summary>
		/// Gets the value for the property Memo.
		/// </summary>
		public string Memo
		{
			get
			{
				CanReadProperty("Memo", true);
				return _memo;
			}
		}
		/// <summary>
		/// Gets the value for the property ApplyToInvoice.
		/// </summary>
		public bool ApplyToInvoice
		{
			get
			{
				CanReadProperty("ApplyToInvoice", true);
				return _applyToInvoice;
			}
		}
		/// <summary>
		/// Gets the value for the property ApplyToWGInvoice.
		/// </summary>
		public bool ApplyToWGInvoice
		{
			get
			{
				CanReadProperty("ApplyToWGInvoice", true);
				return _applyToWGInvoice;
			}
		}
		/// <summary>
		/// Gets the value for the property ApplyToServiceInvoice.
		/// </summary>
		public bool ApplyToServiceInvoice
		{
			get
			{
				CanReadProperty("ApplyToServiceInvoice", true);
				return _applyToServiceInvoice;
			}
		}
		/// <summary>
		/// Gets the value for the property ApplyToRentalInvoice.
		/// </summary>
		public bool ApplyToRentalInvoice
		{
			get
			{
				CanReadProperty("ApplyToRentalInvoice", true);
				return _applyToRentalInvoice;
			}
		}
		/// <summary>
		/// Gets the value for the property LastModifiedBy.
		/// </summary>
		public string LastModifiedBy
		{
			get
			{
				CanReadProperty("LastModifiedBy", true);
				return _lastModifiedBy;
			}
		}
		/// <summary>
		/// Gets the LastModifiedDate property.
		/// </summary>
		public DateTime LastModifiedDate
		{
			get
			{
				CanReadProperty("LastModifiedDate", true);
				return _lastModifiedDate.Date;
			}
		}
		/// <summary>
		/// Gets the LastModifiedDate property.
		/// </summary>
		public string LastModifiedDateString
		{
			get
			{
				CanReadProperty("LastModifiedDateString", true);
				return _lastModifiedDate.Text;
			}
		}
		/// <summary>
		/// Gets the value for AllowPriceBelowCost
		/// </summary>
		public bool AllowPriceBelowCost
		{
			get
			{
				CanReadProperty("AllowPriceBelowCost", true);
				return _allowPriceBelowCost;
			}
		}

		public string C_Reference_ID
		{
			get
			{
				CanReadProperty("C_Reference_ID", true);
				return _c_reference_ID;
			}
		}

		public string CustomerName
		{
			get
			{
				CanReadProperty("CustomerName", true);
				return _customerName;
			}
		}
		#endregion

		#region Business Methods
		/// <summary>
		/// Returns the Primary Key
		/// </summary>
		protected override object GetIdValue()
		{
			return _id;
		}
	
		#region Authorization Rules
		/// <summary>
		/// Provides this class with Add Authorization Rules Override.
		/// </summary>
		protected override void AddAuthorizationRules()
		{
		}
		/// <summary>
		/// Provides this class with Can Get Object Override.
		/// </summary>
		/// <returns>true if the user has permission to read the object. false if they don't.</returns>
		public static bool CanGetObject()
		{
			// Always true: no role check is made before loading this object.
			return true;
		}

		#endregion

		#endregion

		#region Factory Methods

		internal static ProductCustomerPriceHeaderLine GetProductCustomerPriceHeaderLine(SafeDataReader dr)
		{
			return new ProductCustomerPriceHeaderLine(dr);
		}

		private ProductCustomerPriceHeaderLine(SafeDataReader dr)
		{
			Fetch(dr);
		}

		/// <summary>
		/// Public parameterless constructor; unlike the field defaults, it leaves LastModifiedBy
		/// empty and sets LastModifiedDate to today rather than now.
		/// </summary>
		public ProductCustomerPriceHeaderLine()
		{
			_id = 0;
			_locationId = 0;
			_customerId = 0;
			_inactive = false;
			_startDate = new SmartDate(DateTime.Today);
			_endDate = new SmartDate(DateTime.Today);
			this._name = string.Empty;
			this._description = string.Empty;
			this._externalReference = string.Empty;
			this._memo = string.Empty;
			_applyToInvoice = false;
			_applyToWGInvoice = false;
			_applyToServiceInvoice = false;
			_applyToRentalInvoice = false;
			this._lastModifiedBy = string.Empty;
			_lastModifiedDate = new SmartDate(DateTime.Today);
			this._c_reference_ID = string.Empty;
			this._customerName = string.Empty;
			_allowPriceBelowCost = false;
		}
		/// <summary>
		/// Loads this object.
		/// </summary>
		/// <param name="dr">The reader.</param>
		private void Fetch(SafeDataReader dr)
		{
			FetchObject(dr);
			FetchChildren(dr);
		}
		/// <summary>
		/// Loads the object.
		/// </summary>
		/// <param name="dr">The reader.</param>
		private void FetchObject (SafeDataReader dr)
		{
			_id = Convert.ToInt32(dr.GetInt32("ID"));
			// Column names here use underscores, such as Location_ID and Last_Modified_By, unlike
			// the property names.
			_locationId = Convert.ToInt32(dr.GetInt32("Location_ID"));
			_customerId = Convert.ToInt32(dr.GetInt32("Customer_ID"));
			_inactive = Convert.ToBoolean(dr.GetBoolean("Inactive"));
			// A NULL StartDate or EndDate becomes an empty SmartDate, so the Text getters return
			// an empty string.
			_startDate = dr.GetSmartDate("StartDate", _startDate.EmptyIsMin);
			_endDate = dr.GetSmartDate("EndDate", _endDate.EmptyIsMin);
			this._name = Convert.ToString(dr.GetString("Name"));
			this._description = Convert.ToString(dr.GetString("Description"));
			this._externalReference = Convert.ToString(dr.GetString("ExternalReference"));
			this._memo = Convert.ToString(dr.GetString("Memo"));
			_applyToInvoice = Convert.ToBoolean(dr.GetBoolean("ApplyToInvoice"));
			_applyToWGInvoice = Convert.ToBoolean(dr.GetBoolean("ApplyToWGInvoice"));
			_applyToServiceInvoice = Convert.ToBoolean(dr.GetBoolean("ApplyToServiceInvoice"));
			_applyToRentalInvoice = Convert.ToBoolean(dr.GetBoolean("ApplyToRentalInvoice"));
			this._lastModifiedBy = Convert.ToString(dr.GetString("Last_Modified_By"));
			_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
			this._c_reference_ID = Convert.ToString(dr.GetString("C_Reference_ID"));
			this._customerName = Convert.ToString(dr.GetString("CustomerName"));
			// SafeDataReader reads NULL as false here, so a missing flag reads as below-cost
			// prices not allowed.
			this._allowPriceBelowCost = Convert.ToBoolean(dr.GetBoolean("AllowPriceBelowCost"));

		}
		private void FetchChildren (SafeDataReader dr)
		{
		}
		#endregion  //Factory Methods
	}
}
