/*
 * Keeps one rental note for a wholegood, holding a contract flag, text, entry date, and
 * last-modified user and time, as a CSLA child object saved through its parent's transaction. A
 * note is either created with the current user, the current time and today's date, or loaded from
 * the current reader row and marked clean. Insert, Update and DeleteSelf each run a stored
 * procedure on the caller's SqlTransaction. Insert takes the wholegood id from the parent and
 * reads the new id back, while Update restamps the modified user and time before sending the row.
 */
using System;
using System.Text;
using Csla;
using Csla.Data;
using System.Data.SqlClient;
using Csla.Validation;
using Csla.Core;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class WholegoodRentalNote : BusinessBase<WholegoodRentalNote>
    {
        #region Business Properties and Methods

        int _databaseID;
        int _wholegoodID;
        bool _includeOnContract;
        string _note = string.Empty;
        /// <summary>
        /// Set to the current user's name when the object is built, which is what Insert sends;
        /// Update replaces it again.
        /// </summary>
        string _lastModifiedBy = ApplicationContext.User.Identity.Name;
        /// <summary>
        /// The last-modified value starts at the full current time, while the entry date below
        /// starts at today's date with no time part.
        /// </summary>
        SmartDate _lastModifiedDate = new SmartDate(System.DateTime.Now);
        SmartDate _dateEntered = new SmartDate(System.DateTime.Today);

        /// <summary>
        /// Marks the note new and dirty and clears both ids, so the next save through a list
        /// inserts it as a new row under whatever parent is passed in.
        /// </summary>
        public void MakeNew()
        { 
            MarkNew();
            _databaseID = 0;
            _wholegoodID = 0;
        }

        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseID
        {
            get
            {
                CanReadProperty("DatabaseID", true);
                return _databaseID;
            }
        }

        public int WholegoodID
        {
            get
            {
                CanReadProperty("WholegoodID", true);
                return _wholegoodID;
            }
            set
            {
                CanWriteProperty("WholegoodID", true);
                if (!_wholegoodID.Equals(value))
                {
                    _wholegoodID = value;
                    PropertyHasChanged("WholegoodID");
                }
            }
        }

        public bool IncludeOnContract
        {
            get
            {
                CanReadProperty("IncludeOnContract", true);
                return _includeOnContract;
            }
            set
            {
                CanWriteProperty("IncludeOnContract", true);
                if (!_includeOnContract.Equals(value))
                {
                    _includeOnContract = value;
                    PropertyHasChanged("IncludeOnContract");
                }
            }
        }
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
                // Null becomes an empty string, so the setter never stores null and the Equals
                // check and the Length test on save can run.
                if (value == null) value = string.Empty;
                if (!_note.Equals(value))
                {
                    _note = value;
                    PropertyHasChanged("Note");
                }
            }
        }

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

        /// <summary>
        /// Read-only date view of the last-modified time; it changes through LastModifiedDateString
        /// or when Update restamps it.
        /// </summary>
        public System.DateTime LastModifiedDate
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
                // Text form of the SmartDate; the required rule below applies to this property.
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

        public System.DateTime DateEntered
        {
            get
            {
                CanReadProperty("DateEntered", true);
                return _dateEntered.Date;
            }
            set
            {
                CanWriteProperty("DateEntered", true);
                if (!_dateEntered.Equals(value))
                {
                    _dateEntered.Date = value;
                    PropertyHasChanged("DateEntered");
                }
            }
        }
        /// <summary>
        /// Until a note is inserted, its identity is 0.
        /// </summary>
        protected override object GetIdValue()
        {
            return _databaseID;
        }
        #endregion // Business Properties and Methods

        #region Business Rules
        private void AddCustomRules()
        {
        }

        /// <summary>
        /// LastModifiedBy must be non-empty and at most 50 characters, and the modified date text
        /// must be present; e.g. a 51-character user name breaks the rule.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
        }


        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion // Business Rules

        #region Authorization Rules
        protected override void AddAuthorizationRules()
        {
        }

        #endregion // Authorization Rules

        #region Factory Methods

        internal static WholegoodRentalNote NewWholegoodRentalNote()
        {
            return new WholegoodRentalNote();
        }

        internal static WholegoodRentalNote GetWholegoodRentalNote(SafeDataReader dr)
        {
            return new WholegoodRentalNote(dr);
        }

        /// <summary>
        /// Rules are checked at construction, so a note built for a user whose identity name is
        /// empty starts out invalid.
        /// </summary>
        private WholegoodRentalNote()
        {
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private WholegoodRentalNote(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        /// <summary>
        /// Marks the fetched note clean and not new before checking rules, so loaded data with a
        /// broken rule is flagged but not saved unless it is changed.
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
 	        _databaseID = dr.GetInt32("DatabaseID");
 	        _wholegoodID = dr.GetInt32("WholegoodID");
 	        _includeOnContract = dr.GetBoolean("IncludeOnContract");
 	        _note = dr.GetString("Note");
 	        _lastModifiedBy = dr.GetString("Last_Modified_By");
 	        // Passing the existing field's EmptyIsMin keeps the same empty-date handling on the
 	        // fetched value.
 	        _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
 	        _dateEntered = dr.GetSmartDate("DateEntered", _dateEntered.EmptyIsMin);
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion // Factory Methods

        #region Data Access

        /// <summary>
        /// Skips clean notes; MarkOld after the insert routes later saves to Update.
        /// </summary>
        internal void Insert(SqlTransaction tr, Wholegood parent)
        {
            if (!IsDirty)
                return;
            ExecuteInsert(tr, parent);
            MarkOld();
            UpdateChildren(tr);
        }

        /// <summary>
        /// No CommandTimeout is set here, so the SqlCommand default applies.
        /// </summary>
        private void ExecuteInsert(SqlTransaction tr, Wholegood parent)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddWholegoodRentalNote";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // Reads the id the procedure assigned; before this line a new note's id is 0.
                _databaseID = (int)cm.Parameters["@NewDatabaseID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm, Wholegood parent)
        {
            // Takes the wholegood id from the parent without raising a property change.
            _wholegoodID = parent.Id;
            cm.Parameters.AddWithValue("@WholegoodID", _wholegoodID);
            cm.Parameters.AddWithValue("@IncludeOnContract", _includeOnContract);
            // An empty note is sent as NULL, not as an empty string.
            if (_note.Length > 0) 
                cm.Parameters.AddWithValue("@Note", _note);
            else
                cm.Parameters.AddWithValue("@Note", System.DBNull.Value);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            // DBValue sends NULL for an empty SmartDate.
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@DateEntered", _dateEntered.DBValue);
            cm.Parameters.AddWithValue("@NewDatabaseID", _databaseID).Direction = System.Data.ParameterDirection.Output;
        }

        internal void Update(SqlTransaction tr, Wholegood parent)
        {
            if (!IsDirty)
                return;
            if (base.IsDirty)
            {
                ExecuteUpdate(tr, parent);
                MarkOld();
            }
            UpdateChildren(tr);
        }

        private void ExecuteUpdate(SqlTransaction tr, Wholegood parent)
        {
            // Restamps the user and time on every update just before the parameters are built,
            // without raising property changes, so the values in memory match what was written.
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(System.DateTime.Now);
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateWholegoodRentalNote";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm, Wholegood parent)
        {
            cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
            cm.Parameters.AddWithValue("@WholegoodID", _wholegoodID);
            cm.Parameters.AddWithValue("@IncludeOnContract", _includeOnContract);
            if (_note.Length > 0) 
                cm.Parameters.AddWithValue("@Note", _note);
            else
                cm.Parameters.AddWithValue("@Note", System.DBNull.Value);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@DateEntered", _dateEntered.DBValue);
        }
        private void UpdateChildren(SqlTransaction tr)
        {
        }


        /// <summary>
        /// Does nothing for clean notes or ones never stored; after deletion, MarkNew lets the same
        /// object be inserted again.
        /// </summary>
        internal void DeleteSelf(SqlTransaction tr)
        {
            if (!IsDirty)
                return;
            if (this.IsNew)
                return;
            ExecuteDelete(tr);
            MarkNew();
        }

        private void ExecuteDelete(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeleteWholegoodRentalNote";
                cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
                cm.ExecuteNonQuery();
            }
        }

        #endregion // Data Access
    }
}
