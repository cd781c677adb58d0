/*
 * Looks up the inventory adjustment account for one location through a CSLA command object.
 * GetInventoryAdjustmentAccount builds the command with the location id and sends it through the
 * data portal, which runs DataPortal_Execute. That method calls a stored procedure with the id and
 * copies the procedure's two output parameters into the public AccountID and AccountDescription
 * fields.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Principal;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class LocationInventoryAccountCommand : CommandBase
    {
        int _locationId;

        /// <summary>
        /// Result fields: they hold 0 and empty until DataPortal_Execute fills them from the
        /// procedure's outputs.
        /// </summary>
        public int AccountID = 0;
        public string AccountDescription = string.Empty;

        public static LocationInventoryAccountCommand GetInventoryAdjustmentAccount(int locationid)
        {
            // The data portal returns the executed command; the caller reads the account values from it.
            return DataPortal.Execute<LocationInventoryAccountCommand>(new LocationInventoryAccountCommand(locationid));
        }

        /// <summary>
        /// Create an instance of the Command.
        /// </summary>
        /// <param name="locationid">Location whose account is read.</param>
        public LocationInventoryAccountCommand(int locationid)
        {
            this._locationId = locationid;
        }

        protected override void DataPortal_Execute()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = System.Data.CommandType.StoredProcedure;
                    cm.CommandTimeout = 0;    // no timeout
                    cm.CommandText = "ExecuteInventoryAdjustmentAccount";
                    cm.Parameters.AddWithValue("@LocationID", this._locationId);

                    // The initial values only seed the parameters; DbType is set explicitly
                    // afterwards to fix the SQL type of each output.
                    cm.Parameters.AddWithValue("@AccountID", this.AccountID);
                    cm.Parameters["@AccountID"].Direction = System.Data.ParameterDirection.Output;
                    cm.Parameters["@AccountID"].DbType = DbType.Int32;

                    cm.Parameters.AddWithValue("@AccountDescription", this.AccountDescription);
                    cm.Parameters["@AccountDescription"].Direction = System.Data.ParameterDirection.Output;
                    // Size 255 sets how many characters of the returned description can be read
                    // back.
                    cm.Parameters["@AccountDescription"].Size = 255;
                    cm.Parameters["@AccountDescription"].DbType = DbType.String;

                    cm.ExecuteNonQuery();
                    // Both casts expect the procedure to return values of exactly these types.
                    this.AccountID = (int)cm.Parameters["@AccountID"].Value;
                    this.AccountDescription = (string)cm.Parameters["@AccountDescription"].Value;
                }
            }
        }
    }
}
