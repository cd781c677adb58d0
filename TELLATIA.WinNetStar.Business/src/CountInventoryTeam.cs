/*
 * Represents one count team row as a read-only object: every property has only a getter, and it is
 * built through GetCountInventoryTeam, which copies the reader's current row into the fields.
 * CountInventoryTeams calls that factory once per row when loading a location's teams.
 */
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Serialization;


namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class CountInventoryTeam : ReadOnlyBase<CountInventoryTeam>
    {
        #region Keys and Indexes
        int _countTeam;
        public int CountTeam
        {
            get { return _countTeam; }
        }
        int _countInventoryid;
        public int CountInventoryid
        {
            get { return _countInventoryid; }
        }
        int _documentID;
        public int DocumentID
        {
            get { return _documentID; }
        }
        #endregion
        #region Business Properties
        string _name = string.Empty;
        public string Name
        {
            get { return _name; }
        }
        /// <summary>
        /// Holds today until FetchObject replaces it with the row's DocumentDate column.
        /// </summary>
        SmartDate _createdDate = new SmartDate(DateTime.Today);
        public DateTime CreatedDate
        {
            get { return _createdDate.Date; }
        }
        public string CreatedDateString
        {
            get { return _createdDate.Text; }
        }
        int _documentReferenceID;
        public int DocumentReferenceID
        {
            get { return _documentReferenceID; }
        }
        #endregion

        #region Factory Methods
        internal static CountInventoryTeam GetCountInventoryTeam(SafeDataReader dr)
        {
            return new CountInventoryTeam(dr);
        }
        #endregion

        #region Data Access
        private CountInventoryTeam(SafeDataReader dr)
        {
            Fetch(dr);
        }
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
        }

        /// <summary>
        /// Reads the current row only; the caller moves the reader. A null DocumentDate becomes an
        /// empty SmartDate that keeps the initializer's empty-date convention.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _countTeam = dr.GetInt32("CountTeam");
            _countInventoryid = dr.GetInt32("CountInventory_ID");
            _documentID = dr.GetInt32("DocumentID");
            _name = dr.GetString("Name");
            _createdDate = dr.GetSmartDate("DocumentDate", _createdDate.EmptyIsMin);
            _documentReferenceID = dr.GetInt32("DocumentReferenceID");
        }
        #endregion
    }
}
