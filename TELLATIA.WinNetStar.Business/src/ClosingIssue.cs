/*
 * Holds one row of the closing-issues result: an error text, the location, item, quantities,
 * vendor and price book it concerns, plus cost figures when the result has them. The fields are
 * set once from a SafeDataReader when ClosingIssues loads its rows through GetClosingIssue. After
 * that only getters expose them, so the object cannot be changed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Validation;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class ClosingIssue : ReadOnlyBase<ClosingIssue>
    {
        #region Business Properties and Methods

        private decimal _quantity = 0;
        private decimal _dropShipQty = 0;
        private decimal _qtyReceived = 0;

        private string _errorState = string.Empty;
        private string _locationName = string.Empty;
        private string _itemNumber = string.Empty;
        private string _itemDesc = string.Empty;
        private string _oemVendor = string.Empty;
        private string _priceBook = string.Empty;
        private decimal _avgCost = 0;
        private decimal _dollarValue = 0;

        public decimal AvgCost
        {
            get { return _avgCost; }
        }

        public decimal DollarValue
        {
            get { return _dollarValue; }
        }

        public string ErrorState
        {
            get { return _errorState; }
        }

        public string LocationName
        {
            get { return _locationName; }
        }

        public string ItemNumber
        {
            get { return _itemNumber; }
        }

        public string ItemDesc
        {
            get { return _itemDesc; }
        }

        public decimal Quantity
        {
            get { return _quantity; }
        }

        public decimal DropShipQty
        {
            get { return _dropShipQty; }
        }

        public decimal QtyReceived
        {
            get { return _qtyReceived; }
        }

        public string OEMVendor
        {
            get { return _oemVendor; }
        }

        public string PriceBook
        {
            get { return _priceBook; }
        }

        /// <summary>
        /// Returns 0 for every instance, so this identity does not tell one issue from another.
        /// </summary>
        protected override object GetIdValue()
        {
            return 0;
        }
        #endregion

        #region Factory Methods

        internal static ClosingIssue GetClosingIssue(SafeDataReader dr)
        {
            return new ClosingIssue(dr);
        }

        private ClosingIssue(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // Column names differ from field names in places, such as Location_Name and Pricebook.
            // SafeDataReader turns NULL columns into empty strings and zeros, so no field holds
            // null.
            _errorState = dr.GetString("ErrorState");
            _locationName = dr.GetString("Location_Name");
            _itemNumber = dr.GetString("ItemNumber");
            _itemDesc = dr.GetString("ItemDesc");
            _quantity = dr.GetDecimal("Quantity");
            _dropShipQty = dr.GetDecimal("DropShipQty");
            _qtyReceived = dr.GetDecimal("QtyReceived");
            _oemVendor = dr.GetString("OEMVendor");
            _priceBook = dr.GetString("Pricebook");

            // If either read throws, for example because the column is absent, the exception is
            // discarded. Both fields then stay 0, or only AvgCost is set if the DollarValue read
            // is the one that failed.
            try
            {
                _avgCost = dr.GetDecimal("AvgCost");
                _dollarValue = dr.GetDecimal("DollarValue");
            }
            catch
            {
            }
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion
    }
}
