/*
 * Reads, inserts, updates and deletes one general ledger account row through stored procedures,
 * working on the fields declared in the other part of the partial GLAccount class. Fetch copies
 * the reader's columns into those fields, tolerating the absence of several optional columns, then
 * marks the object as stored and runs its validation rules. Insert, Update and DeleteSelf do
 * nothing for an unchanged object; otherwise they run a procedure on the caller's open connection
 * and reset the object's state flags. Insert reads back the database-assigned id, which replaces
 * the negative placeholder a newly created object carries. The child hooks are empty.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using Csla.Validation;
using Csla.Security;
using Csla;
using Csla.Data;
namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// GLAccount (editable child object).<br/>
    /// This is a generated <see cref="GLAccount"/> business object.
    /// </summary>
    [Serializable]
    public partial class GLAccount : BusinessBase<GLAccount>
    {
        #region Data Access

        /// <summary>
        /// Loads a <see cref="GLAccount"/> object from the database.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // Marks the loaded object as existing and unchanged, so it is not dirty and a later
            // save goes through Update rather than Insert.
            MarkOld();
            // Rules run after the values are loaded, so the broken-rule list reflects the stored
            // data. The two duplicate rules return true when the account has no parent collection.
            ValidationRules.CheckRules();
            // check all object rules and property rules
            // Child collections
            FetchChildren(dr);
        }

        /// <summary>
        /// Every column read before the first try block must exist in the result set, because a
        /// by-name lookup of a missing column throws. SafeDataReader returns 0, an empty string or
        /// false for database nulls.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _databaseId = dr.GetInt32("Database_ID");
            _sortOrder = dr.GetInt32("Sort_Order");
            _locCode = dr.GetString("LocCode");
            _glClassNumber = dr.GetInt32("GL_Class_Number");
            _glClassType = dr.GetString("GL_Class_Type");
            _departmentCodeId = dr.GetInt32("Department_Code_ID");
            _departmentName = dr.GetString("Department_Name");
            _accountDescription = dr.GetString("Account_Description");
            _accountDescriptionNote = dr.GetString("Account_Description_Note");
            _s1Location = dr.GetInt32("S1_Location");
            _s2AccountClass = dr.GetString("S2_Account_Class");
            _s3AccountNumber = dr.GetString("S3_Account_Number");
            _s4Department = dr.GetString("S4_Department");
            _isControl = dr.GetBoolean("IsControl");
            _completeAccountNumber = dr.GetString("Complete_Account_Number");
            _parentId = dr.GetInt32("Parent_ID");
            _parentAccount = dr.GetString("Parent_Account");
            _linkedTo = dr.GetInt32("Linked_To");
            _linkedAccount = dr.GetString("Linked_Account");
            _referencedTo = dr.GetString("ReferencedTo");
            _inactive = dr.GetBoolean("Inactive");
            _availableInDropDown = dr.GetBoolean("AvailableInDropDown");
            // Built once from the loaded values. For example, description "Cash" and number "1000"
            // give "Cash (1000)". Later edits to either property do not refresh it.
            _controlAccountConcat = String.Format("{0} ({1})", _accountDescription, _completeAccountNumber);
            _systemGenerated = dr.GetBoolean("SystemGenerated");
            _type = dr.GetInt32("Type");
            _availableInBegBal = dr.GetBoolean("AvailableInBegBal");
            _baseAccountID = dr.GetInt32("BaseAccountID");
            // Only some queries supply a balance column. If reading it throws, the trial balance
            // falls back to zero.
            try
            {
                _tbal = dr.GetDecimal("Balance");
            }
            catch
            {
                _tbal = 0.00m;
            }
            try
            {
                // When the column is absent, the name and the department short form below both
                // fall back to empty strings.
                _locationName = dr.GetString("LocationName");
            }
            catch
            {
                _locationName = string.Empty;
            }
            try
            {
                _departmentShort = dr.GetString("DepartmentShort");
            }
            catch
            {
                _departmentShort = string.Empty;
            }
            try
            {
                // When this column is absent, the level falls back to 1, the same value as the
                // field's initializer.
                _permissionLevel = dr.GetInt32("PermissionLevel");
            }
            catch
            {
                _permissionLevel = 1;
            }
            try
            {
                // The eight mapping values share one try block. If any column is missing, the
                // assignments before it stand and the later fields keep their earlier values, with
                // no error raised.
                _ixrarexCoaId = dr.GetInt32("IXRAREX_COA_ID");
                _navCoaId = dr.GetInt32("NAV_COA_ID");
                _atdCoaId = dr.GetInt32("ATD_COA_ID");
                _navCatId = dr.GetInt32("NAV_CAT_ID");
                _ixrarexCoaDescription = dr.GetString("IXRAREX_COA_DESCRIPTION");
                _navCoaDescription = dr.GetString("NAV_COA_DESCRIPTION");
                _atdCoaDescription = dr.GetString("ATD_COA_DESCRIPTION");
                _navCatDescription = dr.GetString("NAV_CAT_DESCRIPTION");
            }
            catch
            {
            }
            try
            {
                // This read and the next have no fallback, so a missing column leaves the field at
                // its initial empty string.
                _associatedCOGS = dr.GetString("AssociatedCOGS");
            }
            catch
            {
            }
            try
            {
                _shortcutID = dr.GetString("ShortcutID");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Empty hook that Fetch calls after the rules have run.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion

        #region Data Access - Insert

        /// <summary>
        /// Inserts a new <see cref="GLAccount"/> object in the database.
        /// </summary>
        /// <param name="cn">The <see cref="SqlConnection" /> to use.</param>
        internal void Insert(SqlConnection cn)
        {
            // An unchanged object is never written.
            if (!IsDirty)
            {
                return;
            }
            ExecuteInsert(cn);
            // Flags the object as stored and clean, so the next save updates the new row instead
            // of inserting a second one.
            MarkOld();
            UpdateChildren(cn);
        }
        private void ExecuteInsert(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // A timeout of zero makes the command wait without limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "AddGeneralLedgerAccount";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                // Replaces the placeholder id (for example -3) with the id the procedure assigns.
                // The cast needs the procedure to set this output; a null value would throw here.
                _databaseId = (int) cm.Parameters["@NewDatabase_ID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Sort_Order", _sortOrder);
            cm.Parameters.AddWithValue("@GL_Class_Number", _s2AccountClass);
            cm.Parameters.AddWithValue("@GL_Class_Type", _glClassType);
            cm.Parameters.AddWithValue("@Department_Code_ID", _departmentCodeId);
            cm.Parameters.AddWithValue("@Department_Name", _departmentName);
            cm.Parameters.AddWithValue("@Account_Description", _accountDescription);
            // An empty note is sent as NULL. Parent account, linked account and referenced-to text
            // below follow the same empty-to-NULL rule.
            if (_accountDescriptionNote.Length > 0)
            {
                cm.Parameters.AddWithValue("@Account_Description_Note", _accountDescriptionNote);
            }
            else
            {
                cm.Parameters.AddWithValue("@Account_Description_Note", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@S1_Location", _s1Location);
            cm.Parameters.AddWithValue("@S2_Account_Class", _s2AccountClass);
            cm.Parameters.AddWithValue("@S3_Account_Number", _s3AccountNumber);
            cm.Parameters.AddWithValue("@S4_Department", _s4Department);
            cm.Parameters.AddWithValue("@IsControl", _isControl);
            if (_parentId >= 0)
            {
                cm.Parameters.AddWithValue("@Parent_ID", _parentId);
            }
            else
            {
                cm.Parameters.AddWithValue("Parent_ID", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Complete_Account_Number", _completeAccountNumber);
            if (_parentAccount.Length > 0)
            {
                cm.Parameters.AddWithValue("@Parent_Account", _parentAccount);
            }
            else
            {
                cm.Parameters.AddWithValue("@Parent_Account", DBNull.Value);
            }
            // A zero link id means no linked account and is stored as NULL.
            if (_linkedTo != 0)
            {
                cm.Parameters.AddWithValue("@Linked_To", _linkedTo);
            }
            else
            {
                cm.Parameters.AddWithValue("@Linked_To", DBNull.Value);
            }
            if (_linkedAccount.Length > 0)
            {
                cm.Parameters.AddWithValue("@Linked_Account", _linkedAccount);
            }
            else
            {
                cm.Parameters.AddWithValue("@Linked_Account", DBNull.Value);
            }
            if (_referencedTo.Length > 0)
            {
                cm.Parameters.AddWithValue("@ReferencedTo", _referencedTo);
            }
            else
            {
                cm.Parameters.AddWithValue("@ReferencedTo", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@AvailableInDropDown", _availableInDropDown);
            cm.Parameters.AddWithValue("@SystemGenerated", _systemGenerated);
            cm.Parameters.AddWithValue("@AvailableInBegBal", _availableInBegBal);
            cm.Parameters.AddWithValue("@BaseAccountID", _baseAccountID);
            // Insert does not refresh these stamps, so they hold the user and time captured when
            // the object was constructed.
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@PermissionLevel", _permissionLevel);
            cm.Parameters.AddWithValue("@IXRAREX_COA_ID", _ixrarexCoaId);
            cm.Parameters.AddWithValue("@NAV_COA_ID", _navCoaId);
            cm.Parameters.AddWithValue("@ATD_COA_ID", _atdCoaId);
            cm.Parameters.AddWithValue("@NAV_CAT_ID", _navCatId);
            cm.Parameters.AddWithValue("@ShortcutID", _shortcutID);
            // Declared as an output parameter. Its initial value is the current placeholder id,
            // which the procedure overwrites.
            cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId).Direction = System.Data.ParameterDirection.Output;
        }

        #endregion

        #region Data Access - Update

        /// <summary>
        /// Updates in the database all changes made to the <see cref="GLAccount"/> object.
        /// </summary>
        /// <param name="cn">The <see cref="SqlConnection" /> to use.</param>
        internal void Update(SqlConnection cn)
        {
            // Unchanged objects skip the database round trip entirely.
            if (!IsDirty)
            {
                return;
            }
            if (IsDirty)
            {
                ExecuteUpdate(cn);
                MarkOld();
            }
            UpdateChildren(cn);
        }
        private void ExecuteUpdate(SqlConnection cn)
        {
            // The stamps are set before the parameters are built, so the row records the current
            // user and time for this save.
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateGeneralLedgerAccount";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            // Identifies the row to change. This must be the real id obtained from Fetch or
            // Insert, not a negative placeholder.
            cm.Parameters.AddWithValue("@Database_ID", _databaseId);
            cm.Parameters.AddWithValue("@Sort_Order", _sortOrder);
            cm.Parameters.AddWithValue("@GL_Class_Number", _s2AccountClass);
            cm.Parameters.AddWithValue("@GL_Class_Type", _glClassType);
            cm.Parameters.AddWithValue("@Department_Code_ID", _departmentCodeId);
            cm.Parameters.AddWithValue("@Department_Name", _departmentName);
            cm.Parameters.AddWithValue("@Account_Description", _accountDescription);
            if (_accountDescriptionNote.Length > 0)
            {
                cm.Parameters.AddWithValue("@Account_Description_Note", _accountDescriptionNote);
            }
            else
            {
                cm.Parameters.AddWithValue("@Account_Description_Note", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@S1_Location", _s1Location);
            cm.Parameters.AddWithValue("@S2_Account_Class", _s2AccountClass);
            cm.Parameters.AddWithValue("@S3_Account_Number", _s3AccountNumber);
            cm.Parameters.AddWithValue("@S4_Department", _s4Department);
            cm.Parameters.AddWithValue("@IsControl", _isControl);
            cm.Parameters.AddWithValue("@Parent_ID", _parentId);
            if (_parentAccount.Length > 0)
            {
                cm.Parameters.AddWithValue("@Parent_Account", _parentAccount);
            }
            else
            {
                cm.Parameters.AddWithValue("@Parent_Account", DBNull.Value);
            }
            if (_referencedTo.Length > 0)
            {
                cm.Parameters.AddWithValue("@ReferencedTo", _referencedTo);
            }
            else
            {
                cm.Parameters.AddWithValue("@ReferencedTo", DBNull.Value);
            }
            if (_linkedTo != 0)
            {
                cm.Parameters.AddWithValue("@Linked_To", _linkedTo);
            }
            else
            {
                cm.Parameters.AddWithValue("@Linked_To", DBNull.Value);
            }
            if (_linkedAccount.Length > 0)
            {
                cm.Parameters.AddWithValue("@Linked_Account", _linkedAccount);
            }
            else
            {
                cm.Parameters.AddWithValue("@Linked_Account", DBNull.Value);
            }
            if (_inactive)
            {
                cm.Parameters.AddWithValue("@Inactive", _inactive);
            }
            else
            {
                cm.Parameters.AddWithValue("@Inactive", false);
            }
            if (_availableInDropDown)
            {
                cm.Parameters.AddWithValue("@AvailableInDropDown", _availableInDropDown);
            }
            else
            {
                cm.Parameters.AddWithValue("@AvailableInDropDown", false);
            }
            // Only the update sends the location code. An empty code becomes NULL; new objects
            // start with "000".
            if (_locCode.Length > 0)
            {
                cm.Parameters.AddWithValue("@LocCode", _locCode);
            }
            else
            {
                cm.Parameters.AddWithValue("@LocCode", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@SystemGenerated", _systemGenerated);
            cm.Parameters.AddWithValue("@AvailableInBegBal", _availableInBegBal);
            cm.Parameters.AddWithValue("@BaseAccountID", _baseAccountID);
            cm.Parameters.AddWithValue("@Complete_Account_Number", _completeAccountNumber);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@PermissionLevel", _permissionLevel);
            cm.Parameters.AddWithValue("@IXRAREX_COA_ID", _ixrarexCoaId);
            cm.Parameters.AddWithValue("@NAV_COA_ID", _navCoaId);
            cm.Parameters.AddWithValue("@ATD_COA_ID", _atdCoaId);
            cm.Parameters.AddWithValue("@NAV_CAT_ID", _navCatId);
            cm.Parameters.AddWithValue("@ShortcutID", _shortcutID);
        }

        /// <summary>
        /// Empty hook called after both insert and update.
        /// </summary>
        private void UpdateChildren(SqlConnection cn)
        {
        }
        #endregion

        #region Data Access - DeleteSelf
        /// <summary>
        /// Self deletes the <see cref="GLAccount"/> object from database.
        /// </summary>
        /// <param name="cn">The <see cref="SqlConnection" /> to use.</param>
        internal void DeleteSelf(SqlConnection cn)
        {
            // if we're not dirty then don't update the database
            if (!IsDirty)
            {
                // A clean object is left in place.
                return;
            }
            // if we're new then don't update the database
            if (IsNew)
            {
                // A new object was never stored, so there is no row to remove.
                return;
            }
            ExecuteDelete(cn);
            // Marks the object as new again so it no longer counts as stored in the database.
            MarkNew();
        }
        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                // The row is removed by id alone. No other fields are checked.
                cm.CommandText = "DeleteGLAccount";
                cm.Parameters.AddWithValue("@Database_ID", _databaseId);
                cm.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
