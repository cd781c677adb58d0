/*
 * Holds one stored value of a user-defined field for one record and writes it back with stored
 * procedures. The object is built only from a data reader row, as a child of its list. Fetch
 * copies the columns and marks the object old only when the row already has a value id. The owning
 * list then calls Insert for new objects and Update for old ones on its open connection. Each save
 * stamps the current user and time, sends the shared parameters from AddParameters and marks the
 * object old.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    #region UserDefinedFieldValue

    /// <summary>
    /// The value one record (PartyId: a customer's party, a wholegood component...) holds for one
    /// user-defined field; saved only through its UserDefinedFieldValues list.
    /// </summary>
    [Serializable()]
    public class UserDefinedFieldValue : BusinessBase<UserDefinedFieldValue>
    {
        #region Variables

        private int _udfValueId;
        private int _partyId;
        private int _udfId;
        private int _fieldId;
        private object _fieldValue = null;
        /// <summary>
        /// Set at construction to the current user's name, then overwritten by Fetch and again just
        /// before each save.
        /// </summary>
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);

        #endregion : Variables

        #region Properties

        [System.ComponentModel.DataObjectField(true, true)]
        public int UdfValueId
        {
            get { return _udfValueId; }
        }

        /// <summary>
        /// The key of the record the value belongs to; the owner sets it before saving.
        /// </summary>
        public int PartyId
        {
            get { return _partyId; }
            set
            {
                if (!_partyId.Equals(value))
                {
                    _partyId = value;
                    PropertyHasChanged("PartyId");
                }
            }
        }

        public int UdfId
        {
            get { return _udfId; }
        }

        public int FieldId
        {
            get { return _fieldId; }
        }

        /// <summary>
        /// object.Equals handles nulls and boxed values, so setting the same value again, or null
        /// over null, does not mark the object changed.
        /// </summary>
        public object FieldValue
        {
            get { return _fieldValue; }
            set
            {
                if (!object.Equals(_fieldValue, value))
                {
                    _fieldValue = value;
                    PropertyHasChanged("FieldValue");
                }
            }
        }

        #endregion : Properties

        #region Overrides

        protected override object GetIdValue()
        {
            // The field id is part of the key because unsaved values all have value id 0: fields 4
            // and 9 give "4/0" and "9/0" instead of two equal ids.
            return _udfId.ToString() + "/" + _udfValueId.ToString();
        }

        #endregion : Overrides

        #region Factory Methods

        internal static UserDefinedFieldValue GetUserDefinedFieldValue(SafeDataReader dr)
        {
            return new UserDefinedFieldValue(dr);
        }

        #endregion : Factory Methods
        #region Constructors

        private UserDefinedFieldValue(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion : Constructors
        #region Data Access

        /// <summary>
        /// The list has one row per field defined for the master type; a field the record holds
        /// no value for yet comes with UDF_Value_ID 0 and stays new, so saving inserts it.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            _udfValueId = dr.GetInt32("UDF_Value_ID");
            _partyId = dr.GetInt32("Party_ID");
            _udfId = dr.GetInt32("UDF_ID");
            _fieldId = dr.GetInt32("Field_ID");
            _fieldValue = dr["Field_Value"];
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // The read date reuses the empty-date setting of the date made at construction.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            if (_udfValueId != 0)
            {
                MarkOld();
            }
            ValidationRules.CheckRules();
        }

        internal void Insert(SqlConnection cn)
        {
            if (!IsDirty)
                return;

            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddUserDefinedFieldValue";
                AddParameters(cm);
                // The output parameter starts from the current id, 0 for a new value, and the
                // procedure's new id is read back after the call.
                cm.Parameters.AddWithValue("@NewUDF_Value_ID", _udfValueId).Direction = System.Data.ParameterDirection.Output;
                cm.ExecuteNonQuery();
                _udfValueId = (int)cm.Parameters["@NewUDF_Value_ID"].Value;
            }
            // Once marked old, a second save of the list goes to Update with the new id.
            MarkOld();
        }

        internal void Update(SqlConnection cn)
        {
            if (!IsDirty)
                return;

            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateUserDefinedFieldValue";
                cm.Parameters.AddWithValue("@UDF_Value_ID", _udfValueId);
                AddParameters(cm);
                cm.ExecuteNonQuery();
            }
            MarkOld();
        }

        private void AddParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Party_ID", _partyId);
            cm.Parameters.AddWithValue("@UDF_ID", _udfId);
            // SqlClient does not send a parameter whose value is null, so a missing value becomes
            // DBNull.Value and is stored as SQL NULL.
            if (_fieldValue == null)
                cm.Parameters.AddWithValue("@Field_Value", DBNull.Value);
            else
                cm.Parameters.AddWithValue("@Field_Value", _fieldValue);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            // DBValue gives the date, or a database null when the SmartDate is empty.
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        #endregion
    }
    #endregion
}
