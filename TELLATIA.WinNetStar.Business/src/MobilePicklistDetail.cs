/*
 * Holds one line of a mobile picklist or inventory count as a CSLA child object. The counted
 * values (type, memo, date, selection, GPS position, status, quantities) can be edited and are
 * tracked for changes. The item and stock figures beside them are display data loaded with the
 * same row. Only the parent MobilePicklist saves or deletes it, passing its open SqlConnection to
 * Insert, Update or DeleteSelf, and each of these runs one stored procedure. On save, empty
 * strings, zero numbers and false flags go out as NULL.
 */
using System;
using System.Text;
using Csla;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Data;
using Csla.Validation;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// To be used for the AspxUI Mobile Picklists and Inventory Counting
    /// </summary>
    [Serializable()]
    public class MobilePicklistDetail : BusinessBase<MobilePicklistDetail>
    {
        #region Business Methods

        private int _id = 0;
        private int _picklistId = 0;

        private string _detailType = string.Empty;
        private int _detailID = 0;
        private string _detailMemo = string.Empty;
        /// <summary>
        /// Built with emptyIsMin false, so CSLA's SmartDate treats an empty date as the maximum
        /// date. Its Text is then empty and its DBValue is DBNull.
        /// </summary>
        private SmartDate _dateCounted = new SmartDate(false);
        private bool _isSelected = false;
        /// <summary>
        /// Latitude, longitude, AFS and quantity use 0 to mean "not recorded". The save methods
        /// send any zero as NULL, and SafeDataReader reads NULL back as 0.
        /// </summary>
        private decimal _countedLatitude = 0;
        private decimal _countedLongitude = 0;
        private string _countedStatus = string.Empty;
        private decimal _countedAFS = 0;
        private decimal _countedQty = 0;

        // extra fields for output in lines
        private string _description = string.Empty;
        private string _masterLocation = string.Empty;
        private string _Category = string.Empty;
        private string _Group = string.Empty;
        private string _Class = string.Empty;
        private string _make = string.Empty;
        private string _model = string.Empty;
        private string _stockNumber = string.Empty;
        private string _serialNumber = string.Empty;
        private string _currentSalesStatus = string.Empty;
        private string _newUsed = string.Empty;
        private string _priceBook = string.Empty;
        private string _itemNumber = string.Empty;
        private string _oemVendor = string.Empty;

        /// <summary>
        /// Current stock figures come from the fetched row only. No save method in this class sends
        /// them to the database.
        /// </summary>
        private decimal _currentQOH = 0;
        private decimal _currentCommitted = 0;
        private decimal _currentAFS = 0;

        /// <summary>
        /// Taken as-is from the Difference column. Nothing in this class computes it from the
        /// counted and current quantities.
        /// </summary>
        private decimal _difference = 0;

        /// <summary>
        /// The display properties from here to Difference set their field directly without
        /// PropertyHasChanged. Assigning them does not mark the object dirty or run rules, and
        /// Insert and Update write none of them.
        /// </summary>
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }
        public string MasterLocation
        {
            get
            {
                return _masterLocation;
            }
            set
            {
                _masterLocation = value;
            }
        }
        public string Category
        {
            get
            {
                return _Category;
            }
            set
            {
                _Category = value;
            }
        }
        public string Group
        {
            get
            {
                return _Group;
            }
            set
            {
                _Group = value;
            }
        }
        public string Class
        {
            get
            {
                return _Class;
            }
            set
            {
                _Class = value;
            }
        }
        public string Make
        {
            get
            {
                return _make;
            }
            set
            {
                _make = value;
            }
        }
        public string Model
        {
            get
            {
                return _model;
            }
            set
            {
                _model = value;
            }
        }
        public string StockNumber
        {
            get
            {
                return _stockNumber;
            }
            set
            {
                _stockNumber = value;
            }
        }
        public string SerialNumber
        {
            get
            {
                return _serialNumber;
            }
            set
            {
                _serialNumber = value;
            }
        }
        public string CurrentSalesStatus
        {
            get
            {
                return _currentSalesStatus;
            }
            set
            {
                _currentSalesStatus = value;
            }
        }
        public string NewUsed
        {
            get
            {
                return _newUsed;
            }
            set
            {
                _newUsed = value;
            }
        }
        public string Pricebook
        {
            get
            {
                return _priceBook;
            }
            set
            {
                _priceBook = value;
            }
        }
        public string ItemNumber
        {
            get
            {
                return _itemNumber;
            }
            set
            {
                _itemNumber = value;
            }
        }
        public string OEMVendor
        {
            get
            {
                return _oemVendor;
            }
            set
            {
                _oemVendor = value;
            }
        }

        public decimal CurrentQOH
        {
            get
            {
                return _currentQOH;
            }
            set
            {
                _currentQOH = value;
            }
        }
        public decimal CurrentCommitted
        {
            get
            {
                return _currentCommitted;
            }
            set
            {
                _currentCommitted = value;
            }
        }
        public decimal CurrentAFS
        {
            get
            {
                return _currentAFS;
            }
            set
            {
                _currentAFS = value;
            }
        }
        public decimal Difference
        {
            get
            {
                return _difference;
            }
            set
            {
                _difference = value;
            }
        }


        /// <summary>
        /// Marks Id as primary key and identity for data-bound controls. It has no setter, so only
        /// FetchObject and ExecuteInsert change it.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }
        /// <summary>
        /// Each editable setter below stores the value only when it differs from the current one.
        /// PropertyHasChanged then marks the object dirty, reruns that property's rules and raises
        /// the change notice. Assigning an equal value therefore leaves a fetched row clean, and
        /// Update skips it.
        /// </summary>
        public int PicklistId
        {
            get { return _picklistId; }
            set
            {
                if (!_picklistId.Equals(value))
                {
                    _picklistId = value;
                    PropertyHasChanged("PicklistId");
                }
            }
        }
        public string DetailType
        {
            get
            {
                return _detailType;
            }
            set
            {
                // Null is stored as empty text, so the field never holds null for Equals or for
                // the Length checks in the save methods. StringRequired then reports the type as
                // missing.
                if (value == null) { value = string.Empty; }
                if (!_detailType.Equals(value))
                {
                    _detailType = value;
                    PropertyHasChanged("DetailType");
                }
            }
        }
        public int DetailID
        {
            get { return _detailID; }
            set
            {
                if (!_detailID.Equals(value))
                {
                    _detailID = value;
                    PropertyHasChanged("DetailID");
                }
            }
        }
        public string DetailMemo
        {
            get
            {
                return _detailMemo;
            }
            set
            {
                if (value == null) { value = string.Empty; }
                if (!_detailMemo.Equals(value))
                {
                    _detailMemo = value;
                    PropertyHasChanged("DetailMemo");
                }
            }
        }
        /// <summary>
        /// Read-only view of the date. Changes go through DateCountedString, which writes text into
        /// the SmartDate.
        /// </summary>
        public DateTime DateCounted
        {
            get { return _dateCounted.Date; }
        }
        public string DateCountedString
        {
            get
            {
                return _dateCounted.Text;
            }
            set
            {
                // Null is treated as empty text, which leaves the date empty so it is saved as
                // NULL.
                if (value == null) { value = string.Empty; }
                if (!_dateCounted.Equals(value))
                {
                    // Setting Text on the SmartDate field converts the string into the stored
                    // date; empty text gives an empty date.
                    _dateCounted.Text = value;
                    PropertyHasChanged("DateCountedString");
                }
            }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (!_isSelected.Equals(value))
                {
                    _isSelected = value;
                    PropertyHasChanged("IsSelected");
                }
            }
        }

        public decimal CountedLatitude
        {
            get { return _countedLatitude; }
            set
            {
                if (!_countedLatitude.Equals(value))
                {
                    _countedLatitude = value;
                    PropertyHasChanged("CountedLatitude");
                }
            }
        }
        public decimal CountedLongitude
        {
            get { return _countedLongitude; }
            set
            {
                if (!_countedLongitude.Equals(value))
                {
                    _countedLongitude = value;
                    PropertyHasChanged("CountedLongitude");
                }
            }
        }

        public string CountedStatus
        {
            get
            {
                return _countedStatus;
            }
            set
            {
                if (value == null) { value = string.Empty; }
                if (!_countedStatus.Equals(value))
                {
                    _countedStatus = value;
                    PropertyHasChanged("CountedStatus");
                }
            }
        }

        public decimal CountedAFS
        {
            get { return _countedAFS; }
            set
            {
                if (!_countedAFS.Equals(value))
                {
                    _countedAFS = value;
                    PropertyHasChanged("CountedAFS");
                }
            }
        }
        public decimal CountedQty
        {
            get { return _countedQty; }
            set
            {
                if (!_countedQty.Equals(value))
                {
                    _countedQty = value;
                    PropertyHasChanged("CountedQty");
                }
            }
        }

        #endregion
        #region Common Overrides/Methods

        /// <summary>
        /// CSLA uses this value as the object's identity. Every new, unsaved detail returns 0 until
        /// its insert assigns a key.
        /// </summary>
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
        /// DetailType must be non-empty and at most 50 characters. CountedStatus may be empty but
        /// at most 50 characters. For example, a 51-character status breaks its rule and IsValid
        /// becomes false.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "DetailType");
            ValidationRules.AddRule(
                Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("DetailType", 50));
            ValidationRules.AddRule(
                Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("CountedStatus", 50));
        }

        /// <summary>
        /// CSLA calls this while setting up the object's rules. The common rules are added first,
        /// then the empty custom-rule hook.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion
        #region Factory Methods

        /// <summary>
        /// Internal, so only code in this assembly, such as the parent picklist, can create a
        /// detail.
        /// </summary>
        internal static MobilePicklistDetail NewMobilePicklistDetail()
        {
            return new MobilePicklistDetail();
        }

        internal static MobilePicklistDetail GetMobilePicklistDetail(SafeDataReader dr)
        {
            return new MobilePicklistDetail(dr);
        }
        /// <summary>
        /// Rules run at once, so a new detail starts invalid because DetailType is empty.
        /// MarkAsChild means the detail is saved only through its parent, not on its own.
        /// </summary>
        private MobilePicklistDetail()
        {
            ValidationRules.CheckRules();
            MarkAsChild();
        }
        /// <summary>
        /// Child status is set before loading, so the fetched object is never treated as a root.
        /// </summary>
        private MobilePicklistDetail(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion
        #region Data Access
        /// <summary>
        /// MarkOld clears the new and dirty flags, so an untouched fetched row is skipped on save.
        /// Rules then run on the loaded values, so a row with an empty or over-long DetailType
        /// comes back invalid.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            MarkOld();         
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        /// <summary>
        /// SafeDataReader gives empty strings, 0 and false for NULL columns, so no field ends up
        /// null. Every column named here must be in the result set, including the display columns,
        /// or the read fails.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _picklistId = dr.GetInt32("Picklist_ID");
            _detailType = dr.GetString("DetailType");
            _detailID = dr.GetInt32("DetailID");
            _detailMemo = dr.GetString("DetailMemo");
            // Passing the field's own EmptyIsMin keeps a NULL date on the same empty convention as
            // the default value.
            _dateCounted = dr.GetSmartDate("DateCounted", _dateCounted.EmptyIsMin);
            _isSelected = dr.GetBoolean("IsSelected");
            _countedLatitude = dr.GetDecimal("CountedLatitude");
            _countedLongitude = dr.GetDecimal("CountedLongitude");
            _countedStatus = dr.GetString("CountedStatus");
            _countedAFS = dr.GetDecimal("CountedAFS");
            _countedQty = dr.GetDecimal("CountedQty");

            _description = dr.GetString("Description");
            _masterLocation = dr.GetString("MasterLocation");
            _Category = dr.GetString("Category");
            _Group = dr.GetString("Group");
            _Class = dr.GetString("Class");
            _make = dr.GetString("Make");
            _model = dr.GetString("Model");
            _stockNumber = dr.GetString("StockNumber");
            _serialNumber = dr.GetString("SerialNumber");
            _currentSalesStatus = dr.GetString("CurrentSalesStatus");
            _newUsed = dr.GetString("NewUsed");
            _priceBook = dr.GetString("Pricebook");
            _itemNumber = dr.GetString("ItemNumber");
            _oemVendor = dr.GetString("OEMVendor");

            _currentQOH = dr.GetDecimal("CurrentQOH");
            _currentCommitted = dr.GetDecimal("CurrentCommitted");
            _currentAFS = dr.GetDecimal("CurrentAFS");

            _difference = dr.GetDecimal("Difference");
        }
        private void FetchChildren(SafeDataReader dr)
        { }

        /// <summary>
        /// Clean objects are skipped. After the insert the row is marked old, so a later save goes
        /// through Update and does not insert it a second time.
        /// </summary>
        internal void Insert(SqlConnection cn, MobilePicklist parent)
        {
            if (!IsDirty)
                return;

            ExecuteInsert(cn, parent);
            MarkOld();
            UpdateChildren(cn);
        }
        private void ExecuteInsert(SqlConnection cn, MobilePicklist parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddMobilePicklistDetail";

                AddInsertParameters(cm, parent);

                cm.ExecuteNonQuery();
                // The procedure returns the new key through the output parameter. The cast expects
                // an int there.
                _id = (int)cm.Parameters["@NewID"].Value;
            }
        }
        /// <summary>
        /// The picklist key comes from the parent's Id, so the row is tied to the picklist being
        /// saved.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm, MobilePicklist parent)
        {
            cm.Parameters.AddWithValue("@Picklist_ID", parent.Id);
            cm.Parameters.AddWithValue("@DetailType", _detailType);
            cm.Parameters.AddWithValue("@DetailID", _detailID);

            // Empty strings, false flags and zero numbers are sent as NULL. For example,
            // CountedQty 0 is stored as NULL, while 3.5 is stored as 3.5; on a later fetch the
            // NULL reads back as 0.
            if (_detailMemo.Length > 0)
            {
                cm.Parameters.AddWithValue("@DetailMemo", _detailMemo);
            }
            else
                cm.Parameters.AddWithValue("@DetailMemo", DBNull.Value);

            // DBValue turns an empty date into DBNull and otherwise yields the DateTime.
            cm.Parameters.AddWithValue("@DateCounted", _dateCounted.DBValue);

            if (_isSelected)
            {
                cm.Parameters.AddWithValue("@IsSelected", _isSelected);
            }
            else
                cm.Parameters.AddWithValue("@IsSelected", DBNull.Value);

            if (_countedLatitude != decimal.Zero)
            {
                cm.Parameters.AddWithValue("@CountedLatitude", _countedLatitude);
            }
            else
                cm.Parameters.AddWithValue("@CountedLatitude", DBNull.Value);

            if (_countedLongitude != decimal.Zero)
            {
                cm.Parameters.AddWithValue("@CountedLongitude", _countedLongitude);
            }
            else
                cm.Parameters.AddWithValue("@CountedLongitude", DBNull.Value);

            if (_countedStatus.Length > 0)
            {
                cm.Parameters.AddWithValue("@CountedStatus", _countedStatus);
            }
            else
                cm.Parameters.AddWithValue("@CountedStatus", DBNull.Value);

            if (_countedAFS != decimal.Zero)
            {
                cm.Parameters.AddWithValue("@CountedAFS", _countedAFS);
            }
            else
                cm.Parameters.AddWithValue("@CountedAFS", DBNull.Value);

            if (_countedQty != decimal.Zero)
            {
                cm.Parameters.AddWithValue("@CountedQty", _countedQty);
            }
            else
                cm.Parameters.AddWithValue("@CountedQty", DBNull.Value);

            // The output parameter is seeded with the current _id, and ExecuteInsert reads its
            // returned value after the command runs.
            cm.Parameters.AddWithValue("@NewID", _id);
            cm.Parameters["@NewID"].Direction = ParameterDirection.Output;
        }

        /// <summary>
        /// Returns early when nothing changed. When the object's own data is dirty, it runs the
        /// update procedure and marks itself old. UpdateChildren runs in either case and has
        /// nothing to do.
        /// </summary>
        internal void Update(SqlConnection cn, MobilePicklist parent)
        {
            if (!IsDirty)
                return;

            if (base.IsDirty)
            {
                ExecuteUpdate(cn, parent);
                MarkOld();
            }
            UpdateChildren(cn);
        }
        private void ExecuteUpdate(SqlConnection cn, MobilePicklist parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateMobilePicklistDetail";

                AddUpdateParameters(cm, parent);

                cm.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// The key and picklist key come from this object's own fields. The NULL encoding for
        /// empty, zero and false values matches AddInsertParameters, so both procedures see the
        /// same representation.
        /// </summary>
        private void AddUpdateParameters(SqlCommand cm, MobilePicklist parent)
        {
            cm.Parameters.AddWithValue("@ID", _id);
            cm.Parameters.AddWithValue("@Picklist_ID", _picklistId);
            cm.Parameters.AddWithValue("@DetailType", _detailType);
            cm.Parameters.AddWithValue("@DetailID", _detailID);

            if (_detailMemo.Length > 0)
            {
                cm.Parameters.AddWithValue("@DetailMemo", _detailMemo);
            }
            else
                cm.Parameters.AddWithValue("@DetailMemo", DBNull.Value);

            cm.Parameters.AddWithValue("@DateCounted", _dateCounted.DBValue);

            if (_isSelected)
            {
                cm.Parameters.AddWithValue("@IsSelected", _isSelected);
            }
            else
                cm.Parameters.AddWithValue("@IsSelected", DBNull.Value);

            if (_countedLatitude != decimal.Zero)
            {
                cm.Parameters.AddWithValue("@CountedLatitude", _countedLatitude);
            }
            else
                cm.Parameters.AddWithValue("@CountedLatitude", DBNull.Value);

            if (_countedLongitude != decimal.Zero)
            {
                cm.Parameters.AddWithValue("@CountedLongitude", _countedLongitude);
            }
            else
                cm.Parameters.AddWithValue("@CountedLongitude", DBNull.Value);

            if (_countedStatus.Length > 0)
            {
                cm.Parameters.AddWithValue("@CountedStatus", _countedStatus);
            }
            else
                cm.Parameters.AddWithValue("@CountedStatus", DBNull.Value);

            if (_countedAFS != decimal.Zero)
            {
                cm.Parameters.AddWithValue("@CountedAFS", _countedAFS);
            }
            else
                cm.Parameters.AddWithValue("@CountedAFS", DBNull.Value);

            if (_countedQty != decimal.Zero)
            {
                cm.Parameters.AddWithValue("@CountedQty", _countedQty);
            }
            else
                cm.Parameters.AddWithValue("@CountedQty", DBNull.Value);
        }

        private void UpdateChildren(SqlConnection cn)
        { }

        /// <summary>
        /// Nothing is sent for a clean object, or for one never inserted (IsNew), because there is
        /// no row to remove. After deletion, MarkNew flags the object as new again, so saving it
        /// later would insert a fresh row.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            if (!IsDirty)
                return;

            if (this.IsNew)
                return;

            ExecuteDelete(cn);
            MarkNew();
        }
        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // The delete uses the mobile picklist detail procedure with this detail's ID as its
                // only argument.
                cm.CommandText = "DeleteMobilePicklistDetail";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
