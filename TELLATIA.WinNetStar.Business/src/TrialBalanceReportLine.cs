/*
 * Holds one row of a trial balance report as a CSLA child business object. A parent collection
 * builds it either empty for a database id or from the current row of a SafeDataReader. The parent
 * later calls Insert, Update or DeleteSelf, passing a connection that it has already opened.
 * Loading copies reader columns into private fields, then marks the object old and runs
 * validation, so a freshly fetched line is clean. Public properties guard each read and write with
 * CSLA property authorization and raise change notification only when a value really differs. Each
 * writer checks the object's flags first, so an unchanged line causes no database call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using TELLATIA.WinNetStar.Business;
using Csla.Data;
using Csla.Validation;
using Csla.Reflection;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Business object for TrialBalanceReportLine
    /// </summary>
    [Serializable()]
    public class TrialBalanceReportLine : BusinessBase<TrialBalanceReportLine>
    {
        #region Static Methods
       
        /// <summary>
        /// Factory for a new, unsaved line. It is internal, so only code in this assembly can
        /// create one.
        /// </summary>
        internal static TrialBalanceReportLine NewTrialBalanceReportLine(int databaseId)
        {
            return new TrialBalanceReportLine(databaseId);
        }
        /// <summary>
        /// Factory that builds a line from the row the reader is currently on. The caller must
        /// already have advanced the reader with Read, because this path never calls it.
        /// </summary>
        internal static TrialBalanceReportLine GetTrialBalanceReportLine(SafeDataReader dr)
        {
            return new TrialBalanceReportLine(dr);
        }
        #endregion
        #region Constructors

        private TrialBalanceReportLine(int databaseId)
        {
            this._databaseId = databaseId;
            // Rules are checked before MarkAsChild. AddBusinessRules registers none, so the new
            // line has no broken rules. MarkAsChild means the line is saved through its parent
            // rather than on its own.
            this.ValidationRules.CheckRules();
            MarkAsChild();
        }

        private TrialBalanceReportLine(SafeDataReader dr)
        {
            // The child flag is set before loading, so the object is already a child when Fetch
            // marks it old.
            MarkAsChild();
            Fetch(dr);
        }
        #endregion
        #region Data Access

        /// <summary>
        /// The order matters. Fields are filled first, then MarkOld clears the new and dirty flags
        /// so the loaded line counts as already stored. Rules run last, against the loaded values.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            MarkOld();
            // Business rules
            ValidationRules.CheckRules();
            // check for child objects...
            FetchChildren(dr);
        }

        /// <summary>
        /// Copies the current reader row into the fields by column name. SafeDataReader turns
        /// database nulls into empty strings, zero or false. Every column read outside the try
        /// blocks must exist in the result set.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _databaseId = dr.GetInt32("Database_ID");
            _accountDescription = dr.GetString("Account_Description");
            _glClassNumber = dr.GetInt32("GL_Class_Number");
            _locationName = dr.GetString("LocationName");
            _inactive = dr.GetBoolean("Inactive");
            _isControl = dr.GetBoolean("IsControl");
            _systemGenerated = dr.GetBoolean("SystemGenerated");
            _parentId = dr.GetInt32("Parent_ID");
            _balance = dr.GetDecimal("Balance");
            _s1Location = dr.GetInt32("S1_Location");
            _sortOrder = dr.GetInt32("Sort_Order");
            _glClassType = dr.GetString("GL_Class_Type");
            _completeAccountNumber = dr.GetString("Complete_Account_Number");
            _s4Department = dr.GetString("S4_Department");
            // TreeParentID and Percentage are read inside a single try. If reading TreeParentID
            // throws, for example because the result set lacks that column, Percentage is skipped
            // too. Both then keep their earlier values, which are zero on a reader-built line.
            try
            {
                _treeParentID = dr.GetInt32("TreeParentID");
                _percentage = dr.GetDecimal("Percentage");
            }
            catch { }
            _departmentName = dr.GetString("Department_Name");
            // Class_Name is optional in the same way. When it cannot be read, ClassName stays the
            // empty string.
            try
            {
                _className = dr.GetString("Class_Name");
            }catch { }
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }
        private string _accountDescription = string.Empty;
        private int _databaseId;
        private int _glClassNumber = 0;
        private string _locationName = string.Empty;
        private bool _inactive;
        private bool _isControl;
        private bool _systemGenerated;
        private int _parentId = 0;
        private decimal _balance;
        private int _s1Location = 0;
        private int _sortOrder = 0;
        private string _glClassType = string.Empty;
        private string _completeAccountNumber = string.Empty;
        private string _s4Department = string.Empty;
        /// <summary>
        /// _postedDate is never loaded from the reader and changes only through PostedDateString.
        /// The false argument makes an empty SmartDate stand for the largest date rather than the
        /// smallest.
        /// </summary>
        private SmartDate _postedDate = new SmartDate(false);
        private string _departmentName = string.Empty;
        private string _className = string.Empty;
        /// <summary>
        /// _companyId is not read from the reader either and is set only through CompanyId.
        /// </summary>
        private int _companyId = 0;
        private int _treeParentID;
        private decimal _percentage;
        /// <summary>
        /// DepartmentName and ClassName return their fields without the CanReadProperty check that
        /// the other getters make.
        /// </summary>
        public string DepartmentName

        {
            get { return _departmentName; }
        }
        public string ClassName

        {
            get { return _className; }
        }
        /// <summary>
        /// The database id is the identity the framework uses when comparing business objects, so
        /// two lines with the same Database_ID are treated as the same object.
        /// </summary>
        protected override object GetIdValue()
        {
            return _databaseId;
        }

        /// <summary>
        /// DataObjectField(true, false) marks DatabaseId to data-binding tools as the key, but not
        /// as a database-generated value.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int DatabaseId
        {

            get
            {
                // Passing true makes CanReadProperty throw when the current user may not read the
                // property, instead of returning false.
                CanReadProperty("DatabaseId", true);
                return _databaseId;
            }

        }
        /// <summary>
        /// TreeParentID and Percentage have no setters; only the reader path gives them values.
        /// </summary>
        public int TreeParentID
        {

            get
            {
                CanReadProperty("TreeParentID", true);
                return _treeParentID;
            }

        }
        public decimal Percentage
        {

            get
            {
                CanReadProperty("Percentage", true);
                return _percentage;
            }

        }
        public string AccountDescription
        {
            get
            {
                CanReadProperty("AccountDescription", true);
                return _accountDescription;
            }
            set
            {
                CanWriteProperty("AccountDescription", true);

                // Null is stored as the empty string, so the field never holds null and the Equals
                // call below cannot hit a null reference.
                if (value == null) value = string.Empty;
                // PropertyHasChanged marks the object dirty, re-runs rules for the property and
                // raises change notification. It is only called when the value really differs, so
                // assigning the same text leaves the line clean.
                if (!_accountDescription.Equals(value))
                {
                    _accountDescription = value;
                    PropertyHasChanged("AccountDescription");
                }
            }
        }
        public int GlClassNumber
        {
            get
            {
                CanReadProperty("GlClassNumber", true);
                return _glClassNumber;
            }
            set
            {
                CanWriteProperty("GlClassNumber", true);

                // Same compare-then-notify pattern as the string setters; value types need no null
                // step.
                if (!_glClassNumber.Equals(value))
                {
                    _glClassNumber = value;
                    PropertyHasChanged("GlClassNumber");
                }
            }
        }
        public string LocationName
        {
            get
            {
                CanReadProperty("LocationName", true);
                return _locationName;
            }
            set
            {
                CanWriteProperty("LocationName", true);

                if (value == null) value = string.Empty;
                if (!_locationName.Equals(value))
                {
                    _locationName = value;
                    PropertyHasChanged("LocationName");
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
        public bool IsControl
        {
            get
            {
                CanReadProperty("IsControl", true);
                return _isControl;
            }
            set
            {
                CanWriteProperty("IsControl", true);

                if (!_isControl.Equals(value))
                {
                    _isControl = value;
                    PropertyHasChanged("IsControl");
                }
            }
        }
        public bool SystemGenerated
        {
            get
            {
                CanReadProperty("SystemGenerated", true);
                return _systemGenerated;
            }
            set
            {
                CanWriteProperty("SystemGenerated", true);

                if (!_systemGenerated.Equals(value))
                {
                    _systemGenerated = value;
                    PropertyHasChanged("SystemGenerated");
                }
            }
        }
        public int ParentId
        {
            get
            {
                CanReadProperty("ParentId", true);
                return _parentId;
            }
            set
            {
                CanWriteProperty("ParentId", true);

                if (!_parentId.Equals(value))
                {
                    _parentId = value;
                    PropertyHasChanged("ParentId");
                }
            }
        }
        public decimal Balance
        {
            get
            {
                CanReadProperty("Balance", true);
                return _balance;
            }
            set
            {
                CanWriteProperty("Balance", true);

                if (!_balance.Equals(value))
                {
                    _balance = value;
                    PropertyHasChanged("Balance");
                }
            }
        }
        public int S1Location
        {
            get
            {
                CanReadProperty("S1Location", true);
                return _s1Location;
            }
            set
            {
                CanWriteProperty("S1Location", true);

                if (!_s1Location.Equals(value))
                {
                    _s1Location = value;
                    PropertyHasChanged("S1Location");
                }
            }
        }
        public int SortOrder
        {
            get
            {
                CanReadProperty("SortOrder", true);
                return _sortOrder;
            }
            set
            {
                CanWriteProperty("SortOrder", true);

                if (!_sortOrder.Equals(value))
                {
                    _sortOrder = value;
                    PropertyHasChanged("SortOrder");
                }
            }
        }
        public string GlClassType
        {
            get
            {
                CanReadProperty("GlClassType", true);
                return _glClassType;
            }
            set
            {
                CanWriteProperty("GlClassType", true);

                if (value == null) value = string.Empty;
                if (!_glClassType.Equals(value))
                {
                    _glClassType = value;
                    PropertyHasChanged("GlClassType");
                }
            }
        }
        public string CompleteAccountNumber
        {
            get
            {
                CanReadProperty("CompleteAccountNumber", true);
                return _completeAccountNumber;
            }
            set
            {
                CanWriteProperty("CompleteAccountNumber", true);

                if (value == null) value = string.Empty;
                if (!_completeAccountNumber.Equals(value))
                {
                    _completeAccountNumber = value;
                    PropertyHasChanged("CompleteAccountNumber");
                }
            }
        }
        public string S4Department
        {
            get
            {
                CanReadProperty("S4Department", true);
                return _s4Department;
            }
            set
            {
                CanWriteProperty("S4Department", true);

                if (value == null) value = string.Empty;
                if (!_s4Department.Equals(value))
                {
                    _s4Department = value;
                    PropertyHasChanged("S4Department");
                }
            }
        }
        public DateTime PostedDate
        {
            get
            {
                CanReadProperty("PostedDate", true);
                // Returns the underlying date. Because of the empty-is-max setting, an unset
                // posted date reads as DateTime.MaxValue.
                return _postedDate.Date;
            }
        }

        /// <summary>
        /// Exposes the SmartDate as text. Setting it parses the string into the date, and the empty
        /// string makes the date empty again.
        /// </summary>
        public string PostedDateString
        {
            get
            {
                CanReadProperty("PostedDateString", true);
                return _postedDate.Text;
            }
            set
            {
                CanWriteProperty("PostedDateString", true);

                if (value == null) value = string.Empty;
                if (!_postedDate.Equals(value))
                {
                    _postedDate.Text = value;
                    PropertyHasChanged("PostedDateString");
                }
            }
        }
        public int CompanyId
        {
            get
            {
                CanReadProperty("CompanyId", true);
                return _companyId;
            }
            set
            {
                CanWriteProperty("CompanyId", true);

                if (!_companyId.Equals(value))
                {
                    _companyId = value;
                    PropertyHasChanged("CompanyId");
                }
            }
        }
        #endregion
        #region Validation Rules

        private void AddCustomRules()
        {
        }
        private void AddCommonRules()
        {
        }
        /// <summary>
        /// Both rule helpers are empty, so the line has no validation rules. The empty
        /// authorization hook adds no per-property permissions.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }
        protected override void AddAuthorizationRules()
        {
        }

        #endregion
        #region Data Access

        #region Nested Children Insert/Update/Delete

        /// <summary>
        /// Called by the parent during its save, with an open connection; a line that has not
        /// changed is skipped. MarkOld runs only after the procedure returns, so an exception from
        /// ExecuteNonQuery leaves the line flagged new and dirty.
        /// </summary>
        internal void Insert(SqlConnection cn)
        {
            if (!IsDirty) return;
            ExecuteInsert(cn);
            MarkOld();
            UpdateChildren(cn);
        }
        private void ExecuteInsert(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // A timeout of zero lets the command wait with no time limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "AddTrialBalanceReportLine";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
            }
        }
        private void AddInsertParameters(SqlCommand cm)
        {


        }
        /// <summary>
        /// Same shape as Insert: nothing happens for a clean line. The dirty flag is cleared only
        /// after the update procedure returns.
        /// </summary>
        internal void Update(SqlConnection cn)
        {
            if (!IsDirty) return;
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
                cm.CommandText = "UpdateTrialBalanceReportLine";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }
        private void AddUpdateParameters(SqlCommand cm)
        {
 

        }
        private void UpdateChildren(SqlConnection cn)
        {
          
        }

        internal void DeleteSelf(SqlConnection cn)
        {
            // A clean line returns here before any database call, and so does one that was never
            // stored.
            if (!IsDirty) return;
            // if we're not dirty then don't update the database
            if (this.IsNew) return;

            // do the delete
            ExecuteDelete(cn);
            // After the delete procedure runs, the object is flagged new again, so a later save
            // treats it as an insert rather than an update.
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteTrialBalanceReportLine";
                // The row is removed by Database_ID alone, the same value GetIdValue reports.
                cm.Parameters.AddWithValue("@Database_ID", this._databaseId);
                cm.ExecuteNonQuery();
            }
        }

        #endregion

        #endregion   
    }

}
