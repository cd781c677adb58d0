/*
 * Loads a read-only list of Opportunity objects for a company, filtered by opportunity id, name,
 * customer, owner, category, type, stage, lead source and a date range. GetOpportunities packs the
 * filters into a FilterCriteria and sends it through the CSLA data portal to DataPortal_Fetch.
 * DataPortal_Fetch opens a connection and a transaction, then has ExecuteFetch run
 * GetOpportunitiesByCompanyID. ExecuteFetch adds one Opportunity per result row. The fetch commits
 * on success and rolls back and rethrows on failure.
 */
using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;
using System.Data;
namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class Opportunities : ReadOnlyListBase<Opportunities, Opportunity>
    {
        #region Criteria

        /// <summary>
        /// Serializable so it can be passed through the CSLA data portal. Each value is handed
        /// unchanged to the matching stored procedure parameter.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int CompanyID;
            public int OpportunityID;
            public int CustomerID;
            public int OwnerID;
            public string OpportunityName;
            public int CategoryID;
            public int TypeID;
            public int StageID;
            public int LeadSourceID;
            public DateTime DateStart;
            public DateTime DateEnd;
            public FilterCriteria(int companyid, int opportunityid, int customerid, int ownerid,
              string opportunityname, int categoryid, int typeid, int stageid, int leadsourceid, DateTime start, DateTime end)
            {
                this.CompanyID = companyid;
                this.OpportunityID = opportunityid;
                this.CustomerID = customerid;
                this.OwnerID = ownerid;
                this.OpportunityName = opportunityname;
                this.CategoryID = categoryid;
                this.TypeID = typeid;
                this.StageID = stageid;
                this.LeadSourceID = leadsourceid;
                this.DateStart = start;
                this.DateEnd = end;
            }
        }
        #endregion

        #region Factory Methods
        /// <summary>
        /// Private, so the only way to get a list is through GetOpportunities.
        /// </summary>
        private Opportunities() { }

        public static Opportunities GetOpportunities(int companyid, int opportunityid, int customerid, int ownerid,
          string opportunityname, int categoryid, int typeid, int stageid, int leadsourceid, DateTime start, DateTime end)
        {
            return DataPortal.Fetch<Opportunities>(new FilterCriteria(companyid, opportunityid, customerid, ownerid, opportunityname, categoryid, typeid,
            stageid, leadsourceid, start, end));
        }
        #endregion
        #region Data Access

        /// <summary>
        /// IsReadOnly is lowered so Add works while rows load, and list-changed events are paused
        /// so bound controls are not notified once per row.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;

            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // The using block disposes the transaction after the commit, or after the rollback
                // and rethrow.
                using (SqlTransaction tr = cn.BeginTransaction())
                {
                    try
                    {
                        ExecuteFetch(tr, criteria);
                        tr.Commit();
                    }
                    catch
                    {
                        tr.Rollback();
                        throw;
                    }
                }
            }

            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlTransaction tr, FilterCriteria criteria)
        {
            using (var cmd = tr.Connection.CreateCommand())
            {
                // The command joins the open transaction; SqlClient refuses a command on a
                // connection that has a pending transaction unless it is enlisted.
                cmd.Transaction = tr;
                // A timeout of 0 lets the procedure run with no time limit.
                cmd.CommandTimeout = 0;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "GetOpportunitiesByCompanyID";
                cmd.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                cmd.Parameters.AddWithValue("@OpportunityID", criteria.OpportunityID);
                // The name is passed without changes, unlike the customer name in the report
                // criteria, so any wildcard handling is left to the procedure.
                cmd.Parameters.AddWithValue("@OpportunityName", criteria.OpportunityName);
                cmd.Parameters.AddWithValue("@CustomerID", criteria.CustomerID);
                cmd.Parameters.AddWithValue("@OwnerID", criteria.OwnerID);
                cmd.Parameters.AddWithValue("@CategoryID", criteria.CategoryID);
                cmd.Parameters.AddWithValue("@TypeID", criteria.TypeID);
                cmd.Parameters.AddWithValue("@StageID", criteria.StageID);
                cmd.Parameters.AddWithValue("@LeadSourceID", criteria.LeadSourceID);
                cmd.Parameters.AddWithValue("@DateStart", criteria.DateStart);
                cmd.Parameters.AddWithValue("@DateEnd", criteria.DateEnd);
                using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each row is handed to Opportunity.GetOpportunity while the reader is
                        // positioned on it.
                        this.Add(Opportunity.GetOpportunity(dr));
                    }
                }
            }
        }

        #endregion
    }
}
