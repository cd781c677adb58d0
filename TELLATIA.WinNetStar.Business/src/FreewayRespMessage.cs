/*
 * Represents one editable message record, with a request id, a code and a message text, kept as a
 * child object whose saves are driven by a parent. NewFreewayRespMessage creates an empty one, and
 * GetFreewayRespMessage fills one from a reader row; both paths check the validation rules right
 * away. The parent collection calls Insert, Update or DeleteSelf with a connection it owns. Each
 * of these runs one stored procedure and adjusts the CSLA new/old state so the next save takes the
 * right path. An empty code or message text is written to the database as NULL.
 */
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Validation;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class FreewayRespMessage : BusinessBase<FreewayRespMessage>
    {

        #region Business Methods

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

        private string _requestID = string.Empty;

        public string RequestID
        {
            get
            {
                CanReadProperty("RequestID", true);
                return _requestID;
            }
            set
            {
                CanWriteProperty("RequestID", true);
                // A null value is stored as an empty string, so _requestID is never null and
                // Equals cannot throw. PropertyHasChanged runs only on a real change; it marks the
                // object dirty and reruns the rules for this property.
                if (value == null) value = string.Empty;
                if (!_requestID.Equals(value))
                {
                    _requestID = value;
                    PropertyHasChanged("RequestID");
                }
            }
        }

        private string _code = string.Empty;

        public string Code
        {
            get
            {
                CanReadProperty("Code", true);
                return _code;
            }
            set
            {
                CanWriteProperty("Code", true);
                // Uses the same null-to-empty conversion and change check as RequestID.
                if (value == null) value = string.Empty;
                if (!_code.Equals(value))
                {
                    _code = value;
                    PropertyHasChanged("Code");
                }
            }
        }

        private string _message = string.Empty;

        public string Message
        {
            get
            {
                CanReadProperty("Message", true);
                return _message;
            }
            set
            {
                CanWriteProperty("Message", true);
                if (value == null) value = string.Empty;
                if (!_message.Equals(value))
                {
                    _message = value;
                    PropertyHasChanged("Message");
                }
            }
        }

        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Validation Rules

        private void AddCustomRules()
        {
        }




        /// <summary>
        /// RequestID must be non-empty and at most 255 characters. Code may be empty but at most 50
        /// characters, and Message at most 100, so a 101-character message leaves the object
        /// invalid until it is shortened.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(
              Csla.Validation.CommonRules.StringRequired, "RequestID");

            ValidationRules.AddRule(
              Csla.Validation.CommonRules.StringMaxLength,
              new CommonRules.MaxLengthRuleArgs("RequestID", 255));

            ValidationRules.AddRule(
              Csla.Validation.CommonRules.StringMaxLength,
              new CommonRules.MaxLengthRuleArgs("Code", 50));

            ValidationRules.AddRule(
              Csla.Validation.CommonRules.StringMaxLength,
          new CommonRules.MaxLengthRuleArgs("Message", 100));
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        protected override void AddAuthorizationRules()
        {

        }

        #endregion

        #region Factory Methods



        public static FreewayRespMessage NewFreewayRespMessage()
        {
            return new FreewayRespMessage();
        }

        public static FreewayRespMessage GetFreewayRespMessage(SafeDataReader dr)
        {
            return new FreewayRespMessage(dr);
        }


        /// <summary>
        /// Checking the rules at once makes a new message start out invalid, because its empty
        /// RequestID fails StringRequired. MarkAsChild means the message is saved through its
        /// parent, never on its own.
        /// </summary>
        private FreewayRespMessage()
        {
            ValidationRules.CheckRules();
            MarkAsChild();
        }


        private FreewayRespMessage(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }
        #endregion

        #region Data Access

        /// <summary>
        /// MarkOld after loading clears the new and dirty flags, so Update skips an unchanged
        /// fetched message. The rules are checked after loading so that broken rules reflect the
        /// stored values.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            this.FetchObject(dr);
            this.MarkOld();
            ValidationRules.CheckRules();
            this.FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("id");
            _requestID = dr.GetString("requestID");
            _code = dr.GetString("code");
            _message = dr.GetString("message");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// A new object is dirty, so a freshly created message does get inserted here. MarkOld
        /// after the insert makes the next save take the Update path instead of inserting the row
        /// again.
        /// </summary>
        internal void Insert(SqlConnection cn, FreewayResponse parent)
        {
            if (!this.IsDirty) return;
            this.ExecuteInsert(cn, parent);
            this.MarkOld();
            this.UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn, FreewayResponse parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddFreewayRespMessage";
                this.AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // Reads back the id the procedure returned; the cast needs @Newid to hold a
                // non-null int.
                this._id = (int)cm.Parameters["@Newid"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm, FreewayResponse parent)
        {
            cm.Parameters.AddWithValue("@requestID", this._requestID);
            // An empty string is sent as DBNull, so a message with Code "" stores NULL in the code
            // column rather than an empty string.
            if (this._code.Length > 0)
                cm.Parameters.AddWithValue("@code", this._code);
            else
                cm.Parameters.AddWithValue("@code", DBNull.Value);
            if (this._message.Length > 0)
                cm.Parameters.AddWithValue("@message", this._message);
            else
                cm.Parameters.AddWithValue("@message", DBNull.Value);
            // AddWithValue infers an int type from _id; setting Direction to Output then lets the
            // procedure return the new id in this parameter.
            cm.Parameters.AddWithValue("@Newid", this._id);
            cm.Parameters["@Newid"].Direction = ParameterDirection.Output;
        }

        internal void Update(SqlConnection cn, FreewayResponse parent)
        {
            // if we're not dirty then don't update the database
            if (!this.IsDirty) return;
            if (this.IsDirty)
            {
                this.ExecuteUpdate(cn, parent);
                this.MarkOld();
            }
            this.UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn, FreewayResponse parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateFreewayRespMessage";
                this.AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Identifies the row by _id and maps empty code and message to NULL the same way the
        /// insert does.
        /// </summary>
        private void AddUpdateParameters(SqlCommand cm, FreewayResponse parent)
        {
            cm.Parameters.AddWithValue("@id", this._id);
            cm.Parameters.AddWithValue("@requestID", this._requestID);
            if (this._code.Length > 0)
                cm.Parameters.AddWithValue("@code", this._code);
            else
                cm.Parameters.AddWithValue("@code", DBNull.Value);
            if (this._message.Length > 0)
                cm.Parameters.AddWithValue("@message", this._message);
            else
                cm.Parameters.AddWithValue("@message", DBNull.Value);

        }

        private void UpdateChildren(SqlConnection cn)
        {
        }

        internal void DeleteSelf(SqlConnection cn)
        {
            // if we're not dirty then don't update the database
            if (!this.IsDirty) return;

            // if we're new then don't update the database
            if (this.IsNew) return;
            this.ExecuteDelete(cn);
            this.MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteFreewayRespMessage";
                cm.Parameters.AddWithValue("@id", this._id);
                cm.ExecuteNonQuery();
            }
        }


        #endregion
    }
}
