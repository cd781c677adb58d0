/*
 * Holds one customer's statement-list row as a CSLA editable child object, loaded from a
 * SafeDataReader and saved through stored procedures over a SqlConnection the caller supplies. A
 * reader-built item passes through FetchObject, MarkOld and CheckRules, while a new item gets only
 * its customer ID and is validated at once. Insert, Update and DeleteSelf each send one
 * stored-procedure call and then reset the CSLA new/dirty state. Only name, inactive flag, address
 * parts and reference ID are written back; the other fields are read-only results of the fetch or
 * plain in-memory flags.
 */
#region " Using "

using System;
using System.Xml.Xsl;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

#endregion

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// StatementListItem (editable child object).
	/// </summary>
	[Serializable]
	public class StatementListItem : BusinessBase<StatementListItem>
	{
		#region " Initialize Fields "

		/// <summary>
		/// Value fields backing the validated, authorization-checked properties; only these and
		/// _referenceId are sent to the stored procedures.
		/// </summary>
		int _customerID = new int();
		string _customerName = string.Empty;
		bool _inactive = new bool();
		string _address1 = string.Empty;
		string _address2 = string.Empty;
		string _city = string.Empty;
		string _state = string.Empty;
		string _postalCode = string.Empty;
		string _referenceId = string.Empty;

		/// <summary>
		/// Values filled only by FetchObject; an item built by NewStatementListItem keeps these
		/// defaults.
		/// </summary>
		string _homeLocation = string.Empty;
		string _customerType = string.Empty;
		bool _EmailStatement = false;
		string _StatementEmailAddress = string.Empty ;
		int _masterID = 0;
		int _subAcctID = 0;
		int _sortID = 0;

		public string HomeLocation
		{
			get { return _homeLocation; }
		}

		public string CustomerType
		{
			get { return _customerType; }
		}

		public bool EmailStatement
		{
			get { return _EmailStatement; }
		}

		public string StatementEmailAddress
		{
			get { return _StatementEmailAddress; }
		}

		/// <summary>
		/// MasterID, SubAcctID and SortID can be set freely, but their setters do not call
		/// PropertyHasChanged, so changing them never makes the object dirty or saves it.
		/// </summary>
		public int MasterID
		{
			get { return _masterID; }
			set { _masterID = value; }
		}

		public int SubAcctID
		{
			get { return _subAcctID; }
			set { _subAcctID = value; }
		}

		public int SortID
		{
			get { return _sortID; }
			set { _sortID = value; }
		}

		bool _GroupForCustReceiptOnly = false;

		public bool GroupForCustReceiptOnly
		{
			get { return _GroupForCustReceiptOnly; }
		}
		#endregion

		#region " CUDFs "
		/// <summary>
		/// Each custom field starts as a plain new object() placeholder until FetchObject replaces
		/// it with the raw column value, taken without conversion.
		/// </summary>
		object _cudf1 = new object();
		object _cudf2 = new object();
		object _cudf3 = new object();
		object _cudf4 = new object();
		object _cudf5 = new object();
		object _cudf6 = new object();
		object _cudf7 = new object();
		object _cudf8 = new object();
		object _cudf9 = new object();
		object _cudf10 = new object();
		public object CUDF1
		{
			get { return _cudf1; }
		}
		public object CUDF2
		{
			get { return _cudf2; }
		}
		public object CUDF3
		{
			get { return _cudf3; }
		}
		public object CUDF4
		{
			get { return _cudf4; }
		}
		public object CUDF5
		{
			get { return _cudf5; }
		}
		public object CUDF6
		{
			get { return _cudf6; }
		}
		public object CUDF7
		{
			get { return _cudf7; }
		}
		public object CUDF8
		{
			get { return _cudf8; }
		}
		public object CUDF9
		{
			get { return _cudf9; }
		}
		public object CUDF10
		{
			get { return _cudf10; }
		}
		#endregion

		#region " Properties "

		/// <summary>
		/// Marks CustomerID as the primary key for data binding; it has no setter and is fixed by
		/// the constructor or the fetch.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, false)]
		public int CustomerID
		{
			get
			{
				// Passing true makes CSLA throw when read access is denied, instead of returning
				// false.
				CanReadProperty("CustomerID", true);
				return _customerID;
			}
		}
		/// <summary>
		/// ToBePrinted, PrintInvoices, Balance and Activity bypass CanWriteProperty and
		/// PropertyHasChanged, so they never mark the object dirty and are never saved.
		/// </summary>
		private bool _toBePrinted;

		public bool ToBePrinted
		{
			get
			{
				return _toBePrinted;
			}
			set
			{
				_toBePrinted = value;
			}
		}
		private bool _printInvoices;

		public bool PrintInvoices
		{
			get
			{
				return _printInvoices;
			}
			set
			{
				_printInvoices = value;
			}

        }

        /// <summary>
        /// Builds a comma-separated one-line address and shifts Address2 into Address1 when
        /// Address1 is blank but Address2 is not. For example, Address1 "", Address2 "A2", City
        /// "C", State "S", PostalCode "P" gives "A2, C, S, P". The shift rewrites the fields
        /// without PropertyHasChanged, so the object does not become dirty.
        /// </summary>
        public string BillToAddress
        {
            get
            {
                if (string.IsNullOrEmpty(_address1.Trim()) && !string.IsNullOrEmpty(_address2.Trim()))
                {
                    _address1 = _address2;
                    _address2 = string.Empty;
                }

                // With both address lines empty, the result is an empty string, even when city,
                // state or postal code have values.
                if (string.IsNullOrEmpty(_address1))
                {
                    return string.Empty;
                }

                string str = _address1;

                if (!string.IsNullOrEmpty(_address2))
                {
                    str = str + ", " + _address2;
                }

                // City, state and postal code are appended with their separators even when empty.
                str = str + ", " + _city;
                str = str + ", " + _state;
                str = str + ", " + _postalCode;

                return str;
            }
        }

        private decimal _balance;

        public decimal Balance
        {
            get
            {
                return _balance;
            }
            set
            {
                _balance = value;
            }
        }


		public string CustomerName
		{
			get
			{
				CanReadProperty("CustomerName", true);
				return _customerName;
			}
			set
			{
				CanWriteProperty("CustomerName", true);
				// Null is normalized to empty so the Equals call below and the Length checks in
				// the parameter builders never see null.
				if (value == null) value = string.Empty;
				// PropertyHasChanged runs only on a real change; it marks the object dirty and
				// re-runs the rules for that property.
				if (!_customerName.Equals(value))
				{
					_customerName = value;
					PropertyHasChanged("CustomerName");
				}
			}        
		}

		public bool Inactive
		{
			get
			{
				CanReadProperty("Inactive", true);
				return _inactive;
			}
			set
			{
				CanWriteProperty("Inactive", true);
				if (!_inactive.Equals(value))
				{
					_inactive = value;
					PropertyHasChanged("Inactive");
				}
			}
		}
        private bool _activity = false;

        public bool Activity
        {
            get
            {
                return _activity;
            }
            set
            {
                _activity = value;
            }
        }

        /// <summary>
        /// Gives the Activity flag as the literal text "True" or "False".
        /// </summary>
        public string ActivityString
        {
            get
            {
                if (_activity)
                {
                    return "True";
                }
                else
                {
                    return "False";
                }
            }
        }
		public string Address1
		{
			get
			{
				CanReadProperty("Address1", true);
				return _address1;
			}
			set
			{
				CanWriteProperty("Address1", true);
				if (value == null) value = string.Empty;
				if (!_address1.Equals(value))
				{
					_address1 = value;
					PropertyHasChanged("Address1");
				}
			}
		}

		public string Address2
		{
			get
			{
				CanReadProperty("Address2", true);
				return _address2;
			}
			set
			{
				CanWriteProperty("Address2", true);
				if (value == null) value = string.Empty;
				if (!_address2.Equals(value))
				{
					_address2 = value;
					PropertyHasChanged("Address2");
				}
			}
		}

		public string City
		{
			get
			{
				CanReadProperty("City", true);
				return _city;
			}
			set
			{
				CanWriteProperty("City", true);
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
			get
			{
				CanReadProperty("State", true);
				return _state;
			}
			set
			{
				CanWriteProperty("State", true);
				if (value == null) value = string.Empty;
				if (!_state.Equals(value))
				{
					_state = value;
					PropertyHasChanged("State");
				}
			}
		}

		public string PostalCode
		{
			get
			{
				CanReadProperty("PostalCode", true);
				return _postalCode;
			}
			set
			{
				CanWriteProperty("PostalCode", true);
				if (value == null) value = string.Empty;
				if (!_postalCode.Equals(value))
				{
					_postalCode = value;
					PropertyHasChanged("PostalCode");
				}
			}
		}

		public string ReferenceID
		{
			get
			{
				CanReadProperty("ReferenceID", true);
				return _referenceId;
			}
			set
			{
				CanWriteProperty("ReferenceID", true);
				if (value == null) value = string.Empty;
				if (!_referenceId.Equals(value))
				{
					_referenceId = value;
					PropertyHasChanged("ReferenceID");
				}
			}
		}

		/// <summary>
		/// CSLA uses this value as the object's identity, so two items with the same customer ID
		/// count as the same object.
		/// </summary>
		protected override object GetIdValue()
		{
			return _customerID;
		}
		#endregion

		#region " Validation Rules "

		private void AddCustomRules()
		{
		}

		/// <summary>
		/// CustomerName must be non-empty and at most 40 characters; the address limits are 255,
		/// 255, 60, 50 and 50 characters. A name of 41 characters breaks a rule and makes IsValid
		/// false.
		/// </summary>
		private void AddCommonRules()
		{
			ValidationRules.AddRule(CommonRules.StringRequired, "CustomerName");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerName", 40));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Address1", 255));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Address2", 255));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("City", 60));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("State", 50));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PostalCode", 50));
		}

		protected override void AddBusinessRules()
		{
			AddCommonRules();
			AddCustomRules();
		}

		#endregion

		#region " Authorization Rules "

		protected override void AddAuthorizationRules()
		{
		}

		#endregion

		#region " Children "


		#endregion

		#region " Lazy Fetch Methods "

		#endregion

		#region " Build Methods "

		/// <summary>
		/// Factory methods are internal, so items are created only inside this assembly; the
		/// constructors are private.
		/// </summary>
		internal static StatementListItem NewStatementListItem(int customerID)
		{
			return new StatementListItem(customerID);
		}

		internal static StatementListItem GetStatementListItem(SafeDataReader dr)
		{
			return new StatementListItem(dr);
		}

		private StatementListItem(int customerID)
		{
			// Load default properties
			_customerID = customerID;

            // Rules are checked right away, so a new item with an empty name is invalid until
            // CustomerName is set.
            ValidationRules.CheckRules();

			MarkAsChild();
		}

		/// <summary>
		/// MarkAsChild runs before Fetch so the object is already a child when MarkOld and
		/// CheckRules run.
		/// </summary>
		private StatementListItem(SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
		}

		private void Fetch(SafeDataReader dr)
		{
			// Load data properties
			FetchObject(dr);

			// MarkOld clears the new and dirty flags that construction left, so a freshly fetched
			// item is not saved unless a property changes.
			MarkOld();

            ValidationRules.CheckRules();

			// Load child objects
			FetchChildren(dr);
		}

		private void FetchObject(SafeDataReader dr)
		{
			// The reader column for the postal code is named Postal_Code, unlike the property
			// name.
			_customerID = dr.GetInt32("CustomerID");
			_customerName = dr.GetString("CustomerName");
			_inactive = dr.GetBoolean("Inactive");
			_address1 = dr.GetString("Address1");
			_address2 = dr.GetString("Address2");
			_city = dr.GetString("City");
			_state = dr.GetString("State");
			_postalCode = dr.GetString("Postal_Code");
            _balance = dr.GetDecimal("Balance");
            _activity = dr.GetBoolean("Activity");
            _referenceId = dr.GetString("ReferenceID");

            // If reading PrintInvoices throws for any reason, such as the column being absent from
            // the result set, the flag falls back to false instead of failing the whole fetch.
            try
            {
                _printInvoices = dr.GetBoolean("PrintInvoices");
            }
            catch
            {
                _printInvoices = false;
            }

			_homeLocation = dr.GetString("HomeLocation");
			_customerType = dr.GetString("CustomerType");
			_cudf1 = dr["CUDF1"];
			_cudf2 = dr["CUDF2"];
			_cudf3 = dr["CUDF3"];
			_cudf4 = dr["CUDF4"];
			_cudf5 = dr["CUDF5"];
			_cudf6 = dr["CUDF6"];
			_cudf7 = dr["CUDF7"];
			_cudf8 = dr["CUDF8"];
			_cudf9 = dr["CUDF9"];
			_cudf10 = dr["CUDF10"];
			_EmailStatement = dr.GetBoolean("EmailStatement");
			_StatementEmailAddress = dr.GetString("StatementEmailAddress");
			_masterID = dr.GetInt32("MasterID");
			_subAcctID = dr.GetInt32("SubAcctID");
			_sortID = dr.GetInt32("SortID");
			_GroupForCustReceiptOnly = dr.GetBoolean("GroupForCustReceiptOnly");
		}

		/// <summary>
		/// Left empty; the item has no child objects to load.
		/// </summary>
		private void FetchChildren(SafeDataReader dr)
		{
		}

		#endregion

		#region " Insert "

		/// <summary>
		/// Does nothing for a clean item; after the insert, MarkOld marks it as existing and clean
		/// so a later save calls Update instead.
		/// </summary>
		internal void Insert(SqlConnection cn)
		{
			if (!IsDirty)
				return;

			ExecuteInsert(cn);

			MarkOld();

			UpdateChildren(cn);
		}

		private void ExecuteInsert(SqlConnection cn)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
                // A CommandTimeout of zero lets the command run with no time limit.
                cm.CommandTimeout = 0;
				cm.CommandText = "AddStatementListItem";
				AddInsertParameters(cm);
				cm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Sends exactly the same parameter set as AddUpdateParameters.
		/// </summary>
		private void AddInsertParameters(SqlCommand cm)
		{
            cm.Parameters.AddWithValue("@CustomerID", _customerID);
            cm.Parameters.AddWithValue("@CustomerName", _customerName);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            // Empty strings are sent as DBNull so the stored procedure stores NULL, not "". Name,
            // Inactive and ReferenceID are always sent as values. Balance, activity, e-mail,
            // grouping and custom fields are not saved here.
            if (_address1.Length > 0)
            {
                cm.Parameters.AddWithValue("@Address1", _address1);
            }
            else
            {
                cm.Parameters.AddWithValue("@Address1", System.DBNull.Value);
            }
            if (_address2.Length > 0)
            {
                cm.Parameters.AddWithValue("@Address2", _address2);
            }
            else
            {
                cm.Parameters.AddWithValue("@Address2", System.DBNull.Value);
            }
            if (_city.Length > 0)
            {
                cm.Parameters.AddWithValue("@City", _city);
            }
            else
            {
                cm.Parameters.AddWithValue("@City", System.DBNull.Value);
            }
            if (_state.Length > 0)
            {
                cm.Parameters.AddWithValue("@State", _state);
            }
            else
            {
                cm.Parameters.AddWithValue("@State", System.DBNull.Value);
            }
            if (_postalCode.Length > 0)
            {
                cm.Parameters.AddWithValue("@Postal_Code", _postalCode);
            }
            else
            {
                cm.Parameters.AddWithValue("@Postal_Code", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@ReferenceID", _referenceId);
		}

		#endregion

		#region " Update "

		/// <summary>
		/// Runs the update only when the item is dirty, then MarkOld clears the dirty flag so
		/// repeating the save sends nothing.
		/// </summary>
		internal void Update(SqlConnection cn)
		{
			if (!IsDirty)
				return;

			if (base.IsDirty)
			{
				ExecuteUpdate(cn);
				MarkOld();
			}
			UpdateChildren(cn);
		}

		private void ExecuteUpdate(SqlConnection cn)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
				cm.CommandText = "UpdateStatementListItem";
				AddUpdateParameters(cm);
				cm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Address parts use the same empty-to-DBNull mapping as the insert, and name, inactive
		/// flag and reference ID are always sent as values.
		/// </summary>
		private void AddUpdateParameters(SqlCommand cm)
		{
            cm.Parameters.AddWithValue("@CustomerID", _customerID);
            cm.Parameters.AddWithValue("@CustomerName", _customerName);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            if (_address1.Length > 0)
            {
                cm.Parameters.AddWithValue("@Address1", _address1);
            }
            else
            {
                cm.Parameters.AddWithValue("@Address1", System.DBNull.Value);
            }
            if (_address2.Length > 0)
            {
                cm.Parameters.AddWithValue("@Address2", _address2);
            }
            else
            {
                cm.Parameters.AddWithValue("@Address2", System.DBNull.Value);
            }
            if (_city.Length > 0)
            {
                cm.Parameters.AddWithValue("@City", _city);
            }
            else
            {
                cm.Parameters.AddWithValue("@City", System.DBNull.Value);
            }
            if (_state.Length > 0)
            {
                cm.Parameters.AddWithValue("@State", _state);
            }
            else
            {
                cm.Parameters.AddWithValue("@State", System.DBNull.Value);
            }
            if (_postalCode.Length > 0)
            {
                cm.Parameters.AddWithValue("@Postal_Code", _postalCode);
            }
            else
            {
                cm.Parameters.AddWithValue("@Postal_Code", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@ReferenceID", _referenceId);
		}

		/// <summary>
		/// Left empty; there are no children to save, so Insert and Update only act on this object.
		/// </summary>
		private void UpdateChildren(SqlConnection cn)
		{
		}

		#endregion

		#region " Delete Self "

		/// <summary>
		/// Returns early for a clean item, and for a new item, which has no stored row to remove.
		/// After deleting, MarkNew makes the object count as new again, so a later save would
		/// insert it.
		/// </summary>
		internal void DeleteSelf(SqlConnection cn)
		{
			if (!IsDirty)
				return;

			// if we're new then don't delete.
			if (this.IsNew)
				return;

			ExecuteDelete(cn);
			MarkNew();
		}

		private void ExecuteDelete(SqlConnection cn)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
				cm.CommandText = "DeleteStatementListItem";
				// The row is identified by customer ID alone.
				cm.Parameters.AddWithValue("@CustomerID", _customerID);
				cm.ExecuteNonQuery();
			}
		}

		#endregion
	}
}
