/*
 * Holds one row of a payroll run's item list as an immutable object. The factory fills the section
 * name, item id and Selected flag once from the reader's current row, and nothing changes them
 * afterwards.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// One item of a payroll run and whether the run includes it.
    /// </summary>
    [Serializable()]
    public class PayrollDetail : ReadOnlyBase<PayrollDetail>
    {
        private int _id;
        private string _sectionName = string.Empty;
        private int _itemID;
        private bool _selected;

        public string SectionName
        {
            get { return _sectionName; }
        }

        public int ItemID
        {
            get { return _itemID; }
        }

        public bool Selected
        {
            get { return _selected; }
        }

        /// <summary>
        /// The row ID has no public property, but it is the identity the base class compares these
        /// objects by.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        internal static PayrollDetail GetPayrollDetail(SafeDataReader dr)
        {
            return new PayrollDetail(dr);
        }

        private PayrollDetail(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _sectionName = dr.GetString("SectionName");
            _itemID = dr.GetInt32("ItemID");
            _selected = dr.GetBoolean("Selected");
        }
    }
}
