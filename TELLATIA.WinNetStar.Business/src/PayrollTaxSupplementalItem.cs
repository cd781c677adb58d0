/*
 * Holds one read-only supplemental amount, built from the reader's current row by the internal
 * factory and matched by the list's Find and FindRange on type, filing status and metric range.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// One supplemental amount of a taxing jurisdiction, valid for the metric range MetricMin to
    /// MetricMax (exemptions, dependents or annual wages, depending on the item type).
    /// </summary>
    [Serializable()]
    public class PayrollTaxSupplementalItem : ReadOnlyBase<PayrollTaxSupplementalItem>
    {
        /// <summary>
        /// Row key; in this class it is read only through GetIdValue as the object's identity.
        /// </summary>
        private int _id;
        private string _itemType = string.Empty;
        private string _filingStatus = string.Empty;
        /// <summary>
        /// Inclusive bounds: FindRange matches when MetricMin &lt;= metric &lt;= MetricMax, so a
        /// range of 0 to 2 matches 0, 1 and 2.
        /// </summary>
        private int _metricMin;
        private int _metricMax;
        private decimal _amount;

        public string ItemType
        {
            get { return _itemType; }
        }

        public string FilingStatus
        {
            get { return _filingStatus; }
        }

        public int MetricMin
        {
            get { return _metricMin; }
        }

        public int MetricMax
        {
            get { return _metricMax; }
        }

        public decimal Amount
        {
            get { return _amount; }
        }

        protected override object GetIdValue()
        {
            return _id;
        }

        internal static PayrollTaxSupplementalItem GetPayrollTaxSupplementalItem(SafeDataReader dr)
        {
            return new PayrollTaxSupplementalItem(dr);
        }

        /// <summary>
        /// Fields are set only here, and the type exposes only getters, so an item never changes
        /// after loading.
        /// </summary>
        private PayrollTaxSupplementalItem(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _itemType = dr.GetString("ItemType");
            _filingStatus = dr.GetString("FilingStatus");
            _metricMin = dr.GetInt32("MetricMin");
            _metricMax = dr.GetInt32("MetricMax");
            _amount = dr.GetDecimal("Amount");
        }
    }
}
