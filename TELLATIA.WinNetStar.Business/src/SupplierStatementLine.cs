using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Security;
using Csla.Validation;
using Csla.Core;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// SupplierStatementLine (editable child collection object).<br/>
    /// This is a generated base class of <see cref="SupplierStatementLine"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is child of <see cref="SupplierStatement"/> editable child collection.
    /// </remarks>
    [Serializable()]
    public class SupplierStatementLine : BusinessBase<SupplierStatementLine>
    {
        #region Local Properties added on addition to Base Class

        private int _id;

        #region Customer Data Properties -- instead of using embedded Customer object

        /// <summary>
        /// These fields are display only. They are never loaded by FetchObject or saved by insert
        /// or update.
        /// </summary>
        private string _supplierrefid;
        private string _supplierName;
        private string _address1;
        private string _address2;
        private string _city;
        private string _state;
        private string _postalCode;
        private string _supplierReferenceCheckNumber;

        /// <summary>
        /// Reference ID
        /// </summary>
        public string SupplierRefID
        {
            get { return _supplierrefid; }
            set { _supplierrefid = value; }
        }

        /// <summary>
        /// Name of customer
        /// </summary>
        public string SupplierName
        {
            get { return _supplierName; }
            set { _supplierName = value; }
        }

        /// <summary>
        /// Address-1 of Customer
        /// </summary>
        public string Address1
        {
            get { return _address1; }
            set { _address1 = value; }
        }

        /// <summary>
        /// Address -2 of Customer
        /// </summary>
        public string Address2
        {
            get { return _address2; }
            set { _address2 = value; }
        }

        /// <summary>
        /// City
        /// </summary>
        public string City
        {
            get { return _city; }
            set { _city = value; }
        }

        /// <summary>
        /// State
        /// </summary>
        public string State
        {
            get { return _state; }
            set { _state = value; }
        }

        /// <summary>
        /// Postal Code
        /// </summary>
        public string PostalCode
        {
            get { return _postalCode; }
            set { _postalCode = value; }
        }

        /// <summary>
        /// CityState Zip
        /// </summary>
        public string CityStateZip
        {
            // Two spaces separate the parts. Null parts come out empty, so "Austin", null, "78701"
            // gives "Austin    78701".
            get { return string.Format("{0}  {1}  {2}", _city, _state, _postalCode); }
        }

        public string AddressLine1
        {
            get { return _address1; }
        }

        /// <summary>
        /// Folds the address up when parts are missing. With no Address1, both lines 2 and 3 are
        /// blank. With Address1 but no Address2, line 2 holds city, state and zip.
        /// </summary>
        public string AddressLine2
        {
            get
            {
                if (string.IsNullOrEmpty(_address1)){ return string.Empty; }
                if (string.IsNullOrEmpty(_address2)) {return CityStateZip;}
                return _address2;
            }
        }

        /// <summary>
        /// Holds city, state and zip only when both address lines are present. Otherwise that text
        /// has already been shown on line 2, or the block is blank.
        /// </summary>
        public string AddressLine3
        {
            get
            {
                if (string.IsNullOrEmpty(_address1)) { return string.Empty; }
                if (string.IsNullOrEmpty(_address2)) { return string.Empty; }
                return CityStateZip;
            }
        }

        #endregion


        private int _daysPastDue;

        /// <summary>
        /// Days Past Due
        /// </summary>
        public int DaysPastDue
        {
            get { return _daysPastDue; }
            set { _daysPastDue = value; }
        }

        /// <summary>
        /// Days Past Due
        /// This only reflects for IsRoot nodes.
        /// </summary>
        public string DaysPastDueDisplay
        {
            // Only root lines show aging, and zero or negative days show blank. For example, a
            // root line at 15 shows "15", and a detail line at 15 shows "".
            get
            {
                if (!_isRoot || _daysPastDue <= 0)
                {
                    return string.Empty;
                }
                return _daysPastDue.ToString();
            }
        }
        #endregion

        #region Business Properties

        /// <summary>
        /// Supplier Statement Line "ID" Property not in Base Class
        /// </summary>
        [DataObjectField(true, false)]
        public int ID
        {
            // ID is read only. It is filled from the reader and is never sent on insert or update.
            get
            {
                CanReadProperty("ID", true);
                return _id;
            }
        }

        private int _debitTransactionDetailID;

        /// <summary>
        /// Supplier Statement Line "DebitTransactionDetailID" Property
        /// </summary>
        public int DebitTransactionDetailID
        {
            get
            {
                CanReadProperty("DebitTransactionDetailID", true);
                return _debitTransactionDetailID;
            }
            set
            {
                CanWriteProperty("DebitTransactionDetailID", true);
                if (!_debitTransactionDetailID.Equals(value))
                {
                    _debitTransactionDetailID = value;
                    PropertyHasChanged("DebitTransactionDetailID");
                }
            }
        }

        private int _supplierID;

        /// <summary>
        /// Supplier Statement Line "SupplierID" Property
        /// </summary>
        public int SupplierID
        {
            get
            {
                CanReadProperty("SupplierID", true);
                return _supplierID;
            }
            set
            {
                CanWriteProperty("SupplierID", true);
                if (!_supplierID.Equals(value))
                {
                    _supplierID = value;
                    PropertyHasChanged("SupplierID");
                }
            }
        }

        private SmartDate _documentDate = new SmartDate(false);

        /// <summary>
        /// Supplier Statement Line "DocumentDate" Property
        /// </summary>
        public DateTime DocumentDate
        {
            get
            {
                CanReadProperty("DocumentDate", true);
                // An empty SmartDate created with emptyIsMin false gives DateTime.MaxValue here.
                return _documentDate.Date;
            }
            // This setter skips the write check and PropertyHasChanged, so changing the date does
            // not mark the line dirty.
            set
            {
                _documentDate = new SmartDate(value);
            }
        }

        /// <summary>
        /// Supplier Statement Line "DocumentDateString" Property
        /// </summary>
        public string DocumentDateString
        {
            get
            {
                CanReadProperty("DocumentDateString", true);
                return _documentDate.Text;
            }
            set
            {
                CanWriteProperty("DocumentDateString", true);
                // Null is turned into an empty string so the SmartDate text parser sees an empty
                // date rather than null.
                if (value == null) value = string.Empty;
                if (!_documentDate.Equals(value))
                {
                    _documentDate.Text = value;
                    PropertyHasChanged("DocumentDateString");
                }
            }
        }

        private SmartDate _supplierInvoiceDate = new SmartDate(false);
        /// <summary>
        /// Supplier Invoice Date; this also reflects on rolling date on payments/credits.
        /// </summary>
        public DateTime SupplierInvoiceDate
        {
            get
            {
                return _supplierInvoiceDate.Date;
            }
            set
            {
                // This is not saved by insert or update. It is only loaded by FetchObject.
                _supplierInvoiceDate = new SmartDate(value);
            }
        }

        public string SupplierInvoiceDateString
        {
            get
            {
                return _supplierInvoiceDate.Text;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_supplierInvoiceDate.Equals(value))
                {
                    _supplierInvoiceDate.Text = value;
                    PropertyHasChanged("SupplierInvoiceDateString");
                }
            }
        }

        public string SupplierReferenceCheckNumber
        {
            get
            {
                return _supplierReferenceCheckNumber;
            }
            set
            {
                _supplierReferenceCheckNumber = value;
            }
           
        }

        private string _documentType = string.Empty;

        /// <summary>
        /// Supplier Statement Line "DocumentType" Property
        /// </summary>
        public string DocumentType
        {
            get
            {
                CanReadProperty("DocumentType", true);
                string trimmedDocumentType;
                // "POS Document" shows as "Invoice". For example, a detail line of type "POS
                // Document" reads "    Invoice".
                if (_documentType == "POS Document") { trimmedDocumentType = "Invoice"; }
                else { trimmedDocumentType = _documentType; }
                if (_isRoot){return trimmedDocumentType;}
                // Four leading spaces indent non-root lines under their root document. The stored
                // value stays unpadded.
                return string.Format("    {0}", trimmedDocumentType);
            }
            set
            {
                CanWriteProperty("DocumentType", true);
                if (value == null) value = string.Empty;
                if (!_documentType.Equals(value))
                {
                    _documentType = value;
                    PropertyHasChanged("DocumentType");
                }
            }
        }

        private int _documentID;

        /// <summary>
        /// Supplier Statement Line "DocumentID" Property
        /// </summary>
        public int DocumentID
        {
            get
            {
                CanReadProperty("DocumentID", true);
                return _documentID;
            }
            set
            {
                CanWriteProperty("DocumentID", true);
                if (!_documentID.Equals(value))
                {
                    _documentID = value;
                    PropertyHasChanged("DocumentID");
                }
            }
        }

        private int _documentReferenceID;

        /// <summary>
        /// Supplier Statement Line "DocumentReferenceID" Property
        /// </summary>
        public int DocumentReferenceID
        {
            get
            {
                CanReadProperty("DocumentReferenceID", true);
                return _documentReferenceID;
            }
            set
            {
                CanWriteProperty("DocumentReferenceID", true);
                if (!_documentReferenceID.Equals(value))
                {
                    _documentReferenceID = value;
                    PropertyHasChanged("DocumentReferenceID");
                }
            }
        }

        private SmartDate _dueDate = new SmartDate(false);

        /// <summary>
        /// Supplier Statement Line "DueDate" Property
        /// </summary>
        public DateTime DueDate
        {
            get
            {
                CanReadProperty("DueDate", true);
                return _dueDate.Date;
            }
            set
            {
                CanWriteProperty("DueDate", true);
                // The SmartDate equality check skips the work when the value is unchanged, so an
                // unchanged date does not dirty the line.
                if (!_dueDate.Equals(value))
                {
                    _dueDate = new SmartDate(value);
                    PropertyHasChanged("DueDate");
                }
            }
        }

        /// <summary>
        /// DueDateDisplay
        /// On display, return an empty string if the date is blank;
        /// </summary>
        public string DueDateDisplay
        {
            get
            {
                // 1900-01-01 is treated as a blank date, alongside an empty SmartDate. It shows as
                // an empty string.
                if (_dueDate.IsEmpty || _dueDate.Date == new DateTime(1900, 01, 01))
                {
                    return string.Empty;
                }
                return _dueDate.Date.ToShortDateString();
            }
        }


        /// <summary>
        /// CalcDate
        /// Used to calculate the Aging Date.
        /// </summary>
        public DateTime CalcDate
        {
            // Aging uses the due date when one is present and falls back to the document date. For
            // example, a due date of 1900-01-01 with a document date of March 5 gives March 5.
            get
            {
                if (_dueDate.IsEmpty || _dueDate.Date == new DateTime(1900, 01, 01))
                {
                    return _documentDate.Date;
                }
                return _dueDate.Date;
            }
        }



        private decimal _amount;

        /// <summary>
        /// Supplier Statement Line "Amount" Property
        /// </summary>
        public decimal Amount
        {
            get
            {
                CanReadProperty("Amount", true);
                return _amount;
            }
            set
            {
                CanWriteProperty("Amount", true);
                if (!_amount.Equals(value))
                {
                    _amount = value;
                    PropertyHasChanged("Amount");
                }
            }
        }

        private bool _isRoot;

        /// <summary>
        /// Supplier Statement Line "IsRoot" Property
        /// </summary>
        public bool IsRoot
        {
            get
            {
                CanReadProperty("IsRoot", true);
                return _isRoot;
            }
            set
            {
                CanWriteProperty("IsRoot", true);
                if (!_isRoot.Equals(value))
                {
                    _isRoot = value;
                    PropertyHasChanged("IsRoot");
                }
            }
        }
        #endregion

        #region Business Methods

        /// <summary>
        /// Gets the value of the <see cref="SupplierStatementLine"/> object's unique id.
        /// </summary>
        protected override object GetIdValue()
        {
            // CSLA identity is DebitTransactionDetailID, not ID. Lines sharing one detail id
            // therefore compare equal.
            return _debitTransactionDetailID;
        }

        #endregion

        #region Custom Rules Methods
        private void AddCustomRules()
        {

        }

        #endregion

        #region Common Rules Methods
        private void AddCommonRules()
        {
            // DocumentType is limited to 50 characters. A longer value breaks the rule, and the
            // line becomes invalid.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DocumentType", 50));
        }

        #endregion

        #region Override Business/Validation Rules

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
        /// Factory method. Creates a new <see cref="SupplierStatementLine"/> object, based on given parameters.
        /// </summary>
        /// <param name="debitTransactionDetailID">The DebitTransactionDetailID parameter of the SupplierStatementLine to create.</param>
        /// <returns>A reference to the created <see cref="SupplierStatementLine"/> object.</returns>
        internal static SupplierStatementLine NewSupplierStatementLine(int debitTransactionDetailID)
        {
            // Not called by the list shown here. AddNewCore uses the parameterless overload.
            return new SupplierStatementLine(debitTransactionDetailID);
        }


        /// <summary>
        /// Factory method. Creates a new <see cref="SupplierStatementLine"/> object, based on given parameters.
        /// </summary>
        /// <returns>A reference to the created <see cref="SupplierStatementLine"/> object.</returns>
        internal static SupplierStatementLine NewSupplierStatementLine()
        {
            return new SupplierStatementLine();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="SupplierStatementLine"/> object, based on given parameters.
        /// </summary>
        /// <param name="dr">The SupplierStatementLine data reader.</param>
        /// <returns>A reference to the fetched <see cref="SupplierStatementLine"/> object.</returns>
        internal static SupplierStatementLine GetSupplierStatementLine(SafeDataReader dr)
        {
            return new SupplierStatementLine(dr);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SupplierStatementLine"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private SupplierStatementLine(int debitTransactionDetailID)
        {
            // Use factory methods and do not use direct creation.
            _debitTransactionDetailID = debitTransactionDetailID;
            // Rules are checked before MarkAsChild. Both steps take effect on creation.
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SupplierStatementLine"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private SupplierStatementLine()
        {
            /* require use of factory methods */
            MarkAsChild();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SupplierStatementLine"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private SupplierStatementLine(SafeDataReader dr)
        {
            // Use factory methods and do not use direct creation.
            MarkAsChild();
            Fetch(dr);
        }
        #endregion

        #region Data Access - Fetch

        /// <summary>
        /// Loads a <see cref="SupplierStatementLine"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // MarkOld makes a loaded line count as existing, so saving it calls Update rather than
            // Insert.
            this.MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        /// <summary>
        /// Loads <see cref="SupplierStatementLine"/> object properties from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _debitTransactionDetailID = dr.GetInt32("DebitTransactionDetailID");
            _supplierID = dr.GetInt32("SupplierID");
            // EmptyIsMin comes from the field initializer, which is false. A null date therefore
            // loads as an empty SmartDate at the max end.
            _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
            _documentType = dr.GetString("DocumentType");
            _documentID = dr.GetInt32("DocumentID");
            _documentReferenceID = dr.GetInt32("DocumentReferenceID");
            _dueDate = dr.GetSmartDate("DueDate", _dueDate.EmptyIsMin);
            _amount = dr.GetDecimal("Amount");
            _isRoot = dr.GetBoolean("IsRoot");
            _supplierInvoiceDate = dr.GetSmartDate("SupplierInvoiceDate", _supplierInvoiceDate.EmptyIsMin);
            // If the column is absent or unreadable, the field stays null and loading continues.
            // Other column errors are not masked.
            try
            {
                _supplierReferenceCheckNumber = dr.GetString("SupplierReferenceCheckNumber");
            }
            catch
            {
                // fail silently 
            }
        }

        /// <summary>
        /// Loads child objects from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchChildren(SafeDataReader dr)
        {

        }
        #endregion

        #region Data Access - Insert

        /// <summary>
        /// Inserts a new <see cref="SupplierStatementLine"/> object in the database.
        /// </summary>
        /// <param name="cn">The SqlConnection to use.</param>
        internal void Insert(SqlConnection cn)
        {
            // A clean new line is skipped and stays new, so it will be tried again on the next
            // save.
            if (!IsDirty) return;

            ExecuteInsert(cn);
            MarkOld();
            UpdateChildren(cn);
            return;
        }

        /// <summary>
        /// Inserts a new <see cref="SupplierStatementLine"/> object in the database.
        /// </summary>
        /// <param name="cn">The SqlConnection to use.</param>
        private void ExecuteInsert(SqlConnection cn)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "AddSupplierStatementLine";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Inserts a new <see cref="SupplierStatementLine"/> object in the database.
        /// </summary>
        /// <param name="cm">The SqlCommand to use.</param>
        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@DebitTransactionDetailID", _debitTransactionDetailID);
            // A SupplierID of 0 is sent as NULL for @CustomerID.
            if (_supplierID != 0)
            {
                cm.Parameters.AddWithValue("@CustomerID", _supplierID);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerID", DBNull.Value);
            }
            // DBValue sends NULL for an empty date instead of a sentinel date.
            cm.Parameters.AddWithValue("@DocumentDate", _documentDate.DBValue);
            // An empty DocumentType is stored as NULL. It reads back as an empty string through
            // SafeDataReader.
            if (_documentType.Length > 0)
            {
                cm.Parameters.AddWithValue("@DocumentType", _documentType);
            }
            else
            {
                cm.Parameters.AddWithValue("@DocumentType", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@DocumentID", _documentID);
            cm.Parameters.AddWithValue("@DocumentReferenceID", _documentReferenceID);
            cm.Parameters.AddWithValue("@DueDate", _dueDate.DBValue);
            cm.Parameters.AddWithValue("@Amount", _amount);
            cm.Parameters.AddWithValue("@IsRoot", _isRoot);
        }




        #endregion

        #region Data Access - Update

        /// <summary>
        /// Updates in the database all changes made to the <see cref="SupplierStatementLine"/> object.
        /// </summary>
        /// <param name="cn">The SqlConnection to use.</param>
        internal void Update(SqlConnection cn)
        {
            // IsDirty is checked first, and base.IsDirty then limits the update to the line's own
            // changes. With no children, the two checks give the same result.
            if (!IsDirty) return;

            if (base.IsDirty)
            {
                ExecuteUpdate(cn);
                MarkOld();
            }
            UpdateChildren(cn);
            return;
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="SupplierStatementLine"/> object.
        /// </summary>
        /// <param name="cn">The SqlConnection to use.</param>
        private void ExecuteUpdate(SqlConnection cn)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateSupplierStatementLine";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="SupplierStatementLine"/> object.
        /// </summary>
        /// <param name="cm">The SqlCommand to use.</param>
        private void AddUpdateParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@DebitTransactionDetailID", _debitTransactionDetailID);
            if (_supplierID != 0)
            {
                cm.Parameters.AddWithValue("@CustomerID", _supplierID);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerID", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@DocumentDate", _documentDate.DBValue);
            if (_documentType.Length > 0)
            {
                cm.Parameters.AddWithValue("@DocumentType", _documentType);
            }
            else
            {
                cm.Parameters.AddWithValue("@DocumentType", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@DocumentID", _documentID);
            cm.Parameters.AddWithValue("@DocumentReferenceID", _documentReferenceID);
            cm.Parameters.AddWithValue("@DueDate", _dueDate.DBValue);
            cm.Parameters.AddWithValue("@Amount", _amount);
            cm.Parameters.AddWithValue("@IsRoot", _isRoot);

        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="SupplierStatementLine"/> object's child objects.
        /// </summary>
        /// <param name="cn">The SqlConnection to use.</param>
        private void UpdateChildren(SqlConnection cn)
        {

        }
        #endregion

        #region DataPortal Hooks

        #region DataPortal DeleteSelf

        /// <summary>
        /// Selfdeletes the <see cref="SupplierStatementLine"/> object from database.
        /// </summary>
        /// <param name="cn">The SqlConnection to use.</param>
        internal void DeleteSelf(SqlConnection cn)
        {
            // if we're not dirty then don't update the database
            if (!IsDirty) return;

            // if we're new then don't update the database
            if (IsNew) return;

            ExecuteDelete(cn);
            // After a delete the line is marked new. If it is added back, the next save inserts it
            // again.
            MarkNew();
            return;
        }

        /// <summary>
        /// Deletes the <see cref="SupplierStatementLine"/> object from database.
        /// </summary>
        /// <param name="cn">The SqlConnection to use.</param>
        private void ExecuteDelete(SqlConnection cn)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteSupplierStatementLine";
                // The delete is keyed only by DebitTransactionDetailID, so every row with that id
                // is removed.
                cm.Parameters.AddWithValue("@DebitTransactionDetailID", _debitTransactionDetailID);
                cm.ExecuteNonQuery();
            }
        }
        #endregion

        #endregion
    }
}
