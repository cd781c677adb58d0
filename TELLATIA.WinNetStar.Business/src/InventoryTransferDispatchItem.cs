/*
 * Holds read-only rows describing inventory transfer dispatch documents and loads lists of
 * dispatch items from stored procedures through CSLA's data portal. InventoryTransferDispatchItem
 * is built only by its internal factory from a SafeDataReader positioned on a row; FetchObject
 * copies each column into private fields and the getters expose them, most behind CanReadProperty.
 * DispatchItems is a read-only list whose factory packs the filter values into FilterCriteria, and
 * DataPortal_Fetch opens a connection, runs GetInventoryTransferDispatchList and adds one
 * DispatchItem per row while list-change events and read-only mode are switched off.
 */
namespace TELLATIA.WinNetStar.Business
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using Csla;
	using Csla.Data;
	
	/// <summary>
	/// Serializable so the loaded object can travel back across the CSLA data portal.
	/// </summary>
	[Serializable()]
	public class InventoryTransferDispatchItem : ReadOnlyBase<InventoryTransferDispatchItem>
	{

		#region Business Properties and Methods

		/// <summary>
		/// Set from the IsVoided column; unlike most fields, its getter performs no CanReadProperty
		/// check.
		/// </summary>
		private bool _isVoided;

		#region Read-Only Properties
		private int _inventorytransferdispatchId;
		private int _documentId;
		private int _fromlocationId;
		private int _tolocationId;
		private string _memo = string.Empty;
		private InventoryTransferDispatchMaster.eStatus _status;
		private int _shippingMethod;
		/// <summary>
		/// SmartDate(false) makes an empty date behave as the latest possible date rather than the
		/// earliest; FetchObject passes each field's EmptyIsMin back to GetSmartDate so a NULL
		/// column keeps that same convention.
		/// </summary>
		private SmartDate _shippingDate = new SmartDate(false);
		private SmartDate _deliveryDate = new SmartDate(false);
		private string _createdBy = string.Empty;
		/// <summary>
		/// FetchObject always replaces this value; only its EmptyIsMin setting carries into the
		/// loaded date.
		/// </summary>
		private SmartDate _createdDateTime = new SmartDate(DateTime.Today);
		private string _lastModifiedBy = string.Empty;
		private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
		private SmartDate _postedDate = new SmartDate(false);
		private byte[] _checkStamp;
		private bool _isReceipt;
		private string _shippingMethodString = string.Empty;
		private int _dispatchdocumentId;
		private string _fromLocation = string.Empty;
		private string _toLocation = string.Empty;
        private decimal _amount;
		/// <summary>
		/// Starts as Open, but FetchObject overwrites it from the ReceiptStatus column on every
		/// load.
		/// </summary>
		private InventoryTransferDispatchMaster.eStatus _receiptStatus = InventoryTransferDispatchMaster.eStatus.Open;
		private int _documentNumber;
		private string _voidReason = string.Empty;
		private string _voidMemo = string.Empty;
		private int _assocDocumentNumber;
 
		public bool IsVoided
		{
			get
			{
				return _isVoided;
			}
		}
 
		public string FromLocation
	{
		get
		{
			return _fromLocation;
		}
	}

	public string ToLocation
	{
		get
		{
			return _toLocation;
		}
	}

	public decimal Amount
	{
		get
		{
			return _amount;
		}
	}

	public InventoryTransferDispatchMaster.eStatus ReceiptStatus
	{
		get
		{
			return _receiptStatus;
		}
	}

	public int DocumentNumber
	{
		get
		{
			return _documentNumber;
		}
	}

	public string ShippingMethodString
	{
		get
		{
			return _shippingMethodString;
		}
	}

	public string VoidReason
	{
		get
		{
			return _voidReason;
		}
	}

	public string VoidMemo
	{
		get
		{
			return _voidMemo;
		}
	}

	public int AssocDocumentNumber
	{
		get
		{
			return _assocDocumentNumber;
		}
	}

	/// <summary>
	/// Maps only Open, Received and Shipped to text; any other status value, including one cast
	/// from an unexpected integer in the Status column, yields an empty string.
	/// </summary>
	public string StatusString
		{
			get
			{
				switch (_status)
				{
					case InventoryTransferDispatchMaster.eStatus.Open:
						return "Open";
					case InventoryTransferDispatchMaster.eStatus.Received:
						return "Received";
					case InventoryTransferDispatchMaster.eStatus.Shipped:
						return "Shipped";
					default:
						return string.Empty;
				}
			}
		}

		/// <summary>
		/// Same mapping as StatusString but applied to the receipt status, so a dispatch and its
		/// receipt can show different words.
		/// </summary>
		public string ReceiptString
		{
			get
			{
				switch (_receiptStatus)
				{
					case InventoryTransferDispatchMaster.eStatus.Open:
						return "Open";
					case InventoryTransferDispatchMaster.eStatus.Received:
						return "Received";
					case InventoryTransferDispatchMaster.eStatus.Shipped:
						return "Shipped";
					default:
						return string.Empty;
				}
			}
		}

		/// <summary>
		/// Marks this property as the key and identity column for data-binding designers.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, true)]
		public int InventorytransferdispatchId
		{
			get
			{
				// With the second argument true, CanReadProperty throws a security exception when
				// the current user may not read the named property; otherwise the field is
				// returned.
				CanReadProperty("InventorytransferdispatchId", true);
				return _inventorytransferdispatchId;
			}
		}

		public int DocumentId
		{
			get
			{
				CanReadProperty("DocumentId", true);
				return _documentId;
			}
		}

		public int FromlocationId
		{
			get
			{
				CanReadProperty("LocationId", true);
				return _fromlocationId;
			}
		}

		public int TolocationId
		{
			get
			{
				CanReadProperty("TolocationId", true);
				return _tolocationId;
			}
		}

		public InventoryTransferDispatchMaster.eStatus Status
		{
			get
			{
				CanReadProperty("Status", true);
				return _status;
			}
		}

		public string Memo
		{
			get
			{
				CanReadProperty("Memo", true);
				return _memo;
			}
		}

		public int ShippingMethod
		{
			get
			{
				CanReadProperty("ShippingMethod", true);
				return _shippingMethod;
			}
		}

		public DateTime ShippingDate
		{
			get
			{
				CanReadProperty("ShippingDate", true);
				// Returns the underlying DateTime; an empty date comes back as DateTime.MaxValue
				// because the field was created with emptyIsMin false.
				return _shippingDate.Date;
			}
		}

		public string ShippingDateString
		{
			get
			{
				CanReadProperty("ShippingDateString", true);
				// Text gives an empty string for an empty date, so an unset shipping date shows
				// blank instead of the maximum date.
				return _shippingDate.Text;
			}
		}

		public DateTime DeliveryDate
		{
			get
			{
				CanReadProperty("DeliveryDate", true);
				return _deliveryDate.Date;
			}
		}

		public string DeliveryDateString
		{
			get
			{
				CanReadProperty("DeliveryDateString", true);
				return _deliveryDate.Text;
			}
		}

		public string CreatedBy
		{
			get
			{
				CanReadProperty("CreatedBy", true);
				return _createdBy;
			}
		}

		public DateTime CreatedDateTime
		{
			get
			{
				CanReadProperty("CreatedDateTime", true);
				return _createdDateTime.Date;
			}
		}

		public string CreatedDateTimeString
		{
			get
			{
				CanReadProperty("CreatedDateTimeString", true);
				return _createdDateTime.Text;
			}
		}

		public string LastModifiedBy
		{
			get
			{
				CanReadProperty("LastModifiedBy", true);
				return _lastModifiedBy;
			}
		}

		public DateTime LastModifiedDate
		{
			get
			{
				CanReadProperty("LastModifiedDate", true);
				return _lastModifiedDate.Date;
			}
		}

		public string LastModifiedDateString
		{
			get
			{
				CanReadProperty("LastModifiedDateString", true);
				return _lastModifiedDate.Text;
			}
		}

		public DateTime PostedDate
		{
			get
			{
				CanReadProperty("PostedDate", true);
				return _postedDate.Date;
			}
		}

		public string PostedDateString
		{
			get
			{
				CanReadProperty("PostedDateString", true);
				return _postedDate.Text;
			}
		}

		public bool IsReceipt
		{
			get
			{
				CanReadProperty("IsReceipt", true);
				return _isReceipt;
			}
		}

		public int DispatchdocumentId
		{
			get
			{
				CanReadProperty("DispatchdocumentId", true);
				return _dispatchdocumentId;
			}
		}
	
		#endregion

		/// <summary>
		/// CSLA uses this value for equality, hash code and ToString, so two items with the same
		/// dispatch ID count as equal.
		/// </summary>
		protected override object GetIdValue()
		{
			return _inventorytransferdispatchId;
		}

		/// <summary>
		/// No rules are added here, so the CanReadProperty checks rely on whatever CSLA does for a
		/// property with no rules.
		/// </summary>
		protected override void AddAuthorizationRules()
		{
		}
		
		/// <summary>
		/// Internal so only code in this assembly, such as InventoryTransferDispatchLookup, can
		/// create items; the reader must already be on a row because Fetch reads columns without
		/// calling Read.
		/// </summary>
		internal static InventoryTransferDispatchItem GetInventoryTransferDispatchItem(SafeDataReader dr)
		{
			return new InventoryTransferDispatchItem(dr);
		}	

		#endregion

		#region Constructors
		private InventoryTransferDispatchItem(SafeDataReader dr)
		{
			Fetch(dr);
		}	
		#endregion
		
		#region Properties

		/// <summary>
		/// Runs the column copy and then the child load; FetchChildren has no body, so only
		/// FetchObject changes state.
		/// </summary>
		private void Fetch(SafeDataReader dr)
		{
			// Value properties
			FetchObject(dr);
			FetchChildren(dr);			
		}

		private void FetchObject(SafeDataReader dr)
		{
			// Column names must match what the stored procedure returns; SafeDataReader turns NULL
			// values into defaults such as 0, false or an empty string.
			_inventorytransferdispatchId = dr.GetInt32("InventoryTransferDispatch_ID");
			_documentId = dr.GetInt32("Document_ID");
			_fromlocationId = dr.GetInt32("FromLocation_ID");
			_tolocationId = dr.GetInt32("ToLocation_ID");
			// The integer is cast to eStatus without a range check; a value outside the enum
			// survives the cast and StatusString turns it into an empty string.
			_status = (InventoryTransferDispatchMaster.eStatus)dr.GetInt32("Status");
			_memo = dr.GetString("Memo");
			_shippingMethod = dr.GetInt32("ShippingMethod");
			_shippingDate = dr.GetSmartDate("ShippingDate", _shippingDate.EmptyIsMin);
			_deliveryDate = dr.GetSmartDate("DeliveryDate", _deliveryDate.EmptyIsMin);
			_createdBy = dr.GetString("CreatedBy");
			_createdDateTime = dr.GetSmartDate("CreatedDateTime", _createdDateTime.EmptyIsMin);
			_lastModifiedBy = dr.GetString("Last_Modified_By");
			_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
			_postedDate = dr.GetSmartDate("PostedDate", _postedDate.EmptyIsMin);
			_checkStamp = (byte[])dr["CheckStamp"];
			_isReceipt = dr.GetBoolean("IsReceipt");
			_dispatchdocumentId = dr.GetInt32("DispatchDocument_ID");
			_isVoided = dr.GetBoolean("IsVoided");
			_fromLocation = dr.GetString("FromLocation");
			_toLocation = dr.GetString("ToLocation");
			_amount = dr.GetDecimal("Amount");
			_receiptStatus = (InventoryTransferDispatchMaster.eStatus)dr.GetInt32("ReceiptStatus");
			_documentNumber = dr.GetInt32("DocumentNumber");
			_shippingMethodString = dr.GetString("ShippingMethodString");
			_assocDocumentNumber = dr.GetInt32("AssocDocumentNumber");
			// If reading either void column throws, the exception is discarded and the fields not
			// yet read keep their empty defaults; a reason read before a failing memo read is
			// kept.
			try
			{
				_voidReason = dr.GetString("VoidReason");
				_voidMemo = dr.GetString("VoidMemo");
			}
			catch{}
		}
		
		private void FetchChildren(SafeDataReader dr)
		{}

		#endregion

	}

	
	[Serializable()]
	public class DispatchItems : ReadOnlyListBase<DispatchItems, DispatchItem>
	{

		#region Factory Methods
		
		/// <summary>
		/// Private so callers must go through GetDispatchItems, which routes the load through the
		/// data portal.
		/// </summary>
		private DispatchItems()
		{ /* require use of factory methods */ }

		public static DispatchItems GetDispatchItems(int companyid, int locationid, string itemnumber,
			string itemdescription, DateTime datefrom, DateTime dateto, int status)
		{
            // DataPortal.Fetch creates the list and calls the DataPortal_Fetch overload whose
            // parameter type matches this criteria object.
            return (DispatchItems)Csla.DataPortal.Fetch(new FilterCriteria(companyid, locationid, itemnumber, itemdescription, datefrom, dateto, status));
		}


		#endregion


		#region Criteria

		/// <summary>
		/// Serializable so the criteria can cross the data portal; it carries the filter values
		/// unchanged to the stored procedure parameters.
		/// </summary>
		[Serializable()]
		private class FilterCriteria
		{			
			public int CompanyID;
			public int LocationID;
            public string ItemNumber;
            public string ItemDescription;
            public DateTime DateFrom;
            public DateTime DateTo;
            public int Status;


            public FilterCriteria(int companyid, int locationid, string itemnumber, 
                string itemdescription, DateTime datefrom, DateTime dateto, int status)
			{
				CompanyID = companyid;
				LocationID = locationid;
                ItemNumber = itemnumber;
                ItemDescription = itemdescription;
                DateFrom = datefrom;
                DateTo = dateto;
                Status = status;
			}
		}

		#endregion

		#region Data Access

		private void DataPortal_Fetch(FilterCriteria criteria)
		{

			// Events are silenced and read-only mode lifted only for the load, so adding rows
			// neither notifies bound controls one by one nor hits the read-only guard; if
			// ExecuteFetch throws, the two restoring lines below are not reached.
			this.RaiseListChangedEvents = false;
			IsReadOnly = false;
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				ExecuteFetch(cn, criteria);
			}
			IsReadOnly = true;
			this.RaiseListChangedEvents = true;
		}

		private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetInventoryTransferDispatchList";
				// Zero means the command has no timeout.
				cm.CommandTimeout = 0;

				cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
				cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
                cm.Parameters.AddWithValue("@ItemNumber", criteria.ItemNumber);
                cm.Parameters.AddWithValue("@ItemDescription", criteria.ItemDescription);
                cm.Parameters.AddWithValue("@DateFrom", criteria.DateFrom);
                cm.Parameters.AddWithValue("@DateTo", criteria.DateTo);
                cm.Parameters.AddWithValue("@Status", criteria.Status);
                
				// Each row is handed to DispatchItem.GetDispatchItem while the reader sits on it;
				// the reader and command are disposed when the loop ends, and the caller's using
				// block closes the connection.
				using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
				{
					while (dr.Read())
					{
						this.Add(DispatchItem.GetDispatchItem(dr));
					}
				}
			}
		}

		#endregion

	}
}
