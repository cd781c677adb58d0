/*
 * Applies one update to raw quote data as a CSLA command. A static UpdateRawQuote overload stores
 * its arguments and an eUpdateType, and DataPortal.Execute runs DataPortal_Execute. That method
 * opens a connection and a transaction and calls ExecuteCommand, which switches on the update type
 * to choose a stored procedure and its parameters. The transaction then commits, or rolls back and
 * rethrows on any error. The long overload carries a whole customer record; the short one carries
 * only an id pair.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business {
    [Serializable()]
    public class UpdateRawQuoteCommand : CommandBase {

        /// <summary>
        /// The chosen value decides which procedure ExecuteCommand calls; only eCustomer and
        /// eCustomerID set a procedure and parameters.
        /// </summary>
        public enum eUpdateType {
            eCustomer
            , eCustomerID
            , eEquipmentID
            , eItemID
        }

        //
        // Private member variables.
        //

        #region "Member Variables"

        private int IKQCustomerID = 0;
        /// <summary>
        /// The fields from IKQCustomerID to Email are set only by the long constructor and read
        /// only in the eCustomer case.
        /// </summary>
        private int DBSCustomerID = 0;
        private string CompanyName = string.Empty;
        private string FirstName = string.Empty;
        private string LastName = string.Empty;
        private string BillingAddress1 = string.Empty;
        private string BillingAddress2 = string.Empty;
        private string BillingCity = string.Empty;
        private string BillingState = string.Empty;
        private string BillingZip = string.Empty;
        private string ShippingAddress1 = string.Empty;
        private string ShippingAddress2 = string.Empty;
        private string ShippingCity = string.Empty;
        private string ShippingState = string.Empty;
        private string ShippingZip = string.Empty;
        private string PhoneNumber1 = string.Empty;
        private string PhoneNumber2 = string.Empty;
        private string Email = string.Empty;
        /// <summary>
        /// Both constructors set this field, and it is the only one the switch reads to pick a
        /// branch.
        /// </summary>
        private UpdateRawQuoteCommand.eUpdateType UpdateType;
        /// <summary>
        /// ID and DBSID are set only by the short constructor and read only in the eCustomerID
        /// case.
        /// </summary>
        private int ID = 0;
        private int DBSID = 0;

        #endregion

        //
        // Public methods.
        //

        #region "Public Methods"

        public static void UpdateRawQuote(Int32 id, Int32 dbsid, eUpdateType updatetype) {
            // The caller chooses the update type. Passing eCustomer here sends zeros and empty
            // strings to the eCustomer branch, because this constructor leaves those fields at
            // their defaults.
            UpdateRawQuoteCommand cmd = new UpdateRawQuoteCommand(id, dbsid, updatetype);
            DataPortal.Execute(cmd);
        }

        public static void UpdateRawQuote(Int32 ikqcustomerid, Int32 dbscustomerid, string companyname, string firstname, string lastname, string billingaddress1, string billingaddress2,
            string billingcity, string billingstate, string billingzip, string shippingaddress1, string shippingaddress2, string shippingcity, string shippingstate,
            string shippingzip, string phonenumber1, string phonenumber2, string email, eUpdateType updatetype) {
            // Passing eCustomerID to this overload sends @ID and @DBSID as 0, because only the
            // short constructor sets them.
            UpdateRawQuoteCommand cmd = new UpdateRawQuoteCommand(ikqcustomerid, dbscustomerid, companyname, firstname, lastname, billingaddress1, billingaddress2,
            billingcity, billingstate, billingzip, shippingaddress1, shippingaddress2, shippingcity, shippingstate,
            shippingzip, phonenumber1, phonenumber2, email, updatetype);
            DataPortal.Execute(cmd);
        }

        #endregion

        //
        // Constructors.
        //

        #region "Constructors"

        private UpdateRawQuoteCommand(Int32 ikqcustomerid, Int32 dbscustomerid, string companyname, string firstname, string lastname, string billingaddress1, string billingaddress2,
            string billingcity, string billingstate, string billingzip, string shippingaddress1, string shippingaddress2, string shippingcity, string shippingstate,
            string shippingzip, string phonenumber1, string phonenumber2, string email, eUpdateType updatetype) {
            this.IKQCustomerID = ikqcustomerid;
            this.DBSCustomerID = dbscustomerid;
            this.CompanyName = companyname;
            this.FirstName = firstname;
            this.LastName = lastname;
            this.BillingAddress1 = billingaddress1;
            this.BillingAddress2 = billingaddress2;
            this.BillingCity = billingcity;
            this.BillingState = billingstate;
            this.BillingZip = billingzip;
            this.ShippingAddress1 = shippingaddress1;
            this.ShippingAddress2 = shippingaddress2;
            this.ShippingCity = shippingcity;
            this.ShippingState = shippingstate;
            this.ShippingZip = shippingzip;
            this.PhoneNumber1 = phonenumber1;
            this.PhoneNumber2 = phonenumber2;
            this.Email = email;
            this.UpdateType = updatetype;
        }

        private UpdateRawQuoteCommand(Int32 id, Int32 dbsid, eUpdateType updatetype) {
            this.ID = id;
            this.DBSID = dbsid;
            this.UpdateType = updatetype;
        }

        #endregion

        //
        // Data Access methods.
        //

        #region "Data Portal Execute"

        protected override void DataPortal_Execute() {

            // Database.WinNetStarAppConnection supplies the connection string. The using block
            // closes the connection even when the catch rethrows.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // One transaction wraps the single procedure call, so a failure inside the
                // procedure leaves no partial change behind.
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    this.ExecuteCommand(tr);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    // A bare throw keeps the original exception and stack trace after the
                    // rollback.
                    throw;
                }
            }
        }

        private void ExecuteCommand(SqlTransaction tr) {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                // The command has to be enlisted in the open transaction, or SqlClient refuses to
                // run it on this connection.
                cm.Transaction = tr;
                // Both branches that set a procedure use a stored procedure, so CommandType is set
                // once, before the switch.
                cm.CommandType = CommandType.StoredProcedure;
                switch (this.UpdateType) {
                    case UpdateRawQuoteCommand.eUpdateType.eCustomer:
                        // Eighteen parameters are sent: both ids, the company and contact names,
                        // the billing and shipping addresses, two phone numbers and the email.
                        cm.CommandText = "ExecuteUpdateKubotaRawQuote";
                        cm.Parameters.AddWithValue("@IKQCustomerID", this.IKQCustomerID);
                        cm.Parameters.AddWithValue("@DBSCustomerID", this.DBSCustomerID);
                        cm.Parameters.AddWithValue("@CompanyName", this.CompanyName);
                        cm.Parameters.AddWithValue("@FirstName", this.FirstName);
                        cm.Parameters.AddWithValue("@LastName", this.LastName);
                        cm.Parameters.AddWithValue("@BillingAddress1", this.BillingAddress1);
                        cm.Parameters.AddWithValue("@BillingAddress2", this.BillingAddress2);
                        cm.Parameters.AddWithValue("@BillingCity", this.BillingCity);
                        cm.Parameters.AddWithValue("@BillingState", this.BillingState);
                        cm.Parameters.AddWithValue("@BillingZip", this.BillingZip);
                        cm.Parameters.AddWithValue("@ShippingAddress1", this.ShippingAddress1);
                        cm.Parameters.AddWithValue("@ShippingAddress2", this.ShippingAddress2);
                        cm.Parameters.AddWithValue("@ShippingCity", this.ShippingCity);
                        cm.Parameters.AddWithValue("@ShippingState", this.ShippingState);
                        cm.Parameters.AddWithValue("@ShippingZip", this.ShippingZip);
                        cm.Parameters.AddWithValue("@PhoneNumber1", this.PhoneNumber1);
                        cm.Parameters.AddWithValue("@PhoneNumber2", this.PhoneNumber2);
                        cm.Parameters.AddWithValue("@Email", this.Email);
                        break;
                    case UpdateRawQuoteCommand.eUpdateType.eCustomerID:
                        // Sends the id pair from the short overload under the names @ID and
                        // @DBSID.
                        cm.CommandText = "ExecuteUpdateKubotaRawQuoteCustomerID";
                        cm.Parameters.AddWithValue("@ID", this.ID);
                        cm.Parameters.AddWithValue("@DBSID", this.DBSID);
                        break;
                    case UpdateRawQuoteCommand.eUpdateType.eEquipmentID:
                        break;
                    case UpdateRawQuoteCommand.eUpdateType.eItemID:
                        break;
                    default:
                        break;
                }
                // A timeout of zero lets the procedure run as long as it needs, with no ADO.NET
                // time limit.
                cm.CommandTimeout = 0;
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
