/*
 * Runs the DeleteCSPS_LookupTables stored procedure for a company, a customer and a table name
 * through a CSLA command object. The static PerformLookupTableTruncation wraps the three arguments
 * in the nested command, sends it through DataPortal.Execute, and reads the success flag from the
 * command object that comes back.
 */
using System;
using Csla;
using System.Data;
using System.Data.SqlClient;
namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class LookupTableCommands : CommandBase
    {

        public static bool PerformLookupTableTruncation(int companyid, string customercode, string tablename)
        {

            PerformLookupTableTruncationCommand cmd = Csla.DataPortal.Execute<PerformLookupTableTruncationCommand>(new PerformLookupTableTruncationCommand(companyid, customercode, tablename));
            // The flag is read from the returned command rather than the one passed in, because
            // the data portal may hand back a different instance after running it.
            return cmd.PerformLookupTableTruncation;

        }

        [Serializable()]
        internal class PerformLookupTableTruncationCommand : CommandBase
        {

            private bool _PerformCommand;
            private int _companyID;
            private string _customercode;
            private string _tablename;
            internal bool PerformLookupTableTruncation
            {
                get { return _PerformCommand; }
            }

            internal PerformLookupTableTruncationCommand(int companyid, string customercode, string tablename)
            {
                _companyID = companyid;
                _tablename = tablename;
                _customercode = customercode;
            }

            protected override void DataPortal_Execute()
            {

                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.StoredProcedure;
                        // A timeout of zero lets the procedure run as long as it needs instead of
                        // failing after the default 30 seconds.
                        cm.CommandTimeout = 0;
                        cm.CommandText = "DeleteCSPS_LookupTables";
                        cm.Parameters.AddWithValue("@CompanyID", _companyID);
                        cm.Parameters.AddWithValue("@CustomerCode", _customercode);
                        cm.Parameters.AddWithValue("@TableName", _tablename);
                        cm.ExecuteNonQuery();
                        // Set only once ExecuteNonQuery returns without an exception, so the flag
                        // records that the call completed, not how many rows it removed.
                        _PerformCommand = true;

                    }

                }

            }



        }


    }
}
