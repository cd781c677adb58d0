/*
 * Answers whether a receive-temp record exists for a customer order Guid. The static method builds
 * a private nested command, sends it through the CSLA DataPortal, and reads the Exists flag that
 * the stored procedure's output parameter set.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class SSOrderReceiveTempCommand : Csla.CommandBase
    {
        /// <summary>
        /// Carries the order id to DataPortal_Execute and brings back the Exists result on the same
        /// object.
        /// </summary>
        [Serializable()]
        private class SSOrderReceiveTemp : Csla.CommandBase
        {
            public bool Exists = false;
            /// <summary>
            /// The random Guid is always replaced by the constructor argument.
            /// </summary>
            private Guid _customerOrderID = Guid.NewGuid();

            public SSOrderReceiveTemp(Guid customerorderid)
            {
                _customerOrderID = customerorderid;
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
                        cm.CommandText = "ExistsSSOrderReceiveTemp";
                        cm.Parameters.AddWithValue("@CustomerOrderID", _customerOrderID);
                        cm.Parameters.AddWithValue("@Exists", Exists);
                        // Exists goes in only as the starting value. The output direction lets the
                        // procedure set it, and the bool cast then needs a non-null result.
                        cm.Parameters["@Exists"].Direction = ParameterDirection.Output;
                        cm.ExecuteNonQuery();
                        Exists = (bool)cm.Parameters["@Exists"].Value;
                    }
                }
            }
        }

        public static bool SSOrderReceiveTempExists(Guid customerorderid)
        {
            SSOrderReceiveTemp ssetemp = new SSOrderReceiveTemp(customerorderid);
            // The result must be read from the object the portal returns, which is why ssetemp is
            // reassigned before Exists is read.
            ssetemp = Csla.DataPortal.Execute<SSOrderReceiveTemp>(ssetemp);
            return ssetemp.Exists;
        }

    }
}
