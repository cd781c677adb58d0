/*
 * Loads a read-only list of CRMEvent items by running the GetCRMEventDocuments stored procedure
 * with nine filter values. GetCRMEvents packs the filters into a FilterCriteria and hands it to
 * the CSLA data portal, which calls DataPortal_Fetch with it. DataPortal_Fetch opens a connection
 * and a transaction, and ExecuteFetch turns each returned row into a CRMEvent and appends it. The
 * list is unlocked for Add only while this load runs.
 */
using System;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Rules;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business {
    /// <summary>
    /// Marked serializable so the CSLA data portal can move the finished list back to the caller.
    /// </summary>
    [Serializable()]

    public class CRMEvents : ReadOnlyListBase<CRMEvents, CRMEvent> {

        #region " Factories "

        /// <summary>
        /// Private so lists are only created through GetCRMEvents and the data portal.
        /// </summary>
        private CRMEvents() { }

        [Serializable()]
        private class FilterCriteria {
            public int CustomerID = 0;
            public int SalesmanID = 0;
            public int OpportunityID = 0;
            public DateTime Start;
            public DateTime End;
            public string CreatedBy = string.Empty;
            public int AssignedToID = 0;
            public string Status = string.Empty;
            public int DocumentID = 0;
            public FilterCriteria(int customerid, int salesmanid, int opportunityid, DateTime start, DateTime end, string createdby, int assignedtoid, string status, int documentID) {
                CustomerID = customerid;
                SalesmanID = salesmanid;
                OpportunityID = opportunityid;
                Start = start;
                End = end;
                CreatedBy = createdby;
                AssignedToID = assignedtoid;
                Status = status;
                DocumentID = documentID;
            }
        }

        /// <summary>
        /// The arguments are forwarded unchanged, and the stored procedure decides how each one,
        /// including zero IDs or empty strings, narrows the result.
        /// </summary>
        public static CRMEvents GetCRMEvents(int customerid, int salesmanid, int opportunityid, DateTime start, DateTime end, string createdby, int assignedToID, string status, int documentID) {
            return DataPortal.Fetch<CRMEvents>(new FilterCriteria(customerid, salesmanid, opportunityid, start, end, createdby, assignedToID, status, documentID));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// The data portal picks this method because its parameter type matches the criteria
        /// object. List-changed events are suspended and IsReadOnly is lifted so Add works during
        /// the load; both are restored afterwards.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria) {
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection)) {
                cn.Open();
                // The transaction is committed on success. Any exception rolls it back and is
                // rethrown, so the caller gets the error instead of a partly filled list.
                using (var tr = cn.BeginTransaction()) {
                    try {
                        ExecuteFetch(tr, criteria);
                        tr.Commit();
                    } catch {
                        tr.Rollback();
                        throw;
                    }
                }
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlTransaction tr, FilterCriteria criteria) {
            using (SqlCommand command = tr.Connection.CreateCommand()) {
                // SqlClient refuses to execute a command on a connection with a pending local
                // transaction unless the command is enlisted in it.
                command.Transaction = tr;
                command.CommandTimeout = 0; //Must set execution time to infinite (some of the searches may take a long time)
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "GetCRMEventDocuments";

                // The parameter names must match the procedure's. AddWithValue infers the SQL type
                // from the .NET value, so the IDs go as int, the dates as datetime and the strings
                // as nvarchar.
                command.Parameters.AddWithValue("@CustomerID", criteria.CustomerID);
                command.Parameters.AddWithValue("@SalesmanID", criteria.SalesmanID);
                command.Parameters.AddWithValue("@OpportunityID", criteria.OpportunityID);
                command.Parameters.AddWithValue("@EventDateStart", criteria.Start);
                command.Parameters.AddWithValue("@EventDateEnd", criteria.End);
                command.Parameters.AddWithValue("@CreatedBy", criteria.CreatedBy);
                command.Parameters.AddWithValue("@AssignedToID", criteria.AssignedToID);
                command.Parameters.AddWithValue("@Status", criteria.Status);
                command.Parameters.AddWithValue("@DocumentID", criteria.DocumentID);

                // SafeDataReader hands back default values instead of DBNull for null columns, so
                // GetCRMEvent can read fields without null checks. Items are added in the order
                // the rows arrive.
                using (var dr = new SafeDataReader(command.ExecuteReader())) {
                    while (dr.Read()) {
                        // The Fetch method reconstitutes each object
                        // from the database, loading all field values
                        Add(CRMEvent.GetCRMEvent(dr));
                    }
                }
            }
        }
        #endregion
    }
}
