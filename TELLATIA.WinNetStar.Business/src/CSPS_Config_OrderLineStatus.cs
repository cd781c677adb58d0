/*
 * Stores one Code and Description pair as a CSLA child that a CSPS_Config_OrderLineStatuses list
 * loads from a reader or creates blank through the factory. On save the parent passes an open
 * SqlConnection to Insert, Update or DeleteSelf, each of which runs stored procedures on it.
 * _savedCode carries the Code the row is stored under between saves, so an edited Code is saved as
 * the new key and the row under the old key is deleted. Only Description is validated.
 */
using System;
using System.ComponentModel;
using Csla;
using Csla.Validation;
using Csla.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// CSPS_Config_OrderLineStatus.cs
    /// <para>Child object</para>
    /// <para>Encapuslates object database code</para>
    /// </summary>  
    [Serializable()]
    public class CSPS_Config_OrderLineStatus : BusinessBase<CSPS_Config_OrderLineStatus>
    {
		#region Private Member Declaration

		private string _code = string.Empty;
		private string _description = string.Empty;
		/// <summary>
		/// The Code the row is stored under, so a save after a Code edit removes the old row.
		/// </summary>
		private string _savedCode = string.Empty;

        #endregion

        #region Methods and Custom Properties (non-database related property methods)

        #endregion

        #region Public Property Methods

		/// <summary>
		/// Tells data-object metadata readers that Code is the primary key and not an identity
		/// column.
		/// </summary>
		[DataObjectFieldAttribute(true, false)]
		public string Code
		{
			get
			{
				return this._code;
			}
			set
			{
				// The value is trimmed first, so " L1 " is held and saved as "L1";
				// PropertyHasChanged then marks the object dirty.
				this._code = value.Trim();
				PropertyHasChanged("Code");
			}
		}

		public string Description
		{
			get
			{
				return this._description;
			}
			set
			{
				// Null turns into an empty string, so the field is never null and StringRequired
				// flags it.
				if (value == null)
					value = string.Empty;
                if (!_description.Equals(value))
                {
                    this._description = value.Trim();
                    PropertyHasChanged("Description");
                }
			}
		}

		#endregion

		protected override object GetIdValue()
		{
			// CSLA's identity for this object is the current Code, which may differ from
			// _savedCode until the next save.
			return _code;
		}

        #region Validation Rules

        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            // Description must be present and at most 50 characters long; Code is not checked, so
            // an empty Code is valid.
            ValidationRules.AddRule(CommonRules.StringRequired, "Description"); 
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                    new CommonRules.MaxLengthRuleArgs("Description", 50));
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Factory Methods

        internal static CSPS_Config_OrderLineStatus NewCSPS_Config_OrderLineStatus()
        {
            return new CSPS_Config_OrderLineStatus();
        }

        internal static CSPS_Config_OrderLineStatus GetCSPS_Config_OrderLineStatus(SafeDataReader dr)
        {
            return new CSPS_Config_OrderLineStatus(dr);
        }

        /// <summary>
        /// Rules are checked immediately, so a blank entry is invalid until a Description is set;
        /// being a child, it is saved through the parent list only.
        /// </summary>
        private CSPS_Config_OrderLineStatus()
        { 
		  /* Require use of factory methods */ 
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private CSPS_Config_OrderLineStatus(SafeDataReader dr)
        {
            MarkAsChild();
            // Marks the object as a child before loading and marking it as stored.
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            // MarkOld sets the object as stored and clean, so the parent's save sends it to
            // Update, which skips it unless edited; checking rules afterwards exposes a stored
            // Description over 50 characters.
            MarkOld();
            ValidationRules.CheckRules();
        }


        private void FetchObject(SafeDataReader dr)
        {
			// SafeDataReader converts a null column to an empty string.
			_code = dr.GetString("Code");
			_description = dr.GetString("Description");
			_savedCode = _code;
        }

        internal void Insert(SqlConnection cn, CSPS_Config_OrderLineStatuses parent)
        {
            // Nothing is sent to the database for an unchanged object.
            if (!IsDirty)
                return;

            ExecuteInsert(cn, parent);
            MarkOld();
        }

        private void ExecuteInsert(SqlConnection cn, CSPS_Config_OrderLineStatuses parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                // Timeout 0 removes the time limit on the command.
                cm.CommandTimeout = 0;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "InsertUpdateCSPS_OrderLineStatus";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // The inserted Code becomes the stored key; if the insert throws, the object
                // remains new and dirty.
                _savedCode = _code;
            }
        }

        private void AddInsertParameters(SqlCommand cm, CSPS_Config_OrderLineStatuses parent)
        {
            cm.Parameters.AddWithValue("@Code", _code);
            cm.Parameters.AddWithValue("@Description", _description);
        }

        // Internal update/insert/delete methods
        internal void Update(SqlConnection cn, CSPS_Config_OrderLineStatuses parent)
        {
            // Runs the insert-or-update procedure only for a changed object, then clears the dirty
            // state with MarkOld.
            if (!this.IsDirty)
                return;
            
            if (base.IsDirty)
            {
                ExecuteUpdate(cn, parent);
                MarkOld();
            }
        }

        private void ExecuteUpdate(SqlConnection cn, CSPS_Config_OrderLineStatuses parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandTimeout = 0;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "InsertUpdateCSPS_OrderLineStatus";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
                // The procedure finds the row by Code, so after a Code edit the old row is removed
                // once the new one is saved.
                if (_savedCode != _code)
                    ExecuteDelete(cn);
                // For example, a status stored as "L1" and edited to "L2" is written as "L2", the
                // row "L1" is deleted, and _savedCode becomes "L2".
                _savedCode = _code;
            }
        }

        private void AddUpdateParameters(SqlCommand cm, CSPS_Config_OrderLineStatuses parent)
        {
            cm.Parameters.AddWithValue("@Code", _code);
            cm.Parameters.AddWithValue("@Description", _description);
        }

        internal void DeleteSelf(SqlConnection cn)
        {
            // An unsaved entry has no row, so nothing runs; MarkNew after deleting makes the
            // object count as unsaved again.
            if (IsNew) return;
            ExecuteDelete(cn);
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandTimeout = 0;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeleteCSPS_OrderLineStatus";
                // The delete targets _savedCode, so editing Code before deleting still removes the
                // stored row.
                cm.Parameters.AddWithValue("@Code", _savedCode);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
