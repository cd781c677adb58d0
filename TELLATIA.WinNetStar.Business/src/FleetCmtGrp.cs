using System;
using System.ComponentModel;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// FleetCmtGrp (editable child object).<br/>
    /// This is a generated <see cref="FleetCmtGrp"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="FleetCmtGrps"/> collection.
    /// </remarks>
    [Serializable]
    public class FleetCmtGrp : BusinessBase<FleetCmtGrp>
    {
        #region Business Properties

        private int _id;

        /// <summary>
        /// Gets the Id.
        /// </summary>
        [DataObjectField(true, true)]
        public int Id
        {
            // With the second argument true, a denied read throws instead of returning 0.
            get { return CanReadProperty("Id", true) ? _id : 0; }
        }

        private Guid _trxid = Guid.Empty;

        public Guid Trxid
        {
            get { return CanReadProperty("Trxid", true) ? _trxid : Guid.Empty; }
            set
            {
                if (CanWriteProperty("Trxid", true))
                {
                    // The change flags are raised only when the value really differs.
                    if (!_trxid.Equals(value))
                    {
                        _trxid = value;
                        PropertyHasChanged("Trxid");
                    }
                }
            }
        }

        private int _grpnum = 0;
        /// <summary>
        /// Zero is saved as NULL, and a NULL read back loads as 0.
        /// </summary>
        public int Grpnum
        {
            get { return CanReadProperty("Grpnum", true) ? _grpnum : 0; }
            set
            {
                if (CanWriteProperty("Grpnum", true))
                {
                    if (!_grpnum.Equals(value))
                    {
                        _grpnum = value;
                        PropertyHasChanged("Grpnum");
                    }
                }
            }
        }

        private string _supportcmts = string.Empty;
        /// <summary>
        /// At most 128 characters. Empty is saved as NULL.
        /// </summary>
        public string Supportcmts
        {
            get { return CanReadProperty("Supportcmts", true) ? _supportcmts : string.Empty; }
            set
            {
                if (CanWriteProperty("Supportcmts", true))
                {
                    // Null becomes empty, so the Equals call and the Length check at save time
                    // never meet a null.
                    if (value == null) value = string.Empty;
                    if (!_supportcmts.Equals(value))
                    {
                        _supportcmts = value;
                        PropertyHasChanged("Supportcmts");
                    }
                }
            }
        }

        #endregion

        #region Business Methods

        /// <summary>
        /// Returns the identity value of the object.
        /// </summary>
        /// <returns>The Id.</returns>
        protected override object GetIdValue()
        {
            // Identity for CSLA equality. All unsaved groups share id 0.
            return _id;
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="FleetCmtGrp"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="FleetCmtGrp"/> object.</returns>
        internal static FleetCmtGrp NewFleetCmtGrp()
        {
            // New child with its rules already checked.
            return new FleetCmtGrp();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="FleetCmtGrp"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <returns>A reference to the fetched <see cref="FleetCmtGrp"/> object.</returns>
        internal static FleetCmtGrp GetFleetCmtGrp(SafeDataReader dr)
        {
            // The reader must already be on a row.
            return new FleetCmtGrp(dr);
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Prevents a default instance of the <see cref="FleetCmtGrp"/> class from being created.
        /// </summary>
        private FleetCmtGrp()
        {
            // force the rules to run
            ValidationRules.CheckRules();

            // Must have parameterless constructor
            // Show the framework that this is a child object
            MarkAsChild();
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="FleetCmtGrp"/> class from being created.
        /// </summary>
        /// <param name="dr">The dr.</param>
        private FleetCmtGrp(SafeDataReader dr)
        {
            // Show the framework that this is a child object
            MarkAsChild();
            // MarkAsChild comes before Fetch, so the loaded object is a clean child.
            Fetch(dr);
        }

        #endregion

        #region Object Authorization

        /// <summary>
        /// Adds the object authorization rules.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Fetch

        /// <summary>
        /// Loads a <see cref="FleetCmtGrp"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">A SafeDataReader object pointing to the <see cref="FleetCmtGrp"/> to fetch.</param>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // MarkOld after the load, so the fetched values are not dirty and the next save takes
            // the Update path.
            MarkOld();
            // check rules
            ValidationRules.CheckRules();

            // get child objects
            FetchChildren(dr);
        }

        /// <summary>
        /// Operation to get the object values from the SafeDataReader
        /// </summary>
        /// <param name="dr"></param>
        private void FetchObject(SafeDataReader dr)
        {
            // Column names must match the parent's query. NULLs load as 0, Guid.Empty or an empty
            // string.
            _id = dr.GetInt32("id");
            _trxid = dr.GetGuid("trxid");
            _grpnum = dr.GetInt32("grpnum");
            _supportcmts = dr.GetString("supportcmts");
        }

        /// <summary>
        /// Loads child objects from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchChildren(SafeDataReader dr)
        {

        }

        #endregion

        #region Insert

        /// <summary>
        /// Inserts a new <see cref="FleetCmtGrp"/> object in the database.
        /// </summary>
        /// <param name="cn">The cn.</param>
        internal void Insert(SqlConnection cn, FleetTrx parent)
        {
            // An unchanged new group is not inserted.
            if (!IsDirty)
                return;
            // MarkOld follows the insert, so a failed insert leaves the group new for a retry.
            ExecuteInsert(cn, parent);
            MarkOld();

            UpdateChildren(cn);
        }

        /// <summary>
        /// Executes the insert.
        /// </summary>
        /// <param name="cn">The cn.</param>
        /// <param name="parent">The parent.</param>
        private void ExecuteInsert(SqlConnection cn, FleetTrx parent)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // Insert, update and delete for comment groups use the MSFleetTrxCmt procedures.
                cm.CommandText = "AddMSFleetTrxCmt";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // The procedure must set @Newid. A DBNull there makes the cast throw.
                _id = (int)cm.Parameters["@Newid"].Value;
            }
        }

        /// <summary>
        /// Adds the insert parameters.
        /// </summary>
        /// <param name="cm">The cm.</param>
        /// <param name="parent">The parent.</param>
        private void AddInsertParameters(SqlCommand cm, FleetTrx parent)
        {
            cm.Parameters.AddWithValue("@trxid", _trxid);
            // A group number of 0 is sent as NULL.
            if (_grpnum != 0)
                cm.Parameters.AddWithValue("@grpnum", _grpnum);
            else
                cm.Parameters.AddWithValue("@grpnum", DBNull.Value);
            if (_supportcmts.Length > 0)
                cm.Parameters.AddWithValue("@supportcmts", _supportcmts);
            else
                cm.Parameters.AddWithValue("@supportcmts", DBNull.Value);
            // The current 0 sets the type to int. The direction is then switched to output for the
            // new identity.
            cm.Parameters.AddWithValue("@Newid", _id);
            cm.Parameters["@Newid"].Direction = System.Data.ParameterDirection.Output;
        }
        #endregion

        #region Update

        /// <summary>
        /// Updates in the database all changes made to the <see cref="FleetCmtGrp"/> object.
        /// </summary>
        /// <param name="cn">The cn.</param>
        internal void Update(SqlConnection cn, FleetTrx parent)
        {
            // A clean group is skipped and sends no command.
            if (!IsDirty)
                return;
            if (IsDirty)
            {
                // MarkOld clears IsDirty, so a repeated save does nothing.
                ExecuteUpdate(cn, parent);
                MarkOld();
            }

            UpdateChildren(cn);
        }

        /// <summary>
        /// Executes the update.
        /// </summary>
        /// <param name="cn">The cn.</param>
        /// <param name="parent">The parent.</param>
        private void ExecuteUpdate(SqlConnection cn, FleetTrx parent)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateMSFleetTrxCmt";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Adds the update parameters.
        /// </summary>
        /// <param name="cm">The cm.</param>
        /// <param name="parent">The parent.</param>
        private void AddUpdateParameters(SqlCommand cm, FleetTrx parent)
        {
            // The row is matched on the id from insert. Trxid is always sent as a value.
            cm.Parameters.AddWithValue("@id", _id);
            cm.Parameters.AddWithValue("@trxid", _trxid);
            // The same zero-or-empty-to-NULL mapping as the insert.
            if (_grpnum != 0)
                cm.Parameters.AddWithValue("@grpnum", _grpnum);
            else
                cm.Parameters.AddWithValue("@grpnum", DBNull.Value);
            if (_supportcmts.Length > 0)
                cm.Parameters.AddWithValue("@supportcmts", _supportcmts);
            else
                cm.Parameters.AddWithValue("@supportcmts", DBNull.Value);
        }
        #endregion

        #region Update and Delete

        /// <summary>
        /// Updates the children.
        /// </summary>
        /// <param name="cn">The cn.</param>
        private void UpdateChildren(SqlConnection cn)
        {
        }
        #endregion

        #region DeleteSelf

        /// <summary>
        /// Self deletes the <see cref="FleetCmtGrp"/> object from database.
        /// </summary>
        /// <param name="cn">The cn.</param>
        internal void DeleteSelf(SqlConnection cn)
        {
            // if we're not dirty then don't update the database
            if (!IsDirty) return;

            // if we're new then don't update the database
            if (IsNew) return;

            // Only a dirty group that has already been saved reaches the delete procedure.
            ExecuteDelete(cn);
            // flag all object as new/deleted
            MarkNew();
        }

        /// <summary>
        /// Executes the delete.
        /// </summary>
        /// <param name="cn">The cn.</param>
        private void ExecuteDelete(SqlConnection cn)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeleteMSFleetTrxCmt";
                // Only the id is sent.
                cm.Parameters.AddWithValue("@id", _id);
                cm.ExecuteNonQuery();
            }
        }
        #endregion

        #region Rules
        /// <summary>
        /// Adds the custom rules.
        /// </summary>
        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Adds the common rules.
        /// </summary>
        private void AddCommonRules()
        {
            // Supportcmts is the only rule: 128 characters at most. Grpnum has no range check.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Supportcmts", 128));
        }

        /// <summary>
        /// Override this method to add your own validation rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Common rules first, then custom rules. CSLA calls this once per type.
            AddCommonRules();
            AddCustomRules();
        }
        #endregion

    }
}
