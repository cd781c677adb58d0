/*
 * Loads a read-only list of payroll detail report lines from the GetPayrollDetailReport stored
 * procedure. The static factory packs its ten filter arguments into a FilterCriteria object and
 * hands it to the CSLA data portal, which calls DataPortal_Fetch. That method opens a connection
 * and unlocks the list, then lets ExecuteFetch run the procedure and add one line per returned
 * row. Callers get the list locked again, with change events back on.
 */
using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;
using System.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class PayrollDetailReportLines : Csla.ReadOnlyListBase<PayrollDetailReportLines, PayrollDetailReportLine>
    {
        private PayrollDetailReportLines()
        { /* require use of factory methods */ }

        #region Factory Methods
        /// <summary>
        /// Each argument reaches the procedure unchanged: no validation or defaulting happens here.
        /// </summary>
        public static PayrollDetailReportLines GetPayrollDetailReportLines(int companyid, string datefilter, DateTime startdate, DateTime enddate, string entity, string section, string description, int employeeid, int groupcodeid, int classcodeid)
        {
            return Csla.DataPortal.Fetch<PayrollDetailReportLines>(new FilterCriteria(companyid, datefilter, startdate, enddate, entity, section, description, employeeid, groupcodeid, classcodeid));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Marked serializable so the data portal can carry the criteria to wherever the fetch
        /// runs.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int CompanyID;
            public string DateFilter;
            public DateTime StartDate;
            public DateTime EndDate;
            public string Entity;
            public string Section;
            public string Description;
            public int EmployeeID;
            public int GroupCodeID;
            public int ClassCodeID;
            public FilterCriteria(int companyid, string datefilter, DateTime startdate, DateTime enddate, string entity, string section, string description, int employeeid, int groupcodeid, int classcodeid)
            {
                CompanyID = companyid;
                DateFilter = datefilter;
                StartDate = startdate;
                EndDate = enddate;
                Entity = entity;
                Section = section;
                Description = description;
                EmployeeID = employeeid;
                GroupCodeID = groupcodeid;
                ClassCodeID = classcodeid;
            }
        }

        /// <summary>
        /// The data portal picks this overload because its parameter type matches the criteria
        /// object. Change events are switched off and the lock is lifted so that Add can fill the
        /// list without notifying bound views for each row. Both are restored after the connection
        /// is disposed.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;

            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cmd = cn.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                // Zero removes the client-side time limit, so a long-running report is never cut
                // off by the command.
                cmd.CommandTimeout = 0;
                cmd.CommandText = "GetPayrollDetailReport";

                cmd.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                cmd.Parameters.AddWithValue("@DateFilter", criteria.DateFilter);
                cmd.Parameters.AddWithValue("@StartDate", criteria.StartDate);
                cmd.Parameters.AddWithValue("@EndDate", criteria.EndDate);
                cmd.Parameters.AddWithValue("@Entity", criteria.Entity);
                cmd.Parameters.AddWithValue("@Section", criteria.Section);
                cmd.Parameters.AddWithValue("@Description", criteria.Description);
                cmd.Parameters.AddWithValue("@EmployeeID", criteria.EmployeeID);
                cmd.Parameters.AddWithValue("@GroupCodeID", criteria.GroupCodeID);
                cmd.Parameters.AddWithValue("@ClassCodeID", criteria.ClassCodeID);

                // CSLA's SafeDataReader turns database nulls into default values before
                // PayrollDetailReportLine reads them. Rows are added in the order the procedure
                // returns them, and an empty result leaves the list empty.
                using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    while (dr.Read())
                        Add(PayrollDetailReportLine.GetPayrollDetailReportLine(dr));
                }
            }
        }
        #endregion
    }
}
