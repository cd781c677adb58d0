/*
 * Builds a user identity for Csla security by running the Login stored procedure through the data
 * portal with a name and password. When the procedure returns a matching row, the fetch sets the
 * name, flags the identity as authenticated and collects the role names. A principal holding this
 * object then answers role checks through IsInRole. UnauthenticatedIdentity skips the database
 * entirely and gives an empty name, no roles and IsAuthenticated false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Security.Principal;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Read-only identity of a user, fetched by name and password. It is authenticated only when
    /// the login procedure returns the user's row.
    /// </summary>
    [Serializable()]
    public class PTIdentity : ReadOnlyBase<PTIdentity>, IIdentity
    {
        #region Business Methods

        /// <summary>
        /// These three fields keep their defaults (false, empty name, no roles) unless
        /// DataPortal_Fetch finds a matching row.
        /// </summary>
        private bool _isAuthenticated;
        private string _name = string.Empty;
        private List<string> _roles = new List<string>();

        public string AuthenticationType
        {
            get { return "Csla"; }
        }

        public bool IsAuthenticated
        {
            get { return _isAuthenticated; }
        }

        public string Name
        {
            get { return _name; }
        }

        protected override object GetIdValue()
        {
            // The name is the Csla identity value, so any two unauthenticated identities share the
            // empty-string id.
            return _name;
        }

        internal bool IsInRole(string role)
        {
            // This is an exact, case-sensitive match against the role names read from the second
            // result set. It is always false for an identity that failed to log in or was never
            // fetched.
            return _roles.Contains(role);
        }

        #endregion

        #region Factory Methods

        internal static PTIdentity UnauthenticatedIdentity()
        {
            return new PTIdentity();
        }

        internal static PTIdentity GetIdentity(string username, string password)
        {
            // A failed match still returns an object, only an unauthenticated one, so callers must
            // check IsAuthenticated rather than test for null.
            return DataPortal.Fetch<PTIdentity>(new Criteria(username, password));
        }

        private PTIdentity()
        { /* require use of factory methods */ }

        #endregion

        #region Data Access

        [Serializable()]
        private class Criteria
        {
            public string Username;
            public string Password;

            public Criteria(string username, string password)
            {
                Username = username;
                Password = password;
            }
        }

        /// <summary>
        /// The first result set holds the user's row, when name and password match; the second
        /// holds the user's roles.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "Login";
                    cm.Parameters.AddWithValue("@User", criteria.Username);
                    cm.Parameters.AddWithValue("@Pw", criteria.Password);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // If no row comes back, the credentials did not match. The object keeps
                        // its defaults, and the role result set is never read.
                        if (dr.Read())
                        {
                            _name = dr.GetString("Username");
                            _isAuthenticated = true;
                            // Roles are read only after a match. If the procedure returns no
                            // second result set, the role list stays empty and every IsInRole call
                            // returns false.
                            if (dr.NextResult())
                            {
                                while (dr.Read())
                                    _roles.Add(dr.GetString("Role"));
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }
}
