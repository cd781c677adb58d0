/*
 * Holds one read-only row of a service document, copied once from the current row of a
 * SafeDataReader. The internal factory calls the private constructor, which runs Fetch to fill
 * every private field from its named column. After that the properties only return those fields,
 * and nothing in the class changes them. The service document id is the value CSLA uses as the
 * item's identity.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// Read-only row of a service document. This class is an item of <see cref="ServiceDocumentLookup"/> collection.
	/// </summary>
	[Serializable()]
	public class ServiceDocumentItem : ReadOnlyBase<ServiceDocumentItem>
	{
		#region Properties

		private int _servicedocumentId = default(Int32);
		/// <summary>
		/// Flags ServicedocumentId to data-binding tools as the primary key and an identity column.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, true)]
		public int ServicedocumentId
		{
			get
			{
				return _servicedocumentId;
			}
		}

		private int _documentId = default(Int32);
		public int DocumentId
		{
			get
			{
				return _documentId;
			}
		}

		private int _locationId = default(Int32);
		public int LocationId
		{
			get
			{
				return _locationId;
			}
		}

		private int _documentType = default(Int32);
		public int DocumentType
		{
			get
			{
				return _documentType;
			}
		}

		private int _documentNumber = default(Int32);
		public int DocumentNumber
		{
			get
			{
				return _documentNumber;
			}
		}

		/// <summary>
		/// Starts empty. The false argument means an empty date is treated as the largest date
		/// rather than the smallest, and Fetch keeps that setting.
		/// </summary>
		private SmartDate _documentDate = new SmartDate(false);
		public DateTime DocumentDate
		{
			get
			{
				return _documentDate.Date;
			}
		}

		public string DocumentDateString
		{
			get
			{
				// Text is the formatted date, or an empty string when the date is empty, so this
				// property shows a missing date as blank.
				return _documentDate.Text;
			}
		}

		private int _completionStatus = default(Int32);
		public int CompletionStatus
		{
			get
			{
				return _completionStatus;
			}
		}

		private int _customerInvoiceStatus = default(Int32);
		public int CustomerInvoiceStatus
		{
			get
			{
				return _customerInvoiceStatus;
			}
		}

		private int _warrantyInvoiceStatus = default(Int32);
		public int WarrantyInvoiceStatus
		{
			get
			{
				return _warrantyInvoiceStatus;
			}
		}

		private int _invoiceNumber = default(Int32);
		public int InvoiceNumber
		{
			get
			{
				return _invoiceNumber;
			}
		}

		private int _customerId = default(Int32);
		public int CustomerId
		{
			get
			{
				return _customerId;
			}
		}

		private string _customerName = string.Empty;
		public string CustomerName
		{
			get
			{
				return _customerName;
			}
		}

		private string _customerPONumber = string.Empty;
		public string CustomerPONumber
		{
			get
			{
				return _customerPONumber;
			}
		}

		private decimal _totalTotal = default(Decimal);
		public decimal TotalTotal
		{
			get
			{
				return _totalTotal;
			}
		}

		#endregion

		#region Factory Methods

		/// <summary>
		/// Internal, so rows are only built by code in this assembly that already has a reader
		/// positioned on a row.
		/// </summary>
		internal static ServiceDocumentItem GetServiceDocumentItem(SafeDataReader dr)
		{
			return new ServiceDocumentItem(dr);
		}

		private ServiceDocumentItem(SafeDataReader dr)
		{
			Fetch(dr);
		}

		#endregion

		#region Data Access

		private void Fetch(SafeDataReader dr)
		{
			// SafeDataReader returns 0 or an empty string for a NULL column, so a NULL status,
			// number or name becomes 0 or empty here. A column name absent from the result set
			// makes the read throw.
			_servicedocumentId = dr.GetInt32("ServiceDocument_ID");
			_documentId = dr.GetInt32("Document_ID");
			_locationId = dr.GetInt32("Location_ID");
			_documentType = dr.GetInt32("DocumentType");
			_documentNumber = dr.GetInt32("DocumentNumber");
			// Passing the current EmptyIsMin keeps the empty-is-largest rule when the column is
			// NULL.
			_documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
			_completionStatus = dr.GetInt32("CompletionStatus");
			_customerInvoiceStatus = dr.GetInt32("CustomerInvoiceStatus");
			_warrantyInvoiceStatus = dr.GetInt32("WarrantyInvoiceStatus");
			_invoiceNumber = dr.GetInt32("InvoiceNumber");
			_customerId = dr.GetInt32("Customer_ID");
			_customerName = dr.GetString("CustomerName");
			_customerPONumber = dr.GetString("CustomerPONumber");
			_totalTotal = dr.GetDecimal("TotalTotal");
		}

		/// <summary>
		/// CSLA uses this value for Equals and GetHashCode, so two items with the same service
		/// document id count as equal.
		/// </summary>
		protected override object GetIdValue()
		{
			return _servicedocumentId;
		}

		#endregion
	}
}
