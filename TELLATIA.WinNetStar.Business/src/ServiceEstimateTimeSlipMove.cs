/*
 * Moves the time slips for one complaint number from an old document to a new one, through the
 * ExecuteMoveTimeSlipsFromEstimate procedure. The static entry point builds the command with code
 * 1 and runs it through the CSLA DataPortal. DataPortal_Execute runs it inside a single
 * transaction that is committed on success or rolled back and rethrown on any error.
 */
using System;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class ServiceEstimateTimeSlipMove : Csla.CommandBase
    {
        /// <summary>
        /// Only code 1 is handled. Any other value runs nothing and commits an empty transaction.
        /// </summary>
        private int _command;

        private int _documentId;
        private int _olddocumentId;
        private int _complaintnumber;

        public static void MoveServiceEstimateTimeSlips(int olddocumentid, int documentid, int complaintnumber)
        {
            // Argument order matters: the caller gives the old document first, then the new one.
            // The constructor takes the command code before both.
            Csla.DataPortal.Execute(new ServiceEstimateTimeSlipMove(1, olddocumentid, documentid, complaintnumber));
        }

        private ServiceEstimateTimeSlipMove(int command, int olddocumentid, int documentid, int complaintnumber)
        {
            _command = command;
            _documentId = documentid;
            _olddocumentId = olddocumentid;
            _complaintnumber = complaintnumber;
        }

        protected override void DataPortal_Execute()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Rollback happens on any exception, and the error is then rethrown to the caller.
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    switch (_command)
                    {
                        case 1:
                            {
                                UpdateTimeslips(tr);
                            }
                            break;
                    }
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    throw;
                }
            }
        }

        private void UpdateTimeslips(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandTimeout = 0;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "ExecuteMoveTimeSlipsFromEstimate";
                // @DocumentID receives the target document and @OldDocumentID the source document.
                cm.Parameters.AddWithValue("@DocumentID", _documentId);
                cm.Parameters.AddWithValue("@OldDocumentID", _olddocumentId);
                cm.Parameters.AddWithValue("@ComplaintNumber", _complaintnumber);
                cm.ExecuteNonQuery();
            }
        }
    }
}
