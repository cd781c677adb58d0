/*
 * Loads the PTO report as a read-only list of PayrollPTOReportLine rows. The public factory packs
 * company, end date, employee, group code and class code into a FilterCriteria. The CSLA data
 * portal passes that to DataPortal_Fetch, and ExecuteFetch runs the GetPayrollPTOReport stored
 * procedure and adds one line for each result row.
 */
using System;
using Csla;
using System.Data;
using System.Data.SqlClient;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class PayrollPTOReportLines : ReadOnlyListBase<PayrollPTOReportLines, PayrollPTOReportLine>
    {
        #region Factory Methods

        private PayrollPTOReportLines()
        { /* require use of factory methods */ }

        public static PayrollPTOReportLines GetPayrollPTOReportLines(int companyid, DateTime end, int employeeid, int groupcodeid, int classcodeid)
        {
            return DataPortal.Fetch<PayrollPTOReportLines>(new FilterCriteria(companyid, end, employeeid, groupcodeid, classcodeid));
        }

        #endregion

        #region Data Access

        #region DataPortal_Fetch overloads

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List-change events are turned off and the read-only lock is lifted only while
            // loading. This lets Add run and keeps bound controls from seeing one update per row.
            // Both settings are restored after the connection closes.
            this.RaiseListChangedEvents = false;
            this.IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            this.IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        #endregion

        #region ExecuteFetch overloads

        

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetPayrollPTOReport";
                // A timeout of 0 lets the report procedure run with no time limit.
                cm.CommandTimeout = 0;

                // All five values are passed as given; the stored procedure decides how a zero ID
                // filters.
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                cm.Parameters.AddWithValue("@EndDate", criteria.End);
                cm.Parameters.AddWithValue("@EmployeeID", criteria.EmployeeID);
                cm.Parameters.AddWithValue("@GroupCodeID", criteria.GroupCodeID);
                cm.Parameters.AddWithValue("@ClassCodeID", criteria.ClassCodeID);
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each line reads the reader's current row, so this loop's Read is the
                        // only thing that moves through the results.
                        this.Add(PayrollPTOReportLine.GetPayrollPTOReportLine(dr));
                    }
                }
            }
        }

       
        #endregion

        #endregion

        #region Nested Class

        /// <summary>
        /// Serializable so the criteria can cross the data portal.
        /// </summary>
        [Serializable]
        private class FilterCriteria
        {
            public int CompanyID;
            public DateTime End;
            public int EmployeeID;
            public int GroupCodeID;
            public int ClassCodeID;

            public FilterCriteria(int companyid, DateTime end, int employeeid, int groupcodeid,int classcodeid)
            {
                CompanyID = companyid;
                End = end;
                EmployeeID = employeeid;
                GroupCodeID = groupcodeid;
                ClassCodeID = classcodeid;
            }
        }

        #endregion
    }
}
