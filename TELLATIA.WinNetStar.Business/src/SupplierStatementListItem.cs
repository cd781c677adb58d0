/*
 * Holds one supplier's row of a statement list: key, name, inactive flag, address parts,
 * reference, balance, activity and a pay-by-statement flag. It is always a child. Both
 * constructors mark it so, and it is either loaded from a data reader row or created from a
 * supplier ID. Persisted fields are written through stored procedures on a connection supplied by
 * the parent list, with empty address parts sent as database nulls. Only properties whose setters
 * call PropertyHasChanged take part in dirty tracking. Balance, Activity and ToBePrinted are plain
 * fields.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Security.Principal;
using System.Text;
using Csla;
using Csla.Security;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
	{
	[Serializable()]
	public class SupplierStatementListItem : BusinessBase<SupplierStatementListItem>
        {
		#region Business Methods

		/// <summary>
		/// Key of the item. It is set only by the constructor or the fetch, and used as the ID
		/// value and as the key in every command.
		/// </summary>
		private int _supplierID;
        [DataObjectField(true, false)]
        public int SupplierID
			{
			get
				{
					CanReadProperty("SupplierID", true);
					return _supplierID;
				}
			}

		private string _supplierName = string.Empty;
		public string SupplierName
			{
			get
				{
					CanReadProperty("SupplierName", true);
					return _supplierName;
				}
			set
				{
					CanWriteProperty("SupplierName", true);
					// Null becomes empty, and the item is marked changed only when the value
					// actually differs, so setting the same name again leaves it clean.
					if (value == null) value = string.Empty;
					if (!_supplierName.Equals(value))
						{
							_supplierName = value;
							PropertyHasChanged("SupplierName");
						}
				}
			}
        private bool _inactive;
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

        /// <summary>
        /// Not persisted and not tracked; held in memory only.
        /// </summary>
        private bool _toBePrinted = false;
        public bool ToBePrinted
            {
            get { return _toBePrinted; }
            set { _toBePrinted = value; }
            }

        private string _address1 = string.Empty;
        /// <summary>
        /// Builds one line from Address1, then Address2 if present, then city, state and postal
        /// code, joined by a comma and space. If Address1 is blank but Address2 is not, Address2 is
        /// first moved into Address1 and cleared. This is done directly on the fields, so no change
        /// is signalled. For example, '', 'Suite 4', 'Reno', 'NV', '89501' gives 'Suite 4, Reno,
        /// NV, 89501'. With no address line at all, the result is empty even if city and state are
        /// set.
        /// </summary>
        public string BillToAddress
            {
            get
                {
                if((String.IsNullOrEmpty(_address1.Trim())) && 
                    (!(String.IsNullOrEmpty(_address2.Trim())))
                    ) 
                    {
                    _address1 = _address2;
                    _address2 = String.Empty;
                    }

                if((String.IsNullOrEmpty(_address1))) 
                    {
                    return string.Empty;
                    }
                    
                string tempStr = _address1;
                if(!(String.IsNullOrEmpty(_address2)))
                    tempStr = tempStr + ", " + _address2 ;
                
                // City, state and postal code are appended even when empty; for example, '12 Main
                // St' with nothing else gives '12 Main St, , , '.
                tempStr = tempStr + ", " + _city;
                tempStr = tempStr + ", " + _state;
                tempStr = tempStr + ", " + _postalCode;

                return tempStr;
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
					// Same null-to-empty and change-only-on-difference pattern as SupplierName,
					// used by every string setter here.
					if (value == null) value = string.Empty;
					if (!_address1.Equals(value))
						{
							_address1 = value;
							PropertyHasChanged("Address1");
						}
				}
			}

        private string _address2 = string.Empty;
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
        private string _city = string.Empty;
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
        private string _state = string.Empty;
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
        private string _postalCode = string.Empty;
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

		private string _referenceId = string.Empty;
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
        /// Activity and Balance come from the fetch and are never sent back to the database.
        /// </summary>
        private bool _activity;
        public bool Activity
			{
			get { return _activity; }
			set { _activity = value; }
			}

		/// <summary>
		/// Display form: exactly "True" or "False".
		/// </summary>
		public string ActivityString
			{
			get
				{
				if(_activity) 
					return "True";
				else
					return "False";
				}
			}

		private decimal _balance;
        public decimal Balance
			{
			get { return _balance; }
			set { _balance = value;  }
			}

        /// <summary>
        /// Read-only; set only from the fetched row.
        /// </summary>
        private bool _paybystatement;
        public bool PayByStatement
            {
            get { return _paybystatement; }
            }

		#endregion

		#region Validation Rules

		protected override object GetIdValue()
			{
			return _supplierID;
			}
			
		private void AddCustomRules()
			{
			}
			
		/// <summary>
		/// SupplierName must be non-empty and at most 40 characters. Address parts are capped at
		/// 255, City at 60, and State and PostalCode at 50. ReferenceID has no rule.
		/// </summary>
		private void AddCommonRules()
			{
			ValidationRules.AddRule(CommonRules.StringRequired, "SupplierName");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("SupplierName", 40));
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

		#region Authorization Rules

		protected override void AddAuthorizationRules()
			{
				}

		#endregion

		#region Factory Methods

		/// <summary>
		/// Create a new SupplierStatementListItem as a child to the parent object
		/// </summary>
        internal static SupplierStatementListItem NewSupplierStatementListItem(int SupplierID)
			{
			return new SupplierStatementListItem(SupplierID);
			}

		/// <summary>
		/// Get a particular SupplierStatementListItem as a child of the parent object.
		/// </summary>
        internal static SupplierStatementListItem GetSupplierStatementListItem(Csla.Data.SafeDataReader dr)
			{
			return new SupplierStatementListItem(dr);
			}

        #endregion

		#region Constructors
        private SupplierStatementListItem(int SupplierID)
			{
            _supplierID = SupplierID;
			// Rules run on the empty defaults, so SupplierName is broken until a name is set.
			ValidationRules.CheckRules();
			MarkAsChild();
			}

        private SupplierStatementListItem(Csla.Data.SafeDataReader dr)
			{
			// Marked as a child before loading, so it is saved only through the parent list.
			MarkAsChild();
			Fetch(dr);
			}

		#endregion

		#region Data Access - Fetch

		/// <summary>
		/// Load a SupplierStatementListItem object from the given SafeDataReader
		/// </summary>
		private void Fetch(Csla.Data.SafeDataReader dr)
			{
			// Value properties
			FetchObject(dr);
			// Marked old before the rules run, because the row came from the database and the item
			// is neither new nor dirty.
			MarkOld();

			// check all object rules and property rules
			ValidationRules.CheckRules();
			// load child objects
			FetchChildren(dr);
			}

		private void FetchObject(Csla.Data.SafeDataReader dr)
			{
			_supplierID = dr.GetInt32("SupplierID");
			_supplierName = dr.GetString("SupplierName");
			_inactive = dr.GetBoolean("Inactive");
			_address1 = dr.GetString("Address1");
			_address2 = dr.GetString("Address2");
			_city = dr.GetString("City");
			_state = dr.GetString("State");
			// The column is named Postal_Code, not PostalCode.
			_postalCode = dr.GetString("Postal_Code");
			_balance = dr.GetDecimal("Balance");
			_activity = dr.GetBoolean("Activity");
			_referenceId = dr.GetString("ReferenceID");
            _paybystatement = dr.GetBoolean("PayByStatement");
			}
		
		private void FetchChildren(Csla.Data.SafeDataReader dr)
			{
			}		

		#endregion

		#region Data Access - Update

		/// <summary>
		/// Insert a SupplierStatementListItem object in the database.
		/// </summary>
		/// <param name="cn">A valid SqlConnection</param>
		internal void Insert(SqlConnection cn)
			{
			// Nothing is written when the item is unchanged.
			if (!IsDirty) return;
			
			this.ExecuteInsert(cn);
			// After the insert the item counts as saved, so later saves go through Update.
			MarkOld();
			this.UpdateChildren(cn);
			}

		/// <summary>
		/// Insert a SupplierStatementListItem object in the database.
		/// </summary>
		/// <param name="cn">A valid SqlConnection</param>
		private void ExecuteInsert(SqlConnection cn)
			{
			using (SqlCommand cm = cn.CreateCommand())
				{
					cm.CommandType = CommandType.StoredProcedure;
					cm.CommandTimeout = 0;
					cm.CommandText = "AddSupplierStatementListItem";
					AddInsertParameters(cm);

					cm.ExecuteNonQuery();
				}
			}
		
		/// <summary>
		/// AddInsertParameters
		/// </summary>
		/// <param name="cm"></param>
		private void AddInsertParameters(SqlCommand cm)
			{
			cm.Parameters.AddWithValue("@SupplierID", _supplierID);
			cm.Parameters.AddWithValue("@SupplierName", _supplierName);
			cm.Parameters.AddWithValue("@Inactive", _inactive);
			// An empty address part is sent as a database null rather than an empty string. Name
			// and reference are sent as they are, even when empty. Balance, Activity and
			// PayByStatement are not sent.
			if (_address1.Length > 0)
				cm.Parameters.AddWithValue("@Address1", _address1);
			else
				cm.Parameters.AddWithValue("@Address1", DBNull.Value);
			if (_address2.Length > 0)
				cm.Parameters.AddWithValue("@Address2", _address2);
			else
				cm.Parameters.AddWithValue("@Address2", DBNull.Value);
			if (_city.Length > 0)
				cm.Parameters.AddWithValue("@City", _city);
			else
				cm.Parameters.AddWithValue("@City", DBNull.Value);
			if (_state.Length > 0)
				cm.Parameters.AddWithValue("@State", _state);
			else
				cm.Parameters.AddWithValue("@State", DBNull.Value);
			if (_postalCode.Length > 0)
				cm.Parameters.AddWithValue("@Postal_Code", _postalCode);
			else
				cm.Parameters.AddWithValue("@Postal_Code", DBNull.Value);
			cm.Parameters.AddWithValue("@ReferenceID", _referenceId);
			}

		/// <summary>
		/// Update a SupplierStatementListItem object in the database.
		/// </summary>
		/// <param name="cn">A valid SqlConnection</param>
		internal void Update(SqlConnection cn)
			{
			// Clean items are skipped.
			if (!IsDirty) return;
	
			if (base.IsDirty)
				{
				this.ExecuteUpdate(cn);
				MarkOld();
				}

			this.UpdateChildren(cn);
			}

		/// <summary>
		/// Update a SupplierStatementListItem object in the database.
		/// </summary>
		/// <param name="cn">A valid SqlConnection</param>
		private void ExecuteUpdate(SqlConnection cn)
			{
			using (SqlCommand cm = cn.CreateCommand())
				{
					cm.CommandType = CommandType.StoredProcedure;
					cm.CommandTimeout = 0;
					cm.CommandText = "UpdateSupplierStatementListItem";
					AddUpdateParameters(cm);
					cm.ExecuteNonQuery();
				}
			}
		/// <summary>
		/// AddUpdateParameters
		/// </summary>
		private void AddUpdateParameters(SqlCommand cm)
			{
			cm.Parameters.AddWithValue("@SupplierID", _supplierID);
			cm.Parameters.AddWithValue("@SupplierName", _supplierName);
			cm.Parameters.AddWithValue("@Inactive", _inactive);
			// Same parameter rules as the insert: empty address parts become database nulls.
			if (_address1.Length > 0)
				cm.Parameters.AddWithValue("@Address1", _address1);
			else
				cm.Parameters.AddWithValue("@Address1", DBNull.Value);
			if (_address2.Length > 0)
				cm.Parameters.AddWithValue("@Address2", _address2);
			else
				cm.Parameters.AddWithValue("@Address2", DBNull.Value);
			if (_city.Length > 0)
				cm.Parameters.AddWithValue("@City", _city);
			else
				cm.Parameters.AddWithValue("@City", DBNull.Value);
			if (_state.Length > 0)
				cm.Parameters.AddWithValue("@State", _state);
			else
				cm.Parameters.AddWithValue("@State", DBNull.Value);
			if (_postalCode.Length > 0)
				cm.Parameters.AddWithValue("@Postal_Code", _postalCode);
			else
				cm.Parameters.AddWithValue("@Postal_Code", DBNull.Value);
			cm.Parameters.AddWithValue("@ReferenceID", _referenceId);
			}

		/// <summary>
		/// Update/Insert our child collection/objects
		/// </summary>
		/// <param name="cn">A valid database connection</param>
		private void UpdateChildren(SqlConnection cn)
			{		
			}

		/// <summary>
		/// Delete a SupplierStatementListItem object in the database.
		/// </summary>
		/// <param name="cn">A valid SqlConnection</param>
		internal void DeleteSelf(SqlConnection cn)
			{
			// Only items already saved are deleted; an item that was never inserted has no row to
			// remove.
			if (!this.IsDirty) return;
			// if we're new then don't delete
			if (this.IsNew) return;

			ExecuteDelete(cn);
			// Marked new afterwards because its row no longer exists, so saving it again would
			// insert it.
			MarkNew();
			}
		/// <summary>
		/// Delete a SupplierStatementListItem object in the database.
		/// </summary>
		/// <param name="cn">A valid SqlConnection</param>
		private void ExecuteDelete(SqlConnection cn)
			{
			using (SqlCommand cm = cn.CreateCommand())
				{
					cm.CommandType = CommandType.StoredProcedure;
					cm.CommandTimeout = 0;
					cm.CommandText = "DeleteSupplierStatementListItem";
					// The row is identified by supplier ID alone.
					cm.Parameters.AddWithValue("@SupplierID", _supplierID);
					cm.ExecuteNonQuery();
				}
			}
		#endregion
        }
    }
