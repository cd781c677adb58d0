/*
 * Holds one read-only chart-of-accounts entry, collected by COALists. It is built from the current
 * reader row by GetCOA through the private constructor, Fetch and FetchObject. It carries much the
 * same account columns as COABalance but has no sort order, balance, location code or name, type
 * or linked account text, and it loads Accounting_Period_ID. FetchObject reads the core columns
 * unguarded and the eight chart matching columns inside a try block. No getter makes an
 * authorization check.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;


namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// COAList (read only object).<br />
    /// This is a generated <see cref="COAList"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="COALists"/> collection.
    /// </remarks>
    [Serializable()]
    public class COAList :
      ReadOnlyBase<COAList>
    {
        #region Business Properties and Methods

        #region IXRAREX Chart of Account Match
        /// <summary>
        /// These eight fields stay at 0 or an empty string for any column the guarded block in
        /// FetchObject does not reach.
        /// </summary>
        private int _ixrarexCoaId;
        public int IXRAREXCoaID
        {
            get
            {
                return _ixrarexCoaId;
            }
        }

        private int _navCoaId;
        public int NAVCoaID
        {
            get
            {
                return _navCoaId;
            }
        }
        private int _atdCoaId;
        public int ATDCoaID
        {
            get
            {
                return _atdCoaId;
            }
        }

        private int _navCatId;
        public int NAVCatID
        {
            get
            {
                return _navCatId;
            }
        }

        private string _ixrarexCoaDescription = string.Empty;
        public string IXRAREXCoaDescription
        {
            get { return _ixrarexCoaDescription; }
        }

        private string _navCoaDescription = string.Empty;
        public string NAVCoaDescription
        {
            get { return _navCoaDescription; }
        }

        private string _atdCoaDescription = string.Empty;
        public string ATDCoaDescription
        {
            get { return _atdCoaDescription; }
        }

        private string _navCatDescription = string.Empty;
        public string NAVCatDescription
        {
            get { return _navCatDescription; }
        }
        #endregion

        #region DatabaseId
        private int _databaseId;
        /// <summary>
        /// DataObjectField(true, true) marks DatabaseId as both primary key and identity column for
        /// tools that read the attribute. COABalance marks the same property as key only.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseId
        {
            get
            {

                return _databaseId;
            }
        }
        #endregion

        #region GlClassNumber
        /// <summary>
        /// GlClassNumber and GlClassType come from separate columns, and nothing here enforces a
        /// mapping between them.
        /// </summary>
        private int _glClassNumber;
        public int GlClassNumber
        {
            get
            {
                return _glClassNumber;
            }
        }
        #endregion

        #region GlClassType

        private string _glClassType = string.Empty;
        public string GlClassType
        {
            get { return _glClassType; }
        }
        #endregion

        #region DepartmentCodeId
        private int _departmentCodeId;
        public int DepartmentCodeId
        {
            get
            {

                return _departmentCodeId;
            }
        }
        #endregion

        #region DepartmentName

        private string _departmentName = string.Empty;
        public string DepartmentName
        {
            get { return _departmentName; }
        }
        #endregion

        #region AccountDescription

        private string _accountDescription = string.Empty;
        public string AccountDescription
        {
            get { return _accountDescription; }
        }
        #endregion

        #region AccountDescriptionNote

        private string _accountDescriptionNote = string.Empty;
        public string AccountDescriptionNote
        {
            get { return _accountDescriptionNote; }
        }
        #endregion

        #region S1Location
        /// <summary>
        /// An integer, while the S2 to S4 values are strings; this matches how FetchObject reads
        /// each of them.
        /// </summary>
        private int _s1Location;
        public int S1Location
        {
            get
            {

                return _s1Location;
            }
        }
        #endregion

        #region S2AccountClass
        private string _s2AccountClass = string.Empty;
        public string S2AccountClass
        {
            get { return _s2AccountClass; }
        }
        #endregion

        #region S3AccountNumber
        private string _s3AccountNumber = string.Empty;
        public string S3AccountNumber
        {
            get { return _s3AccountNumber; }
        }
        #endregion

        #region _s4Department
        private string _s4Department = string.Empty;
        public string S4Department
        {
            get { return _s4Department; }
        }
        #endregion

        #region IsControl
        /// <summary>
        /// The explicit false equals the bool default. FetchObject overwrites it from IsControl,
        /// with null becoming false.
        /// </summary>
        private bool _isControl = false;
        public bool IsControl
        {
            get { return _isControl; }
        }
        #endregion

        #region CompleteAccountNumber

        /// <summary>
        /// Loaded from its own column; this class does not assemble it from the S1 to S4 parts.
        /// </summary>
        private string _completeAccountNumber = string.Empty;
        public string CompleteAccountNumber
        {
            get { return _completeAccountNumber; }
        }
        #endregion

        #region ParentId
        private int _parentId;
        public int ParentId
        {
            get { return _parentId; }
        }
        #endregion

        #region ParentAccount
        private string _parentAccount = string.Empty;
        public string ParentAccount
        {
            get { return _parentAccount; }
        }
        #endregion

        #region ReferencedTo
        private string _referencedTo = string.Empty;

        public string ReferencedTo
        {
            get { return _referencedTo; }
        }
        #endregion

        #region LinkedTo
        /// <summary>
        /// Only the linked ID is held here; unlike COABalance, this class loads no linked account
        /// text.
        /// </summary>
        private int _linkedTo;

        public int LinkedTo
        {
            get
            {
                return _linkedTo;
            }
        }
        #endregion

        #region SystemGenerated
        private bool _systemGenerated = false;
        public bool SystemGenerated
        {
            get { return _systemGenerated; }
        }
        #endregion

        #region Inactive
        private bool _inactive = false;
        public bool Inactive
        {
            get { return _inactive; }
        }
        #endregion

        #region AvailableInDropDown
        /// <summary>
        /// A null AvailableInDropDown reads as false, so such an entry counts as not available.
        /// </summary>
        private bool _availableInDropDown;
        public bool AvailableInDropDown
        {
            get { return _availableInDropDown; }
        }
        #endregion

        #region AccountingPeriodId
        /// <summary>
        /// Loaded from Accounting_Period_ID, with a null value becoming 0.
        /// </summary>
        private int _accountingPeriodId;
        public int AccountingPeriodId
        {
            get
            {
                return _accountingPeriodId;
            }
        }
        #endregion

        /// <summary>
        /// Returns the Object identifier.
        /// </summary>
        protected override object GetIdValue()
        {
            // Identity for CSLA equality and hashing, so entries with the same Database_ID are
            // treated as the same object.
            return _databaseId;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Internal factory called by COALists.ExecuteFetch for each row. It does not call Read, so
        /// the caller positions the reader.
        /// </summary>
        internal static COAList GetCOA(SafeDataReader dr)
        {
            return new COAList(dr);
        }

        private COAList(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// FetchChildren is empty, so only FetchObject sets state.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);

            // load child objects
            FetchChildren(dr);
        }

        /// <summary>
        /// Every column read before the matching block must exist in the result set, or the read
        /// throws out of the constructor and the whole list load fails. Nulls become 0, empty
        /// strings or false.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _databaseId = dr.GetInt32("Database_ID");
            _glClassNumber = dr.GetInt32("GL_Class_Number");
            _glClassType = dr.GetString("GL_Class_Type");
            _departmentCodeId = dr.GetInt32("Department_Code_ID");
            _departmentName = dr.GetString("Department_Name");
            _accountDescription = dr.GetString("Account_Description");
            _accountDescriptionNote = dr.GetString("Account_Description_Note");
            _s1Location = dr.GetInt32("S1_Location");
            _s2AccountClass = dr.GetString("S2_Account_Class");
            _s3AccountNumber = dr.GetString("S3_Account_Number");
            _s4Department = dr.GetString("S4_Department");
            _isControl = dr.GetBoolean("IsControl");
            _completeAccountNumber = dr.GetString("Complete_Account_Number");
            _parentId = dr.GetInt32("Parent_ID");
            _parentAccount = dr.GetString("Parent_Account");
            _referencedTo = dr.GetString("ReferencedTo");
            _linkedTo = dr.GetInt32("Linked_To");
            _systemGenerated = dr.GetBoolean("SystemGenerated");
            _inactive = dr.GetBoolean("Inactive");
            _availableInDropDown = dr.GetBoolean("AvailableInDropDown");
            _accountingPeriodId = dr.GetInt32("Accounting_Period_ID");

            #region Chart of Accounts Matching
            // Any exception here is swallowed, so a result set without the matching columns still
            // loads. A failure part way through leaves the earlier match fields set and the later
            // ones at their defaults. For example, if NAV_CAT_ID is missing, IXRAREX, NAV and ATD are
            // set, but NAV_CAT and all four descriptions keep their defaults.
            try
            {
                // The catch below also discards errors other than a missing column, such as a
                // column whose type does not fit GetInt32 or GetString.
                _ixrarexCoaId = dr.GetInt32("IXRAREX_COA_ID");
                _navCoaId = dr.GetInt32("NAV_COA_ID");
                _atdCoaId = dr.GetInt32("ATD_COA_ID");
                _navCatId = dr.GetInt32("NAV_CAT_ID");
                _ixrarexCoaDescription = dr.GetString("IXRAREX_COA_DESCRIPTION");
                _navCoaDescription = dr.GetString("NAV_COA_DESCRIPTION");
                _atdCoaDescription = dr.GetString("ATD_COA_DESCRIPTION");
                _navCatDescription = dr.GetString("NAV_CAT_DESCRIPTION");
            }
            catch (Exception)
            {
                //Suppress it. Since this is added after schema changes.
            }
            #endregion


        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion
    }
}
