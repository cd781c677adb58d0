/*
 * Loads a read-only list of CRMReportLine rows by calling the ReportCRM stored procedure with
 * thirteen filter values. GetCRMReportLines wraps the filters in a FilterCriteria and passes it
 * through the CSLA data portal to DataPortal_Fetch. DataPortal_Fetch opens a connection and hands
 * it to ExecuteFetch, which builds the command, reads every row and appends one CRMReportLine per
 * row. Unlike CRMEvents, the query runs without a transaction.
 */
using System;
using System.Linq;
using Csla;
using Csla.Core;
using Csla.Rules;
using Csla.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business {
    /// <summary>
    /// Serializable so the data portal can return the filled list to the caller.
    /// </summary>
    [Serializable()]
    public class CRMReportLines : Csla.ReadOnlyListBase<CRMReportLines, CRMReportLine> {
        #region " Factories "

        /// <summary>
        /// Private so the only way to get a list is through the factory and the data portal.
        /// </summary>
        private CRMReportLines() { }

        [Serializable()]
        private class FilterCriteria {
            /// <summary>
            /// The DataType string is passed straight to the procedure; nothing here checks its
            /// value.
            /// </summary>
            public string DataType;
            public DateTime DateStart;
            public DateTime DateEnd;
            public int OpportunityID;
            public int CustomerID;
            public int OwnerID;
            public string Name;
            public int CategoryID;
            public int TypeID;
            public int StageID;
            public int LeadSourceID;
            public int CompanyID;
            public int LocationID;

            public FilterCriteria(string datatype, DateTime datestart, DateTime dateend, int opportunityid, int customerid, int ownerid, string name, int categoryid, int typeid, int stageid, int leadsourceid
            , int companyid, int locationid) {
                DataType = datatype;
                DateStart = datestart;
                DateEnd = dateend;
                OpportunityID = opportunityid;
                CustomerID = customerid;
                OwnerID = ownerid;
                Name = name;
                CategoryID = categoryid;
                TypeID = typeid;
                StageID = stageid;
                LeadSourceID = leadsourceid;
                CompanyID = companyid;
                LocationID = locationid;

            }
        }

        /// <summary>
        /// The thirteen arguments map one to one onto FilterCriteria fields in the same order.
        /// Swapping two int arguments compiles but sends the wrong filter.
        /// </summary>
        public static CRMReportLines GetCRMReportLines(string datatype, DateTime datestart, DateTime dateend, int opportunityid, int customerid, int ownerid, string name, int categoryid, int typeid, int stageid, int leadsourceid
            , int companyid, int locationid) {
            return DataPortal.Fetch<CRMReportLines>(new FilterCriteria(datatype, datestart, dateend, opportunityid, customerid, ownerid, name, categoryid, typeid, stageid, leadsourceid
            , companyid, locationid));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Turns off list-changed events and lifts IsReadOnly so ExecuteFetch can call Add, then
        /// restores both once the load finishes.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria) {
            RaiseListChangedEvents = false;
            this.IsReadOnly = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection)) {
                cn.Open();
                // The connection is opened before ExecuteFetch is called because that method
                // expects an open connection. The using block closes it whether the fetch returns
                // or throws.
                ExecuteFetch(cn, criteria);
            }
            // These two lines are reached only if the fetch completes without an exception.
            this.IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Needs an open connection. No transaction is set on the command, so the connection must
        /// not have one pending.
        /// </summary>
        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria) {
            using (SqlCommand command = cn.CreateCommand()) {
                command.CommandTimeout = 0; //Must set execution time to infinite (some of the searches may take a long time)
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "ReportCRM";
                
                // Each name must match a parameter of ReportCRM. The value types are inferred by
                // AddWithValue from the criteria fields.
                command.Parameters.AddWithValue("@DataType", criteria.DataType);
                command.Parameters.AddWithValue("@DateStart", criteria.DateStart);
                command.Parameters.AddWithValue("@DateEnd", criteria.DateEnd);
                command.Parameters.AddWithValue("@OpportunityID", criteria.OpportunityID);
                command.Parameters.AddWithValue("@CustomerID", criteria.CustomerID);
                command.Parameters.AddWithValue("@OwnerID", criteria.OwnerID);
                command.Parameters.AddWithValue("@Name", criteria.Name);
                command.Parameters.AddWithValue("@CategoryID", criteria.CategoryID);
                command.Parameters.AddWithValue("@TypeID", criteria.TypeID);
                command.Parameters.AddWithValue("@StageID", criteria.StageID);
                command.Parameters.AddWithValue("@LeadSourceID", criteria.LeadSourceID);
                command.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                command.Parameters.AddWithValue("@LocationID", criteria.LocationID);

                // SafeDataReader turns null columns into default values, so GetCRMReportLine reads
                // every field directly. One item is added per row, in the row order the procedure
                // returns.
                using (var dr = new SafeDataReader(command.ExecuteReader())) {
                    while (dr.Read()) {
                        // The Fetch method reconstitutes each object
                        // from the database, loading all field values
                        Add(CRMReportLine.GetCRMReportLine(dr));
                    }
                }
            }
        }
        #endregion
    }

}
