/*
 * Sets a wholegood's rental status by calling one stored procedure inside a transaction. The call
 * passes the wholegood id, the new status, and the user name and time of the change. Those last
 * two values come from field initializers, so they are fixed when the object is constructed, not
 * when DataPortal_Execute runs. On any exception the transaction is rolled back and the exception
 * is rethrown.
 */
using Csla;
using System;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class RentalWholegoodStatusChange : CommandBase
    {
        public RentalWholegoodStatusChange(int wholegoodid, Wholegood.eRentalStatus status)
        {
            _wholegoodId = wholegoodid;
            _status = status;
        }

        protected override void DataPortal_Execute()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();

                try
                {
                    using (SqlCommand cm = tr.Connection.CreateCommand())
                    {
                        cm.Transaction = tr;

                        cm.CommandType = System.Data.CommandType.StoredProcedure;
                        // A CommandTimeout of 0 removes the time limit on the procedure.
                        cm.CommandTimeout = 0;
                        cm.CommandText = "ExecuteWholegoodStatusChange";

                        cm.Parameters.AddWithValue("@Wholegood_ID", _wholegoodId);
                        cm.Parameters.AddWithValue("@Status", _status);
                        cm.Parameters.AddWithValue("@Last_Modified_By", _lastmodifiedby);
                        cm.Parameters.AddWithValue("@Last_Modified_Date", _lastmodifieddate);

                        cm.ExecuteNonQuery();
                    }

                    tr.Commit();
                }
                catch
                {
                    // Undoes the status change if the procedure fails, so no partial update stays
                    // in the database.
                    tr.Rollback();
                    throw;
                }
            }
        }

        #region variables
        int _wholegoodId;
        Wholegood.eRentalStatus _status;
        /// <summary>
        /// This is the identity name of the current CSLA principal, read during construction.
        /// </summary>
        string _lastmodifiedby = ApplicationContext.User.Identity.Name;
        DateTime _lastmodifieddate = System.DateTime.Now;
        #endregion
    }
}
