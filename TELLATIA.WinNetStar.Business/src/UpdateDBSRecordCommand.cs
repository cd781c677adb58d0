/*
 * Runs one database write for DBS customer data as a CSLA command object. Each static
 * UpdateDBSRecord overload builds an instance with its own set of fields plus an SPCommand code of
 * 1, 2 or 3, and hands it to DataPortal.Execute. The data portal calls DataPortal_Execute, which
 * opens a connection and a transaction; ExecuteCommand then picks a stored procedure or raw text
 * by that code. Any failure rolls the transaction back and rethrows to the caller.
 */
using System;
using System.Data.SqlClient;
using Csla;

namespace TELLATIA.WinNetStar.Business {
    /// <summary>
    /// Serializable lets the data portal carry the command, with all its fields, to wherever
    /// DataPortal_Execute runs.
    /// </summary>
    [Serializable()]
    public class UpdateDBSRecordCommand : CommandBase {
        //
        // Member variables.
        //

        #region "Member variables"

        private int FieldID = 0;
        /// <summary>
        /// FieldID, FieldValue and FieldValue2 are set only by the SPCommand 1 overload and read
        /// only in that branch.
        /// </summary>
        private string FieldValue = string.Empty;
        private string FieldValue2 = string.Empty;
        private string LastModifiedBy = string.Empty;
        private int Command = 0;
        private string SQL = string.Empty;
        /// <summary>
        /// Chooses the branch in ExecuteCommand: 1 for the field update, 2 for the full customer
        /// record, 3 for raw SQL. The static overloads pass only these three values.
        /// </summary>
        private int SPCommand = 0;

        /// <summary>
        /// The fields from PartyID to Email are filled only by the SPCommand 2 overload and sent
        /// only in that branch.
        /// </summary>
        private int PartyID = 0;
        private string FirstName = string.Empty;
        private string LastName = string.Empty;
        private string Address1 = string.Empty;
        private string Address2 = string.Empty;
        private string City = string.Empty;
        private string State = string.Empty;
        private string Zip = string.Empty;
        private string AreaCode1 = string.Empty;
        private string AreaCode2 = string.Empty;
        private string PhoneNumber1 = string.Empty;
        private string PhoneNumber2 = string.Empty;
        private string Email = string.Empty;

        #endregion

        //
        // Public methods.
        //

        #region "Public Methods"

        public static void UpdateDBSRecord(string sql) {
            // The SQL text runs exactly as given, with CommandType.Text, inside the same kind of
            // transaction as the other branches.
            UpdateDBSRecordCommand cmd = new UpdateDBSRecordCommand(sql, 3);
            DataPortal.Execute(cmd);
        }

        public static void UpdateDBSRecord(Int32 fieldid, string fieldvalue, string fieldvalue2, string lastmodifiedby, Int32 command) {
            // lastmodifiedby is kept on the object, but only the SPCommand 2 branch passes
            // LastModifiedBy to the database.
            UpdateDBSRecordCommand cmd = new UpdateDBSRecordCommand(fieldid, fieldvalue, fieldvalue2, lastmodifiedby, command, 1);
            DataPortal.Execute(cmd);
        }

        public static void UpdateDBSRecord(Int32 partyid, string firstname, string lastname, string address1, string address2, string city, string state,
            string zip, string areacode1, string areacode2, string phonenumber1, string phonenumber2, string email, string lastmodifiedby, int command) {
            // All fifteen values, including lastmodifiedby and command, go to
            // ExecuteInsertKubotaCustomer as parameters of the same names.
            UpdateDBSRecordCommand cmd = new UpdateDBSRecordCommand(partyid, firstname, lastname, address1, address2, city, state,
                zip, areacode1, areacode2, phonenumber1, phonenumber2, email, lastmodifiedby, command, 2);
            DataPortal.Execute(cmd);
        }

        #endregion

        //
        // Constructors.
        //

        #region "Constructors"

        private UpdateDBSRecordCommand(Int32 partyid, string firstname, string lastname, string address1, string address2, string city, string state,
            string zip, string areacode1, string areacode2, string phonenumber1, string phonenumber2, string email, string lastmodifiedby, int command, int spcommand) {
            this.PartyID = partyid;
            this.FirstName = firstname;
            this.LastName = lastname;
            this.Address1 = address1;
            this.Address2 = address2;
            this.City = city;
            this.State = state;
            this.Zip = zip;
            this.AreaCode1 = areacode1;
            this.AreaCode2 = areacode2;
            this.PhoneNumber1 = phonenumber1;
            this.PhoneNumber2 = phonenumber2;
            this.Email = email;
            this.LastModifiedBy = lastmodifiedby;
            this.Command = command;
            this.SPCommand = spcommand;
        }

        private UpdateDBSRecordCommand(Int32 fieldid, string fieldvalue, string fieldvalue2, string lastmodifiedby, int command, int spcommand) {
            this.FieldID = fieldid;
            this.FieldValue = fieldvalue;
            this.FieldValue2 = fieldvalue2;
            this.LastModifiedBy = lastmodifiedby;
            this.Command = command;
            this.SPCommand = spcommand;
        }

        private UpdateDBSRecordCommand(string sql, int spcommand) {
            // Only SQL and SPCommand are set; every other field keeps its default of zero or an
            // empty string.
            this.SQL = sql;
            this.SPCommand = spcommand;
        }

        #endregion

        //
        // Data Access methods.
        //

        #region "Data Access Methods"

        protected override void DataPortal_Execute() {

            // Database.WinNetStarAppConnection supplies the connection string. The using block
            // closes the connection even when the rollback rethrows.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Each command gets one transaction, so every statement in the procedure or raw
                // SQL commits or rolls back together.
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    this.ExecuteCommand(tr);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    // A bare throw after the rollback keeps the original exception and its stack
                    // trace for the caller.
                    throw;
                }
            }
        }

        private void ExecuteCommand(SqlTransaction tr) {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                // SqlClient refuses to run a command on a connection that has a pending
                // transaction unless the command's Transaction is set to it.
                cm.Transaction = tr;
                if (this.SPCommand == 1) {
                    cm.CommandType = System.Data.CommandType.StoredProcedure;
                    cm.CommandText = "ExecuteUpdateKubotaCustomer";
                    cm.Parameters.AddWithValue("@FieldID", this.FieldID);
                    cm.Parameters.AddWithValue("@FieldValue", this.FieldValue);
                    cm.Parameters.AddWithValue("@FieldValue2", this.FieldValue2);
                    cm.Parameters.AddWithValue("@Command", this.Command);
                }

                if (this.SPCommand == 2) {
                    cm.CommandType = System.Data.CommandType.StoredProcedure;
                    cm.CommandText = "ExecuteInsertKubotaCustomer";
                    cm.Parameters.AddWithValue("@PartyID", this.PartyID);
                    cm.Parameters.AddWithValue("@FirstName", this.FirstName);
                    cm.Parameters.AddWithValue("@LastName", this.LastName);
                    cm.Parameters.AddWithValue("@Address1", this.Address1);
                    cm.Parameters.AddWithValue("@Address2", this.Address2);
                    cm.Parameters.AddWithValue("@City", this.City);
                    cm.Parameters.AddWithValue("@State", this.State);
                    cm.Parameters.AddWithValue("@Zip", this.Zip);
                    cm.Parameters.AddWithValue("@AreaCode1", this.AreaCode1);
                    cm.Parameters.AddWithValue("@AreaCode2", this.AreaCode2);
                    cm.Parameters.AddWithValue("@PhoneNumber1", this.PhoneNumber1);
                    cm.Parameters.AddWithValue("@PhoneNumber2", this.PhoneNumber2);
                    cm.Parameters.AddWithValue("@Email", this.Email);
                    cm.Parameters.AddWithValue("@LastModifiedBy", this.LastModifiedBy);
                    cm.Parameters.AddWithValue("@Command", this.Command);
                }

                if (this.SPCommand == 3) {
                    cm.CommandType = System.Data.CommandType.Text;
                    cm.CommandText = this.SQL;
                }

                // A timeout of zero tells ADO.NET to wait without limit for the statement to
                // finish.
                cm.CommandTimeout = 0;
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
