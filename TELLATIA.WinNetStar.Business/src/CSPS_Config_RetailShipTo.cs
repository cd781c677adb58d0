/*
 * Holds one customer ship-to address, keyed by customer code and a numeric code. Its setters track
 * changes and validation limits text fields to 50 characters. It is built from a SafeDataReader
 * row or by its factory. It is saved by a parent list that passes an open connection to Insert,
 * Update or DeleteSelf. Saves send empty strings and a false Enabled as database nulls. The object
 * keeps the key it was last stored under, so that a save after a key change deletes the old row.
 */
using System;
using System.Data;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Data.SqlClient;
using System.Text;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// Editable child object; because it is marked as a child, it cannot be saved alone.
	/// </summary>
	[Serializable()]
	public class CSPS_Config_RetailShipTo : BusinessBase<CSPS_Config_RetailShipTo>
	{
		#region Business Properties and Methods

		//declare members
		private string _customerCode = string.Empty;
		private int _code;
		private string _address = string.Empty;
		private string _addressDescription = string.Empty;
		private string _addressDescription2 = string.Empty;
		private string _city = string.Empty;
		private string _state = string.Empty;
		private string _zipCode = string.Empty;
		private string _country = string.Empty;
		private string _freeText = string.Empty;
		private string _address2 = string.Empty;
		private bool _enabled;
		private int _locationID;
		/// <summary>
		/// The key the row is stored under, so a save after a key edit removes the old row.
		/// </summary>
		private string _savedCustomerCode = string.Empty;
		private int _savedCode;

		public string Address2
		{
			get { return _address2; }
			set
			{
				_address2 = value;
			}
		}

		/// <summary>
		/// This setter reports a change even when the value is the same, so assigning any value
		/// marks the object dirty.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, false)]
		public string CustomerCode
		{
			get { return _customerCode; }
			set
			{
				_customerCode = value;
				PropertyHasChanged("CustomerCode");
			}
		}

		/// <summary>
		/// As with CustomerCode, every assignment marks the object dirty; a changed Code then makes
		/// ExecuteUpdate delete the row under the old code.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, false)]
		public int Code
		{
			get { return _code; }
			set
			{
				_code = value;
				PropertyHasChanged("Code");
			}
		}

		public string Address
		{
			get { return _address; }
			set
			{
				// Turning null into an empty string keeps the field from ever being null, so the
				// Equals call and the Length checks in the parameter methods are always made on a
				// string.
				if (value == null) value = string.Empty;
				if (!_address.Equals(value))
				{
					_address = value;
					PropertyHasChanged("Address");
				}
			}
		}

		public string AddressDescription
		{
			get { return _addressDescription; }
			set
			{
				if (value == null) value = string.Empty;
				if (!_addressDescription.Equals(value))
				{
					_addressDescription = value;
					PropertyHasChanged("AddressDescription");
				}
			}
		}

		public string AddressDescription2
		{
			get { return _addressDescription2; }
			set
			{
				if (value == null) value = string.Empty;
				if (!_addressDescription2.Equals(value))
				{
					_addressDescription2 = value;
					PropertyHasChanged("AddressDescription2");
				}
			}
		}

		public string City
		{
			get { return _city; }
			set
			{
				if (value == null) value = string.Empty;
				if (!_city.Equals(value))
				{
					_city = value;
					PropertyHasChanged("City");
				}
			}
		}

		public string State
		{
			get { return _state; }
			set
			{
				if (value == null) value = string.Empty;
				if (!_state.Equals(value))
				{
					_state = value;
					PropertyHasChanged("State");
				}
			}
		}

		public string ZipCode
		{
			get { return _zipCode; }
			set
			{
				if (value == null) value = string.Empty;
				if (!_zipCode.Equals(value))
				{
					_zipCode = value;
					PropertyHasChanged("ZipCode");
				}
			}
		}

		public string Country
		{
			get { return _country; }
			set
			{
				if (value == null) value = string.Empty;
				if (!_country.Equals(value))
				{
					_country = value;
					PropertyHasChanged("Country");
				}
			}
		}

		public string FreeText
		{
			get { return _freeText; }
			set
			{
				if (value == null) value = string.Empty;
				if (!_freeText.Equals(value))
				{
					_freeText = value;
					PropertyHasChanged("FreeText");
				}
			}
		}

		/// <summary>
		/// The value is compared before it is set, so only a real change marks the object dirty.
		/// </summary>
		public bool Enabled
		{
			get { return _enabled; }
			set
			{
				if (!_enabled.Equals(value))
				{
					_enabled = value;
					PropertyHasChanged("Enabled");
				}
			}
		}

		public int LocationID
		{
			get { return _locationID; }
			set
			{
				if (!_locationID.Equals(value))
				{
					_locationID = value;
					PropertyHasChanged("LocationID");
				}
			}
		}

		//Override this method to return a unique id for this object.
		protected override object GetIdValue()
		{
			// Customer "C1" with code 12 gives the id "C1:12".
			return _customerCode + ":" + _code.ToString();
		}

		private void AddCustomRules()
		{
		}

		private void AddCommonRules()
		{
			// Each text field has a 50-character limit. A longer value breaks a rule and makes
			// IsValid false, but it is not cut short.
			ValidationRules.AddRule(CommonRules.StringMaxLength,
				new CommonRules.MaxLengthRuleArgs("Address", 50));
			ValidationRules.AddRule(CommonRules.StringMaxLength,
				new CommonRules.MaxLengthRuleArgs("AddressDescription", 50));
			ValidationRules.AddRule(CommonRules.StringMaxLength,
				new CommonRules.MaxLengthRuleArgs("AddressDescription2", 50));
			ValidationRules.AddRule(CommonRules.StringMaxLength,
				new CommonRules.MaxLengthRuleArgs("City", 50));
			ValidationRules.AddRule(CommonRules.StringMaxLength,
				new CommonRules.MaxLengthRuleArgs("State", 50));
			ValidationRules.AddRule(CommonRules.StringMaxLength,
				new CommonRules.MaxLengthRuleArgs("ZipCode", 50));
			ValidationRules.AddRule(CommonRules.StringMaxLength,
				new CommonRules.MaxLengthRuleArgs("Country", 50));
			ValidationRules.AddRule(CommonRules.StringMaxLength,
				new CommonRules.MaxLengthRuleArgs("FreeText", 50));
		}

		//Override this method to add validation rules for the object's properties.
		protected override void AddBusinessRules()
		{
			AddCommonRules();
			AddCustomRules();
		}

		#endregion

		#region Factory Methods

		/// <summary>
		/// Public, unlike the reader factory. The object it returns is already a child, so it has
		/// to be added to a parent list before it can be saved.
		/// </summary>
		public static CSPS_Config_RetailShipTo NewCSPS_Config_RetailShipTo()
		{
			return new CSPS_Config_RetailShipTo();
		}

		internal static CSPS_Config_RetailShipTo GetCSPS_Config_RetailShipTo(SafeDataReader dr)
		{
			return new CSPS_Config_RetailShipTo(dr);
		}


		/// <summary>
		/// CheckRules runs at once, so a new object starts with its validation state already worked
		/// out.
		/// </summary>
		private CSPS_Config_RetailShipTo()
		{ /* Require use of factory method */
			ValidationRules.CheckRules();
			MarkAsChild();
		}
		private CSPS_Config_RetailShipTo(SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
		}

		/// <summary>
		/// MarkOld comes after loading so a fetched row starts out clean; CheckRules then checks
		/// the stored values against the length rules.
		/// </summary>
		private void Fetch(SafeDataReader dr)
		{
			FetchObject(dr);
			MarkOld();
			ValidationRules.CheckRules();
			FetchChildren(dr);
		}

		private void FetchObject(SafeDataReader dr)
		{
			_customerCode = dr.GetString("CustomerCode");
			_code = dr.GetInt32("Code");
			_address = dr.GetString("Address");
			_addressDescription = dr.GetString("AddressDescription");
			_addressDescription2 = dr.GetString("AddressDescription2");
			_city = dr.GetString("City");
			_state = dr.GetString("State");
			_zipCode = dr.GetString("ZipCode");
			_country = dr.GetString("Country");
			_freeText = dr.GetString("FreeText");
			// SafeDataReader gives false for a null, and a null text column comes back as an empty
			// string.
			_enabled = dr.GetBoolean("Enabled");
			_locationID = dr.GetInt32("LocationID");
			// The loaded key is recorded so a later change to CustomerCode or Code can be detected
			// at save time.
			_savedCustomerCode = _customerCode;
			_savedCode = _code;
		}

		private void FetchChildren(SafeDataReader dr)
		{ }
		#endregion

		#region Data Access Methods

		internal void Insert(SqlConnection cn, CSPS_Config_RetailShipTos parent)
		{
			// A clean object is skipped, so nothing is written for it.
			if (!IsDirty) return;
			ExecuteInsert(cn, parent);
			MarkOld();
			UpdateChildren(cn);
		}

		private void ExecuteInsert(SqlConnection cn, CSPS_Config_RetailShipTos parent)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				// No CommandTimeout is set here, so the provider's default applies; ExecuteDelete
				// sets 0 for no limit.
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "InsertUpdateCSPS_RetailShipTo";

				AddInsertParameters(cm, parent);
				cm.ExecuteNonQuery();
				// These are set only after the procedure succeeds, so a failed insert leaves the
				// old saved key.
				_savedCustomerCode = _customerCode;
				_savedCode = _code;
			}
		}

		private void AddInsertParameters(SqlCommand cm, CSPS_Config_RetailShipTos parent)
		{
			cm.Parameters.AddWithValue("@CustomerCode", _customerCode);
			cm.Parameters.AddWithValue("@Code", _code);
			// An empty field is sent as a database null, so a City of "" is saved as NULL and
			// comes back as "" on the next fetch.
			if (_address.Length > 0)
				cm.Parameters.AddWithValue("@Address", _address);
			else
				cm.Parameters.AddWithValue("@Address", System.DBNull.Value);
			if (_addressDescription.Length > 0)
				cm.Parameters.AddWithValue("@AddressDescription", _addressDescription);
			else
				cm.Parameters.AddWithValue("@AddressDescription", System.DBNull.Value);
			if (_addressDescription2.Length > 0)
				cm.Parameters.AddWithValue("@AddressDescription2", _addressDescription2);
			else
				cm.Parameters.AddWithValue("@AddressDescription2", System.DBNull.Value);
			if (_city.Length > 0)
				cm.Parameters.AddWithValue("@City", _city);
			else
				cm.Parameters.AddWithValue("@City", System.DBNull.Value);
			if (_state.Length > 0)
				cm.Parameters.AddWithValue("@State", _state);
			else
				cm.Parameters.AddWithValue("@State", System.DBNull.Value);
			if (_zipCode.Length > 0)
				cm.Parameters.AddWithValue("@ZipCode", _zipCode);
			else
				cm.Parameters.AddWithValue("@ZipCode", System.DBNull.Value);
			if (_country.Length > 0)
				cm.Parameters.AddWithValue("@Country", _country);
			else
				cm.Parameters.AddWithValue("@Country", System.DBNull.Value);
			if (_freeText.Length > 0)
				cm.Parameters.AddWithValue("@FreeText", _freeText);
			else
				cm.Parameters.AddWithValue("@FreeText", System.DBNull.Value);
			// Only true is sent as a value; false is sent as a database null.
			if (_enabled)
				cm.Parameters.AddWithValue("@Enabled", _enabled);
			else
				cm.Parameters.AddWithValue("@Enabled", System.DBNull.Value);
			// LocationID is always sent as is, including 0.
			cm.Parameters.AddWithValue("@LocationID", _locationID);
		}

		/// <summary>
		/// MarkOld runs only after ExecuteUpdate succeeds, so a failure leaves the object dirty for
		/// the next save.
		/// </summary>
		internal void Update(SqlConnection cn, CSPS_Config_RetailShipTos parent)
		{
			if (!IsDirty) return;
			if (IsDirty)
			{
				ExecuteUpdate(cn, parent);
				MarkOld();
			}
			UpdateChildren(cn);
		}

		/// <summary>
		/// Example: a row saved as customer "C1", code 12, and changed to code 15 is written as 15,
		/// and then the row under 12 is deleted.
		/// </summary>
		private void ExecuteUpdate(SqlConnection cn, CSPS_Config_RetailShipTos parent)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "InsertUpdateCSPS_RetailShipTo";

				AddUpdateParameters(cm, parent);
				cm.ExecuteNonQuery();
				// The procedure finds the row by its key, so after a key edit the old row is
				// removed once the new one is saved.
				if (_savedCustomerCode != _customerCode || _savedCode != _code)
					ExecuteDelete(cn);
				_savedCustomerCode = _customerCode;
				_savedCode = _code;
			}
		}

		private void AddUpdateParameters(SqlCommand cm, CSPS_Config_RetailShipTos parent)
		{
			// This builds the same parameter list as AddInsertParameters, and both call the same
			// procedure, so a column change must be made in both.
			cm.Parameters.AddWithValue("@CustomerCode", _customerCode);
			cm.Parameters.AddWithValue("@Code", _code);
			if (_address.Length > 0)
				cm.Parameters.AddWithValue("@Address", _address);
			else
				cm.Parameters.AddWithValue("@Address", System.DBNull.Value);
			if (_addressDescription.Length > 0)
				cm.Parameters.AddWithValue("@AddressDescription", _addressDescription);
			else
				cm.Parameters.AddWithValue("@AddressDescription", System.DBNull.Value);
			if (_addressDescription2.Length > 0)
				cm.Parameters.AddWithValue("@AddressDescription2", _addressDescription2);
			else
				cm.Parameters.AddWithValue("@AddressDescription2", System.DBNull.Value);
			if (_city.Length > 0)
				cm.Parameters.AddWithValue("@City", _city);
			else
				cm.Parameters.AddWithValue("@City", System.DBNull.Value);
			if (_state.Length > 0)
				cm.Parameters.AddWithValue("@State", _state);
			else
				cm.Parameters.AddWithValue("@State", System.DBNull.Value);
			if (_zipCode.Length > 0)
				cm.Parameters.AddWithValue("@ZipCode", _zipCode);
			else
				cm.Parameters.AddWithValue("@ZipCode", System.DBNull.Value);
			if (_country.Length > 0)
				cm.Parameters.AddWithValue("@Country", _country);
			else
				cm.Parameters.AddWithValue("@Country", System.DBNull.Value);
			if (_freeText.Length > 0)
				cm.Parameters.AddWithValue("@FreeText", _freeText);
			else
				cm.Parameters.AddWithValue("@FreeText", System.DBNull.Value);
			if (_enabled)
				cm.Parameters.AddWithValue("@Enabled", _enabled);
			else
				cm.Parameters.AddWithValue("@Enabled", System.DBNull.Value);
			cm.Parameters.AddWithValue("@LocationID", _locationID);
		}

		/// <summary>
		/// A new object has no stored row, so nothing is deleted; MarkNew afterwards means the
		/// object is inserted again if it is saved later.
		/// </summary>
		internal void DeleteSelf(SqlConnection cn)
		{
			if (IsNew) return;
			this.ExecuteDelete(cn);
			MarkNew();
		}

		/// <summary>
		/// Works from the saved key, so it removes the row as it is stored, whatever the key fields
		/// hold now.
		/// </summary>
		private void ExecuteDelete(SqlConnection cn)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandTimeout = 0;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "DeleteCSPS_RetailShipTo";
				cm.Parameters.AddWithValue("@CustomerCode", _savedCustomerCode);
				cm.Parameters.AddWithValue("@Code", _savedCode);
				cm.ExecuteNonQuery();
			}
		}

		private void UpdateChildren(SqlConnection cn)
		{ }
		#endregion
	}
}
