using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// RentalAccountingRevenueCredit (editable child object).
    /// </summary>
    [Serializable]
    public class RentalAccountingRevenueCredit : BusinessBase<RentalAccountingRevenueCredit>
    {
        #region Static Fields

        /// <summary>
        /// Negative temporary IDs for unsaved credits, kept separate from the rental cost counter.
        /// </summary>
        private static int _lastRevCreditID = 0;

        #endregion

        #region Fields

        private int _databaseID;
        private int _rentalAccountingTemplateID;
        /// <summary>
        /// Stored and sent as a plain integer; no check limits its range.
        /// </summary>
        private int _typeEnum;
        private int _gLAccountID;
        /// <summary>
        /// No rule limits Percentage or checks that the splits of a template add up to any total.
        /// </summary>
        private decimal _percentage;
        /// <summary>
        /// Defaults satisfy the required rules for LastModifiedBy and LastModifiedDateString on a
        /// new credit.
        /// </summary>
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);

        #endregion

        #region Business Properties and Methods

        /// <summary>
        /// Gets the Database ID value.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseID
        {
            get { CanReadProperty("DatabaseID", true); return _databaseID; }
        }

        /// <summary>
        /// Gets or sets the Rental Accounting Template ID value.
        /// </summary>
        public int RentalAccountingTemplateID
        {
            get { CanReadProperty("RentalAccountingTemplateID", true); return _rentalAccountingTemplateID; }
            set
            {
                CanWriteProperty("RentalAccountingTemplateID", true);
                if (!_rentalAccountingTemplateID.Equals(value))
                {
                    _rentalAccountingTemplateID = value;
                    PropertyHasChanged("RentalAccountingTemplateID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Type Enum value.
        /// </summary>
        public int TypeEnum
        {
            get { CanReadProperty("TypeEnum", true); return _typeEnum; }
            set
            {
                CanWriteProperty("TypeEnum", true);
                if (!_typeEnum.Equals(value))
                {
                    _typeEnum = value;
                    PropertyHasChanged("TypeEnum");
                }
            }
        }

        /// <summary>
        /// Gets or sets the GL Account ID value.
        /// </summary>
        public int GLAccountID
        {
            get { CanReadProperty("GLAccountID", true); return _gLAccountID; }
            set
            {
                CanWriteProperty("GLAccountID", true);
                if (!_gLAccountID.Equals(value))
                {
                    _gLAccountID = value;
                    PropertyHasChanged("GLAccountID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Percentage value.
        /// </summary>
        public decimal Percentage
        {
            get { CanReadProperty("Percentage", true); return _percentage; }
            set
            {
                CanWriteProperty("Percentage", true);
                if (!_percentage.Equals(value))
                {
                    _percentage = value;
                    PropertyHasChanged("Percentage");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Last Modified By value.
        /// </summary>
        public string LastModifiedBy
        {
            get { CanReadProperty("LastModifiedBy", true); return _lastModifiedBy; }
            set
            {
                CanWriteProperty("LastModifiedBy", true);
                if (value == null) value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        /// <summary>
        /// Gets the Last Modified Date value.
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
        /// Gets or sets the Last Modified Date value.
        /// </summary>
        public string LastModifiedDateString
        {
            get { CanReadProperty("LastModifiedDateString", true); return _lastModifiedDate.Text; }
            set
            {
                CanWriteProperty("LastModifiedDateString", true);
                if (value == null) value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        /// <summary>
        /// Gets the ID value for this object.
        /// </summary>
        /// <returns>The Database ID value.</returns>
        protected override object GetIdValue()
        {
            return _databaseID;
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// Adds custom rules for this object.
        /// </summary>
        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Adds common rules for this object.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(
                Csla.Validation.CommonRules.StringRequired,
                "LastModifiedBy");
            ValidationRules.AddRule<Object, Csla.Validation.CommonRules.MaxLengthRuleArgs>(
                Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            ValidationRules.AddRule(
                Csla.Validation.CommonRules.StringRequired,
                "LastModifiedDateString");
        }

        /// <summary>
        /// Sets up the validation rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        /// <summary>
        /// Sets up the authorization rules.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="RentalAccountingRevenueCredit"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="RentalAccountingRevenueCredit"/> object.</returns>
        internal static RentalAccountingRevenueCredit NewRentalAccountingRevenueCredit()
        {
            return new RentalAccountingRevenueCredit();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="RentalAccountingRevenueCredit"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <returns>A reference to the fetched <see cref="RentalAccountingRevenueCredit"/> object.</returns>
        internal static RentalAccountingRevenueCredit GetRentalAccountingRevenueCredit(SafeDataReader dr)
        {
            return new RentalAccountingRevenueCredit(dr);
        }

        #endregion

        #region Constructor

        private RentalAccountingRevenueCredit()
        { /* Use factory methods and do not use direct creation. */
            // Rules are checked before MarkAsChild, so a new credit's broken-rule state is known
            // from the start.
            ValidationRules.CheckRules();
            MarkAsChild();
            // Interlocked gives each unsaved credit a distinct negative ID; -1 is the first one.
            _databaseID = System.Threading.Interlocked.Decrement(ref _lastRevCreditID);
        }

        private RentalAccountingRevenueCredit(SafeDataReader dr)
        { /* Use factory methods and do not use direct creation. */
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Loads a <see cref="RentalAccountingRevenueCredit"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            // Loaded rows count as old and clean, so only edited rows are written back.
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        /// <summary>
        /// Loads the <see cref="RentalAccountingRevenueCredit"/> object properties from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchObject(SafeDataReader dr)
        {
            _databaseID = dr.GetInt32("DatabaseID");
            _rentalAccountingTemplateID = dr.GetInt32("RentalAccountingTemplateID");
            _typeEnum = dr.GetInt32("TypeEnum");
            _gLAccountID = dr.GetInt32("GLAccountID");
            _percentage = dr.GetDecimal("Percentage");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// Inserts a new <see cref="RentalAccountingRevenueCredit"/> object in the database.
        /// </summary>
        internal void Insert(SqlTransaction tr, RentalAccountingTemplate parent)
        {
            // Skips new credits that were never edited.
            if (!IsDirty) return;

            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);

            ExecuteInsert(tr, parent);
            MarkOld();
            UpdateChildren(tr);
        }

        private void ExecuteInsert(SqlTransaction tr, RentalAccountingTemplate parent)
        {
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddRentalAccountingRevenueCredit";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // Replaces the temporary negative ID with the key the procedure assigns.
                _databaseID = (int)cm.Parameters["@NewDatabaseID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm, RentalAccountingTemplate parent)
        {
            // The template key comes from the parent at save time, not from the property.
            _rentalAccountingTemplateID = parent.DatabaseID;
            cm.Parameters.AddWithValue("@RentalAccountingTemplateID", _rentalAccountingTemplateID);
            cm.Parameters.AddWithValue("@TypeEnum", _typeEnum);
            cm.Parameters.AddWithValue("@GLAccountID", _gLAccountID);
            cm.Parameters.AddWithValue("@Percentage", _percentage);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@NewDatabaseID", _databaseID);
            cm.Parameters["@NewDatabaseID"].Direction = ParameterDirection.Output;
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="RentalAccountingRevenueCredit"/> object.
        /// </summary>
        internal void Update(SqlTransaction tr, RentalAccountingTemplate parent)
        {
            if (!IsDirty) return;

            // Only this object's own changes trigger the update procedure and the new audit stamp.
            if (base.IsDirty)
            {
                _lastModifiedBy = ApplicationContext.User.Identity.Name;
                _lastModifiedDate = new SmartDate(DateTime.Now);

                ExecuteUpdate(tr, parent);
                MarkOld();
            }
            UpdateChildren(tr);
        }

        private void ExecuteUpdate(SqlTransaction tr, RentalAccountingTemplate parent)
        {
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateRentalAccountingRevenueCredit";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm, RentalAccountingTemplate parent)
        {
            cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
            cm.Parameters.AddWithValue("@RentalAccountingTemplateID", _rentalAccountingTemplateID);
            cm.Parameters.AddWithValue("@TypeEnum", _typeEnum);
            cm.Parameters.AddWithValue("@GLAccountID", _gLAccountID);
            cm.Parameters.AddWithValue("@Percentage", _percentage);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        private void UpdateChildren(SqlTransaction tr)
        {
        }

        /// <summary>
        /// Self deletes the <see cref="RentalAccountingRevenueCredit"/> object from database.
        /// </summary>
        /// <param name="tr">The <see cref="SqlTransaction"/> to use.</param>
        internal void DeleteSelf(SqlTransaction tr)
        {
            // Unchanged or never-inserted credits are dropped without a database call.
            if (!IsDirty)
                return;

            if (this.IsNew)
                return;

            ExecuteDelete(tr);
            // After deletion, a later save would insert the credit again.
            MarkNew();
        }

        private void ExecuteDelete(SqlTransaction tr)
        {
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteRentalAccountingRevenueCredit";
                cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
