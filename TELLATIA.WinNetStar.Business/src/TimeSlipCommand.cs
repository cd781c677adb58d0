/*
 * Runs one of five stored-procedure actions on a time slip or repair order, picked by
 * eCommandCriteria. The caller builds the command with an id, a check stamp and the action, then
 * executes it through the CSLA DataPortal. DataPortal_Execute opens a connection and transaction,
 * dispatches on the stored command code, and commits, or rolls back and rethrows on error. Only
 * the repair-order-open check returns data, through the public RepairOrderOpen field of the
 * executed object.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class TimeSlipCommand : Csla.CommandBase
    {
        /// <summary>
        /// The int values are stored in _command and compared in the switch, so they must stay in
        /// step with the case labels.
        /// </summary>
        public enum eCommandCriteria
        {
            UpdateProcessingDate = 1,
            RemoveProcessingDate = 2,
            IsProcessedTimeslip = 3,
            IsProcessedRepairOrder = 4,
            RepairOrderOpen = 5
        }

        private int _command;
        /// <summary>
        /// Starts true and is changed only by CheckRepairOrder. After any other action it still
        /// reads true.
        /// </summary>
        public bool RepairOrderOpen = true;
        private int _timeslipid = 0;
        private DateTime _checkstamp = DateTime.Now;

        public TimeSlipCommand(int timeslipid, System.DateTime checkstamp, eCommandCriteria command)
        {
            _timeslipid = timeslipid;
            _checkstamp = checkstamp;
            _command = (int)command;
        }

        protected override void DataPortal_Execute()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();

                try
                {
                    // There is no default case, so a code outside the enum runs nothing and
                    // commits an empty transaction.
                    switch (_command)
                    {
                        case (int)eCommandCriteria.UpdateProcessingDate:
                            SetProcessing(tr);
                            break;
                        case (int)eCommandCriteria.RemoveProcessingDate:
                            RemoveProcessing(tr);
                            break;
                        case (int)eCommandCriteria.IsProcessedTimeslip:
                            IsProcessed(tr);
                            break;
                        case (int)eCommandCriteria.IsProcessedRepairOrder:
                            IsProcessedRepairOrder(tr);
                            break;
                        case (int)eCommandCriteria.RepairOrderOpen:
                            CheckRepairOrder(tr);
                            break;
                    }
                    tr.Commit();
                }
                catch
                {
                    // Any failure, including one raised by a procedure, undoes the transaction
                    // before the exception reaches the caller.
                    tr.Rollback();
                    throw;
                }
            }
        }

        private void SetProcessing(SqlTransaction tr)
        {
            using(SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "ExecuteSetTimeSlipProcessing";
                // Only the time slip id is sent, and no stamp.
                cm.Parameters.AddWithValue("@TimeSlipID", _timeslipid);
                cm.ExecuteNonQuery();
            }
        }

        private void RemoveProcessing(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "ExecuteRemoveTimeSlipProcessing";
                cm.Parameters.AddWithValue("@TimeSlipID", _timeslipid);
                // The stamp is the value given to the constructor, or the time of construction if
                // the default were kept.
                cm.Parameters.AddWithValue("@CheckStamp", _checkstamp);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// No output or result is read here, so a caller learns of an outcome only if the procedure
        /// raises an error, which rolls back and rethrows.
        /// </summary>
        private void IsProcessed(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "ExecuteTimeSlipIsProcessed";
                cm.Parameters.AddWithValue("@TimeSlipID", _timeslipid);
                cm.ExecuteNonQuery();
            }
        }

        private void IsProcessedRepairOrder(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "ExecuteTimeSlipIsProcessedRepairOrder";
                // The stored time slip id is passed as a document id.
                cm.Parameters.AddWithValue("@DocumentID", _timeslipid);
                cm.ExecuteNonQuery();
            }
        }

        private void CheckRepairOrder(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "ExecuteTimeSlipRepairOrderOpen";
                cm.Parameters.AddWithValue("@DocumentID", _timeslipid);
                cm.Parameters.AddWithValue("@RepairOrderOpen", RepairOrderOpen);
                // The field's current value is only the starting value. The procedure must set the
                // output, because the bool cast on the next read needs a non-null value.
                cm.Parameters["@RepairOrderOpen"].Direction = System.Data.ParameterDirection.Output;
                cm.ExecuteNonQuery();
                RepairOrderOpen = (bool)cm.Parameters["@RepairOrderOpen"].Value;
            }
        }
    }
}
