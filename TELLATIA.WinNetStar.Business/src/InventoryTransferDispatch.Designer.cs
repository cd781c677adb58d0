using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Validation;
using TELLATIA.WinNetStar.Business;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// InventoryTransferDispatch (editable child object).<br />
    /// This is a generated <see cref="InventoryTransferDispatch"/> business object.
    /// </summary>
    /// <remarks>
    /// This class contains one or more child collections.<br />
    /// The item class is <see cref="InventoryTransferDispatchDetails"/> of type <see cref="InventoryTransferDispatchDetails"/> (1:M relation to <see cref="InventoryTransferDispatchDetail"/>)
    /// </remarks>
    [System.SerializableAttribute()]
    public class InventoryTransferDispatch : BusinessBase<InventoryTransferDispatch>
    {
        #region Variables

        #region Properties

        private int _inventorytransferdispatchId = default(int);
        private int _documentId = default(int);
        private int _fromlocationId = default(int);
        private int _tolocationId = default(int);
        private int _shippingMethod = default(int);
        private Byte[] _checkStamp = default(byte[]);
        private bool _isReceipt = default(bool);
        private int _dispatchdocumentId = default(int);
        private int _receiptdocumentId = default(int);
        private bool _systemGenerated = default(bool);
        private bool _isTransferRequest = default(bool);

        #endregion
        #region Default Values

        private InventoryTransferDispatchMaster.eStatus _status = InventoryTransferDispatchMaster.eStatus.Open;
        private string _memo = String.Empty;
        private SmartDate _shippingDate = new SmartDate(DateTime.Today);
        private SmartDate _deliveryDate = new SmartDate(DateTime.Today);
        private string _createdBy = Csla.ApplicationContext.User.Identity.Name;
        private SmartDate _createdDateTime = new SmartDate(DateTime.Today);
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
        private SmartDate _postedDate = new SmartDate(false);
        private InventoryTransferDispatchMaster.eStatus _receiptStatus = InventoryTransferDispatchMaster.eStatus.Open;

        #endregion
        #region Child Properties

        private InventoryTransferDispatchDetails _details = InventoryTransferDispatchDetails.NewInventoryTransferDispatchDetails();

        
        #endregion

        #endregion

        #region Business Properties and Methods

        #region Properties

        public string BrokenRules
        {
            get
            {
                System.Text.StringBuilder s = new System.Text.StringBuilder();
                foreach (BrokenRule b in BrokenRulesCollection)
                {
                    s.Append(b.Description + System.Environment.NewLine);
                }
                s.Append(_details.BrokenRules);
                return s.ToString();
            }
        }

        [System.ComponentModel.DataObjectField(true, true)]
        public int InventorytransferdispatchId
        {
            get 
            {
                CanReadProperty("InventorytransferdispatchId", true);
                return _inventorytransferdispatchId;
            }
        }

        public int DocumentId
        {
            get 
            {
                CanReadProperty("DocumentId", true);
                return _documentId;
            }
            set
            {
                CanWriteProperty("DocumentId", true);
                if (!_documentId.Equals(value))
                {
                    _documentId = value;
                    PropertyHasChanged("DocumentId");
                }
            }
        }

         public int DispatchdocumentId
        {
            get 
            {
                CanReadProperty("DispatchdocumentId", true);
                return _dispatchdocumentId;
            }
            set
            {
                CanWriteProperty("DispatchdocumentId", true);
                if (!_dispatchdocumentId.Equals(value))
                {
                    _dispatchdocumentId = value;
                    PropertyHasChanged("DispatchdocumentId");
                }
            }
        }

        public int ReceiptdocumentId
        {
            get 
            {
                CanReadProperty("ReceiptdocumentId", true);
                return _receiptdocumentId;
            }
            set
            {
                CanWriteProperty("ReceiptdocumentId", true);
                if (!_receiptdocumentId.Equals(value))
                {
                    _receiptdocumentId = value;
                    PropertyHasChanged("ReceiptdocumentId");
                }
            }
        }

        public int FromlocationId
        {
            get 
            {
                CanReadProperty("FromlocationId", true);
                return _fromlocationId;
            }
            set
            {
                CanWriteProperty("FromlocationId", true);
                if (!_fromlocationId.Equals(value))
                {
                    _fromlocationId = value;
                    PropertyHasChanged("FromlocationId");
                }
            }
        }

        public int TolocationId
        {
            get 
            {
                CanReadProperty("TolocationId", true);
                return _tolocationId;
            }
            set
            {
                CanWriteProperty("TolocationId", true);
                if (!_tolocationId.Equals(value))
                {
                    _tolocationId = value;
                    PropertyHasChanged("TolocationId");
                }
            }
        }

        public InventoryTransferDispatchMaster.eStatus Status
        {
            get 
            {
                CanReadProperty("Status", true);
                return _status;
            }
            set
            {
                CanWriteProperty("Status", true);
                if (!_status.Equals(value))
                {
                    _status = value;
                    Details.MakeDirty();
                    PropertyHasChanged("Status");
                }
            }
        }

        public string StatusString
        {
            get
            {
                switch (_status)
                {
                    case InventoryTransferDispatchMaster.eStatus.Open:
                        return "Open";
                    case InventoryTransferDispatchMaster.eStatus.Shipped:
                        return "Shipped";
                    case InventoryTransferDispatchMaster.eStatus.Received:
                        return "Received";
                    default:
                        return "N/A";
                }
            }
            set
            {
                switch (value)
                {

                    case "Open":
                        Status = InventoryTransferDispatchMaster.eStatus.Open;
                        break;
                    case "Shipped":
                        Status = InventoryTransferDispatchMaster.eStatus.Shipped;
                        break;
                    case "Received":
                        Status = InventoryTransferDispatchMaster.eStatus.Received;
                        break;
                }
            }
        }

        public string Memo
        {
            get 
            {
                CanReadProperty("Memo", true);
                return _memo;
            }
            set
            {
                CanWriteProperty("Memo", true);
                if (value == null) value = String.Empty;
                if (!_memo.Equals(value))
                {
                    _memo = value;
                    PropertyHasChanged("Memo");
                }
            }
        }

        public int ShippingMethod
        {
            get 
            {
                CanReadProperty("ShippingMethod", true);
                return _shippingMethod;
            }
            set
            {
                CanWriteProperty("ShippingMethod", true);
                if (!_shippingMethod.Equals(value))
                {
                    _shippingMethod = value;
                    PropertyHasChanged("ShippingMethod");
                }
            }
        }

        public DateTime ShippingDate
        {
            get 
            {
                CanReadProperty("ShippingDate", true);
                return _shippingDate.Date;
            }
            set
            {
                CanWriteProperty("ShippingDate", true);
                if (!_shippingDate.Equals(value))
                {
                    _shippingDate = value;
                    PropertyHasChanged("ShippingDate");
                }
            }
        }

        public string ShippingDateString
        {
            get 
            {
                CanReadProperty("ShippingDateString", true);
                return _shippingDate.Text;
            }
            set
            {
                CanWriteProperty("ShippingDateString", true);
                if (value == null) value = String.Empty;
                if (!_shippingDate.Equals(value))
                {
                    _shippingDate.Text = value;
                    PropertyHasChanged("ShippingDateString");
                }
            }
        }

        public DateTime DeliveryDate
        {
            get 
            {
                CanReadProperty("DeliveryDate", true);
                return _deliveryDate.Date;
            }
            set
            {
                CanWriteProperty("DeliveryDate", true);
                if (!_deliveryDate.Date.Equals(value))
                {
                    _deliveryDate.Date = value;
                    PropertyHasChanged("DeliveryDate");
                }
            }
        }

        public string DeliveryDateString
        {
            get 
            {
                CanReadProperty("DeliveryDateString", true);
                return _deliveryDate.Text;
            }
            set
            {
                CanWriteProperty("DeliveryDateString", true);
                if (value == null) value = String.Empty;
                if (!_deliveryDate.Equals(value))
                {
                    _deliveryDate.Text = value;
                    PropertyHasChanged("DeliveryDateString");
                }
            }
        }

        public string CreatedBy
        {
            get 
            {
                CanReadProperty("CreatedBy", true);
                return _createdBy;
            }
            set
            {
                CanWriteProperty("CreatedBy", true);
                if (value == null) value = String.Empty;
                if (!_createdBy.Equals(value))
                {
                    _createdBy = value;
                    PropertyHasChanged("CreatedBy");
                }
            }
        }

        public DateTime CreatedDateTime
        {
            get 
            {
                CanReadProperty("CreatedDateTime", true);
                return _createdDateTime.Date;
            }
        }

        public string CreatedDateTimeString
        {
            get 
            {
                CanReadProperty("CreatedDateTimeString", true);
                return _createdDateTime.Text;
            }
            set
            {
                CanWriteProperty("CreatedDateTimeString", true);
                if (value == null) value = String.Empty;
                if (!_createdDateTime.Equals(value))
                {
                    _createdDateTime.Text = value;
                    PropertyHasChanged("CreatedDateTimeString");
                }
            }
        }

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
                if (value == null) value = String.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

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
                return _lastModifiedDate.Text;
            }
            set
            {
                CanWriteProperty("LastModifiedDateString", true);
                if (value == null) value = String.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        public DateTime PostedDate
        {
            get 
            {
                CanReadProperty("PostedDate", true);
                return _postedDate.Date;
            }
        }

        public string PostedDateString
        {
            get 
            {
                CanReadProperty("PostedDateString", true);
                return _postedDate.Text;
            }
            set
            {
                CanWriteProperty("PostedDateString", true);
                if (value == null) value = String.Empty;
                if (!_postedDate.Equals(value))
                {
                    _postedDate.Text = value;
                    PropertyHasChanged("PostedDateString");
                }
            }
        }

        public bool IsReceipt
        {
            get 
            {
                CanReadProperty("IsReceipt", true);
                return _isReceipt;
            }
            set
            {
                CanWriteProperty("IsReceipt", true);
                if (!_isReceipt.Equals(value))
                {
                    _isReceipt = value;
                    PropertyHasChanged("IsReceipt");
                }
            }
        }

        public bool SystemGenerated
        {
            get 
            {
                CanReadProperty("SystemGenerated", true);
                return _systemGenerated;
            }
            set
            {
                CanWriteProperty("SystemGenerated", true);
                if (!_systemGenerated.Equals(value))
                {
                    _systemGenerated = value;
                    PropertyHasChanged("SystemGenerated");
                }
            }
        }

        public bool IsTransferRequest
        {
            get 
            {
                CanReadProperty("IsTransferRequest", true);
                return _isTransferRequest;
            }
            set
            {
                CanWriteProperty("IsTransferRequest", true);
                if (!_isTransferRequest.Equals(value))
                {
                    _isTransferRequest = value;
                    PropertyHasChanged("IsTransferRequest");
                }
            }
        }

        #endregion
        #region Child Properties

        public InventoryTransferDispatchDetails Details
        {
            get
            {
                CanReadProperty("Details", true);
                return _details;
            }
        }

        #endregion
        #region Calculated Properties

        public bool ReadOnly
        {
            get
            {
                if (_details.ReadOnly) return true;
                else if (_status == InventoryTransferDispatchMaster.eStatus.Shipped && !_isReceipt) return true;
                else if (_status == InventoryTransferDispatchMaster.eStatus.Received && _isReceipt) return true;
                else return false;
            }
        }

        public bool Voidable
        {
            get
            {
                if (_receiptStatus == InventoryTransferDispatchMaster.eStatus.Received)
                {
                    foreach (InventoryTransferDispatchDetail d in _details)
                    {
                        if (d.TransferOverrideId != Guid.Empty)
                            return false;
                    }
                }
                return !_isReceipt;
            }
        }

        public override bool IsValid
        {
            get
            {
                return base.IsValid && _details.IsValid;
            }
        }

        public override bool IsDirty
        {
            get
            {
                return base.IsDirty || _details.IsDirty;
            }
        }

        #endregion

        #region Methods

        protected override object GetIdValue()
        {
            return _inventorytransferdispatchId;
        }

        
        public InventoryTransferDispatchDetail AddPart(ProductItem selected, decimal quantity, int inventoryaccount, bool convertUnitOfCost)
        {
            InventoryTransferDispatchDetail rtn = Details.AddNew();
            rtn.ProductdetailFromid = selected.ProductdetailId;
            rtn.ItemNumber = selected.PartNumber + "-" + selected.OemVendorCode;
            if (selected.OemDivision != string.Empty)
            {
                rtn.ItemNumber = rtn.ItemNumber + "-" + selected.OemDivision;
            }
            rtn.ItemDescription = selected.Description;
            rtn.BinLocation = selected.PrimaryBin;

            rtn.GLAccountID = inventoryaccount;
            rtn.UnitCost = selected.AverageCost;
            decimal unitorCostCPdetail;
            unitorCostCPdetail = default(decimal);
            // Set unit of move by selecting the UnitOfCost in Costing
            if (convertUnitOfCost)
            {
                if (selected.NumOfUnitsInCost == 0)
                {
                    unitorCostCPdetail = 1;
                }
                else
                {
                    unitorCostCPdetail = selected.NumOfUnitsInCost;
                }
                rtn.Quantity = quantity * unitorCostCPdetail;
            }
            else
            {
                rtn.Quantity = quantity;
            }
            rtn.Amount = rtn.UnitCost * rtn.Quantity;
            return rtn;
        }


        public void CopyNew()
        {
            MarkNew();
            _dispatchdocumentId = 0;

            foreach (InventoryTransferDispatchDetail child in _details)
            {
                child.CopyNew();
            }
        }

        #endregion

        #region Validation Rules

        void AddCustomRules()
        {
            ValidationRules.AddRule(LookupRequired, new Csla.Validation.RuleArgs("TolocationId", "To Location"));
        }

        private static bool LookupRequired(object target, Csla.Validation.RuleArgs e)
        {
            Type targetType = target.GetType();
            System.Reflection.PropertyInfo property = targetType.GetProperty(e.PropertyName);
            if ((int)property.GetValue(target, null) < 1)
            {
                e.Description = e.PropertyFriendlyName + " is Required";
                return false;
            }
            return true;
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

        #region Common Rules

        void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Memo", 255));
            ValidationRules.AddRule(CommonRules.StringRequired, "CreatedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CreatedBy", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "CreatedDateTimeString");
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
        }

        #endregion

        #region Factory Methods

        private InventoryTransferDispatch()
        {
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        internal static InventoryTransferDispatch NewInventoryTransferDispatch()
        {
            return new InventoryTransferDispatch();
        }

        internal static InventoryTransferDispatch GetInventoryTransferDispatch(SafeDataReader dr)
        {
            return new InventoryTransferDispatch(dr);
        }

        private InventoryTransferDispatch(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            _inventorytransferdispatchId = dr.GetInt32("InventoryTransferDispatch_ID");
            _documentId = dr.GetInt32("Document_ID");
            _fromlocationId = dr.GetInt32("FromLocation_ID");
            _tolocationId = dr.GetInt32("ToLocation_ID");
            _status = (InventoryTransferDispatchMaster.eStatus)dr.GetInt32("Status");
            _memo = dr.GetString("Memo");
            _shippingMethod = dr.GetInt32("ShippingMethod");
            _shippingDate = dr.GetSmartDate("ShippingDate", _shippingDate.EmptyIsMin);
            _deliveryDate = dr.GetSmartDate("DeliveryDate", _deliveryDate.EmptyIsMin);
            _createdBy = dr.GetString("CreatedBy");
            _createdDateTime = dr.GetSmartDate("CreatedDateTime", _createdDateTime.EmptyIsMin);
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _postedDate = dr.GetSmartDate("PostedDate", _postedDate.EmptyIsMin);
            _isReceipt = dr.GetBoolean("IsReceipt");
            _systemGenerated = dr.GetBoolean("SystemGenerated");
            _isTransferRequest = dr.GetBoolean("IsTransferRequest");
            _dispatchdocumentId = dr.GetInt32("DispatchDocument_ID");
            _receiptdocumentId = dr.GetInt32("ReceiptDocument_ID");
            _checkStamp = (Byte[])dr["CheckStamp"];
            _receiptStatus = (InventoryTransferDispatchMaster.eStatus)dr.GetInt32("ReceiptStatus");
        }

        private void FetchChildren(SafeDataReader dr)
        {
            dr.NextResult();
            _details = InventoryTransferDispatchDetails.GetInventoryTransferDispatchDetails(dr);
        }

        internal void Insert(SqlTransaction tr, IMasterDocument parent)
        {
            if (!IsDirty) return;

            ExecuteInsert(tr, parent);
            MarkOld();
            UpdateChildren(tr);
        }

        private void ExecuteInsert(SqlTransaction tr, IMasterDocument parent)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddInventoryTransferDispatch";

                AddInsertParameters(cm, parent);

                cm.ExecuteNonQuery();

                _inventorytransferdispatchId = (int)cm.Parameters["@NewInventoryTransferDispatch_ID"].Value;
                _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;

            }
        }

        private void AddInsertParameters(SqlCommand cm, IMasterDocument parent)
        {
            _documentId = parent.DocumentID;

            cm.Parameters.AddWithValue("@Document_ID", _documentId);
            cm.Parameters.AddWithValue("@FromLocation_ID", _fromlocationId);
            cm.Parameters.AddWithValue("@ToLocation_ID", _tolocationId);
            cm.Parameters.AddWithValue("@Status", _status);
            if (_memo.Length > 0)
                cm.Parameters.AddWithValue("@Memo", _memo);
            else
                cm.Parameters.AddWithValue("@Memo", System.DBNull.Value);
            if (!(_shippingMethod == 0))
                cm.Parameters.AddWithValue("@ShippingMethod", _shippingMethod);
            else
                cm.Parameters.AddWithValue("@ShippingMethod", System.DBNull.Value);
            cm.Parameters.AddWithValue("@ShippingDate", _shippingDate.DBValue);
            cm.Parameters.AddWithValue("@DeliveryDate", _deliveryDate.DBValue);
            cm.Parameters.AddWithValue("@CreatedBy", _createdBy);
            cm.Parameters.AddWithValue("@CreatedDateTime", _createdDateTime.DBValue);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@PostedDate", _postedDate.DBValue);
            cm.Parameters.AddWithValue("@IsReceipt", _isReceipt);
            cm.Parameters.AddWithValue("@SystemGenerated", _systemGenerated);
            cm.Parameters.AddWithValue("@IsTransferRequest", _isTransferRequest);
            cm.Parameters.AddWithValue("@DispatchDocument_ID", _dispatchdocumentId);
            cm.Parameters.AddWithValue("@ReceiptDocument_ID", _receiptdocumentId);
            cm.Parameters.AddWithValue("@NewInventoryTransferDispatch_ID", _inventorytransferdispatchId);
            cm.Parameters["@NewInventoryTransferDispatch_ID"].Direction = ParameterDirection.Output;

            cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
            cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;

        }

        internal void Update(SqlTransaction tr, IMasterDocument parent)
        {
            if (!IsDirty) return;

            if (base.IsDirty)
            {
                ExecuteUpdate(tr, parent);
                MarkOld();
            }

            UpdateChildren(tr);
        }

        private void ExecuteUpdate(SqlTransaction tr, IMasterDocument parent)
        {
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateInventoryTransferDispatch";

                AddUpdateParameters(cm, parent);

                cm.ExecuteNonQuery();

                _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
            }
        }

        private void AddUpdateParameters(SqlCommand cm, IMasterDocument parent)
        {
            cm.Parameters.AddWithValue("@InventoryTransferDispatch_ID", _inventorytransferdispatchId);
            cm.Parameters.AddWithValue("@Document_ID", _documentId);
            cm.Parameters.AddWithValue("@FromLocation_ID", _fromlocationId);
            cm.Parameters.AddWithValue("@ToLocation_ID", _tolocationId);
            cm.Parameters.AddWithValue("@Status", _status);
            if (_memo.Length > 0)
                cm.Parameters.AddWithValue("@Memo", _memo);
            else
                cm.Parameters.AddWithValue("@Memo", System.DBNull.Value);
            if (!(_shippingMethod == 0))
                cm.Parameters.AddWithValue("@ShippingMethod", _shippingMethod);
            else
                cm.Parameters.AddWithValue("@ShippingMethod", System.DBNull.Value);
            cm.Parameters.AddWithValue("@ShippingDate", _shippingDate.DBValue);
            cm.Parameters.AddWithValue("@DeliveryDate", _deliveryDate.DBValue);
            cm.Parameters.AddWithValue("@CreatedBy", _createdBy);
            cm.Parameters.AddWithValue("@CreatedDateTime", _createdDateTime.DBValue);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@PostedDate", _postedDate.DBValue);
            cm.Parameters.AddWithValue("@IsReceipt", _isReceipt);
            cm.Parameters.AddWithValue("@SystemGenerated", _systemGenerated);
            cm.Parameters.AddWithValue("@IsTransferRequest", _isTransferRequest);
            cm.Parameters.AddWithValue("@DispatchDocument_ID", _dispatchdocumentId);
            cm.Parameters.AddWithValue("@ReceiptDocument_ID", _receiptdocumentId);
            cm.Parameters.AddWithValue("@CheckStamp", _checkStamp);
            cm.Parameters["@CheckStamp"].SqlDbType = SqlDbType.Timestamp;

            cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
            cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;

        }

        private void UpdateChildren(SqlTransaction tr)
        {
            _details.Update(tr, this);
        }

        internal void DeleteSelf(SqlTransaction tr)
        {
            if (!IsDirty) return;

            if (this.IsNew) return;
            ExecuteDelete(tr);
            this.MarkNew();
        }

        private void ExecuteDelete(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteInventoryTransferDispatch";
                cm.Parameters.AddWithValue("@InventoryTransferDispatch_ID", _inventorytransferdispatchId);

                cm.ExecuteNonQuery();

            }
        }

        #endregion

        #endregion
    }
}
