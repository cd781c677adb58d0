/*
 * Keeps an inventory adjustment header as a CSLA child business object that owns a list of
 * adjustment detail lines and saves itself and them inside a caller's SqlTransaction. The internal
 * factories build it either blank or from a SafeDataReader positioned on a header row, and can
 * read detail rows from the reader's next result set. Property setters mark the object dirty and
 * recheck rules, IsDirty and IsValid also take in the details, and Amount is always recomputed
 * from the detail values. On save, the parent calls Insert, Update or DeleteSelf, which run stored
 * procedures for the header first and then hand the same transaction to the detail list, so detail
 * saves see the header's key.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.ComponentModel;
using System.Text;

namespace TELLATIA.WinNetStar.Business
{
    using Csla;
    using Csla.Validation;
    using Csla.Security;
    using Csla.Data;

    [Serializable()]
    public partial class InventoryAdjustment : BusinessBase<InventoryAdjustment>
    {
        #region " Business Methods "

        // variables
        int _databaseId;
        /// <summary>
        /// The document this adjustment belongs to; when Insert is given a parent document, the
        /// parent's DocumentID overwrites this value before the insert parameters are built.
        /// </summary>
        int _documentID;
        int _locationId;
        int _gLAccountID;
        string _gLAccountDesc = string.Empty;
        int _referenceID;
        string _referenceDesc = string.Empty;
        Transaction.ReferenceType _referenceType;
        string _memo = string.Empty;
        /// <summary>
        /// Holds the total last loaded from the Amount column or last set through privAmount; the
        /// public Amount getter never reads it, but this is the value the insert and update
        /// procedures receive.
        /// </summary>
        decimal _amount;
        /// <summary>
        /// New objects start with the current CSLA user's name as creator and modifier, and with
        /// today's date (no time part) in each date field; a fetch overwrites all of them.
        /// </summary>
        string _createdBy = Csla.ApplicationContext.User.Identity.Name;
        SmartDate _createdDateTime = new SmartDate(System.DateTime.Today);
        string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        SmartDate _lastModifiedDate = new SmartDate(System.DateTime.Today);
        SmartDate _postedDate = new SmartDate(System.DateTime.Today);
        SmartDate _documentDate = new SmartDate(System.DateTime.Today);
        string _currencyID = string.Empty;
        /// <summary>
        /// Zero means no rate: the insert and update parameters send DBNull instead of 0.
        /// </summary>
        double _currencyExchangeRate;
        /// <summary>
        /// Excluded from CSLA's n-level undo, so cancelling an edit keeps the stamp returned by the
        /// last save.
        /// </summary>
        [NotUndoable()]
        byte[] _checkStamp = new byte[8];
        /// <summary>
        /// Created empty along with the object so Amount, BrokenRules and the date setters can loop
        /// over it without a null check; FetchChildren replaces it with the loaded list.
        /// </summary>
        InventoryAdjustmentDetails _details =
            InventoryAdjustmentDetails.NewInventoryAdjustmentDetails();

        // properties
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseId
        {
            // Read-only to callers; it is set only by FetchObject or by the @NewDatabase_ID output
            // of an insert, and stays 0 until then.
            get
            {
                return _databaseId;
            }
        }

        /// <summary>
        /// The header itself is never read-only; InventoryAdjustmentDetails.ReadOnly reports on the
        /// detail lines instead.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Builds a single text of every broken rule: each header rule description followed by a
        /// newline, then each detail's BrokenRules text appended as returned, so an object with no
        /// broken rules anywhere yields an empty string.
        /// </summary>
        public string BrokenRules
        {
            get
            {
                StringBuilder message = new StringBuilder();
                foreach (Csla.Validation.BrokenRule b in this.BrokenRulesCollection)
                {
                    message.Append(b.Description + System.Environment.NewLine);
                }
                foreach (InventoryAdjustmentDetail i in _details)
                {
                    message.Append(i.BrokenRules);
                }
                return message.ToString();
            }
        }

        public int DocumentID
        {
            get { return _documentID; }
            // All setters here follow one pattern: an equal value is skipped so an unchanged
            // assignment does not mark the object dirty; otherwise the value is stored and
            // PropertyHasChanged marks the object dirty and rechecks the rules attached to that
            // property name.
            set
            {
                if (!_documentID.Equals(value))
                {
                    _documentID = value;
                    PropertyHasChanged("DocumentID");
                }
            }
        }

        public int LocationId
        {
            get { return _locationId; }
            set
            {
                if (!_locationId.Equals(value))
                {
                    _locationId = value;
                    PropertyHasChanged("LocationId");
                }
            }
        }

        public int GLAccountID
        {
            get { return _gLAccountID; }
            set
            {
                if (!_gLAccountID.Equals(value))
                {
                    _gLAccountID = value;
                    PropertyHasChanged("GLAccountID");
                }
            }
        }

        public string GLAccountDesc
        {
            get { return _gLAccountDesc; }
            set
            {
                // Null is stored as an empty string so later Equals and Length calls cannot throw;
                // an empty value is then saved as DBNull.
                if (value == null) value = string.Empty;
                if (!_gLAccountDesc.Equals(value))
                {
                    _gLAccountDesc = value;
                    PropertyHasChanged("GLAccountDesc");
                }
            }
        }

        public int ReferenceID
        {
            get { return _referenceID; }
            set
            {
                if (!_referenceID.Equals(value))
                {
                    _referenceID = value;
                    PropertyHasChanged("ReferenceID");
                }
            }
        }

        public string ReferenceDesc
        {
            get { return _referenceDesc; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_referenceDesc.Equals(value))
                {
                    _referenceDesc = value;
                    PropertyHasChanged("ReferenceDesc");
                }
            }
        }

        public Transaction.ReferenceType ReferenceType
        {
            get { return _referenceType; }
            set
            {
                if (!_referenceType.Equals(value))
                {
                    _referenceType = value;
                    PropertyHasChanged("ReferenceType");
                }
            }
        }

        public string Memo
        {
            get { return _memo; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_memo.Equals(value))
                {
                    _memo = value;
                    PropertyHasChanged("Memo");
                }
            }
        }

        /// <summary>
        /// Recomputed on every read: each detail's ValueAdjustment is rounded to two decimal places
        /// before summing, so details of 10.006 and 2.333 give 10.01 + 2.33 = 12.34, and an empty
        /// list gives 0.
        /// </summary>
        public decimal Amount
        {
            get
            {
                // always sum the child objects and return it without updating _amount
                decimal sumOfChildren;
                sumOfChildren = 0;
                foreach (InventoryAdjustmentDetail i in _details)
                {
                    sumOfChildren += SqlDecimal.Round(i.ValueAdjustment, 2).Value;
                }
                return sumOfChildren;
            }
        }
        /// <summary>
        /// Write-only path for the stored total, which Insert and Update use to copy the computed
        /// Amount into _amount; a changed total marks the header dirty, so Update then also
        /// rewrites the header row even when only details were edited.
        /// </summary>
        private decimal privAmount
        {
            set
            {
                if (!_amount.Equals(value))
                {
                    _amount = value;
                    PropertyHasChanged("Amount");
                }
            }
        }

        public string CreatedBy
        {
            get { return _createdBy; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_createdBy.Equals(value))
                {
                    _createdBy = value;
                    PropertyHasChanged("CreatedBy");
                }
            }
        }

        public System.DateTime CreatedDateTime
        {
            // The date part of the stored SmartDate; it changes only through CreatedDateTimeString
            // or a fetch.
            get { return _createdDateTime.Date; }
        }

        public string CreatedDateTimeString
        {
            get { return _createdDateTime.Text; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_createdDateTime.Equals(value))
                {
                    _createdDateTime.Text = value;
                    PropertyHasChanged("CreatedDateTimeString");
                }
            }
        }

        public string LastModifiedBy
        {
            get { return _lastModifiedBy; }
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

        public System.DateTime LastModifiedDate
        {
            get { return _lastModifiedDate.Date; }
        }

        public string LastModifiedDateString
        {
            get { return _lastModifiedDate.Text; }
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

        public DateTime PostedDate
        {
            get { return _postedDate.Date; }
            set
            {
                // A new date replaces the SmartDate and is copied to every detail currently in the
                // list, while details added later keep their own date; PostedDateString below
                // changes only the header's text and does not touch the details.
                if (!_postedDate.Date.Equals(value))
                {
                    _postedDate = new SmartDate(value);
                    // also need to set the children's dates
                    foreach (InventoryAdjustmentDetail i in _details)
                    {
                        i.PostedDate = value;
                    }
                    PropertyHasChanged("PostedDate");
                }
            }
        }

        public string PostedDateString
        {
            get { return _postedDate.Text; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_postedDate.Equals(value))
                {
                    _postedDate.Text = value;
                    PropertyHasChanged("PostedDateString");
                }
            }
        }

        public DateTime DocumentDate
        {
            get { return _documentDate.Date; }
            set
            {
                // As with PostedDate, the new date is pushed only to the details present at the
                // time of the change; DocumentDateString does not push it.
                if (!_documentDate.Date.Equals(value))
                {
                    _documentDate = new SmartDate(value);
                    // also need to set the children's dates
                    foreach (InventoryAdjustmentDetail i in _details)
                    {
                        i.DocumentDate = value;
                    }
                    PropertyHasChanged("DocumentDate");
                }
            }
        }

        public string DocumentDateString
        {
            get { return _documentDate.Text; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_documentDate.Equals(value))
                {
                    _documentDate.Text = value;
                    PropertyHasChanged("DocumentDateString");
                }
            }
        }

        public string CurrencyID
        {
            get { return _currencyID; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_currencyID.Equals(value))
                {
                    _currencyID = value;
                    PropertyHasChanged("CurrencyID");
                }
            }
        }

        public double CurrencyExchangeRate
        {
            get { return _currencyExchangeRate; }
            set
            {
                if (!_currencyExchangeRate.Equals(value))
                {
                    _currencyExchangeRate = value;
                    PropertyHasChanged("CurrencyExchangeRate");
                }
            }
        }

        /// <summary>
        /// Returns the live list, so callers add, remove and edit details directly, and those
        /// changes show through IsDirty, IsValid and Amount.
        /// </summary>
        public InventoryAdjustmentDetails Details
        {
            get { return _details; }
        }

        public override bool IsValid
        {
            get
            {
                // Valid only when the header rules and the rules of every detail in the list pass.
                return base.IsValid && _details.IsValid;
            }
        }

        public override bool IsDirty
        {
            get
            {
                // Dirty if either the header or any detail changed, so Insert and Update still run
                // when only details were edited.
                return base.IsDirty || _details.IsDirty;

            }
        }

        protected override object GetIdValue()
        {
            // The CSLA identity value, which stays 0 until an insert or fetch sets the key.
            return _databaseId;
        }

        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            // Length limits for the descriptive text; these strings are saved as DBNull when
            // empty, so they are not required.
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("GLAccountDesc", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("ReferenceDesc", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("Memo", 255));

            // The audit fields and the document date must be non-empty text, which new objects
            // meet through their defaults; CurrencyID may be empty but no longer than three
            // characters.
            ValidationRules.AddRule(CommonRules.StringRequired, "CreatedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("CreatedBy", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "CreatedDateTimeString");
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
            ValidationRules.AddRule(CommonRules.StringRequired, "DocumentDateString");
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("CurrencyID", 3));

        }

        protected override void AddBusinessRules()
        {
            // Called by CSLA when rules are set up for the type; the common rules are added before
            // the custom ones.
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region " Factory Methods "

        /// <summary>
        /// Internal factories, so only code in this assembly creates headers, either blank or from
        /// a reader row.
        /// </summary>
        internal static InventoryAdjustment NewInventoryAdjustment()
        {
            return new InventoryAdjustment();
        }

        /// <summary>
        /// loadchildren decides whether the detail rows are read from the reader's next result set;
        /// pass false when the caller adds details itself through LoadChild.
        /// </summary>
        internal static InventoryAdjustment GetInventoryAdjustment(SafeDataReader dr, bool loadchildren)
        {
            return new InventoryAdjustment(dr, loadchildren);
        }

        /// <summary>
        /// Checks all rules on the blank object so missing values show as broken at once, then
        /// marks it as a child so it is saved by its parent document's code inside the parent's
        /// transaction rather than by its own Save.
        /// </summary>
        private InventoryAdjustment()
        { 
            /* require use of factory method */
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private InventoryAdjustment(SafeDataReader dr, bool loadchildren)
        {
            MarkAsChild();
            Fetch(dr, loadchildren);
        }

        /// <summary>
        /// Adds one detail built from the reader's current row; the caller must position the reader
        /// on each detail row.
        /// </summary>
        internal void LoadChild(SafeDataReader dr)
        {
            _details.Add(InventoryAdjustmentDetail.GetInventoryAdjustmentDetail(dr));
        }
        #endregion

        #region " Data Access "

        /// <summary>
        /// The reader must be on the header row. Fields are set directly, bypassing the setters, so
        /// MarkOld then clears the new and dirty state and CheckRules evaluates every rule against
        /// the loaded values.
        /// </summary>
        private void Fetch(SafeDataReader dr, bool loadchildren)
        {
            // Value properties
            FetchObject(dr);
            MarkOld();
            
            ValidationRules.CheckRules();

            // get child objects
            if (loadchildren) FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // These column names must match the header result set; SafeDataReader turns null
            // columns into empty strings, zeros and empty dates.
            _databaseId = dr.GetInt32("Database_ID");
            _documentID = dr.GetInt32("DocumentID");
            _locationId = dr.GetInt32("Location_ID");
            _gLAccountID = dr.GetInt32("GLAccountID");
            _gLAccountDesc = dr.GetString("GLAccountDesc");
            _referenceID = dr.GetInt32("ReferenceID");
            _referenceDesc = dr.GetString("ReferenceDesc");
            // The stored integer is cast straight to the enum.
            _referenceType = (Transaction.ReferenceType)dr.GetInt32("ReferenceType");
            _memo = dr.GetString("Memo");
            _amount = dr.GetDecimal("Amount");
            _createdBy = dr.GetString("CreatedBy");
            // Passing each field's current EmptyIsMin keeps the same empty-date convention as the
            // default SmartDate.
            _createdDateTime = dr.GetSmartDate("CreatedDateTime", _createdDateTime.EmptyIsMin);
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _postedDate = dr.GetSmartDate("PostedDate", _postedDate.EmptyIsMin);
            _documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
            _currencyID = dr.GetString("CurrencyID");
            _currencyExchangeRate = dr.GetDouble("CurrencyExchangeRate");
            _checkStamp = (byte[])(dr["CheckStamp"]);
        }

        private void FetchChildren(SafeDataReader dr)
        {
            // Moves past any remaining header rows to the next result set, which must hold the
            // detail rows; the loaded list replaces the empty one created with the object.
            dr.NextResult();
            _details = InventoryAdjustmentDetails.GetInventoryAdjustmentDetails(dr);
        }

        // called to insert InventoryAdjustment to the database
        internal void Insert(SqlTransaction tr, IMasterDocument parent)
        {
            // if we're not dirty then don't update the database
            if (!IsDirty) return;

            // update the header total
            privAmount = this.Amount;

            // The insert runs before MarkOld and UpdateChildren, so _databaseId already holds the
            // new key when the details are saved with this object as their parent.
            ExecuteInsert(tr, parent);
            // Clears the new and dirty state of the header only; the detail list is saved next and
            // keeps its own state.
            MarkOld();
            // save the InventoryAdjustmentDetails. Make sure this is last
            UpdateChildren(tr);
        }

        private void ExecuteInsert(SqlTransaction tr, IMasterDocument parent)
        {
            // The command runs on the transaction's connection and is enlisted in the transaction,
            // so the insert commits or rolls back with the rest of the document.
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                // A timeout of 0 lets the procedure run with no time limit.
                cm.CommandTimeout = 0; 
                cm.CommandText = "AddInventoryAdjustment";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // Output values are read only after ExecuteNonQuery returns; if the procedure
                // leaves them null, these casts throw.
                _databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
                _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm, IMasterDocument parent)
        {
            // if we called in here as a child of an IMasterDocument, get the documentid
            if (parent != null)
            {
                // A parent document's id wins over any DocumentID set on this object; with a null
                // parent the stored value is used.
                _documentID = parent.DocumentID;
            }
            cm.Parameters.AddWithValue("@DocumentID", _documentID);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@GLAccountID", _gLAccountID);
            // Optional values are sent as DBNull when empty or zero; for example, a ReferenceID of
            // 0 or a blank Memo is stored as NULL.
            if (_gLAccountDesc.Length > 0)
            {
                cm.Parameters.AddWithValue("@GLAccountDesc", _gLAccountDesc);
            }
            else
            {
                cm.Parameters.AddWithValue("@GLAccountDesc", DBNull.Value);
            }
            if (_referenceID != 0)
            {
                cm.Parameters.AddWithValue("@ReferenceID", _referenceID);
            }
            else
            {
                cm.Parameters.AddWithValue("@ReferenceID", DBNull.Value);
            }
            if (_referenceDesc.Length > 0)
            {
                cm.Parameters.AddWithValue("@ReferenceDesc", _referenceDesc);
            }
            else
            {
                cm.Parameters.AddWithValue("@ReferenceDesc", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@ReferenceType", _referenceType);
            if (_memo.Length > 0)
            {
                cm.Parameters.AddWithValue("@Memo", _memo);
            }
            else
            {
                cm.Parameters.AddWithValue("@Memo", DBNull.Value);
            }
            // This is the total copied from Amount at the start of Insert, not a fresh sum.
            cm.Parameters.AddWithValue("@Amount", _amount);
            cm.Parameters.AddWithValue("@CreatedBy", _createdBy);
            cm.Parameters.AddWithValue("@CreatedDateTime", _createdDateTime.DBValue);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@PostedDate", _postedDate.DBValue);
            cm.Parameters.AddWithValue("@DocumentDate", _documentDate.DBValue);
            if (_currencyID.Length > 0)
            {
                cm.Parameters.AddWithValue("@CurrencyID", _currencyID);
            }
            else
            {
                cm.Parameters.AddWithValue("@CurrencyID", DBNull.Value);
            }
            if (_currencyExchangeRate != 0)
            {
                cm.Parameters.AddWithValue("@CurrencyExchangeRate", _currencyExchangeRate);
            }
            else
            {
                cm.Parameters.AddWithValue("@CurrencyExchangeRate", DBNull.Value);
            }
            // @NewDatabase_ID and @NewCheckStamp are outputs; the current values only give the
            // parameters a type, and the stamp parameter is forced to the timestamp type.
            cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId);
            cm.Parameters["@NewDatabase_ID"].Direction = ParameterDirection.Output;
            cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
            cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
        }

        // called to update InventoryAdjustment to the database
        internal void Update(SqlTransaction tr, IMasterDocument parent)
        {
            // if we're not dirty then don't update the database
            if (!IsDirty) return;

            // update the header total
            privAmount = Amount;

            // The header row is rewritten only if the header itself changed, which includes a
            // total that privAmount found different; otherwise only the details are saved.
            if (base.IsDirty)
            {
                ExecuteUpdate(tr, parent);
                MarkOld();
            }
            // the child collection always needs updating at this point
            UpdateChildren(tr);
        }

        private void ExecuteUpdate(SqlTransaction tr, IMasterDocument parent)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0; 
                cm.CommandText = "UpdateInventoryAdjustment";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
                // Replaces the stamp with the one returned, so the next update sends the current
                // value.
                _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
            }
        }

        private void AddUpdateParameters(SqlCommand cm, IMasterDocument parent)
        {
            // Unlike the insert, parent is not read here, so @DocumentID is the stored
            // _documentID; the row is addressed by @Database_ID.
            cm.Parameters.AddWithValue("@Database_ID", _databaseId);
            cm.Parameters.AddWithValue("@DocumentID", _documentID);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@GLAccountID", _gLAccountID);
            if (_gLAccountDesc.Length > 0)
            {
                cm.Parameters.AddWithValue("@GLAccountDesc", _gLAccountDesc);
            }
            else
            {
                cm.Parameters.AddWithValue("@GLAccountDesc", DBNull.Value);
            }
            if (_referenceID != 0)
            {
                cm.Parameters.AddWithValue("@ReferenceID", _referenceID);
            }
            else
            {
                cm.Parameters.AddWithValue("@ReferenceID", DBNull.Value);
            }
            if (_referenceDesc.Length > 0)
            {
                cm.Parameters.AddWithValue("@ReferenceDesc", _referenceDesc);
            }
            else
            {
                cm.Parameters.AddWithValue("@ReferenceDesc", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@ReferenceType", _referenceType);
            if (_memo.Length > 0)
            {
                cm.Parameters.AddWithValue("@Memo", _memo);
            }
            else
            {
                cm.Parameters.AddWithValue("@Memo", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Amount", _amount);
            cm.Parameters.AddWithValue("@CreatedBy", _createdBy);
            cm.Parameters.AddWithValue("@CreatedDateTime", _createdDateTime.DBValue);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@PostedDate", _postedDate.DBValue);
            cm.Parameters.AddWithValue("@DocumentDate", _documentDate.DBValue);
            if (_currencyID.Length > 0)
            {
                cm.Parameters.AddWithValue("@CurrencyID", _currencyID);
            }
            else
            {
                cm.Parameters.AddWithValue("@CurrencyID", DBNull.Value);
            }
            if (_currencyExchangeRate != 0)
            {
                cm.Parameters.AddWithValue("@CurrencyExchangeRate", _currencyExchangeRate);
            }
            else
            {
                cm.Parameters.AddWithValue("@CurrencyExchangeRate", DBNull.Value);
            }
            // The stamp from the last fetch or save goes in as @CheckStamp, and @NewCheckStamp
            // brings back the row's new stamp.
            cm.Parameters.AddWithValue("@CheckStamp", _checkStamp);
            cm.Parameters["@CheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
            cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
        }

        /// <summary>
        /// Passes this header as the parent so the detail list can reach its key and values; it is
        /// called after the header's own insert or update.
        /// </summary>
        private void UpdateChildren(SqlTransaction tr)
        {
            // ask the childen to update themselves
            _details.Update(tr, this);
        }

        /// <summary>
        /// Only an object that is dirty and already saved reaches ExecuteDelete; otherwise nothing
        /// is sent. The detail list is not touched here.
        /// </summary>
        internal void DeleteSelf(SqlTransaction tr)
        {
            // if we're not dirty then don't touch the database
            if (!IsDirty) return;

            // if this is a new object, bail out
            if (IsNew) return;

            // delete the object itself
            ExecuteDelete(tr);
            // Once the row is deleted the object is marked new, so saving it again would go
            // through Insert.
            MarkNew();
        }
        private void ExecuteDelete(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0; 
                cm.CommandText = "DeleteInventoryAdjustment";
                // The row is addressed by its key alone; no stamp is sent.
                cm.Parameters.AddWithValue("@Database_ID", _databaseId);
                cm.ExecuteNonQuery();
            }
        }

        #endregion

    }
}
