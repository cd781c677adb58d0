/*
 * Represents one line of an IR bill as a CSLA editable child object. It carries item, quantity,
 * cost, purchase-order, customer-order, bin and transfer values, checks that the allocated
 * quantity never exceeds the received quantity, and reads and writes its own row through stored
 * procedures. A new line comes from NewIRBillDetail, which gives it a negative temporary ID and
 * runs all rules. A stored line comes from GetIRBillDetail, which copies a SafeDataReader row into
 * the fields, marks the object old and reruns the rules. The parent IRBill saves lines by calling
 * Insert, Update or DeleteSelf inside its own SqlTransaction. Each write returns a fresh
 * CheckStamp, which the next Update sends back with the row ID.
 */
namespace TELLATIA.WinNetStar.Business
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.ComponentModel;
    using System.Threading;
    using Csla;
    using Csla.Data;
    using Csla.Validation;

    /// <summary>
    /// IRBillDetail (editable child object).<br/>
    /// This class is an item of <see cref="IRBill"/> collection.
    /// </summary>
    [Serializable]
    public class IRBillDetail : BusinessBase<IRBillDetail>
    {
        /// <summary>
        /// The kinds of bill lines that are named by enum; DetailType holds the name.
        /// </summary>
        public enum IRBillTypes
        {
            /// <summary>
            /// This is the only named kind. InvalidAllocation compares DetailType with the literal
            /// string "Item", not with this enum, so the two spellings must stay identical.
            /// </summary>
            Item
        }

        #region Attributes
        /// <summary>
        /// These auto-properties have no change notification, and none of the load or save methods
        /// below read or write them, so their values exist only in memory.
        /// </summary>
        public bool KubotaInvoiceSelected { get; set; }

        public string KubotaInvoiceNumber { get; set; }

        public decimal KubotaCostPerInvoice { get; set; }
        public decimal KubotaDollarVariance { get; set; }
        public decimal KubotaPctVariance { get; set; }

        /// <summary>
        /// Each new line starts with its own fresh Guid, so unsaved lines differ from one another.
        /// FetchObject replaces it with the stored QuantityCommitted_ID, and both insert and update
        /// send it back unchanged, never as null.
        /// </summary>
        private Guid _quantityCommittedId = Guid.NewGuid();

        public Guid QuantityCommittedId
        {
            get
            {
                return _quantityCommittedId;
            }
            set
            {
                _quantityCommittedId = value;
            }
        }


        /// <summary>
        /// Filled from SourceProductDetail_ID when that column can be read; otherwise it stays 0.
        /// The insert and update parameter lists do not include it.
        /// </summary>
        private int _sourceProductDetailId = 0;
        public int SourceProductDetailId
        {
            get
            {
                return _sourceProductDetailId;
            }
            set
            {
                _sourceProductDetailId = value;
            }
        }

        /// <summary>
        /// A per-instance Guid that no load or save method touches, so it tells lines apart only
        /// within the running process.
        /// </summary>
        private Guid _gSurrogateKey = Guid.NewGuid();
        public Guid gSurrogateKey
        {
            get
            {
                return this._gSurrogateKey;
            }
            set
            {
                this._gSurrogateKey = value;
            }
        }

        private bool _isDropShip = false;

        /// <summary>
        /// Like most tracked properties here, it checks CSLA read and write permission with
        /// throwing enabled, and it calls PropertyHasChanged only when the value really differs.
        /// Assigning the current value therefore leaves IsDirty unchanged.
        /// </summary>
        public bool IsDropShip
        {
            get
            {
                CanReadProperty("IsDropShip", true);
                return _isDropShip;
            }
            set
            {
                CanWriteProperty("IsDropShip", true);
                if (!_isDropShip.Equals(value))
                {
                    _isDropShip = value;
                    PropertyHasChanged("IsDropShip");
                }
            }
        }

        private bool _autoAdded = false;
        /// <summary>
        /// The setter does not call PropertyHasChanged, so changing only this value does not mark
        /// the line dirty. Insert and Update return early for a clean line, and the value is saved
        /// only when some other change triggers a write.
        /// </summary>
        public bool AutoAdded
        {
            get
            {
                return _autoAdded;
            }
            set
            {
                _autoAdded= value;
            }
        }


        private Guid _transferOverrideId = Guid.Empty;
        /// <summary>
        /// A non-empty value makes the TransferStatus getter recompute the status from quantities
        /// on every read, unless the status is the user-closed text.
        /// </summary>
        public Guid TransferOverrideId
        {
            get
            {
                return _transferOverrideId;
            }
            set
            {
                CanWriteProperty("TransferOverrideId", true);
                if (!_transferOverrideId.Equals(value))
                {
                    _transferOverrideId = value;
                    PropertyHasChanged("TransferOverrideId");
                }
            }
        }

        private bool _removedFromDocument = false;
        /// <summary>
        /// Loaded from RemovedFromDocument when that column is readable. It is not among the insert
        /// or update parameters.
        /// </summary>
        public bool RemovedFromDocument
        {
            get
            {
                return _removedFromDocument;
            }
            set
            {
                _removedFromDocument = value;
            }
        }

        private string _transferStatus = string.Empty;
        public string TransferStatus
        {
            get
            {
                // The status is recomputed only when an override ID is set and the stored text is
                // not "Closed(User)". Take QuantityNeeded 10: with 10 or more transferred the
                // status is "Closed", with 4 it is "Partial", and with 0 it is "Open". A need of 0
                // and a transfer of 0 gives "Closed", because 0 >= 0. The result is written back
                // into the field without PropertyHasChanged, so saves send whatever the getter
                // last computed or the setter last stored.
                if (TransferOverrideId != Guid.Empty && _transferStatus != "Closed(User)")
                {
                   if (this.QuantityTransferred >= this.QuantityNeeded)
                   {
                       _transferStatus = "Closed";
                   } 
                   else if (this.QuantityTransferred < this.QuantityNeeded && this.QuantityTransferred != 0)
                    {
                        _transferStatus = "Partial";
                    } else {
                       _transferStatus = "Open";
                   }
                }
               

                return _transferStatus;
            }
            set
            {
                // A null value is turned into an empty string, so the Equals call below and the
                // later save never see null.
                if (value == null)
                  value = string.Empty;
                if (!_transferStatus.Equals(value))
                {
                    _transferStatus = value;
                    PropertyHasChanged("TransferStatus");
                }
            }
        }

        private decimal _quantityTransferred = 0;
        /// <summary>
        /// Read-only. Only FetchObject sets it, from QuantityTransferred, and it stays 0 when that
        /// column cannot be read. TransferStatus compares it with QuantityNeeded, and no save path
        /// sends it.
        /// </summary>
        public decimal QuantityTransferred
        {
            get
            {
                return _quantityTransferred;
            }
        }


        private bool _transferCreated = false;
        /// <summary>
        /// Loaded with the other location and transfer columns, and sent to both stored procedures
        /// as a plain bit.
        /// </summary>
        public bool TransferCreated
        {
            get
            {
                return _transferCreated;
            }
            set
            {
                if (!_transferCreated.Equals(value))
                {
                    _transferCreated = value;
                    PropertyHasChanged("TransferCreated");
                }
            }
        }

        private int _locationId = 0;
        /// <summary>
        /// Sent as-is on insert and update, so 0 reaches the database as 0 rather than as null,
        /// unlike the other integer keys in this class.
        /// </summary>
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

        private int _overrideLocationId = 0;
        /// <summary>
        /// Like LocationId, it is sent without any conversion of 0 to null. If its column cannot be
        /// read, it keeps whatever was assigned before the failing read in the same try block.
        /// </summary>
        public int OverrideLocationId
        {
            get
            {
                return _overrideLocationId;
            }
            set
            {
                if (!_overrideLocationId.Equals(value))
                {
                    _overrideLocationId = value;
                    PropertyHasChanged("OverrideLocationId");
                }
            }
        }
        private Guid _linkId = Guid.Empty;
        /// <summary>
        /// Sent raw on both insert and update, so Guid.Empty is stored as an empty Guid, not as
        /// null.
        /// </summary>
        public Guid LinkId
        {
            get
            {
                CanReadProperty("LinkId", true);
                return _linkId;
            }
            set
            {
                CanWriteProperty("LinkId", true);
                if (!_linkId.Equals(value))
                {
                    _linkId = value;
                    PropertyHasChanged("LinkId");
                }
            }
        }


        private string _make = string.Empty;
        /// <summary>
        /// Make, Model and SerialNumber are filled together from the reader in one try block. None
        /// of the three is an insert or update parameter, and their setters do no change tracking.
        /// </summary>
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


        private string _model = string.Empty;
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

        private string _serialNumber = string.Empty;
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

        private int _pOSDetailID;
        /// <summary>
        /// Neither this ID nor POSDetailReference is read by FetchObject or sent on save; only
        /// callers set them.
        /// </summary>
        public int POSDetailID
        {
            get
            {
                return _pOSDetailID;
            }
            set
            {
                _pOSDetailID = value;
            }

        }

        private string _pOSDetailReference = string.Empty;
        public string POSDetailReference
        {
            get
            {
                return _pOSDetailReference;
            }
            set
            {
                _pOSDetailReference = value;
            }

        }

        private string _sourceDocType = string.Empty;
        /// <summary>
        /// SourceDocType, SourceDocNumber, SourceSalesman and SourceDocDate are read as a group. If
        /// any read fails, the first three fall back to empty or 0, while the date keeps the value
        /// it had before.
        /// </summary>
        public string SourceDocType
        {
            get
            {
                return _sourceDocType;
            }
            set
            {
                _sourceDocType = value;
            }

        }

        private int _sourceDocNumber;
        public int SourceDocNumber
        {
            get
            {
                return _sourceDocNumber;
            }
            set
            {
                _sourceDocNumber = value;
            }

        }

        private string _sourceSalesman = string.Empty;
        public string SourceSalesman
        {
            get
            {
                return _sourceSalesman;
            }
            set
            {
                _sourceSalesman = value;
            }

        }

        /// <summary>
        /// DateTime.MinValue means no source date was loaded.
        /// </summary>
        private DateTime _sourceDocDate = System.DateTime.MinValue;
        public DateTime SourceDocDate
        {
            get
            {
                return _sourceDocDate;
            }
            set
            {
                _sourceDocDate = value;
            }

        }

        private string _backOrderContact = string.Empty;
        /// <summary>
        /// The back-order contact and phone are read as a pair, and both reset to empty when either
        /// read fails.
        /// </summary>
        public string BackOrderContact
        {
            get
            {
                return _backOrderContact;
            }
            set
            {
                _backOrderContact = value;
            }

        }

        private string _backOrderPhone = string.Empty;
        public string BackOrderPhone
        {
            get
            {
                return _backOrderPhone;
            }
            set
            {
                _backOrderPhone = value;
            }

        }


        private bool _counted = false;
        /// <summary>
        /// A real change reruns the rules for Counted, and InvalidAllocation is registered on that
        /// property.
        /// </summary>
        public bool Counted
        {
            get
            {
                return _counted;
            }
            set
            {
                if (!_counted.Equals(value))
                {
                    _counted = value;
                    PropertyHasChanged("Counted");
                    // Validation code
                    ValidationRules.CheckRules("Counted");
                }
            }
        }
        
		/// <summary>
		/// Adds the allocated amount to the line cost. For example, Quantity 3 and UnitCost 2.50
		/// give ExtendedCost 7.50, and with Allocation 1.25 the result is 8.75. IgnoreAllocation is
		/// not consulted here.
		/// </summary>
		public decimal SubTotalAfterAllocation
        {
	    get {
			return (this.ExtendedCost + this.Allocation);
            }
        }


        private decimal _CurrencyAdjustment = 0;
        /// <summary>
        /// Held only in memory. No total in this class uses it, and it is neither loaded nor saved.
        /// </summary>
        public Decimal CurrencyAdjustment
        {
            get { return _CurrencyAdjustment; }
            set { _CurrencyAdjustment = value; }
        }

		/// <summary>
		/// Computed on every read and never stored. Because UnitCost is never negative, the sign
		/// comes from Quantity alone: -2 at 4.00 gives -8.00.
		/// </summary>
		public decimal ExtendedCost
        {
	    get {
			return (this.Quantity * this.UnitCost);
            	}
        }

        /// <summary>
        /// The same product as ExtendedCost, using the core cost: 3 units at 15.00 give 45.00.
        /// </summary>
        public decimal ExtendedCoreCost
        {
            get
            {
                return (this.Quantity * this.UnitCoreCost);
            }
        }

        private decimal _unitWeight = 0;
         /// <summary>
         /// A value of 0 is sent to the database as null on both insert and update.
         /// </summary>
         public decimal UnitWeight
        {
            get
            {
                return _unitWeight;
            }
            set
            {
                if (!_unitWeight.Equals(value))
                {
                   
                    _unitWeight = value;
                    PropertyHasChanged("UnitWeight");
                }
            }
        }  

        /// <summary>
        /// Quantity times UnitWeight, for example 5 units at 1.2 give 6.0. It is computed on demand
        /// and never persisted.
        /// </summary>
        public decimal ExtendedWeight
        {
	    get {
			return (this.Quantity * this.UnitWeight);
            	}
        }

        private decimal _allocation = 0;
        /// <summary>
        /// A value of 0 is saved as null. The value is loaded in the same try block as UnitWeight
        /// and IgnoreAllocation, so a failed read there can leave it at 0.
        /// </summary>
        public decimal Allocation
        {
            get
            {
                return _allocation;
            }
            set
            {
                if (!_allocation.Equals(value))
                {

                    _allocation = value;
                    PropertyHasChanged("Allocation");
                }
            }
        }

        private bool _ignoreAllocation = false;
        /// <summary>
        /// Stored and reloaded as a flag only. No calculation in this class reads it.
        /// </summary>
        public bool IgnoreAllocation
        {
            get
            {
                return _ignoreAllocation;
            }
            set
            {
                if (!_ignoreAllocation.Equals(value))
                {

                    _ignoreAllocation = value;
                    PropertyHasChanged("IgnoreAllocation");
                }
            }
        }

        private int _customerOrderDocumentNumber;
        /// <summary>
        /// A value of 0 is saved as null. Together with CustomerOrderDocumentType it is read in a
        /// try block with an empty catch, so a failed read keeps the earlier value.
        /// </summary>
        public int CustomerOrderDocumentNumber
        {
            get
            {
                return _customerOrderDocumentNumber;
            }
            set
            {
                if (!_customerOrderDocumentNumber.Equals(value))
                {
                    _customerOrderDocumentNumber = value;
                    PropertyHasChanged("CustomerOrderDocumentNumber");

                }
            }
        }


        private string _customerOrderDocumentType = string.Empty;
        /// <summary>
        /// A null value becomes empty, and an empty type is saved as null.
        /// </summary>
        public string CustomerOrderDocumentType
        {
            get
            {
                return _customerOrderDocumentType;
            }
            set
            {
                if (value == null)
                            value = string.Empty;
                if (!_customerOrderDocumentType.Equals(value))
                {
                    _customerOrderDocumentType = value;
                    PropertyHasChanged("CustomerOrderDocumentType");

                }
            }
        }

        private bool _inactiveItem = false;
        /// <summary>
        /// Loaded when the InactiveItem column can be read, otherwise left false. It is not sent on
        /// save.
        /// </summary>
        public bool InactiveItem
        {
            get
            {
                return _inactiveItem;
            }
            set
            {
                _inactiveItem = value;
            }
        }

        private string _addedBy = string.Empty;
        /// <summary>
        /// Loaded when readable, and kept as an empty string otherwise. It is not an insert or
        /// update parameter.
        /// </summary>
        public string AddedBy
        {
            get
            {
                return _addedBy;
            }
            set
            {
                _addedBy = value;
            }


        }

        private string _KubotaOrderBinOverride = string.Empty;
        /// <summary>
        /// This bin override string is read outside any try block, so a row without its column
        /// makes FetchObject throw. The setter has no null guard: null can be stored once, but the
        /// next assignment calls Equals on null and throws, so callers should pass an empty string
        /// instead.
        /// </summary>
        public string KubotaOrderBinOverride
        {
            get
            {
                return _KubotaOrderBinOverride;
            }
            set
            {
                if (!_KubotaOrderBinOverride.Equals(value))
                {
                    _KubotaOrderBinOverride = value;
                    PropertyHasChanged("KubotaOrderBinOverride");
                }
            }
        }



        /// <summary>
        /// The received quantity plus the allocated quantity, for example 4 + 2 = 6, or 4 + (-1) =
        /// 3.
        /// </summary>
        public decimal TotalQuantity
        {
            get
            {
                return this.Quantity + this.QuantityAllocated;
            }
        }

        /// <summary>
        /// Held in memory only; no load or save method reads or writes it.
        /// </summary>
        private int _itemAccount = 0;

        public int ItemAccount
        {
            get
            {
                return _itemAccount;
            }
            set
            {
                _itemAccount = value;
            }
        }

        /// <summary>
        /// A counter shared by every instance, lowered atomically to hand out temporary IDs to new
        /// lines.
        /// </summary>
        private static int _lastId;
        /// <summary>
        /// Negative for a line that has never been saved. It takes the database key from
        /// FetchObject or from the insert output parameter.
        /// </summary>
        private int _id;

        /// <summary>
        /// Flags this as the primary key and identity column for data-binding designers.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int ID
        {
            get
            {
                CanReadProperty("ID", true);
                return _id;
            }
        }

        private int _iRBillID;

        /// <summary>
        /// AddInsertParameters overwrites this with the parent's ID, so a value set before the
        /// first insert is not kept.
        /// </summary>
        public int IRBillID
        {
            get
            {
                CanReadProperty("IRBillID", true);
                return _iRBillID;
            }
            set
            {
                CanWriteProperty("IRBillID", true);
                if (!_iRBillID.Equals(value))
                {
                    _iRBillID = value;
                    PropertyHasChanged("IRBillID");
                }
            }
        }

        private string _detailType = string.Empty;

        /// <summary>
        /// A change reruns the DetailType rules: required, at most 50 characters, and
        /// InvalidAllocation, which skips any type other than "Item".
        /// </summary>
        public string DetailType
        {
            get
            {
                CanReadProperty("DetailType", true);
                return _detailType;
            }
            set
            {
                CanWriteProperty("DetailType", true);
                if (value == null)
                    value = string.Empty;
                if (!_detailType.Equals(value))
                {
                    _detailType = value;
                    PropertyHasChanged("DetailType");
                    // Validation code
                    ValidationRules.CheckRules("DetailType");
                }
            }
        }

        private int _detailItemID;

        /// <summary>
        /// Sent as-is on insert and update, including 0.
        /// </summary>
        public int DetailItemID
        {
            get
            {
                CanReadProperty("DetailItemID", true);
                return _detailItemID;
            }
            set
            {
                CanWriteProperty("DetailItemID", true);
                if (!_detailItemID.Equals(value))
                {
                    _detailItemID = value;
                    PropertyHasChanged("DetailItemID");
                }
            }
        }

        private string _detailItemName = string.Empty;

        /// <summary>
        /// The item name is required and limited to 100 characters. An empty name is still sent as
        /// null if a save happens.
        /// </summary>
        public string DetailItemName
        {
            get
            {
                CanReadProperty("DetailItemName", true);
                return _detailItemName;
            }
            set
            {
                CanWriteProperty("DetailItemName", true);
                if (value == null)
                    value = string.Empty;
                if (!_detailItemName.Equals(value))
                {
                    _detailItemName = value;
                    PropertyHasChanged("DetailItemName");
                }
            }
        }

        private string _detailDescription = string.Empty;

        /// <summary>
        /// Limited to 255 characters. An empty description is saved as null.
        /// </summary>
        public string DetailDescription
        {
            get
            {
                CanReadProperty("DetailDescription", true);
                return _detailDescription;
            }
            set
            {
                CanWriteProperty("DetailDescription", true);
                if (value == null)
                    value = string.Empty;
                if (!_detailDescription.Equals(value))
                {
                    _detailDescription = value;
                    PropertyHasChanged("DetailDescription");
                }
            }
        }

        private string _orderType = string.Empty;

        /// <summary>
        /// Limited to 50 characters. An empty order type is saved as null.
        /// </summary>
        public string OrderType
        {
            get
            {
                CanReadProperty("OrderType", true);
                return _orderType;
            }
            set
            {
                CanWriteProperty("OrderType", true);
                if (value == null)
                    value = string.Empty;
                if (!_orderType.Equals(value))
                {
                    _orderType = value;
                    PropertyHasChanged("OrderType");
                }
            }
        }

        private int _referenceID;

        /// <summary>
        /// A non-zero value makes InvalidAllocation pass without comparing quantities. Changing it
        /// does not rerun any rule, because no rule is registered on ReferenceID. A value of 0 is
        /// saved as null.
        /// </summary>
        public int ReferenceID
        {
            get
            {
                CanReadProperty("ReferenceID", true);
                return _referenceID;
            }
            set
            {
                CanWriteProperty("ReferenceID", true);
                if (!_referenceID.Equals(value))
                {
                    _referenceID = value;
                    PropertyHasChanged("ReferenceID");
                }
            }
        }

        private string _referenceDescription = string.Empty;

        public string ReferenceDescription
        {
            get
            {
                CanReadProperty("ReferenceDescription", true);
                return _referenceDescription;
            }
            set
            {
                CanWriteProperty("ReferenceDescription", true);
                if (value == null)
                    value = string.Empty;
                if (!_referenceDescription.Equals(value))
                {
                    _referenceDescription = value;
                    PropertyHasChanged("ReferenceDescription");
                }
            }
        }

        private Transaction.ReferenceType _referenceType;

        /// <summary>
        /// Persisted through its underlying integer value and cast back from the ReferenceType
        /// column when loaded.
        /// </summary>
        public Transaction.ReferenceType ReferenceType
        {
            get
            {
                CanReadProperty("ReferenceType", true);
                return _referenceType;
            }
            set
            {
                CanWriteProperty("ReferenceType", true);
                if (!_referenceType.Equals(value))
                {
                    _referenceType = value;
                    PropertyHasChanged("ReferenceType");
                }
            }
        }

        /// <summary>
        /// A new line starts with one unit received.
        /// </summary>
        private decimal _quantity = 1;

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
                // A real change reruns the Quantity rules, including InvalidAllocation, so an
                // allocation larger than the new quantity is flagged at once.
                if (!_quantity.Equals(value))
                {
                    _quantity = value;
                    PropertyHasChanged("Quantity");
                    // Validation code
                    ValidationRules.CheckRules("Quantity");
                }
            }
        }

        private decimal _quantityNeeded;

        /// <summary>
        /// TransferStatus compares the transferred quantity against this value.
        /// </summary>
        public decimal QuantityNeeded
        {
            get
            {
                CanReadProperty("QuantityNeeded", true);
                return _quantityNeeded;
            }
            set
            {
                CanWriteProperty("QuantityNeeded", true);
                if (!_quantityNeeded.Equals(value))
                {
                    _quantityNeeded = value;
                    PropertyHasChanged("QuantityNeeded");
                }
            }
        }

        private decimal _quantityAllocated;

        public decimal QuantityAllocated
        {
            get
            {
                CanReadProperty("QuantityAllocated", true);
                return _quantityAllocated;
            }
            set
            {
                CanWriteProperty("QuantityAllocated", true);
                // Reruns InvalidAllocation on a real change. For example, setting 6 allocated
                // against a quantity of 5 breaks the rule.
                if (!_quantityAllocated.Equals(value))
                {
                    _quantityAllocated = value;
                    PropertyHasChanged("QuantityAllocated");
                    // Validation code
                    ValidationRules.CheckRules("QuantityAllocated");
                }
            }
        }

        private decimal _oldQuantity;
        /// <summary>
        /// Loaded from OldQuantity, or copied from Quantity when that column cannot be read. It is
        /// sent on insert, update and delete.
        /// </summary>
        public decimal OldQuantity
        {
            get
            {
                CanReadProperty("OldQuantity", true);
                return _oldQuantity;
            }
            set
            {
                CanWriteProperty("OldQuantity", true);
                if (!_oldQuantity.Equals(value))
                {
                    _oldQuantity = value;
                    PropertyHasChanged("OldQuantity");
                }
            }
        }

        private decimal _unitCost;

        public decimal UnitCost
        {
            get
            {
                CanReadProperty("UnitCost", true);
                return _unitCost;
            }
            set
            {
                CanWriteProperty("UnitCost", true);

                // Negative input is stored as its absolute value, so -12.50 becomes 12.50. This
                // keeps any negative sign on the quantity side of ExtendedCost.
                if (value < 0)
                    value = value * -1;

                if (!_unitCost.Equals(value))
                {
                    _unitCost = value;
                    PropertyHasChanged("UnitCost");
                }
            }
        }

        private decimal _unitCoreCost;

        public decimal UnitCoreCost
        {
            get
            {
                CanReadProperty("UnitCoreCost", true);
                return _unitCoreCost;
            }
            set
            {
                CanWriteProperty("UnitCoreCost", true);

                // Negative core costs are flipped the same way as UnitCost: -7 is stored as 7.
                if (value < 0)
                    value = value * -1;

                if (!_unitCoreCost.Equals(value))
                {
                    _unitCoreCost = value;
                    PropertyHasChanged("UnitCoreCost");
                }
            }
        }



        private decimal _unitList;

        public decimal UnitList
        {
            get
            {
                return _unitList;
            }
            set
            {

                // Flips negatives like UnitCost, but with no permission check on either get or
                // set.
                if (value < 0)
                    value = value * -1;

                if (!_unitList.Equals(value))
                {
                    _unitList = value;
                    PropertyHasChanged("UnitList");
                }
            }
        }
        private decimal _detailTotal;

        /// <summary>
        /// Stored exactly as assigned. It is not derived from ExtendedCost or Allocation anywhere
        /// in this class.
        /// </summary>
        public decimal DetailTotal
        {
            get
            {
                CanReadProperty("DetailTotal", true);
                return _detailTotal;
            }
            set
            {
                CanWriteProperty("DetailTotal", true);
                if (!_detailTotal.Equals(value))
                {
                    _detailTotal = value;
                    PropertyHasChanged("DetailTotal");
                }
            }
        }

        private int _detailPONumber;

        /// <summary>
        /// A value of 0 is saved as null, as are DetailPOID and DetailPOLineID below.
        /// </summary>
        public int DetailPONumber
        {
            get
            {
                CanReadProperty("DetailPONumber", true);
                return _detailPONumber;
            }
            set
            {
                CanWriteProperty("DetailPONumber", true);
                if (!_detailPONumber.Equals(value))
                {
                    _detailPONumber = value;
                    PropertyHasChanged("DetailPONumber");
                }
            }
        }

        private int _detailPOID;

        public int DetailPOID
        {
            get
            {
                CanReadProperty("DetailPOID", true);
                return _detailPOID;
            }
            set
            {
                CanWriteProperty("DetailPOID", true);
                if (!_detailPOID.Equals(value))
                {
                    _detailPOID = value;
                    PropertyHasChanged("DetailPOID");
                }
            }
        }
        /// <summary>
        /// An integer key held only in memory, separate from gSurrogateKey.
        /// </summary>
        private int _surrogatekey;

        public int SurrogateKey
        {
            get
            {
                return _surrogatekey;
            }
            set
            {
                _surrogatekey = value;
            }
        }

        private int _detailPOLineID;

        /// <summary>
        /// Besides insert and update, this ID is also passed to DeleteIRBillDetail along with
        /// OldQuantity.
        /// </summary>
        public int DetailPOLineID
        {
            get
            {
                CanReadProperty("DetailPOLineID", true);
                return _detailPOLineID;
            }
            set
            {
                CanWriteProperty("DetailPOLineID", true);
                if (!_detailPOLineID.Equals(value))
                {
                    _detailPOLineID = value;
                    PropertyHasChanged("DetailPOLineID");
                }
            }
        }

        /// <summary>
        /// Defaults to the current CSLA principal's name when the line is constructed, and a
        /// fetched row replaces it. Neither save method refreshes it.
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
                if (value == null)
                    value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        /// <summary>
        /// Defaults to today for new lines and is sent through DBValue on save.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
        /// <summary>
        /// The row version from the database. It is null until the first fetch or insert fills it,
        /// and every update replaces it with the newly returned stamp.
        /// </summary>
        private byte[] _checkStamp;

        public DateTime LastModifiedDate
        {
            get
            {
                CanReadProperty("LastModifiedDate", true);
                // Returns the date part held by the SmartDate, not its text form.
                return _lastModifiedDate.Date;
            }
        }

        public string LastModifiedDateString
        {
            get
            {
                CanReadProperty("LastModifiedDateString", true);
                // Returns the SmartDate's text. Setting this property parses the text through
                // SmartDate.Text, and the required rule on this name fails for empty text.
                return _lastModifiedDate.Text;
            }
            set
            {
                CanWriteProperty("LastModifiedDateString", true);
                if (value == null)
                    value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }


        private int _salesOrderID;

        /// <summary>
        /// A value of 0 is saved as null.
        /// </summary>
        public int SalesOrderID
        {
            get
            {
                CanReadProperty("SalesOrderID", true);
                return _salesOrderID;
            }
            set
            {
                CanWriteProperty("SalesOrderID", true);
                if (!_salesOrderID.Equals(value))
                {
                    _salesOrderID = value;
                    PropertyHasChanged("SalesOrderID");
                }
            }
        }

        private string _detailMemo = string.Empty;

        /// <summary>
        /// A null value becomes empty, and an empty memo is saved as null.
        /// </summary>
        public string DetailMemo
        {
            get
            {
                CanReadProperty("DetailMemo", true);
                return _detailMemo;
            }
            set
            {
                CanWriteProperty("DetailMemo", true);
                if (value == null)
                    value = string.Empty;
                if (!_detailMemo.Equals(value))
                {
                    _detailMemo = value;
                    PropertyHasChanged("DetailMemo");
                }
            }
        }

        private decimal _scanQuantity;

        public decimal ScanQuantity
        {
            get
            {
                CanReadProperty("ScanQuantity", true);
                return _scanQuantity;
            }
            set
            {
                CanWriteProperty("ScanQuantity", true);
                // This setter neither calls PropertyHasChanged nor reruns rules. The non-negative
                // rule on ScanQuantity is therefore evaluated only when all rules run, at
                // construction or fetch. The value is not saved.
                if (!_scanQuantity.Equals(value))
                {
                    _scanQuantity = value;
                }
            }
        }

        private Guid _tobeorderedId = Guid.Empty;

        /// <summary>
        /// Guid.Empty is saved as null, and the same holds for CustomerorderId.
        /// </summary>
        public Guid TobeorderedId
        {
            get
            {
                CanReadProperty("TobeorderedId", true);
                return _tobeorderedId;
            }
            set
            {
                CanWriteProperty("TobeorderedId", true);
                if (!_tobeorderedId.Equals(value))
                {
                    _tobeorderedId = value;
                    PropertyHasChanged("TobeorderedId");
                }
            }
        }
        private Guid _customerorderId = Guid.Empty;

        public Guid CustomerorderId
        {
            get
            {
                CanReadProperty("CustomerorderId", true);
                return _customerorderId;
            }
            set
            {
                CanWriteProperty("CustomerorderId", true);
                if (!_customerorderId.Equals(value))
                {
                    _customerorderId = value;
                    PropertyHasChanged("CustomerorderId");
                }
            }
        }
        /// <summary>
        /// Starts as a new Guid, so a new line sends a real link on insert unless it is cleared to
        /// Guid.Empty, which is saved as null.
        /// </summary>
        private Guid _customerOrderIRLink = Guid.NewGuid();
        public Guid CustomerOrderIRLink
        {
            get
            {
                CanReadProperty("CustomerOrderIRLink", true);
                return _customerOrderIRLink;
            }
            set
            {
                CanWriteProperty("CustomerOrderIRLink", true);
                if (!_customerOrderIRLink.Equals(value))
                {
                    _customerOrderIRLink = value;
                    PropertyHasChanged("CustomerOrderIRLink");
                }
            }
        }

        private string _primaryBin = string.Empty;

        /// <summary>
        /// Unlike most string setters here, it does not turn null into empty. A null would make the
        /// next set and the Length checks in both parameter builders throw.
        /// </summary>
        public string PrimaryBin
        {
            get
            {
                CanReadProperty("PrimaryBin", true);
                return _primaryBin;
            }
            set
            {
                CanWriteProperty("PrimaryBin", true);
                if (!_primaryBin.Equals(value))
                {
                    _primaryBin = value;
                    PropertyHasChanged("PrimaryBin");
                }
            }
        }

        /// <summary>
        /// Scanned minus recorded quantity: a scan of 8 against 10 received gives -2. The read
        /// permission it checks is ScanQuantity's.
        /// </summary>
        public decimal VarianceQuantity
        {
            get
            {
                CanReadProperty("ScanQuantity", true);
                return _scanQuantity - _quantity;
            }
           
        }


        #endregion

        #region Business Properties and Methods

        /// <summary>
        /// CSLA uses this value as the object's identity, so an unsaved line reports its negative
        /// temporary ID.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        /// <summary>
        /// The RuleArgs friendly names supply the wording of broken-rule messages. The allocation
        /// check is attached to four properties, so a change to any of them re-evaluates it.
        /// </summary>
        private void AddCustomRules()
        {

            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs("DetailType", "Type is"));
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs("DetailItemName", "Item Number is"));
            // Rejects a scan quantity below 0.
            ValidationRules.AddRule(CommonRules.MinValue<decimal>, new CommonRules.MinValueRuleArgs<decimal>("ScanQuantity", 0));
            ValidationRules.AddRule<IRBillDetail>(InvalidAllocation, "Quantity");
            ValidationRules.AddRule<IRBillDetail>(InvalidAllocation, "QuantityAllocated");
            ValidationRules.AddRule<IRBillDetail>(InvalidAllocation, "Counted");
            ValidationRules.AddRule<IRBillDetail>(InvalidAllocation, "DetailType");

        }

        /// <summary>
        /// Sets the required fields and column-length limits: 50 characters for the type, order
        /// type and modifier, 100 for the item name, and 255 for the two descriptions.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, "DetailType");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DetailType", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DetailItemName", 100));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DetailDescription", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("OrderType", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ReferenceDescription", 255));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
        }


        private static Boolean NegQuantity<T>(T target, RuleArgs e)
           where T : IRBillDetail
        {
            if (target.Quantity < 0 && target.DetailPOID > 0)
            {
                // don't allow a negative quantity for items added from a PO
                e.Description = "Quantity cannot be negative for line items imported from a PO";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns false only for an "Item" line without a reference whose allocated quantity,
        /// ignoring sign, exceeds its received quantity.
        /// </summary>
        private static Boolean InvalidAllocation<T>(T target, RuleArgs e)
           where T : IRBillDetail
        {
            //ignore core charges
            if (target.DetailType !="Item")
                return true;

            // Lines that carry a reference ID are accepted without checking quantities.
            if (target.ReferenceID != 0)
                return true;

            // The single | evaluates both comparisons, but the outcome matches ||: if either
            // quantity is zero, there is nothing to compare.
            if (target.Quantity == 0 | target.QuantityAllocated == 0)
                return true;

            // Signs are ignored. A quantity of -5 with -3 allocated passes, while a quantity of 5
            // with -6 allocated fails because 6 > 5.
            if (Math.Abs(target.QuantityAllocated) > Math.Abs(target.Quantity))
            {
                e.Description = "You cannot allocate more quantity that what is received";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds the business rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // The common rules are registered before the custom ones, so when both report on the
            // same property, the common rule is evaluated first.
            AddCommonRules();
            AddCustomRules();
        }


        /// <summary>
        /// Adds the object authorization rules.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }
        #endregion

        #region Factory Methods
        /// <summary>
        /// Factory method. Creates a new <see cref="IRBillDetail"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="IRBillDetail"/> object.</returns>
        internal static IRBillDetail NewIRBillDetail()
        {
            // Goes through the private constructor, which assigns the temporary ID and runs the
            // rules.
            return new IRBillDetail();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="IRBillDetail"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <returns>A reference to the fetched <see cref="IRBillDetail"/> object.</returns>
        internal static IRBillDetail GetIRBillDetail(SafeDataReader dr)
        {
            // Uses the reader constructor, so the returned object is already marked as a child and
            // as old.
            return new IRBillDetail(dr);
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="IRBillDetail"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Business object.  Instead you should use the Factory method.</remarks>
        private IRBillDetail()
        {
            // The atomic decrement keeps temporary IDs unique even when lines are created on
            // several threads. The first new line gets -1 and the next -2, and an insert later
            // replaces the value with the database key.
            _id = Interlocked.Decrement(ref _lastId);
            // Runs every rule once, so a fresh line starts invalid until DetailType and
            // DetailItemName are filled in.
            ValidationRules.CheckRules();


            // Marks the line as a child, so it is saved only through its parent's transaction.
            MarkAsChild();
        }
        #endregion

        #region Data Access
        private IRBillDetail(SafeDataReader dr)
        {
            // The line is marked as a child before loading, so Fetch works on an object that
            // already has child status.
            MarkAsChild();
            Fetch(dr);
        }

        /// <summary>
        /// Loads a <see cref="IRBillDetail"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            this.FetchObject(dr);

            // Placed after the fields are loaded, so a just-fetched line counts as existing and
            // unchanged and is not written back unless edited.
            MarkOld();

            // CheckRules after all fields are loaded
            ValidationRules.CheckRules();

            FetchChildren(dr);
        }

        /// <summary>
        /// Loads a <see cref="IRBillDetail"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchObject(SafeDataReader dr)
        {
            // The columns in this first block are read without guards, so a missing column or a
            // bad value aborts the whole fetch.
            _id = dr.GetInt32("IRBillDetailID");
            _iRBillID = dr.GetInt32("IRBillID");
            _detailType = dr.GetString("DetailType");
            _detailItemID = dr.GetInt32("DetailItemID");
            _detailItemName = dr.GetString("DetailItemName");
            _detailDescription = dr.GetString("DetailDescription");
            _orderType = dr.GetString("OrderType");
            _referenceID = dr.GetInt32("ReferenceID");
            _referenceDescription = dr.GetString("ReferenceDescription");
            // The stored integer is cast straight to the enum, with no range check.
            _referenceType = (Transaction.ReferenceType)dr.GetInt32("ReferenceType");
            _quantity = dr.GetDecimal("Quantity");
            _quantityNeeded = dr.GetDecimal("QuantityNeeded");
            _quantityAllocated = dr.GetDecimal("QuantityAllocated");
            _unitCost = dr.GetDecimal("UnitCost");
            _detailTotal = dr.GetDecimal("DetailTotal");
            _detailPONumber = dr.GetInt32("DetailPONumber");
            _detailPOID = dr.GetInt32("DetailPOID");
            _detailPOLineID = dr.GetInt32("DetailPOLineID");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // The current default's EmptyIsMin setting is reused, so a database null is
            // interpreted the same way the default date would treat an empty value.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            // A direct cast, so the row must contain a real stamp. A DBNull value here would
            // throw.
            _checkStamp = (byte[])dr["CheckStamp"];
            _salesOrderID = dr.GetInt32("SalesOrderID");
            _detailMemo = dr.GetString("DetailMemo");
            _tobeorderedId = dr.GetGuid("ToBeOrdered_ID");
            _customerorderId = dr.GetGuid("CustomerOrder_ID");
            _customerOrderIRLink = dr.GetGuid("CustomerOrderIRLink");
            _primaryBin = dr.GetString("PrimaryBin");
            _autoAdded = dr.GetBoolean("AutoAdded");
            _isDropShip = dr.GetBoolean("IsDropShip");


            // Each guarded read below falls back when its column cannot be read, so rows from
            // narrower result sets still load.
            try
            {
                _unitList = dr.GetDecimal("UnitList");
            }
            catch
            {
                _unitList = 0;
            }

            try
            {
                _unitCoreCost = dr.GetDecimal("UnitCoreCost");
            }
            catch
            {
                _unitCoreCost = 0;
            }


            try
            {
                _sourceDocType = dr.GetString("SourceDocType");
                _sourceDocNumber = dr.GetInt32("SourceDocNum");
                _sourceSalesman = dr.GetString("SourceSalesman");
                _sourceDocDate = dr.GetDateTime("SourceDocDate");
            }
            catch
            {
                _sourceDocType = string.Empty;
                _sourceDocNumber = 0;
                _sourceSalesman = string.Empty;

            }




            try
            {
                _backOrderContact = dr.GetString("BackOrderContact");
                _backOrderPhone = dr.GetString("BackOrderPhone");

            }
            catch
            {
                _backOrderContact = string.Empty;
                _backOrderPhone = string.Empty;
            }

            try
            {
                _counted = dr.GetBoolean("Counted");
            }
            catch
            {
                _counted = false;
            }

            try
            {
                _addedBy = dr.GetString("AddedBy");
            }
            catch
            {

            }

            try
            {
                _customerOrderDocumentNumber = dr.GetInt32("CustomerOrderDocumentNumber");
                _customerOrderDocumentType = dr.GetString("CustomerOrderDocumentType");

            }
            catch
            {

            }

            try
            {
                _inactiveItem = dr.GetBoolean("InactiveItem");
            } catch
            {
            }

            // The three values are assigned in order. If the read fails partway, for example at
            // Allocation, UnitWeight keeps its loaded value while Allocation stays 0.
            try
            {
                _unitWeight = dr.GetDecimal("UnitWeight");
                _ignoreAllocation = dr.GetBoolean("IgnoreAllocation");
                _allocation = dr.GetDecimal("Allocation");

            }
            catch
            {

            }

            // Read outside any try block, so this column must be present in every row that reaches
            // this method.
            _KubotaOrderBinOverride = dr.GetString("KubotaOrderBinOverride");


            try
            {
                _oldQuantity = dr.GetDecimal("OldQuantity");
            } catch
            {
                // When the column cannot be read, the loaded quantity is used instead, so a line
                // with 12 received gets an OldQuantity of 12.
                _oldQuantity = _quantity;
            }

            // The location and transfer fields are read in order inside an empty catch. A failure
            // leaves the remaining fields at their defaults, such as an empty TransferOverrideId,
            // which turns off the computed TransferStatus.
            try
            {
                _locationId = dr.GetInt32("Location_ID");
                _overrideLocationId = dr.GetInt32("OverrideLocation_ID");
                _transferCreated = dr.GetBoolean("TransferCreated");
                _transferOverrideId = dr.GetGuid("TransferOverride_ID");
                _transferStatus = dr.GetString("TransferStatus");
            } catch
            { 
            }

            try
            {
                _quantityTransferred = dr.GetDecimal("QuantityTransferred");
            }
            catch
            {
            }

            try
            {
                _linkId = dr.GetGuid("Link_ID");
            } 
            catch {

            }

            try
            {
                _make = dr.GetString("Make");
                _model = dr.GetString("Model");
                _serialNumber = dr.GetString("SerialNumber");
            } catch
            {

            }

            try
            {
                _removedFromDocument = dr.GetBoolean("RemovedFromDocument");
            } catch
            {
            }

            // Like the bin override, this value is read without a guard, so its column is
            // required.
            _quantityCommittedId = dr.GetGuid("QuantityCommitted_ID");

            try
            {
                _sourceProductDetailId = dr.GetInt32("SourceProductDetail_ID");
            } catch  { }
        }


        /// <summary>
        /// Loads items from the children's SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// Inserts a new <see cref="IRBillDetail"/> object in the database.
        /// </summary>
        /// <param name="parent">The parent object.</param>
        internal void Insert(SqlTransaction tr, IRBill parent)
        {
            // A clean line is not written, which also means a new line that was never changed is
            // never inserted.
            if (!IsDirty)
                return;

            ExecuteInsert(tr, parent);
            // Clears the new and dirty flags only after the insert has succeeded, so a failed
            // insert leaves the line marked new for a retry.
            MarkOld();
            UpdateChildren(tr);
        }

        /// <summary>
        /// Inserts a new <see cref="IRBillDetail"/> object in the database.
        /// </summary>
        private void ExecuteInsert(SqlTransaction tr, IRBill parent)
        {
            // The command runs on the transaction's own connection and is enlisted in it, so the
            // line is saved or rolled back together with its parent.
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                // A timeout of 0 lets the stored procedure run without any time limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "AddIRBillDetail";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // The output values are read only after ExecuteNonQuery has completed, replacing
                // the temporary negative ID and the null stamp.
                _id = (int)cm.Parameters["@NewIRBillDetailID"].Value;
                _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm, IRBill parent)
        {
            // The parent must already have its database ID, because that ID becomes this line's
            // foreign key here.
            _iRBillID = parent.ID;
            cm.Parameters.AddWithValue("@IRBillID", _iRBillID);
            cm.Parameters.AddWithValue("@DetailType", _detailType);
            cm.Parameters.AddWithValue("@DetailItemID", _detailItemID);

            // Each optional text goes to the database as null when empty, and each optional number
            // or Guid goes as null when it is 0 or empty, following this same pattern.
            if (_detailItemName.Length > 0)
            {
                cm.Parameters.AddWithValue("@DetailItemName", _detailItemName);
            }
            else
            {
                cm.Parameters.AddWithValue("@DetailItemName", DBNull.Value);
            }

            if (_detailDescription.Length > 0)
            {
                cm.Parameters.AddWithValue("@DetailDescription", _detailDescription);
            }
            else
            {
                cm.Parameters.AddWithValue("@DetailDescription", DBNull.Value);
            }

            if (_orderType.Length > 0)
            {
                cm.Parameters.AddWithValue("@OrderType", _orderType);
            }
            else
            {
                cm.Parameters.AddWithValue("@OrderType", DBNull.Value);
            }

            if (_referenceID != 0)
            {
                cm.Parameters.AddWithValue("@ReferenceID", _referenceID);
            }
            else
            {
                cm.Parameters.AddWithValue("@ReferenceID", DBNull.Value);
            }

            if (_referenceDescription.Length > 0)
            {
                cm.Parameters.AddWithValue("@ReferenceDescription", _referenceDescription);
            }
            else
            {
                cm.Parameters.AddWithValue("@ReferenceDescription", DBNull.Value);
            }

            if (_detailMemo.Length > 0)
            {
                cm.Parameters.AddWithValue("@DetailMemo", _detailMemo);
            }
            else
            {
                cm.Parameters.AddWithValue("@DetailMemo", DBNull.Value);
            }
            // The enum is passed through AddWithValue, which infers the parameter type from the
            // enum's underlying integer type.
            cm.Parameters.AddWithValue("@ReferenceType", _referenceType);
            cm.Parameters.AddWithValue("@Quantity", _quantity);
            cm.Parameters.AddWithValue("@QuantityNeeded", _quantityNeeded);
            cm.Parameters.AddWithValue("@QuantityAllocated", _quantityAllocated);
            cm.Parameters.AddWithValue("@UnitCost", _unitCost);
            cm.Parameters.AddWithValue("@UnitCoreCost", _unitCoreCost);
            cm.Parameters.AddWithValue("@UnitList", _unitList);
            cm.Parameters.AddWithValue("@DetailTotal", _detailTotal);
            if (_detailPONumber != 0)
            {
                cm.Parameters.AddWithValue("@DetailPONumber", _detailPONumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@DetailPONumber", DBNull.Value);
            }

            if (_detailPOID != 0)
            {
                cm.Parameters.AddWithValue("@DetailPOID", _detailPOID);
            }
            else
            {
                cm.Parameters.AddWithValue("@DetailPOID", DBNull.Value);
            }

            if (_detailPOLineID != 0)
            {
                cm.Parameters.AddWithValue("@DetailPOLineID", _detailPOLineID);
            }
            else
            {
                cm.Parameters.AddWithValue("@DetailPOLineID", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            if (_salesOrderID != 0)
            {
                cm.Parameters.AddWithValue("@SalesOrderID", _salesOrderID);
            }
            else
            {
                cm.Parameters.AddWithValue("@SalesOrderID", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@OldQuantity", _oldQuantity);
            if (_tobeorderedId != Guid.Empty)
            {
                cm.Parameters.AddWithValue("@ToBeOrdered_ID", _tobeorderedId);
            }
            else
            {
                cm.Parameters.AddWithValue("@ToBeOrdered_ID", DBNull.Value);
            }

            if (_customerorderId != Guid.Empty)
            {
                cm.Parameters.AddWithValue("@CustomerOrder_ID", _customerorderId);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerOrder_ID", DBNull.Value);
            }

            if (_customerOrderIRLink != Guid.Empty)
            {
                cm.Parameters.AddWithValue("@CustomerOrderIRLink", _customerOrderIRLink);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerOrderIRLink", DBNull.Value);
            }

            if (_primaryBin.Length > 0)
            {
                cm.Parameters.AddWithValue("@PrimaryBin", _primaryBin);
            }
            else
            {
                cm.Parameters.AddWithValue("@PrimaryBin", DBNull.Value);
            }

            cm.Parameters.AddWithValue("@AutoAdded", _autoAdded);
            cm.Parameters.AddWithValue("@IsDropShip", _isDropShip);
            cm.Parameters.AddWithValue("@Counted", _counted);

            if (_customerOrderDocumentType.Length > 0)
            {
                cm.Parameters.AddWithValue("@CustomerOrderDocumentType", _customerOrderDocumentType);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerOrderDocumentType", DBNull.Value);
            }


            if (_customerOrderDocumentNumber != 0)
            {
                cm.Parameters.AddWithValue("@CustomerOrderDocumentNumber", _customerOrderDocumentNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@CustomerOrderDocumentNumber", DBNull.Value);
            }

            if (_unitWeight != 0)
            {
                cm.Parameters.AddWithValue("@UnitWeight", _unitWeight);
            }
            else
            {
                cm.Parameters.AddWithValue("@UnitWeight", DBNull.Value);
            }

            cm.Parameters.AddWithValue("@IgnoreAllocation", _ignoreAllocation);
            if (_allocation != 0)
            {
                cm.Parameters.AddWithValue("@Allocation", _allocation);
            }
            else
            {
                cm.Parameters.AddWithValue("@Allocation", DBNull.Value);
            }

            cm.Parameters.AddWithValue("@KubotaOrderBinOverride", _KubotaOrderBinOverride);



            // The location, transfer, link and commitment values are sent as-is, with no
            // conversion to null. TransferStatus is sent from the field, so a status computed by
            // the getter persists only if the getter was read before the save.
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@OverrideLocation_ID", _overrideLocationId);
            cm.Parameters.AddWithValue("@TransferCreated", _transferCreated);
            cm.Parameters.AddWithValue("@TransferStatus", _transferStatus);
            cm.Parameters.AddWithValue("@TransferOverride_ID", _transferOverrideId);
            cm.Parameters.AddWithValue("@Link_ID", _linkId);
            cm.Parameters.AddWithValue("@QuantityCommitted_ID", _quantityCommittedId);
            // The current negative ID is attached only to create the parameter. Its Output
            // direction makes the stored procedure supply the value that ExecuteInsert reads back.
            cm.Parameters.AddWithValue("@NewIRBillDetailID", _id);
            cm.Parameters["@NewIRBillDetailID"].Direction = ParameterDirection.Output;
            cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
            // Typed as a timestamp output, so the new row version comes back as bytes for the next
            // update.
            cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
            cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="IRBillDetail"/> object.
        /// </summary>
        internal void Update(SqlTransaction tr, IRBill parent)
        {
            // A clean line is skipped entirely; otherwise the row is written and then marked old.
            if (!IsDirty)
                return;

            if (base.IsDirty)
            {
                ExecuteUpdate(tr, parent);
                MarkOld();
            }
            UpdateChildren(tr);
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="IRBillDetail"/> object.
        /// </summary>
        private void ExecuteUpdate(SqlTransaction tr, IRBill parent)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {

                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateIRBillDetail";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
                // The returned stamp replaces the old one, so the next update sends the current
                // row version.
                _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
            }
        }

        private void AddUpdateParameters(SqlCommand cm, IRBill parent)
        {
            {
                // The row is identified by the stored ID. IRBillID is sent from the field and is
                // not refreshed from the parent at this point.
                cm.Parameters.AddWithValue("@IRBillDetailID", _id);
                cm.Parameters.AddWithValue("@IRBillID", _iRBillID);
                cm.Parameters.AddWithValue("@DetailType", _detailType);
                cm.Parameters.AddWithValue("@DetailItemID", _detailItemID);
                if (_detailItemName.Length > 0)
                {
                    cm.Parameters.AddWithValue("@DetailItemName", _detailItemName);
                }
                else
                {
                    cm.Parameters.AddWithValue("@DetailItemName", DBNull.Value);
                }

                if (_detailDescription.Length > 0)
                {
                    cm.Parameters.AddWithValue("@DetailDescription", _detailDescription);
                }
                else
                {
                    cm.Parameters.AddWithValue("@DetailDescription", DBNull.Value);
                }

                if (_orderType.Length > 0)
                {
                    cm.Parameters.AddWithValue("@OrderType", _orderType);
                }
                else
                {
                    cm.Parameters.AddWithValue("@OrderType", DBNull.Value);
                }

                if (_referenceID != 0)
                {
                    cm.Parameters.AddWithValue("@ReferenceID", _referenceID);
                }
                else
                {
                    cm.Parameters.AddWithValue("@ReferenceID", DBNull.Value);
                }

                if (_referenceDescription.Length > 0)
                {
                    cm.Parameters.AddWithValue("@ReferenceDescription", _referenceDescription);
                }
                else
                {
                    cm.Parameters.AddWithValue("@ReferenceDescription", DBNull.Value);
                }
                cm.Parameters.AddWithValue("@ReferenceType", _referenceType);

                if (_detailMemo.Length > 0)
                {
                    cm.Parameters.AddWithValue("@DetailMemo", _detailMemo);
                }
                else
                {
                    cm.Parameters.AddWithValue("@DetailMemo", DBNull.Value);
                }
                cm.Parameters.AddWithValue("@Quantity", _quantity);
                cm.Parameters.AddWithValue("@QuantityNeeded", _quantityNeeded);
                cm.Parameters.AddWithValue("@QuantityAllocated", _quantityAllocated);
                cm.Parameters.AddWithValue("@UnitCost", _unitCost);
                cm.Parameters.AddWithValue("@UnitCoreCost", _unitCoreCost);
                cm.Parameters.AddWithValue("@UnitList", _unitList);
                cm.Parameters.AddWithValue("@DetailTotal", _detailTotal);
                if (_detailPONumber != 0)
                {
                    cm.Parameters.AddWithValue("@DetailPONumber", _detailPONumber);
                }
                else
                {
                    cm.Parameters.AddWithValue("@DetailPONumber", DBNull.Value);
                }

                if (_detailPOID != 0)
                {
                    cm.Parameters.AddWithValue("@DetailPOID", _detailPOID);
                }
                else
                {
                    cm.Parameters.AddWithValue("@DetailPOID", DBNull.Value);
                }

                if (_detailPOLineID != 0)
                {
                    cm.Parameters.AddWithValue("@DetailPOLineID", _detailPOLineID);
                }
                else
                {
                    cm.Parameters.AddWithValue("@DetailPOLineID", DBNull.Value);
                }
                cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
                cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
                // Sends the stamp that was last loaded or returned, typed as a timestamp, along
                // with the row.
                cm.Parameters.AddWithValue("@CheckStamp", _checkStamp);
                cm.Parameters["@CheckStamp"].SqlDbType = SqlDbType.Timestamp;
                if (_salesOrderID != 0)
                {
                    cm.Parameters.AddWithValue("@SalesOrderID", _salesOrderID);
                }
                else
                {
                    cm.Parameters.AddWithValue("@SalesOrderID", DBNull.Value);
                }

                cm.Parameters.AddWithValue("@OldQuantity", _oldQuantity);

                if (_tobeorderedId != Guid.Empty)
                {
                    cm.Parameters.AddWithValue("@ToBeOrdered_ID", _tobeorderedId);
                }
                else
                {
                    cm.Parameters.AddWithValue("@ToBeOrdered_ID", DBNull.Value);
                }

                if (_customerorderId != Guid.Empty)
                {
                    cm.Parameters.AddWithValue("@CustomerOrder_ID", _customerorderId);
                }
                else
                {
                    cm.Parameters.AddWithValue("@CustomerOrder_ID", DBNull.Value);
                }


                if (_customerOrderIRLink != Guid.Empty)
                {
                    cm.Parameters.AddWithValue("@CustomerOrderIRLink", _customerOrderIRLink);
                }
                else
                {
                    cm.Parameters.AddWithValue("@CustomerOrderIRLink", DBNull.Value);
                }

                if (_primaryBin.Length > 0)
                {
                    cm.Parameters.AddWithValue("@PrimaryBin", _primaryBin);
                }
                else
                {
                    cm.Parameters.AddWithValue("@PrimaryBin", DBNull.Value);
                }

                cm.Parameters.AddWithValue("@AutoAdded", _autoAdded);
                cm.Parameters.AddWithValue("@IsDropShip", _isDropShip);
                cm.Parameters.AddWithValue("@Counted", _counted);

                if (_customerOrderDocumentType.Length > 0)
                {
                    cm.Parameters.AddWithValue("@CustomerOrderDocumentType", _customerOrderDocumentType);
                }
                else
                {
                    cm.Parameters.AddWithValue("@CustomerOrderDocumentType", DBNull.Value);
                }


                if (_customerOrderDocumentNumber != 0)
                {
                    cm.Parameters.AddWithValue("@CustomerOrderDocumentNumber", _customerOrderDocumentNumber);
                }
                else
                {
                    cm.Parameters.AddWithValue("@CustomerOrderDocumentNumber", DBNull.Value);
                }

                if (_unitWeight != 0)
                {
                    cm.Parameters.AddWithValue("@UnitWeight", _unitWeight);
                }
                else
                {
                    cm.Parameters.AddWithValue("@UnitWeight", DBNull.Value);
                }

                cm.Parameters.AddWithValue("@IgnoreAllocation", _ignoreAllocation);
                if (_allocation != 0)
                {
                    cm.Parameters.AddWithValue("@Allocation", _allocation);
                }
                else
                {
                    cm.Parameters.AddWithValue("@Allocation", DBNull.Value);
                }

                cm.Parameters.AddWithValue("@KubotaOrderBinOverride", _KubotaOrderBinOverride);

                cm.Parameters.AddWithValue("@QuantityCommitted_ID", _quantityCommittedId);
                cm.Parameters.AddWithValue("@Location_ID", _locationId);
                cm.Parameters.AddWithValue("@OverrideLocation_ID", _overrideLocationId);
                cm.Parameters.AddWithValue("@TransferCreated", _transferCreated);
                cm.Parameters.AddWithValue("@TransferOverride_ID", _transferOverrideId);
                // As on insert, the field value is sent, not the getter's freshly computed status.
                cm.Parameters.AddWithValue("@TransferStatus", _transferStatus);
                cm.Parameters.AddWithValue("@Link_ID", _linkId);
                cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
                cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
                cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;

            }

        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="IRBillDetail"/> object's children.
        /// </summary>
        private void UpdateChildren(SqlTransaction tr)
        {
        }

        /// <summary>
        /// Self deletes the <see cref="IRBillDetail"/> object.
        /// </summary>
        internal void DeleteSelf(SqlTransaction tr)
        {
            // A line with no changes is left alone.
            if (!IsDirty)
                return;

            // if we're new then don't update the database
            if (this.IsNew)
                return;

            // Deletes the stored row inside the parent's transaction; a line that was never saved
            // has no row to delete.
            ExecuteDelete(tr);
            // After deletion the line is marked new, so saving it again would go through Insert
            // and create a fresh row.
            MarkNew();
        }

        /// <summary>
        /// Self deletes the <see cref="IRBillDetail"/> object.
        /// </summary>
        private void ExecuteDelete(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteIRBillDetail";
                // Only the row ID, the purchase-order line ID and the old quantity go to the
                // delete procedure.
                cm.Parameters.AddWithValue("@IRBillDetailID", _id);
                cm.Parameters.AddWithValue("@DetailPOLineID", _detailPOLineID);
                cm.Parameters.AddWithValue("@OldQuantity", _oldQuantity);
                cm.ExecuteNonQuery();
            }
        }

        #endregion

        #region Smart calls
        /// <summary>
        /// Smartcopies the new.
        /// </summary>
        public void CopyNew()
        {
            // Marks the line as new and dirty, so the parent's next save inserts it as a separate
            // row. The insert's output parameters then replace the ID and stamp it still carries.
            MarkNew();
        }
        #endregion
    }
}
