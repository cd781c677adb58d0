/*
 * Loads and saves the default setting ids recorded for one price book, location and vendor, and
 * lists such defaults by location or by company. PriceBookDefault is an editable root:
 * NewPriceBookDefault creates it locally through the data portal, and GetPriceBookDefault fetches
 * the first row that matches the three ids. Saving runs DataPortal_Insert or DataPortal_Update,
 * each of which opens its own connection and calls one stored procedure. On writes, any optional
 * id that is 0 is sent as a database null. PricebookDefaultListItems is a read-only list filled
 * from one stored procedure, which chooses between location and company by whichever criteria id
 * is nonzero.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Csla;
using Csla.Validation;
using Csla.Data;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business
{
    #region PriceBookDefault class

    using System;

    using Csla;
    using Csla.Data;

    /// <remarks>
    /// PriceBookDefaults are used to record the "default" settings for a PriceBook.  These settings include the Source for Accounting, Pricing, and Stocking, and the StockClass.
    /// </remarks>
    [Serializable]
    public class PriceBookDefault : BusinessBase<PriceBookDefault>
    {
        #region Properties

        private int _id = 0;
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get
            {
                return _id;
            }
        }

        private int _pricebookId = 0;
        public int PricebookId
        {
            get
            {
                return _pricebookId;
            }
            set
            {
                // Only a changed value calls PropertyHasChanged and marks the object dirty; unlike
                // PriceBookAssociation, these accessors make no CanReadProperty or
                // CanWriteProperty checks.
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
                return _locationId;
            }
            set
            {
                if (!_locationId.Equals(value))
                {
                    _locationId = value;
                    PropertyHasChanged("LocationId");
                }
            }
        }

        private int _oemvendorId = 0;
        public int OEMVendorId
        {
            get
            {
                return _oemvendorId;
            }
            set
            {
                if (!_oemvendorId.Equals(value))
                {
                    _oemvendorId = value;
                    PropertyHasChanged("OEMVendorId");
                }
            }
        }

        /// <summary>
        /// The source ids and the stock class id use 0 for none: on insert and update, a 0 is sent
        /// as DBNull instead of the number.
        /// </summary>
        private int _sourceaccountingId = 0;
        public int SourceaccountingId
        {
            get
            {
                return _sourceaccountingId;
            }
            set
            {
                if (!_sourceaccountingId.Equals(value))
                {
                    _sourceaccountingId = value;
                    PropertyHasChanged("SourceaccountingId");
                }
            }
        }

        private int _sourcepricingId = 0;
        public int SourcepricingId
        {
            get
            {
                return _sourcepricingId;
            }
            set
            {
                if (!_sourcepricingId.Equals(value))
                {
                    _sourcepricingId = value;
                    PropertyHasChanged("SourcepricingId");
                }
            }
        }

        private int _sourcestockingId = 0;
        public int SourcestockingId
        {
            get
            {
                return _sourcestockingId;
            }
            set
            {
                if (!_sourcestockingId.Equals(value))
                {
                    _sourcestockingId = value;
                    PropertyHasChanged("SourcestockingId");
                }
            }
        }

        private int _stockclassId = 0;
        public int StockclassId
        {
            get
            {
                return _stockclassId;
            }
            set
            {
                if (!_stockclassId.Equals(value))
                {
                    _stockclassId = value;
                    PropertyHasChanged("StockclassId");
                }
            }
        }

        /// <summary>
        /// Defaults to the current CSLA user's name, which the StringRequired and 50-character
        /// rules then check.
        /// </summary>
        private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
        public string LastModifiedBy
        {
            get
            {
                return _lastModifiedBy;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        /// <summary>
        /// Holds the creation time by default; ExecuteUpdate resets it and LastModifiedBy just
        /// before each update, while an insert sends whatever value is held then.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
        public DateTime LastModifiedDate
        {
            get
            {
                return _lastModifiedDate.Date;
            }
        }

        public string LastModifiedDateString
        {
            get
            {
                return _lastModifiedDate.Text;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        /// <summary>
        /// Follows the same convention as the source ids: 0 is written as a database null.
        /// </summary>
        private int _ssoLocationOverride = 0;
        public int SSOLocationOverride
        {
            get
            {
                return _ssoLocationOverride;
            }
            set
            {
                if (!_ssoLocationOverride.Equals(value))
                {
                    _ssoLocationOverride = value;
                    PropertyHasChanged("SSOLocationOverride");
                }
            }
        }
        #endregion

        #region Business Methods

        /// <summary>
        /// CSLA uses _id for identity and equality, so unsaved defaults all report 0.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }


        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            // The modifier must be non-empty and at most 50 characters, and the date text must be
            // non-empty; an empty date therefore breaks a rule.
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Factory

        /// <summary>
        /// Because DataPortal_Create is marked RunLocal, the object is built on the client without
        /// a database call, and its rules are checked at once.
        /// </summary>
        public static PriceBookDefault NewPriceBookDefault()
        {
            return DataPortal.Create<PriceBookDefault>();
        }

        /// <summary>
        /// All three ids are passed to the procedure exactly as given, including 0.
        /// </summary>
        public static PriceBookDefault GetPriceBookDefault(int pricebookid, int locationid, int oemvendorid)
        {
            return DataPortal.Fetch<PriceBookDefault>(new Criteria(pricebookid, locationid, oemvendorid));
        }

        /// <summary>
        /// The private constructor forces callers to use the factories, while the data portal can
        /// still create the object by reflection.
        /// </summary>
        private PriceBookDefault() { }

        #endregion

        #region Data Access

        [RunLocal]
        protected override void DataPortal_Create()
        {
            ValidationRules.CheckRules();
        }

        /// <summary>
        /// Marked serializable so it can travel through a remote data portal; its three fields
        /// become the three procedure parameters.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            public int PriceBookID;
            public int LocationID;
            public int OEMVendorID;

            public Criteria (int pricebookid, int locationid, int oemvendorid)
            {
                PriceBookID = pricebookid;
                LocationID = locationid;
                OEMVendorID = oemvendorid;
            }
        }

        /// <summary>
        /// The using block disposes the connection after ExecuteFetch, whether the fetch succeeds
        /// or throws.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
        }

        private void ExecuteFetch(SqlConnection cn, Criteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // No CommandTimeout is set on this command, so the SqlClient default of 30 seconds
                // applies, unlike the list command below, which uses 0.
                cm.CommandText = "GetPriceBookDefault";
                cm.Parameters.AddWithValue("@PriceBookID", criteria.PriceBookID);
                cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
                cm.Parameters.AddWithValue("@OEMVendorID", criteria.OEMVendorID);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    FetchObject(dr);
                    // Rules are checked after loading, so broken rules reflect the stored values.
                    ValidationRules.CheckRules();
                    FetchChildren(dr);
                }
            }
        }

        private void FetchObject(SafeDataReader dr)
        {
            // Only the first result row is loaded, and the column reads below need a current row
            // to exist.
            dr.Read();
            _id = dr.GetInt32("ID");
            _pricebookId = dr.GetInt32("PriceBook_ID");
            _locationId = dr.GetInt32("Location_ID");
            _oemvendorId = dr.GetInt32("OEMVendor_ID");
            _sourceaccountingId = dr.GetInt32("SourceAccounting_ID");
            _sourcepricingId = dr.GetInt32("SourcePricing_ID");
            _sourcestockingId = dr.GetInt32("SourceStocking_ID");
            _stockclassId = dr.GetInt32("StockClass_ID");
            _ssoLocationOverride = dr.GetInt32("SSOLocationOverride");

            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // Passing the current EmptyIsMin setting keeps the same handling of an empty date for
            // the loaded value.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// One connection serves both the insert and UpdateChildren, which is empty; no transaction
        /// is opened here.
        /// </summary>
        protected override void DataPortal_Insert()
        {
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteInsert(cn);
                UpdateChildren(cn);
            }
        }

        private void ExecuteInsert(SqlConnection cn)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddPriceBookDefault";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                // Reads the key produced by the procedure, which works because AddInsertParameters
                // marks @NewID as output.
                _id = (int)cm.Parameters["@NewID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@PriceBook_ID", _pricebookId);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@OEMVendor_ID", _oemvendorId);
            // For example, a _sourceaccountingId of 0 sends DBNull and a value of 4 sends 4; the
            // same test repeats for each optional id below.
            if (_sourceaccountingId != 0)
            {
                cm.Parameters.AddWithValue("@SourceAccounting_ID", _sourceaccountingId);
            }
            else
            {
                cm.Parameters.AddWithValue("@SourceAccounting_ID", System.DBNull.Value);
            }
            if (_sourcepricingId != 0)
            {
                cm.Parameters.AddWithValue("@SourcePricing_ID", _sourcepricingId);
            }
            else
            {
                cm.Parameters.AddWithValue("@SourcePricing_ID", System.DBNull.Value);
            }
            if (_sourcestockingId != 0)
            {
                cm.Parameters.AddWithValue("@SourceStocking_ID", _sourcestockingId);
            }
            else
            {
                cm.Parameters.AddWithValue("@SourceStocking_ID", System.DBNull.Value);
            }
            if (_stockclassId != 0)
            {
                cm.Parameters.AddWithValue("@StockClass_ID", _stockclassId);
            }
            else
            {
                cm.Parameters.AddWithValue("@StockClass_ID", System.DBNull.Value);
            }
            if (_ssoLocationOverride != 0)
            {
                cm.Parameters.AddWithValue("@SSOLocationOverride", _ssoLocationOverride);
            }
            else
            {
                cm.Parameters.AddWithValue("@SSOLocationOverride", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@NewID", _id);
            // The current _id only seeds the parameter; the output direction lets ExecuteInsert
            // read the new key.
            cm.Parameters["@NewID"].Direction = ParameterDirection.Output;
        }

        /// <summary>
        /// The row is written only when the object is dirty; UpdateChildren runs either way and has
        /// no body.
        /// </summary>
        protected override void DataPortal_Update()
        {
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                if (IsDirty)
                    ExecuteUpdate(cn);

                UpdateChildren(cn);
            }
        }

        private void ExecuteUpdate(SqlConnection cn)
        {
            // The stamps are refreshed directly on the fields just before the write, so the
            // parameters carry the saving user and time without calling PropertyHasChanged.
            _lastModifiedBy = ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdatePriceBookDefault";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            // @ID names the existing row; the other parameters mirror AddInsertParameters, with
            // the same mapping of 0 to null.
            cm.Parameters.AddWithValue("@ID", _id);
            cm.Parameters.AddWithValue("@PriceBook_ID", _pricebookId);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@OEMVendor_ID", _oemvendorId);
            if (_sourceaccountingId != 0)
            {
                cm.Parameters.AddWithValue("@SourceAccounting_ID", _sourceaccountingId);
            }
            else
            {
                cm.Parameters.AddWithValue("@SourceAccounting_ID", System.DBNull.Value);
            }
            if (_sourcepricingId != 0)
            {
                cm.Parameters.AddWithValue("@SourcePricing_ID", _sourcepricingId);
            }
            else
            {
                cm.Parameters.AddWithValue("@SourcePricing_ID", System.DBNull.Value);
            }
            if (_sourcestockingId != 0)
            {
                cm.Parameters.AddWithValue("@SourceStocking_ID", _sourcestockingId);
            }
            else
            {
                cm.Parameters.AddWithValue("@SourceStocking_ID", System.DBNull.Value);
            }
            if (_stockclassId != 0)
            {
                cm.Parameters.AddWithValue("@StockClass_ID", _stockclassId);
            }
            else
            {
                cm.Parameters.AddWithValue("@StockClass_ID", System.DBNull.Value);
            }
            if (_ssoLocationOverride != 0)
            {
                cm.Parameters.AddWithValue("@SSOLocationOverride", _ssoLocationOverride);
            }
            else
            {
                cm.Parameters.AddWithValue("@SSOLocationOverride", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
        }

        private void UpdateChildren(SqlConnection cn)
        {
        }

        #endregion
    }

    #endregion

    #region PriceBookDefaultList Class

    /// <remarks>
    /// This is a generated<see cref="PricebookDefaultListItems"/> business object.
    /// </remarks>
    [Serializable]
    public class PricebookDefaultListItems : ReadOnlyListBase<PricebookDefaultListItems, PricebookDefaultListItem>
    {
        /// <summary>
        /// A nonzero LocationID selects the per-location fetch, and otherwise CompanyID is used;
        /// each public factory fills one field and leaves the other at 0.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int CompanyID;
            public int LocationID;

            public FilterCriteria(int companyid, int locationid)
            {
                LocationID = locationid;
                CompanyID = companyid;
            }
        }
        #region Factory Methods

        private PricebookDefaultListItems()
        { /* require use of factory methods */ }

        //This one is used to get the pricebook for a single location
        public static PricebookDefaultListItems GetPricebookDefaultListItems(int locationid)
        {
            // For example, location 12 gives criteria (0, 12), so ExecuteFetch runs
            // GetPricebookDefaultList with @Location_ID 12.
            return DataPortal.Fetch<PricebookDefaultListItems>(new FilterCriteria(0, locationid));
        }

        //this one is used to get all of the pricebook defaults for any location in a given company
        public static PricebookDefaultListItems GetPricebookDefaultListItemsAll(int companyid)
        {
            // For example, company 7 gives criteria (7, 0), so ExecuteFetch runs
            // GetPricebookDefaultListByCompany with @Company_ID 7.
            return DataPortal.Fetch<PricebookDefaultListItems>(new FilterCriteria(companyid, 0));
        }

        /// <summary>
        /// Builds the list from a reader that the caller supplies and owns; no connection is opened
        /// here.
        /// </summary>
        internal static PricebookDefaultListItems GetPricebookDefaultListItems(SafeDataReader dr)
        {
            return new PricebookDefaultListItems(dr);
        }

        private PricebookDefaultListItems(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Reads every remaining row of the caller's reader into items, with list events off and
        /// the read-only lock lifted only during the loop.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            while (dr.Read())
            {
                Add(PricebookDefaultListItem.GetPricebookDefaultListItem(dr));
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }


        /// <summary>
        /// List change events are suppressed and the list is unlocked only while loading, so bound
        /// controls get no event per row; both are restored after the connection is disposed.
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
                // Location takes priority: when LocationID is nonzero, CompanyID is ignored, and
                // if both are 0 the company procedure runs with @Company_ID 0.
                if (criteria.LocationID != 0)
                {
                    cm.CommandText = "GetPricebookDefaultList";
                    cm.Parameters.AddWithValue("@Location_ID", criteria.LocationID);
                }
                else
                {
                    cm.CommandText = "GetPricebookDefaultListByCompany";
                    cm.Parameters.AddWithValue("@Company_ID", criteria.CompanyID);
                }

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each row becomes one item; an empty result leaves the list empty.
                        Add(PricebookDefaultListItem.GetPricebookDefaultListItem(dr));
                    }
                }
            }
        }

        #endregion
    }

    #endregion
}
