using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Supplemental amounts (standard deductions, exemption allowances, limits) of one taxing
    /// jurisdiction for one tax year, keyed by item type, filing status and a metric range.
    /// </summary>
    [Serializable()]
    public class PayrollTaxSupplementalItems : ReadOnlyListBase<PayrollTaxSupplementalItems, PayrollTaxSupplementalItem>
    {
        #region Business Methods

        /// <summary>
        /// Returns the item of the type and filing status whose metric range is exactly
        /// metricmin to metricmax, or null when there is none.
        /// </summary>
        public PayrollTaxSupplementalItem Find(string itemtype, string filingstatus, int metricmin, int metricmax)
        {
            foreach (PayrollTaxSupplementalItem item in this)
                if (item.ItemType == itemtype && item.FilingStatus == filingstatus && item.MetricMin == metricmin && item.MetricMax == metricmax)
                    return item;
            return null;
        }

        /// <summary>
        /// Returns the item of the type and filing status whose metric range holds the value, or
        /// null when there is none.
        /// </summary>
        public PayrollTaxSupplementalItem FindRange(string itemtype, string filingstatus, int metric)
        {
            foreach (PayrollTaxSupplementalItem item in this)
                if (item.ItemType == itemtype && item.FilingStatus == filingstatus && metric >= item.MetricMin && metric <= item.MetricMax)
                    return item;
            return null;
        }

        #endregion

        #region Factory Methods

        private PayrollTaxSupplementalItems()
        { /* require use of factory methods */ }

        public static PayrollTaxSupplementalItems GetPayrollTaxSupplementalItems(int taxingjurisdictionid, int taxyear)
        {
            return DataPortal.Fetch<PayrollTaxSupplementalItems>(new FilterCriteria(taxingjurisdictionid, taxyear));
        }

        #endregion

        #region Data Access

        [Serializable()]
        private class FilterCriteria
        {
            public int TaxingJurisdictionID;
            public int TaxYear;

            public FilterCriteria(int taxingjurisdictionid, int taxyear)
            {
                TaxingJurisdictionID = taxingjurisdictionid;
                TaxYear = taxyear;
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "GetPayrollTaxSupplementalItems";
                    cm.Parameters.AddWithValue("@TaxingJurisdictionID", criteria.TaxingJurisdictionID);
                    cm.Parameters.AddWithValue("@TaxYear", criteria.TaxYear);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                        {
                            Add(PayrollTaxSupplementalItem.GetPayrollTaxSupplementalItem(dr));
                        }
                    }
                }
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
