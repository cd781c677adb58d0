/*
 * Holds one invoice row as a read-only object. The internal factory takes a SafeDataReader that
 * the caller has already moved onto a row, and the private constructor hands it to Fetch. Fetch
 * copies each column into a field that only getters expose. Nothing changes after construction.
 * The reader is neither advanced nor closed here, so the caller keeps control of the row loop.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// Read-only row of a rental invoice. This class is an item of <see cref="RentalInvoiceLookup"/> collection.
	/// </summary>
	[Serializable()]
	public class RentalInvoiceItem : ReadOnlyBase<RentalInvoiceItem>
	{
		#region Properties

		private int _rentalinvoicedocumentId = default(Int32);
		/// <summary>
		/// Marks this as the key and identity column for data-bound components, and GetIdValue
		/// returns the same value to the base class.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, true)]
		public int RentalinvoicedocumentId
		{
			get
			{
				return _rentalinvoicedocumentId;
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

		private int _contractId = default(Int32);
		public int ContractId
		{
			get
			{
				return _contractId;
			}
		}

		private int _contractNumber = default(Int32);
		public int ContractNumber
		{
			get
			{
				return _contractNumber;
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

		private int _invoiceStatus = default(Int32);
		public int InvoiceStatus
		{
			get
			{
				return _invoiceStatus;
			}
		}


		/// <summary>
		/// Constructed with false so that an empty date stands for the maximum date rather than the
		/// minimum. Fetch passes this setting on, so a NULL InvoiceDate column gives
		/// DateTime.MaxValue from InvoiceDate and an empty string from InvoiceDateString.
		/// </summary>
		private SmartDate _invoiceDate = new SmartDate(false);
		public DateTime InvoiceDate
		{
			get
			{
				return _invoiceDate.Date;
			}
		}

		public string InvoiceDateString
		{
			get
			{
				return _invoiceDate.Text;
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

		private decimal _totalTotal = default(Decimal);
		public decimal TotalTotal
		{
			get
			{
				return _totalTotal;
			}
		}

		private decimal _balance = default(Decimal);
		public decimal Balance
		{
			get
			{
				return _balance;
			}
		}

		#endregion

		#region Factory Methods

		internal static RentalInvoiceItem GetRentalInvoiceItem(SafeDataReader dr)
		{
			return new RentalInvoiceItem(dr);
		}

		private RentalInvoiceItem(SafeDataReader dr)
		{
			Fetch(dr);
		}

		#endregion

		#region Data Access

		private void Fetch(SafeDataReader dr)
		{
			// SafeDataReader turns a NULL column into 0 or an empty string, so a missing customer,
			// contract or total reads as 0 instead of throwing.
			_rentalinvoicedocumentId = dr.GetInt32("RentalInvoiceDocument_ID");
			_documentId = dr.GetInt32("Document_ID");
			_locationId = dr.GetInt32("Location_ID");
			_contractId = dr.GetInt32("Contract_ID");
			_contractNumber = dr.GetInt32("ContractNumber");
			_invoiceNumber = dr.GetInt32("InvoiceNumber");
			_invoiceStatus = dr.GetInt32("InvoiceStatus");
			_invoiceDate = dr.GetSmartDate("InvoiceDate", _invoiceDate.EmptyIsMin);
			_customerId = dr.GetInt32("Customer_ID");
			_customerName = dr.GetString("CustomerName");
			_totalTotal = dr.GetDecimal("TotalTotal");
			_balance = dr.GetDecimal("Balance");
		}

		protected override object GetIdValue()
		{
			return _rentalinvoicedocumentId;
		}

		#endregion
	}
}
