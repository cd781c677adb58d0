/*
 * Holds one read-only row of unbilled labor amounts for a company, location and category, spread
 * across seven day-range buckets. Only WebUnbilledLaborAgingLines builds it, from the reader's
 * current row. Fetch copies each column once into getter-only fields, so a line never changes
 * after loading.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class WebUnbilledLaborAgingLine : ReadOnlyBase<WebUnbilledLaborAgingLine>
    {
        #region Business Properties and Methods

        private int _companyID;
        public int CompanyID
        {
            get { return _companyID; }
        }

        private string _locationName = string.Empty;
        public string LocationName
        {
            get { return _locationName; }
        }
        /// <summary>
        /// SortOrder is only stored; neither this class nor the list orders lines by it, so callers
        /// sort if they need it.
        /// </summary>
        private int _sortOrder;
        public int SortOrder
        {
            get { return _sortOrder; }
        }
        private string _category = string.Empty;
        public string Category
        {
            get { return _category; }
        }

        /// <summary>
        /// The seven buckets hold decimal amounts for ranges named 1-7 through 36-42 and over 42;
        /// field names use underscores because C# identifiers cannot contain '-' or '&gt;'.
        /// </summary>
        private decimal _days1_7;
        public decimal Days1_7
        {
            get { return _days1_7; }
        }
        private decimal _days8_14;
        public decimal Days8_14
        {
            get { return _days8_14; }
        }
        private decimal _days15_21;
        public decimal Days15_21
        {
            get { return _days15_21; }
        }
        private decimal _days22_28;
        public decimal Days22_28
        {
            get { return _days22_28; }
        }
        private decimal _days29_35;
        public decimal Days29_35
        {
            get { return _days29_35; }
        }
        private decimal _days36_42;
        public decimal Days36_42
        {
            get { return _days36_42; }
        }
        private decimal _daysGT42;
        public decimal DaysGT42
        {
            get { return _daysGT42; }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Internal factory used by the list's read loop while the reader is on a row.
        /// </summary>
        internal static WebUnbilledLaborAgingLine GetWebUnbilledLaborAgingLine(SafeDataReader dr)
        {
            return new WebUnbilledLaborAgingLine(dr);
        }

        private WebUnbilledLaborAgingLine(SafeDataReader dr)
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
        private void FetchObject(SafeDataReader dr)
        {

            // SafeDataReader gives empty strings and zeros for NULL columns; a missing column
            // still throws.
            _companyID = dr.GetInt32("CompanyID");
            _locationName = dr.GetString("LocationName");
            _sortOrder = dr.GetInt32("SortOrder");
            _category = dr.GetString("Category");

            // Column names keep the hyphen and greater-than sign exactly as the result set names
            // them, so they must stay as written.
            _days1_7 = dr.GetDecimal("Days1-7");
            _days8_14 = dr.GetDecimal("Days8-14");
            _days15_21 = dr.GetDecimal("Days15-21");
            _days22_28 = dr.GetDecimal("Days22-28");
            _days29_35 = dr.GetDecimal("Days29-35");
            _days36_42 = dr.GetDecimal("Days36-42");
            _daysGT42 = dr.GetDecimal("Days>42");

        }

        /// <summary>
        /// No child objects; Fetch calls this after FetchObject.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion
    }
}
