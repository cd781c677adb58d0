/*
 * Editable child business object for one line recorded as deleted from a service document: the
 * item, quantity and price, who added and deleted it, when, and a reason code.
 * NewServiceDocumentDetailDelete creates a new instance that stamps the current user and time as
 * the deleter, and GetServiceDocumentDetailDelete loads one SafeDataReader row and marks it old.
 * Setters check write permission, store only real changes and call PropertyHasChanged, which marks
 * the object dirty and reruns its rules. The owning list calls Insert, Update or DeleteSelf with
 * its SqlTransaction, and each runs one stored procedure; Insert takes the document id from the
 * parent and reads back the new key.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()] 
    public class ServiceDocumentDetailDelete : BusinessBase<ServiceDocumentDetailDelete>
    {

        #region Private Fields

        /// <summary>
        /// Database key; stays 0 until FetchObject loads it or ExecuteInsert reads it from the
        /// output parameter.
        /// </summary>
        private int _servicedocumentdetaildeleteId;

        /// <summary>
        /// AddInsertParameters replaces this with parent.PosdocumentId, so any value set before the
        /// insert is discarded.
        /// </summary>
        private int _servicedocumentId;
        private int _itemId;
        private string _itemNumber = string.Empty;
        private string _description = string.Empty;
        private decimal _quantity;
        private decimal _price;
        private string _addedBy = string.Empty;


        /// <summary>
        /// SmartDate(false) means an empty date counts as the maximum date rather than the minimum;
        /// FetchObject passes EmptyIsMin back to GetSmartDate so fetched values keep this setting.
        /// </summary>
        private SmartDate _addedByDate = new SmartDate(false);
        /// <summary>
        /// Field initializers run for both constructors, so this takes the current CSLA user's name
        /// on every construction, and FetchObject then replaces it with the stored value for
        /// fetched rows.
        /// </summary>
        private string _deletedBy = (Csla.ApplicationContext.User.Identity.Name);
        /// <summary>
        /// Local clock time at construction; as with _deletedBy, a fetch overwrites it.
        /// </summary>
        private SmartDate _deletedByDate = new SmartDate(DateTime.Now);

        /// <summary>
        /// New lines default to eItem; ItemType turns this value into a display label.
        /// </summary>
        private ServiceMaster.eLineType _lineType = ServiceMaster.eLineType.eItem;

        private string _complaint = string.Empty;
        /// <summary>
        /// Stored and sent to the database as a plain integer; this class attaches no meaning to
        /// particular values.
        /// </summary>
        private int _deletedReason;
        private string _memo = string.Empty;
        /// <summary>
        /// Left at the enum's default until set, and passed to both stored procedures as is, never
        /// replaced by NULL.
        /// </summary>
        private ServiceMaster.eDocumentType _documentType;
        #endregion

        #region Public Properties

        /// <summary>
        /// Read-only, because the key comes only from the database through a fetch or the insert's
        /// output parameter. Passing true to CanReadProperty makes a denied read throw instead of
        /// returning false.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int ServicedocumentdetaildeleteId
        {
            get
            {
                CanReadProperty("ServicedocumentdetaildeleteId", true);
                return _servicedocumentdetaildeleteId;
            }
        }

        public ServiceMaster.eDocumentType DocumentType
        {
            get { CanReadProperty("DocumentType", true); return _documentType; }
            // Every setter in this class follows one pattern: CanWriteProperty throws if writing
            // is denied, and PropertyHasChanged runs only for a real change, so assigning the
            // current value leaves IsDirty as it was.
            set
            {
                CanWriteProperty("DocumentType", true);
                if (!(_documentType.Equals(value)))
                {
                    _documentType = value;
                    PropertyHasChanged("DocumentType");
                }
            }
        }

        public int ServicedocumentId
        {
            get
            {
                CanReadProperty("ServicedocumentId", true);
                return _servicedocumentId;
            }
            set
            {
                CanWriteProperty("ServicedocumentId", true);
                if (!_servicedocumentId.Equals(value))
                {
                    _servicedocumentId = value;
                    PropertyHasChanged("ServicedocumentId");
                }
            }
        }
        public int DeletedReason
        {
            get
            {
                CanReadProperty("DeletedReason", true);
                return _deletedReason;
            }
            set
            {
                CanWriteProperty("DeletedReason", true);
                if (!_deletedReason.Equals(value))
                {
                    _deletedReason = value;
                    PropertyHasChanged("DeletedReason");
                }
            }
        }
        public int ItemId
        {
            get
            {
                CanReadProperty("ItemId", true);
                return _itemId;
            }
            set
            {
                CanWriteProperty("ItemId", true);
                if (!_itemId.Equals(value))
                {
                    _itemId = value;
                    PropertyHasChanged("ItemId");
                }
            }
        }

        public string ItemNumber
        {
            get
            {
                CanReadProperty("ItemNumber", true);
                return _itemNumber;
            }
            set
            {
                CanWriteProperty("ItemNumber", true);
                // Null becomes the empty string, so the Equals call below cannot fail and the
                // parameter builders' Length check treats it as absent and send NULL.
                if (value == null) value = string.Empty;
                if (!_itemNumber.Equals(value))
                {
                    _itemNumber = value;
                    PropertyHasChanged("ItemNumber");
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
                if (value == null) value = string.Empty;
                if (!_memo.Equals(value))
                {
                    _memo = value;
                    PropertyHasChanged("Memo");
                }
            }
        }

        public ServiceMaster.eLineType LineType
        {
            get { CanReadProperty("LineType", true); return _lineType; }
            set
            {
                CanWriteProperty("LineType", true);
                if (!(_lineType.Equals(value)))
                {
                    _lineType = value;
                    PropertyHasChanged("LineType");
                }
            }
        }

        /// <summary>
        /// Display text for _lineType, with no authorization check. An enum value outside the
        /// listed cases, such as an unknown integer cast in FetchObject, yields the empty string.
        /// </summary>
        public string ItemType
        {
            get
            {
                switch (_lineType)
                {
                    case ServiceMaster.eLineType.eItem:
                        return "Item";
                    case ServiceMaster.eLineType.eCoreCharge:
                        return "Core Chrg.";
                    case ServiceMaster.eLineType.eCoreReturn:
                        return "Core Ret.";
                    case ServiceMaster.eLineType.eMisc:
                        return "Misc.";
                    case ServiceMaster.eLineType.eWholegood:
                        return "Wholegood";
                    case ServiceMaster.eLineType.eTradeIn:
                        return "Trade-In";
                    case ServiceMaster.eLineType.eLabor:
                        return "Labor";
                    default:
                        return "";
                }
            }
        }

        public string Complaint
        {
            get
            {
                CanReadProperty("Complaint", true);
                return _complaint;
            }
            set
            {
                CanWriteProperty("Complaint", true);
                if (value == null) value = string.Empty;
                if (!_complaint.Equals(value))
                {
                    _complaint = value;
                    PropertyHasChanged("Complaint");
                }
            }
        }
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
                if (value == null) value = string.Empty;
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }
        public decimal Quantity
        {
            get
            {
                CanReadProperty("Quantity", true);
                return _quantity;
            }
            set
            {
                CanWriteProperty("Quantity", true);
                if (!_quantity.Equals(value))
                {
                    _quantity = value;
                    PropertyHasChanged("Quantity");
                }
            }
        }
        public decimal Price
        {
            get
            {
                CanReadProperty("Price", true);
                return _price;
            }
            set
            {
                CanWriteProperty("Price", true);
                if (!_price.Equals(value))
                {
                    _price = value;
                    PropertyHasChanged("Price");
                }
            }
        }
        public string AddedBy
        {
            get
            {
                CanReadProperty("AddedBy", true);
                return _addedBy;
            }
            set
            {
                CanWriteProperty("AddedBy", true);
                if (value == null) value = string.Empty;
                if (!_addedBy.Equals(value))
                {
                    _addedBy = value;
                    PropertyHasChanged("AddedBy");
                }
            }
        }
        public DateTime AddedByDate
        {
            get { CanReadProperty("AddedByDate", true); return _addedByDate.Date; }
            set
            {
                CanWriteProperty("AddedByDate", true);
                if (!(_addedByDate.Equals(value)))
                {
                    _addedByDate.Date = value;
                    PropertyHasChanged("AddedByDate");
                }
            }
        }
        /// <summary>
        /// Text view of the same SmartDate as AddedByDate. Setting Text parses the string, and an
        /// empty string leaves the date empty. A change raises PropertyHasChanged under this name,
        /// not AddedByDate.
        /// </summary>
        public string AddedByDateString
        {
            get
            {
                CanReadProperty("AddedByDateString", true);
                return _addedByDate.Text;
            }
            set
            {
                CanWriteProperty("AddedByDateString", true);
                if (value == null) value = string.Empty;
                if (!_addedByDate.Equals(value))
                {
                    _addedByDate.Text = value;
                    PropertyHasChanged("AddedByDateString");
                }
            }
        }

        public string DeletedBy
        {
            get
            {
                CanReadProperty("DeletedBy", true);
                return _deletedBy;
            }
            set
            {
                CanWriteProperty("DeletedBy", true);
                if (value == null) value = string.Empty;
                if (!_deletedBy.Equals(value))
                {
                    _deletedBy = value;
                    PropertyHasChanged("DeletedBy");
                }
            }
        }
        /// <summary>
        /// Has no setter, so the date changes only through DeletedByDateString or FetchObject;
        /// otherwise it keeps the construction time.
        /// </summary>
        public DateTime DeletedByDate
        {
            get { CanReadProperty("DeletedByDate", true); return _deletedByDate.Date; }

        }
        public string DeletedByDateString
        {
            get
            {
                CanReadProperty("DeletedByDateString", true);
                return _deletedByDate.Text;
            }
            set
            {
                CanWriteProperty("DeletedByDateString", true);
                if (value == null) value = string.Empty;
                if (!_deletedByDate.Equals(value))
                {
                    _deletedByDate.Text = value;
                    PropertyHasChanged("DeletedByDateString");
                }
            }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// The database key is the CSLA identity, so every instance that is neither fetched nor
        /// inserted returns 0.
        /// </summary>
        protected override object GetIdValue()
        {
            return _servicedocumentdetaildeleteId;
        }

        #endregion

        #region Validation Rules

        private void AddCustomRules()
        {
        }


        /// <summary>
        /// Registers length limits only. A longer string breaks its rule and makes IsValid false,
        /// but the assignment still happens; the other properties have no rules.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ItemNumber", 255));

            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 255));

            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("AddedBy", 50));

            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DeletedBy", 50));
        }

        /// <summary>
        /// CSLA calls this to register the rules; ValidationRules.CheckRules in the new-object
        /// constructor and in Fetch then evaluates them.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Authorization Rules

        /// <summary>
        /// No authorization rules are registered here, so the property checks fall back to CSLA's
        /// handling of properties that have no role lists.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Used by the list's AddNewCore. A new CSLA object starts as new and dirty, so Insert
        /// writes it even if no property was set.
        /// </summary>
        internal static ServiceDocumentDetailDelete NewServiceDocumentDetailDelete()
        {
            return new ServiceDocumentDetailDelete();
        }

        /// <summary>
        /// The reader must already be positioned on a row; the list's Fetch calls this once after
        /// each successful Read.
        /// </summary>
        internal static ServiceDocumentDetailDelete GetServiceDocumentDetailDelete(SafeDataReader dr)
        {
            return new ServiceDocumentDetailDelete(dr);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Rules are checked at once, so a blank line reports broken rules immediately. MarkAsChild
        /// means the object is saved through its parent list, not through its own Save.
        /// </summary>
        private ServiceDocumentDetailDelete()
        {
            /* Require use of factory methods */
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        /// <summary>
        /// A fetched object is also a child; Fetch then loads the row and marks it old.
        /// </summary>
        private ServiceDocumentDetailDelete(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }
        #endregion

        #region Data Access

        /// <summary>
        /// MarkOld clears the new and dirty flags so a freshly loaded row is not written back
        /// unchanged. Rules are checked after loading so broken rules reflect the stored values.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            MarkOld();

            // business rules
            ValidationRules.CheckRules();

            // load child objects
            FetchChildren(dr);
        }

        /// <summary>
        /// SafeDataReader turns NULL into 0, an empty string or an empty SmartDate, so a NULL
        /// Item_ID, Quantity or Price loads as 0, the same value the parameter builders turn back
        /// into NULL. LineType and DocumentType integers are cast to the enums without a range
        /// check.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            // Value Properties
            _servicedocumentdetaildeleteId = dr.GetInt32("ServiceDocumentDetailDelete_ID");

            _servicedocumentId = dr.GetInt32("ServiceDocument_ID");
            _itemId = dr.GetInt32("Item_ID");
            _itemNumber = dr.GetString("ItemNumber");
            _description = dr.GetString("Description");
            _quantity = dr.GetDecimal("Quantity");
            _price = dr.GetDecimal("Price");
            _addedBy = dr.GetString("AddedBy");
            _addedByDate = dr.GetSmartDate("AddedByDate", _addedByDate.EmptyIsMin);
            _deletedBy = dr.GetString("DeletedBy");
            _deletedByDate = dr.GetSmartDate("DeletedByDate", _deletedByDate.EmptyIsMin);
            _lineType = (ServiceMaster.eLineType)dr.GetInt32("LineType");
            _complaint = dr.GetString("Complaint");
            _deletedReason = dr.GetInt32("DeletedReason");
            _memo = dr.GetString("Memo");
            _documentType = (ServiceMaster.eDocumentType)dr.GetInt32("DocumentType");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// A clean object is skipped. After the row is written, MarkOld clears IsNew and IsDirty,
        /// so a later Update call from the list does nothing until a property changes again.
        /// </summary>
        internal void Insert(System.Data.SqlClient.SqlTransaction tr, IDeletedLinesParent parent)
        {
            // if we're not dirty then don't update the database
            if (!this.IsDirty) return;

            // Insert new record
            ExecuteInsert(tr, parent);
            MarkOld();

            // update child objects
            UpdateChildren(tr);
        }

        /// <summary>
        /// The command uses the caller's connection and transaction, so the row commits or rolls
        /// back with the rest of the save. If ExecuteNonQuery throws, the key field is left
        /// unchanged.
        /// </summary>
        private void ExecuteInsert(System.Data.SqlClient.SqlTransaction tr, IDeletedLinesParent parent)
        {
            using (System.Data.SqlClient.SqlCommand cm = tr.Connection.CreateCommand())
            {
                // The connection already has a pending local transaction, and SqlCommand refuses
                // to execute on such a connection unless Transaction is set.
                cm.Transaction = tr;

                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddServiceDocumentDetailDelete";

                AddInsertParameters(cm, parent);

                cm.ExecuteNonQuery();

                // The unboxing cast requires the procedure to set the output parameter to a
                // non-NULL integer.
                _servicedocumentdetaildeleteId = (int)cm.Parameters["@NewServiceDocumentDetailDelete_ID"].Value;
            }
        }

        /// <summary>
        /// Zero numbers, a zero line type and empty strings are sent as DBNull, so 0 and NULL are
        /// treated alike. For example, Quantity 0 with Price 12.50 stores a NULL quantity and a
        /// price of 12.50. Dates go through SmartDate.DBValue, which gives DBNull for an empty
        /// date.
        /// </summary>
        private void AddInsertParameters(System.Data.SqlClient.SqlCommand cm, IDeletedLinesParent parent)
        {
            // This also overwrites the object's own document id with the parent's before it is
            // sent.
            _servicedocumentId = parent.PosdocumentId;
            cm.Parameters.AddWithValue("@ServiceDocument_ID", _servicedocumentId);
            if (_itemId != 0)
            {
                cm.Parameters.AddWithValue("@Item_ID", _itemId);
            }
            else
            {
                cm.Parameters.AddWithValue("@Item_ID", DBNull.Value);
            }

            if (_itemNumber.Length > 0)
            {
                cm.Parameters.AddWithValue("@ItemNumber", _itemNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@ItemNumber", DBNull.Value);
            }
            if (_description.Length > 0)
            {
                cm.Parameters.AddWithValue("@Description", _description);
            }
            else
            {
                cm.Parameters.AddWithValue("@Description", DBNull.Value);
            }
            if (_quantity != 0)
            {
                cm.Parameters.AddWithValue("@Quantity", _quantity);
            }
            else
            {
                cm.Parameters.AddWithValue("@Quantity", DBNull.Value);
            }
            if (_price != 0)
            {
                cm.Parameters.AddWithValue("@Price", _price);
            }
            else
            {
                cm.Parameters.AddWithValue("@Price", DBNull.Value);
            }
            if (_addedBy.Length > 0)
            {
                cm.Parameters.AddWithValue("@AddedBy", _addedBy);
            }
            else
            {
                cm.Parameters.AddWithValue("@AddedBy", DBNull.Value);
            }
            // A new object's AddedByDate stays empty until it is set, so its DBValue is DBNull.
            cm.Parameters.AddWithValue("@AddedByDate", _addedByDate.DBValue);
            if (_deletedBy.Length > 0)
            {
                cm.Parameters.AddWithValue("@DeletedBy", _deletedBy);
            }
            else
            {
                cm.Parameters.AddWithValue("@DeletedBy", DBNull.Value);
            }

            // Compares the enum's underlying value with 0, so whichever line type has the value 0
            // is stored as NULL.
            if (_lineType != 0)
            {
                cm.Parameters.AddWithValue("@LineType", _lineType);
            }
            else
            {
                cm.Parameters.AddWithValue("@LineType", DBNull.Value);
            }
            if (_complaint.Length > 0)
            {
                cm.Parameters.AddWithValue("@Complaint", _complaint);
            }
            else
            {
                cm.Parameters.AddWithValue("@Complaint", DBNull.Value);
            }
            if (_memo.Length > 0)
            {
                cm.Parameters.AddWithValue("@Memo", _memo);
            }
            else
            {
                cm.Parameters.AddWithValue("@Memo", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@DocumentType", _documentType);

            // A new object's DeletedByDate is its construction time, so a date is written even if
            // nobody set one.
            cm.Parameters.AddWithValue("@DeletedByDate", _deletedByDate.DBValue);
            cm.Parameters.AddWithValue("@DeletedReason", _deletedReason);
            // Direction is set to Output on the next line, so the key assigned by the procedure
            // comes back in this parameter for ExecuteInsert to read.
            cm.Parameters.AddWithValue("@NewServiceDocumentDetailDelete_ID", _servicedocumentdetaildeleteId);
            cm.Parameters["@NewServiceDocumentDetailDelete_ID"].Direction = System.Data.ParameterDirection.Output;
        }

        /// <summary>
        /// A clean object does nothing here, not even the child update. Otherwise the row is
        /// rewritten from the current fields, and MarkOld clears IsDirty.
        /// </summary>
        internal void Update(System.Data.SqlClient.SqlTransaction tr, IDeletedLinesParent parent)
        {
            // if we're not dirty then don't update the database
            if (!this.IsDirty) return;

            // Update the object in the database.
            if (base.IsDirty)
            {
                ExecuteUpdate(tr, parent);
                MarkOld();
            }
            UpdateChildren(tr);
        }

        private void ExecuteUpdate(System.Data.SqlClient.SqlTransaction tr, IDeletedLinesParent parent)
        {
            using (System.Data.SqlClient.SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;

                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateServiceDocumentDetailDelete";

                AddUpdateParameters(cm, parent);

                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Uses the same NULL-for-zero-or-empty mapping as the insert, plus the row key that
        /// selects the row. It keeps _servicedocumentId as loaded and does not read parent.
        /// </summary>
        private void AddUpdateParameters(System.Data.SqlClient.SqlCommand cm, IDeletedLinesParent parent)
        {
            cm.Parameters.AddWithValue("@ServiceDocumentDetailDelete_ID", _servicedocumentdetaildeleteId);
            cm.Parameters.AddWithValue("@ServiceDocument_ID", _servicedocumentId);
            if (_itemId != 0)
            {
                cm.Parameters.AddWithValue("@Item_ID", _itemId);
            }
            else
            {
                cm.Parameters.AddWithValue("@Item_ID", DBNull.Value);
            }
            if (_itemNumber.Length > 0)
            {
                cm.Parameters.AddWithValue("@ItemNumber", _itemNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@ItemNumber", DBNull.Value);
            }
            if (_description.Length > 0)
            {
                cm.Parameters.AddWithValue("@Description", _description);
            }
            else
            {
                cm.Parameters.AddWithValue("@Description", DBNull.Value);
            }
            if (_quantity != 0)
            {
                cm.Parameters.AddWithValue("@Quantity", _quantity);
            }
            else
            {
                cm.Parameters.AddWithValue("@Quantity", DBNull.Value);
            }
            if (_price != 0)
            {
                cm.Parameters.AddWithValue("@Price", _price);
            }
            else
            {
                cm.Parameters.AddWithValue("@Price", DBNull.Value);
            }
            if (_addedBy.Length > 0)
            {
                cm.Parameters.AddWithValue("@AddedBy", _addedBy);
            }
            else
            {
                cm.Parameters.AddWithValue("@AddedBy", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@AddedByDate", _addedByDate.DBValue);
            if (_deletedBy.Length > 0)
            {
                cm.Parameters.AddWithValue("@DeletedBy", _deletedBy);
            }
            else
            {
                cm.Parameters.AddWithValue("@DeletedBy", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@DeletedByDate", _deletedByDate.DBValue);
            if (_lineType != 0)
            {
                cm.Parameters.AddWithValue("@LineType", _lineType);
            }
            else
            {
                cm.Parameters.AddWithValue("@LineType", DBNull.Value);
            }

            if (_complaint.Length > 0)
            {
                cm.Parameters.AddWithValue("@Complaint", _complaint);
            }
            else
            {
                cm.Parameters.AddWithValue("@Complaint", DBNull.Value);
            }
            if (_memo.Length > 0)
            {
                cm.Parameters.AddWithValue("@Memo", _memo);
            }
            else
            {
                cm.Parameters.AddWithValue("@Memo", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@DeletedReason", _deletedReason);
            cm.Parameters.AddWithValue("@DocumentType", _documentType);
        }

        /// <summary>
        /// Empty: this object has no children to save.
        /// </summary>
        private void UpdateChildren(System.Data.SqlClient.SqlTransaction tr)
        {
        }
        /// <summary>
        /// The stored row is removed only when the object is both dirty and not new, since a new
        /// object has no row. MarkNew afterwards flags it as new, matching an object that no longer
        /// has a row.
        /// </summary>
        internal void DeleteSelf(System.Data.SqlClient.SqlTransaction tr)
        {
            // if we're not dirty then don't update the database
            if (!this.IsDirty) return;

            // if we're new then don't update the database
            if (this.IsNew) return;

            ExecuteDelete(tr);
            MarkNew();
        }

        /// <summary>
        /// Deletes by key only, inside the caller's transaction.
        /// </summary>
        private void ExecuteDelete(System.Data.SqlClient.SqlTransaction tr)
        {
            using (System.Data.SqlClient.SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;

                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeleteServiceDocumentDetailDelete";

                cm.Parameters.AddWithValue("@ServiceDocumentDetailDelete_ID", _servicedocumentdetaildeleteId);

                cm.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
