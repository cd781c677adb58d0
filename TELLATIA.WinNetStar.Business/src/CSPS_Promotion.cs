/*
 * Holds one promotion record for a customer as an editable CSLA child object, keyed by customer
 * code plus promotion code. Its data comes from a SafeDataReader row through the internal factory.
 * It is written back when a parent CSPS_Promotions list passes an open SqlConnection into Insert,
 * Update or DeleteSelf, each of which calls a stored procedure. Property setters go through
 * PropertyHasChanged, so edits mark the object dirty and rerun the rules registered in
 * AddCommonRules. The dirty and new flags then decide which save path does any work. Dates are
 * kept as SmartDate values and exposed both as DateTime and as editable text.
 */
#region Using Directives

using System;
using System.Data.SqlClient;
using System.Text;

using Csla;
using Csla.Data;
using Csla.Validation;

#endregion

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Marked Serializable so the CSLA data portal can move the object, with its group list,
    /// between client and server.
    /// </summary>
    [Serializable()]
    public class CSPS_Promotion : BusinessBase<CSPS_Promotion>
        #region Business Properties
    {
        /// <summary>
        /// String fields start empty rather than null, and most setters turn null into an empty
        /// string, which keeps the Equals and Length calls below from failing on them.
        /// </summary>
        private string _customerCode = string.Empty;
        private string _promotionCode = string.Empty;
        private string _promotionName = string.Empty;
        private string _promotionType = string.Empty;
        private string _promotionTypeDesc = string.Empty;
        private string _orderTypes = string.Empty;
        /// <summary>
        /// Validity and update dates default to today for a new promotion; FetchObject replaces
        /// them with stored values.
        /// </summary>
        private SmartDate _startValidity = new SmartDate(DateTime.Today);
        private SmartDate _endValidity = new SmartDate(DateTime.Today);
        private string _currency = string.Empty;
        private bool _flagSubstituting = false;
        private SmartDate _lastUpdate = new SmartDate(DateTime.Today);
        private decimal _minOrder = 0;
        private int _minQuantity = 0;
        private string _maxFence = string.Empty;
        private int _currentFence = 0;
        /// <summary>
        /// SmartDate(true) makes an empty date count as the earliest date and SmartDate(false) as
        /// the latest, so an unset enrolment window reads as DateTime.MinValue to DateTime.MaxValue
        /// through the DateTime getters.
        /// </summary>
        private SmartDate _committmentEnrollFrom = new SmartDate(true);
        private SmartDate _committmentEnrollTo = new SmartDate(false);
        private decimal _committmentLevel = 0;
        private decimal _committmentPerc = 0;
        private string _promotionMessage = string.Empty;
        /// <summary>
        /// Uses DateTime.Now, so unlike the other dates a new object's value includes the time of
        /// day.
        /// </summary>
        private SmartDate _lastDownload = new SmartDate(DateTime.Now);
        /// <summary>
        /// Every promotion starts with its own empty group list from the list's factory method.
        /// </summary>
        private CSPS_PromotionGroups _PromotionGroups = CSPS_PromotionGroups.NewCSPS_PromotionGroups();

        /// <summary>
        /// The setter replaces the list reference without calling PropertyHasChanged, so assigning
        /// a new list does not mark the promotion dirty.
        /// </summary>
        public CSPS_PromotionGroups PromotionGroups
        {
            get { return _PromotionGroups; }
            set { _PromotionGroups = value; }
        }

        /// <summary>
        /// DataObjectField(true, false) flags a primary-key column that is not an identity;
        /// together with PromotionCode it forms the key used in GetIdValue and the delete.
        /// </summary>
        [System.ComponentModel.DataObjectFieldAttribute(true, false)]
        public string CustomerCode
        {
            get
            {
                return _customerCode;
            }
            // Unlike most setters here, this one neither turns null into empty nor compares with
            // the old value, so every assignment marks the object dirty and reruns its rules.
            set
            {
                _customerCode = value;
                PropertyHasChanged("CustomerCode");
            }
        }
        /// <summary>
        /// Second key part, with the same unconditional setter as CustomerCode.
        /// </summary>
        [System.ComponentModel.DataObjectFieldAttribute(true, false)]
        public string PromotionCode
        {
            get
            {
                return _promotionCode;
            }
            set
            {
                _promotionCode = value;
                PropertyHasChanged("PromotionCode");
            }
        }
        public string PromotionName
        {
            get
            {
                return _promotionName;
            }
            set
            {
                // Null becomes empty first so Equals cannot fail and StringRequired sees an empty
                // string; assigning the same text again skips PropertyHasChanged and leaves
                // IsDirty as it was.
                if (value == null) value = string.Empty;
                if (!_promotionName.Equals(value))
                {
                    _promotionName = value;
                    PropertyHasChanged("PromotionName");
                }
            }
        }
        public string PromotionType
        {
            get
            {
                return _promotionType;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_promotionType.Equals(value))
                {
                    _promotionType = value;
                    PropertyHasChanged("PromotionType");
                }
            }
        }
        public string PromotionTypeDesc
        {
            get
            {
                return _promotionTypeDesc;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_promotionTypeDesc.Equals(value))
                {
                    _promotionTypeDesc = value;
                    PropertyHasChanged("PromotionTypeDesc");
                }
            }
        }
        public string OrderTypes
        {
            get
            {
                return _orderTypes;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_orderTypes.Equals(value))
                {
                    _orderTypes = value;
                    PropertyHasChanged("OrderTypes");
                }
            }
        }
        /// <summary>
        /// Read-only view of the stored date; edits go through StartValidityString, which sets the
        /// text of the same SmartDate.
        /// </summary>
        public DateTime StartValidity
        {
            get
            {
                return _startValidity.Date;
            }
        }
        /// <summary>
        /// Reading gives the SmartDate text, which is an empty string for an empty date.
        /// </summary>
        public string StartValidityString
        {
            get
            {
                return _startValidity.Text;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_startValidity.Equals(value))
                {
                    _startValidity.Text = value;
                    // The name passed here must match the one used in AddCommonRules, or the
                    // StringRequired rule on StartValidityString would not rerun after an edit.
                    PropertyHasChanged("StartValidityString");
                }
            }
        }
        public DateTime EndValidity
        {
            get
            {
                return _endValidity.Date;
            }
        }
        public string EndValidityString
        {
            get
            {
                return _endValidity.Text;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_endValidity.Equals(value))
                {
                    _endValidity.Text = value;
                    PropertyHasChanged("EndValidityString");
                }
            }
        }
        public string Currency
        {
            get
            {
                return _currency;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_currency.Equals(value))
                {
                    _currency = value;
                    PropertyHasChanged("Currency");
                }
            }
        }
        /// <summary>
        /// Value types need no null check; Equals alone keeps a repeated value from marking the
        /// object dirty.
        /// </summary>
        public bool FlagSubstituting
        {
            get
            {
                return _flagSubstituting;
            }
            set
            {
                if (!_flagSubstituting.Equals(value))
                {
                    _flagSubstituting = value;
                    PropertyHasChanged("FlagSubstituting");
                }
            }
        }
        public DateTime LastUpdate
        {
            get
            {
                return _lastUpdate.Date;
            }
        }
        /// <summary>
        /// Required by rule like LastDownloadString; the default of today keeps a new object from
        /// breaking that rule.
        /// </summary>
        public string LastUpdateString
        {
            get
            {
                return _lastUpdate.Text;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_lastUpdate.Equals(value))
                {
                    _lastUpdate.Text = value;
                    PropertyHasChanged("LastUpdateString");
                }
            }
        }
        public decimal MinOrder
        {
            get
            {
                return _minOrder;
            }
            set
            {
                if (!_minOrder.Equals(value))
                {
                    _minOrder = value;
                    PropertyHasChanged("MinOrder");
                }
            }
        }
        public int MinQuantity
        {
            get
            {
                return _minQuantity;
            }
            set
            {
                if (!_minQuantity.Equals(value))
                {
                    _minQuantity = value;
                    PropertyHasChanged("MinQuantity");
                }
            }
        }
        /// <summary>
        /// MaxFence is text while CurrentFence is a number; an empty MaxFence is written as NULL on
        /// save.
        /// </summary>
        public string MaxFence
        {
            get
            {
                return _maxFence;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_maxFence.Equals(value))
                {
                    _maxFence = value;
                    PropertyHasChanged("MaxFence");
                }
            }
        }
        public int CurrentFence
        {
            get
            {
                return _currentFence;
            }
            set
            {
                if (!_currentFence.Equals(value))
                {
                    _currentFence = value;
                    PropertyHasChanged("CurrentFence");
                }
            }
        }
        /// <summary>
        /// With the empty-is-min setting of its field, an unset start returns DateTime.MinValue
        /// here.
        /// </summary>
        public DateTime CommittmentEnrollFrom
        {
            get
            {
                return _committmentEnrollFrom.Date;
            }
        }
        public string CommittmentEnrollFromString
        {
            get
            {
                return _committmentEnrollFrom.Text;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_committmentEnrollFrom.Equals(value))
                {
                    _committmentEnrollFrom.Text = value;
                    PropertyHasChanged("CommittmentEnrollFromString");
                }
            }
        }
        /// <summary>
        /// An unset end returns DateTime.MaxValue because its field treats empty as the latest
        /// date.
        /// </summary>
        public DateTime CommittmentEnrollTo
        {
            get
            {
                return _committmentEnrollTo.Date;
            }
        }
        public string CommittmentEnrollToString
        {
            get
            {
                return _committmentEnrollTo.Text;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_committmentEnrollTo.Equals(value))
                {
                    _committmentEnrollTo.Text = value;
                    PropertyHasChanged("CommittmentEnrollToString");
                }
            }
        }
        public decimal CommittmentLevel
        {
            get
            {
                return _committmentLevel;
            }
            set
            {
                if (!_committmentLevel.Equals(value))
                {
                    _committmentLevel = value;
                    PropertyHasChanged("CommittmentLevel");
                }
            }
        }
        public decimal CommittmentPerc
        {
            get
            {
                return _committmentPerc;
            }
            set
            {
                if (!_committmentPerc.Equals(value))
                {
                    _committmentPerc = value;
                    PropertyHasChanged("CommittmentPerc");
                }
            }
        }
        public string PromotionMessage
        {
            get
            {
                return _promotionMessage;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_promotionMessage.Equals(value))
                {
                    _promotionMessage = value;
                    PropertyHasChanged("PromotionMessage");
                }
            }
        }
        public DateTime LastDownload
        {
            get
            {
                return _lastDownload.Date;
            }
        }
        /// <summary>
        /// Required by rule; the default of the current time keeps a new object from breaking it.
        /// </summary>
        public string LastDownloadString
        {
            get
            {
                return _lastDownload.Text;
            }
            set
            {
                if (value == null) value = string.Empty;
                if (!_lastDownload.Equals(value))
                {
                    _lastDownload.Text = value;
                    PropertyHasChanged("LastDownloadString");
                }
            }
        }
        #endregion

        #region Business Methods

        /// <summary>
        /// Joins both key parts, so customer C01 and promotion P7 give "C01:P7"; CSLA compares
        /// business objects by this value, so two items with the same pair count as equal.
        /// </summary>
        protected override object GetIdValue()
        {
            return string.Format("{0}:{1}", _customerCode, _promotionCode);
        }

        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Rules are keyed by property name: StringRequired rejects empty text and StringMaxLength
        /// caps length, so a 51-character CustomerCode breaks the 50 limit. MaxFence and
        /// PromotionMessage carry only length limits and may stay empty, which matches their being
        /// saved as NULL when empty. OrderTypes, the numbers, the flag and the commitment dates
        /// have no rules.
        /// </summary>
        private void AddCommonRules()
        {
            base.ValidationRules.AddRule(CommonRules.StringRequired, "CustomerCode");
            base.ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("CustomerCode", 50));

            base.ValidationRules.AddRule(CommonRules.StringRequired, "PromotionCode");
            base.ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("PromotionCode", 50));

            base.ValidationRules.AddRule(CommonRules.StringRequired, "PromotionName");
            base.ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("PromotionName", 512));

            base.ValidationRules.AddRule(CommonRules.StringRequired, "PromotionType");
            base.ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("PromotionType", 50));

            base.ValidationRules.AddRule(CommonRules.StringRequired, "PromotionTypeDesc");
            base.ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("PromotionTypeDesc", 128));

            // Date rules check the text form, so an empty SmartDate, whose text is empty, counts
            // as missing.
            base.ValidationRules.AddRule(CommonRules.StringRequired, "StartValidityString");

            base.ValidationRules.AddRule(CommonRules.StringRequired, "EndValidityString");

            base.ValidationRules.AddRule(CommonRules.StringRequired, "Currency");
            base.ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("Currency", 50));

            base.ValidationRules.AddRule(CommonRules.StringRequired, "LastUpdateString");

            base.ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("MaxFence", 100));

            base.ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("PromotionMessage", 512));

            base.ValidationRules.AddRule(CommonRules.StringRequired, "LastDownloadString");
        }

        /// <summary>
        /// CSLA calls this to register rules; common rules are added before custom ones.
        /// </summary>
        protected override void AddBusinessRules()
        {
            this.AddCommonRules();
            this.AddCustomRules();
        }
        #endregion
        #region Factory Methods
        /// <summary>
        /// Internal, so promotions are created only from inside this assembly, such as by the
        /// parent list.
        /// </summary>
        internal static CSPS_Promotion NewCSPS_Promotion()
        {
            return new CSPS_Promotion();
        }

        internal static CSPS_Promotion GetCSPS_Promotion(SafeDataReader dr)
        {
            return new CSPS_Promotion(dr);
        }

        /// <summary>
        /// Runs the rules at once so a new promotion starts invalid until its empty required
        /// strings are filled; MarkAsChild means it is saved through its parent list, not on its
        /// own.
        /// </summary>
        private CSPS_Promotion()
        {
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        /// <summary>
        /// Marks the object as a child before loading so it is never handled as a root.
        /// </summary>
        private CSPS_Promotion(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        /// <summary>
        /// Order matters: fields load first, MarkOld then clears the new and dirty flags left from
        /// construction, and only then do rules run on the loaded values, so a stored row that
        /// breaks a rule shows as invalid but not dirty.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            this.FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            this.FetchChildren(dr);
        }

        /// <summary>
        /// Assigns fields directly instead of through properties, so loading raises no change
        /// notices and marks nothing dirty. SafeDataReader gives empty strings and zeros for NULL
        /// columns, mirroring the NULLs written for those values on save. Passing each field's own
        /// EmptyIsMin keeps the earliest or latest meaning of an empty date set in the field
        /// initialisers.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _customerCode = dr.GetString("CustomerCode");
            _promotionCode = dr.GetString("PromotionCode");
            _promotionName = dr.GetString("PromotionName");
            _promotionType = dr.GetString("PromotionType");
            _promotionTypeDesc = dr.GetString("PromotionTypeDesc");
            _startValidity = dr.GetSmartDate("StartValidity", _startValidity.EmptyIsMin);
            _endValidity = dr.GetSmartDate("EndValidity", _endValidity.EmptyIsMin);
            _currency = dr.GetString("Currency");
            _flagSubstituting = dr.GetBoolean("FlagSubstituting");
            _lastUpdate = dr.GetSmartDate("LastUpdate", _lastUpdate.EmptyIsMin);
            _minOrder = dr.GetDecimal("MinOrder");
            _minQuantity = dr.GetInt32("MinQuantity");
            _maxFence = dr.GetString("MaxFence");
            _currentFence = dr.GetInt32("CurrentFence");
            _committmentEnrollFrom = dr.GetSmartDate("CommittmentEnrollFrom", _committmentEnrollFrom.EmptyIsMin);
            _committmentEnrollTo = dr.GetSmartDate("CommittmentEnrollTo", _committmentEnrollTo.EmptyIsMin);
            _committmentLevel = dr.GetDecimal("CommittmentLevel");
            _committmentPerc = dr.GetDecimal("CommittmentPerc");
            _orderTypes = dr.GetString("OrderTypes");
            _promotionMessage = dr.GetString("PromotionMessage");
            _lastDownload = dr.GetSmartDate("LastDownload", _lastDownload.EmptyIsMin);
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// Called by the parent list for a new item; a clean item is skipped, otherwise the row is
        /// inserted and MarkOld follows so a later save goes through Update instead of inserting
        /// again.
        /// </summary>
        internal void Insert(SqlConnection cn, CSPS_Promotions parent)
        {
            if (!this.IsDirty) return;

            this.ExecuteInsert(cn, parent);
            this.MarkOld();
            this.UpdateChildren(cn);
        }

        /// <summary>
        /// Runs AddCSPS_Promotion on the caller's already open connection; the command is disposed
        /// here but the connection stays with the caller.
        /// </summary>
        private void ExecuteInsert(SqlConnection cn, CSPS_Promotions parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddCSPS_Promotion";

                this.AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Zero numbers and empty optional strings are sent as NULL; a MinOrder of 0 goes to the
        /// database as NULL and reads back through SafeDataReader as 0, while 12.5 is sent as 12.5.
        /// Dates go through DBValue, which gives DBNull for an empty SmartDate.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm, CSPS_Promotions parent)
        {
            cm.Parameters.AddWithValue("@CustomerCode", _customerCode);
            cm.Parameters.AddWithValue("@PromotionCode", _promotionCode);
            cm.Parameters.AddWithValue("@PromotionName", _promotionName);
            cm.Parameters.AddWithValue("@PromotionType", _promotionType);
            cm.Parameters.AddWithValue("@PromotionTypeDesc", _promotionTypeDesc);
            cm.Parameters.AddWithValue("@StartValidity", _startValidity.DBValue);
            cm.Parameters.AddWithValue("@EndValidity", _endValidity.DBValue);
            cm.Parameters.AddWithValue("@Currency", _currency);
            cm.Parameters.AddWithValue("@FlagSubstituting", _flagSubstituting);
            cm.Parameters.AddWithValue("@LastUpdate", _lastUpdate.DBValue);
            if (_minOrder != 0)
            {
                cm.Parameters.AddWithValue("@MinOrder", _minOrder);
            }
            else
            {
                cm.Parameters.AddWithValue("@MinOrder", DBNull.Value);
            }
            if (_minQuantity != 0)
            {
                cm.Parameters.AddWithValue("@MinQuantity", _minQuantity);
            }
            else
            {
                cm.Parameters.AddWithValue("@MinQuantity", DBNull.Value);
            }
            // Length is reached only on a non-null string, which the setter and the reader ensure
            // for this field.
            if (_maxFence.Length > 0)
            {
                cm.Parameters.AddWithValue("@MaxFence", _maxFence);
            }
            else
            {
                cm.Parameters.AddWithValue("@MaxFence", DBNull.Value);
            }
            if (_currentFence != 0)
            {
                cm.Parameters.AddWithValue("@CurrentFence", _currentFence);
            }
            else
            {
                cm.Parameters.AddWithValue("@CurrentFence", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@CommittmentEnrollFrom", _committmentEnrollFrom.DBValue);
            cm.Parameters.AddWithValue("@CommittmentEnrollTo", _committmentEnrollTo.DBValue);
            if (_committmentLevel != 0)
            {
                cm.Parameters.AddWithValue("@CommittmentLevel", _committmentLevel);
            }
            else
            {
                cm.Parameters.AddWithValue("@CommittmentLevel", DBNull.Value);
            }
            if (_committmentPerc != 0)
            {
                cm.Parameters.AddWithValue("@CommittmentPerc", _committmentPerc);
            }
            else
            {
                cm.Parameters.AddWithValue("@CommittmentPerc", DBNull.Value);
            }
            if (_orderTypes.Length > 0)
            {
                cm.Parameters.AddWithValue("@OrderTypes", _orderTypes);
            }
            else
            {
                cm.Parameters.AddWithValue("@OrderTypes", DBNull.Value);
            }
            if (_promotionMessage.Length > 0)
            {
                cm.Parameters.AddWithValue("@PromotionMessage", _promotionMessage);
            }
            else
            {
                cm.Parameters.AddWithValue("@PromotionMessage", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@LastDownload", _lastDownload.DBValue);
        }

        /// <summary>
        /// Does nothing when clean; otherwise writes the row, MarkOld clears the dirty flag, and
        /// UpdateChildren runs last.
        /// </summary>
        internal void Update(SqlConnection cn, CSPS_Promotions parent)
        {
            if (!IsDirty) return;

            if (base.IsDirty)
            {
                this.ExecuteUpdate(cn, parent);
                MarkOld();
            }
            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn, CSPS_Promotions parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateCSPS_Promotion";

                this.AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Sends the same parameters with the same NULL-for-zero-or-empty mapping as the insert, so
        /// both procedures see each field in one form; the two key values are sent with the rest.
        /// </summary>
        private void AddUpdateParameters(SqlCommand cm, CSPS_Promotions parent)
        {
            cm.Parameters.AddWithValue("@CustomerCode", _customerCode);
            cm.Parameters.AddWithValue("@PromotionCode", _promotionCode);
            cm.Parameters.AddWithValue("@PromotionName", _promotionName);
            cm.Parameters.AddWithValue("@PromotionType", _promotionType);
            cm.Parameters.AddWithValue("@PromotionTypeDesc", _promotionTypeDesc);
            cm.Parameters.AddWithValue("@StartValidity", _startValidity.DBValue);
            cm.Parameters.AddWithValue("@EndValidity", _endValidity.DBValue);
            cm.Parameters.AddWithValue("@Currency", _currency);
            cm.Parameters.AddWithValue("@FlagSubstituting", _flagSubstituting);
            cm.Parameters.AddWithValue("@LastUpdate", _lastUpdate.DBValue);
            if (_minOrder != 0)
            {
                cm.Parameters.AddWithValue("@MinOrder", _minOrder);
            }
            else
            {
                cm.Parameters.AddWithValue("@MinOrder", DBNull.Value);
            }
            if (_minQuantity != 0)
            {
                cm.Parameters.AddWithValue("@MinQuantity", _minQuantity);
            }
            else
            {
                cm.Parameters.AddWithValue("@MinQuantity", DBNull.Value);
            }
            if (_maxFence.Length > 0)
            {
                cm.Parameters.AddWithValue("@MaxFence", _maxFence);
            }
            else
            {
                cm.Parameters.AddWithValue("@MaxFence", DBNull.Value);
            }
            if (_currentFence != 0)
            {
                cm.Parameters.AddWithValue("@CurrentFence", _currentFence);
            }
            else
            {
                cm.Parameters.AddWithValue("@CurrentFence", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@CommittmentEnrollFrom", _committmentEnrollFrom.DBValue);
            cm.Parameters.AddWithValue("@CommittmentEnrollTo", _committmentEnrollTo.DBValue);
            if (_committmentLevel != 0)
            {
                cm.Parameters.AddWithValue("@CommittmentLevel", _committmentLevel);
            }
            else
            {
                cm.Parameters.AddWithValue("@CommittmentLevel", DBNull.Value);
            }
            if (_committmentPerc != 0)
            {
                cm.Parameters.AddWithValue("@CommittmentPerc", _committmentPerc);
            }
            else
            {
                cm.Parameters.AddWithValue("@CommittmentPerc", DBNull.Value);
            }
            if (_orderTypes.Length > 0)
            {
                cm.Parameters.AddWithValue("@OrderTypes", _orderTypes);
            }
            else
            {
                cm.Parameters.AddWithValue("@OrderTypes", DBNull.Value);
            }
            if (_promotionMessage.Length > 0)
            {
                cm.Parameters.AddWithValue("@PromotionMessage", _promotionMessage);
            }
            else
            {
                cm.Parameters.AddWithValue("@PromotionMessage", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@LastDownload", _lastDownload.DBValue);
        }

        private void UpdateChildren(SqlConnection cn)
        {
        }

        /// <summary>
        /// Returns without work when the item is clean or new, as a new item was never stored;
        /// after the delete MarkNew lets the same object be inserted again if it is reused.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            if (!this.IsDirty) return;

            if (base.IsNew) return;

            this.ExecuteDelete(cn);
            MarkNew();
        }

        /// <summary>
        /// Only the two key parts are passed to DeleteCSPS_Promotion.
        /// </summary>
        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeleteCSPS_Promotion";

                cm.Parameters.AddWithValue("@CustomerCode", _customerCode);
                cm.Parameters.AddWithValue("@PromotionCode", _promotionCode);

                cm.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
