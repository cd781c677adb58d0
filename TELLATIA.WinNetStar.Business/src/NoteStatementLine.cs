/*
 * Holds one editable child line of a note statement and writes it through stored procedures on a
 * connection the parent supplies. The parent gets lines from NewNoteStatementLine or
 * GetNoteStatementLine. During its own save it calls Insert, Update or DeleteSelf on each line.
 * The CSLA new and dirty flags decide whether a call touches the database, and each call resets
 * those flags afterward.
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
    /// One line of a note (loan) statement (editable child of NoteStatement): a description and an
    /// amount. Saved with AddNoteStatementLine, UpdateNoteStatementLine and DeleteNoteStatementLine
    /// on the statement's connection.
    /// </summary>
    [Serializable()]
    public class NoteStatementLine : BusinessBase<NoteStatementLine>
    {
        #region Business Methods

        private int _id;
        private int _parentID;
        private string _description = string.Empty;
        private decimal _amount;

        /// <summary>
        /// Joins the description of each broken rule, one per line with a trailing newline, and
        /// returns an empty string when no rule is broken.
        /// </summary>
        public string BrokenRules
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (BrokenRule b in this.BrokenRulesCollection)
                {
                    sb.Append(b.Description + Environment.NewLine);
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Marks ID as the primary key and an identity column for data-binding tools; the database
        /// assigns its value on insert.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int ID
        {
            get
            {
                CanReadProperty("ID", true);
                return _id;
            }
        }

        public string Description
        {
            get
            {
                CanReadProperty("Description", true);
                return _description;
            }
            set
            {
                CanWriteProperty("Description", true);
                // Null is stored as an empty string, so the Equals call below never runs on null
                // and the field never holds null.
                if (value == null) value = string.Empty;
                // Only a real change marks the object dirty through PropertyHasChanged; assigning
                // the same text leaves IsDirty as it was.
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        public decimal Amount
        {
            get
            {
                CanReadProperty("Amount", true);
                return _amount;
            }
            set
            {
                CanWriteProperty("Amount", true);
                if (!_amount.Equals(value))
                {
                    _amount = value;
                    PropertyHasChanged("Amount");
                }
            }
        }

        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Validation Rules

        protected override void AddBusinessRules()
        {
        }

        #endregion

        #region Factory Methods

        internal static NoteStatementLine NewNoteStatementLine()
        {
            return new NoteStatementLine();
        }

        internal static NoteStatementLine GetNoteStatementLine(SafeDataReader dr)
        {
            return new NoteStatementLine(dr);
        }

        /// <summary>
        /// MarkAsChild makes the line save through its parent instead of through the data portal on
        /// its own.
        /// </summary>
        private NoteStatementLine()
        {
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private NoteStatementLine(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _parentID = dr.GetInt32("StatementID");
            _description = dr.GetString("Description");
            _amount = dr.GetDecimal("Amount");
            // MarkOld clears the new and dirty flags, so a loaded line is written back only after
            // it is edited.
            MarkOld();
            ValidationRules.CheckRules();
        }

        internal void Insert(SqlConnection cn, NoteStatement parent)
        {
            // Skips the database when nothing changed since the line was loaded or last saved.
            if (!IsDirty) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "AddNoteStatementLine";
                _parentID = parent.StatementID;
                AddParameters(cm);
                // @NewID is an output parameter: the value passed in only sets its type to int,
                // and the key the procedure returns replaces _id after the call.
                cm.Parameters.AddWithValue("@NewID", _id);
                cm.Parameters["@NewID"].Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                _id = (int)cm.Parameters["@NewID"].Value;
            }
            MarkOld();
        }

        internal void Update(SqlConnection cn, NoteStatement parent)
        {
            if (!IsDirty) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateNoteStatementLine";
                // The statement key is taken from the parent at every save rather than kept from
                // when the line was created.
                _parentID = parent.StatementID;
                cm.Parameters.AddWithValue("@ID", _id);
                AddParameters(cm);
                cm.ExecuteNonQuery();
            }
            MarkOld();
        }

        private void AddParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@StatementID", _parentID);
            cm.Parameters.AddWithValue("@Description", _description);
            cm.Parameters.AddWithValue("@Amount", _amount);
        }

        internal void DeleteSelf(SqlConnection cn)
        {
            // A line that was never inserted has no row to delete.
            if (IsNew) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteNoteStatementLine";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();
            }
            // MarkNew leaves the object flagged as new, so a later save would insert it again
            // rather than update a row that no longer exists.
            MarkNew();
        }

        #endregion
    }
}
