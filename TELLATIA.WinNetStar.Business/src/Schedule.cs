/*
 * Defines a child business object for one schedule entry, built on the CSLA framework and stored
 * in SQL Server through stored procedures. A parent creates instances through NewSchedule or
 * GetSchedule and later passes its open SqlConnection to Insert, Update or DeleteSelf. New objects
 * take a temporary negative Id from a counter shared by all instances, and the database key
 * replaces it after insert. Property setters record only real changes, so dirty tracking and rule
 * checks follow edits. On write, empty strings, zero numbers and a false AllDay are sent as
 * database NULL.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Core;
using Csla.Security;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class Schedule : BusinessBase<Schedule>
    {
        /// <summary>
        /// Shared by every instance in the process and only ever decremented, so new objects get
        /// -1, -2, -3 and so on. These values cannot clash with keys read from the database as long
        /// as those keys are positive.
        /// </summary>
        private static int _lastId;
        private int _id;
        private int _locationID;
        /// <summary>
        /// Defaults for a new entry; they are non-empty, so the StringRequired rules on EventType
        /// and Subject pass at creation.
        /// </summary>
        private string _eventType = "General Journal Entry";
        private string _subject = "Rent Expense";
        private string _description = string.Empty;
        private int _label;
        private DateTime _startTime;
        private DateTime _endTime;
        private string _location = string.Empty;
        private bool _allDay;
        private string _recurrence = string.Empty;
        /// <summary>
        /// Captured once, when the object is constructed, from the identity on the current CSLA
        /// application context.
        /// </summary>
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
        /// <summary>
        /// Holds today's date with no time part; it is written as Last_Modified_Date and exposed
        /// both as a DateTime and as text.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
        private string _reminderInfo = string.Empty;
        private int _status;
        private int _resourceID;

        #region Business Methods

        /// <summary>
        /// Marks Id as key and identity for data-binding tools. It has no setter: it changes only
        /// in the constructor, FetchObject or ExecuteInsert.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        public int LocationID
        {
            get { return _locationID; }
            // Every setter below follows the same pattern: it compares first, so assigning the
            // current value neither marks the object dirty nor raises a change notification.
            set
            {
                if (!_locationID.Equals(value))
                {
                    _locationID = value;
                    PropertyHasChanged("LocationID");
                }
            }
        }

        public string EventType
        {
            get { return _eventType; }
            set
            {
                // Null is turned into an empty string so the Equals call below never runs on null
                // and the string rules always see a value.
                if (value == null) value = string.Empty;
                if (!_eventType.Equals(value))
                {
                    _eventType = value;
                    PropertyHasChanged("EventType");
                }
            }
        }

        public string Subject
        {
            get { return _subject; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_subject.Equals(value))
                {
                    _subject = value;
                    PropertyHasChanged("Subject");
                }
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        public int Label
        {
            get { return _label; }
            set
            {
                if (!_label.Equals(value))
                {
                    _label = value;
                    PropertyHasChanged("Label");
                }
            }
        }

        public DateTime StartTime
        {
            get { return _startTime; }
            set
            {
                if (!_startTime.Equals(value))
                {
                    _startTime = value;
                    PropertyHasChanged("StartTime");
                }
            }
        }

        public DateTime EndTime
        {
            get { return _endTime; }
            set
            {
                if (!_endTime.Equals(value))
                {
                    _endTime = value;
                    PropertyHasChanged("EndTime");
                }
            }
        }

        public string Location
        {
            get { return _location; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_location.Equals(value))
                {
                    _location = value;
                    PropertyHasChanged("Location");
                }
            }
        }

        public bool AllDay
        {
            get { return _allDay; }
            set
            {
                if (!_allDay.Equals(value))
                {
                    _allDay = value;
                    PropertyHasChanged("AllDay");
                }
            }
        }

        public string Recurrence
        {
            get { return _recurrence; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_recurrence.Equals(value))
                {
                    _recurrence = value;
                    PropertyHasChanged("Recurrence");
                }
            }
        }

        public string LastModifiedBy
        {
            get { return _lastModifiedBy; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        public DateTime LastModifiedDate
        {
            // Read-only view of the stored date; changes come in through LastModifiedDateString.
            get { return _lastModifiedDate.Date; }
        }

        public string LastModifiedDateString
        {
            get { return _lastModifiedDate.Text; }
            set
            {
                if (value == null) value = string.Empty;
                // The SmartDate is compared with the incoming text. If they differ, assigning Text
                // makes SmartDate parse the string into its date.
                if (!_lastModifiedDate.Equals((object)value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        public string ReminderInfo
        {
            get { return _reminderInfo; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_reminderInfo.Equals(value))
                {
                    _reminderInfo = value;
                    PropertyHasChanged("ReminderInfo");
                }
            }
        }

        public int Status
        {
            get { return _status; }
            set
            {
                if (!_status.Equals(value))
                {
                    _status = value;
                    PropertyHasChanged("Status");
                }
            }
        }

        public int ResourceID
        {
            get { return _resourceID; }
            set
            {
                if (!_resourceID.Equals(value))
                {
                    _resourceID = value;
                    PropertyHasChanged("ResourceID");
                }
            }
        }

        /// <summary>
        /// Returns the Id property value.
        /// </summary>
        /// <returns>The Id property value as object.</returns>
        protected override Object GetIdValue()
        { return _id; }

        /// <summary>
        /// Any custom rules can be implmeneted here.
        /// </summary>
        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Add common rules like Required, MaxLength, 
        /// RegExMatch etc. here.
        /// </summary>
        private void AddCommonRules()
        {
            // EventType, Subject, LastModifiedBy and LastModifiedDateString must be non-empty. The
            // max lengths, such as 50 for Subject and 255 for Description, cap what the stored
            // procedures receive.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "EventType");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
              new Csla.Validation.CommonRules.MaxLengthRuleArgs("EventType", 50));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "Subject");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
              new Csla.Validation.CommonRules.MaxLengthRuleArgs("Subject", 50));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
              new Csla.Validation.CommonRules.MaxLengthRuleArgs("Description", 255));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
              new Csla.Validation.CommonRules.MaxLengthRuleArgs("Location", 50));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
              new Csla.Validation.CommonRules.MaxLengthRuleArgs("Recurrence", 255));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
              new Csla.Validation.CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));

            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LastModifiedDateString");
        }

        /// <summary>
        /// Add instance business rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // CSLA calls this when it sets up the rules for an instance. Common rules are
            // registered before any custom ones.
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Internal factory for the parent collection; a new entry starts valid or invalid
        /// according to its default field values.
        /// </summary>
        internal static Schedule NewSchedule()
        {
            return new Schedule();
        }

        internal static Schedule GetSchedule(SafeDataReader dr)
        {
            return new Schedule(dr);
        }

        private Schedule()
        {
            // Rules run at once, so a new object already reports whether its defaults are valid
            // before the user edits anything.
            ValidationRules.CheckRules();
            // As a child, the object cannot be saved on its own; its parent drives Insert, Update
            // and DeleteSelf.
            MarkAsChild();
            // Interlocked keeps the shared decrement atomic, so two threads creating objects
            // together still get distinct negative Ids.
            _id = System.Threading.Interlocked.Decrement(ref _lastId);
        }

        private Schedule(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            // MarkOld runs after fields are filled straight from the reader, bypassing the
            // setters, so a fetched object starts clean and is not new; its next save takes the
            // Update path.
            MarkOld();
            // Rules are checked against the fetched values, so data already in the database that
            // breaks a rule shows as broken at once.
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _locationID = dr.GetInt32("LocationID");
            _eventType = dr.GetString("EventType");
            _subject = dr.GetString("Subject");
            _description = dr.GetString("Description");
            _label = dr.GetInt32("Label");
            _startTime = dr.GetDateTime("StartTime");
            _endTime = dr.GetDateTime("EndTime");
            _location = dr.GetString("Location");
            _allDay = dr.GetBoolean("AllDay");
            _recurrence = dr.GetString("Recurrence");
            // Column names are not always the same as property names, for example Last_Modified_By
            // and Last_Modified_Date.
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // Passes the current EmptyIsMin setting so the fetched SmartDate handles empty dates
            // the same way as the default field.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _reminderInfo = dr.GetString("ReminderInfo");
            _status = dr.GetInt32("Status");
            _resourceID = dr.GetInt32("ResourceID");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// Skips a clean object. Otherwise it inserts, then marks the object old so the next save
        /// updates the row instead of inserting it again.
        /// </summary>
        internal void Insert(SqlConnection cn)
        {
            if (IsDirty == false)
                return;

            ExecuteInsert(cn);
            MarkOld();
            UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // A timeout of zero tells SqlCommand to wait for the procedure with no time limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "AddSchedule";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                // Replaces the temporary negative Id with the key that the procedure returns in
                // the output parameter @NewID.
                _id = (int)cm.Parameters["@NewID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@LocationID", _locationID);

            cm.Parameters.AddWithValue("@EventType", _eventType);

            cm.Parameters.AddWithValue("@Subject", _subject);

            // Each optional value is sent as NULL when it holds its empty value. SafeDataReader
            // reads NULL back as empty, zero or false, so for example Label 0 is stored as NULL
            // and fetched again as 0.
            if (_description.Length > 0)
                cm.Parameters.AddWithValue("@Description", _description);
            else
                cm.Parameters.AddWithValue("@Description", DBNull.Value);

            if (_label != 0)
                cm.Parameters.AddWithValue("@Label", _label);
            else
                cm.Parameters.AddWithValue("@Label", DBNull.Value);

            cm.Parameters.AddWithValue("@StartTime", _startTime);

            cm.Parameters.AddWithValue("@EndTime", _endTime);

            if (_location.Length > 0)
                cm.Parameters.AddWithValue("@Location", _location);
            else
                cm.Parameters.AddWithValue("@Location", DBNull.Value);

            // A false AllDay is stored as NULL rather than as 0; after a fetch both read as false.
            if (_allDay)
                cm.Parameters.AddWithValue("@AllDay", _allDay);
            else
                cm.Parameters.AddWithValue("@AllDay", DBNull.Value);

            if (_recurrence.Length > 0)
                cm.Parameters.AddWithValue("@Recurrence", _recurrence);
            else
                cm.Parameters.AddWithValue("@Recurrence", DBNull.Value);

            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);

            // DBValue turns the SmartDate into the value that goes to the database parameter.
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

            if (_reminderInfo.Length > 0)
                cm.Parameters.AddWithValue("@ReminderInfo", _reminderInfo);
            else
                cm.Parameters.AddWithValue("@ReminderInfo", DBNull.Value);

            if (_status != 0)
                cm.Parameters.AddWithValue("@Status", _status);
            else
                cm.Parameters.AddWithValue("@Status", DBNull.Value);

            if (_resourceID != 0)
                cm.Parameters.AddWithValue("@ResourceID", _resourceID);
            else
                cm.Parameters.AddWithValue("@ResourceID", DBNull.Value);

            // Direction is set after the value is added. The value passed in is only a starting
            // value; the procedure's output overwrites it.
            cm.Parameters.AddWithValue("@NewID", _id).Direction = ParameterDirection.Output;
        }

        /// <summary>
        /// The first check skips the call when nothing has changed. The second uses the base
        /// class's own dirty flag, so the UPDATE runs only when this object's fields changed, while
        /// UpdateChildren still runs.
        /// </summary>
        internal void Update(SqlConnection cn)
        {
            if (!IsDirty)
                return;

            if (base.IsDirty)
            {
                ExecuteUpdate(cn);
                MarkOld();
            }
            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {

                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateSchedule";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            // Same parameter mapping as AddInsertParameters, plus the key; both methods must be
            // changed together so inserts and updates store values the same way.
            cm.Parameters.AddWithValue("@ID", _id);

            cm.Parameters.AddWithValue("@LocationID", _locationID);

            cm.Parameters.AddWithValue("@EventType", _eventType);

            cm.Parameters.AddWithValue("@Subject", _subject);

            if (_description.Length > 0)
                cm.Parameters.AddWithValue("@Description", _description);
            else
                cm.Parameters.AddWithValue("@Description", DBNull.Value);

            if (_label != 0)
                cm.Parameters.AddWithValue("@Label", _label);
            else
                cm.Parameters.AddWithValue("@Label", DBNull.Value);

            cm.Parameters.AddWithValue("@StartTime", _startTime);

            cm.Parameters.AddWithValue("@EndTime", _endTime);

            if (_location.Length > 0)
                cm.Parameters.AddWithValue("@Location", _location);
            else
                cm.Parameters.AddWithValue("@Location", DBNull.Value);

            if (_allDay)
                cm.Parameters.AddWithValue("@AllDay", _allDay);
            else
                cm.Parameters.AddWithValue("@AllDay", DBNull.Value);

            if (_recurrence.Length > 0)
                cm.Parameters.AddWithValue("@Recurrence", _recurrence);
            else
                cm.Parameters.AddWithValue("@Recurrence", DBNull.Value);

            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);

            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

            if (_reminderInfo.Length > 0)
                cm.Parameters.AddWithValue("@ReminderInfo", _reminderInfo);
            else
                cm.Parameters.AddWithValue("@ReminderInfo", DBNull.Value);

            if (_status != 0)
                cm.Parameters.AddWithValue("@Status", _status);
            else
                cm.Parameters.AddWithValue("@Status", DBNull.Value);

            if (_resourceID != 0)
                cm.Parameters.AddWithValue("@ResourceID", _resourceID);
            else
                cm.Parameters.AddWithValue("@ResourceID", DBNull.Value);
        }

        private void UpdateChildren(SqlConnection cn)
        {
        }

        /// <summary>
        /// A new object has no row yet, so there is nothing to delete. After the delete, MarkNew
        /// makes the object count as unsaved again, so saving it later would insert a new row.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            if (!IsDirty)
                return;

            if (this.IsNew)
                return;

            ExecuteDelete(cn);
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteSchedule";
                // The row is found only by its key; no other column is checked.
                cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();
            }
        }

        #endregion

    }
}
