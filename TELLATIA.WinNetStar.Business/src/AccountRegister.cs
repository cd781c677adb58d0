/*
 * Holds one read-only row of an account register result set. Each instance is built from the
 * current row of a CSLA SafeDataReader: the internal factory calls the private constructor, which
 * runs Fetch, and FetchObject copies every column into a private field. No shown code writes the
 * fields after construction, so the getters only expose loaded values. Two getters derive a value:
 * ReferenceTypeString turns the reference enum into a display label, and Amount folds the debit
 * and credit columns into one signed figure. Several getters first call CanReadProperty so that
 * CSLA authorization applies to them, while the rest return their field directly.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;


namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// AccountRegister (read only object).<br />
    /// This is a generated <see cref="AccountRegister"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="AccountRegisterList"/> collection.
    /// </remarks>
    [Serializable()]
    public class AccountRegister :
      ReadOnlyBase<AccountRegister>
    {
        #region Business Properties and Methods

        #region TransactionReferenceType
        /// <summary>
        /// FetchObject loads this by casting the ReferenceType integer column, so any integer is
        /// accepted, even one that no enum member has.
        /// </summary>
        private Transaction.ReferenceType _referenceType;
        public Transaction.ReferenceType ReferenceType
        {
            get { return _referenceType; }
        }

        /// <summary>
        /// Maps each known reference type to a fixed display label. A value that matches no case,
        /// such as an integer from the cast in FetchObject with no enum member, gives an empty
        /// string rather than an exception.
        /// </summary>
        public string ReferenceTypeString
        {
            get
            {
                switch (_referenceType)
                {
                    case Transaction.ReferenceType.eCCPurchase:
                        return "CC Purchase";
                    case Transaction.ReferenceType.eCoreCharge:
                        return "Core Charge";
                    case Transaction.ReferenceType.eCoreReturn:
                        return "Core Return";
                    case Transaction.ReferenceType.eCustomer:
                        return "Customer";
                    case Transaction.ReferenceType.eEmployee:
                        return "Employee";
                    case Transaction.ReferenceType.eFixedAsset:
                        return "Fixed Asset";
                    case Transaction.ReferenceType.eGLControl:
                        return "GL Control";
                    case Transaction.ReferenceType.eNA:
                        return "N/A";
                    case Transaction.ReferenceType.ePart:
                        return "Part";
                    case Transaction.ReferenceType.eSalesTax:
                        return "Sales Tax";
                    case Transaction.ReferenceType.eSupplier:
                        return "Supplier";
                    case Transaction.ReferenceType.eWholegood:
                        return "Wholegood";
                    default:
                        return "";
                }

            }
        }


        #endregion

        #region ReferenceId
        private int _referencedAccountId;
        public int ReferencedAccountId
        {
            get { return _referencedAccountId; }
        }
        #endregion

        #region Name
        private string _name = string.Empty;
        public string Name
        {
            get { return _name; }
        }
        #endregion

        #region SupplierReference
        private string _supplierReference = string.Empty;
        public string SupplierReference
        {
            get { return _supplierReference; }
        }
        #endregion

        #region InvoiceNumber
        private int _invoiceNumber;
        public int InvoiceNumber
        {
            get { return _invoiceNumber; }
        }
        #endregion

        #region DocumentRefID
        private int _documentRefID;
        public int DocumentRefID
        {
            get { return _documentRefID; }
        }
        #endregion

        #region Document Type Description
        private string _documentTypeDescription = string.Empty;
        public string DocumentTypeDescription
        {
            get
            {
                // Passing true makes CanReadProperty throw when the read is denied instead of
                // returning false, so the getter either returns the value or raises. The name
                // string is what CSLA rules are keyed on, so it has to match the property name for
                // a rule to take effect.
                CanReadProperty("DocumentTypeDescription", true);
                return _documentTypeDescription;
            }
        }

        #endregion

        #region Document Date
        /// <summary>
        /// Starts as today's date so the field is never unset. FetchObject replaces it and passes
        /// this value's EmptyIsMin flag, so a null column becomes an empty SmartDate with the same
        /// empty convention.
        /// </summary>
        private SmartDate _documentDate = new SmartDate(DateTime.Today);

        public DateTime DocumentDate
        {
            get
            {
                CanReadProperty("DocumentDate", true);
                // Date always yields a DateTime. For an empty SmartDate that is the minimum or the
                // maximum DateTime, depending on EmptyIsMin.
                return _documentDate.Date;
            }
        }

        public string DocumentDateString
        {
            get
            {
                CanReadProperty("DocumentDateString", true);
                // Text gives an empty string for an empty date, so a missing date shows as blank
                // here while DocumentDate returns a sentinel DateTime.
                return _documentDate.Text;
            }
        }

        #endregion

        #region "Amount"
        /// <summary>
        /// Debit and credit come from separate columns. Amount combines them, while AmountDebit and
        /// AmountCredit expose them raw.
        /// </summary>
        private decimal _amountDebit;
        private decimal _amountCredit;

        /// <summary>
        /// Returns the debit when it is positive, otherwise the credit negated. Debit 100 with
        /// credit 0 gives 100, and debit 0 with credit 40 gives -40. When both are zero the result
        /// is 0. A debit of zero or below is passed over in favour of the credit, so debit -5 with
        /// credit 0 gives 0. Unlike AmountDebit and AmountCredit, this getter makes no read check.
        /// </summary>
        public decimal Amount
        {
            get
            {
                if (_amountDebit > 0)
                {
                    return _amountDebit;
                }
                else { return (_amountCredit * -1); }

            }
        }
        #endregion

        #region LocationId
        private int _locationId;
        public int LocationId
        {
            get
            {
                CanReadProperty("LocationId", true);
                return _locationId;
            }
        }
        #endregion

        #region LocationName
        private string _locationName = string.Empty;
        public string LocationName
        {
            get
            {
                CanReadProperty("LocationName", true);
                return _locationName;
            }
        }

        #endregion

        #region Code
        private string _code = string.Empty;
        public string Code
        {
            get
            {
                CanReadProperty("Code", true);
                return _code;
            }
        }
        #endregion


        #region DocumentTypeID
        private int _documentTypeID;
        public int DocumentTypeID
        {
            get
            {
                CanReadProperty("DocumentTypeID", true);
                return _documentTypeID;
            }
        }
        #endregion

        #region DocumentID
        private int _documentID;
        /// <summary>
        /// DataObjectField(true, false) marks DocumentID as the primary key but not an identity
        /// column, for designers and data-binding tools that read this attribute.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int DocumentID
        {
            get
            {
                CanReadProperty("DocumentID", true);
                return _documentID;
            }
        }
        #endregion

        #region GLAccountID
        private int _gLAccountID;
        public int GLAccountID
        {
            get
            {
                CanReadProperty("GLAccountID", true);
                return _gLAccountID;
            }
        }
        #endregion

        #region GLAccountDescription
        private string _glAccountDescription = string.Empty;
        public string GlAccountDescription
        {
            get
            {
                CanReadProperty("GlAccountDescription", true);
                return _glAccountDescription;
            }
        }

        #endregion

        #region AmountDebit
        public decimal AmountDebit
        {
            get
            {
                CanReadProperty("AmountDebit", true);
                return _amountDebit;
            }
        }
        #endregion

        #region AmountCredit
        public decimal AmountCredit
        {
            get
            {
                CanReadProperty("AmountCredit", true);
                return _amountCredit;
            }
        }
        #endregion

        #region ReferencedAccountDescription

        private string _referencedAccountDescription = string.Empty;
        public string ReferencedAccountDescription
        {
            get
            {
                CanReadProperty("ReferencedAccountDescription", true);
                return _referencedAccountDescription;
            }
        }
        #endregion

        #region Balance
        /// <summary>
        /// Taken as-is from the Balance column; nothing in this class accumulates it across rows.
        /// </summary>
        private decimal _balance;
        public decimal Balance
        {
            get
            {
                CanReadProperty("Balance", true);
                return _balance;
            }
        }
        #endregion

        #region LastModifiedBy
        private string _lastmodifiedby = string.Empty;
        public string LastModifiedBy
        {
            get { return _lastmodifiedby; }
        }

        #endregion

        #region LastModifiedMachinename
        private string _lastmodifiedMachinename = string.Empty;
        public string LastModifiedMachinename
        {
            get { return _lastmodifiedMachinename; }
        }
        #endregion

        #region PaymentReference
        private string _paymentReference = string.Empty;
        public string PaymentReference
        {
            get { return _paymentReference; }
        }
        #endregion

        #region DocumentMemo
        private string _documentMemo = string.Empty;
        public string DocumentMemo
        {
            get { return _documentMemo; }
        }
        #endregion

        #region LineMemo

        private string _lineMemo = string.Empty;

        public string LineMemo
        {
            get { return _lineMemo; }
        }
        #endregion

        #region Reconciled
        private bool _reconciled;
        public bool Reconciled
        {
            get
            {
                return _reconciled;
            }
        }

        #endregion

        /// <summary>
        /// Returns the Object identifier.
        /// </summary>
        protected override object GetIdValue()
        {
            // The CSLA base uses this value as the object's identity for equality and hashing, so
            // two instances carrying the same DocumentID count as the same object.
            return _documentID;
        }

        #endregion

        #region Authorization Rules

        /// <summary>
        /// No rules are added here, so this class gives the CanReadProperty calls no per-property
        /// rules to enforce.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        #endregion


        #region Factory Methods

        /// <summary>
        /// Internal, so only code in this assembly, such as AccountRegisterList.ExecuteFetch,
        /// creates instances. The reader must already sit on a row from a Read call, because
        /// nothing here advances it.
        /// </summary>
        internal static AccountRegister GetAccountRegister(SafeDataReader dr)
        {
            return new AccountRegister(dr);
        }

        private AccountRegister(SafeDataReader dr)
        {
            Fetch(dr);
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Loads scalar fields first and then children. FetchChildren is empty, so all state comes
        /// from FetchObject.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);

            // load child objects
            FetchChildren(dr);
        }

        /// <summary>
        /// Reads the current row by column name, so column order does not matter. SafeDataReader
        /// turns database nulls into empty strings, zeros and false, so null values show up as
        /// defaults. A column missing from the result set still throws, and with no try block here
        /// the whole construction fails.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _locationId = dr.GetInt32("Location_ID");
            _locationName = dr.GetString("Location_Name");
            _code = dr.GetString("Code");
            _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
            _documentTypeID = dr.GetInt32("DocumentTypeID");
            _documentTypeDescription = dr.GetString("Document_Type_Description");
            _documentID = dr.GetInt32("DocumentID");
            _gLAccountID = dr.GetInt32("GLAccountID");
            _glAccountDescription = dr.GetString("GL_Account_Description");
            // The two amounts are kept separate here and only combined when Amount is read.
            _amountDebit = dr.GetDecimal("AmountDebit");
            _amountCredit = dr.GetDecimal("AmountCredit");
            _referencedAccountDescription = dr.GetString("Referenced_Account_Description");
            _balance = dr.GetDecimal("Balance");
            _documentRefID = dr.GetInt32("DocumentReferenceID");
            _lastmodifiedby = dr.GetString("LastModifiedBy");
            _lastmodifiedMachinename = dr.GetString("LastModifiedMachinename");
            _paymentReference = dr.GetString("PaymentReference");
            _documentMemo = dr.GetString("DocumentMemo");
            _lineMemo = dr.GetString("LineMemo");
            _name = dr.GetString("Name");
            _supplierReference = dr.GetString("SupplierReference");
            _invoiceNumber = dr.GetInt32("InvoiceNumber");
            _reconciled = dr.GetBoolean("Reconciled");
            _referencedAccountId = dr.GetInt32("Referenced_Account_ID");
            _referenceType = (Transaction.ReferenceType)dr.GetInt32("ReferenceType");

        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion


    }
}
