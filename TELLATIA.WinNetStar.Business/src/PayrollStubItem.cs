/*
 * Represents one line of a payroll stub as a CSLA child object: current and year-to-date hours and
 * amounts, debit and credit, and account and reference labels. The owning PayrollStubItems list
 * creates instances through the internal factories. NewPayrollStubItem makes an empty one, and
 * GetPayrollStubItem loads one reader row. The list later calls Insert, Update or DeleteSelf with
 * an open connection it supplies. Each of these runs one stored procedure and then resets the new
 * and dirty flags, so the next save picks the right call. Setters record changes through
 * PropertyHasChanged, while loading writes the fields directly so fetched rows start clean.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable()]
	public class PayrollStubItem : BusinessBase<PayrollStubItem>
	{
		#region Business Methods

		/// <summary>
		/// Database key. It is 0 until ExecuteInsert reads the generated value back, and it has no
		/// setter, so only the data access code changes it.
		/// </summary>
		private int _id = 0;
        

		/// <summary>
		/// Tells data-binding designers that Id is the primary key and an identity column.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id;}        
        }

        private string _entity = string.Empty;

        public string Entity
        {
            get { return _entity; }
            set
            {
                // Null is stored as an empty string. This keeps the Equals call below from
                // failing, and the empty string is later sent to the database as DBNull.
                if (value == null) value = string.Empty;
                // Only a real change is recorded; assigning the same text leaves IsDirty as it
                // was.
                if (!_entity.Equals(value))
                {
                    _entity = value;
                    // Marks the object dirty, reruns the rules for this property (such as the
                    // 50-character limit on Entity) and raises change notification.
                    PropertyHasChanged("Entity");
                }
            }
        }

        private string _sectionName = string.Empty;

        public string SectionName
        {
            get { return _sectionName; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_sectionName.Equals(value))
                {
                    _sectionName = value;
                    PropertyHasChanged("SectionName");
                }
            }
        }
        
        private string _itemType = string.Empty;

        /// <summary>
        /// With Entity and ItemID, this is one of the three values PayrollStubItems.Find matches
        /// on; unlike the other text properties, it has no length rule.
        /// </summary>
        public string ItemType
        {
            get { return _itemType; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_itemType.Equals(value))
                {
                    _itemType = value;
                    PropertyHasChanged("ItemType");
                }
            }
        }
        
        private int _itemId = 0;

        public int ItemID
        {
            get { return _itemId; }
            set
            {
                if (!_itemId.Equals(value))
                {
                    _itemId = value;
                    PropertyHasChanged("ItemID");
                }
            }
        }
        
        private string _description = string.Empty;

        public string Description
        {
            get { return _description; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        /// <summary>
        /// The decimal amounts use 0 as their default, and the parameter builders send a 0 to the
        /// database as DBNull.
        /// </summary>
        private decimal _hoursCurrent = 0;

        public decimal HoursCurrent
        {
            get { return _hoursCurrent; }
            set
            {
                if (!_hoursCurrent.Equals(value))
                {
                    _hoursCurrent = value;
                    PropertyHasChanged("HoursCurrent");
                }
            }
        }

        private decimal _amountCurrent = 0;

        public decimal AmountCurrent
        {
            get { return _amountCurrent; }
            set
            {
                if (!_amountCurrent.Equals(value))
                {
                    _amountCurrent = value;
                    PropertyHasChanged("AmountCurrent");
                }
            }
        }

        private decimal _hoursYTD = 0;

        public decimal HoursYTD
        {
            get { return _hoursYTD; }
            set
            {
                if (!_hoursYTD.Equals(value))
                {
                    _hoursYTD = value;
                    PropertyHasChanged("HoursYTD");
                }
            }
        }

        private decimal _amountYTD = 0;

        public decimal AmountYTD
        {
            get { return _amountYTD; }
            set
            {
                if (!_amountYTD.Equals(value))
                {
                    _amountYTD = value;
                    PropertyHasChanged("AmountYTD");
                }
            }
        }

        private decimal _debit = 0;

        public decimal Debit
        {
            get { return _debit; }
            set
            {
                if (!_debit.Equals(value))
                {
                    _debit = value;
                    PropertyHasChanged("Debit");
                }
            }
        }

        private decimal _credit = 0;

        public decimal Credit
        {
            get { return _credit; }
            set
            {
                if (!_credit.Equals(value))
                {
                    _credit = value;
                    PropertyHasChanged("Credit");
                }
            }
        }

        private int _gLAccountID = 0;

        public int GLAccountID
        {
            get { return _gLAccountID; }
            set
            {
                if (!_gLAccountID.Equals(value))
                {
                    _gLAccountID = value;
                    PropertyHasChanged("GLAccountID");
                }
            }
        }
        
        private string _gLAccountDesc = string.Empty;

        public string GLAccountDesc
        {
            get { return _gLAccountDesc; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_gLAccountDesc.Equals(value))
                {
                    _gLAccountDesc = value;
                    PropertyHasChanged("GLAccountDesc");
                }
            }
        }

        private int _referenceID = 0;

        public int ReferenceID
        {
            get { return _referenceID; }
            set
            {
                if (!_referenceID.Equals(value))
                {
                    _referenceID = value;
                    PropertyHasChanged("ReferenceID");
                }
            }
        }
        
        private string _referenceDesc = string.Empty;

        public string ReferenceDesc
        {
            get { return _referenceDesc; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_referenceDesc.Equals(value))
                {
                    _referenceDesc = value;
                    PropertyHasChanged("ReferenceDesc");
                }
            }
        }

        private decimal _taxBase=0;
        
        public decimal TaxBase
        {
            get { return _taxBase; }
            set
            {
                if (!_taxBase.Equals(value))
                {
                    _taxBase = value;
                    PropertyHasChanged("TaxBase");
                }
            }
        }

        private decimal _ptoRemaining = 0;

        public decimal PTORemaining
        {
            get { return _ptoRemaining; }
            set
            {
                if (!_ptoRemaining.Equals(value))
                {
                    _ptoRemaining = value;
                    PropertyHasChanged("PTORemaining");
                }
            }
        }

        private decimal _rate = 0;
        /// <summary>
        /// Unlike the tracked properties, setting Rate neither marks the object dirty nor reruns
        /// rules, so changing only Rate does not make the item save.
        /// </summary>
        public decimal Rate
        {
            get { return _rate; }
            set
            {
                _rate = value;
            }
        }
        private string _type=string.Empty;

        public string Type
        {
            get { return _type; }
            set
            {
                _type= value;
            }
        }

		/// <summary>
		/// CSLA uses this as the object's identity value; every unsaved item returns 0 until its
		/// insert assigns a key.
		/// </summary>
		protected override object GetIdValue()
		{
			return _id;
		}

		#endregion

        #region Validation Rules

        /// <summary>
        /// Adds no rules, so the length limits from AddCommonRules are the only validation.
        /// </summary>
        private void AddCustomRules()
        {
            
        }

        private void AddCommonRules()
        {
            // Each rule breaks when its text is longer than the limit. For example, a 51-character
            // Entity or a 256-character Description makes IsValid false until the text is
            // shortened.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Entity", 50));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("SectionName", 50));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Description", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("GLAccountDesc", 50));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ReferenceDesc", 50));
        }
        
        /// <summary>
        /// CSLA calls this to register rules: the common length rules first, then the custom ones.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }


        #endregion

		#region Constructor

		/// <summary>
		/// Private, so instances come only from the factories. Rules are checked at once so a new
		/// item starts with its broken rules known, and MarkAsChild means it is saved through its
		/// parent list.
		/// </summary>
		private PayrollStubItem()
		{
			ValidationRules.CheckRules();
			MarkAsChild();
		}

		#endregion
		
		#region Factory Methods

        /// <summary>
        /// Used by the parent list's AddNewCore; the item starts new, so its first save goes
        /// through Insert.
        /// </summary>
        internal static PayrollStubItem NewPayrollStubItem()
		{
			return new PayrollStubItem() ;
		}

        /// <summary>
        /// Builds an item from the reader's current row; the caller must already have moved the
        /// reader with Read.
        /// </summary>
        internal static PayrollStubItem GetPayrollStubItem(SafeDataReader dr)
		{
			return new PayrollStubItem(dr);
        }

		#endregion
		#region Constructor with SafeDataReader

		/// <summary>
		/// Marked as a child before loading, so the fetched item is saved only through its parent
		/// list.
		/// </summary>
		private PayrollStubItem(SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
		}
		#endregion
		#region Data Access

		/// <summary>
		/// The order matters. Fields are filled first, then MarkOld clears the new and dirty flags
		/// so the next save updates rather than inserts, and finally rules are checked against the
		/// loaded values.
		/// </summary>
		private void Fetch(SafeDataReader dr)
		{
			FetchObject(dr);
			MarkOld();
			ValidationRules.CheckRules();
			FetchChildren(dr);
		}

		/// <summary>
		/// Fields are assigned directly rather than through the setters, so loading raises no
		/// change notifications and does not make the item dirty. SafeDataReader turns database
		/// nulls into empty strings and zeros, matching the DBNull mapping used when saving.
		/// </summary>
		private void FetchObject(SafeDataReader dr)
		{
            _id = dr.GetInt32("ID");
            _entity = dr.GetString("Entity");
            _sectionName = dr.GetString("SectionName");
            _description = dr.GetString("Description");
            _hoursCurrent = dr.GetDecimal("HoursCurrent");
            _amountCurrent = dr.GetDecimal("AmountCurrent");
            _hoursYTD = dr.GetDecimal("HoursYTD");
            _amountYTD = dr.GetDecimal("AmountYTD");
            _debit = dr.GetDecimal("Debit");
            _credit = dr.GetDecimal("Credit");
            _gLAccountID = dr.GetInt32("GLAccountID");
            _gLAccountDesc = dr.GetString("GLAccountDesc");
            _referenceID = dr.GetInt32("ReferenceID");
            _referenceDesc = dr.GetString("ReferenceDesc");
            // Rate is read only if possible. If the column is missing or cannot be read as a
            // decimal, the exception is swallowed and _rate keeps its value, which is 0 for a
            // freshly built item.
            try
            {
                _rate = dr.GetDecimal("Rate");
            }
            catch
            {

            }
        }

		/// <summary>
		/// This item owns no child objects, so there is nothing to load.
		/// </summary>
		private void FetchChildren(SafeDataReader dr)
		{
		}

		/// <summary>
		/// The parent list calls this for items whose IsNew is true, and a clean item is skipped.
		/// After the insert, MarkOld makes the item existing and clean, so later edits go through
		/// Update and an unchanged save sends nothing.
		/// </summary>
		internal void Insert(SqlConnection cn, PayrollStubItems parent)
		{
			if (!IsDirty) return;

			ExecuteInsert(cn, parent);

			MarkOld();

			UpdateChildren(cn);
		}

		private void ExecuteInsert(SqlConnection cn, PayrollStubItems parent)
		{
			// The command runs on the connection the parent opened; this method neither opens nor
			// closes it.
			using (SqlCommand cm = cn.CreateCommand())
			{

				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "AddPayrollStubItem";

				AddInsertParameters(cm, parent);

				cm.ExecuteNonQuery();

				// The stored procedure must set @NewID. The value is cast straight to int, so a
				// DBNull output would throw InvalidCastException here and leave _id unchanged.
				_id = (int)cm.Parameters["@NewID"].Value;

			}
		}

		/// <summary>
		/// Both empty strings and zero numbers are sent as DBNull. For example, an AmountCurrent of
		/// 0 is stored as NULL and comes back as 0 through SafeDataReader on the next fetch, so a
		/// stored zero and a missing value look the same.
		/// </summary>
		private void AddInsertParameters(SqlCommand cm, PayrollStubItems parent)
		{
            if (_entity.Length > 0)
                cm.Parameters.AddWithValue("@Entity", _entity);
            else
                cm.Parameters.AddWithValue("@Entity", System.DBNull.Value);

            if (_sectionName.Length > 0)
                cm.Parameters.AddWithValue("@SectionName", _sectionName);
            else
                cm.Parameters.AddWithValue("@SectionName", System.DBNull.Value);

            if (_description.Length > 0)
                cm.Parameters.AddWithValue("@Description", _description);
            else
                cm.Parameters.AddWithValue("@Description", System.DBNull.Value);

            if (_hoursCurrent != 0)
                cm.Parameters.AddWithValue("@HoursCurrent", _hoursCurrent);
            else
                cm.Parameters.AddWithValue("@HoursCurrent", System.DBNull.Value);
            
            if (_amountCurrent != 0)
                cm.Parameters.AddWithValue("@AmountCurrent", _amountCurrent);
            else
                cm.Parameters.AddWithValue("@AmountCurrent", System.DBNull.Value);
            
            if (_hoursYTD != 0)
                cm.Parameters.AddWithValue("@HoursYTD", _hoursYTD);
            else
                cm.Parameters.AddWithValue("@HoursYTD", System.DBNull.Value);
            
            if (_amountYTD != 0)
                cm.Parameters.AddWithValue("@AmountYTD", _amountYTD);
            else
                cm.Parameters.AddWithValue("@AmountYTD", System.DBNull.Value);
            
            if (_debit != 0)
                cm.Parameters.AddWithValue("@Debit", _debit);
            else
                cm.Parameters.AddWithValue("@Debit", System.DBNull.Value);
            
            if (_credit != 0)
                cm.Parameters.AddWithValue("@Credit", _credit);
            else
                cm.Parameters.AddWithValue("@Credit", System.DBNull.Value);
            
            if (_gLAccountID != 0)
                cm.Parameters.AddWithValue("@GLAccountID", _gLAccountID);
            else
                cm.Parameters.AddWithValue("@GLAccountID", System.DBNull.Value);

            if (_gLAccountDesc.Length > 0)
                cm.Parameters.AddWithValue("@GLAccountDesc", _gLAccountDesc);
            else
                cm.Parameters.AddWithValue("@GLAccountDesc", System.DBNull.Value);

            if (_referenceID != 0)
                cm.Parameters.AddWithValue("@ReferenceID", _referenceID);
            else
                cm.Parameters.AddWithValue("@ReferenceID", System.DBNull.Value);
            
            if (_referenceDesc.Length > 0)
                cm.Parameters.AddWithValue("@ReferenceDesc", _referenceDesc);
            else
                cm.Parameters.AddWithValue("@ReferenceDesc", System.DBNull.Value);

			// Output parameter for the generated key. Its starting value, _id (0 for a new item),
			// makes AddWithValue type the parameter as an int.
			cm.Parameters.AddWithValue("@NewID", _id).Direction = ParameterDirection.Output;
		}

		/// <summary>
		/// Skips clean items, so only edited rows reach the database. After the update, MarkOld
		/// clears the dirty flag so the same changes are not sent again.
		/// </summary>
		internal void Update(SqlConnection cn, PayrollStubItems parent)
		{
			if (!IsDirty)
				return;

			if (IsDirty)
			{
				ExecuteUpdate(cn, parent);
				MarkOld();
			}

			UpdateChildren(cn);
		}

		private void ExecuteUpdate(SqlConnection cn, PayrollStubItems parent)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{

				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "UpdatePayrollStubItem";

				AddUpdateParameters(cm, parent);

				cm.ExecuteNonQuery();

			}
		}

		private void AddUpdateParameters(SqlCommand cm, PayrollStubItems parent)
		{
			cm.Parameters.AddWithValue("@ID", _id);

            if (_entity.Length > 0)
                cm.Parameters.AddWithValue("@Entity", _entity);
            else
                cm.Parameters.AddWithValue("@Entity", System.DBNull.Value);

            if (_sectionName.Length > 0)
                cm.Parameters.AddWithValue("@SectionName", _sectionName);
            else
                cm.Parameters.AddWithValue("@SectionName", System.DBNull.Value);

            if (_description.Length > 0)
                cm.Parameters.AddWithValue("@Description", _description);
            else
                cm.Parameters.AddWithValue("@Description", System.DBNull.Value);

            if (_hoursCurrent != 0)
                cm.Parameters.AddWithValue("@HoursCurrent", _hoursCurrent);
            else
                cm.Parameters.AddWithValue("@HoursCurrent", System.DBNull.Value);

            if (_amountCurrent != 0)
                cm.Parameters.AddWithValue("@AmountCurrent", _amountCurrent);
            else
                cm.Parameters.AddWithValue("@AmountCurrent", System.DBNull.Value);

            if (_hoursYTD != 0)
                cm.Parameters.AddWithValue("@HoursYTD", _hoursYTD);
            else
                cm.Parameters.AddWithValue("@HoursYTD", System.DBNull.Value);

            if (_amountYTD != 0)
                cm.Parameters.AddWithValue("@AmountYTD", _amountYTD);
            else
                cm.Parameters.AddWithValue("@AmountYTD", System.DBNull.Value);

            if (_debit != 0)
                cm.Parameters.AddWithValue("@Debit", _debit);
            else
                cm.Parameters.AddWithValue("@Debit", System.DBNull.Value);

            if (_credit != 0)
                cm.Parameters.AddWithValue("@Credit", _credit);
            else
                cm.Parameters.AddWithValue("@Credit", System.DBNull.Value);

            if (_gLAccountID != 0)
                cm.Parameters.AddWithValue("@GLAccountID", _gLAccountID);
            else
                cm.Parameters.AddWithValue("@GLAccountID", System.DBNull.Value);

            if (_gLAccountDesc.Length > 0)
                cm.Parameters.AddWithValue("@GLAccountDesc", _gLAccountDesc);
            else
                cm.Parameters.AddWithValue("@GLAccountDesc", System.DBNull.Value);

            if (_referenceID != 0)
                cm.Parameters.AddWithValue("@ReferenceID", _referenceID);
            else
                cm.Parameters.AddWithValue("@ReferenceID", System.DBNull.Value);

            if (_referenceDesc.Length > 0)
                cm.Parameters.AddWithValue("@ReferenceDesc", _referenceDesc);
            else
                cm.Parameters.AddWithValue("@ReferenceDesc", System.DBNull.Value);

		}

		/// <summary>
		/// There are no child objects to save.
		/// </summary>
		private void UpdateChildren(SqlConnection cn)
		{
		}
		/// <summary>
		/// Called for items in the parent's DeletedList. An item that was never inserted has no
		/// row, so nothing is sent for it. Otherwise the row is deleted by Id, and MarkNew marks
		/// the object as no longer backed by a row.
		/// </summary>
		internal void DeleteSelf(SqlConnection cn)
		{
			// CSLA marks a removed child as deleted, which also makes it dirty, so a clean item
			// here was not removed and is skipped.
			if (!IsDirty)
				return;

			if (IsNew)
				return;

			ExecuteDelete(cn);

			MarkNew();
		}

		private void ExecuteDelete(SqlConnection cn)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
                // The row is chosen only by @ID; no other value is sent.
                cm.CommandText = "DeletePayrollStubItem";

				cm.Parameters.AddWithValue("@ID", _id);

				cm.ExecuteNonQuery();

			}
		}

		#endregion
	}
}
