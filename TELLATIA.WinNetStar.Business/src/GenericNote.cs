/*
 * Keeps one note and saves it as part of its notebook's save. A note comes either new from
 * NewGenericNote, stamped with the current user and time, or from a reader row through
 * GetGenericNote. Either way it is a child, saved only by Insert, Update or DeleteSelf on the
 * parent's transaction. Insert takes the parent's id from the INotebookContainer and reads back
 * the new Database_ID, while Update first refreshes the last-modified user and time. Both share
 * AddParameters, which sends an empty EnteredBy or Note as a database null, and MakeNew turns a
 * loaded note back into a new one.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// One note of a <see cref="GenericNotebook"/> (editable child). A note belongs to its parent
    /// by Parent_ID and Parent_Type, so one table holds the notes of every kind of parent.
    /// </summary>
    [Serializable()]
    public class GenericNote : BusinessBase<GenericNote>
    {
        #region enums

        /// <summary>
        /// Parent types the callers name; FixedAsset (2), ServiceDocumentDetail (5) and Loan (6)
        /// set theirs as numbers.
        /// </summary>
        public enum eParent
        {
            /// <summary>
            /// Only Wholegood has a name here; the other parent types stay plain integers in
            /// ParentType.
            /// </summary>
            Wholegood = 1
        }

        #endregion

        #region Business Methods

        private int _databaseId;
        /// <summary>
        /// Marks DatabaseId as the key and an identity column for data-binding designers.
        /// </summary>
        [DataObjectField(true, true)]
        public int DatabaseId
        {
            get
            {
                CanReadProperty("DatabaseId", true);
                return _databaseId;
            }
        }

        private int _parentId;
        public int ParentId
        {
            get
            {
                CanReadProperty("ParentId", true);
                return _parentId;
            }
            set
            {
                CanWriteProperty("ParentId", true);
                if (!_parentId.Equals(value))
                {
                    _parentId = value;
                    PropertyHasChanged("ParentId");
                }
            }
        }

        private int _parentType;
        public int ParentType
        {
            get
            {
                CanReadProperty("ParentType", true);
                return _parentType;
            }
            set
            {
                CanWriteProperty("ParentType", true);
                if (!_parentType.Equals(value))
                {
                    _parentType = value;
                    PropertyHasChanged("ParentType");
                }
            }
        }

        /// <summary>
        /// The defaults are the creation time and the current CSLA user. A fetched note overwrites
        /// them from its row, so only a new note keeps them.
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

        private string _enteredBy = Csla.ApplicationContext.User.Identity.Name;
        public string EnteredBy
        {
            get
            {
                CanReadProperty("EnteredBy", true);
                return _enteredBy;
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
                // A null note becomes an empty string, which AddParameters then stores as a
                // database null.
                if (value == null) value = string.Empty;
                if (!_note.Equals(value))
                {
                    _note = value;
                    PropertyHasChanged("Note");
                }
            }
        }

        /// <summary>
        /// These are not exposed as properties. They reach the database only through AddParameters,
        /// and Update restamps them before each write.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);

        /// <summary>
        /// Makes the note a new one, so that saving it with a copied parent inserts it there.
        /// </summary>
        public void MakeNew()
        {
            // Resetting the id to 0 means the insert starts its output parameter from zero.
            _databaseId = 0;
            MarkNew();
        }

        protected override object GetIdValue()
        {
            return _databaseId;
        }

        #endregion

        #region Business Rules

        private void AddCommonRules()
        {
            // EnteredBy may hold at most 50 characters. Because it defaults to the user's name, a
            // longer name breaks the rule on a new note.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("EnteredBy", 50));
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
        }

        #endregion

        #region Factory Methods

        internal static GenericNote NewGenericNote()
        {
            return new GenericNote();
        }

        internal static GenericNote GetGenericNote(SafeDataReader dr)
        {
            return new GenericNote(dr);
        }

        private GenericNote()
        {
            // Checking rules at once lets a new note report a too-long EnteredBy before any edit.
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private GenericNote(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            _databaseId = dr.GetInt32("Database_ID");
            _parentId = dr.GetInt32("Parent_ID");
            _parentType = dr.GetInt32("Parent_Type");
            // The field's own EmptyIsMin is passed so that a null column reads with the same empty
            // rule.
            _dateEntered = dr.GetSmartDate("DateEntered", _dateEntered.EmptyIsMin);
            _enteredBy = dr.GetString("EnteredBy");
            _note = dr.GetString("Note");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            // MarkOld clears the new and dirty flags, so an unchanged fetched note is skipped by
            // Update.
            MarkOld();
            ValidationRules.CheckRules();
        }

        internal void Insert(SqlTransaction tr, INotebookContainer parent)
        {
            // Nothing is written when nothing has changed.
            if (!IsDirty)
                return;

            // The note is stored against the parent's id as it is at save time; a new parent has
            // its id only once it has been inserted.
            _parentId = parent.NotebookParentId;
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddGenericNote";
                AddParameters(cm);
                // The output parameter is primed with the current id; the stored procedure's value
                // replaces it after the call.
                cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId);
                cm.Parameters["@NewDatabase_ID"].Direction = System.Data.ParameterDirection.Output;
                cm.ExecuteNonQuery();
                _databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
            }
            MarkOld();
        }

        internal void Update(SqlTransaction tr, INotebookContainer parent)
        {
            if (!IsDirty)
                return;

            // Only updates restamp these values; an insert sends the ones set when the note was
            // created or fetched.
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateGenericNote";
                // Database_ID picks the row, and AddParameters then sends every column, including
                // the parent ID and type.
                cm.Parameters.AddWithValue("@Database_ID", _databaseId);
                AddParameters(cm);
                cm.ExecuteNonQuery();
            }
            MarkOld();
        }

        private void AddParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Parent_ID", _parentId);
            cm.Parameters.AddWithValue("@Parent_Type", _parentType);
            // DBValue sends a database null when the date is empty.
            cm.Parameters.AddWithValue("@DateEntered", _dateEntered.DBValue);
            // Empty strings are sent as DBNull, so the column holds NULL; on reload SafeDataReader
            // turns it back into an empty string.
            if (_enteredBy.Length > 0) { cm.Parameters.AddWithValue("@EnteredBy", _enteredBy); } else { cm.Parameters.AddWithValue("@EnteredBy", DBNull.Value); }
            if (_note.Length > 0) { cm.Parameters.AddWithValue("@Note", _note); } else { cm.Parameters.AddWithValue("@Note", DBNull.Value); }
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        internal void DeleteSelf(SqlTransaction tr)
        {
            // CSLA marks a note dirty when it is marked deleted, so a note that is not dirty is
            // left alone.
            if (!IsDirty)
                return;

            // A note that was never saved has no row to delete.
            if (this.IsNew)
                return;

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeleteGenericNote";
                cm.Parameters.AddWithValue("@Database_ID", _databaseId);
                cm.ExecuteNonQuery();
            }
            // Marked new after the delete, so saving it again would insert a new row.
            MarkNew();
        }

        #endregion
    }
}
