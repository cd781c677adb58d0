/*
 * Command object that runs the ExecuteUpdateCountInventoryResults stored procedure for the
 * count-inventory ID given to its constructor. Running it through the data portal calls
 * DataPortal_Execute, which opens a connection, executes the procedure and reads no results.
 */
using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;
using System.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class UpdateCountInventoryResults : CommandBase
    {
        #region Private Variables

        private int _countInventoryID;

        #endregion //Private Variables

        public UpdateCountInventoryResults(int countinventoryid)
        {
            this._countInventoryID = countinventoryid;
        }

        protected override void DataPortal_Execute()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    // A timeout of 0 makes ADO.NET wait indefinitely for the procedure to finish.
                    cm.CommandTimeout = 0;
                    cm.CommandText = "ExecuteUpdateCountInventoryResults";
                    // The count-inventory ID is sent as the @documentid parameter.
                    cm.Parameters.AddWithValue("@documentid", this._countInventoryID);
                    cm.ExecuteNonQuery();
                }
            }
        }
    }
}
