/*
 * A CSLA command that asks the database whether rental invoice creation exists for a company. The
 * caller builds it with a company ID and runs it through the data portal. It calls the
 * ExistsRentalInvoiceCreate stored procedure and reads the answer from an output parameter into
 * Exists.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using System.Xml.Serialization;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class RentalExistsCommand : CommandBase
    {
        private int _companyID;
        public int CompanyID
        {
            get { return _companyID; }

        }
        public bool Exists
        {
            get { return _exists; }
        }
        /// <summary>
        /// Stays false until DataPortal_Execute has run.
        /// </summary>
        private bool _exists = false;
        public RentalExistsCommand(int companyid)
        {
            _companyID = companyid;

        }
        protected override void DataPortal_Execute()
        {
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();

                using (var cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandTimeout = 0;
                    cm.CommandText = "ExistsRentalInvoiceCreate";
                    cm.Parameters.AddWithValue("@CompanyID", _companyID);
                    // Passing a bool lets AddWithValue infer a bit parameter. Once the direction
                    // is set to Output, the value is only read back from the procedure.
                    cm.Parameters.AddWithValue("@Exists", _exists);
                    cm.Parameters["@Exists"].Direction = ParameterDirection.Output;
                    cm.ExecuteNonQuery();
                    // If the procedure leaves @Exists as NULL, the value is DBNull and this cast
                    // throws.
                    _exists = (bool)cm.Parameters["@Exists"].Value;
                }
            }
        }
    }
}
