/*
 * Maps price book to location association rows and price book lookup rows between SQL Server
 * stored procedures and CSLA business objects. PriceBookAssociation is an editable child: it is
 * built only through its internal factories, either empty or from a reader row. It is saved by a
 * parent PriceBook that passes its open SqlTransaction into Insert, Update or DeleteSelf, so every
 * command it runs joins that transaction. PriceBookLookup is a read-only list filled through the
 * data portal by one stored procedure call, with each row turned into a PriceBookItem by that
 * item's reader constructor. The list clears IsReadOnly only while adding and sets it again
 * afterwards.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Csla;
using Csla.Validation;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    #region PriceBookAssociation class

    using System;
    using System.ComponentModel;

    using Csla;
    using Csla.Data;

    /// <remarks>
    /// This is a generated <see cref="PriceBookAssociation"/> business object.
    /// </remarks>
    [Serializable]
    public class PriceBookAssociation : BusinessBase<PriceBookAssociation>
    {
        #region Properties

        private int _databaseID = 0;
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseID
        {
            get
            {
                // With the second argument true, CanReadProperty throws when the read is denied
                // instead of returning false; AddAuthorizationRules adds no rules here.
                CanReadProperty("DatabaseID", true);
                return _databaseID;
            }
        }

        private int _pricebookId = 0;
        public int PricebookId
        {
            get
            {
                CanReadProperty("PricebookId", true);
                return _pricebookId;
            }
            set
            {
                CanWriteProperty("PricebookId", true);
                // Only a real change stores the value and calls PropertyHasChanged, which marks
                // the object dirty and reruns the rules for that property, so assigning the same
                // id leaves IsDirty unchanged.
                if (!_pricebookId.Equals(value))
                {
                    _pricebookId = value;
                    PropertyHasChanged("PricebookId");
                }
            }
        }

        private int _locationId = 0;
        public int LocationId
        {
            get
            {
                CanReadProperty("LocationId", true);
                return _locationId;
            }
            set
            {
                CanWriteProperty("LocationId", true);
                if (!_locationId.Equals(value))
                {
                    _locationId = value;
                    PropertyHasChanged("LocationId");
                }
            }
        }

        private bool _subscribed = false;
        /// <summary>
        /// Set on fetch from the CatalogNumber column; neither the insert nor the update parameters
        /// send it.
        /// </summary>
        public bool Subscribed
        {
            get
            {
                return _subscribed;
            }
            set
            {
                _subscribed = value;
            }
        }

        private bool _inactive = false;
        public bool Inactive
        {
            get
            {
                CanReadProperty("Inactive", true);
                return _inactive;
            }
            set
            {
                CanWriteProperty("Inactive", true);
                if (!_inactive.Equals(value))
                {
                    _inactive = value;
                    PropertyHasChanged("Inactive");
                }
            }
        }

        /// <summary>
        /// Defaults to the current CSLA user's name, so a new association meets the StringRequired
        /// rule on this property whenever that name is non-empty.
        /// </summary>
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
        public string LastModifiedBy
        {
            get
            {
                CanReadProperty("LastModifiedBy", true);
                return _lastModifiedBy;
            }
            set
            {
                CanWriteProperty("LastModifiedBy", true);
                // Null is stored as an empty string, so the Equals call below never runs on null,
                // and the required rule then reports the empty value.
                if (value == null) value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        /// <summary>
        /// The initial stamp is the creation time; ExecuteUpdate replaces both stamps before each
        /// update, while an insert sends the values held at that moment.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
        public DateTime LastModifiedDate
        {
            get
            {
                CanReadProperty("LastModifiedDate", true);
                return _lastModifiedDate.Date;
            }
        }

        public string LastModifiedDateString
        {
            get
            {
                CanReadProperty("LastModifiedDateString", true);
                // SmartDate.Text returns the date as text, which is empty when the date is empty.
                return _lastModifiedDate.Text;
            }
            set
            {
                CanWriteProperty("LastModifiedDateString", true);
                if (value == null) value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        #endregion

        #region Business Methods

        /// <summary>
        /// CSLA uses this value for identity and equality, so every unsaved association reports 0
        /// until it is inserted.
        /// </summary>
        protected override object GetIdValue()
        {
            return _databaseID;
        }


        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            // LastModifiedBy must be non-empty and at most 50 characters; for example, a
            // 51-character user name makes the object invalid.
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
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

        #region Factory

        /// <summary>
        /// Internal factories, so only code in this assembly creates child associations.
        /// </summary>
        internal static PriceBookAssociation NewPriceBookAssociation()
        {
            return new PriceBookAssociation();
        }

        internal static PriceBookAssociation GetPriceBookAssociation(SafeDataReader dr)
        {
            return new PriceBookAssociation(dr);
        }

        /// <summary>
        /// Rules are checked at once so a new child reports broken rules before any edit;
        /// MarkAsChild means it is saved through its parent, not through its own data portal call.
        /// </summary>
        private PriceBookAssociation()
        {
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        /// <summary>
        /// MarkAsChild runs before Fetch, so the loaded object is already a child when Fetch marks
        /// it old.
        /// </summary>
        private PriceBookAssociation(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// The order matters: fields are loaded first, MarkOld then flags the object as existing
        /// and clean, and only after that are rules checked against the loaded values.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            _databaseID = dr.GetInt32("DatabaseID");
            _pricebookId = dr.GetInt32("PriceBook_ID");
            _locationId = dr.GetInt32("Location_ID");

            // A missing Inactive value is treated as inactive; otherwise the stored flag is used.
            if (dr["Inactive"] == null)
                _inactive = true;
            else
                _inactive = dr.GetBoolean("Inactive");

            // The raw CatalogNumber value must hold an int for this cast; a value of 3 gives
            // Subscribed true, and 0 or a negative number gives false.
            if ((int)dr["CatalogNumber"] > 0)
                _subscribed = true;
            else
                _subscribed = false;

            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // Passing the current EmptyIsMin setting keeps the same handling of an empty date for
            // the loaded value.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// The parent calls this inside its transaction, and a clean object sends nothing. After
        /// the insert, MarkOld flags it as saved, so a later Update with no edits does nothing.
        /// </summary>
        internal void Insert(SqlTransaction tr, PriceBook parent)
        {
            if (!IsDirty) return;

            ExecuteInsert(tr, parent);

            MarkOld();
            UpdateChildren(tr);
        }

        private void ExecuteInsert(SqlTransaction tr, PriceBook parent)
        {
            // The command is made on the transaction's connection and enlisted in tr, because
            // SqlClient rejects commands on a connection that has a pending local transaction
            // unless they carry it.
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                // A CommandTimeout of 0 lets the procedure run with no time limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "AddPriceBookAssociation";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // Reads back the key produced by the procedure; this works only because
                // AddInsertParameters marks @NewDatabaseID as an output parameter.
                _databaseID = (int)cm.Parameters["@NewDatabaseID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm, PriceBook parent)
        {
            // The price book id is taken from the parent at save time, replacing any value set
            // earlier on this child.
            _pricebookId = parent.PricebookId;

            cm.Parameters.AddWithValue("@PriceBook_ID", _pricebookId);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            // The current id only seeds the parameter; the direction set next makes the procedure
            // fill it.
            cm.Parameters.AddWithValue("@NewDatabaseID", _databaseID);
            cm.Parameters["@NewDatabaseID"].Direction = ParameterDirection.Output;
        }

        /// <summary>
        /// Clean objects return at once; a dirty object writes its row and is marked old, and then
        /// UpdateChildren, which has no body, runs.
        /// </summary>
        internal void Update(SqlTransaction tr, PriceBook parent)
        {
            if (!IsDirty) return;

            if (base.IsDirty)
            {
                ExecuteUpdate(tr, parent);
                MarkOld();
            }

            UpdateChildren(tr);
        }

        private void ExecuteUpdate(SqlTransaction tr, PriceBook parent)
        {
            // The stamps are refreshed from the current user and clock just before the write. They
            // are assigned to the fields directly, so no PropertyHasChanged runs, and the
            // parameters below carry the new values.
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdatePriceBookAssociation";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm, PriceBook parent)
        {
            // Unlike the insert, the update sends the existing key and does not reset _pricebookId
            // from the parent.
            cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
            cm.Parameters.AddWithValue("@PriceBook_ID", _pricebookId);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        private void UpdateChildren(SqlTransaction tr)
        {
        }

        /// <summary>
        /// A new object has no row, so it returns without a database call; after the delete,
        /// MarkNew makes IsNew true again, matching the fact that the row is gone.
        /// </summary>
        internal void DeleteSelf(SqlTransaction tr)
        {
            if (!IsDirty) return;

            if (IsNew) return;

            ExecuteDelete(tr);
            MarkNew();
        }

        private void ExecuteDelete(SqlTransaction tr)
        {
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeletePriceBookAssociation";
                cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }

    #endregion

    #region PriceBookLookup Class

    /// <remarks>
    /// This is a generated <see cref="PriceBookLookup"/> business object.
    /// </remarks>
    [Serializable]
    public class PriceBookLookup : ReadOnlyListBase<PriceBookLookup, PriceBookItem>
    {
        /// <summary>
        /// Keeps every active item, and of the inactive ones only the item whose PricebookId equals
        /// filtervalue, which must be a boxed int. With filtervalue 5, an inactive item with id 5
        /// passes and an inactive item with id 6 is dropped.
        /// </summary>
        public static bool FilterInactive(object item, object filtervalue)
        {
            if (((PriceBookItem)item).Inactive == false)
            {
                return true;
            }

            if (((PriceBookItem)item).PricebookId == (int)filtervalue)
            {
                return true;
            }
            return false;
        }



        /// <summary>
        /// ReadOnlyListBase rejects Add while IsReadOnly is true, so the flag is cleared for this
        /// single add and set again right after it.
        /// </summary>
        public void Add_ForLookupOnly(int id, string code, string description, bool inactive)
        {
            IsReadOnly = false;

            Add(PriceBookItem.GetPriceBookItem_ForLookupOnly(id, code, description, inactive));
            IsReadOnly = true;
        }

        #region Factory Methods

        private PriceBookLookup() { /* require use of factory methods */ }

        /// <summary>
        /// A location id of 0 fetches the unfiltered lookup, and any other value fetches the lookup
        /// for that location; ExecuteFetch makes the choice.
        /// </summary>
        public static PriceBookLookup GetPriceBookLookup(int location_id)
        {
            return DataPortal.Fetch<PriceBookLookup>(new FilterCriteria(location_id));
        }

        [Serializable()]
        private class FilterCriteria
        {
            public int Location_ID;

            public FilterCriteria(int location_id)
            {
                Location_ID = location_id;
            }
        }


        #endregion

        #region Data Access

        /// <summary>
        /// List change events are off and the list is writable only while loading, so bound
        /// controls do not get one event per added row; both settings are restored after the
        /// connection is disposed.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                // For example, a location id of 0 runs GetPriceBookLookup with no parameters, and
                // 12 runs GetPriceBookLookupByLocation with @Location_ID 12.
                if (criteria.Location_ID == 0)
                    cm.CommandText = "GetPriceBookLookup";
                else
                {
                    cm.CommandText = "GetPriceBookLookupByLocation";
                    cm.Parameters.AddWithValue("@Location_ID", criteria.Location_ID);
                }

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each row becomes one item through the reader constructor; an empty
                        // result leaves the list empty.
                        Add(PriceBookItem.GetPriceBookItem(dr));
                    }
                }
            }
        }

        #endregion
    }

    #endregion

    #region PriceBookItem Class

    /// <remarks>
    /// This is a generated<see cref="PriceBookItem"/> business object.
    /// </remarks>
    [Serializable]
    public class PriceBookItem : ReadOnlyBase<PriceBookItem>
    {
        #region Properties
        /// <summary>
        /// These fields are set only by the constructors, and no property has a setter.
        /// </summary>
        private string _code = string.Empty;
        public string Code
        {
            get
            {
                return _code;
            }
        }

        private string _description = string.Empty;
        public string Description
        {
            get
            {
                return _description;
            }
        }

        private bool _inactive = false;
        public bool Inactive
        {
            get
            {
                return _inactive;
            }
        }

        /// <summary>
        /// This is the identity that GetIdValue returns and the value FilterInactive compares
        /// against.
        /// </summary>
        private int _pricebookId = 0;
        [System.ComponentModel.DataObjectField(true, true)]
        public int PricebookId
        {
            get
            {
                return _pricebookId;
            }
        }

        #endregion

        #region Business Methods

        protected override object GetIdValue()
        {
            return _pricebookId;
        }

        #endregion

        #region Factory Methods
        /// <summary>
        /// Builds an item from the given values without a database row;
        /// PriceBookLookup.Add_ForLookupOnly uses it.
        /// </summary>
        internal static PriceBookItem GetPriceBookItem_ForLookupOnly(int id, string code, string description, bool inactive)
        {
            return new PriceBookItem(id, code, description, inactive);
        }

        private PriceBookItem(int id, string code, string description, bool inactive)
        {
            _pricebookId = id;
            _code = code;
            _description = description;
            _inactive = inactive;
        }

        internal static PriceBookItem GetPriceBookItem(SafeDataReader dr)
        {
            return new PriceBookItem(dr);
        }

        private PriceBookItem(SafeDataReader dr)
        {
            Fetch(dr);
        }



        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }

        /// <summary>
        /// Reads the columns by name from the current row; the caller has already advanced the
        /// reader with Read.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _code = dr.GetString("Code");
            _description = dr.GetString("Description");
            _inactive = dr.GetBoolean("Inactive");
            _pricebookId = dr.GetInt32("PriceBook_ID");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion
    }

    #endregion
}
