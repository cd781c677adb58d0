/*
 * Asks the database, through a data-portal command, whether document register entries exist for
 * one wholegood. DataPortal_Execute opens its own connection, calls
 * ExistsDocumentRegisterWholegood and stores the returned flag, which the caller reads from
 * Exists.
 */
using System;
using System.Data.SqlClient;
using System.Data;

using Csla;

namespace TELLATIA.WinNetStar.Business {
    [Serializable()]
    public class DocumentRegisterExists : CommandBase {
        private int _wholegoodid;
        private bool _exists;

        public DocumentRegisterExists(int wholegoodid) {
            _wholegoodid = wholegoodid;
        }
        public bool Exists {
            get { return _exists; }
        }


        protected override void DataPortal_Execute() {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection)) {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand()) {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandTimeout = 0;
                    cm.CommandText = "ExistsDocumentRegisterWholegood";
                    // The wholegood ID is sent under the @PartyID name.
                    cm.Parameters.AddWithValue("@PartyID", _wholegoodid);
                    // Only declares the output; the flag is read back after ExecuteNonQuery.
                    cm.Parameters.AddWithValue("@Exists", _exists);
                    cm.Parameters["@Exists"].Direction = ParameterDirection.Output;

                    cm.ExecuteNonQuery();
                    _exists = (bool)cm.Parameters["@Exists"].Value;
                }
            }
        }
    }
}
