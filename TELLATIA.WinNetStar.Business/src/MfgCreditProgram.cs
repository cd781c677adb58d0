/*
 * Holds one location's credit program record as an editable CSLA child object, loaded from a data
 * reader row and written back through stored procedures inside a transaction the caller passes in.
 * Every property setter turns null strings into empty strings and calls PropertyHasChanged only
 * when the value really changes, which marks the object dirty and reruns the rules registered in
 * AddCommonRules. Insert, Update and DeleteSelf are internal, take the caller's SqlTransaction and
 * each returns early when IsDirty is false. Optional text columns travel as NULL when empty and
 * come back as empty strings when fetched.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Validation;
using System.ComponentModel;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Serializable so CSLA can carry the object through the data portal and take copies of its
    /// state for undo.
    /// </summary>
    [Serializable]
    public class MfgCreditProgram : BusinessBase<MfgCreditProgram>
    {

        #region Business Properties And Methods

        //declare members
        private int _id;
        private int _locationId;
        private string _programName = string.Empty;
        private int _glAccountToDebit;
        private string _programLogin = string.Empty;
        private string _programPassword = string.Empty;
        private string _programLink = string.Empty;
        private bool _inactive;
        private bool _automaticProcessing;
        /// <summary>
        /// Taken from the current CSLA principal when the object is built, so a new program carries
        /// the creating user's name; FetchObject overwrites it with the stored value and
        /// ExecuteUpdate restamps it on each update.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        /// <summary>
        /// Set to the construction time for new objects; insert sends this value, while
        /// ExecuteUpdate replaces it with the save time.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
        /// <summary>
        /// There is no setter, so outside FetchObject this keeps the 30000 default.
        /// </summary>
        private int _timeOut = 30000;
        /// <summary>
        /// End-of-batch time is held as two separate strings, each limited to two characters by the
        /// rules below, e.g. "23" and "05".
        /// </summary>
        private string _endBatchHours = string.Empty;
        private string _endBatchMinutes = string.Empty;
        private string _merchantNumber = string.Empty;
        /// <summary>
        /// New programs start with "USD"; if a caller sets it to empty, the parameter builders send
        /// NULL instead.
        /// </summary>
        private string _currency = "USD";

        public int TimeOut
        {
            get { return _timeOut; }
        }
        public string Currency
        {
            get
            {
                return _currency;
            }
            set
            {
                // Null becomes empty so the Equals call below and the Length checks in the
                // parameter builders never get a null string.
                if (value == null) value = string.Empty;
                // Assigning the current value again does nothing, so the object is marked dirty
                // and this property's rules are rerun only on a real change.
                if (!_currency.Equals(value))
                {
                    _currency = value;
                    PropertyHasChanged("Currency");
                }
            }

        }
        /// <summary>
        /// Flags Id as primary key and identity for data source controls that read
        /// DataObjectFieldAttribute.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            // Zero for a new object until ExecuteInsert reads the generated key back from @NewID.
            get
            {
                return _id;
            }
        }
        public int LocationId
        {
            get
            {
                return _locationId;
            }
            set
            {
                if (!_locationId.Equals(value))
                {
                    _locationId = value;
                    PropertyHasChanged("LocationId");
                }
            }
        }

        public string ProgramName
        {
            get
            {
                return _programName;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_programName.Equals(value))
                {
                    _programName = value;
                    // The name passed must match the property name, because AddCommonRules
                    // registers its rules against the same strings; renaming a property means
                    // updating both.
                    PropertyHasChanged("ProgramName");
                }
            }
        }
        public int GlAccountToDebit
        {
            get
            {
                return _glAccountToDebit;
            }
            set
            {
                if (!_glAccountToDebit.Equals(value))
                {
                    _glAccountToDebit = value;
                    PropertyHasChanged("GlAccountToDebit");
                }
            }
        }
        public string ProgramLogin
        {
            get
            {
                return _programLogin;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_programLogin.Equals(value))
                {
                    _programLogin = value;
                    PropertyHasChanged("ProgramLogin");
                }
            }
        }
        public string ProgramPassword
        {
            get
            {
                return _programPassword;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_programPassword.Equals(value))
                {
                    _programPassword = value;
                    PropertyHasChanged("ProgramPassword");
                }
            }
        }
        public string ProgramLink
        {
            get
            {
                return _programLink;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_programLink.Equals(value))
                {
                    _programLink = value;
                    PropertyHasChanged("ProgramLink");
                }
            }
        }
        public bool Inactive
        {
            get
            {
                return _inactive;
            }
            set
            {
                if (!_inactive.Equals(value))
                {
                    _inactive = value;
                    PropertyHasChanged("Inactive");
                }
            }
        }
        public bool AutomaticProcessing
        {
            get
            {
                return _automaticProcessing;
            }
            set
            {
                if (!_automaticProcessing.Equals(value))
                {
                    _automaticProcessing = value;
                    PropertyHasChanged("AutomaticProcessing");
                }
            }
        }
        public string LastModifiedBy
        {
            get
            {
                return _lastModifiedBy;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }
        /// <summary>
        /// Read-only DateTime view of the SmartDate; there is no setter, so changes go through
        /// LastModifiedDateString or the stamp in ExecuteUpdate.
        /// </summary>
        public DateTime LastModifiedDate
        {
            get
            {
                return _lastModifiedDate.Date;
            }
        }
        /// <summary>
        /// Text form of the same SmartDate, used for binding and for the StringRequired rule on the
        /// modified date.
        /// </summary>
        public string LastModifiedDateString
        {
            get
            {
                return _lastModifiedDate.Text;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    // Assigning Text makes SmartDate parse the string into its date value.
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }
        public string EndBatchHours
        {
            get
            {
                return _endBatchHours;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_endBatchHours.Equals(value))
                {
                    _endBatchHours = value;
                    PropertyHasChanged("EndBatchHours");
                }
            }
        }
        public string EndBatchMinutes
        {
            get
            {
                return _endBatchMinutes;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_endBatchMinutes.Equals(value))
                {
                    _endBatchMinutes = value;
                    PropertyHasChanged("EndBatchMinutes");
                }
            }
        }
        public string MerchantNumber
        {
            get
            {
                return _merchantNumber;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_merchantNumber.Equals(value))
                {
                    _merchantNumber = value;
                    PropertyHasChanged("MerchantNumber");
                }
            }
        }
        /// <summary>
        /// CSLA uses this value as the object's identity; it is 0 for a new object until
        /// ExecuteInsert assigns the generated key.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Validation Rules

        private void AddCustomRules()
        {
            //Put validation rules that are specific to this class here

        }

        /// <summary>
        /// Required and maximum-length rules keyed by property name; a break makes the object
        /// invalid, e.g. a 51-character ProgramName fails the 50 limit while an empty one fails
        /// StringRequired.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, "ProgramName");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ProgramName", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ProgramLogin", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ProgramPassword", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ProgramLink", 255));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
            // Only the length is checked, so "9" and "09" pass and "123" fails; no numeric range
            // such as 0 to 23 is enforced.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("EndBatchHours", 2));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("EndBatchMinutes", 2));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("MerchantNumber", 255));

        }

        /// <summary>
        /// CSLA calls this to register the object's rules; common rules are added before any custom
        /// ones.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Internal, so new programs are created from inside this assembly, where the owning list
        /// can add them.
        /// </summary>
        internal static MfgCreditProgram NewMfgCreditProgram()
        {
            return new MfgCreditProgram();
        }

        /// <summary>
        /// Builds a program from the reader's current row; the caller must already have positioned
        /// the reader with Read.
        /// </summary>
        internal static MfgCreditProgram GetMfgCreditProgram(SafeDataReader dr)
        {
            return new MfgCreditProgram(dr);
        }

        /// <summary>
        /// Rules are checked at once so a new object reports its broken rules before any edit, e.g.
        /// the empty ProgramName fails StringRequired. MarkAsChild means it is saved through its
        /// parent, not on its own.
        /// </summary>
        private MfgCreditProgram()
        {
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        /// <summary>
        /// Marked as a child before Fetch so it is a child for the whole load.
        /// </summary>
        private MfgCreditProgram(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access Portal

        /// <summary>
        /// MarkOld follows the field load so the object reads as existing and unchanged, which
        /// sends a later save to Update rather than Insert; rules run after loading so they reflect
        /// the stored values.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            this.MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // SafeDataReader yields empty strings and zero for NULL columns, so optional text
            // stored as NULL loads as an empty string, the same value the parameter builders turn
            // back into NULL.
            _id = dr.GetInt32("ID");
            _locationId = dr.GetInt32("Location_ID");
            _programName = dr.GetString("Program_Name");
            _glAccountToDebit = dr.GetInt32("GL_Account_To_Debit");
            _programLogin = dr.GetString("Program_Login");
            _programPassword = dr.GetString("Program_Password");
            _programLink = dr.GetString("Program_Link");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // EmptyIsMin passes on this field's current empty-date setting, so a NULL date loads
            // as an empty SmartDate of the same kind.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _inactive = dr.GetBoolean("Inactive");
            _automaticProcessing = dr.GetBoolean("AutomaticProcessing");
            // This is the only place the TimeOut value changes.
            _timeOut = dr.GetInt32("TimeOut");
            _endBatchHours = dr.GetString("EndBatchHours");
            _endBatchMinutes = dr.GetString("EndBatchMinutes");
            _merchantNumber = dr.GetString("MerchantNumber");
            _currency = dr.GetString("Currency");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// Skips the database when the object is clean; afterwards MarkOld switches it to the
        /// existing, clean state, so another save calls Update with the new key instead of
        /// inserting twice.
        /// </summary>
        internal void Insert(SqlTransaction tr, MfgCreditPrograms parent)
        {
            if (!IsDirty) return;
            ExecuteInsert(tr, parent);
            this.MarkOld();

            UpdateChildren(tr);
        }

        private void ExecuteInsert(SqlTransaction tr, MfgCreditPrograms parent)
        {
            // The command is built on the transaction's connection and enlisted in it; SqlClient
            // requires that when the connection has an open local transaction, and it lets the
            // caller commit or roll back all rows together.
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;

                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddMfgCreditProgram";
                AddInsertParameters(cm, parent);

                cm.ExecuteNonQuery();
                // The output value is only available after ExecuteNonQuery; it is cast straight to
                // int, so a DBNull returned here throws.
                this._id = (int)cm.Parameters["@NewID"].Value;
            }
        }

        /// <summary>
        /// Optional strings go out as NULL when empty, e.g. MerchantNumber "" becomes NULL while
        /// "12345" is sent as text; ProgramName and LastModifiedBy are always sent as they are.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm, MfgCreditPrograms parent)
        {
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@Program_Name", _programName);
            cm.Parameters.AddWithValue("@GL_Account_To_Debit", _glAccountToDebit);
            if (_programLogin.Length > 0)
            {
                cm.Parameters.AddWithValue("@Program_Login", _programLogin);
            }
            else
            {
                cm.Parameters.AddWithValue("@Program_Login", DBNull.Value);
            }
            if (_programPassword.Length > 0)
            {
                cm.Parameters.AddWithValue("@Program_Password", _programPassword);
            }
            else
            {
                cm.Parameters.AddWithValue("@Program_Password", DBNull.Value);
            }
            if (_programLink.Length > 0)
            {
                cm.Parameters.AddWithValue("@Program_Link", _programLink);
            }
            else
            {
                cm.Parameters.AddWithValue("@Program_Link", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@AutomaticProcessing", _automaticProcessing);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            // DBValue gives DBNull for an empty SmartDate and the date otherwise.
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            if (_endBatchHours.Length > 0)
            {
                cm.Parameters.AddWithValue("@EndBatchHours", _endBatchHours);
            }
            else
            {
                cm.Parameters.AddWithValue("@EndBatchHours", DBNull.Value);
            }
            if (_endBatchMinutes.Length > 0)
            {
                cm.Parameters.AddWithValue("@EndBatchMinutes", _endBatchMinutes);
            }
            else
            {
                cm.Parameters.AddWithValue("@EndBatchMinutes", DBNull.Value);
            }
            if (_merchantNumber.Length > 0)
            {
                cm.Parameters.AddWithValue("@MerchantNumber", _merchantNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@MerchantNumber", DBNull.Value);
            }
            if (_currency.Length > 0)
            {
                cm.Parameters.AddWithValue("@Currency", _currency);
            }
            else
            {
                cm.Parameters.AddWithValue("@Currency", DBNull.Value);
            }
            // Added with the current id only to create the parameter; the Output direction lets
            // the procedure fill it with the new key.
            cm.Parameters.AddWithValue("@NewID", _id);
            cm.Parameters["@NewID"].Direction = ParameterDirection.Output;
        }

        /// <summary>
        /// Returns early when the object is clean; after a write MarkOld clears IsDirty, so saving
        /// again sends nothing.
        /// </summary>
        internal void Update(SqlTransaction tr, MfgCreditPrograms parent)
        {
            if (!IsDirty) return;
            if (this.IsDirty)
            {
                ExecuteUpdate(tr, parent);
                this.MarkOld();
            }
            UpdateChildren(tr);
        }

        private void ExecuteUpdate(SqlTransaction tr, MfgCreditPrograms parent)
        {
            // The stamp is set before the parameters are built so this update's row records the
            // saving user and time.
            this._lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            this._lastModifiedDate = new SmartDate(DateTime.Now);

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;

                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateMfgCreditProgram";

                AddUpdateParameters(cm, parent);

                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm, MfgCreditPrograms parent)
        {
            // @ID selects the row; every other column is overwritten with the current field
            // values, using the same NULL-for-empty mapping as AddInsertParameters.
            cm.Parameters.AddWithValue("@ID", _id);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@Program_Name", _programName);
            cm.Parameters.AddWithValue("@GL_Account_To_Debit", _glAccountToDebit);
            if (_programLogin.Length > 0)
            {
                cm.Parameters.AddWithValue("@Program_Login", _programLogin);
            }
            else
            {
                cm.Parameters.AddWithValue("@Program_Login", DBNull.Value);
            }
            if (_programPassword.Length > 0)
            {
                cm.Parameters.AddWithValue("@Program_Password", _programPassword);
            }
            else
            {
                cm.Parameters.AddWithValue("@Program_Password", DBNull.Value);
            }
            if (_programLink.Length > 0)
            {
                cm.Parameters.AddWithValue("@Program_Link", _programLink);
            }
            else
            {
                cm.Parameters.AddWithValue("@Program_Link", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@AutomaticProcessing", _automaticProcessing);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            if (_endBatchHours.Length > 0)
            {
                cm.Parameters.AddWithValue("@EndBatchHours", _endBatchHours);
            }
            else
            {
                cm.Parameters.AddWithValue("@EndBatchHours", DBNull.Value);
            }
            if (_endBatchMinutes.Length > 0)
            {
                cm.Parameters.AddWithValue("@EndBatchMinutes", _endBatchMinutes);
            }
            else
            {
                cm.Parameters.AddWithValue("@EndBatchMinutes", DBNull.Value);
            }
            if (_merchantNumber.Length > 0)
            {
                cm.Parameters.AddWithValue("@MerchantNumber", _merchantNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@MerchantNumber", DBNull.Value);
            }
            if (_currency.Length > 0)
            {
                cm.Parameters.AddWithValue("@Currency", _currency);
            }
            else
            {
                cm.Parameters.AddWithValue("@Currency", DBNull.Value);
            }
        }

        private void UpdateChildren(SqlTransaction tr)
        {
        }

        /// <summary>
        /// Returns without a call when the object is clean or new, since a new object has no row
        /// yet; after the delete MarkNew makes it new again, so a later save would insert a fresh
        /// row rather than update a removed one.
        /// </summary>
        internal void DeleteSelf(SqlTransaction tr)
        {
            if (!IsDirty) return;
            if (this.IsNew) return;
            ExecuteDelete(tr);
            this.MarkNew();
        }

        private void ExecuteDelete(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;

                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteMfgCreditProgram";
                // Only the key is passed; the procedure identifies the row by it alone.
                cm.Parameters.AddWithValue("@ID", _id);

                cm.ExecuteNonQuery();
            }
        }
        #endregion

    }
}
