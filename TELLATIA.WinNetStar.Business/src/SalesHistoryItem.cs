/*
 * One read-only row of monthly sales history, built from the reader's current row while
 * SalesHistory loops over its results. The internal factory calls the private constructor, which
 * copies every column into a field. Properties return these fields or derive gross profit, margin
 * and per-bin-trip averages from them. The COS column is negated on load, and ProductMetric sums
 * the negated values.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Another = Csla.Validation;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// SalesHistoryItem (read only object).<br/>
	/// This is a generated <see cref="SalesHistoryItem"/> business object.
	/// </summary>
	/// <remarks>
	/// This class is an item of <see cref="SalesHistory"/> collection.
	/// </remarks>
	[Serializable]
	public class SalesHistoryItem : ReadOnlyBase<SalesHistoryItem>
	{
		#region Member Variables
		private Int32 _databaseId = 0;
		private Int32 _locationId = 0;
		private Int32 _productdetailId = 0;
		private Decimal _sales = 0;
		private Decimal _cos = 0;
		private Decimal _quantity = 0;
		private Int32 _binTrips = 0;
		private Decimal _averageCost = 0;
		/// <summary>
		/// FetchObject passes this default's EmptyIsMin setting to GetSmartDate, so a null
		/// SalesDate follows the same empty-date rule.
		/// </summary>
		private SmartDate _salesDate = new SmartDate(DateTime.Today);
		private Boolean _isClosed = false;
		private String _location = string.Empty;
		private String _partNumber = string.Empty;
		private Decimal _ignoredQuantity;
		private Decimal _ignoredSales;
		private Decimal _ignoredCOS;
		private Int32 _ignoredBinTrips;
		private Decimal _lostSales;
		private Decimal _backOrders;
		private Decimal _dropShips;
		private Decimal _internalQuantity;
		#endregion

		#region Properties
		/// <summary>
		/// Unpadded month, a slash and the year, so month 3 gives text that starts with 3/.
		/// </summary>
		public String MonthYear
		{
			get { return this._salesDate.Date.Month.ToString() + "/" + this._salesDate.Date.Year.ToString(); }
		}

		public String Location
		{
			get { return this._location; }
		}
		public String PartNumber
		{
			get { return this._partNumber; }
		}
		/// <summary>
		/// Sales minus the negated COS: a COS column of -60 is stored as 60, so sales of 100 give
		/// 40.
		/// </summary>
		public Decimal GrossProfit
		{
			get 
			{
				return this._sales - this._cos;
			}
		}
		/// <summary>
		/// Gross profit as a fraction of sales, 40 / 100 = 0.4 in the example above; returns 0 when
		/// there are no sales, avoiding division by zero.
		/// </summary>
		public Decimal Margin
		{
			get 
			{
				if (this.Sales == 0)
					return 0;
				
				return this.GrossProfit / this.Sales;
			}
		}
		/// <summary>
		/// Sales per bin trip, so 100 over 4 trips gives 25; returns 0 when there were no trips.
		/// </summary>
		public Decimal AvgSalePerTrip
		{
			get 
			{
				if (this.BinTrips == 0)
					return 0;

				return this.Sales / this.BinTrips;
			}
		}
		/// <summary>
		/// Quantity per bin trip by the same rule, again 0 without trips.
		/// </summary>
		public Decimal AvgQtyPerTrip
		{
			get
			{
				if (this.BinTrips == 0)
					return 0;

				return this.Quantity / this.BinTrips;
			}
		}

		/// <summary>
		/// Marks DatabaseId as primary key and identity for data-bound designers.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, true)]
		public Int32 DatabaseId
		{
			get { return _databaseId; }
		}
		public Int32 LocationId
		{
			get { return _locationId; }
		}
		public Int32 ProductdetailId
		{
			get { return _productdetailId; }
		}
		public Decimal Sales
		{
			get { return _sales; }
		}
		public Decimal Cos
		{
			get { return _cos; }
		}
		public Decimal Quantity
		{
			get { return _quantity; }
		}
		public Int32 BinTrips
		{
			get { return _binTrips; }
		}
		public Decimal AverageCost
		{
			get { return _averageCost; }
		}
		public DateTime SalesDate
		{
			get { return _salesDate.Date; }
		}
		public String SalesDateString
		{
			get { return _salesDate.Text; }
		}
		public bool IsClosed
		{
			get { return _isClosed; }
		}
		public Decimal IgnoredSales
		{
			get { return this._ignoredSales; }
		}
		public Decimal IgnoredCOS
		{
			get { return this._ignoredCOS; }
		}
		public Decimal IgnoredQuantity
		{
			get { return this._ignoredQuantity; }
		}
		public Int32 IgnoredBinTrips
		{
			get { return this._ignoredBinTrips; }
		}
		public Decimal LostSales
		{
			get { return this._lostSales; }
		}
		public Decimal BackOrders
		{
			get { return this._backOrders; }
		}
		public Decimal DropShips
		{
			get { return this._dropShips; }
		}
		public Decimal InternalQuantity
		{
			get { return this._internalQuantity; }
		}
		#endregion

		#region Business Methods

		/// <summary>
		/// Returns a Key value for this object.
		/// </summary>
		protected override object GetIdValue()
		{
			return _databaseId;
		}

		#endregion

		#region Factory Methods

		/// <summary>
		/// Reads the reader's current row without advancing it; the caller's loop moves the reader.
		/// </summary>
		internal static SalesHistoryItem GetSalesHistoryItem(SafeDataReader dr)
		{
			return new SalesHistoryItem(dr);
		}

		private SalesHistoryItem(SafeDataReader dr)
		{
			Fetch(dr);
		}

		#endregion

		#region  Data Access 

		private void Fetch(SafeDataReader dr)
		{
			FetchObject(dr);
			FetchChildren(dr);
		}

		private void FetchObject(SafeDataReader dr)
		{
			// These column names must match the output of both sales history procedures.
			_databaseId = dr.GetInt32("Database_ID");
			_locationId = dr.GetInt32("Location_ID");
			_productdetailId = dr.GetInt32("ProductDetail_ID");
			_sales = dr.GetDecimal("Sales");
			// The sign of the COS column is flipped here, and every later use of Cos and
			// GrossProfit sees the flipped value.
			_cos = -1 * dr.GetDecimal("COS");
			_quantity = dr.GetDecimal("Quantity");
			_binTrips = dr.GetInt32("BinTrips");
			_averageCost = dr.GetDecimal("AverageCost");
			_salesDate = dr.GetSmartDate("SalesDate", _salesDate.EmptyIsMin);
			_isClosed = dr.GetBoolean("IsClosed");
			_location = dr.GetString("Location");
			_partNumber = dr.GetString("PartNumber");
			_ignoredSales = dr.GetDecimal("IgnoredSales");
			_ignoredCOS = dr.GetDecimal("IgnoredCOS");
			_ignoredQuantity = dr.GetDecimal("IgnoredQuantity");
			_ignoredBinTrips = dr.GetInt32("IgnoredBinTrips");
			_lostSales = dr.GetDecimal("LostSales");
			_backOrders = dr.GetDecimal("BackOrders");
			_dropShips = dr.GetDecimal("DropShips");
			_internalQuantity = dr.GetDecimal("InternalQuantity");
		}

		private void FetchChildren(SafeDataReader dr)
		{
		}

		#endregion
	}
}
