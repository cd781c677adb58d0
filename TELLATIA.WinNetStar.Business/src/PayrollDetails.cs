using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// The items (gross pay items, adjustments, taxes, employer taxes and costs) one payroll run
    /// includes, by section.
    /// </summary>
    [Serializable()]
    public class PayrollDetails : ReadOnlyListBase<PayrollDetails, PayrollDetail>
    {
        /// <summary>
        /// True when the payroll includes the item of the section ("Gross Pay Items",
        /// "Adjustments", "Taxes", "Employer Taxes", "Employer Costs"); an item the payroll does
        /// not list is not included.
        /// </summary>
        public bool ItemIsSelected(string sectionname, int itemid)
        {
            foreach (PayrollDetail item in this)
                if (item.SectionName == sectionname && item.ItemID == itemid)
                    return item.Selected;
            return false;
        }

        #region Factory Methods

        private PayrollDetails()
        { /* require use of factory methods */ }

        public static PayrollDetails GetPayrollDetails(int payrollid)
        {
            return DataPortal.Fetch<PayrollDetails>(new FilterCriteria(payrollid));
        }

        #endregion

        #region Data Access

        [Serializable()]
        private class FilterCriteria
        {
            public int PayrollID;

            public FilterCriteria(int payrollid)
            {
                PayrollID = payrollid;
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
                    cm.CommandText = "GetPayrollDetails";
                    cm.Parameters.AddWithValue("@PayrollID", criteria.PayrollID);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                        {
                            Add(PayrollDetail.GetPayrollDetail(dr));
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
