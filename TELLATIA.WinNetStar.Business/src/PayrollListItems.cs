/*
 * Loads the read-only list of payroll summaries for one company. GetPayrollListItems hands the
 * company id to the data portal. The portal's fetch opens a connection, runs the GetPayrolls
 * procedure and adds one PayrollListItem for each returned row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class PayrollListItems : ReadOnlyListBase<PayrollListItems, PayrollListItem>
    {
        #region Constructor

        private PayrollListItems()
        { /* Require use of factory methods */ }

        #endregion

        #region Factory Methods

        public static PayrollListItems GetPayrollListItems(int companyid)
        {
            return DataPortal.Fetch<PayrollListItems>(new FilterCriteria(companyid));
        }

        #endregion

        #region Data Access

        [Serializable()]
        private class FilterCriteria {
            public int CompanyID;
            
            public FilterCriteria(int companyid) {
                CompanyID = companyid;
                
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List-change events are silenced and the read-only lock is lifted so that Add can run
            // while loading. Both are restored after the connection closes.
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
             IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetPayrolls";
                // A timeout of zero removes the command's time limit, so a slow GetPayrolls call
                // waits instead of failing.
                cm.CommandTimeout = 0;
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                 using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Each row is handed to the item factory while the reader is on it. An empty
                    // result leaves an empty list.
                    while (dr.Read())
                    {
                        this.Add(PayrollListItem.GetPayrollListItem(dr));
                    }
                }
            }
        }

        #endregion
    }
}
