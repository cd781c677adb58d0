/*
 * Holds one CRM event as a CSLA child object, with read, write and change tracking on each
 * property. Fetch fills it from a reader row; the owner then calls Insert or Update with its open
 * transaction and an IMasterDocument, and both use AddParameters for the columns they share.
 * Insert also sends CreatedBy and gets the new ID back, while Update first stamps the current user
 * and time as last modifier. The validation rules limit Status and CreatedBy to 50 characters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// The CRM event of a <see cref="CRMEventDocument"/> (editable child): who the event is for,
    /// who handles it, when it happens and its status. It is saved in the document's transaction
    /// under the document's ID.
    /// </summary>
    [Serializable()]
    public class CRMEvent : BusinessBase<CRMEvent>
    {
        #region Business Properties and Methods

        /// <summary>
        /// Zero until Insert stores the ID the database returns; marked as primary key and identity
        /// for data binding.
        /// </summary>
        private int _id = 0;
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get
            {
                CanReadProperty("Id", true);
                return _id;
            }
        }

        private int _documentID = 0;
        public int DocumentID
        {
            get
            {
                CanReadProperty("DocumentID", true);
                return _documentID;
            }
            set
            {
                CanWriteProperty("DocumentID", true);
                if (!_documentID.Equals(value))
                {
                    _documentID = value;
                    PropertyHasChanged("DocumentID");
                }
            }
        }

        private int _customerID = 0;
        public int CustomerID
        {
            get
            {
                CanReadProperty("CustomerID", true);
                return _customerID;
            }
            set
            {
                CanWriteProperty("CustomerID", true);
                if (!_customerID.Equals(value))
                {
                    _customerID = value;
                    PropertyHasChanged("CustomerID");
                }
            }
        }

        private int _salesmanID = 0;
        public int SalesmanID
        {
            get
            {
                CanReadProperty("SalesmanID", true);
                return _salesmanID;
            }
            set
            {
                CanWriteProperty("SalesmanID", true);
                if (!_salesmanID.Equals(value))
                {
                    _salesmanID = value;
                    PropertyHasChanged("SalesmanID");
                }
            }
        }

        private int _opportunityID = 0;
        public int OpportunityID
        {
            get
            {
                CanReadProperty("OpportunityID", true);
                return _opportunityID;
            }
            set
            {
                CanWriteProperty("OpportunityID", true);
                if (!_opportunityID.Equals(value))
                {
                    _opportunityID = value;
                    PropertyHasChanged("OpportunityID");
                }
            }
        }

        private int _assignedToID = 0;
        public int AssignedToID
        {
            get
            {
                CanReadProperty("AssignedToID", true);
                return _assignedToID;
            }
            set
            {
                CanWriteProperty("AssignedToID", true);
                if (!_assignedToID.Equals(value))
                {
                    _assignedToID = value;
                    PropertyHasChanged("AssignedToID");
                }
            }
        }

        private string _status = string.Empty;
        public string Status
        {
            get
            {
                CanReadProperty("Status", true);
                return _status;
            }
            set
            {
                CanWriteProperty("Status", true);
                if (value == null) value = string.Empty;
                if (!_status.Equals(value))
                {
                    _status = value;
                    PropertyHasChanged("Status");
                }
            }
        }

        private string _note = string.Empty;
        public string Note
        {
            get
            {
                CanReadProperty("Note", true);
                return _note;
            }
            set
            {
                CanWriteProperty("Note", true);
                if (value == null) value = string.Empty;
                if (!_note.Equals(value))
                {
                    _note = value;
                    PropertyHasChanged("Note");
                }
            }
        }

        /// <summary>
        /// A new event defaults to the time the object was built; Fetch replaces this with the
        /// stored date.
        /// </summary>
        private SmartDate _eventDate = new SmartDate(DateTime.Now);
        public DateTime EventDate
        {
            get
            {
                CanReadProperty("EventDate", true);
                return _eventDate.Date;
            }
            set
            {
                CanWriteProperty("EventDate", true);
                // Compares against the date the SmartDate holds and writes the new date into the
                // same field, marking the object changed only when the date differs.
                if (!_eventDate.Date.Equals(value))
                {
                    _eventDate.Date = value;
                    PropertyHasChanged("EventDate");
                }
            }
        }

        /// <summary>
        /// Taken from the current CSLA user when the object is built; Fetch overwrites it with the
        /// stored creator, and the property has no setter.
        /// </summary>
        private string _createdBy = Csla.ApplicationContext.User.Identity.Name;
        public string CreatedBy
        {
            get
            {
                CanReadProperty("CreatedBy", true);
                return _createdBy;
            }
        }

        /// <summary>
        /// Set when the object is built and refreshed by Update; Insert sends the values from
        /// construction time.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);

        /// <summary>
        /// Each broken rule on its own line with a "CRM Event:" prefix, so the document can join
        /// it with its other messages.
        /// </summary>
        public string BrokenRules
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (BrokenRule rule in this.BrokenRulesCollection)
                {
                    sb.Append("CRM Event:" + rule.Description + System.Environment.NewLine);
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Every unsaved event reports identity 0 until Insert assigns its ID.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Validation Rules

        private void AddCommonRules()
        {
            // StringMaxLength breaks the rule when the value is longer than 50 characters, and its
            // message then appears in BrokenRules.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Status", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CreatedBy", 50));
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
        }

        #endregion

        #region Factory Methods

        internal static CRMEvent NewCRMEvent()
        {
            return new CRMEvent();
        }

        internal static CRMEvent GetCRMEvent(SafeDataReader dr)
        {
            return new CRMEvent(dr);
        }

        /// <summary>
        /// Rules are checked at once so a new event already reports any broken rule; the object
        /// starts new and dirty.
        /// </summary>
        private CRMEvent()
        {
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private CRMEvent(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            _id = dr.GetInt32("CRMEventID");
            _documentID = dr.GetInt32("DocumentID");
            _customerID = dr.GetInt32("CustomerID");
            _salesmanID = dr.GetInt32("SalesmanID");
            _opportunityID = dr.GetInt32("OpportunityID");
            _assignedToID = dr.GetInt32("AssignedToID");
            _status = dr.GetString("Status");
            _note = dr.GetString("Note");
            // GetSmartDate turns a null column into an empty date and keeps the
            // empty-means-minimum setting of the default value.
            _eventDate = dr.GetSmartDate("EventDate", _eventDate.EmptyIsMin);
            _createdBy = dr.GetString("CreatedBy");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            // MarkOld clears the new and dirty flags so a just-read event is not saved again
            // unless something changes; the rules are then checked against the values read.
            MarkOld();
            ValidationRules.CheckRules();
        }

        internal void Insert(SqlTransaction tr, IMasterDocument parent)
        {
            // Clean events are skipped; a new event counts as dirty, so one that is added and
            // never edited is still inserted.
            if (!IsDirty)
                return;

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "AddCRMEvent";
                AddParameters(cm);
                // CreatedBy is sent only here, so Update never changes the stored creator.
                cm.Parameters.AddWithValue("@CreatedBy", _createdBy);
                // The current value only sets the parameter type; the output written by
                // AddCRMEvent becomes the event's Id.
                cm.Parameters.AddWithValue("@NewCRMEventID", _id);
                cm.Parameters["@NewCRMEventID"].Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                _id = (int)cm.Parameters["@NewCRMEventID"].Value;
            }
            MarkOld();
        }

        internal void Update(SqlTransaction tr, IMasterDocument parent)
        {
            if (!IsDirty)
                return;

            // The last-modified user and time are stamped before AddParameters reads them, so the
            // update records who saved it and when.
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateCRMEvent";
                cm.Parameters.AddWithValue("@CRMEventID", _id);
                AddParameters(cm);
                cm.ExecuteNonQuery();
            }
            // MarkOld leaves the event clean after the update, so the next save skips it unless
            // something changes.
            MarkOld();
        }

        /// <summary>
        /// Used by both Insert and Update; DocumentID is sent as the property holds it, and Status
        /// is sent as is, even when empty.
        /// </summary>
        private void AddParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@DocumentID", _documentID);
            cm.Parameters.AddWithValue("@CustomerID", _customerID);
            cm.Parameters.AddWithValue("@SalesmanID", _salesmanID);
            cm.Parameters.AddWithValue("@OpportunityID", _opportunityID);
            cm.Parameters.AddWithValue("@AssignedToID", _assignedToID);
            // DBValue sends DBNull for an empty date instead of a minimum DateTime.
            cm.Parameters.AddWithValue("@EventDate", _eventDate.DBValue);
            cm.Parameters.AddWithValue("@Status", _status);
            // An empty note is stored as NULL, so a note cleared to empty becomes NULL in the row.
            if (_note.Length > 0) { cm.Parameters.AddWithValue("@Note", _note); } else { cm.Parameters.AddWithValue("@Note", DBNull.Value); }
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        #endregion
    }
}
