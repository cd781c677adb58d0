/*
 * Copies the sales tax calculator records of one location to a set of other company locations. The
 * static CopyRecordsToLocations wraps the arguments in a private command object and runs it
 * through the CSLA DataPortal, whose DataPortal_Execute calls a stored procedure on a fresh
 * connection and sets a flag that the static method then returns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Summary description for LocationPrefsSalesTaxCalculatorRecords.
    /// </summary>
    [global::System.Serializable]
    public class LocationPrefsSalesTaxCalculatorRecords : CommandBase
    {
        /// <summary>
        /// The return value is true once the stored procedure has run; a database error comes back
        /// as an exception, not as false.
        /// </summary>
        public static bool CopyRecordsToLocations(int fromlocationid, byte[] companylocations)
        {
            CopyRecordsToLocationsCommand cmd = DataPortal.Execute<CopyRecordsToLocationsCommand>(
             new CopyRecordsToLocationsCommand(fromlocationid, companylocations));
            return cmd.CopyRecordsToLocations;
        }

        public LocationPrefsSalesTaxCalculatorRecords() { }

        [Serializable()]
        private class CopyRecordsToLocationsCommand : CommandBase
        {
            #region Properties
            /// <summary>
            /// The source location and the destination blob are stored when the command is built,
            /// so they travel with the serialized command to wherever the DataPortal runs it.
            /// </summary>
            private int FromLocationID;
            private byte[] CompanyLocations;
            private bool _CopyRecordsToLocations;
            public bool CopyRecordsToLocations
            {
                get { return _CopyRecordsToLocations; }
            }
            #endregion
            #region  Constructors
            internal CopyRecordsToLocationsCommand(int fromlocationid, byte[] companylocations)
            {
                FromLocationID = fromlocationid;
                CompanyLocations = companylocations;
            }

            #endregion

            #region Server-Side Code

            /// <summary>
            /// Copies the sales tax calculator records of the source location
            /// to the given company locations.
            /// </summary>
            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();

                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = System.Data.CommandType.StoredProcedure;
                        // A CommandTimeout of 0 lets the procedure run with no time limit, since a
                        // copy to many locations may take long.
                        cm.CommandTimeout = 0;
                        cm.CommandText = "CopyLocationPrefsSalesTaxCalculationToLocations";

                        cm.Parameters.AddWithValue("@FromLocation_ID", FromLocationID);
                        SqlParameter param = cm.Parameters.AddWithValue("@CompanyLocations", SqlDbType.Binary);
                        // The byte array replaces the parameter value set on the line above and is
                        // passed through unchanged; how it lists the target locations is up to the
                        // stored procedure.
                        param.Value = CompanyLocations;

                        cm.ExecuteNonQuery();
                        // This is reached only when ExecuteNonQuery returns without throwing, so
                        // the flag never becomes true after a failed call.
                        _CopyRecordsToLocations = true;
                    }
                }
            }
            #endregion
        }
    }
}
