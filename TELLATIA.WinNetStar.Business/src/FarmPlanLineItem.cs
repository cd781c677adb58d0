/*
 * Holds one line item of a farm plan transaction as an editable CSLA child object with an id, a
 * transaction link, a document detail number, descriptive text, quantities and prices. Each
 * property getter and setter checks authorization through CSLA, and the string setters turn null
 * into an empty string and cut the value to a fixed length. The object is built either empty
 * through NewFarmPlanLineItem or from a SafeDataReader row through GetFarmPlanLineItem. The owning
 * list then calls Insert, Update or DeleteSelf with a shared SqlTransaction, and these run the
 * AddFarmPlanLineItem, UpdateFarmPlanLineItem and DeleteFarmPlanLineItem stored procedures.
 */
#region

using System;
using Csla;
using Csla.Data;
using Csla.Core;
using Csla.Validation;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Data;


#endregion

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class FarmPlanLineItem : BusinessBase<FarmPlanLineItem>
    {
        #region Business Properties and Methods

        /// <summary>
        /// A new object gets a fresh Guid, so it has an id before it is ever saved; FetchObject
        /// replaces it with the stored Database_ID.
        /// </summary>
        private Guid _databaseId = Guid.NewGuid();

        /// <summary>
        /// Marks the property as the primary key and not an identity column for components that
        /// read System.ComponentModel data object metadata.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public Guid DatabaseId
        {
            get
            {
                CanReadProperty("DatabaseId", true);
                return _databaseId;
            }
        }

        private string _description = string.Empty;

        private decimal _lineItemTotal;

        private string _manufactureName = string.Empty;

        private string _mfgPartNumber = string.Empty;

        private decimal _numberOfUnits;

        private string _unitOfMeasure = string.Empty;

        private decimal _unitPrice;

        private string _pricingUnitOfMeasure = string.Empty;

        private string _skuNumber = string.Empty;

        private string _upc = string.Empty;

        /// <summary>
        /// Returns input unchanged when it fits, or else only its first length characters; for
        /// example, Trunc("ABCDEFGHIJKL", 10) gives "ABCDEFGHIJ". A null input would throw, so the
        /// setters replace null before calling it.
        /// </summary>
        private string Trunc(string input, int length)
        {
            if (input.Length > length)
            {
                return input.Substring(0, length);
            }
            else
            {
                return input;
            }
        }

        /// <summary>
        /// Guid.Empty stands for "no transaction" and is sent to the database as DBNull;
        /// AddInsertParameters overwrites it with the parent's id.
        /// </summary>
        private Guid _farmplantransactionId = Guid.Empty;

        /// <summary>
        /// The setter follows the same pattern as the others: CanWriteProperty throws when writing
        /// is not allowed, and PropertyHasChanged runs only when the value really differs, which
        /// marks the object dirty and re-checks its rules.
        /// </summary>
        public Guid FarmplantransactionId
        {
            get
            {
                CanReadProperty("FarmplantransactionId", true);
                return _farmplantransactionId;
            }
            set
            {
                CanWriteProperty("FarmplantransactionId", true);
                if (!_farmplantransactionId.Equals(value))
                {
                    _farmplantransactionId = value;
                    PropertyHasChanged("FarmplantransactionId");
                }
            }
        }

        /// <summary>
        /// Zero stands for "no document detail" and is written to the database as DBNull.
        /// </summary>
        private int _documentdetailId;

        public int DocumentdetailId
        {
            get
            {
                CanReadProperty("DocumentdetailId", true);
                return _documentdetailId;
            }
            set
            {
                CanWriteProperty("DocumentdetailId", true);
                if (!_documentdetailId.Equals(value))
                {
                    _documentdetailId = value;
                    PropertyHasChanged("DocumentdetailId");
                }
            }
        }

        /// <summary>
        /// Null becomes an empty string, and longer text is cut to 30 characters to match the
        /// StringMaxLength rule in AddCommonRules. A 35-character value is stored as its first 30
        /// characters.
        /// </summary>
        public string Description
        {
            get
            {
                CanReadProperty("Description", true);
                return _description;
            }
            set
            {
                CanWriteProperty("Description", true);
                if (value == null)
                {
                    value = string.Empty;
                }
                // The comparison uses the value before it is cut. Setting the same over-long text
                // twice therefore still raises PropertyHasChanged each time.
                if (!_description.Equals(value))
                {
                    _description = Trunc(value, 30);
                    PropertyHasChanged("Description");
                }
            }
        }

        public decimal LineItemTotal
        {
            get
            {
                CanReadProperty("LineItemTotal", true);
                return _lineItemTotal;
            }
            set
            {
                CanWriteProperty("LineItemTotal", true);
                if (!_lineItemTotal.Equals(value))
                {
                    _lineItemTotal = value;
                    PropertyHasChanged("LineItemTotal");
                }
            }
        }

        /// <summary>
        /// Cut to 30 characters, the same limit as its StringMaxLength rule.
        /// </summary>
        public string ManufactureName
        {
            get
            {
                CanReadProperty("ManufactureName", true);
                return _manufactureName;
            }
            set
            {
                CanWriteProperty("ManufactureName", true);
                if (value == null)
                {
                    value = string.Empty;
                }
                if (!_manufactureName.Equals(value))
                {
                    _manufactureName = Trunc(value, 30);
                    PropertyHasChanged("ManufactureName");
                }
            }
        }

        /// <summary>
        /// Cut to 25 characters, the same limit as its StringMaxLength rule.
        /// </summary>
        public string MfgPartNumber
        {
            get
            {
                CanReadProperty("MfgPartNumber", true);
                return _mfgPartNumber;
            }
            set
            {
                CanWriteProperty("MfgPartNumber", true);
                if (value == null)
                {
                    value = string.Empty;
                }
                if (!_mfgPartNumber.Equals(value))
                {
                    _mfgPartNumber = Trunc(value, 25);
                    PropertyHasChanged("MfgPartNumber");
                }
            }
        }

        public decimal NumberOfUnits
        {
            get
            {
                CanReadProperty("NumberOfUnits", true);
                return _numberOfUnits;
            }
            set
            {
                CanWriteProperty("NumberOfUnits", true);
                if (!_numberOfUnits.Equals(value))
                {
                    _numberOfUnits = value;
                    PropertyHasChanged("NumberOfUnits");
                }
            }
        }

        /// <summary>
        /// Cut to 10 characters, the same limit as its StringMaxLength rule.
        /// </summary>
        public string UnitOfMeasure
        {
            get
            {
                CanReadProperty("UnitOfMeasure", true);
                return _unitOfMeasure;
            }
            set
            {
                CanWriteProperty("UnitOfMeasure", true);
                if (value == null)
                {
                    value = string.Empty;
                }
                if (!_unitOfMeasure.Equals(value))
                {
                    _unitOfMeasure = Trunc(value, 10);
                    PropertyHasChanged("UnitOfMeasure");
                }
            }
        }

        public decimal UnitPrice
        {
            get
            {
                CanReadProperty("UnitPrice", true);
                return _unitPrice;
            }
            set
            {
                CanWriteProperty("UnitPrice", true);
                if (!_unitPrice.Equals(value))
                {
                    _unitPrice = value;
                    PropertyHasChanged("UnitPrice");
                }
            }
        }

        /// <summary>
        /// Cut to 10 characters, the same limit as its StringMaxLength rule.
        /// </summary>
        public string PricingUnitOfMeasure
        {
            get
            {
                CanReadProperty("PricingUnitOfMeasure", true);
                return _pricingUnitOfMeasure;
            }
            set
            {
                CanWriteProperty("PricingUnitOfMeasure", true);
                if (value == null)
                {
                    value = string.Empty;
                }
                if (!_pricingUnitOfMeasure.Equals(value))
                {
                    _pricingUnitOfMeasure = Trunc(value, 10);
                    PropertyHasChanged("PricingUnitOfMeasure");
                }
            }
        }

        /// <summary>
        /// Cut to 30 characters, the same limit as its StringMaxLength rule.
        /// </summary>
        public string SkuNumber
        {
            get
            {
                CanReadProperty("SkuNumber", true);
                return _skuNumber;
            }
            set
            {
                CanWriteProperty("SkuNumber", true);
                if (value == null)
                {
                    value = string.Empty;
                }
                if (!_skuNumber.Equals(value))
                {
                    _skuNumber = Trunc(value, 30);
                    PropertyHasChanged("SkuNumber");
                }
            }
        }

        /// <summary>
        /// Cut to 14 characters, the same limit as its StringMaxLength rule.
        /// </summary>
        public string Upc
        {
            get
            {
                CanReadProperty("Upc", true);
                return _upc;
            }
            set
            {
                CanWriteProperty("Upc", true);
                if (value == null)
                {
                    value = string.Empty;
                }
                if (!_upc.Equals(value))
                {
                    _upc = Trunc(value, 14);
                    PropertyHasChanged("Upc");
                }
            }
        }

        /// <summary>
        /// CSLA uses this value as the object's identity when comparing and hashing business
        /// objects, so two line items with the same Database_ID count as equal.
        /// </summary>
        protected override object GetIdValue()
        {
            return _databaseId;
        }

        #endregion

        #region Common Validation Rules

        private void AddCustomRules()
        {
        }

        /// <summary>
        /// These limits match the cut lengths in the setters, so values set through the properties
        /// always pass. The rules matter mostly for values loaded by FetchObject, which assigns the
        /// fields without cutting them.
        /// </summary>
        private void AddCommonRules()
        {
            this.ValidationRules.AddRule(new RuleHandler(CommonRules.StringMaxLength), new CommonRules.MaxLengthRuleArgs("Description", 30));
            this.ValidationRules.AddRule(new RuleHandler(CommonRules.StringMaxLength), new CommonRules.MaxLengthRuleArgs("ManufactureName", 30));
            this.ValidationRules.AddRule(new RuleHandler(CommonRules.StringMaxLength), new CommonRules.MaxLengthRuleArgs("MfgPartNumber", 25));
            this.ValidationRules.AddRule(new RuleHandler(CommonRules.StringMaxLength), new CommonRules.MaxLengthRuleArgs("UnitOfMeasure", 10));
            this.ValidationRules.AddRule(new RuleHandler(CommonRules.StringMaxLength), new CommonRules.MaxLengthRuleArgs("PricingUnitOfMeasure", 10));
            this.ValidationRules.AddRule(new RuleHandler(CommonRules.StringMaxLength), new CommonRules.MaxLengthRuleArgs("SkuNumber", 30));
            this.ValidationRules.AddRule(new RuleHandler(CommonRules.StringMaxLength), new CommonRules.MaxLengthRuleArgs("Upc", 14));
        }
        #endregion

        #region Object Authorization

        /// <summary>
        /// CSLA calls this once per type to register its rules; the common length rules are added
        /// before any custom ones.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        protected override void AddAuthorizationRules()
        {
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Factory for a new, unsaved child; the owning list calls it from AddNewCore.
        /// </summary>
        internal static FarmPlanLineItem NewFarmPlanLineItem()
        {
            return new FarmPlanLineItem();
        }

        /// <summary>
        /// Builds a child from the reader's current row; the caller must already have advanced the
        /// reader with Read.
        /// </summary>
        internal static FarmPlanLineItem GetFarmPlanLineItem(SafeDataReader dr)
        {
            return new FarmPlanLineItem(dr);
        }

        /// <summary>
        /// Rules are checked right away so that a new item starts out with a correct broken-rules
        /// state, and MarkAsChild makes the item save through its parent rather than on its own.
        /// </summary>
        private FarmPlanLineItem()
        {
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private FarmPlanLineItem(SafeDataReader dr)
        {
            MarkAsChild();
            this.Fetch(dr);
        }

        /// <summary>
        /// MarkOld runs after the fields are loaded, so the object counts as existing and clean.
        /// Rules are checked on the values as loaded, because no setter cutting has been applied to
        /// them.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            this.FetchObject(dr);
            this.MarkOld();
            ValidationRules.CheckRules();
            this.FetchChildren(dr);
        }

        /// <summary>
        /// Reads each column by name straight into the fields. This skips the setters, so no
        /// PropertyHasChanged call or length cutting takes place.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _databaseId = dr.GetGuid("Database_ID");
            _farmplantransactionId = dr.GetGuid("FarmPlanTransaction_ID");
            _documentdetailId = dr.GetInt32("DocumentDetail_ID");
            _description = dr.GetString("description");
            _lineItemTotal = dr.GetDecimal("lineItemTotal");
            _manufactureName = dr.GetString("manufactureName");
            _mfgPartNumber = dr.GetString("mfgPartNumber");
            _numberOfUnits = dr.GetDecimal("numberOfUnits");
            _unitOfMeasure = dr.GetString("unitOfMeasure");
            _unitPrice = dr.GetDecimal("unitPrice");
            _pricingUnitOfMeasure = dr.GetString("pricingUnitOfMeasure");
            _skuNumber = dr.GetString("skuNumber");
            _upc = dr.GetString("upc");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// Only a dirty item is written. After the insert, MarkOld clears the new and dirty flags,
        /// so a second save sends UpdateFarmPlanLineItem rather than another insert.
        /// </summary>
        internal void Insert(SqlTransaction tr, FarmPlanTransaction parent)
        {
            if (!this.IsDirty)
            {
                return;
            }
            this.ExecuteInsert(tr, parent);
            this.MarkOld();
            this.UpdateChildren(tr);
        }

        /// <summary>
        /// The command is created on the transaction's own connection and joined to that
        /// transaction, so it commits or rolls back together with the parent's save.
        /// </summary>
        private void ExecuteInsert(SqlTransaction tr, FarmPlanTransaction parent)
        {
            using (SqlCommand cmd = tr.Connection.CreateCommand())
            {
                cmd.Transaction = tr;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "AddFarmPlanLineItem";
                AddInsertParameters(cmd, parent);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Before any parameters are built, the item takes its transaction id from the parent, so
        /// that the link is set in the row that gets saved. Empty strings, a Guid.Empty transaction
        /// id and a zero document detail id are all sent as DBNull. The decimal amounts are always
        /// sent as their values, so 0 is stored as 0.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm, FarmPlanTransaction parent)
        {
            // The assignment goes to the field directly, so PropertyHasChanged is not raised for
            // this change.
            _farmplantransactionId = parent.DatabaseId;
            cm.Parameters.AddWithValue("@Database_ID", _databaseId);
            if (_farmplantransactionId != Guid.Empty)
            {
                cm.Parameters.AddWithValue("@FarmPlanTransaction_ID", _farmplantransactionId);
            }
            else
            {
                cm.Parameters.AddWithValue("@FarmPlanTransaction_ID", System.DBNull.Value);
            }
            if (_documentdetailId != 0)
            {
                cm.Parameters.AddWithValue("@DocumentDetail_ID", _documentdetailId);
            }
            else
            {
                cm.Parameters.AddWithValue("@DocumentDetail_ID", System.DBNull.Value);
            }
            if (_description.Length > 0)
            {
                cm.Parameters.AddWithValue("@description", _description);
            }
            else
            {
                cm.Parameters.AddWithValue("@description", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@lineItemTotal", _lineItemTotal);
            if (_manufactureName.Length > 0)
            {
                cm.Parameters.AddWithValue("@manufactureName", _manufactureName);
            }
            else
            {
                cm.Parameters.AddWithValue("@manufactureName", System.DBNull.Value);
            }
            if (_mfgPartNumber.Length > 0)
            {
                cm.Parameters.AddWithValue("@mfgPartNumber", _mfgPartNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@mfgPartNumber", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@numberOfUnits", _numberOfUnits);
            if (_unitOfMeasure.Length > 0)
            {
                cm.Parameters.AddWithValue("@unitOfMeasure", _unitOfMeasure);
            }
            else
            {
                cm.Parameters.AddWithValue("@unitOfMeasure", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@unitPrice", _unitPrice);
            if (_pricingUnitOfMeasure.Length > 0)
            {
                cm.Parameters.AddWithValue("@pricingUnitOfMeasure", _pricingUnitOfMeasure);
            }
            else
            {
                cm.Parameters.AddWithValue("@pricingUnitOfMeasure", System.DBNull.Value);
            }
            if (_skuNumber.Length > 0)
            {
                cm.Parameters.AddWithValue("@skuNumber", _skuNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@skuNumber", System.DBNull.Value);
            }
            if (_upc.Length > 0)
            {
                cm.Parameters.AddWithValue("@upc", _upc);
            }
            else
            {
                cm.Parameters.AddWithValue("@upc", System.DBNull.Value);
            }
        }

        /// <summary>
        /// A clean item is skipped. A dirty item is sent to UpdateFarmPlanLineItem and then marked
        /// old, so it becomes clean until its next edit.
        /// </summary>
        internal void Update(SqlTransaction tr, FarmPlanTransaction parent)
        {
            if (!this.IsDirty)
            {
                return;
            }
            if (this.IsDirty)
            {
                this.ExecuteUpdate(tr, parent);
                this.MarkOld();
            }
            this.UpdateChildren(tr);
        }

        private void ExecuteUpdate(SqlTransaction tr, FarmPlanTransaction parent)
        {
            using (SqlCommand cmd = tr.Connection.CreateCommand())
            {
                cmd.Transaction = tr;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "UpdateFarmPlanLineItem";
                AddUpdateParameters(cmd, parent);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Unlike the insert path, this uses the item's current _farmplantransactionId and ignores
        /// parent. Empty and zero values map to DBNull in the same way as on insert.
        /// </summary>
        private void AddUpdateParameters(SqlCommand cm, FarmPlanTransaction parent)
        {
            cm.Parameters.AddWithValue("@Database_ID", _databaseId);
            if (_farmplantransactionId != Guid.Empty)
            {
                cm.Parameters.AddWithValue("@FarmPlanTransaction_ID", _farmplantransactionId);
            }
            else
            {
                cm.Parameters.AddWithValue("@FarmPlanTransaction_ID", System.DBNull.Value);
            }
            if (_documentdetailId != 0)
            {
                cm.Parameters.AddWithValue("@DocumentDetail_ID", _documentdetailId);
            }
            else
            {
                cm.Parameters.AddWithValue("@DocumentDetail_ID", System.DBNull.Value);
            }
            if (_description.Length > 0)
            {
                cm.Parameters.AddWithValue("@description", _description);
            }
            else
            {
                cm.Parameters.AddWithValue("@description", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@lineItemTotal", _lineItemTotal);
            if (_manufactureName.Length > 0)
            {
                cm.Parameters.AddWithValue("@manufactureName", _manufactureName);
            }
            else
            {
                cm.Parameters.AddWithValue("@manufactureName", System.DBNull.Value);
            }
            if (_mfgPartNumber.Length > 0)
            {
                cm.Parameters.AddWithValue("@mfgPartNumber", _mfgPartNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@mfgPartNumber", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@numberOfUnits", _numberOfUnits);
            if (_unitOfMeasure.Length > 0)
            {
                cm.Parameters.AddWithValue("@unitOfMeasure", _unitOfMeasure);
            }
            else
            {
                cm.Parameters.AddWithValue("@unitOfMeasure", System.DBNull.Value);
            }
            cm.Parameters.AddWithValue("@unitPrice", _unitPrice);
            if (_pricingUnitOfMeasure.Length > 0)
            {
                cm.Parameters.AddWithValue("@pricingUnitOfMeasure", _pricingUnitOfMeasure);
            }
            else
            {
                cm.Parameters.AddWithValue("@pricingUnitOfMeasure", System.DBNull.Value);
            }
            if (_skuNumber.Length > 0)
            {
                cm.Parameters.AddWithValue("@skuNumber", _skuNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@skuNumber", System.DBNull.Value);
            }
            if (_upc.Length > 0)
            {
                cm.Parameters.AddWithValue("@upc", _upc);
            }
            else
            {
                cm.Parameters.AddWithValue("@upc", System.DBNull.Value);
            }
        }

        private void UpdateChildren(SqlTransaction tr)
        {
        }

        /// <summary>
        /// Only an item that is both dirty and already in the database sends a delete; a new item
        /// never reached the database, so nothing is sent for it. MarkNew afterwards flags the
        /// object as new again, because its row no longer exists.
        /// </summary>
        internal void DeleteSelf(SqlTransaction tr)
        {
            if (!this.IsDirty)
            {
                return;
            }
            if (this.IsNew)
            {
                return;
            }
            this.ExecuteDelete(tr);
            this.MarkNew();
        }

        /// <summary>
        /// Deletes by Database_ID alone, inside the caller's transaction.
        /// </summary>
        private void ExecuteDelete(SqlTransaction tr)
        {
            using(SqlCommand cmd = tr.Connection.CreateCommand())
            {
                cmd.Transaction = tr;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "DeleteFarmPlanLineItem";
                cmd.Parameters.AddWithValue("@Database_ID", _databaseId);
                cmd.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
