/*
 * Loads a read-only list of mobile picklist rows through CSLA's data portal. A caller uses the
 * static factory, which packs its filter arguments into a serializable criteria object. The portal
 * then runs the private fetch, which opens a connection, calls one stored procedure and turns each
 * returned row into a line object. The list is unlocked and its change events are muted only while
 * rows are added, then it is locked again. Each line copies all its columns from the current
 * reader row once and afterwards exposes them only through getters.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Read-only list of mobile picklists.
    /// </summary>
    [Serializable()]
    public class MobilePicklistLines : ReadOnlyListBase<MobilePicklistLines, MobilePicklistLine>
    {
        /// <summary>
        /// Private so that instances come only from the factory and the data portal.
        /// </summary>
        private MobilePicklistLines()
        {
        }

        /// <summary>
        /// All five filters travel in one criteria object, and the portal picks the fetch method by
        /// that object's type. The argument order here must match the criteria constructor, which
        /// takes the same five values in the same order.
        /// </summary>
        public static MobilePicklistLines GetMobilePicklistLines(AppEnums.ListTypes listType, int locationID, DateTime dateFrom, DateTime dateTo, string picklisttype)
        {
            return DataPortal.Fetch<MobilePicklistLines>(new FilterCriteria(listType, locationID, dateFrom, dateTo, picklisttype));
        }

        /// <summary>
        /// Reached by the data portal through reflection, not by direct calls in this class.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Muting events avoids a list-changed notification for every added row. IsReadOnly
            // must be cleared before loading because the read-only base rejects Add while it is
            // set.
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            // The connection lives only for this fetch; the using block closes it once
            // ExecuteFetch has read every row.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            // Locked again after loading so callers cannot add or remove lines.
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // Each criteria field goes in as a named parameter, and AddWithValue infers the
                // SQL type from the .NET value.
                cm.CommandText = "GetMobilePicklistsByType";
                cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
                // The enum is sent as its member name, not its numeric value.
                cm.Parameters.AddWithValue("@ListType", criteria.ListType.ToString());
                cm.Parameters.AddWithValue("@DateFrom", criteria.DateFrom);
                cm.Parameters.AddWithValue("@DateTo", criteria.DateTo);
                cm.Parameters.AddWithValue("@PicklistType", criteria.PicklistType);

                // SafeDataReader turns database nulls into defaults such as empty strings and
                // zero.
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Rows are added in the order the procedure returns them; with no rows the
                    // list stays empty.
                    while (dr.Read())
                    {
                        Add(MobilePicklistLine.GetMobilePicklistLine(dr));
                    }
                }
            }
        }

        /// <summary>
        /// Serializable so it can cross the data portal boundary.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public AppEnums.ListTypes ListType;
            public int LocationID;
            public DateTime DateFrom;
            public DateTime DateTo;
            public string PicklistType;

            public FilterCriteria(AppEnums.ListTypes listType, int locationID, DateTime datefrom, DateTime dateto, string picklisttype)
            {
                ListType = listType;
                LocationID = locationID;
                DateFrom = datefrom;
                DateTo = dateto;
                PicklistType = picklisttype;
            }
        }
    }

    /// <summary>
    /// A single mobile picklist.
    /// </summary>
    [Serializable()]
    public class MobilePicklistLine : ReadOnlyBase<MobilePicklistLine>
    {
        private int _id;
        private string _sourceID = string.Empty;
        private string _deviceID = string.Empty;
        private string _picklistType = string.Empty;
        private string _name = string.Empty;
        private string _memo = string.Empty;
        private int _locationID;
        private string _createdBy = string.Empty;
        /// <summary>
        /// Both audit dates start at today and keep SmartDate's default empty-is-min rule until a
        /// row overwrites them.
        /// </summary>
        private SmartDate _createdDate = new SmartDate(DateTime.Today);
        private string _lastModifiedBy = string.Empty;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
        private string _status = string.Empty;
        /// <summary>
        /// Built with false, so an empty submitted date is treated as the largest date rather than
        /// the smallest.
        /// </summary>
        private SmartDate _submittedDate = new SmartDate(false);
        private int _linkedDocumentTypeID;
        private int _linkedDocumentID;
        private int _linkedDocumentReferenceID;
        private string _linkedDocumentType;

        [DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        public string SourceID
        {
            get { return _sourceID; }
        }

        public string DeviceID
        {
            get { return _deviceID; }
        }

        public string PicklistType
        {
            get { return _picklistType; }
        }

        public string Name
        {
            get { return _name; }
        }

        public string Memo
        {
            get { return _memo; }
        }

        public int LocationID
        {
            get { return _locationID; }
        }

        public string CreatedBy
        {
            get { return _createdBy; }
        }

        public DateTime CreatedDate
        {
            get { return _createdDate.Date; }
        }

        /// <summary>
        /// Text form of the SmartDate, so an empty date gives empty text instead of a sentinel
        /// date.
        /// </summary>
        public string CreatedDateString
        {
            get { return _createdDate.Text; }
        }

        public string LastModifiedBy
        {
            get { return _lastModifiedBy; }
        }

        public DateTime LastModifiedDate
        {
            get { return _lastModifiedDate.Date; }
        }

        public string LastModifiedDateString
        {
            get { return _lastModifiedDate.Text; }
        }

        public string Status
        {
            get { return _status; }
        }

        public DateTime SubmittedDate
        {
            get { return _submittedDate.Date; }
        }

        public string SubmittedDateString
        {
            get { return _submittedDate.Text; }
        }

        public int LinkedDocumentTypeID
        {
            get { return _linkedDocumentTypeID; }
        }

        public int LinkedDocumentID
        {
            get { return _linkedDocumentID; }
        }

        public int LinkedDocumentReferenceID
        {
            get { return _linkedDocumentReferenceID; }
        }

        public string LinkedDocumentType
        {
            get { return _linkedDocumentType; }
        }

        /// <summary>
        /// CSLA uses this value as the object's identity.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        internal static MobilePicklistLine GetMobilePicklistLine(SafeDataReader dr)
        {
            return new MobilePicklistLine(dr);
        }

        private MobilePicklistLine(SafeDataReader dr)
        {
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }

        /// <summary>
        /// Column names must match the procedure's result set; a missing column throws when it is
        /// read.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _sourceID = dr.GetString("SourceID");
            _deviceID = dr.GetString("DeviceID");
            _picklistType = dr.GetString("PicklistType");
            _name = dr.GetString("Name");
            _memo = dr.GetString("Memo");
            _locationID = dr.GetInt32("LocationID");
            _createdBy = dr.GetString("CreatedBy");
            // Passing the field's own EmptyIsMin keeps each date's empty rule when the column
            // comes back null.
            _createdDate = dr.GetSmartDate("CreatedDate", _createdDate.EmptyIsMin);
            _lastModifiedBy = dr.GetString("LastModifiedBy");
            _lastModifiedDate = dr.GetSmartDate("LastModifiedDate", _lastModifiedDate.EmptyIsMin);
            _status = dr.GetString("Status");
            _submittedDate = dr.GetSmartDate("SubmittedDate", _submittedDate.EmptyIsMin);
            _linkedDocumentTypeID = dr.GetInt32("LinkedDocumentTypeID");
            _linkedDocumentID = dr.GetInt32("LinkedDocumentID");
            _linkedDocumentReferenceID = dr.GetInt32("LinkedDocumentReferenceID");
            _linkedDocumentType = dr.GetString("LinkedDocumentType");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }
    }
}
