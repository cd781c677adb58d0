/*
 * Holds one row of service settings read from a data reader. The only way to build one is
 * GetFTPServiceItem, which FTPServices calls for each row it reads, and no member changes the
 * values afterwards.
 */
using System;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// One FTP / web service entry of a location: the server (or base URL), the remote path, the
    /// sign-in and the dealer code the service knows the location by.
    /// </summary>
    [Serializable]
    public class FTPServiceItem : Csla.ReadOnlyBase<FTPServiceItem>
    {
        #region Attributes
        private Int32 _id;
        private String _server = string.Empty;
        private String _remotePath = string.Empty;
        private String _userID = string.Empty;
        private String _password = string.Empty;
        private String _dealerCode = string.Empty;
        #endregion

        #region Properties
        /// <summary>
        /// Marks Id as the key for data-binding designers; the second argument says it is not a
        /// database identity column.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public Int32 Id
        {
            get { return _id; }
        }

        public String Server
        {
            get { return _server; }
        }

        public String RemotePath
        {
            get { return _remotePath; }
        }

        public String UserID
        {
            get { return _userID; }
        }

        public String Password
        {
            get { return _password; }
        }

        public String DealerCode
        {
            get { return _dealerCode; }
        }

        /// <summary>
        /// The row ID serves as the object's identity, so two items with the same ID count as the
        /// same entry.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }
        #endregion

        #region Factory Methods
        internal static FTPServiceItem GetFTPServiceItem(Csla.Data.SafeDataReader dr)
        {
            return new FTPServiceItem(dr);
        }

        private FTPServiceItem(Csla.Data.SafeDataReader dr)
        {
            // SafeDataReader turns database nulls into 0 and empty strings, so a null column
            // leaves a blank value instead of throwing.
            _id = dr.GetInt32("ID");
            _server = dr.GetString("Server");
            _remotePath = dr.GetString("RemotePath");
            _userID = dr.GetString("UserID");
            _password = dr.GetString("Password");
            _dealerCode = dr.GetString("DealerCode");
        }
        #endregion
    }
}
