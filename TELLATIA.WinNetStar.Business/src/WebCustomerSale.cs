/*
 * Read-only row of a customer sales report: customer type and name, salesman, document type and
 * date, invoice total, gross profit and time sold. WebCustomerSales creates one instance per row
 * of its stored procedure through GetWebCustomerSale. The factory copies the current reader row
 * into private fields, and the properties only return them.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class WebCustomerSale : Csla.ReadOnlyBase<WebCustomerSale>
    {
        #region Business Methods
        private int _id = 0;
        private string _customerType = string.Empty;
        private string _customerName = string.Empty;
        private string _salesman = string.Empty;
        private string _documentType = string.Empty;
        /// <summary>
        /// Both dates start empty with EmptyIsMin false. When the column is null, the DateTime
        /// properties return DateTime.MaxValue and the String properties return an empty string.
        /// </summary>
        private SmartDate _documentDate = new SmartDate(false);
        private decimal _invoiceTotal = 0;
        private decimal _grossProfit = 0;
        private SmartDate _timeSold = new SmartDate(false);

        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        public string CustomerType
        {
            get { return _customerType; }
        }

        public string CustomerName
        {
            get { return _customerName; }
        }

        public string Salesman
        {
            get { return _salesman; }
        }

        public string DocumentType
        {
            get { return _documentType; }
        }

        public DateTime DocumentDate
        {
            get { return this._documentDate.Date; }
        }

        /// <summary>
        /// Text form of DocumentDate. It is empty, not a maximum date, when no date was stored.
        /// </summary>
        public string DocumentDateString
        {
            get { return this._documentDate.Text; }
        }

        public decimal InvoiceTotal
        {
            get { return _invoiceTotal; }
        }

        public decimal GrossProfit
        {
            get { return _grossProfit; }
        }

        public DateTime TimeSold
        {
            get { return this._timeSold.Date; }
        }

        public string TimeSoldString
        {
            get { return this._timeSold.Text; }
        }

        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion //Business Methods

        #region Factory Methods

        internal static WebCustomerSale GetWebCustomerSale(Csla.Data.SafeDataReader dr)
        {
            return new WebCustomerSale(dr);
        }

        /// <summary>
        /// The constructor is private, so rows are created only by the factory, from a reader
        /// already positioned with Read.
        /// </summary>
        private WebCustomerSale(Csla.Data.SafeDataReader dr)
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
            // SafeDataReader returns empty strings and zeros for null columns, so no string field
            // ends up null.
            this._id = dr.GetInt32("ID");
            this._customerType = dr.GetString("CustomerType");
            this._customerName = dr.GetString("CustomerName");
            
            this._salesman = dr.GetString("Salesman");
            this._documentType = dr.GetString("DocumentType");
            this._documentDate = dr.GetSmartDate("DocumentDate", this._documentDate.EmptyIsMin);
            this._invoiceTotal = dr.GetDecimal("InvoiceTotal");
            this._grossProfit = dr.GetDecimal("GrossProfit");
            // Passing the field's own EmptyIsMin keeps the max-as-empty rule for a null TimeSold.
            this._timeSold = dr.GetSmartDate("TimeSold", this._timeSold.EmptyIsMin);
        }

        private void FetchChildren(Csla.Data.SafeDataReader dr)
        {
        }

        #endregion //Factory Methods

    }

}
