/*
 * Runs the parameterless stored procedure UpdateGeneralLedgerAccountsFromBase through the CSLA
 * data portal. The static method executes the nested command and reads the success flag from the
 * command object the portal returns. The flag is set only after the call completes, so a failure
 * comes back as an exception rather than as false.
 */
using System;
using Csla;
using System.Data.SqlClient;
using System.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    internal class UpdateGLFromBase : CommandBase
    {
        internal static bool UpdateGLAccountsFromBase()
        {
            UpdateGLAccountsFromBaseCommand result = DataPortal.Execute<UpdateGLAccountsFromBaseCommand>(new UpdateGLAccountsFromBaseCommand());
            return result.UpdateGLAccountsFromBase;
        }

        [Serializable()]
        internal class UpdateGLAccountsFromBaseCommand : CommandBase
        {
            internal bool _UpdateGLAccountsFromBase = false;
            internal bool UpdateGLAccountsFromBase
            {
                get { return _UpdateGLAccountsFromBase; }
            }

            internal UpdateGLAccountsFromBaseCommand()
            {
            }

            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.StoredProcedure;
                        // A zero timeout lets the procedure run with no time limit.
                        cm.CommandTimeout = 0;
                        cm.CommandText = "UpdateGeneralLedgerAccountsFromBase";

                        cm.ExecuteNonQuery();

                        _UpdateGLAccountsFromBase = true;
                    }
                }
            }
        }
    }
}
