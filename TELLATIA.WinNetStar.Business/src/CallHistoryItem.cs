/*
 * Represents one call-history row as a CSLA editable object that can stand alone or sit inside the
 * CallHistoryItems list. Three strings key the row: Id, caller number and called number.
 * Standalone use goes through the public factories and the data portal. The data portal routes to
 * the private DataPortal_ methods, each of which opens its own connection and calls a stored
 * procedure. List use goes through the internal child factories and Insert, Update and DeleteSelf,
 * which run on a connection the parent list has already opened. Setters report changes through
 * PropertyHasChanged, which updates IsDirty and reruns rules, and the save paths use IsNew and
 * IsDirty to choose between insert, update and skipping. Empty names, a zero duration or system
 * ID, and empty dates are written to the database as NULL.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    #region CallHistoryItem class

    /// <summary>
    /// CallHistoryItem (Editable).<br/>
    /// This is a generated <see cref="CallHistoryItem"/> business object.
    /// </summary>
	[Serializable()]
    public class CallHistoryItem : BusinessBase<CallHistoryItem>
    {
        #region private fields

        /// <summary>
        /// First key part. Id has no setter, so this changes only in the keyed constructor,
        /// DataPortal_Create and FetchObject.
        /// </summary>
        private string _id = string.Empty;
        private string _callerPhoneNumber = string.Empty;
        private string _calledPhoneNumber = string.Empty;
        private string _callOrigin = string.Empty;
        /// <summary>
        /// The start time defaults to today's date at midnight, while the end time starts empty;
        /// SmartDate(false) makes an empty end date count as the largest date rather than the
        /// smallest.
        /// </summary>
        private SmartDate _callStartTime = new SmartDate(DateTime.Today);
        private SmartDate _callEndTime = new SmartDate(false);
        /// <summary>
        /// A value of 0 here and in _systemID means "no value": the parameter builders send NULL
        /// for it.
        /// </summary>
        private int _callDuration;
        private int _systemID;
        private string _callerName = string.Empty;
        private string _calledName = string.Empty;
        private string _userName = string.Empty;
        private string _lastStatus = string.Empty;

        /// <summary>
        /// Kept outside change tracking: setting it never calls PropertyHasChanged, so it cannot
        /// make the object dirty, and no fetch or save reads or writes it.
        /// </summary>
        public string LastStatus
        {
            get { return _lastStatus; }
            set { _lastStatus = value; }
        }
        #endregion

        #region Business Methods

        /// <summary>
        /// Gets the Id.
        /// </summary>
        /// <value>The Id.</value>
        [System.ComponentModel.DataObjectField(true, false)]
        public string Id
        {
            get { return _id; }
        }

        /// <summary>
        /// Gets or sets the Caller Phone Number.
        /// </summary>
        /// <value>The Caller Phone Number.</value>
        [System.ComponentModel.DataObjectField(true, false)]
        public string CallerPhoneNumber
        {
            get { return _callerPhoneNumber; }
            set
            {
                // Assigning the same text again is a no-op, so it does not mark the object dirty;
                // string Equals compares ordinally and is case-sensitive.
                if (!_callerPhoneNumber.Equals(value))
                {
                    _callerPhoneNumber = value;
                    PropertyHasChanged("CallerPhoneNumber");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Called Phone Number.
        /// </summary>
        /// <value>The Called Phone Number.</value>
        [System.ComponentModel.DataObjectField(true, false)]
        public string CalledPhoneNumber
        {
            get { return _calledPhoneNumber; }
            set
            {
                if (!_calledPhoneNumber.Equals(value))
                {
                    _calledPhoneNumber = value;
                    PropertyHasChanged("CalledPhoneNumber");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Call Origin.
        /// </summary>
        /// <value>The Call Origin.</value>
        public string CallOrigin
        {
            get { return _callOrigin; }
            set
            {
                // Null is stored as an empty string, so later Equals calls never meet null; the
                // StringRequired rule then reports the empty value as broken.
                if (value == null) value = string.Empty;
                if (!_callOrigin.Equals(value))
                {
                    _callOrigin = value;
                    PropertyHasChanged("CallOrigin");
                }
            }
        }

        /// <summary>
        /// Gets the Call Start Time.
        /// </summary>
        /// <value>The Call Start Time.</value>
        public DateTime CallStartTime
        {
            // Returns the underlying DateTime; unless a fetch or the string setter changed it,
            // this is today at midnight.
            get { return _callStartTime.Date; }
        }

        /// <summary>
        /// Gets or sets the Call Start Time.
        /// </summary>
        /// <value>The Call Start Time.</value>
        public string CallStartTimeString
        {
            // Text gives the formatted date, or an empty string for an empty date; setting Text
            // parses the string, and an empty string makes the date empty.
            get { return _callStartTime.Text; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_callStartTime.Equals(value))
                {
                    _callStartTime.Text = value;
                    // Rules and change events use the name CallStartTimeString, which is also the
                    // name the required rule is registered under.
                    PropertyHasChanged("CallStartTimeString");
                }
            }
        }

        /// <summary>
        /// Gets the Call End Time.
        /// </summary>
        /// <value>The Call End Time.</value>
        public DateTime CallEndTime
        {
            // An empty end date reads as DateTime.MaxValue because it was created with
            // empty-is-min set to false.
            get { return _callEndTime.Date; }
        }

        /// <summary>
        /// Gets or sets the Call End Time.
        /// </summary>
        /// <value>The Call End Time.</value>
        public string CallEndTimeString
        {
            get { return _callEndTime.Text; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_callEndTime.Equals(value))
                {
                    _callEndTime.Text = value;
                    PropertyHasChanged("CallEndTimeString");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Call Duration.
        /// </summary>
        /// <value>The Call Duration.</value>
        public int CallDuration
        {
            get { return _callDuration; }
            set
            {
                // Setting the same number again does not mark the object dirty.
                if (!_callDuration.Equals(value))
                {
                    _callDuration = value;
                    PropertyHasChanged("CallDuration");
                }
            }
        }

        /// <summary>
        /// Gets or sets the System ID.
        /// </summary>
        /// <value>The System ID.</value>
        public int SystemID
        {
            get { return _systemID; }
            set
            {
                if (!_systemID.Equals(value))
                {
                    _systemID = value;
                    PropertyHasChanged("SystemID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Caller Name.
        /// </summary>
        /// <value>The Caller Name.</value>
        public string CallerName
        {
            get { return _callerName; }
            set
            {
                // Null becomes an empty string here, and an empty name is later saved as NULL by
                // the parameter builders.
                if (value == null) value = string.Empty;
                if (!_callerName.Equals(value))
                {
                    _callerName = value;
                    PropertyHasChanged("CallerName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Called Name.
        /// </summary>
        /// <value>The Called Name.</value>
        public string CalledName
        {
            get { return _calledName; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_calledName.Equals(value))
                {
                    _calledName = value;
                    PropertyHasChanged("CalledName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the User Name.
        /// </summary>
        /// <value>The User Name.</value>
        public string UserName
        {
            get { return _userName; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_userName.Equals(value))
                {
                    _userName = value;
                    PropertyHasChanged("UserName");
                }
            }
        }

        /// <summary>
        /// Returns the value to use as the object's Id value.
        /// </summary>
        protected override object GetIdValue()
        {
            // Joins the three key parts with colons: for example, Id "A1", caller "100" and called
            // "200" give "A1:100:200". CSLA uses this value for the object's equality and string
            // form.
            return _id + ":" + _callerPhoneNumber + ":" + _calledPhoneNumber;
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// Adds custom validation rules; none are defined.
        /// </summary>
        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Adds the required and maximum length rules of the <see cref="CallHistoryItem"/> fields.
        /// </summary>
        private void AddCommonRules()
        {
            // Each key part and CallOrigin must be non-empty and at most 50 characters. The rule
            // names are property names and must match the strings passed to PropertyHasChanged, or
            // the rules will not rerun when the property changes.
            ValidationRules.AddRule(CommonRules.StringRequired, "Id");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Id", 50));

            ValidationRules.AddRule(CommonRules.StringRequired, "CallerPhoneNumber");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CallerPhoneNumber", 50));

            ValidationRules.AddRule(CommonRules.StringRequired, "CalledPhoneNumber");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CalledPhoneNumber", 50));

            ValidationRules.AddRule(CommonRules.StringRequired, "CallOrigin");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CallOrigin", 50));

            // The start time string is required but has no length limit; the three name fields
            // have only a 50-character limit, so they may be empty.
            ValidationRules.AddRule(CommonRules.StringRequired, "CallStartTimeString");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CallerName", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CalledName", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("UserName", 50));
        }

        /// <summary>
        /// Rules for adding rules to CallHistoryItems business object.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // CSLA calls this to register rules; AddCustomRules adds nothing, so the common rules
            // are the whole rule set.
            AddCommonRules();
            AddCustomRules();
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Used by the data portal and by the reader-based child factory; it is private so outside
        /// code must go through the factories.
        /// </summary>
        private CallHistoryItem()
        {
        }

        /// <summary>
        /// Factory method. Creates a new <see cref="CallHistoryItem"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="CallHistoryItem"/> object.</returns>
        public static CallHistoryItem NewCallHistoryItem(string id, string callerPhoneNumber, string calledPhoneNumber)
        {
            // DataPortal.Create runs the RunLocal DataPortal_Create below with this Criteria, so
            // no database is touched and the returned root object already has its rules checked.
            return DataPortal.Create<CallHistoryItem>(new Criteria(id, callerPhoneNumber, calledPhoneNumber));
        }

        /// <summary>
        /// Factory method. Loads a <see cref="CallHistoryItem"/> object, based on given parameters.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="CallHistoryItem"/> object.</returns>
        public static CallHistoryItem GetCallHistoryItem(string id, string callerPhoneNumber, string calledPhoneNumber)
        {
            // DataPortal.Fetch routes this Criteria to DataPortal_Fetch, which loads one row
            // through the GetCallHistoryItem procedure.
            return DataPortal.Fetch<CallHistoryItem>(new Criteria(id, callerPhoneNumber, calledPhoneNumber));
        }

        /// <summary>
        /// Factory method. Deletes a <see cref="CallHistoryItem"/> object, based on given parameters.
        /// </summary>
        /// <param name="id">The Id of the CallHistoryItem to delete.</param>
        public static void DeleteCallHistoryItem(string id, string callerPhoneNumber, string calledPhoneNumber)
        {
            // Deletes by key through DataPortal_Delete and the DeleteCallHistoryItem procedure,
            // without loading the object first.
            DataPortal.Delete(new Criteria(id, callerPhoneNumber, calledPhoneNumber));
        }

        /// <summary>
        /// Sets only the three key parts; the other fields keep their defaults, so the start time
        /// is today and the end time is empty.
        /// </summary>
        private CallHistoryItem(string id, string callerPhoneNumber, string calledPhoneNumber)
        {
            _id = id;
            _callerPhoneNumber = callerPhoneNumber;
            _calledPhoneNumber = calledPhoneNumber;
        }

        /// <summary>
        /// Builds a new child for a CallHistoryItems list without going through the data portal.
        /// CheckRules runs before the item is returned, so its broken rules (for example, an empty
        /// CallOrigin) are already listed. MarkAsChild makes a direct Save fail and leaves saving
        /// to the parent list.
        /// </summary>
        internal static CallHistoryItem NewCallHistoryItemChild(string id, string callerPhoneNumber, string calledPhoneNumber)
        {
            CallHistoryItem item = new CallHistoryItem(id, callerPhoneNumber, calledPhoneNumber);
            item.ValidationRules.CheckRules();
            
            item.MarkAsChild();
            
            return item;
        }

        /// <summary>
        /// Reads the row the caller's reader is already positioned on. MarkAsChild comes before
        /// Fetch, and Fetch calls MarkOld, so the item joins the list as an existing, unchanged
        /// child that the list will update rather than insert.
        /// </summary>
        internal static CallHistoryItem GetCallHistoryItem(SafeDataReader dr)
        {
            CallHistoryItem item = new CallHistoryItem();
            item.MarkAsChild();
            item.Fetch(dr);
            
            return item;
        }

        #endregion

        #region Data Access Methods

        /// <summary>
        /// RunLocal keeps this method in the caller's process even when the data portal is remote;
        /// it only copies the criteria into the fields and checks rules.
        /// </summary>
        [RunLocal]
        private void DataPortal_Create(Criteria criteria)
        {
            _id = criteria.Id;
            _callerPhoneNumber = criteria.CallerPhoneNumber;
            _calledPhoneNumber = criteria.CalledPhoneNumber;

            ValidationRules.CheckRules();
        }

        /// <summary>
        /// Manual means the data portal starts no transaction. The connection opened here serves
        /// the one command and closes when the using block ends.
        /// </summary>
        [Transactional(TransactionalTypes.Manual)]
        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
        }

        private void ExecuteFetch(SqlConnection cn, Criteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetCallHistoryItem";

                cm.Parameters.AddWithValue("@ID", criteria.Id);
                cm.Parameters.AddWithValue("@CallerPhoneNumber", criteria.CallerPhoneNumber);
                cm.Parameters.AddWithValue("@CalledPhoneNumber", criteria.CalledPhoneNumber);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Only the first row is loaded. Rules are checked after the fields are filled,
                    // so the broken-rule list reflects the stored values.
                    dr.Read();
                    FetchObject(dr);
                    ValidationRules.CheckRules();
                    FetchChildren(dr);
                }
            }
        }

        /// <summary>
        /// Inserts a new <see cref="CallHistoryItem"/> object in the database.
        /// </summary>
        [Transactional(TransactionalTypes.Manual)]
        protected override void DataPortal_Insert()
        {
            // Root insert runs AddCallHistory with every field; null is passed as the parent
            // because no list is involved, and UpdateChildren then does nothing.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteInsert(cn, null);
                UpdateChildren(cn);
            }
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="CallHistoryItem"/> object.
        /// </summary>
        [Transactional(TransactionalTypes.Manual)]
        protected override void DataPortal_Update()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // When nothing has changed, the UpdateCallHistory call is skipped, but the
                // connection is still opened.
                if (this.IsDirty)
                    ExecuteUpdate(cn, null);

                UpdateChildren(cn);
            }
        }

        /// <summary>
        /// Self deletes the <see cref="CallHistoryItem"/> object from database.
        /// </summary>
        [Transactional(TransactionalTypes.Manual)]
        protected override void DataPortal_DeleteSelf()
        {
            // Builds criteria from the current key fields, so a self-delete and the static delete
            // share DataPortal_Delete and the same stored procedure.
            DataPortal_Delete(new Criteria(_id, _callerPhoneNumber, _calledPhoneNumber));
        }

        /// <summary>
        /// Deletes the <see cref="CallHistoryItem"/> object from database.
        /// </summary>
        /// <param name="criteria">The delete criteria.</param>
        [Transactional(TransactionalTypes.Manual)]
        private void DataPortal_Delete(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteDelete(cn, criteria);
            }
        }

        /// <summary>
        /// Runs DeleteCallHistoryItem on whatever open connection it is given; both the root delete
        /// and the child DeleteSelf use it.
        /// </summary>
        private void ExecuteDelete(SqlConnection cn, Criteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteCallHistoryItem";

                cm.Parameters.AddWithValue("@ID", criteria.Id);
                cm.Parameters.AddWithValue("@CallerPhoneNumber", criteria.CallerPhoneNumber);
                cm.Parameters.AddWithValue("@CalledPhoneNumber", criteria.CalledPhoneNumber);

                cm.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Loads a child in this order: fields first, then MarkOld so the item counts as existing
        /// and unchanged, then a rule check against the loaded values; FetchChildren has no body.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // Column names must match the result sets of the GetCallHistoryItem and GetCallHistory
            // procedures. SafeDataReader turns NULL strings into empty strings and NULL integers
            // into 0, which matches how the save parameters write those values.
            _id = dr.GetString("ID");
            _callerPhoneNumber = dr.GetString("CallerPhoneNumber");
            _calledPhoneNumber = dr.GetString("CalledPhoneNumber");

            _callOrigin = dr.GetString("CallOrigin");
            // Passing each field's current EmptyIsMin keeps its empty setting, so a NULL end time
            // comes back as an empty date that still reads as the largest value.
            _callStartTime = dr.GetSmartDate("CallStartTime", _callStartTime.EmptyIsMin);
            _callEndTime = dr.GetSmartDate("CallEndTime", _callEndTime.EmptyIsMin);
            _callDuration = dr.GetInt32("CallDuration");
            _systemID = dr.GetInt32("SystemID");
            _callerName = dr.GetString("CallerName");
            _calledName = dr.GetString("CalledName");
            _userName = dr.GetString("UserName");

        }
        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// Called by the parent list for items whose IsNew is set. Unchanged items are skipped.
        /// After the insert, MarkOld makes the item existing and clean, so the next list save sends
        /// it to Update instead.
        /// </summary>
        internal void Insert(SqlConnection cn, CallHistoryItems parent)
        {
            if (!IsDirty) return;

            ExecuteInsert(cn, parent);
            MarkOld();
            UpdateChildren(cn);
        }

        /// <summary>
        /// Runs the AddCallHistory procedure on the given connection; both the root
        /// DataPortal_Insert and the child Insert use it.
        /// </summary>
        private void ExecuteInsert(SqlConnection cn, CallHistoryItems parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddCallHistory";

                AddInsertParameters(cm, parent);

                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The key fields and CallOrigin are sent as they are, and the dates use DBValue, which is
        /// DBNull for an empty SmartDate. Zero numbers and empty names are sent as DBNull: for
        /// example, CallDuration 0 and CallerName "" send NULL, while CallDuration 95 sends 95.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm, CallHistoryItems parent)
        {

            cm.Parameters.AddWithValue("@ID", _id);
            cm.Parameters.AddWithValue("@CallerPhoneNumber", _callerPhoneNumber);
            cm.Parameters.AddWithValue("@CalledPhoneNumber", _calledPhoneNumber);
            cm.Parameters.AddWithValue("@CallOrigin", _callOrigin);
            cm.Parameters.AddWithValue("@CallStartTime",
                _callStartTime.DBValue);
            cm.Parameters.AddWithValue("@CallEndTime",
                _callEndTime.DBValue);
            if (_callDuration != 0)
                cm.Parameters.AddWithValue("@CallDuration", _callDuration);
            else
                cm.Parameters.AddWithValue("@CallDuration", DBNull.Value);
            if (_systemID != 0)
                cm.Parameters.AddWithValue("@SystemID", _systemID);
            else
                cm.Parameters.AddWithValue("@SystemID", DBNull.Value);
            if (_callerName.Length > 0)
                cm.Parameters.AddWithValue("@CallerName", _callerName);
            else
                cm.Parameters.AddWithValue("@CallerName", DBNull.Value);
            if (_calledName.Length > 0)
                cm.Parameters.AddWithValue("@CalledName", _calledName);
            else
                cm.Parameters.AddWithValue("@CalledName", DBNull.Value);
            if (_userName.Length > 0)
                cm.Parameters.AddWithValue("@UserName", _userName);
            else
                cm.Parameters.AddWithValue("@UserName", DBNull.Value);
        }

        /// <summary>
        /// Called by the parent list for items that are not new. It returns at once when the item
        /// is unchanged; otherwise it runs UpdateCallHistory, and MarkOld clears the dirty flag.
        /// </summary>
        internal void Update(SqlConnection cn, CallHistoryItems parent)
        {
            if (!IsDirty)
                return;

            if (this.IsDirty)
            {
                ExecuteUpdate(cn, parent);
                MarkOld();
            }

            UpdateChildren(cn);
        }

        /// <summary>
        /// Runs the UpdateCallHistory procedure on the given connection; both the root
        /// DataPortal_Update and the child Update use it.
        /// </summary>
        private void ExecuteUpdate(SqlConnection cn, CallHistoryItems parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateCallHistory";

                AddUpdateParameters(cm, parent);

                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Uses the same parameter names and the same NULL mapping for zero, empty and empty-date
        /// values as AddInsertParameters, so both procedures receive matching parameter lists.
        /// </summary>
        private void AddUpdateParameters(SqlCommand cm, CallHistoryItems parent)
        {
            cm.Parameters.AddWithValue("@ID", _id);
            cm.Parameters.AddWithValue("@CallerPhoneNumber", _callerPhoneNumber);
            cm.Parameters.AddWithValue("@CalledPhoneNumber", _calledPhoneNumber);
            cm.Parameters.AddWithValue("@CallOrigin", _callOrigin);
            cm.Parameters.AddWithValue("@CallStartTime",
                _callStartTime.DBValue);
            cm.Parameters.AddWithValue("@CallEndTime",
                _callEndTime.DBValue);
            if (_callDuration != 0)
                cm.Parameters.AddWithValue("@CallDuration", _callDuration);
            else
                cm.Parameters.AddWithValue("@CallDuration", DBNull.Value);
            if (_systemID != 0)
                cm.Parameters.AddWithValue("@SystemID", _systemID);
            else
                cm.Parameters.AddWithValue("@SystemID", DBNull.Value);
            if (_callerName.Length > 0)
                cm.Parameters.AddWithValue("@CallerName", _callerName);
            else
                cm.Parameters.AddWithValue("@CallerName", DBNull.Value);
            if (_calledName.Length > 0)
                cm.Parameters.AddWithValue("@CalledName", _calledName);
            else
                cm.Parameters.AddWithValue("@CalledName", DBNull.Value);
            if (_userName.Length > 0)
                cm.Parameters.AddWithValue("@UserName", _userName);
            else
                cm.Parameters.AddWithValue("@UserName", DBNull.Value);
        }

        /// <summary>
        /// Has no body, so the calls to it after insert and update do nothing.
        /// </summary>
        private void UpdateChildren(SqlConnection cn)
        {
        }

        /// <summary>
        /// Called by the parent list, on its shared connection, for each item in DeletedList. It
        /// makes no database call when the item is unchanged or new. Otherwise it runs
        /// DeleteCallHistoryItem with the item's current key values, and MarkNew then flags the
        /// item as not stored.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            if (!IsDirty)
                return;

            // if we're new then don't update the database
            if (this.IsNew) return;

            ExecuteDelete(cn, new Criteria(_id, _callerPhoneNumber, _calledPhoneNumber));
            MarkNew();
        }

        #endregion

        #region Nested Criteria Class

        /// <summary>
        /// Serializable so it can travel to a remote data portal, which picks DataPortal_Create,
        /// DataPortal_Fetch or DataPortal_Delete by matching this parameter type.
        /// </summary>
        [Serializable]
        private class Criteria
        {
            public string Id;
            public string CallerPhoneNumber;
            public string CalledPhoneNumber;

            /// <summary>
            /// Criteria Class Constructor
            /// </summary>
            public Criteria(string id, string callerPhoneNumber, string calledPhoneNumber)
            {
                Id = id;
                CallerPhoneNumber = callerPhoneNumber;
                CalledPhoneNumber = calledPhoneNumber;
            }
        }

        #endregion
    }
    #endregion

}
