/*
 * Holds one read-only row of the "GetATD20Financial" result: a database ID, an account number and
 * a balance kept as text. ATD20Items creates one instance per reader row through the internal
 * factory. The private constructor passes the reader to Fetch, which copies the columns once, and
 * no member changes them afterwards.
 */
#region System.Reference
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.ComponentModel;
using System.Security;
using Csla;
using Csla.Data;
#endregion // System.Reference

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class ATD20Item : ReadOnlyBase<ATD20Item>
    {
        #region Business Properties and Methods

        #region //Members
        
        /// <summary>
        /// Returned by GetIdValue, so this value is the identity CSLA uses for the object's
        /// equality and hashing.
        /// </summary>
        private int _databaseID = 0;
        private string _accountNumber = string.Empty;
        private string _balance = string.Empty;
        #endregion

        #region //Properties
        [System.ComponentModel.DataObjectField(true, true)]
         public int DatabaseID
        {
            get
            {
                // Passing true makes CSLA throw a security exception when the read is not allowed,
                // rather than returning false.
                CanReadProperty("DatabaseID", true);
                return _databaseID;
            }
        }
        public string AccountNumber
        {
            get
            {
                CanReadProperty("AccountNumber", true);
                return _accountNumber;
            }
        }
        public string Balance
        {
            get
            {
                CanReadProperty("Balance", true);
                return _balance;
            }
        }
        
        #endregion

        #endregion #region Business Properties and Methods

        #region Data Access

        protected override object GetIdValue()
        {
            return _databaseID;
        }

        protected override void AddAuthorizationRules()
        {
        }

        #endregion
        
        #region Factory Methods
        internal static ATD20Item GetATD20Item(SafeDataReader dr)
        {
          return new ATD20Item(dr);
        }
        /// <summary>
        /// Private, so instances come only from GetATD20Item with a reader already positioned on a
        /// row.
        /// </summary>
        private ATD20Item(SafeDataReader dr)
        {
            Fetch(dr);
         }
        #endregion //Factory Methods

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // SafeDataReader yields 0 or an empty string for null columns, so none of these fields
            // ends up null.
            _databaseID = dr.GetInt32("DatabaseID");
            _accountNumber = dr.GetString("AccountNumber");
            _balance = dr.GetString("Balance");
        }

        /// <summary>
        /// Empty because the row carries no child data.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        { }
        #endregion
}
}
