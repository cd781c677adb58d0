/*
 * Represents one transaction detail row of the transaction detail report as an object that cannot
 * be changed once loaded. TransDetlReport's fetch calls the internal factory for each reader row.
 * The private constructor runs Fetch, and Fetch copies the columns into fields through
 * FetchObject. Getters return stored values with no access checks; a few derive values, namely a
 * signed DebitCredit, NetAmount, display text for the reference type, and text forms of the dates.
 * Some columns are read inside try blocks that discard errors, so those fields keep their defaults
 * when a read fails.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Core;
namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// TransDetlReptLine (read only object).<br/>
    /// This is a generated <see cref="TransDetlReptLine"/> business object.
    /// </summary>
    [Serializable()]
    public class TransDetlReptLine : ReadOnlyBase<TransDetlReptLine>
    {
        #region Business Methods
        /// <summary>
        /// Identity returned by GetIdValue and exposed as the key through TransactionDetailID.
        /// </summary>
        private int _transactionDetailID = 0;
        private int _documentLineID = 0;
        private int _transactionID = 0;
        private int _generalLedgerID = 0;
        private int _locationId = 0;
        private string _locationName = string.Empty;
        private string _documentType = string.Empty;
        /// <summary>
        /// Built with EmptyIsMin false, so an empty document date compares as the maximum date, and
        /// FetchObject passes the same flag when it reads the column.
        /// </summary>
        private SmartDate _documentDate = new SmartDate(false);
        private int _documentID = 0;
        private int _documentReferenceID = 0;
        private string _completeAccountNumber = string.Empty;
        private string _accountDescription = string.Empty;
        private string _glClassType = string.Empty;
        private int _referencedAccountId = 0;
        private string _referencedAccountDescription = string.Empty;
        /// <summary>
        /// Has no initializer, so it holds the enum's zero value until FetchObject casts the
        /// ReferenceType column into it.
        /// </summary>
        private Transaction.ReferenceType _referenceType;
        private int _documentTypeId = 0;
        private string _headerMemo = string.Empty;
        private string _detailMemo = string.Empty;
        private decimal _amountDebit = 0;
        private decimal _amountCredit = 0;
        private string _checkNumber = string.Empty;
        private bool _isVoided = false;
        private string _lastModifiedBy = string.Empty;
        private SmartDate _lastModifiedDate = new SmartDate(false);
        private int _nameId = 0;
        private string _name = string.Empty;
        private string _lineDescription = string.Empty;
        private bool _isReconciled = false;

        /// <summary>
        /// Quantity and invoice number are read outside any try block, so a failure reading them
        /// propagates out of the constructor.
        /// </summary>
        private decimal _quantity = 0;
        private int _invoiceNumber = 0;
        /// <summary>
        /// This and the fields below are filled inside try blocks and keep the initial values shown
        /// here when their read fails.
        /// </summary>
        private int _WarrantyCustomerID = 0;

        private string _WarrantyCustomer = string.Empty;
        private string _make = string.Empty;
        private string _model = string.Empty;
        private string _serialNumber = string.Empty;
        private string _supplierReference = string.Empty;
        private string _voidReason = string.Empty;
        private string _voidMemo = string.Empty;
        /// <summary>
        /// Stays an empty date if reading DueDate fails, so DueDate then returns DateTime.MaxValue
        /// and DueDateString an empty string.
        /// </summary>
        private SmartDate _dueDate = new SmartDate(false);

        /// <summary>
        /// 0 when the warranty columns could not be read.
        /// </summary>
        public int WarrantyCustomerID
        {
            get{return _WarrantyCustomerID;}
        }

        public string WarrantyCustomer
        {
            get { return _WarrantyCustomer;}
        }

        public string Make
        {
            get{return _make;}
        }

        public string Model
        {
            get{return _model;}
        }

        public string SerialNumber
        {
            get { return _serialNumber;}
        }

        public string SupplierReference
        {
            get { return _supplierReference;}
        }

        public string VoidReason
        {
            get { return _voidReason;}
        }

        public string VoidMemo
        {
            get { return _voidMemo;}
        }

        /// <summary>
        /// Signed single amount: debit 0 and credit 50 gives -50, and debit 120 gives 120. When
        /// both amounts are positive the debit wins, so debit 100 and credit 30 gives 100.
        /// </summary>
        public decimal DebitCredit
        {
            get
            {
                if (AmountDebit > 0)
                    return AmountDebit;
                else if (AmountCredit > 0)
                    return AmountCredit*-1;
                else
                    return 0;
            }
        }

        /// <summary>
        /// Marks the property as the primary key for data binding but not as an identity column.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int TransactionDetailID
        {
            get { return _transactionDetailID; }
        }

        public bool IsReconciled
        {
            get { return _isReconciled; }
        }

        public int DocumentLineID
        {
            get { return _documentLineID; }
        }

        public int TransactionID
        {
            get { return _transactionID; }
        }

        public int GeneralLedgerID
        {
            get { return _generalLedgerID; }
        }

        public int LocationId
        {
            get { return _locationId; }
        }

        public string LocationName
        {
            get { return _locationName; }
        }

        public string DocumentType
        {
            get { return _documentType; }
        }

        /// <summary>
        /// For an empty date this returns DateTime.MaxValue, because the SmartDate was built with
        /// EmptyIsMin false.
        /// </summary>
        public DateTime DocumentDate
        {
            get
            {
                return _documentDate.Date;
            }
        }


        /// <summary>
        /// Empty string when the document date is empty.
        /// </summary>
        public string DocumentDateString
        {
            get
            {
                return _documentDate.Text;
            }
        }

        public int DocumentID
        {
            get { return _documentID; }
        }

        public int DocumentReferenceID
        {
            get { return _documentReferenceID; }
        }

        public string CompleteAccountNumber
        {
            get { return _completeAccountNumber; }
        }

        public string AccountDescription
        {
            get { return _accountDescription; }
        }

        public string GlClassType
        {
            get { return _glClassType; }
        }

        /// <summary>
        /// Maps each reference type to display text; any value without a case, including one cast
        /// from an unexpected integer, shows as an empty string.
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
                    case Transaction.ReferenceType.eNoteReceivable:
                        return "Note Receivable";
                    default:
                        return "";
                }
            }
        }

        public int ReferencedAccountId
        {
            get { return _referencedAccountId; }
        }

        public string ReferencedAccountDescription
        {
            get { return _referencedAccountDescription; }
        }

        public int DocumentTypeId
        {
            get { return _documentTypeId; }
        }

        public string HeaderMemo
        {
            get { return _headerMemo; }
        }

        public string DetailMemo
        {
            get { return _detailMemo; }
        }

        public decimal AmountDebit
        {
            get { return _amountDebit; }
        }

        public decimal AmountCredit
        {
            get { return _amountCredit; }
        }

        /// <summary>
        /// Unlike DebitCredit, this nets the two amounts: debit 100 and credit 30 gives 70 here but
        /// 100 from DebitCredit.
        /// </summary>
        public decimal NetAmount
        {
            get{return _amountDebit - _amountCredit;}
        }

        public string CheckNumber
        {
            get { return _checkNumber; }
        }

        public bool IsVoided
        {
            get { return _isVoided; }
        }

        public string LastModifiedBy
        {
            get { return _lastModifiedBy; }
        }

        /// <summary>
        /// DateTime.MaxValue for an empty modification date, for the same EmptyIsMin reason.
        /// </summary>
        public DateTime LastModifiedDate
        {
            get
            {
                return _lastModifiedDate.Date;
            }
        }


        public string LastModifiedDateString
        {
            get
            {
                return _lastModifiedDate.Text;
            }
        }

        public int NameID
        {
            get { return _nameId; }
        }

        public string Name
        {
            get { return _name; }
        }

        public string LineDescription
        {
            get { return _lineDescription; }
        }

        public decimal Quantity
        {
            get { return _quantity; }
        }
        
        public int InvoiceNumber
        {
            get { return _invoiceNumber; }
        }

        /// <summary>
        /// DateTime.MaxValue when the due date is empty or could not be read.
        /// </summary>
        public DateTime DueDate
        {
            get { return _dueDate.Date; }
        }

        public string DueDateString
        {
            get {return _dueDate.Text;}
        }

        #endregion

        #region Factory Methods


        /// <summary>
        /// CSLA's base class uses this value to identify the object, so lines with the same
        /// transaction detail ID count as the same object.
        /// </summary>
        protected override object GetIdValue()
        {
             return _transactionDetailID;
        }

        /// <summary>
        /// Called once per reader row by TransDetlReport's ExecuteFetch; the reader must already be
        /// positioned on a row.
        /// </summary>
        internal static TransDetlReptLine GetTransDetlReptLine(SafeDataReader dr)
        {
            return new TransDetlReptLine(dr);
        }

        /// <summary>
        /// Private so that lines come only from the factory, loaded from a row.
        /// </summary>
        private TransDetlReptLine(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Loads a <see cref="TransDetlReptLine"/> object from the database row.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // Runs after the scalar fields are loaded; it does nothing.
            FetchChildren(dr);
        }

        /// <summary>
        /// Loads properies from the database row.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchObject(SafeDataReader dr)
        {
            // Column names must match the result set exactly. SafeDataReader turns database nulls
            // into 0, an empty string or false, so null columns load as those defaults.
            _transactionDetailID = dr.GetInt32("TransactionDetailID");
            _documentLineID = dr.GetInt32("DocumentLineID");
            _transactionID = dr.GetInt32("TransactionID");
            _generalLedgerID = dr.GetInt32("GeneralLedgerID");
            _locationId = dr.GetInt32("Location_ID");
            _locationName = dr.GetString("Location_Name");
            _documentType = dr.GetString("DocumentType");
            // Passing the field's EmptyIsMin flag (false) keeps a null DocumentDate as an empty
            // date that compares as the maximum.
            _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
            _documentID = dr.GetInt32("DocumentID");
            _documentReferenceID = dr.GetInt32("DocumentReferenceID");
            _completeAccountNumber = dr.GetString("Complete_Account_Number");
            _accountDescription = dr.GetString("Account_Description");
            _glClassType = dr.GetString("GL_Class_Type");
            _referencedAccountId = dr.GetInt32("Referenced_Account_ID");
            _referencedAccountDescription = dr.GetString("Referenced_Account_Description");
            // The integer is cast straight to the enum with no range check; ReferenceTypeString
            // shows an empty string for any value without a case.
            _referenceType = (Transaction.ReferenceType)dr.GetInt32("ReferenceType");
            _documentTypeId = dr.GetInt32("Document_Type_ID");
            _headerMemo = dr.GetString("HeaderMemo");
            _detailMemo = dr.GetString("DetailMemo");
            _amountDebit = dr.GetDecimal("AmountDebit");
            _amountCredit = dr.GetDecimal("AmountCredit");
            _checkNumber = dr.GetString("CheckNumber");
            _isVoided = dr.GetBoolean("IsVoided");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _nameId = dr.GetInt32("NameID");
            _name = dr.GetString("Name");
            _lineDescription = dr.GetString("LineDescription");
            _isReconciled = dr.GetBoolean("IsReconciled");

            _quantity = dr.GetDecimal("Quantity");
            _invoiceNumber = dr.GetInt32("InvoiceNumber");

            // Each try block covers its own group and discards any exception. A failure inside one
            // group skips the rest of that group only, so if WarrantyCustomerID cannot be read,
            // WarrantyCustomer stays empty but Make and the later groups are still read.
            try
            {
                _WarrantyCustomerID = dr.GetInt32("WarrantyCustomerID");
                _WarrantyCustomer = dr.GetString("WarrantyCustomer");
            }
            catch { }

            // If Make fails, Model and SerialNumber are skipped as well and stay empty.
            try
            {
                _make = dr.GetString("Make");
                _model = dr.GetString("Model");
                _serialNumber = dr.GetString("SerialNumber");
            }
            catch { }

            // SupplierReference stays empty when it cannot be read.
            try 
	        {	        
                _supplierReference = dr.GetString("SupplierReference");
            }
	        catch{}

            // If VoidReason fails, VoidMemo is skipped as well.
            try 
	        {	        
                _voidReason = dr.GetString("VoidReason");
                _voidMemo = dr.GetString("VoidMemo");
            }
	        catch{}

            // The date keeps its empty initial value when this read fails.
            try 
	        {	        
                _dueDate = dr.GetSmartDate("DueDate", _dueDate.EmptyIsMin);
            }
	        catch{}

        }


        /// <summary>
        /// Empty: a line has no child objects to load.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {

        }

        #endregion
    }
}
