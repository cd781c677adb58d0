/*
 * Read-only row of a company's lost sales: price book, item number and description, date and
 * quantity of the lost sale, memo, customer, location and reason. WebLostSales builds one per
 * result row through GetWebLostSale. The private constructor copies the columns of the reader's
 * current row into fields, which the properties return unchanged.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class WebLostSale : Csla.ReadOnlyBase<WebLostSale>
    {
        #region Business Methods

        private int _id = 0;
        private int _companyID = 0;
        private string _pricebook = string.Empty;
        private string _itemNumber = string.Empty;
        private string _itemDescription = string.Empty;
        /// <summary>
        /// Starts as an empty SmartDate with EmptyIsMin false. If the LostSaleDate column is null,
        /// LostSaleDate returns DateTime.MaxValue and LostSaleDateString returns an empty string.
        /// </summary>
        private SmartDate _lostSaleDate = new SmartDate(false);
        /// <summary>
        /// Held as a decimal, so fractional quantities such as 2.5 are kept.
        /// </summary>
        private decimal _lostSaleQuantity = 0;
        private string _memo = string.Empty;
        private string _customer = string.Empty;
        private string _location = string.Empty;
        private string _reason = string.Empty;

        /// <summary>
        /// Id is flagged as key and identity for data-bound controls.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        public int CompanyID
        {
            get
            {
                return this._companyID;
            }
        }

        public string Pricebook
        {
            get
            {
                return this._pricebook;
            }
        }

        public string ItemNumber
        {
            get
            {
                return this._itemNumber;
            }
        }

        public string ItemDescription
        {
            get
            {
                return this._itemDescription;
            }
        }

        public DateTime LostSaleDate
        {
            get { return this._lostSaleDate.Date; }
        }

        public string LostSaleDateString
        {
            get { return this._lostSaleDate.Text; }
        }

        public decimal LostSaleQuantity
        {
            get
            {
                return this._lostSaleQuantity;
            }
        }

        public string Memo
        {
            get
            {
                return this._memo;
            }
        }

        public string Customer
        {
            get
            {
                return this._customer;
            }
        }

        public string Location
        {
            get
            {
                return this._location;
            }
        }

        public string Reason
        {
            get
            {
                return this._reason;
            }
        }

        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion //Business Methods

        #region Factory Methods

        /// <summary>
        /// The caller must have advanced the reader with Read. Only the current row is read, and
        /// the reader is not moved.
        /// </summary>
        internal static WebLostSale GetWebLostSale(Csla.Data.SafeDataReader dr)
        {
            return new WebLostSale(dr);
        }

        private WebLostSale(Csla.Data.SafeDataReader dr)
        {
            Fetch(dr);
        }

        private void Fetch(Csla.Data.SafeDataReader dr)
        {// value properties
            FetchObject(dr);
            FetchChildren(dr);
        }

        private void FetchObject(Csla.Data.SafeDataReader dr)
        {
            // value properties
            this._id = dr.GetInt32("ID");
            // SafeDataReader gives empty strings and 0 for null columns, so the text properties
            // never return null.
            this._companyID = dr.GetInt32("CompanyID");
            this._pricebook = dr.GetString("Pricebook");
            this._itemNumber = dr.GetString("ItemNumber");
            this._itemDescription = dr.GetString("ItemDescription");
            // Passes the field's EmptyIsMin, so a null date follows the same max-as-empty rule as
            // the initial value.
            this._lostSaleDate = dr.GetSmartDate("LostSaleDate", this._lostSaleDate.EmptyIsMin);
            this._lostSaleQuantity = dr.GetDecimal("LostSaleQuantity");
            this._memo = dr.GetString("Memo");
            this._customer = dr.GetString("Customer");
            this._location = dr.GetString("Location");
            this._reason = dr.GetString("Reason");
        }

        private void FetchChildren(Csla.Data.SafeDataReader dr)
        {
        }

        #endregion //Factory Methods

    }

}
