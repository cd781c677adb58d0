/*
 * Invokes the stored procedures WriteGLAccountBalances and SetDocumentReadOnlyStatus through the
 * CSLA data portal. Each static method builds a serializable nested command that carries its
 * arguments, passes it to DataPortal.Execute, and reads a success flag from the command object the
 * portal returns. The flag becomes true only after ExecuteNonQuery returns, so the methods either
 * return true or the failure comes back as an exception from the portal.
 */
using System;
using Csla;
using System.Data.SqlClient;
using System.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    internal class GLAccountBalances : CommandBase
    {
 
        internal static bool WriteGLAccountBalances(Int32 CompanyID, Int32 AccountingPeriod, DateTime DateStart, DateTime DateEnd)
        {
            WriteGLAccountBalancesCommand result = DataPortal.Execute<WriteGLAccountBalancesCommand>(new WriteGLAccountBalancesCommand(CompanyID, AccountingPeriod, DateStart, DateEnd));
            // The flag is read from the returned command, not the one passed in, because the data
            // portal may run the command elsewhere and hand back a deserialized copy with the flag
            // set.
            return result.WriteGLAccountBalances;
        }

        internal static bool SetDocumentReadOnlyStatus(Int32 CompanyID)
        {
            SetDocumentReadOnlyStatusCommand result = DataPortal.Execute<SetDocumentReadOnlyStatusCommand>(new SetDocumentReadOnlyStatusCommand(CompanyID));
            return result.SetDocumentReadOnlyStatus;
        }

        [Serializable()]
        internal class WriteGLAccountBalancesCommand : CommandBase
        {
            /// <summary>
            /// Inputs are copied in by the constructor and travel with the serialized command to
            /// wherever DataPortal_Execute runs.
            /// </summary>
            private Int32 _CompanyID;
            private Int32 _AccountingPeriod;
            private DateTime _DateStart;
            private DateTime _DateEnd;

            /// <summary>
            /// Stays false unless ExecuteNonQuery returns without throwing.
            /// </summary>
            internal bool _WriteGLAccountBalances = false;
            internal bool WriteGLAccountBalances
            {
                get { return _WriteGLAccountBalances; }
            }

            internal WriteGLAccountBalancesCommand(Int32 CompanyID, Int32 AccountingPeriod, DateTime DateStart, DateTime DateEnd)
            {
                _CompanyID = CompanyID;
                _AccountingPeriod = AccountingPeriod;
                _DateStart = DateStart;
                _DateEnd = DateEnd;
            }

            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.StoredProcedure;
                        // A timeout of 0 lets the call run with no time limit, so a long balance
                        // write over a wide date range is not cut off.
                        cm.CommandTimeout = 0;
                        cm.CommandText = "WriteGLAccountBalances";

                        // Parameter names must match the procedure's declared parameters, and the
                        // company parameter is spelled @Company_ID here.
                        cm.Parameters.AddWithValue("@Company_ID", _CompanyID);
                        cm.Parameters.AddWithValue("@AccountingPeriod", _AccountingPeriod);
                        cm.Parameters.AddWithValue("@DateStart", _DateStart);
                        cm.Parameters.AddWithValue("@DateEnd", _DateEnd);
                        cm.ExecuteNonQuery();

                        _WriteGLAccountBalances = true;
                    }
                }
            }
        }

        [Serializable()]
        internal class SetDocumentReadOnlyStatusCommand : CommandBase
        {
            private Int32 _CompanyID;

            internal bool _SetDocumentReadOnlyStatus = false;
            internal bool SetDocumentReadOnlyStatus
            {
                get { return _SetDocumentReadOnlyStatus; }
            }

            internal SetDocumentReadOnlyStatusCommand(Int32 CompanyID)
            {
                _CompanyID = CompanyID;
            }

            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.StoredProcedure;
                        cm.CommandTimeout = 0;
                        cm.CommandText = "SetDocumentReadOnlyStatus";

                        // The company parameter is spelled @CompanyID here, unlike the @Company_ID
                        // used for the balance write, so the two cannot share parameter-building
                        // code unchanged.
                        cm.Parameters.AddWithValue("@CompanyID", _CompanyID);
                        cm.ExecuteNonQuery();

                        _SetDocumentReadOnlyStatus = true;
                    }
                }
            }
        }


    }
}
