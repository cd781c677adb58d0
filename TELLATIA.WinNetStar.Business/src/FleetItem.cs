using System;
using System.ComponentModel;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// FleetItem (editable child object).<br/>
    /// This is a generated <see cref="FleetItem"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="FleetItems"/> collection.
    /// </remarks>
    [Serializable]
    public class FleetItem : BusinessBase<FleetItem>
    {
        #region Business Properties

        private int _id;

        // Identity for an item that has no database id yet, so unsaved items stay distinct.
        private Guid _unsavedKey = Guid.NewGuid();

        /// <summary>
        /// Gets the Id.
        /// </summary>
        [DataObjectField(true, true)]
        public int Id
        {
            // With the second argument true, CSLA throws when the read is not allowed, so the
            // fallback after the colon is not what a denied caller sees.
            get { return CanReadProperty("Id", true) ? _id : 0; }
        }

        /// <summary>
        /// Guid.Empty until it is set or fetched. It is always sent to the procedures as is, never
        /// as NULL.
        /// </summary>
        private Guid _trxid = Guid.Empty;

        public Guid Trxid
        {
            get { return CanReadProperty("Trxid", true) ? _trxid : Guid.Empty; }
            set
            {
                if (CanWriteProperty("Trxid", true))
                {
                    // PropertyHasChanged only runs on a real change, so setting the same value
                    // leaves IsDirty and the rule results as they were.
                    if (!_trxid.Equals(value))
                    {
                        _trxid = value;
                        PropertyHasChanged("Trxid");
                    }
                }
            }
        }

        private string _detailid = string.Empty;
        /// <summary>
        /// Required, and at most 7 characters (see AddCommonRules). A new item stays invalid until
        /// this is set.
        /// </summary>
        public string Detailid
        {
            get { return CanReadProperty("Detailid", true) ? _detailid : string.Empty; }
            set
            {
                if (CanWriteProperty("Detailid", true))
                {
                    // Null becomes empty, so the field is never null. The Equals call and the
                    // Length checks in the parameter builders rely on this.
                    if (value == null) value = string.Empty;
                    if (!_detailid.Equals(value))
                    {
                        _detailid = value;
                        PropertyHasChanged("Detailid");
                    }
                }
            }
        }

        private string _itemcode = string.Empty;
        /// <summary>
        /// Empty is saved as NULL, and a NULL read back comes out as empty again through
        /// SafeDataReader.
        /// </summary>
        public string Itemcode
        {
            get { return CanReadProperty("Itemcode", true) ? _itemcode : string.Empty; }
            set
            {
                if (CanWriteProperty("Itemcode", true))
                {
                    if (value == null) value = string.Empty;
                    if (!_itemcode.Equals(value))
                    {
                        _itemcode = value;
                        PropertyHasChanged("Itemcode");
                    }
                }
            }
        }

        private string _itemgrpnum = string.Empty;
        /// <summary>
        /// At most 1 character. Empty is saved as NULL.
        /// </summary>
        public string Itemgrpnum
        {
            get { return CanReadProperty("Itemgrpnum", true) ? _itemgrpnum : string.Empty; }
            set
            {
                if (CanWriteProperty("Itemgrpnum", true))
                {
                    if (value == null) value = string.Empty;
                    if (!_itemgrpnum.Equals(value))
                    {
                        _itemgrpnum = value;
                        PropertyHasChanged("Itemgrpnum");
                    }
                }
            }
        }

        private decimal _itemamt = 0;
        /// <summary>
        /// Zero is saved as NULL, so a stored amount of exactly 0 reads back as 0 but sits as NULL
        /// in the table.
        /// </summary>
        public decimal Itemamt
        {
            // Decimal fallback, cast so both branches of the conditional share one type.
            get { return CanReadProperty("Itemamt", true) ? _itemamt : 0; }
            set
            {
                if (CanWriteProperty("Itemamt", true))
                {
                    // Decimal equality compares value, not scale, so changing 1.0 to 1.00 does not
                    // mark the item dirty.
                    if (!_itemamt.Equals(value))
                    {
                        _itemamt = value;
                        PropertyHasChanged("Itemamt");
                    }
                }
            }
        }

        private string _itempartnum = string.Empty;
        public string Itempartnum
        {
            get { return CanReadProperty("Itempartnum", true) ? _itempartnum : string.Empty; }
            set
            {
                if (CanWriteProperty("Itempartnum", true))
                {
                    if (value == null) value = string.Empty;
                    if (!_itempartnum.Equals(value))
                    {
                        _itempartnum = value;
                        PropertyHasChanged("Itempartnum");
                    }
                }
            }
        }

        private string _itemdesc = string.Empty;
        public string Itemdesc
        {
            get { return CanReadProperty("Itemdesc", true) ? _itemdesc : string.Empty; }
            set
            {
                if (CanWriteProperty("Itemdesc", true))
                {
                    if (value == null) value = string.Empty;
                    if (!_itemdesc.Equals(value))
                    {
                        _itemdesc = value;
                        PropertyHasChanged("Itemdesc");
                    }
                }
            }
        }

        private decimal _itemrate = 0;
        /// <summary>
        /// Like Itemamt, a rate of 0 is stored as NULL.
        /// </summary>
        public decimal Itemrate
        {
            get { return CanReadProperty("Itemrate", true) ? _itemrate : 0; }
            set
            {
                if (CanWriteProperty("Itemrate", true))
                {
                    if (!_itemrate.Equals(value))
                    {
                        _itemrate = value;
                        PropertyHasChanged("Itemrate");
                    }
                }
            }
        }

        private decimal _itemqty = 0;
        /// <summary>
        /// Like Itemamt, a quantity of 0 is stored as NULL.
        /// </summary>
        public decimal Itemqty
        {
            get { return CanReadProperty("Itemqty", true) ? _itemqty : 0; }
            set
            {
                if (CanWriteProperty("Itemqty", true))
                {
                    if (!_itemqty.Equals(value))
                    {
                        _itemqty = value;
                        PropertyHasChanged("Itemqty");
                    }
                }
            }
        }

        private string _itemratetype = string.Empty;
        public string Itemratetype
        {
            get { return CanReadProperty("Itemratetype", true) ? _itemratetype : string.Empty; }
            set
            {
                if (CanWriteProperty("Itemratetype", true))
                {
                    if (value == null) value = string.Empty;
                    if (!_itemratetype.Equals(value))
                    {
                        _itemratetype = value;
                        PropertyHasChanged("Itemratetype");
                    }
                }
            }
        }

        private string _itemqtyunits = string.Empty;
        public string Itemqtyunits
        {
            get { return CanReadProperty("Itemqtyunits", true) ? _itemqtyunits : string.Empty; }
            set
            {
                if (CanWriteProperty("Itemqtyunits", true))
                {
                    if (value == null) value = string.Empty;
                    if (!_itemqtyunits.Equals(value))
                    {
                        _itemqtyunits = value;
                        PropertyHasChanged("Itemqtyunits");
                    }
                }
            }
        }
        #endregion

        #region Business Methods

        /// <summary>
        /// Returns the identity value of the object.
        /// </summary>
        /// <returns>The Id, or a per-instance key while the Id is still 0.</returns>
        protected override object GetIdValue()
        {
            // CSLA uses this value for Equals and GetHashCode, so an unsaved item (id 0) uses its
            // own key instead.
            if (_id == 0)
                return _unsavedKey;
            return _id;
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="FleetItem"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="FleetItem"/> object.</returns>
        internal static FleetItem NewFleetItem()
        {
            // New child. The private constructor runs the rules at once, so this item reports
            // broken rules right away.
            return new FleetItem();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="FleetItem"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <returns>A reference to the fetched <see cref="FleetItem"/> object.</returns>
        internal static FleetItem GetFleetItem(SafeDataReader dr)
        {
            // The reader must already be on a row. The list's Fetch calls this only after a
            // successful Read.
            return new FleetItem(dr);
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Prevents a default instance of the <see cref="FleetItem"/> class from being created.
        /// </summary>
        private FleetItem()
        {
            // force the rules to run
            ValidationRules.CheckRules();

            // Must have parameterless constructor
            // Show the framework that this is a child object
            MarkAsChild();
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="FleetItem"/> class from being created.
        /// </summary>
        /// <param name="dr">The dr.</param>
        private FleetItem(SafeDataReader dr)
        {
            // Show the framework that this is a child object
            MarkAsChild();
            // MarkAsChild comes first, so the fetched object is a child before MarkOld and
            // CheckRules run.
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
        /// Loads a <see cref="FleetItem"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">A SafeDataReader object pointing to the <see cref="FleetItem"/> to fetch.</param>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // MarkOld comes after the fields are loaded, so the loaded values do not count as
            // edits, and the next save goes to Update, not Insert.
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
            // ID
            _id = dr.GetInt32("id");
            // Column names must match what the parent's query returns. SafeDataReader turns a NULL
            // into Guid.Empty, an empty string, or 0.
            _trxid = dr.GetGuid("trxid");
            _detailid = dr.GetString("detailid");
            _itemcode = dr.GetString("itemcode");
            _itemgrpnum = dr.GetString("itemgrpnum");
            // A NULL amount, rate or quantity in the database loads as 0, the same value that is
            // saved as NULL.
            _itemamt = dr.GetDecimal("itemamt");
            _itempartnum = dr.GetString("itempartnum");
            _itemdesc = dr.GetString("itemdesc");
            _itemrate = dr.GetDecimal("itemrate");
            _itemqty = dr.GetDecimal("itemqty");
            _itemratetype = dr.GetString("itemratetype");
            _itemqtyunits = dr.GetString("itemqtyunits");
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
        /// Inserts a new <see cref="FleetItem"/> object in the database.
        /// </summary>
        /// <param name="cn">The cn.</param>
        internal void Insert(SqlConnection cn, FleetTrx parent)
        {
            // An unchanged new item is not written at all.
            if (!IsDirty)
                return;
            // MarkOld follows the insert, so a failed insert leaves the item new and it is
            // inserted again on the next save.
            ExecuteInsert(cn, parent);
            MarkOld();

            // No children here; kept so the save order is the same as in the other objects.
            UpdateChildren(cn);
        }

        /// <summary>
        /// Executes the insert.
        /// </summary>
        /// <param name="cn">The cn.</param>
        /// <param name="parent">The parent.</param>
        private void ExecuteInsert(SqlConnection cn, FleetTrx parent)
        {
            // Runs on the caller's open connection. Any transaction belongs to the caller.
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddFleetItem";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // The procedure must set @Newid. If it comes back DBNull, the cast to int throws.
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
            // Trxid and Detailid are always sent as values. The remaining fields turn empty
            // strings and zero numbers into NULL.
            cm.Parameters.AddWithValue("@trxid", _trxid);
            cm.Parameters.AddWithValue("@detailid", _detailid);
            if (_itemcode.Length > 0)
                cm.Parameters.AddWithValue("@itemcode", _itemcode);
            else
                cm.Parameters.AddWithValue("@itemcode", DBNull.Value);
            if (_itemgrpnum.Length > 0)
                cm.Parameters.AddWithValue("@itemgrpnum", _itemgrpnum);
            else
                cm.Parameters.AddWithValue("@itemgrpnum", DBNull.Value);
            if (_itemamt != 0)
                cm.Parameters.AddWithValue("@itemamt", _itemamt);
            else
                cm.Parameters.AddWithValue("@itemamt", DBNull.Value);
            if (_itempartnum.Length > 0)
                cm.Parameters.AddWithValue("@itempartnum", _itempartnum);
            else
                cm.Parameters.AddWithValue("@itempartnum", DBNull.Value);
            if (_itemdesc.Length > 0)
                cm.Parameters.AddWithValue("@itemdesc", _itemdesc);
            else
                cm.Parameters.AddWithValue("@itemdesc", DBNull.Value);
            if (_itemrate != 0)
                cm.Parameters.AddWithValue("@itemrate", _itemrate);
            else
                cm.Parameters.AddWithValue("@itemrate", DBNull.Value);
            if (_itemqty != 0)
                cm.Parameters.AddWithValue("@itemqty", _itemqty);
            else
                cm.Parameters.AddWithValue("@itemqty", DBNull.Value);
            if (_itemratetype.Length > 0)
                cm.Parameters.AddWithValue("@itemratetype", _itemratetype);
            else
                cm.Parameters.AddWithValue("@itemratetype", DBNull.Value);
            if (_itemqtyunits.Length > 0)
                cm.Parameters.AddWithValue("@itemqtyunits", _itemqtyunits);
            else
                cm.Parameters.AddWithValue("@itemqtyunits", DBNull.Value);
            // AddWithValue with the current 0 gives the parameter an int type. Its direction is
            // then changed to output so it can carry back the new identity.
            cm.Parameters.AddWithValue("@Newid", _id);
            cm.Parameters["@Newid"].Direction = System.Data.ParameterDirection.Output;
        }
        #endregion

        #region Update

        /// <summary>
        /// Updates in the database all changes made to the <see cref="FleetItem"/> object.
        /// </summary>
        /// <param name="cn">The cn.</param>
        internal void Update(SqlConnection cn, FleetTrx parent)
        {
            // A clean item is skipped, so no command is sent for unchanged rows.
            if (!IsDirty)
                return;
            if (IsDirty)
            {
                // MarkOld after the update clears IsDirty, so a second save sends nothing.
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
                cm.CommandText = "UpdateFleetItem";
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
            // The key comes first. Rows are matched on the id assigned at insert.
            cm.Parameters.AddWithValue("@id", _id);
            cm.Parameters.AddWithValue("@trxid", _trxid);
            cm.Parameters.AddWithValue("@detailid", _detailid);
            // The same empty-or-zero-to-NULL mapping as the insert, so both paths store the same
            // values.
            if (_itemcode.Length > 0)
                cm.Parameters.AddWithValue("@itemcode", _itemcode);
            else
                cm.Parameters.AddWithValue("@itemcode", DBNull.Value);
            if (_itemgrpnum.Length > 0)
                cm.Parameters.AddWithValue("@itemgrpnum", _itemgrpnum);
            else
                cm.Parameters.AddWithValue("@itemgrpnum", DBNull.Value);
            if (_itemamt != 0)
                cm.Parameters.AddWithValue("@itemamt", _itemamt);
            else
                cm.Parameters.AddWithValue("@itemamt", DBNull.Value);
            if (_itempartnum.Length > 0)
                cm.Parameters.AddWithValue("@itempartnum", _itempartnum);
            else
                cm.Parameters.AddWithValue("@itempartnum", DBNull.Value);
            if (_itemdesc.Length > 0)
                cm.Parameters.AddWithValue("@itemdesc", _itemdesc);
            else
                cm.Parameters.AddWithValue("@itemdesc", DBNull.Value);
            if (_itemrate != 0)
                cm.Parameters.AddWithValue("@itemrate", _itemrate);
            else
                cm.Parameters.AddWithValue("@itemrate", DBNull.Value);
            if (_itemqty != 0)
                cm.Parameters.AddWithValue("@itemqty", _itemqty);
            else
                cm.Parameters.AddWithValue("@itemqty", DBNull.Value);
            if (_itemratetype.Length > 0)
                cm.Parameters.AddWithValue("@itemratetype", _itemratetype);
            else
                cm.Parameters.AddWithValue("@itemratetype", DBNull.Value);
            if (_itemqtyunits.Length > 0)
                cm.Parameters.AddWithValue("@itemqtyunits", _itemqtyunits);
            else
                cm.Parameters.AddWithValue("@itemqtyunits", DBNull.Value);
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
        /// Self deletes the <see cref="FleetItem"/> object from database.
        /// </summary>
        /// <param name="cn">The cn.</param>
        internal void DeleteSelf(SqlConnection cn)
        {
            // if we're not dirty then don't update the database
            if (!IsDirty) return;

            // if we're new then don't update the database
            if (IsNew) return;

            // A deleted item that is new or unchanged is skipped above, so only a dirty, saved row
            // reaches the procedure.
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
                cm.CommandText = "DeleteFleetItem";
                // Only the id is sent. The procedure decides what else is removed.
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
            // Detailid is the only required field. The other string lengths are upper bounds only.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "Detailid");
            // Up to 7 characters. An 8-character id breaks this rule.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Detailid", 7));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Itemcode", 50));
            // Up to 1 character, so a group number above 9 cannot be entered as digits.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Itemgrpnum", 1));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Itempartnum", 30));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Itemdesc", 30));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Itemratetype", 30));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Itemqtyunits", 30));
        }

        /// <summary>
        /// Override this method to add your own validation rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Common rules go in first, then custom rules. CSLA calls this once per type, and the
            // rule list is shared by every instance.
            AddCommonRules();
            AddCustomRules();
        }
        #endregion

    }
}
