/*
 * Represents one manufacturer chart-of-accounts row as an editable CSLA child object. It is loaded
 * from a SafeDataReader row and saved only through a parent ManufacturerChartsofAccount
 * collection, which passes in the open SqlTransaction. Property setters turn null strings into
 * empty ones, and only a real change calls PropertyHasChanged, which marks the object dirty and
 * reruns that property's validation rules. Fetch fills the fields and marks the object old.
 * Insert, Update and DeleteSelf run stored procedures inside the caller's transaction and then
 * reset the new/old state, so the next save picks the right operation; Insert reads the generated
 * key back through an output parameter.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class ManufacturerChartofAccount : BusinessBase<ManufacturerChartofAccount>
    {
        #region Attributes

        int _databaseID = 0;
        private string _manufacturer = string.Empty;
        private int _gLClassNumber = 0;
        private string _accountClassification = string.Empty;
        private string _accountSubClassification = string.Empty;
        private string _accountNumber = string.Empty;
        private string _accountDescription = string.Empty;
        private string _accountType = string.Empty;
        private string _offsetAccountNumber = string.Empty;
        private bool _inactive = false;
        private string _lastModifiedBy = string.Empty;
        /// <summary>
        /// Starts at today's date, so a new object already passes the required rule on
        /// LastModifiedDateString; FetchObject replaces it with the stored date.
        /// </summary>
        SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
        private bool _userEntryRequired = false;
        private bool _categoryCodeRequired = false;
        private string _glClassType = string.Empty;
        #endregion

        #region Business Properties and Methods

        /// <summary>
        /// Read-only value loaded from the GL_Class_Type column; it has no setter and is not among
        /// the insert or update parameters, so it is never written back from this object.
        /// </summary>
        public string GLClassType
        {
            get { return _glClassType; }
        }


        /// <summary>
        /// Marks this as the key and identity column for designers and data-source controls that
        /// read DataObjectField attributes.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseID
        {
            get { return _databaseID; }
        }

        public string Manufacturer
        {
            get { return _manufacturer; }
            set
            {
                // Null becomes empty so the field is never null, which the Length checks in
                // AddInsertParameters and AddUpdateParameters rely on; an empty Manufacturer then
                // fails its StringRequired rule.
                if (value == null)
                    value = string.Empty;
                // Writing the same value again does nothing, so a bound control that writes back
                // an unchanged value does not make the object dirty.
                if (!_manufacturer.Equals(value))
                {
                    _manufacturer = value;
                    PropertyHasChanged("Manufacturer");
                }
            }
        }

        public int GLClassNumber
        {
            get { return _gLClassNumber; }
            set
            {

                if (!_gLClassNumber.Equals(value))
                {
                    _gLClassNumber = value;
                    PropertyHasChanged("GLClassNumber");
                }
            }
        }

        public string AccountClassification
        {
            get { return _accountClassification; }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (!_accountClassification.Equals(value))
                {
                    _accountClassification = value;
                    PropertyHasChanged("AccountClassification");
                }
            }
        }

        public string AccountSubClassification
        {
            get { return _accountSubClassification; }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (!_accountSubClassification.Equals(value))
                {
                    _accountSubClassification = value;
                    PropertyHasChanged("AccountSubClassification");
                }
            }
        }

        public string AccountNumber
        {
            get { return _accountNumber; }
            set
            {
                // AccountNumber has no required or length rule here, and an empty value is sent to
                // the database as an empty string, not DBNull.
                if (value == null)
                    value = string.Empty;
                if (!_accountNumber.Equals(value))
                {
                    _accountNumber = value;
                    PropertyHasChanged("AccountNumber");
                }
            }
        }

        public string AccountDescription
        {
            get { return _accountDescription; }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (!_accountDescription.Equals(value))
                {
                    _accountDescription = value;
                    PropertyHasChanged("AccountDescription");
                }
            }
        }

        public string AccountType
        {
            get { return _accountType; }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (!_accountType.Equals(value))
                {
                    _accountType = value;
                    PropertyHasChanged("AccountType");
                }
            }
        }

        public string OffsetAccountNumber
        {
            get { return _offsetAccountNumber; }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (!_offsetAccountNumber.Equals(value))
                {
                    _offsetAccountNumber = value;
                    PropertyHasChanged("OffsetAccountNumber");
                }
            }
        }

        public bool Inactive
        {
            get { return _inactive; }
            set
            {

                if (!_inactive.Equals(value))
                {
                    _inactive = value;
                    PropertyHasChanged("Inactive");
                }
            }
        }

        public string LastModifiedBy
        {
            get { return _lastModifiedBy; }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        /// <summary>
        /// Returns the underlying DateTime; an empty SmartDate comes back as DateTime.MinValue or
        /// MaxValue, depending on its EmptyIsMin setting.
        /// </summary>
        public DateTime LastModifiedDate
        {
            get
            { return _lastModifiedDate.Date; }
        }

        /// <summary>
        /// Text form of the date for editing; the setter goes through SmartDate.Text, so an empty
        /// string makes the date empty, and that then fails the required rule on
        /// LastModifiedDateString.
        /// </summary>
        public string LastModifiedDateString
        {
            get
            { return _lastModifiedDate.Text; }
            set
            {
                if (value == null)
                    value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        public bool UserEntryRequired
        {
            get { return _userEntryRequired; }
            set
            {

                if (!_userEntryRequired.Equals(value))
                {
                    _userEntryRequired = value;
                    PropertyHasChanged("UserEntryRequired");
                }
            }
        }

        public bool CategoryCodeRequired
        {
            get { return _categoryCodeRequired; }
            set
            {

                if (!_categoryCodeRequired.Equals(value))
                {
                    _categoryCodeRequired = value;
                    PropertyHasChanged("CategoryCodeRequired");
                }
            }
        }

        /// <summary>
        /// The identity value the framework uses for this object; every unsaved instance returns 0
        /// until ExecuteInsert assigns the new key.
        /// </summary>
        protected override object GetIdValue()
        {
            return _databaseID;
        }

        private void AddCustomRules()
        {

        }

        /// <summary>
        /// Manufacturer, LastModifiedBy and LastModifiedDateString must be non-empty, and several
        /// strings have maximum lengths; for example, a 61-character AccountDescription breaks its
        /// 60 limit. AccountNumber and AccountSubClassification get no rules here.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(
                CommonRules.StringRequired, "Manufacturer");


            ValidationRules.AddRule(
                CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("Manufacturer", 50));

            ValidationRules.AddRule(
                CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("AccountClassification", 50));
            ValidationRules.AddRule(
                CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("AccountDescription", 60));

            ValidationRules.AddRule(
                CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("AccountType", 50));

            ValidationRules.AddRule(
                CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("OffsetAccountNumber", 50));

            ValidationRules.AddRule(
                CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(
                CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));

            ValidationRules.AddRule(
                CommonRules.StringRequired, "LastModifiedDateString");




        }

        /// <summary>
        /// Common rules are registered first, then custom ones.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Rules run at once, so a blank new object reports itself invalid (Manufacturer and
        /// LastModifiedBy are empty) before any property is set. MarkAsChild means it cannot be
        /// saved alone and must be saved through its parent list.
        /// </summary>
        private ManufacturerChartofAccount()
        { /* Require use of factory methods */
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        /// <summary>
        /// Internal, so the parent collection can add blank rows.
        /// </summary>
        internal static ManufacturerChartofAccount NewManufacturerChartofAccount()
        {

            return new ManufacturerChartofAccount();
        }



        /// <summary>
        /// Builds an object from the reader's current row; the caller must already have advanced
        /// the reader with Read.
        /// </summary>
        internal static ManufacturerChartofAccount GetManufacturerChartofAccount(SafeDataReader dr)
        {

            return new ManufacturerChartofAccount(dr);
        }

        /// <summary>
        /// Marked as a child before loading, the same as a new object.
        /// </summary>
        private ManufacturerChartofAccount(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion


        #region Data Access - Fetch

        /// <summary>
        /// MarkOld clears the new and dirty flags a fresh object starts with, so a fetched row
        /// counts as existing and unchanged. Rules are then checked against the loaded values, so
        /// stored data that breaks a rule shows as invalid at once.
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
            _databaseID = dr.GetInt32("DatabaseID");
            _manufacturer = dr.GetString("Manufacturer");
            _gLClassNumber = dr.GetInt32("GLClassNumber");
            _accountClassification = dr.GetString("AccountClassification");
            _accountSubClassification = dr.GetString("AccountSubClassification");
            _accountNumber = dr.GetString("AccountNumber");
            _accountDescription = dr.GetString("AccountDescription");
            _accountType = dr.GetString("AccountType");
            _offsetAccountNumber = dr.GetString("OffsetAccountNumber");
            _inactive = dr.GetBoolean("Inactive");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // Passes the current field's EmptyIsMin flag, so a null column becomes an empty date
            // under the same convention as the default; SafeDataReader turns other null columns
            // into empty strings, zero or false.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _userEntryRequired = dr.GetBoolean("UserEntryRequired");
            _categoryCodeRequired = dr.GetBoolean("CategoryCodeRequired");
            _glClassType = dr.GetString("GL_Class_Type");

        }

        private void FetchChildren(SafeDataReader dr)
        {


        }

        #endregion

        #region Data Access - Insert

        /// <summary>
        /// Clean objects are skipped. After the insert, MarkOld makes the next save of this
        /// instance go through Update instead of inserting again.
        /// </summary>
        internal void Insert(SqlTransaction tr, ManufacturerChartsofAccount parent)
        {
            if (!IsDirty)
                return;

            ExecuteInsert(tr, parent);
            MarkOld();
            UpdateChildren(tr);
        }

        private void ExecuteInsert(SqlTransaction tr, ManufacturerChartsofAccount parent)
        {
            // The command is built on the transaction's connection and enlisted in it, because
            // ADO.NET rejects a command on a connection with a pending transaction unless its
            // Transaction is set; all writes then commit or roll back together.
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddManufacturerChartOfAccount";

                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // The procedure must set @NewDatabaseID; a null output makes this cast throw
                // before MarkOld, so the object stays new.
                _databaseID = (int)cm.Parameters["@NewDatabaseID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm, ManufacturerChartsofAccount parent)
        {
            cm.Parameters.AddWithValue("@Manufacturer", _manufacturer);
            cm.Parameters.AddWithValue("@GLClassNumber", _gLClassNumber);
            // Optional text columns go as DBNull when empty, so "" is stored as NULL; on the next
            // fetch SafeDataReader turns that NULL back into "".
            if (_accountClassification.Length > 0)
                cm.Parameters.AddWithValue("@AccountClassification", _accountClassification);
            else
                cm.Parameters.AddWithValue("@AccountClassification", DBNull.Value);
            if (_accountSubClassification.Length > 0)
                cm.Parameters.AddWithValue("@AccountSubClassification", _accountSubClassification);
            else
                cm.Parameters.AddWithValue("@AccountSubClassification", DBNull.Value);
            // AccountNumber, Manufacturer and Last_Modified_By are sent as given, even when empty.
            cm.Parameters.AddWithValue("@AccountNumber", _accountNumber);
            if (_accountDescription.Length > 0)
                cm.Parameters.AddWithValue("@AccountDescription", _accountDescription);
            else
                cm.Parameters.AddWithValue("@AccountDescription", DBNull.Value);
            if (_accountType.Length > 0)
                cm.Parameters.AddWithValue("@AccountType", _accountType);
            else
                cm.Parameters.AddWithValue("@AccountType", DBNull.Value);
            if (_offsetAccountNumber.Length > 0)
                cm.Parameters.AddWithValue("@OffsetAccountNumber", _offsetAccountNumber);
            else
                cm.Parameters.AddWithValue("@OffsetAccountNumber", DBNull.Value);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            // DBValue gives DBNull for an empty date, otherwise the DateTime.
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@UserEntryRequired", _userEntryRequired);
            cm.Parameters.AddWithValue("@CategoryCodeRequired", _categoryCodeRequired);

            // Declared as output; the value passed in is the current key, which is 0 for a new
            // object.
            cm.Parameters.AddWithValue("@NewDatabaseID", _databaseID);
            cm.Parameters["@NewDatabaseID"].Direction = ParameterDirection.Output;
        }

        #endregion

        #region Data Access - Update

        /// <summary>
        /// Runs the update only when this object's own fields changed; MarkOld then clears the
        /// dirty flag so a repeat save does nothing.
        /// </summary>
        internal void Update(SqlTransaction tr, ManufacturerChartsofAccount parent)
        {

            if (!IsDirty)
                return;

            if (base.IsDirty)
            {
                ExecuteUpdate(tr, parent);
                MarkOld();
            }
            UpdateChildren(tr);
        }

        private void ExecuteUpdate(SqlTransaction tr, ManufacturerChartsofAccount parent)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateManufacturerChartofAccount";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();


            }
        }

        private void AddUpdateParameters(SqlCommand cm, ManufacturerChartsofAccount parent)
        {
            cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
            cm.Parameters.AddWithValue("@Manufacturer", _manufacturer);
            cm.Parameters.AddWithValue("@GLClassNumber", _gLClassNumber);
            if (_accountClassification.Length > 0)
                cm.Parameters.AddWithValue("@AccountClassification", _accountClassification);
            else
                cm.Parameters.AddWithValue("@AccountClassification", DBNull.Value);
            if (_accountSubClassification.Length > 0)
                cm.Parameters.AddWithValue("@AccountSubClassification", _accountSubClassification);
            else
                cm.Parameters.AddWithValue("@AccountSubClassification", DBNull.Value);
            cm.Parameters.AddWithValue("@AccountNumber", _accountNumber);
            if (_accountDescription.Length > 0)
                cm.Parameters.AddWithValue("@AccountDescription", _accountDescription);
            else
                cm.Parameters.AddWithValue("@AccountDescription", DBNull.Value);
            if (_accountType.Length > 0)
                cm.Parameters.AddWithValue("@AccountType", _accountType);
            else
                cm.Parameters.AddWithValue("@AccountType", DBNull.Value);
            if (_offsetAccountNumber.Length > 0)
                cm.Parameters.AddWithValue("@OffsetAccountNumber", _offsetAccountNumber);
            else
                cm.Parameters.AddWithValue("@OffsetAccountNumber", DBNull.Value);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@UserEntryRequired", _userEntryRequired);
            cm.Parameters.AddWithValue("@CategoryCodeRequired", _categoryCodeRequired);


        }

        private void UpdateChildren(SqlTransaction tr)
        {


        }

        #endregion

        #region Data Access - Delete


        /// <summary>
        /// A new object was never written, so there is nothing to delete. After the delete, MarkNew
        /// means saving this instance again would insert it as a new row.
        /// </summary>
        internal void DeleteSelf(SqlTransaction tr)
        {
            if (!IsDirty)
                return;
            if (IsNew)
                return;


            ExecuteDelete(tr);
            MarkNew();
        }

        private void ExecuteDelete(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteManufacturerChartofAccount";

                cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
                cm.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
