/*
 * Read-only snapshot of one parts sales row: location, price book, part, sales and cost figures,
 * quantity, bin trips and a sales date. Instances are built only through the internal
 * GetPartsSalesItem factory. It copies the columns of the reader's current row into private fields
 * in one pass, and the properties expose those values with no setters.
 */
using System;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class PartsSalesItem : ReadOnlyBase<PartsSalesItem>
    {
        #region Business Methods

        private int _id = 0;
        private string _location = string.Empty;
        private string _priceBook = string.Empty;
        private string _priceBookCode = string.Empty;
        private string _partNumber = string.Empty;
        private string _description = string.Empty;
        /// <summary>
        /// EmptyIsMin is false, so an empty date counts as the latest possible date. When Sales
        /// Date is null, SalesDate returns DateTime.MaxValue and SalesDateString returns an empty
        /// string.
        /// </summary>
        private SmartDate _salesDate = new SmartDate(false);
        private decimal _sales = 0;
        private decimal _costOfSales = 0;
        private decimal _grossProfit = 0;
        private decimal _quantitySold = 0;
        private int _binTrips;

        /// <summary>
        /// Marks Id as key and identity for data-bound controls.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        public string Location
        {
            get
            {
                return this._location;
            }
        }

        public string PriceBook
        {
            get { return this._priceBook; }
        }

        public string PriceBookCode
        {
            get { return this._priceBookCode; }
        }

        public string PartNumber
        {
            get { return this._partNumber; }
        }

        public string Description
        {
            get { return this._description; }
        }

        public decimal Sales
        {
            get { return this._sales; }
        }

        public decimal CostOfSales
        {
            get { return this._costOfSales; }
        }

        public decimal GrossProfit
        {
            get { return this._grossProfit; }
        }

        public decimal QuantitySold
        {
            get { return this._quantitySold; }
        }

        public int BinTrips
        {
            get { return this._binTrips; }
        }

        public DateTime SalesDate
        {
            get { return this._salesDate.Date; }
        }

        public string SalesDateString
        {
            get { return this._salesDate.Text; }
        }

        protected override object GetIdValue()
        {
            return _id;
        }

        /// <summary>
        /// Reads only the reader's current row, so the caller must already have advanced the reader
        /// with Read.
        /// </summary>
        internal static PartsSalesItem GetPartsSalesItem(Csla.Data.SafeDataReader dr)
        {
            return new PartsSalesItem(dr);
        }

        private PartsSalesItem(Csla.Data.SafeDataReader dr)
        {
            Fetch(dr);
        }

        private void Fetch(Csla.Data.SafeDataReader dr)
        {
            // value properties
            FetchObject(dr);
            FetchChildren(dr);
        }

        private void FetchObject(Csla.Data.SafeDataReader dr)
        {
            // value properties
            this._id = dr.GetInt32("ID");
            this._location = dr.GetString("Location");
            // These column names contain spaces and must match the result set exactly. A missing
            // column makes the reader throw, while a null value comes back as an empty string or
            // 0.
            this._priceBook = dr.GetString("Price Book");
            this._priceBookCode = dr.GetString("Price Book Code");
            this._partNumber = dr.GetString("Part Number");
            this._description = dr.GetString("Description");
            this._sales = dr.GetDecimal("Sales");
            this._costOfSales = dr.GetDecimal("Cost of Sales");
            this._grossProfit = dr.GetDecimal("Gross Profit");
            this._quantitySold = dr.GetDecimal("Quantity Sold");
            this._binTrips = dr.GetInt32("Bin Trips");
            // A null date column becomes an empty SmartDate that keeps this field's max-as-empty
            // convention.
            this._salesDate = dr.GetSmartDate("Sales Date", this._salesDate.EmptyIsMin);
        }

        private void FetchChildren(Csla.Data.SafeDataReader dr)
        {
        }

        #endregion //Business Methods
    }
}
