/*
 * Represents one note tied to a party, as a child object that its list creates or loads and saves
 * through the connection the list opens. Its fields are filled from a reader row, checked against
 * required and length rules, and written with insert, update and delete stored procedures. Until
 * the insert returns a database key, a new note carries a negative id from a shared counter, so
 * unsaved notes can be told apart and found by id. Insert and Update write only dirty notes, and
 * Update stamps the audit fields before writing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Security;
using Csla.Validation;
using System.Threading;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class Notebook : BusinessBase<Notebook>
    {
        #region Properties

        /// <summary>
        /// Shared by all notes in the process and only ever decremented, so new notes get -1, -2,
        /// -3 and so on, never matching a positive database key.
        /// </summary>
        private static int _lastId;

        /// <summary>
        /// Positive key for a loaded or inserted note, negative for a new unsaved one; GetIdValue
        /// returns it, so the note's identity changes when the insert sets the real key.
        /// </summary>
        private int _id;
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get
            {
                CanReadProperty("Id", true);
                return _id;
            }
        }

        private int _partyId;
        public int PartyId
        {
            get
            {
                CanReadProperty("PartyId", true);
                return _partyId;
            }
            set
            {
                CanWriteProperty("PartyId", true);
                if (!_partyId.Equals(value))
                {
                    _partyId = value;
                    PropertyHasChanged("PartyId");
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
                // Null becomes empty and the text is trimmed before comparing, so "  hello " is
                // stored as "hello", and a change in surrounding spaces alone does not mark the
                // note dirty.
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (_note != value)
                {
                    _note = value;
                    PropertyHasChanged("Note");
                }
            }
        }

        /// <summary>
        /// Defaults to the moment the note object is created, not when it is saved; the insert
        /// sends this value.
        /// </summary>
        private SmartDate _dateEntered = new SmartDate(DateTime.Now);
        public DateTime DateEntered
        {
            get
            {
                CanReadProperty("DateEntered", true);
                return _dateEntered.Date;
            }
        }

        public string DateEnteredString
        {
            get
            {
                CanReadProperty("DateEnteredString", true);
                return _dateEntered.Text;
            }
            set
            {
                CanWriteProperty("DateEnteredString", true);
                if (value == null) value = string.Empty;
                if (!_dateEntered.Equals(value))
                {
                    _dateEntered.Text = value;
                    PropertyHasChanged("DateEnteredString");
                }
            }
        }

        private bool _autoDisplay;
        public bool AutoDisplay
        {
            get
            {
                CanReadProperty("AutoDisplay", true);
                return _autoDisplay;
            }
            set
            {
                CanWriteProperty("AutoDisplay", true);
                if (!_autoDisplay.Equals(value))
                {
                    _autoDisplay = value;
                    PropertyHasChanged("AutoDisplay");
                }
            }
        }

        /// <summary>
        /// A plain int with no change tracking or rules; it is reset to 0 on fetch and never sent
        /// to the database.
        /// </summary>
        private int _IsSelectedForDeletion;

        public int IsSelectedForDeletion
        {
            get { return _IsSelectedForDeletion; }
            set { _IsSelectedForDeletion = value; }
        }
        /// <summary>
        /// Taken from the current user when the note is created; ExecuteUpdate replaces it before
        /// each update.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        public string LastModifiedBy
        {
            get
            {
                CanReadProperty("LastModifiedBy", true);
                return _lastModifiedBy;
            }
            set
            {
                CanWriteProperty("LastModifiedBy", true);
                if (value == null) value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
        public DateTime LastModifiedDate
        {
            get
            {
                CanReadProperty("LastModifiedDate", true);
                return _lastModifiedDate.Date;
            }
        }

        public string LastModifiedDateString
        {
            get
            {
                CanReadProperty("LastModifiedDateString", true);
                return _lastModifiedDate.Text;
            }
            set
            {
                CanWriteProperty("LastModifiedDateString", true);
                if (value == null) value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        #endregion

        #region Key Properties
        protected override object GetIdValue()
        {
            return _id;
        }
       
        #endregion

        #region Validation Rules

        private void AddCommonRules()
        {

            // Note is required and at most 8000 characters; LastModifiedBy is required and at most
            // 50, so a longer user name makes the note invalid.
            ValidationRules.AddRule(CommonRules.StringRequired, "Note");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Note", 8000));
            ValidationRules.AddRule(CommonRules.StringRequired, "DateEnteredString");
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        private void AddCustomRules()
        {
        }
        #endregion

        #region Factory Methods

        internal static Notebook NewNotebook()
        {
            return new Notebook();
        }

        internal static Notebook GetNotebook(SafeDataReader dr)
        {
            return new Notebook(dr);
        }

        /// <summary>
        /// Rules are checked at creation, so a new note with an empty Note is reported invalid
        /// right away.
        /// </summary>
        private Notebook()
        {
            /* require use of factory methods */
            ValidationRules.CheckRules();
            MarkAsChild();
            // Interlocked makes the decrement atomic, so notes created on different threads still
            // get distinct negative ids.
            _id = Interlocked.Decrement(ref _lastId);
        }

        private Notebook(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }
        #endregion

        #region Data Access
        // called to load data from database into busines object fields
        private void Fetch(SafeDataReader dr)
        {
            // Fields load first, MarkOld then marks the note as existing and clean, and the rules
            // run on the loaded values after that.
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // SafeDataReader turns database nulls into 0, false or an empty string instead of
            // throwing.
            _id = dr.GetInt32("Notebook_ID");
            _partyId = dr.GetInt32("Party_ID");
            _note = dr.GetString("Note");
            // The date columns keep the EmptyIsMin setting of the current field when loaded.
            _dateEntered = dr.GetSmartDate("Date_Entered", _dateEntered.EmptyIsMin);
            _autoDisplay = dr.GetBoolean("AutoDisplay");
            _IsSelectedForDeletion = 0;
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        // called to insert new object into database
        internal void Insert(SqlConnection cn)
        {
            // A new note that was never changed is not written and stays new.
            if (!IsDirty) return;
            ExecuteInsert(cn);
            MarkOld();

            // update child objects
            UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // A command timeout of 0 lets the command wait without a limit.
                cm.CommandTimeout = 0;

                cm.CommandText = "AddNotebook";
                AddInsertParameters(cm);

                cm.ExecuteNonQuery();
                // The procedure returns the new key, which replaces the negative temporary id.
                _id = (int)cm.Parameters["@NewNotebook_ID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Party_ID", _partyId);
            cm.Parameters.AddWithValue("@Note", _note);
            cm.Parameters.AddWithValue("@Date_Entered", _dateEntered.DBValue);
            cm.Parameters.AddWithValue("@AutoDisplay", _autoDisplay);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

            // The temporary id only sets the parameter type; as an output parameter it is
            // overwritten by the procedure.
            cm.Parameters.AddWithValue("@NewNotebook_ID", _id).Direction = ParameterDirection.Output;
        }

        internal void Update(SqlConnection cn)
        {
            if (!IsDirty) return;
            if (base.IsDirty)
            {
                ExecuteUpdate(cn);
                MarkOld();
            }
            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn)
        {
            // The audit fields are set directly, bypassing PropertyHasChanged, so the stamp does
            // not mark the note dirty; the update then sends them with the other fields.
            _lastModifiedDate = new SmartDate(DateTime.Now);
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateNotebook";

                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Notebook_ID", _id);
            cm.Parameters.AddWithValue("@Party_ID", _partyId);
            cm.Parameters.AddWithValue("@Note", _note);
            // Date_Entered is sent on every update, so a changed DateEnteredString is saved here
            // as well.
            cm.Parameters.AddWithValue("@Date_Entered", _dateEntered.DBValue);
            cm.Parameters.AddWithValue("@AutoDisplay", _autoDisplay);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        private void UpdateChildren(SqlConnection cn)
        {
        }

        // called to hadnle "self deleting" object
        internal void DeleteSelf(SqlConnection cn)
        {
            // Only a saved note has a row: a new note in the deleted list is dropped without a
            // database call, and MarkNew afterwards marks the object as having no row.
            if (!IsDirty) return;
            // if we're new then don't update the database
            if (IsNew) return;
            ExecuteDelete(cn);
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteNotebook";

                cm.Parameters.AddWithValue("@Notebook_ID", _id);
                cm.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
