/*
 * Runs the ClearLeaseInvoices stored procedure for one company as a CSLA command object. The
 * constructor fixes the company ID, and DataPortal_Execute opens a connection, passes that ID as
 * @CompanyID and runs the procedure without reading any result back.
 */
using System;
using Csla;
using System.Data.SqlClient;
using System.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class ClearLeaseInvoices : CommandBase
    {

        #region Property Declarations
        private int _companyID;
        public int CompanyID
        {
            get { return _companyID; }
        }
        #endregion

        public ClearLeaseInvoices (int companyid)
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
                    // A timeout of 0 lets ADO.NET wait for the procedure without limit instead of
                    // its default 30 seconds.
                    command.CommandTimeout = 0;
                    command.CommandText = "ClearLeaseInvoices";

                    command.Parameters.AddWithValue("@CompanyID", _companyID);
 
                    command.ExecuteNonQuery();
                }
            }
            return;

        }
    }
}
