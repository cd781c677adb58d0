/*
 * Loads the picklist headers for one company into a read-only list of read-only rows. GetPicklists
 * hands a FilterCriteria to the CSLA DataPortal, which calls DataPortal_Fetch. That method opens a
 * connection and runs one stored procedure, and ExecuteFetch turns each result row into a
 * PicklistLine through that class's internal factory. The list is unlocked only while it is being
 * filled, then locked again.
 */
using System;
using System.Text;
using Csla;
using Csla.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class Picklists : ReadOnlyListBase<Picklists, PicklistLine>
    {
        #region Factory Methods

        private Picklists() { }

        /// <summary>
        /// Picklists Class - gets the Picklists for the given CompanyID
        /// </summary>
        public static Picklists GetPicklists(int companyid)
        {
            // DataPortal.Fetch picks the DataPortal_Fetch overload by the criteria's type, so
            // FilterCriteria must stay that method's parameter type.
            return DataPortal.Fetch<Picklists>(new FilterCriteria(companyid));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Serializable because the DataPortal may carry the criteria to another process or
        /// machine.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int CompanyID;

            public FilterCriteria(int companyid)
            {
                CompanyID = companyid;
            }
        }

        /// <summary>
        /// Opens and disposes its own connection, separate from any connection the caller holds.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List-changed events are silenced and IsReadOnly is lifted so that Add works during
            // the load. Both are restored after the connection closes.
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
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetPicklistsByCompanyID";
                // A timeout of 0 lets the command wait with no time limit.
                cm.CommandTimeout = 0;

                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Rows are added in the order the procedure returns them. An empty result
                    // gives an empty list.
                    while (dr.Read())
                    {
                        this.Add(PicklistLine.GetPicklistLine(dr));
                    }
                }
            }
        }

        #endregion

    }

    [Serializable()]
    public class PicklistLine : ReadOnlyBase<PicklistLine>
    {
        #region Business Methods

        private int _id = 0;
        private int _companyId = 0;
        private int _locationID = 0;
        private int _picklisttypeId = 0;
        private int _lineCount = 0;

        private string _companyName = string.Empty;
        private string _locationName = string.Empty;
        private string _picklistType = string.Empty;

        private string _name = string.Empty;
        private string _externalID = string.Empty;
        private string _source = string.Empty;
        private string _memo = string.Empty;
        /// <summary>
        /// Both dates default to today. Their EmptyIsMin is passed to GetSmartDate in FetchObject,
        /// so a NULL column gives an empty date whose Text is empty.
        /// </summary>
        private SmartDate _createdDate = new SmartDate(DateTime.Today);
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
        private string _lastModifiedBy = string.Empty;

        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }
        public int CompanyId
        {
            get { return _companyId; }
        }
        public string CompanyName
        {
            get { return _companyName; }
        }
        public int LocationID
        {
            get { return _locationID; }
        }
        public int LineCount
        {
            get { return _lineCount; }
        }
        public string LocationName
        {
            get { return _locationName; }
        }
        public int PicklisttypeId
        {
            get { return _picklisttypeId; }
        }
        public string PicklistType
        {
            get { return _picklistType; }
        }
        public string Name
        {
            get { return _name; }
        }
        public string ExternalID
        {
            get { return _externalID; }
        }
        public string Source
        {
            get { return _source; }
        }
        public string Memo
        {
            get { return _memo; }
        }
        public DateTime CreatedDate
        {
            get { return _createdDate.Date; }
        }
        public string CreatedDateString
        {
            get { return _createdDate.Text; }
        }
        public DateTime LastModifiedDate
        {
            get { return _lastModifiedDate.Date; }
        }
        public string LastModifiedDateString
        {
            get { return _lastModifiedDate.Text; }
        }
        public string LastModifiedBy
        {
            get { return _lastModifiedBy; }
        }

        #endregion
        #region Common Overrides/Methods

        /// <summary>
        /// Returns the database key, which CSLA uses as the line's identity.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion
        #region Factory Methods

        internal static PicklistLine GetPicklistLine(SafeDataReader dr)
        {
            return new PicklistLine(dr);
        }

        /// <summary>
        /// Rows are built only from a reader through GetPicklistLine, and every property is
        /// read-only afterward.
        /// </summary>
        private PicklistLine(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion
        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _companyId = dr.GetInt32("Company_ID");
            _companyName = dr.GetString("Company_Name");
            _locationID = dr.GetInt32("LocationID");
            _locationName = dr.GetString("Location_Name");
            _picklisttypeId = dr.GetInt32("PicklistType_ID");
            _picklistType = dr.GetString("PicklistType");
            _name = dr.GetString("Name");
            _externalID = dr.GetString("ExternalID");
            _source = dr.GetString("Source");
            _memo = dr.GetString("Memo");
            _createdDate = dr.GetSmartDate("CreatedDate", _createdDate.EmptyIsMin);
            _lastModifiedDate = dr.GetSmartDate("LastModifiedDate", _lastModifiedDate.EmptyIsMin);
            _lastModifiedBy = dr.GetString("LastModifiedBy");
            // LineCount is read last. Any failure, such as a result set without that column, is
            // swallowed and leaves the count at 0. Every other column read here must be present.
            try
            {
                _lineCount = dr.GetInt32("LineCount");
            }
            catch { }
        }
        private void FetchChildren(SafeDataReader dr)
        { }

        #endregion
    }
}
