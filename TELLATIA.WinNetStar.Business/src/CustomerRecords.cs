/*
 * Each public static method here runs one stored procedure against the WinNetStarApp database
 * through the CSLA data portal. The method wraps its arguments in a private nested command, hands
 * it to DataPortal.Execute, and reads back a bool that the command set inside DataPortal_Execute.
 * Each command opens its own connection from Database.WinNetStarAppConnection, calls its procedure
 * with no time limit, and sets its flag only after ExecuteNonQuery returns. So on a normal return
 * the result is true, and a failing procedure surfaces as an exception rather than as false. The
 * commands share no state beyond the connection string lookup.
 */
using System;
using Csla;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;
using System.Resources;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Holds no fields and does no work of its own; it only groups the static entry points and
    /// their nested command classes.
    /// </summary>
    [Serializable()]
    public class CustomerRecords : Csla.CommandBase
    {
        public CustomerRecords() { }

        public static bool AddRemainingCustomerRecords(int Customer_Party_ID, int Location)
        {
            // The flag is read from the object DataPortal.Execute returns, which is the command
            // after its DataPortal_Execute has run.
            AddRemainingCustomerRecordsCommand result = DataPortal.Execute<AddRemainingCustomerRecordsCommand>(new AddRemainingCustomerRecordsCommand(Customer_Party_ID, Location));
            return result.AddRemainingCustomerRecords;
        }
        /// <summary>
        /// Marked Serializable because the CSLA data portal may serialize command objects to move
        /// them between client and server.
        /// </summary>
        [Serializable()]
        private class AddRemainingCustomerRecordsCommand : CommandBase
        {
            int _id;
            int _e_home_location;
            /// <summary>
            /// Stays false from construction and is set true only after a successful procedure
            /// call.
            /// </summary>
            bool _AddRemainingCustomerRecords;

            public bool AddRemainingCustomerRecords
            {
                get { return _AddRemainingCustomerRecords; }
            }

            public AddRemainingCustomerRecordsCommand(int id, int e_home_location)
            {
                _id = id;
                _e_home_location = e_home_location;
            }
            /// <summary>
            /// Called by the data portal, not by the static method directly, so everything in here
            /// runs wherever the portal executes commands.
            /// </summary>
            protected override void DataPortal_Execute()
            {
                // The nested using blocks close the connection and dispose the command even when
                // Open or ExecuteNonQuery throws.
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();
                    using (SqlCommand command = cn.CreateCommand())
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        // A timeout of 0 makes ADO.NET wait indefinitely, so a long-running
                        // procedure blocks the caller rather than failing with a timeout.
                        command.CommandTimeout = 0;
                        command.CommandText = "AddRemainingCustomerRecords";
                        // AddWithValue infers the SQL type from the .NET type, so both int fields
                        // go out as int parameters.
                        command.Parameters.AddWithValue("@Party_ID_To", _id);
                        command.Parameters.AddWithValue("@E_Home_Location", _e_home_location);
                        command.ExecuteNonQuery();

                        // Reached only if ExecuteNonQuery did not throw; the number of affected
                        // rows is ignored, so zero rows still counts as success.
                        _AddRemainingCustomerRecords = true;
                    }
                }
            }
        }

        /// <summary>
        /// Calls InactivateCustomersForAllLocations for one customer within one company; the
        /// current user's name is added as the audit value.
        /// </summary>
        public static bool InactivateCustomers(int companyid, int customerid)
        {
            InactivateCustomersCommand result = DataPortal.Execute<InactivateCustomersCommand>(new InactivateCustomersCommand(companyid, customerid));
            return result.InactivateCustomers;
        }
        [Serializable()]
        private class InactivateCustomersCommand: CommandBase
        {
            int _companyid;
            int _customerid;
            bool _InactivateCustomers;

            public bool InactivateCustomers
            {
                get { return _InactivateCustomers; }
            }

            public InactivateCustomersCommand(int companyid, int customerid)
            {
                _companyid = companyid;
                _customerid = customerid;
            }
            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();
                    using (SqlCommand command = cn.CreateCommand())
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandTimeout = 0;
                        command.CommandText = "InactivateCustomersForAllLocations";
                        command.Parameters.AddWithValue("@CompanyID", _companyid);
                        command.Parameters.AddWithValue("@CustomerID", _customerid);
                        // The audit name comes from the CSLA application context user at the time
                        // the command executes, not from a caller argument.
                        command.Parameters.AddWithValue("@LastModifiedBy", Csla.ApplicationContext.User.Identity.Name);
                        command.ExecuteNonQuery();

                        _InactivateCustomers = true;
                    }
                }
            }
        }

        /// <summary>
        /// Takes no arguments; CustomerRecordsReplication runs with no parameters and returns true
        /// once the procedure completes.
        /// </summary>
        public static bool DoCustomerRecordsReplication()
        {
            DoCustomerRecordsReplicationCommand result = DataPortal.Execute<DoCustomerRecordsReplicationCommand>(new DoCustomerRecordsReplicationCommand());
            return result.DoCustomerRecordsReplication;
        }
        [Serializable()]
        private class DoCustomerRecordsReplicationCommand : CommandBase
        {
            bool _DoCustomerRecordsReplication;

            public bool DoCustomerRecordsReplication
            {
                get { return _DoCustomerRecordsReplication; }
            }

            /// <summary>
            /// Nothing to capture, so the command carries only its result flag.
            /// </summary>
            public DoCustomerRecordsReplicationCommand()
            {
            }
            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();
                    using (SqlCommand command = cn.CreateCommand())
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandTimeout = 0;
                        command.CommandText = "CustomerRecordsReplication";
                        command.ExecuteNonQuery();

                        _DoCustomerRecordsReplication = true;
                    }
                }
            }
        }


        public static bool CustomerPymtTerm(int companyid, int customerid, int customerpymttermtype)
        {
            CustomerPymtTermCommand result = DataPortal.Execute<CustomerPymtTermCommand>(new CustomerPymtTermCommand(companyid, customerid, customerpymttermtype));
            return result.CustomerPymtTermBool;
        }
        [Serializable()]
        private class CustomerPymtTermCommand : CommandBase
        {
            int _companyid;
            int _customerid;
            int _custPymtTerm;
            bool _customerPymtTermBool;

            public bool CustomerPymtTermBool
            {
                get { return _customerPymtTermBool; }
            }

            public CustomerPymtTermCommand(int companyid, int customerid, int customerPT)
            {
                _companyid = companyid;
                _customerid = customerid;
                _custPymtTerm = customerPT;
            }
            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();
                    using (SqlCommand command = cn.CreateCommand())
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandTimeout = 0;
                        command.CommandText = "CustomerPymtTermForAllLocations";
                        command.Parameters.AddWithValue("@CompanyID", _companyid);
                        command.Parameters.AddWithValue("@CustomerID", _customerid);
                        command.Parameters.AddWithValue("@CustPymntTerm", _custPymtTerm);
                        // Same audit pattern as the inactivation command: the user name is read
                        // from the CSLA context when the command runs.
                        command.Parameters.AddWithValue("@LastModifiedBy", Csla.ApplicationContext.User.Identity.Name);
                        command.ExecuteNonQuery();

                        _customerPymtTermBool = true;
                    }
                }
            }
        }

        public static bool CustomerPriceLevel(int companyid, int customerid, int customerpricelevelid)
        {
            CustomerPriceLevelCommand result = DataPortal.Execute<CustomerPriceLevelCommand>(new CustomerPriceLevelCommand(companyid, customerid, customerpricelevelid));
            return result.CustomerPriceLevelBool;
        }
        [Serializable()]
        private class CustomerPriceLevelCommand: CommandBase
        {
            int _companyid;
            int _customerid;
            int _custPriceLevelid;
            bool _customerPriceLevelBool;

            public bool CustomerPriceLevelBool
            {
                get { return _customerPriceLevelBool; }
            }

            public CustomerPriceLevelCommand(int companyid, int customerid, int customerPL)
            {
                _companyid = companyid;
                _customerid = customerid;
                _custPriceLevelid = customerPL;
            }
            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();
                    using (SqlCommand command = cn.CreateCommand())
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandTimeout = 0;
                        command.CommandText = "CustomerPriceLevelForAllLocations";
                        command.Parameters.AddWithValue("@CompanyID", _companyid);
                        command.Parameters.AddWithValue("@CustomerID", _customerid);
                        // Parameter names must match the procedure's declared names exactly, since
                        // SqlClient binds stored procedure parameters by name.
                        command.Parameters.AddWithValue("@CustPriceLevel", _custPriceLevelid);
                        command.Parameters.AddWithValue("@LastModifiedBy", Csla.ApplicationContext.User.Identity.Name);
                        command.ExecuteNonQuery();

                        _customerPriceLevelBool = true;
                    }
                }
            }
        }

        public static bool CustomerTaxOverride(int companyid, int customerid, int taxgroupid)
        {
            CustomerTaxOverrideCommand result = DataPortal.Execute<CustomerTaxOverrideCommand>(new CustomerTaxOverrideCommand(companyid, customerid, taxgroupid));
            return result.CustomerTaxOverrideBool;
        }
        [Serializable()]
        private class CustomerTaxOverrideCommand: CommandBase
        {
            int _companyid;
            int _customerid;
            int _taxgroupid;
            bool _customerTaxOverrideBool;

            public bool CustomerTaxOverrideBool
            {
                get { return _customerTaxOverrideBool; }
            }

            public CustomerTaxOverrideCommand(int companyid, int customerid, int taxgroupid)
            {
                _companyid = companyid;
                _customerid = customerid;
                _taxgroupid = taxgroupid;
            }
            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();
                    using (SqlCommand command = cn.CreateCommand())
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandTimeout = 0;
                        command.CommandText = "CustomerTaxOverrideForAllLocations";
                        command.Parameters.AddWithValue("@CompanyID", _companyid);
                        command.Parameters.AddWithValue("@CustomerID", _customerid);
                        // An int value goes through as given; this code applies no range or
                        // existence check, so validation is left to the procedure.
                        command.Parameters.AddWithValue("@TaxGroupID", _taxgroupid);
                        command.Parameters.AddWithValue("@LastModifiedBy", Csla.ApplicationContext.User.Identity.Name);
                        command.ExecuteNonQuery();

                        _customerTaxOverrideBool = true;
                    }
                }
            }
        }

        /// <summary>
        /// Sets an invoice email address override for one customer and invoice type; both strings
        /// are passed as-is with no trimming or format check.
        /// </summary>
        public static bool POSInvoiceEmailAddressOverride(int companyid, int customerid, string emailaddress, string invoicetype)
        {
            POSInvoiceEmailAddressOverrideCommand result = DataPortal.Execute<POSInvoiceEmailAddressOverrideCommand>(new POSInvoiceEmailAddressOverrideCommand(companyid, customerid, emailaddress, invoicetype));
            return result.POSInvoiceEmailAddressOverrideBool;
        }
        [Serializable()]
        private class POSInvoiceEmailAddressOverrideCommand : CommandBase
        {
            int _companyid;
            int _customerid;
            /// <summary>
            /// If emailaddress is null, AddWithValue stores a null Value, which SqlClient treats as
            /// a parameter that was not supplied rather than as SQL NULL.
            /// </summary>
            string _emailAddress;
            string _invoiceType;
            bool _POSInvoiceEmailAddressOverrideBool;

            public bool POSInvoiceEmailAddressOverrideBool
            {
                get { return _POSInvoiceEmailAddressOverrideBool; }
            }

            public POSInvoiceEmailAddressOverrideCommand(int companyid, int customerid, string emailaddress, string invoicetype)
            {
                _companyid = companyid;
                _customerid = customerid;
                _emailAddress = emailaddress;
                _invoiceType = invoicetype;
            }
            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();
                    using (SqlCommand command = cn.CreateCommand())
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandTimeout = 0;
                        // The procedure name uses Customer rather than POS, while the method is
                        // named POSInvoiceEmailAddressOverride.
                        command.CommandText = "CustomerInvoiceEmailAddressOverrideForAllLocations";
                        command.Parameters.AddWithValue("@CompanyID", _companyid);
                        command.Parameters.AddWithValue("@CustomerID", _customerid);
                        command.Parameters.AddWithValue("@EmailAddress", _emailAddress);
                        // String values are inferred as nvarchar parameters, with the size taken
                        // from the string length.
                        command.Parameters.AddWithValue("@InvoiceType", _invoiceType);
                        command.Parameters.AddWithValue("@LastModifiedBy", Csla.ApplicationContext.User.Identity.Name);
                        command.ExecuteNonQuery();

                        _POSInvoiceEmailAddressOverrideBool = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Supplies the connection string for every command above through a single configuration
    /// lookup.
    /// </summary>
    public static class Database
    {
        public static string WinNetStarAppConnection
        {
            // Looked up on every access with no caching; if no WinNetStarApp entry exists, the
            // indexer returns null and reading ConnectionString throws a NullReferenceException
            // before any connection is opened.
            get { return ConfigurationManager.ConnectionStrings["WinNetStarApp"].ConnectionString; }
        }
    }
}
