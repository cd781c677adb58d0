/*
 * Loads one product's inventory figures for a location from a stored procedure and combines them
 * with monthly sales history to give gross profit, turnover and fill-rate figures.
 * GetProductMetric drives it: DataPortal.Fetch creates the object and runs DataPortal_Fetch, whose
 * FetchObject reads a main row and then an average-inventory value from a second result set. The
 * factory then sets the product detail id and fiscal month, which GenerateAmounts needs.
 * GenerateAmounts sums SalesHistory rows into month, trailing-year and fiscal-to-date totals. The
 * calculated properties only read these fields and make no database calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// ProductMetric (read only object).<br/>
	/// This is a generated <see cref="ProductMetric"/> business object.
	/// </summary>
	[Serializable]
	public class ProductMetric : ReadOnlyBase<ProductMetric>
	{
		#region Member Variables
		private Int32 _productDetailId = 0;
		/// <summary>
		/// Month, 1 to 12, in which the fiscal year begins; GenerateAmounts passes it to a DateTime
		/// constructor, so any other value throws ArgumentOutOfRangeException.
		/// </summary>
		private Int32 _fiscalMonth = 0;
		private Decimal _totalStoreCost = 0;
		private Int32 _databaseId = 0;
		/// <summary>
		/// These six totals start at zero and GenerateAmounts adds into the year and fiscal ones,
		/// so they hold correct sums only after the single call the factory makes.
		/// </summary>
		private Decimal _monthSales = 0;
		private Decimal _fiscalSales = 0;
		private Decimal _yearSales = 0;
		private Decimal _monthCOS = 0;
		private Decimal _fiscalCOS = 0;
		private Decimal _yearCOS = 0;
		private Decimal _avgCost = 0;
		private Decimal _avgInvYear = 0;
		/// <summary>
		/// Starts as an empty date; FetchObject passes its EmptyIsMin setting to GetSmartDate, so a
		/// null column keeps the same empty-date rule, and MonthsNoSale treats empty Text as no
		/// sale.
		/// </summary>
		private SmartDate _lastSaleDate = new SmartDate(false);
		private SmartDate _lastPriceFileDate = new SmartDate(false);
		private SmartDate _lastCountDate = new SmartDate(false);
		private SmartDate _lastReceivedDate = new SmartDate(false);
		private SmartDate _createDate = new SmartDate(false);
		/// <summary>
		/// Month and year figures read by FetchObject; the fill-rate properties combine quantity,
		/// lost sales and back orders.
		/// </summary>
		private Decimal _currentMonthLostSales;
		private Decimal _currentYearLostSales;
		private Decimal _currentMonthBackOrders;
		private Decimal _currentYearBackOrders;
		private Decimal _currentMonthDropShips;
		private Decimal _currentYearDropShips;
		private Decimal _currentMonthQuantity;
		private Decimal _currentYearQuantity;
		#endregion

		#region Properties
		/// <summary>
		/// Share of demand filled this month: (quantity - back orders) / (quantity + lost sales).
		/// Quantity 100, back orders 10 and lost sales 25 give 90 / 125 = 0.72. A zero denominator
		/// returns 1 instead of dividing by zero, and a negative ratio, as when back orders exceed
		/// quantity, returns 0.
		/// </summary>
		public Decimal CurrentMonthFillRate 
		{
			get
			{
				if (this._currentMonthQuantity + _currentMonthLostSales == 0)
					return 1;

				Decimal result = (this._currentMonthQuantity - this._currentMonthBackOrders) / (this._currentMonthQuantity + this._currentMonthLostSales);

				if (result < 0)
					return 0;

				return (this._currentMonthQuantity - this._currentMonthBackOrders) / (this._currentMonthQuantity + this._currentMonthLostSales);
			}
		}
		/// <summary>
		/// Same rule on the year figures: quantity 400, back orders 20 and lost sales 0 give 380 /
		/// 400 = 0.95.
		/// </summary>
		public Decimal CurrentYearFillRate
		{
			get
			{
				if (this._currentYearQuantity + _currentYearLostSales == 0)
					return 1;
				
				Decimal result = (this._currentYearQuantity - this._currentYearBackOrders) / (this._currentYearQuantity + this._currentYearLostSales);

				if (result < 0)
					return 0;

				return (this._currentYearQuantity - this._currentYearBackOrders) / (this._currentYearQuantity + this._currentYearLostSales);
			}
		}

		/// <summary>
		/// Fills the month, year and fiscal sales and cost totals from this product detail's sales
		/// history, so _productDetailId and _fiscalMonth must be set first. The year and fiscal
		/// windows end before the current month, while the month figures come from the current
		/// month's row.
		/// </summary>
		protected void GenerateAmounts(Int32 locationid, Int32 companyid)
		{
			// Midnight on the first of the current month: the row dated this way gives the month
			// totals, and the date closes the fiscal window.
			DateTime trailingStart = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);


			Int32 lastmonth = DateTime.Today.Month;
			Int32 lastyear = DateTime.Today.Year - 1;
			if (lastmonth == 0)
			{
				lastmonth = 12;
				lastyear -= 1;
			}
			// Twelve full months before the current month: in March the window runs from March of
			// the prior year up to, but not including, this March.
			DateTime trailingStartYear = new DateTime(lastyear, lastmonth, 1);
			DateTime trailingEndYear = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
			DateTime fiscalStart;
			// Picks the latest fiscal-year start not after the current month. With fiscal month 7
			// in March it is July of the prior year, and with fiscal month 2 in March it is
			// February of this year. When the fiscal month is the current month, the start equals
			// trailingStart, the fiscal window is empty and the fiscal totals stay 0.
			if (_fiscalMonth == DateTime.Today.Month)
				fiscalStart = new DateTime(DateTime.Today.Year, _fiscalMonth, 1);
			else if (_fiscalMonth >= DateTime.Today.Month)
				fiscalStart = new DateTime(DateTime.Today.Year - 1, _fiscalMonth, 1);
			else
				fiscalStart = new DateTime(DateTime.Today.Year, _fiscalMonth, 1);

			// Every window below starts no more than twelve months before the current month, so
			// this five-year range holds all the rows needed.
			SalesHistory sales = SalesHistory.GetSalesHistoryDetail(this._productDetailId, DateTime.Today.AddYears(-5), DateTime.Today);
			foreach (var item in sales)
			{
				// Only a row dated exactly midnight on the first of the current month matches. Its
				// values are assigned, not added, so with several such rows the last one read
				// wins.
				if (item.SalesDate == trailingStart)
				{
					this._monthSales = item.Sales;
					this._monthCOS = item.Cos;

				}
				if (item.SalesDate >= trailingStartYear & item.SalesDate < trailingEndYear)
				{
					this._yearSales += item.Sales;
					this._yearCOS += item.Cos;
				}
				// Fiscal-to-date runs from fiscalStart up to the start of the current month, so
				// the current month is left out.
				if (item.SalesDate >= fiscalStart & item.SalesDate < trailingStart)
				{
					this._fiscalSales += item.Sales;
					this._fiscalCOS += item.Cos;
				}
			}
		}

		public Decimal ReplacementCost
		{
			get 
			{
				return this._totalStoreCost;
			}
		}

		/// <summary>
		/// Trailing-year cost of sales over average inventory dollars: cost 12000 over inventory
		/// 3000 gives 4. Returns 0 when no average inventory was read.
		/// </summary>
		public Decimal Turnover
		{
			get 
			{
				if (this._avgInvYear == 0)
					return 0;

				return _yearCOS / _avgInvYear;
			}
		}

		public Decimal MonthGrossProfit
		{
			get
			{
				return (this._monthSales - this._monthCOS);
			}
		}
		public Decimal FiscalGrossProfit
		{
			get
			{
				return (this._fiscalSales - this._fiscalCOS);
			}
		}
		public Decimal YearGrossProfit
		{
			get 
			{
				return (this._yearSales - this._yearCOS);
			}
		}

		/// <summary>
		/// Marks DatabaseId as the primary key, but not an identity, for data-bound designers.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, false)]
		public Int32 DatabaseId
		{
			get { return _databaseId; }
		}
		public Decimal MonthSales
		{
			get { return _monthSales; }
		}
		public Decimal FiscalSales
		{
			get { return _fiscalSales; }
		}
		public Decimal YearSales
		{
			get { return _yearSales; }
		}
		public Decimal MonthCOS
		{
			get { return _monthCOS; }
		}
		public Decimal FiscalCOS
		{
			get { return _fiscalCOS; }
		}
		public Decimal YearCOS
		{
			get { return _yearCOS; }
		}
		public Decimal AvgCost
		{
			get { return _avgCost; }
		}
		public Decimal AvgInvYear
		{
			get { return _avgInvYear; }
		}
		/// <summary>
		/// Calendar months from the last sale's month to the current month, ignoring days, and 0
		/// when there is no last sale date. A last sale in October and today in February of the
		/// next year give 1 * 12 - (10 - 2) = 4.
		/// </summary>
		public Int32 MonthsNoSale
		{
			get 
			{
				if (this.LastSaleDateString == string.Empty)
					return 0;
				
				Int32 yearsDiff =  DateTime.Today.Year - this._lastSaleDate.Date.Year;
				Int32 totalMonths = yearsDiff * 12;
				return totalMonths - (this._lastSaleDate.Date.Month - DateTime.Today.Month);
			}
		}
		public DateTime LastSaleDate
		{
			get { return _lastSaleDate.Date; }
		}
		public String LastSaleDateString
		{
			get { return _lastSaleDate.Text; }
		}
		public DateTime LastPriceFileDate
		{
			get { return _lastPriceFileDate.Date; }
		}
		public String LastPriceFileDateString
		{
			get { return _lastPriceFileDate.Text; }
		}
		public DateTime LastCountDate
		{
			get { return _lastCountDate.Date; }
		}
		public String LastCountDateString
		{
			get { return _lastCountDate.Text; }
		}
		public DateTime LastReceivedDate
		{
			get { return _lastReceivedDate.Date; }
		}
		public String LastReceivedDateString
		{
			get { return _lastReceivedDate.Text; }
		}

		public DateTime CreateDate
		{
			get { return _createDate.Date; }
		}
		public String CreateDateString
		{
			get { return _createDate.Text; }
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

		private ProductMetric()
		{ /* require use of factory methods */ }

		/// <summary>
		/// The fetch comes first because the data portal creates the object. The product detail id
		/// and fiscal month are set afterwards because DataPortal_Fetch does not store them and
		/// GenerateAmounts reads them. The store cost is only kept for ReplacementCost.
		/// </summary>
		public static ProductMetric GetProductMetric(Int32 productdetailid, Int32 companyid, Int32 locationid, Int32 fiscalmonth, Decimal totalstorecost)
		{
			ProductMetric result;
			result = DataPortal.Fetch<ProductMetric>(new Criteria(productdetailid, locationid));
			result._productDetailId = productdetailid;
			result._fiscalMonth = fiscalmonth;
			result.GenerateAmounts(locationid, companyid);

			result._totalStoreCost = totalstorecost;
			return result;
		}

		#endregion

		#region  Data Access 

		/// <summary>
		/// Serializable so the data portal can pass it to DataPortal_Fetch, including through a
		/// remote portal.
		/// </summary>
		[Serializable()]
		private class Criteria
		{
			public Int32 ProductDetailID;
			public Int32 LocationID;

			public Criteria(Int32 productdetailid, Int32 locationid)
			{
				this.ProductDetailID = productdetailid;
				this.LocationID = locationid;
			}
		}

		/// <summary>
		/// The CSLA data portal calls this for a Criteria argument; the using block closes the
		/// connection once both result sets are read.
		/// </summary>
		private void DataPortal_Fetch(Criteria criteria)
		{
			using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				this.ExecuteFetch(cn, criteria);
			}
		}

		private void ExecuteFetch(SqlConnection cn, Criteria criteria)
		{
			using (var cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				// Zero means no time limit, so a slow procedure blocks the caller instead of
				// timing out.
				cm.CommandTimeout = 0;
				cm.CommandText = "GetProductMetrics";
				cm.Parameters.AddWithValue("@ProductDetail_ID", criteria.ProductDetailID);
				cm.Parameters.AddWithValue("@Location_ID", criteria.LocationID);
				// SafeDataReader returns default values instead of throwing for null columns.
				using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
				{
					FetchObject(dr);
					FetchChildren(dr);
				}
			}
		}

		private void FetchObject(SafeDataReader dr)
		{
			// Only the first row of the first result set is read; the column names must match the
			// procedure's output.
			dr.Read();
			_databaseId = dr.GetInt32("Database_ID");
			_avgCost = dr.GetDecimal("AvgCost");
			_lastSaleDate = dr.GetSmartDate("LastSaleDate", _lastSaleDate.EmptyIsMin);
			_lastPriceFileDate = dr.GetSmartDate("LastPriceFileDate", _lastPriceFileDate.EmptyIsMin);
			_lastCountDate = dr.GetSmartDate("LastCountDate", _lastCountDate.EmptyIsMin);
			_lastReceivedDate = dr.GetSmartDate("LastReceivedDate", _lastReceivedDate.EmptyIsMin);
			_createDate = dr.GetSmartDate("CreateDate", _createDate.EmptyIsMin);
			_currentMonthQuantity = dr.GetDecimal("CurrentMonthQuantity");
			_currentMonthLostSales = dr.GetDecimal("CurrentMonthLostSales");
			_currentMonthBackOrders = dr.GetDecimal("CurrentMonthBackOrders");
			_currentMonthDropShips = dr.GetDecimal("CurrentMonthDropShips");
			_currentYearQuantity = dr.GetDecimal("CurrentYearQuantity");
			_currentYearLostSales = dr.GetDecimal("CurrentYearLostSales");
			_currentYearBackOrders = dr.GetDecimal("CurrentYearBackOrders");
			_currentYearDropShips = dr.GetDecimal("CurrentYearDropShips");

			// Moves to the second result set; if it has no row, _avgInvYear stays 0 and Turnover
			// returns 0.
			dr.NextResult();
			if (dr.Read())
				_avgInvYear = dr.GetDecimal("Dollars");
		}

		private void FetchChildren(SafeDataReader dr)
		{
		}

		#endregion
	}
}
