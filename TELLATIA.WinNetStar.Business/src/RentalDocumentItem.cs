/*
 * Holds one read-only summary row of a rental document, copied from a SafeDataReader row by
 * FetchObject while RentalDocumentLookup reads its result set. Scalar values come straight from
 * named columns. Dates are held as CSLA SmartDate values and exposed both as DateTime and as text.
 * Status turns the numeric status id into a label. Equipment loads the document's equipment lines
 * from the database on first access and keeps them in _equipment. No getter here checks
 * authorization.
 */
using System;
using System.Web;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Data.SqlClient;
using System.Security.Principal;

namespace TELLATIA.WinNetStar.Business
{
	#region Business  Class
	
	/// <summary> 
	/// This is a generated <see cref="RentalDocumentItem"/> business object.
	/// This class is an item of <see cref="RentalDocumentLookup"/> collection.
	/// </summary>
	[Serializable()]
    public class RentalDocumentItem : ReadOnlyBase<RentalDocumentItem>
	{
		#region Business  Properties and Methods

		
		#region Properties
		
		/// <summary>
		/// Primary key of the document. DataObjectField marks it as key and identity for
		/// data-binding tools, GetIdValue returns it, and Equipment passes it to the equipment
		/// lookup.
		/// </summary>
		private int _rentaldocumentId = default(Int32);
		/// <summary>
		/// Gets the RentaldocumentId value.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, true)]
		public int RentaldocumentId
		{
			get
			{
				return _rentaldocumentId;
			}
		}

		private bool _isVoided = default(Boolean);
		/// <summary>
		/// Gets the IsVoided value.
		/// </summary>
		public bool IsVoided
		{
			get
			{
				return _isVoided;
			}
		}

		private int _statusId = default(Int32);
		/// <summary>
		/// Gets the StatusId value.
		/// </summary>
		public int StatusId
		{
			get
			{
				return _statusId;
			}
		}

		private string _location = string.Empty;
		/// <summary>
		/// Gets the Location value.
		/// </summary>
		public string Location
		{
			get
			{
				return _location;
			}
		}

		private int _locationId = default(Int32);
		/// <summary>
		/// Gets the LocationId value.
		/// </summary>
		public int LocationId
		{
			get
			{
				return _locationId;
			}
		}

		/// <summary>
		/// Created with emptyIsMin true, so an empty date stands for DateTime.MinValue. FetchObject
		/// passes this same setting back into GetSmartDate.
		/// </summary>
		private Csla.SmartDate _documentDate = new Csla.SmartDate(true);
		/// <summary>
		/// Gets the DocumentDate value.
		/// </summary>
		public DateTime DocumentDate
		{
			get
			{
				return _documentDate.Date;
			}
		}

        /// <summary>
        /// Text form from SmartDate.Text, which is an empty string for an empty date rather than a
        /// printed minimum date.
        /// </summary>
        public string DocumentDateString
        {
            get
            {
                return _documentDate.Text;
            }
        }

		private int _documentId = default(Int32);
		/// <summary>
		/// Gets the DocumentId value.
		/// </summary>
		public int DocumentId
		{
			get
			{
				return _documentId;
			}
		}

		private int _documentNumber = default(Int32);
		/// <summary>
		/// Gets the DocumentNumber value.
		/// </summary>
		public int DocumentNumber
		{
			get
			{
				return _documentNumber;
			}
		}

		private string _customer = string.Empty;
		/// <summary>
		/// Gets the Customer value.
		/// </summary>
		public string Customer
		{
			get
			{
				return _customer;
			}
		}

		private int _customerId = default(Int32);
		/// <summary>
		/// Gets the CustomerId value.
		/// </summary>
		public int CustomerId
		{
			get
			{
				return _customerId;
			}
		}

        /// <summary>
        /// SafeDataReader turns a null quantity into 0, so 0 does not tell a zero quantity apart
        /// from a missing one.
        /// </summary>
        private decimal _rentalPeriodQuantity = 0M;
        /// <summary>
        /// Gets the RentalPeriodQuantity value.
        /// </summary>
        public decimal RentalPeriodQuantity
        {
            get
            {
                return _rentalPeriodQuantity;
            }
        }

        /// <summary>
        /// The five totals below are each filled from their own column. Nothing here adds the item,
        /// misc and tax totals together, so any relation between them comes from the database.
        /// </summary>
        private decimal _totalTotal = default(Int32);
		/// <summary>
		/// Gets the TotalTotal value.
		/// </summary>
		public decimal TotalTotal
		{
			get
			{
				return _totalTotal;
			}
		}

        private decimal _itemTotal = default(Int32);
        /// <summary>
        /// Gets the ItemTotal value.
        /// </summary>
        public decimal ItemTotal
        {
            get
            {
                return _itemTotal;
            }
        }

        private decimal _miscTotal = default(Int32);
        /// <summary>
        /// Gets the MiscTotal value.
        /// </summary>
        public decimal MiscTotal
        {
            get
            {
                return _miscTotal;
            }
        }

        private decimal _taxTotal = default(Int32);
        /// <summary>
        /// Gets the TaxTotal value.
        /// </summary>
        public decimal TaxTotal
        {
            get
            {
                return _taxTotal;
            }
        }

        private decimal _invoiceTotal = default(Int32);
        /// <summary>
        /// Gets the InvoiceTotal value.
        /// </summary>
        public decimal InvoiceTotal
        {
            get
            {
                return _invoiceTotal;
            }
        }

		private string _rentalPeriod = string.Empty;
		/// <summary>
		/// Gets the RentalPeriod value.
		/// </summary>
		public string RentalPeriod
		{
			get
			{
				return _rentalPeriod;
			}
		}

		private int _rentalperiodId = default(Int32);
		/// <summary>
		/// Gets the RentalperiodId value.
		/// </summary>
		public int RentalperiodId
		{
			get
			{
				return _rentalperiodId;
			}
		}

		/// <summary>
		/// The three rental period dates share the empty-is-minimum setting. Each has a DateTime
		/// getter for code and a String getter for display.
		/// </summary>
		private Csla.SmartDate _rentalPeriodDateDue = new Csla.SmartDate(true);
		/// <summary>
		/// Gets the RentalPeriodDateDue value.
		/// </summary>
		public DateTime RentalPeriodDateDue
		{
			get
			{
				return _rentalPeriodDateDue.Date;
			}
		}

        public string RentalPeriodDateDueString
        {
            get
            {
                return _rentalPeriodDateDue.Text;
            }
        }

		private Csla.SmartDate _rentalPeriodDateIn = new Csla.SmartDate(true);
		/// <summary>
		/// Gets the RentalPeriodDateIn value.
		/// </summary>
		public DateTime RentalPeriodDateIn
		{
			get
			{
				return _rentalPeriodDateIn.Date;
			}
		}

        public string RentalPeriodDateInString
        {
            get
            {
                return _rentalPeriodDateIn.Text;
            }
        }

		private Csla.SmartDate _rentalPeriodDateOut = new Csla.SmartDate(true);
		/// <summary>
		/// Gets the RentalPeriodDateOut value.
		/// </summary>
		public DateTime RentalPeriodDateOut
		{
			get
			{
				return _rentalPeriodDateOut.Date;
			}
		}

        public string RentalPeriodDateOutString
        {
            get
            {
                return _rentalPeriodDateOut.Text;
            }
        }

		private string _lastModifiedBy = string.Empty;
		/// <summary>
		/// Gets the LastModifiedBy value.
		/// </summary>
		public string LastModifiedBy
		{
			get
			{
				return _lastModifiedBy;
			}
		}

		private Csla.SmartDate _lastModifiedDate = new Csla.SmartDate(true);
		/// <summary>
		/// Gets the LastModifiedDate value.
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

		private string _customerPONumber = string.Empty;
		/// <summary>
		/// Gets the CustomerPONumber value.
		/// </summary>
		public string CustomerPONumber
		{
			get
			{
				return _customerPONumber;
			}
		}

		private string _customerDOTNumber = string.Empty;
		/// <summary>
		/// Gets the CustomerDOTNumber value.
		/// </summary>
		public string CustomerDOTNumber
		{
			get
			{
				return _customerDOTNumber;
			}
		}

		private string _customerType = string.Empty;
		/// <summary>
		/// Gets the CustomerType value.
		/// </summary>
		public string CustomerType
		{
			get
			{
				return _customerType;
			}
		}

		private int _customertypeId = default(Int32);
		/// <summary>
		/// Gets the CustomertypeId value.
		/// </summary>
		public int CustomertypeId
		{
			get
			{
				return _customertypeId;
			}
		}

		private string _salesman = string.Empty;
		/// <summary>
		/// Gets the Salesman value.
		/// </summary>
		public string Salesman
		{
			get
			{
				return _salesman;
			}
		}

		private int _salesmanId = default(Int32);
		/// <summary>
		/// Gets the SalesmanId value.
		/// </summary>
		public int SalesmanId
		{
			get
			{
				return _salesmanId;
			}
		}

		private string _userReference = string.Empty;
		/// <summary>
		/// Gets the UserReference value.
		/// </summary>
		public string UserReference
		{
			get
			{
				return _userReference;
			}
		}

		private string _subFor = string.Empty;
		/// <summary>
		/// Gets the SubFor value.
		/// </summary>
		public string SubFor
		{
			get
			{
				return _subFor;
			}
		}

		private string _memo = string.Empty;
		/// <summary>
		/// Gets the Memo value.
		/// </summary>
		public string Memo
		{
			get
			{
				return _memo;
			}
		}

        private string _rentalPeriodDesc = string.Empty;
        /// <summary>
        /// Gets the RentalPeriodDesc value.
        /// </summary>
        public string RentalPeriodDesc
        {
            get
            {
                return _rentalPeriodDesc;
            }
        }

        private string _billingFreq = string.Empty;
        /// <summary>
        /// Gets the BillingFreq value.
        /// </summary>
        public string BillingFreq
        {
            get
            {
                return _billingFreq;
            }
        }

        /// <summary>
        /// Only a DateTime getter exists. FetchObject reads this date with the reader's default
        /// empty handling rather than passing the field's own EmptyIsMin.
        /// </summary>
        private Csla.SmartDate _lastInvoiceDate = new Csla.SmartDate(true);
        /// <summary>
        /// Gets the LastInvoiceDate value.
        /// </summary>
        public DateTime LastInvoiceDate
        {
            get
            {
                return _lastInvoiceDate.Date;
            }
        }

        private string _voidReason = string.Empty;
        /// <summary>
        /// Gets the VoidReason value.
        /// </summary>
        public string VoidReason
        {
            get
            {
                return _voidReason;
            }
        }

        private string _voidMemo = string.Empty;
        /// <summary>
        /// Gets the VoidMemo value.
        /// </summary>
        public string VoidMemo
        {
            get
            {
                return _voidMemo;
            }
        }

        private string _rentalInvoiceEmailAddress = string.Empty;

        public string RentalInvoiceEmailAddress
        {
            get
            {
                return _rentalInvoiceEmailAddress;
            }
        }

        /// <summary>
        /// Filled from the WholegoodConcat column, so the combined text is built in the database,
        /// not here.
        /// </summary>
        private string _wholegoodConcat = string.Empty;
        public string WholegoodConcat
        {
            get
            {
                return _wholegoodConcat;
            }
        }

        private bool _isRecurring;
        public bool IsRecurring
        {
            get { return _isRecurring; }
        }
        private string _accountingOverrideString = string.Empty;
        /// <summary>
        /// Gets the AccountingOverrideString value.
        /// </summary>
        public string AccountingOverrideString
        {
            get
            {
                return _accountingOverrideString;
            }
        }


        /// <summary>
        /// These two strings have no initializer. They stay null rather than empty when the guarded
        /// read in FetchObject fails to reach them.
        /// </summary>
        private string _subWGIDDescription;
        public string SubWGIDDescription
        {
            get
            {
                return _subWGIDDescription;
            }
        }

        private string _contractTypeDescription;
        public string ContractTypeDescription
        {
            get
            {
                return _contractTypeDescription;
            }
        }

        /// <summary>
        /// Gets the Equipment value.
        /// </summary>
        public RentalContractEquipmentLookup Equipment
		{
			get
			{
                // Loaded on first read. The getter calls GetRentalContractEquipmentLookup with
                // this document's id, which runs a stored procedure, and caches the list in
                // _equipment so later reads reuse it. Reading Equipment on many items therefore
                // runs one extra query per item, the first time each one is read.
                if (_equipment == null)
                {
                    _equipment = RentalContractEquipmentLookup.GetRentalContractEquipmentLookup(_rentaldocumentId);
                }

				return _equipment;
			}
		}

        /// <summary>
        /// Maps the status id to a label: 1 is Open, 2 Closed, 3 Void and 4 Reserved. Any other
        /// value becomes Unknown, including the 0 that SafeDataReader gives for a null Status_ID.
        /// IsVoided is a separate column and is not consulted here.
        /// </summary>
        public string Status
        {
            get
            {
                switch (_statusId)
                {
                    case 1:
                        return "Open";
                    case 2:
                        return "Closed";
                    case 3:
                        return "Void";
                    case 4:
                        return "Reserved";
                    default:
                        return "Unknown";
                }
            }
        }

		#endregion
		
		#region Factory Methods
        
        /// <summary>
        /// Internal factory used by RentalDocumentLookup.ExecuteFetch. The reader must already be
        /// positioned on a row.
        /// </summary>
        internal static RentalDocumentItem GetRentalDocumentItem(SafeDataReader dr)
		{
			return new RentalDocumentItem(dr);
		}

		private RentalDocumentItem(SafeDataReader dr)
		{
			Fetch(dr);
		}
		#endregion

		#region Data Access
		private void Fetch(SafeDataReader dr)
		{
			FetchObject(dr);
			FetchChildren(dr);
	    }
	
		/// <summary>
		/// Copies one row by column name. A column missing from the result set throws out of this
		/// method and stops the load, except for the columns in the guarded blocks at the end.
		/// SafeDataReader turns nulls into 0, false or an empty string.
		/// </summary>
		private void FetchObject(SafeDataReader dr)
		{
			_rentaldocumentId = dr.GetInt32("RentalDocument_ID");
			_isVoided = dr.GetBoolean("IsVoided");
			_statusId = dr.GetInt32("Status_ID");
			_location = dr.GetString("Location");
			_locationId = dr.GetInt32("Location_ID");
			// Passing the field's current EmptyIsMin keeps the initializer's empty-date setting
			// when the value is replaced.
			_documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
			_documentId = dr.GetInt32("Document_ID");
			_documentNumber = dr.GetInt32("DocumentNumber");
			_customer = dr.GetString("Customer");
			_customerId = dr.GetInt32("Customer_ID");
			_totalTotal = dr.GetDecimal("TotalTotal");
			_rentalPeriod = dr.GetString("RentalPeriod");
			_rentalperiodId = dr.GetInt32("RentalPeriod_ID");
			_rentalPeriodDateDue = dr.GetSmartDate("RentalPeriodDateDue", _rentalPeriodDateDue.EmptyIsMin);
			_rentalPeriodDateIn = dr.GetSmartDate("RentalPeriodDateIn", _rentalPeriodDateIn.EmptyIsMin);
			_rentalPeriodDateOut = dr.GetSmartDate("RentalPeriodDateOut", _rentalPeriodDateOut.EmptyIsMin);
			_lastModifiedBy = dr.GetString("Last_Modified_By");
			_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
			_customerPONumber = dr.GetString("CustomerPONumber");
			_customerDOTNumber = dr.GetString("CustomerDOTNumber");
			_customerType = dr.GetString("CustomerType");
			_customertypeId = dr.GetInt32("CustomerType_ID");
			_salesman = dr.GetString("Salesman");
			_salesmanId = dr.GetInt32("Salesman_ID");
			_userReference = dr.GetString("UserReference");
			_subFor = dr.GetString("SubFor");
			_memo = dr.GetString("Memo");
			// Unlike the other dates, this call omits the EmptyIsMin argument and takes the
			// reader's default.
			_lastInvoiceDate = dr.GetSmartDate("LastInvoiceDate");
            _rentalPeriodDesc = dr.GetString("RentalPeriodDesc");
            _rentalPeriodQuantity = dr.GetDecimal("RentalPeriodQuantity");
            _billingFreq = dr.GetString("BillingFreq");
            _wholegoodConcat = dr.GetString("WholegoodConcat");
            _isRecurring = dr.GetBoolean("IsRecurring");
            _itemTotal = dr.GetDecimal("ItemTotal");
            _miscTotal = dr.GetDecimal("MiscTotal");
            _taxTotal = dr.GetDecimal("TaxTotal");
            _invoiceTotal = dr.GetDecimal("InvoiceTotal");
            _accountingOverrideString = dr.GetString("AccountingOverrideString");

            // Optional columns: each try block lets the load continue when the result set lacks
            // them. A failure on the first read of a pair also skips the second. For example, if
            // VoidReason is absent, VoidMemo is not read even when present, and both keep their
            // initial values.
            try
            {
                _voidReason = dr.GetString("VoidReason");
                _voidMemo = dr.GetString("VoidMemo");
            }
            catch { }

            try
            {
                _rentalInvoiceEmailAddress = dr.GetString("RentalInvoiceEmailAddress");
            }
            catch { }

            try
            {
                _subWGIDDescription = dr.GetString("SubWGIDDescription");
                _contractTypeDescription = dr.GetString("ContractTypeDescription");
            }
            catch { }

		}

		private void FetchChildren(SafeDataReader dr)
		{
		}

		#endregion

		#region Object Authorization

		/// <summary>
		/// The document id is the object's identity for CSLA equality, so two items with the same
		/// id compare equal even when their other fields differ.
		/// </summary>
		protected override object GetIdValue()
		{
			return _rentaldocumentId;
		}

		#endregion



		#region Child Data

        /// <summary>
        /// Cache for Equipment, null until the first read. The class and the lookup are both
        /// serializable, so a filled cache travels with the item when it is serialized.
        /// </summary>
        private RentalContractEquipmentLookup _equipment;
		#endregion


		#endregion
    
    
	}
	#endregion
}
