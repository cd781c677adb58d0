/*
 * Loads, through the CSLA data portal, the read-only list of payroll employees for one company and
 * lets a caller look up an employee by party id. GetPayrollEmployeeListItems packs the company id
 * and the template flag into FilterCriteria. The data portal passes the criteria to
 * DataPortal_Fetch, which runs the GetPayrollEmployeeListItems stored procedure and adds one item
 * per returned row. The list is unlocked only while it is being filled.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Read-only list of the payroll employees of one company, with their direct deposit data.
    /// </summary>
    [Serializable()]
    public class PayrollEmployeeListItems : ReadOnlyListBase<PayrollEmployeeListItems, PayrollEmployeeListItem>
    {
        /// <summary>
        /// Returns the first employee with the party id, or null when there is none.
        /// </summary>
        public PayrollEmployeeListItem FindByPartyID(int partyid)
        {
            // A linear search in list order, so when party ids repeat the earliest item wins.
            // Example: for items with PartyID 4, 7 and 7, a search for 7 returns the second item.
            foreach (PayrollEmployeeListItem item in this)
                if (item.PartyID == partyid)
                    return item;
            return null;
        }

        #region Factory Methods

        private PayrollEmployeeListItems()
        { /* Require use of factory methods */ }

        public static PayrollEmployeeListItems GetPayrollEmployeeListItems(int companyid, bool istemplate)
        {
            return DataPortal.Fetch<PayrollEmployeeListItems>(new FilterCriteria(companyid, istemplate));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Serializable so the criteria can cross the data portal. Its type also picks the
        /// DataPortal_Fetch overload that receives it.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int CompanyID;
            public bool IsTemplate;

            public FilterCriteria(int companyid, bool istemplate)
            {
                CompanyID = companyid;
                IsTemplate = istemplate;
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            RaiseListChangedEvents = false;
            // A read-only list rejects Add, so the list is opened here and locked again once the
            // reader is drained.
            IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "GetPayrollEmployeeListItems";
                    cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                    cm.Parameters.AddWithValue("@IsTemplate", criteria.IsTemplate);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                        {
                            Add(PayrollEmployeeListItem.GetPayrollEmployeeListItem(dr));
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
