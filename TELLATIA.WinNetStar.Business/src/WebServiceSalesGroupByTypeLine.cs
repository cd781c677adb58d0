/*
 * Holds one read-only row of sales amounts grouped by location, category, complaint type and
 * service type. Only WebServiceSalesGroupByTypeLines creates it, for the reader's current row.
 * Fetch copies the columns once into getter-only fields, so a line never changes after loading.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class WebServiceSalesGroupByTypeLine : ReadOnlyBase<WebServiceSalesGroupByTypeLine>
    {
        #region Business Properties and Methods

        private string _locationName = string.Empty;
        public string LocationName
        {
            get { return _locationName; }
        }

        private string _category = string.Empty;
        public string Category
        {
            get { return _category; }
        }
        private string _complaintType = string.Empty;
        public string ComplaintType
        {
            get { return _complaintType; }
        }
        private string _serviceType = string.Empty;
        public string ServiceType
        {
            get { return _serviceType; }
        }


        /// <summary>
        /// Count is read as an int while the amounts below are decimals; each getter must match the
        /// column's SQL type or the read throws.
        /// </summary>
        private int _count;
        public int Count
        {
            get { return _count; }
        }

        private decimal _items;
        public decimal Items
        {
            get { return _items; }
        }

        private decimal _labor;
        public decimal Labor
        {
            get { return _labor; }
        }

        private decimal _misc;
        public decimal Misc
        {
            get { return _misc; }
        }

        /// <summary>
        /// Total is read as returned, not summed here from Items, Labor and Misc, so it reflects
        /// whatever the procedure computed.
        /// </summary>
        private decimal _total;
        public decimal Total
        {
            get { return _total; }
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Internal factory used by the list's read loop; the reader must already be on a row.
        /// </summary>
        internal static WebServiceSalesGroupByTypeLine GetWebServiceSalesGroupByTypeLine(SafeDataReader dr)
        {
            return new WebServiceSalesGroupByTypeLine(dr);
        }

        private WebServiceSalesGroupByTypeLine(SafeDataReader dr)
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
        /// SafeDataReader turns NULL strings into empty and NULL numbers into zero, so a group with
        /// missing amounts loads as zeros.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {

            _locationName = dr.GetString("LocationName");
            _category = dr.GetString("Category");
            _complaintType = dr.GetString("ComplaintType");
            _serviceType = dr.GetString("ServiceType");

            _count = dr.GetInt32("Count");
            _items = dr.GetDecimal("Items");
            _labor = dr.GetDecimal("Labor");
            _misc = dr.GetDecimal("Misc");
            _total = dr.GetDecimal("Total");
        }

        /// <summary>
        /// No child objects; called after FetchObject to keep the same load sequence as the other
        /// lines.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion
    }
}
