/*
 * Keeps one state or province row (id, abbreviation, description) as a CSLA editable child.
 * NewStateProvinceType creates a blank item, and GetStateProvinceType fills one from a reader row.
 * Setters track changes, and the caller that owns the open connection later calls Insert, Update
 * or DeleteSelf. Each save runs one stored procedure and then resets the object's new and dirty
 * flags, so saving again without edits writes nothing.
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
    /// One state or province, item of the editable root list StateProvinceTypes; saved with
    /// AddStateProvinceType, UpdateStateProvinceType and DeleteStateProvinceType.
    /// </summary>
    [Serializable()]
    public class StateProvinceType : BusinessBase<StateProvinceType>
    {
        #region Business Methods

        private int _id;
        private string _abbreviation = string.Empty;
        private string _description = string.Empty;

        /// <summary>
        /// Joins the description of every broken rule, each followed by a newline. AddBusinessRules
        /// registers no rules, so this is an empty string.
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

        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get
            {
                // Passing true makes CSLA throw when the user may not read the property, rather
                // than return a flag.
                CanReadProperty("Id", true);
                return _id;
            }
        }

        public string Abbreviation
        {
            get
            {
                CanReadProperty("Abbreviation", true);
                return _abbreviation;
            }
            set
            {
                CanWriteProperty("Abbreviation", true);
                // Null is stored as empty so the field never holds null. Assigning the current
                // value skips PropertyHasChanged, so the object stays clean.
                if (value == null) value = string.Empty;
                if (!_abbreviation.Equals(value))
                {
                    _abbreviation = value;
                    PropertyHasChanged("Abbreviation");
                }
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
                if (value == null) value = string.Empty;
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        /// <summary>
        /// CSLA uses this as the object's identity. It is 0 until Insert reads back the new id.
        /// </summary>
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

        internal static StateProvinceType NewStateProvinceType()
        {
            return new StateProvinceType();
        }

        internal static StateProvinceType GetStateProvinceType(SafeDataReader dr)
        {
            return new StateProvinceType(dr);
        }

        private StateProvinceType()
        {
            ValidationRules.CheckRules();
            // A child is saved only through its owner's Insert, Update or DeleteSelf calls, not on
            // its own.
            MarkAsChild();
        }

        private StateProvinceType(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _abbreviation = dr.GetString("Abbreviation");
            _description = dr.GetString("Description");
            // MarkOld clears the new and dirty flags, so a freshly loaded row is not written back
            // on the next save.
            MarkOld();
            ValidationRules.CheckRules();
        }

        internal void Insert(SqlConnection cn)
        {
            // Without edits since the last load or save, no command is sent.
            if (!IsDirty) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // 0 means the command waits with no time limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "AddStateProvinceType";
                AddParameters(cm);
                cm.Parameters.AddWithValue("@NewID", _id);
                cm.Parameters["@NewID"].Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                // Takes the id the procedure assigned through the output parameter, which Update
                // and DeleteSelf then use to address the row.
                _id = (int)cm.Parameters["@NewID"].Value;
            }
            // After this, IsNew is false, so a caller that branches on IsNew sends later edits
            // through Update.
            MarkOld();
        }

        internal void Update(SqlConnection cn)
        {
            if (!IsDirty) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateStateProvinceType";
                cm.Parameters.AddWithValue("@ID", _id);
                AddParameters(cm);
                cm.ExecuteNonQuery();
            }
            MarkOld();
        }

        private void AddParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Abbreviation", _abbreviation);
            cm.Parameters.AddWithValue("@Description", _description);
        }

        internal void DeleteSelf(SqlConnection cn)
        {
            // An object that was never inserted has no row, so nothing is sent.
            if (IsNew) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteStateProvinceType";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();
            }
            // MarkNew makes the object new and dirty again, so saving it once more would insert a
            // fresh row with a new id.
            MarkNew();
        }

        #endregion
    }
}
