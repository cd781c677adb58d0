/*
 * Holds one promo row tied to a request item and loads, validates and saves itself as a CSLA
 * editable child. An owning list creates instances through the two factories, either blank or from
 * the current row of a SafeDataReader. Later it passes an open SqlConnection to Insert, Update or
 * DeleteSelf, and each of these runs one stored procedure. IsNew and IsDirty decide whether a call
 * does any work: MarkOld clears both after a load or a successful write, and MarkNew sets them
 * after a delete. Empty strings are written as database NULL, and SafeDataReader reads NULL back
 * as an empty string, so blank values round-trip.
 */
#region Using Directives

using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

#endregion

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// FreewayRespItemPromo (editable child object).<br/>
    /// This is a generated <see cref="FreewayRespItemPromo"/> business object.
    /// This class is an item of the <see cref="FreewayRespItemPromos"/> collection.
    /// </summary>
    [Serializable]
    public class FreewayRespItemPromo : BusinessBase<FreewayRespItemPromo>
    {

        #region Attributes

        /// <summary>
        /// Database key with no setter. It is assigned only from the fetched row or from the insert
        /// procedure's output parameter, so it stays 0 while the object is unsaved.
        /// </summary>
        private int _id;
        private int _reqItemId;
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get
            {
                // Passing true makes CSLA throw when the current user may not read the property,
                // instead of returning false.
                CanReadProperty("Id", true);
                return _id;
            }
        }
        public int ReqItemId
        {
            get
            {
                CanReadProperty("ReqItemId", true);
                return _reqItemId;
            }
            set
            {
                CanWriteProperty("ReqItemId", true);
                // Assigning an equal value does nothing, so it neither marks the object dirty nor
                // reruns rules. Only a real change reaches PropertyHasChanged, which flags the
                // object dirty and revalidates this property.
                if (!_reqItemId.Equals(value))
                {
                    _reqItemId = value;
                    PropertyHasChanged("ReqItemId");
                }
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
                // Null is turned into an empty string so the field never holds null. The Equals
                // call below and the Length tests in the parameter builders depend on that.
                if (value == null) value = string.Empty;
                if (!_requestID.Equals(value))
                {
                    _requestID = value;
                    PropertyHasChanged("RequestID");
                }
            }
        }
        private string _freewayRespItemPromos = string.Empty;
        public string FreewayRespItemPromos
        {
            get
            {
                CanReadProperty("FreewayRespItemPromos", true);
                return _freewayRespItemPromos;
            }
            set
            {
                CanWriteProperty("FreewayRespItemPromos", true);
                if (value == null) value = string.Empty;
                if (!_freewayRespItemPromos.Equals(value))
                {
                    _freewayRespItemPromos = value;
                    PropertyHasChanged("FreewayRespItemPromos");
                }
            }
        }
        #endregion

        #region Business Methods

        /// <summary>
        /// The key identifier is the Id.
        /// </summary>
        /// <returns>The Id.</returns>
        protected override object GetIdValue()
        {
            // CSLA uses this value as the object's identity, and every unsaved instance reports 0
            // until ExecuteInsert stores the generated key.
            return _id;
        }
        #endregion

        #region Validation Rules

        private void AddCustomRules()
        {
        }
        /// <summary>
        /// Adds the common validation rules.
        /// </summary>
        private void AddCommonRules()
        {
            // These are length limits only, so an empty RequestID is allowed. A 256-character
            // value breaks the rule and leaves the object invalid until it is shortened.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("RequestID", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("FreewayRespItemPromos", 200));
        }
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }
        #endregion

        #region Authorization Rules

        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="FreewayRespItemPromo"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="FreewayRespItemPromo"/> object.</returns>
        public static FreewayRespItemPromo NewFreewayRespItemPromo()
        {
            return new FreewayRespItemPromo();
        }
        /// <summary>
        /// Factory method. Loads a <see cref="FreewayRespItemPromo"/> object from the given SafeDataReader.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="FreewayRespItemPromo"/> object.</returns>
        public static FreewayRespItemPromo GetFreewayRespItemPromo(SafeDataReader dr)
        {
            // The reader must already be on a row, because this method never calls Read; the
            // collection's loading loop advances the reader.
            return new FreewayRespItemPromo(dr);
        }
        #endregion

        #region Constructor

        private FreewayRespItemPromo()
        /* Require use of factory method */
        {
            // Rules run on the empty defaults. Since only max-length rules exist here, a new
            // object starts out valid.
            ValidationRules.CheckRules();
            MarkAsChild();
        }
        private FreewayRespItemPromo(SafeDataReader dr)
        /* Require use of factory method */
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Loads a <see cref="FreewayRespItemPromo"/> object from the given SafeDataReader.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // Clears IsNew and IsDirty so a freshly loaded row counts as existing and unchanged;
            // otherwise the next save would insert it again.
            MarkOld();
            // Validates the loaded values, so a stored value longer than a limit shows up as a
            // broken rule straight after loading.
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }
        private void FetchObject(SafeDataReader dr)
        {
            // Column names must match the result set. SafeDataReader gives 0 for a NULL integer
            // and an empty string for a NULL string.
            _id = dr.GetInt32("id");
            _reqItemId = dr.GetInt32("reqItemId");
            _requestID = dr.GetString("requestID");
            _freewayRespItemPromos = dr.GetString("FreewayRespItemPromos");
        }
        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// Inserts a new <see cref="FreewayRespItemPromo"/> object in the database.
        /// </summary>
        /// <param name="parent">The parent object.</param>
        internal void Insert(SqlConnection cn, FreewayResponse parent)
        {
            // An unchanged object writes nothing and keeps its flags.
            if (!IsDirty) return;

            ExecuteInsert(cn, parent);
            // Reached only if the procedure ran without throwing. If ExecuteNonQuery fails, the
            // exception propagates and the object stays new and dirty, so a later save tries the
            // insert again.
            MarkOld();
            UpdateChildren(cn);
        }
        private void ExecuteInsert(SqlConnection cn, FreewayResponse parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddFreewayREitemPromo";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // Reads back the key the procedure assigned. The cast needs an integer here, so a
                // NULL output value would throw.
                _id = (int)cm.Parameters["@Newid"].Value;
            }
        }
        private void AddInsertParameters(SqlCommand cm, FreewayResponse parent)
        {
            cm.Parameters.AddWithValue("@reqItemId", _reqItemId);
            // An empty string is sent as DBNull and stored as NULL. ReqItemId above has no such
            // mapping, so 0 is sent as 0.
            if (_requestID.Length > 0)
                cm.Parameters.AddWithValue("@requestID", _requestID);
            else
                cm.Parameters.AddWithValue("@requestID", DBNull.Value);
            if (_freewayRespItemPromos.Length > 0)
                cm.Parameters.AddWithValue("@FreewayRespItemPromos", _freewayRespItemPromos);
            else
                cm.Parameters.AddWithValue("@FreewayRespItemPromos", DBNull.Value);
            // Added with the current value (0 for a new object) and switched to output on the next
            // line, so the procedure can return the new key.
            cm.Parameters.AddWithValue("@Newid", _id);
            cm.Parameters["@Newid"].Direction = ParameterDirection.Output;
        }
        /// <summary>
        /// Updates in the database all changes made to the <see cref="FreewayRespItemPromo"/> object.
        /// </summary>
        /// <param name="parent">The parent object.</param>
        internal void Update(SqlConnection cn, FreewayResponse parent)
        {
            if (!IsDirty) return;

            if (IsDirty)
            {
                // Writes the row chosen by _id. MarkOld runs only after this returns, so a failed
                // update leaves the object dirty.
                ExecuteUpdate(cn, parent);
                MarkOld();
            }
            UpdateChildren(cn);
        }
        private void ExecuteUpdate(SqlConnection cn, FreewayResponse parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateFreewayREitemPromo";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }
        private void AddUpdateParameters(SqlCommand cm, FreewayResponse parent)
        {
            // The key picks the row to change. There is no output parameter because the key does
            // not change.
            cm.Parameters.AddWithValue("@id", _id);
            cm.Parameters.AddWithValue("@reqItemId", _reqItemId);
            if (_requestID.Length > 0)
                cm.Parameters.AddWithValue("@requestID", _requestID);
            else
                cm.Parameters.AddWithValue("@requestID", DBNull.Value);
            if (_freewayRespItemPromos.Length > 0)
                cm.Parameters.AddWithValue("@FreewayRespItemPromos", _freewayRespItemPromos);
            else
                cm.Parameters.AddWithValue("@FreewayRespItemPromos", DBNull.Value);
        }
        private void UpdateChildren(SqlConnection cn)
        {
        }
        /// <summary>
        /// Self deletes the <see cref="FreewayRespItemPromo"/> object from database.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            // if we're not dirty then don't update the database
            if (!IsDirty) return;

            // if we're new then don't update the database
            if (IsNew) return;

            // Only an object that exists in the database and is dirty gets here. A new object was
            // never written, and a clean one is skipped.
            ExecuteDelete(cn);
            // Flags the object as new again, so after its row is deleted it no longer counts as an
            // existing row.
            MarkNew();
        }
        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteFreewayREitemPromo";
                cm.Parameters.AddWithValue("@id", _id);
                cm.ExecuteNonQuery();
            }
        }
        #endregion

    }
}
