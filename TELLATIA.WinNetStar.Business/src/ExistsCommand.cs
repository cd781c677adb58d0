/*
 * Asks the ExistsLeaseInvoiceCreate stored procedure a yes-or-no question for one company and
 * keeps the answer in Exists. The constructor fixes the company ID. DataPortal_Execute sends that
 * ID and copies the @Exists output parameter into _exists, so Exists reads false until that call
 * has run.
 */
using System;
using Csla;
using System.Data.SqlClient;
using System.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class ExistsCommand : CommandBase
    {

        #region Property Declarations

        private int _companyID;
        private bool _exists;

        public bool Exists
        {
            get { return _exists; }
        }

        public int CompanyID
        {
            get { return _companyID; }
        }
        #endregion


        public ExistsCommand(int companyid) 
        {
            _companyID = companyid;
        }

        protected override void DataPortal_Execute()
        {
            using (SqlConnection connection = new SqlConnection(Database.WinNetStarAppConnection))
            {
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandTimeout = 0;
                    command.CommandText = "ExistsLeaseInvoiceCreate";

                    command.Parameters.AddWithValue("@CompanyID", _companyID);
                    // Passing the bool makes AddWithValue type the parameter as bit, and the next
                    // line turns it into an output.
                    command.Parameters.AddWithValue("@Exists", _exists);
                    command.Parameters["@Exists"].Direction = ParameterDirection.Output;

                    command.ExecuteNonQuery();

                    // The cast needs the procedure to set @Exists, since a DBNull there throws
                    // InvalidCastException.
                    _exists = (bool)command.Parameters["@Exists"].Value;
                }
            }
            return;
        }



    }
}
