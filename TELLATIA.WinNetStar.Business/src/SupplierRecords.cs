/*
 * Offers three static operations that each run one stored procedure through the CSLA data portal
 * and report a Boolean result. Each public method builds a private nested command from its
 * arguments, passes it to DataPortal.Execute and reads a flag from the command that comes back.
 * Each nested command opens its own connection without a transaction and turns off the command
 * timeout. It sets its flag only after ExecuteNonQuery returns. A failing procedure therefore
 * surfaces as an exception, and each public method returns true whenever it returns at all.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Security;
using Csla.Validation;
using Csla.Core;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// SupplierRecords Class
    /// Groups all processes dealing with
    /// Supplier Records Replication methods.
    /// </summary>
    [Serializable()]
    public class SupplierRecords : CommandBase
    {

        public SupplierRecords()
        {
        }

        #region Public Static Methods

        /// <summary>
        /// AddRemainingSupplierRecords
        /// </summary>
        public static Boolean AddRemainingSupplierRecords(int Supplier_Party_ID)
        {
            AddRemainingSupplierRecordsCommand cmd;
            // The flag is read from the object Execute returns, not from the one passed in,
            // because a remote data portal returns a different, deserialized instance.
            cmd = DataPortal.Execute<AddRemainingSupplierRecordsCommand>(new AddRemainingSupplierRecordsCommand(Supplier_Party_ID));
            return cmd.AddRemainingSupplierRecords;
        }

        /// <summary>
        /// Copy the Supplier records from Central to Lower-Level locations.
        /// </summary>
        public static Boolean DoSupplierRecordsReplication()
        {
            DoSupplierRecordsReplicationCommand cmd;
            // No arguments are needed; the procedure is called with no parameters.
            cmd = DataPortal.Execute<DoSupplierRecordsReplicationCommand>(new DoSupplierRecordsReplicationCommand());
            return cmd.DoSupplierRecordsReplication;
        }

        /// <summary>
        /// Inactivate the Supplier for all locations of the given Company.
        /// </summary>
        public static Boolean InactivateSuppliers(int companyid, int supplierid)
        {
            InactivateSuppliersCommand cmd;
            // The company and supplier ids go to the procedure unchanged, with no check that they
            // are nonzero.
            cmd = DataPortal.Execute<InactivateSuppliersCommand>(new InactivateSuppliersCommand(companyid, supplierid));
            return cmd.InactivateSuppliers;
        }

        #endregion

        #region Nested Command Class
        [Serializable()]
        private class AddRemainingSupplierRecordsCommand : CommandBase
        {
            private int _id;
            /// <summary>
            /// Stays false until the procedure call completes, and it is the only state sent back
            /// to the caller.
            /// </summary>
            private bool _AddRemainingSupplierRecords;

            public bool AddRemainingSupplierRecords
            {
                get { return _AddRemainingSupplierRecords; }
            }
            public AddRemainingSupplierRecordsCommand(int id)
            {
                _id = id;
            }

            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();
                    using (SqlCommand cmd = cn.CreateCommand())
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandTimeout = 0;
                        cmd.CommandText = "AddRemainingSupplierRecords";
                        cmd.Parameters.AddWithValue("@Party_ID_To", _id);
                        cmd.ExecuteNonQuery();
                        // Set only when ExecuteNonQuery did not throw, so a true value means the
                        // procedure ran to completion.
                        _AddRemainingSupplierRecords = true;
                    }
                }
            }
        }
        [Serializable()]
        private class DoSupplierRecordsReplicationCommand : CommandBase
        {
            private bool _DoSupplierRecordsReplication;

            public bool DoSupplierRecordsReplication
            {
                get { return _DoSupplierRecordsReplication; }
            }
            public DoSupplierRecordsReplicationCommand()
            {
            }

            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();
                    using (SqlCommand cmd = cn.CreateCommand())
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandTimeout = 0;
                        cmd.CommandText = "SupplierRecordsReplication";
                        cmd.ExecuteNonQuery();
                        // No rows are read back, so success means only that the procedure raised
                        // no error.
                        _DoSupplierRecordsReplication = true;
                    }
                }
            }
        }
        [Serializable()]
        private class InactivateSuppliersCommand : CommandBase
        {
            private int _companyid;
            private int _supplierid;
            /// <summary>
            /// Read by InactivateSuppliers after the command returns from the data portal.
            /// </summary>
            private bool _InactivateSuppliers;

            public bool InactivateSuppliers
            {
                get { return _InactivateSuppliers;}
            }
            public InactivateSuppliersCommand(int companyid, int supplierid)
            {
                _companyid = companyid;
                _supplierid = supplierid;
            }

            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();
                    using (SqlCommand cmd = cn.CreateCommand())
                    {
                        // this stored procedure will inactivate the Supplier for
                        // all locations - only for the selected Company;
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandTimeout = 0;
                        cmd.CommandText = "InactivateSuppliersForAllLocations";
                        cmd.Parameters.AddWithValue("@CompanyID", _companyid);
                        cmd.Parameters.AddWithValue("@SupplierID", _supplierid);
                        // Taken from the CSLA application context at execution time, so it records
                        // the principal set wherever the data portal runs the command.
                        cmd.Parameters.AddWithValue("@LastModifiedBy", Csla.ApplicationContext.User.Identity.Name);
                        cmd.ExecuteNonQuery();
                        // Reaching this line means the procedure raised no error; the number of
                        // affected rows is ignored.
                        _InactivateSuppliers = true;
                    }
                }
            }
            
        }
        #endregion
    }
}
