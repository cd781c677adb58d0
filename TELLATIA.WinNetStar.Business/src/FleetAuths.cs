/*
 * Loads a read-only list of authorization rows in one call. GetFleetAuths hands an empty
 * FilterCriteria to the CSLA data portal, which routes it to DataPortal_Fetch by criteria type.
 * DataPortal_Fetch opens a connection and lets ExecuteFetch run the GetFleetAuths stored
 * procedure, building one FleetAuth per result row through FleetAuth.GetFleetAuth. Each FleetAuth
 * copies its five columns into fields once, and only Selected can change after that.
 */
using System;
using System.Security;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class FleetAuths : ReadOnlyListBase<FleetAuths, FleetAuth>
    {
        /// <summary>
        /// Always returns true, so the SecurityException in GetFleetAuths is never thrown as the
        /// code stands.
        /// </summary>
        public static bool CanGetObject()
        {
            return true;
        }

        #region Factory Methods

        private FleetAuths()
        { /* require use of factory method */ }

        public static FleetAuths GetFleetAuths()
        {
            if (!CanGetObject())
                throw new SecurityException("User not authorized to view a FleetAuths");

            // FilterCriteria has no fields, so every call runs the procedure without parameters
            // and gets the same full result set.
            return DataPortal.Fetch<FleetAuths>(new FilterCriteria());
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Only the type of this empty class matters: it selects this list's DataPortal_Fetch. It
        /// is Serializable because the data portal may carry criteria across a process boundary.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        { }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // The base class rejects Add while IsReadOnly is true, so the lock is lifted for
            // loading and per-item change events are muted; both are restored after the connection
            // closes.
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }

            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetFleetAuths";
                // A timeout of 0 lets the procedure run with no time limit.
                cm.CommandTimeout = 0;

                // SafeDataReader returns defaults for database NULLs, so a NULL text column
                // becomes an empty string and a NULL total becomes 0.
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        Add(FleetAuth.GetFleetAuth(dr));
                    }
                }
            }
        }

        #endregion
    }

    [Serializable()]
    public class FleetAuth : ReadOnlyBase<FleetAuth>
    {
        #region Business Methods

        private string _authcode = string.Empty;
        public string Authcode
        {
            get
            {
                // Passing true makes CanReadProperty throw rather than return false when reading
                // is denied; AddAuthorizationRules registers no rules for this class.
                CanReadProperty("Authcode", true);
                return _authcode;
            }
        }

        private string _requestID = string.Empty;
        [System.ComponentModel.DataObjectField(true, false)]
        public string RequestID
        {
            get
            {
                CanReadProperty("RequestID", true);
                return _requestID;
            }
        }

        private string _acctnumber = string.Empty;
        public string Acctnumber
        {
            get
            {
                CanReadProperty("Acctnumber", true);
                return _acctnumber;
            }
        }

        private string _dateauth = string.Empty;
        public string Dateauth
        {
            get
            {
                CanReadProperty("Dateauth", true);
                return _dateauth;
            }
        }

        private decimal _totalamount = 0;
        public decimal Totalamount
        {
            get
            {
                CanReadProperty("Totalamount", true);
                return _totalamount;
            }
        }

        /// <summary>
        /// The requestID string serves as the object's identity for CSLA, so two rows with the same
        /// requestID are treated as the same object.
        /// </summary>
        protected override object GetIdValue()
        {
            return _requestID;
        }

        /// <summary>
        /// Not loaded from the reader and not checked by CanReadProperty; it starts false, and
        /// callers may set it even though the rest of the object is read-only.
        /// </summary>
        private bool _selected = false;
        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; }
        }


        #endregion

        #region Authorization Rules

        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Factory Methods

        internal static FleetAuth GetFleetAuth(SafeDataReader dr)
        {
            return new FleetAuth(dr);
        }

        #endregion

        #region Constructor

        private FleetAuth(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);

            // get child objects
            FetchChildren(dr);
        }

        /// <summary>
        /// Each name must match a column of the GetFleetAuths result; a missing column makes the
        /// reader throw, which aborts the whole list fetch.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _authcode = dr.GetString("authcode");
            _requestID = dr.GetString("requestID");
            _acctnumber = dr.GetString("acctnumber");
            _dateauth = dr.GetString("dateauth");
            _totalamount = dr.GetDecimal("totalamount");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion
    }
}
