/*
 * Asks the database, inside one transaction, whether a wholegood is reserved or rented in relation
 * to a document, and keeps the answer on the object. The constructor stores the document id, the
 * wholegood id and a command code. DataPortal_Execute then opens a connection and uses that code
 * to choose one of two stored-procedure calls. It commits on success and rolls back and rethrows
 * on any exception. Each call reads a document number and a date from output parameters into
 * public fields, which callers read after execution.
 */
using System;
using Csla;
using System.Data.SqlClient;
using System.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class RentalWholegoodReservedStatus : CommandBase
    {
        /// <summary>
        /// The command value picks the query: 1 checks reserved status, 2 checks rented status, and
        /// any other value runs neither query.
        /// </summary>
        public RentalWholegoodReservedStatus(int documentid, int wholegoodid, int command)
        {
            _documentid = documentid;
            _wholegoodid = wholegoodid;
            _command = command;
        }

        protected override void DataPortal_Execute()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();

                try
                {

                    // With a code other than 1 or 2, nothing is queried. The transaction still
                    // commits, and the result fields keep their defaults of 0 and
                    // DateTime.MinValue.
                    switch (_command)
                    {
                        case 1: ReservedStatus(tr);
                            break;
                        case 2: RentedStatus(tr);
                            break;
                        default:
                            break;
                    }

                    tr.Commit();

                }
                catch
                {
                    // Any failure, including a conversion error on an output value, undoes the
                    // transaction. The exception then reaches the caller unchanged.
                    tr.Rollback();
                    throw;
                }
            }
        }

        /// <summary>
        /// Fills _rentedDocument and _rentedDate from the two output parameters of the
        /// rented-status procedure. It runs on the caller's transaction, so it must be given the
        /// open transaction from DataPortal_Execute.
        /// </summary>
        void RentedStatus(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;

                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // A CommandTimeout of 0 lets the procedure run with no time limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "ExecuteCheckRentedStatus";

                cm.Parameters.AddWithValue("@DocumentID", _documentid);
                cm.Parameters.AddWithValue("@WholegoodID", _wholegoodid);

                cm.Parameters.AddWithValue("@RentedDocument", _reservedDocument);
                // The value passed to AddWithValue is only an initial value. Direction and DbType
                // are set afterwards so the parameter is read back as an Int32 output.
                cm.Parameters["@RentedDocument"].Direction = ParameterDirection.Output;
                cm.Parameters["@RentedDocument"].DbType = DbType.Int32;

                cm.Parameters.AddWithValue("@RentedDate", _reservedDate);
                cm.Parameters["@RentedDate"].Direction = ParameterDirection.Output;
                cm.Parameters["@RentedDate"].DbType = DbType.DateTime;

                cm.ExecuteNonQuery();

                // If the procedure leaves this output NULL, Convert.ToInt32 throws on DBNull. The
                // catch in DataPortal_Execute then rolls back.
                _rentedDocument = Convert.ToInt32(cm.Parameters["@RentedDocument"].Value);
                _rentedDate = Convert.ToDateTime(cm.Parameters["@RentedDate"].Value);

            }
        }

        /// <summary>
        /// Same pattern as RentedStatus, but it calls the reserved-status procedure and writes
        /// _reservedDocument and _reservedDate.
        /// </summary>
        void ReservedStatus(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;

                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "ExecuteCheckReservedStatus";

                cm.Parameters.AddWithValue("@DocumentID", _documentid);
                cm.Parameters.AddWithValue("@WholegoodID", _wholegoodid);

                cm.Parameters.AddWithValue("@ReservedDocument", _reservedDocument);
                cm.Parameters["@ReservedDocument"].Direction = ParameterDirection.Output;
                cm.Parameters["@ReservedDocument"].DbType = DbType.Int32;

                cm.Parameters.AddWithValue("@ReservedDate", _reservedDate);
                cm.Parameters["@ReservedDate"].Direction = ParameterDirection.Output;
                cm.Parameters["@ReservedDate"].DbType = DbType.DateTime;

                cm.ExecuteNonQuery();

                _reservedDocument = Convert.ToInt32(cm.Parameters["@ReservedDocument"].Value);
                _reservedDate = Convert.ToDateTime(cm.Parameters["@ReservedDate"].Value);
            }
        }

        #region variables

        int _documentid;
        int _wholegoodid;
        int _command;

        /// <summary>
        /// Stays at DateTime.MinValue unless command 1 ran successfully.
        /// </summary>
        public DateTime _reservedDate = DateTime.MinValue;
        public int _reservedDocument;

        /// <summary>
        /// Stays at DateTime.MinValue unless command 2 ran successfully.
        /// </summary>
        public DateTime _rentedDate = DateTime.MinValue;
        public int _rentedDocument;

        #endregion

    }
}
