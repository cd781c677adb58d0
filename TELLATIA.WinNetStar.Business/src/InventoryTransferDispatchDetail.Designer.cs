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
    /// InventoryTransferDispatchDetail (editable child object).<br />
    /// One line of an inventory transfer dispatch or receipt: a quantity of one part moved from a
    /// product detail at the source location to one at the destination, at a unit cost.
    /// </summary>
    [System.SerializableAttribute()]
    public class InventoryTransferDispatchDetail : BusinessBase<InventoryTransferDispatchDetail>
    {
        #region Variables

        private int _inventorytransferdispatchdetailId = default(int);
        private int _inventorytransferdispatchId = default(int);
        private int _inventorytransferdispatchdetailfromId = default(int);
        private decimal _quantity = default(decimal);
        private decimal _unitCost = default(decimal);
        private decimal _amount = default(decimal);
        private Byte[] _checkStamp = new byte[8];
        private Guid _gSurrogateKey = Guid.NewGuid();
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
        private SmartDate _sourceDocumentDate = new SmartDate(true);
        private int _productdetailFromid = default(int);
        private int _productdetailToid = default(int);
        private string _itemNumber = String.Empty;
        private string _itemDescription = String.Empty;
        private string _binLocation = String.Empty;
        private int _gLAccountID = default(int);
        private string _memo = String.Empty;
        private Guid _customerorderId = Guid.Empty;
        private Guid _transferOverrideId = Guid.Empty;
        private Guid _linkId = Guid.Empty;
        private Guid _customerOrderIRLink = Guid.Empty;
        private int _iRBillDetailId = default(int);
        private int _sourceDocumentNumber = default(int);
        private string _sourceDocumentType = String.Empty;
        private string _sourceSalesman = String.Empty;
        private string _sourceReference = String.Empty;
        private Guid _quantityCommittedId = Guid.Empty;

        #endregion

        #region Business Properties and Methods

        public string BrokenRules
        {
            get
            {
                System.Text.StringBuilder s = new System.Text.StringBuilder();
                foreach (BrokenRule b in BrokenRulesCollection)
                {
                    s.Append(b.Description + System.Environment.NewLine);
                }
                return s.ToString();
            }
        }

        [System.ComponentModel.DataObjectField(true, true)]
        public int InventorytransferdispatchdetailId
        {
            get { return _inventorytransferdispatchdetailId; }
            set { _inventorytransferdispatchdetailId = value; }
        }

        /// <summary>
        /// On a receipt line, the dispatch line it was copied from.
        /// </summary>
        public int InventorytransferdispatchdetailfromId
        {
            get { return _inventorytransferdispatchdetailfromId; }
        }

        /// <summary>
        /// Pairs the line with its ledger lines while the document is posted; it is not saved.
        /// </summary>
        public Guid gSurrogateKey
        {
            get { return _gSurrogateKey; }
        }

        public Byte[] CheckStamp
        {
            get { return _checkStamp; }
        }

        public string LastModifiedBy
        {
            get { return _lastModifiedBy; }
        }

        public DateTime LastModifiedDate
        {
            get { return _lastModifiedDate.Date; }
        }

        /// <summary>
        /// Setting the quantity or the unit cost sets Amount to their product again.
        /// </summary>
        public decimal Quantity
        {
            get { return _quantity; }
            set
            {
                if (!_quantity.Equals(value))
                {
                    _quantity = value;
                    _amount = _unitCost * _quantity;
                    PropertyHasChanged("Quantity");
                }
            }
        }

        public decimal UnitCost
        {
            get { return _unitCost; }
            set
            {
                if (!_unitCost.Equals(value))
                {
                    _unitCost = value;
                    _amount = _unitCost * _quantity;
                    PropertyHasChanged("UnitCost");
                }
            }
        }

        public decimal Amount
        {
            get { return _amount; }
            set
            {
                if (!_amount.Equals(value))
                {
                    _amount = value;
                    PropertyHasChanged("Amount");
                }
            }
        }

        public DateTime SourceDocumentDate
        {
            get { return _sourceDocumentDate.Date; }
            set
            {
                if (!_sourceDocumentDate.Date.Equals(value))
                {
                    _sourceDocumentDate = new SmartDate(value);
                    PropertyHasChanged("SourceDocumentDate");
                }
            }
        }

        /// <summary>
        /// The source document date as saved: an empty date goes to the database as NULL.
        /// </summary>
        public SmartDate SourceDocumentDateDB
        {
            get { return _sourceDocumentDate; }
        }

        public int ProductdetailFromid
        {
            get { return _productdetailFromid; }
            set
            {
                if (!_productdetailFromid.Equals(value))
                {
                    _productdetailFromid = value;
                    PropertyHasChanged("ProductdetailFromid");
                }
            }
        }

        public int ProductdetailToid
        {
            get { return _productdetailToid; }
            set
            {
                if (!_productdetailToid.Equals(value))
                {
                    _productdetailToid = value;
                    PropertyHasChanged("ProductdetailToid");
                }
            }
        }

        public string ItemNumber
        {
            get { return _itemNumber; }
            set
            {
                if (value == null) value = String.Empty;
                if (!_itemNumber.Equals(value))
                {
                    _itemNumber = value;
                    PropertyHasChanged("ItemNumber");
                }
            }
        }

        public string ItemDescription
        {
            get { return _itemDescription; }
            set
            {
                if (value == null) value = String.Empty;
                if (!_itemDescription.Equals(value))
                {
                    _itemDescription = value;
                    PropertyHasChanged("ItemDescription");
                }
            }
        }

        public string BinLocation
        {
            get { return _binLocation; }
            set
            {
                if (value == null) value = String.Empty;
                if (!_binLocation.Equals(value))
                {
                    _binLocation = value;
                    PropertyHasChanged("BinLocation");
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

        public string Memo
        {
            get { return _memo; }
            set
            {
                if (value == null) value = String.Empty;
                if (!_memo.Equals(value))
                {
                    _memo = value;
                    PropertyHasChanged("Memo");
                }
            }
        }

        public Guid CustomerorderId
        {
            get { return _customerorderId; }
            set
            {
                if (!_customerorderId.Equals(value))
                {
                    _customerorderId = value;
                    PropertyHasChanged("CustomerorderId");
                }
            }
        }

        public Guid TransferOverrideId
        {
            get { return _transferOverrideId; }
            set
            {
                if (!_transferOverrideId.Equals(value))
                {
                    _transferOverrideId = value;
                    PropertyHasChanged("TransferOverrideId");
                }
            }
        }

        public Guid LinkId
        {
            get { return _linkId; }
            set
            {
                if (!_linkId.Equals(value))
                {
                    _linkId = value;
                    PropertyHasChanged("LinkId");
                }
            }
        }

        public Guid CustomerOrderIRLink
        {
            get { return _customerOrderIRLink; }
            set
            {
                if (!_customerOrderIRLink.Equals(value))
                {
                    _customerOrderIRLink = value;
                    PropertyHasChanged("CustomerOrderIRLink");
                }
            }
        }

        public int IRBillDetailId
        {
            get { return _iRBillDetailId; }
            set
            {
                if (!_iRBillDetailId.Equals(value))
                {
                    _iRBillDetailId = value;
                    PropertyHasChanged("IRBillDetailId");
                }
            }
        }

        public int SourceDocumentNumber
        {
            get { return _sourceDocumentNumber; }
            set
            {
                if (!_sourceDocumentNumber.Equals(value))
                {
                    _sourceDocumentNumber = value;
                    PropertyHasChanged("SourceDocumentNumber");
                }
            }
        }

        public string SourceDocumentType
        {
            get { return _sourceDocumentType; }
            set
            {
                if (value == null) value = String.Empty;
                if (!_sourceDocumentType.Equals(value))
                {
                    _sourceDocumentType = value;
                    PropertyHasChanged("SourceDocumentType");
                }
            }
        }

        public string SourceSalesman
        {
            get { return _sourceSalesman; }
            set
            {
                if (value == null) value = String.Empty;
                if (!_sourceSalesman.Equals(value))
                {
                    _sourceSalesman = value;
                    PropertyHasChanged("SourceSalesman");
                }
            }
        }

        public string SourceReference
        {
            get { return _sourceReference; }
            set
            {
                if (value == null) value = String.Empty;
                if (!_sourceReference.Equals(value))
                {
                    _sourceReference = value;
                    PropertyHasChanged("SourceReference");
                }
            }
        }

        public Guid QuantityCommittedId
        {
            get { return _quantityCommittedId; }
            set
            {
                if (!_quantityCommittedId.Equals(value))
                {
                    _quantityCommittedId = value;
                    PropertyHasChanged("QuantityCommittedId");
                }
            }
        }

        protected override object GetIdValue()
        {
            return _inventorytransferdispatchdetailId;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Marks the line changed so the next save writes it again.
        /// </summary>
        public void MakeDirty()
        {
            MarkDirty();
        }

        /// <summary>
        /// Turns the line into a new one that refers back to the line it was copied from, for the
        /// receipt made from a dispatch.
        /// </summary>
        public void CopyNew()
        {
            _inventorytransferdispatchdetailfromId = _inventorytransferdispatchdetailId;
            _inventorytransferdispatchdetailId = 0;
            MarkNew();
        }

        #endregion

        #region Factory Methods

        private InventoryTransferDispatchDetail()
        {
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        internal static InventoryTransferDispatchDetail NewInventoryTransferDispatchDetail()
        {
            return new InventoryTransferDispatchDetail();
        }

        internal static InventoryTransferDispatchDetail GetInventoryTransferDispatchDetail(SafeDataReader dr)
        {
            return new InventoryTransferDispatchDetail(dr);
        }

        private InventoryTransferDispatchDetail(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
        }

        private void FetchObject(SafeDataReader dr)
        {
            _inventorytransferdispatchdetailId = dr.GetInt32("InventoryTransferDispatchDetail_ID");
            _inventorytransferdispatchId = dr.GetInt32("InventoryTransferDispatch_ID");
            _inventorytransferdispatchdetailfromId = dr.GetInt32("InventoryTransferDispatchDetailFrom_ID");
            _quantity = dr.GetDecimal("Quantity");
            _unitCost = dr.GetDecimal("UnitCost");
            _amount = dr.GetDecimal("Amount");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _sourceDocumentDate = dr.GetSmartDate("SourceDocumentDate", _sourceDocumentDate.EmptyIsMin);
            _checkStamp = (Byte[])dr["CheckStamp"];
            _productdetailFromid = dr.GetInt32("ProductDetail_FromID");
            _productdetailToid = dr.GetInt32("ProductDetail_ToID");
            _itemNumber = dr.GetString("ItemNumber");
            _itemDescription = dr.GetString("ItemDescription");
            _binLocation = dr.GetString("BinLocation");
            _gLAccountID = dr.GetInt32("GLAccountID");
            _memo = dr.GetString("Memo");
            _customerorderId = dr.GetGuid("CustomerOrder_ID");
            _transferOverrideId = dr.GetGuid("TransferOverride_ID");
            _linkId = dr.GetGuid("Link_ID");
            _customerOrderIRLink = dr.GetGuid("CustomerOrderIRLink");
            _iRBillDetailId = dr.GetInt32("IRBillDetail_ID");
            _sourceDocumentNumber = dr.GetInt32("SourceDocumentNumber");
            _sourceDocumentType = dr.GetString("SourceDocumentType");
            _sourceSalesman = dr.GetString("SourceSalesman");
            _sourceReference = dr.GetString("SourceReference");
            _quantityCommittedId = dr.GetGuid("QuantityCommitted_ID");
        }

        private void AddParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@InventoryTransferDispatch_ID", _inventorytransferdispatchId);
            cm.Parameters.AddWithValue("@Quantity", _quantity);
            cm.Parameters.AddWithValue("@UnitCost", _unitCost);
            cm.Parameters.AddWithValue("@Amount", _amount);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@SourceDocumentDate", _sourceDocumentDate.DBValue);
            cm.Parameters.AddWithValue("@InventoryTransferDispatchDetailFrom_ID", _inventorytransferdispatchdetailfromId);
            cm.Parameters.AddWithValue("@ProductDetail_FromID", _productdetailFromid);
            cm.Parameters.AddWithValue("@ProductDetail_ToID", _productdetailToid);
            cm.Parameters.AddWithValue("@GLAccountID", _gLAccountID);
            cm.Parameters.AddWithValue("@Memo", _memo);
            cm.Parameters.AddWithValue("@CustomerOrder_ID", _customerorderId);
            cm.Parameters.AddWithValue("@TransferOverride_ID", _transferOverrideId);
            cm.Parameters.AddWithValue("@Link_ID", _linkId);
            cm.Parameters.AddWithValue("@CustomerOrderIRLink", _customerOrderIRLink);
            cm.Parameters.AddWithValue("@IRBillDetail_ID", _iRBillDetailId);
            cm.Parameters.AddWithValue("@SourceDocumentNumber", _sourceDocumentNumber);
            cm.Parameters.AddWithValue("@SourceDocumentType", _sourceDocumentType);
            cm.Parameters.AddWithValue("@SourceSalesman", _sourceSalesman);
            cm.Parameters.AddWithValue("@SourceReference", _sourceReference);
            cm.Parameters.AddWithValue("@QuantityCommitted_ID", _quantityCommittedId);
        }

        internal void Insert(SqlTransaction tr, InventoryTransferDispatch parent)
        {
            if (!IsDirty) return;

            _inventorytransferdispatchId = parent.InventorytransferdispatchId;
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddInventoryTransferDispatchDetail";
                AddParameters(cm);
                cm.Parameters.AddWithValue("@NewInventoryTransferDispatchDetail_ID", _inventorytransferdispatchdetailId);
                cm.Parameters["@NewInventoryTransferDispatchDetail_ID"].Direction = ParameterDirection.Output;
                cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
                cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
                cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                _inventorytransferdispatchdetailId = (int)cm.Parameters["@NewInventoryTransferDispatchDetail_ID"].Value;
                _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
            }
            MarkOld();
        }

        internal void Update(SqlTransaction tr, InventoryTransferDispatch parent)
        {
            if (!IsDirty) return;

            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateInventoryTransferDispatchDetail";
                cm.Parameters.AddWithValue("@InventoryTransferDispatchDetail_ID", _inventorytransferdispatchdetailId);
                AddParameters(cm);
                cm.Parameters.AddWithValue("@CheckStamp", _checkStamp);
                cm.Parameters["@CheckStamp"].SqlDbType = SqlDbType.Timestamp;
                cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
                cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
                cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
            }
            MarkOld();
        }

        internal void DeleteSelf(SqlTransaction tr)
        {
            if (this.IsNew) return;
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteInventoryTransferDispatchDetail";
                cm.Parameters.AddWithValue("@InventoryTransferDispatchDetail_ID", _inventorytransferdispatchdetailId);
                cm.ExecuteNonQuery();
            }
            this.MarkNew();
        }

        #endregion
    }
}
