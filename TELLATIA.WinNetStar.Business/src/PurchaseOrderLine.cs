/*
 * Represents one purchase order line as an editable CSLA child object. It carries the line's item
 * or account reference, quantities, unit cost and discount, status, source-document and
 * customer-order links and back-order details, and saves them through stored procedures inside the
 * order's transaction. Instances are created blank by NewPurchaseOrderLine or filled from a reader
 * row by GetPurchaseOrderLine, and the owning list later calls DeleteSelf, Insert or Update.
 * Insert and Update share AddParameters, so both procedures receive the same column set, including
 * a total recomputed at save time. The database assigns the line id through an output parameter on
 * insert.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// One line of a purchase order (an item, a G/L account or another line type), a child of
	/// <see cref="PurchaseOrderLines"/>. Its total is the quantity times the discounted unit cost.
	/// </summary>
	[Serializable()]
	public class PurchaseOrderLine : BusinessBase<PurchaseOrderLine>
	{
		#region Member Variables

			/// <summary>
			/// Zero on a new line until Insert stores the id the database returns; GetIdValue also
			/// reports this value.
			/// </summary>
			private int _purchaseOrderLineID;
			/// <summary>
			/// Comes from Fetch or, on insert, from the parent order; it has no setter.
			/// </summary>
			private int _purchaseOrderID;
			/// <summary>
			/// Read by Fetch and exposed, but never sent back on save.
			/// </summary>
			private string _partNumber = string.Empty;
			/// <summary>
			/// Read by Fetch and never written by this class, so the flag can only change in the
			/// database.
			/// </summary>
			private bool _readOnly = false;
			private string _pOLType = string.Empty;
			private int _pOLItemID;
			private string _pOLNumberName = string.Empty;
			private string _pOLDescription = string.Empty;
			private string _pOLOrderType = string.Empty;
			private int _pOLReferencedAccountID;
			private string _pOLReferencedAccountDescription = string.Empty;
			private decimal _pOLQuantity;
			private decimal _pOLQuantityReceived;
			private decimal _pOLUnitCost;
			/// <summary>
			/// Kept as the same fraction that DiscountedUnitCost applies, and sent to the
			/// procedures unchanged.
			/// </summary>
			private decimal _discount;
			/// <summary>
			/// A new line starts as "Open"; Fetch overwrites this with the stored status.
			/// </summary>
			private string _pOLStatus = "Open";
			private string _pOLMemo = string.Empty;
			private string _pOLBinCode = string.Empty;
			private decimal _pOLUnitWeight;
			private int _pOLPOSDetailID;
			private int _supplierLineID;
			private string _supplierLineMessage = string.Empty;
			private int _locationId;
			private int _overrideLocationId;
			/// <summary>
			/// Guid.Empty on a new line; it is sent to the procedures as that value, not as a
			/// database null, when nothing sets it, and the same holds for the other two Guid
			/// fields.
			/// </summary>
			private Guid _transferOverrideId = Guid.Empty;
			private int _sourceProductDetailId;
			private string _sourceDocType = string.Empty;
			private int _sourceDocNumber;
			private string _originatingDocument = string.Empty;
			private Guid _customerorderId = Guid.Empty;
			private int _customerOrderDocumentNumber;
			private string _customerOrderDocumentType = string.Empty;
			private Guid _tobeorderedId = Guid.Empty;
			private string _make = string.Empty;
			private string _model = string.Empty;
			private bool _inactiveItem;
			private bool _removedFromDocument;
			private decimal _previousQuantityAllocated;
			private string _backOrderContact = string.Empty;
			private string _backOrderPhone = string.Empty;
			private string _kubotaOrderBinOverride = string.Empty;

		#endregion

		#region Public Business Properties

			[DataObjectField(true, true)]
			public int PurchaseOrderLineID
			{
				// Set only by Fetch or by Insert's output parameter.
				get {return _purchaseOrderLineID;}
			}

			public int PurchaseOrderID
			{
				get {return _purchaseOrderID;}
			}

			public string PartNumber
			{
				get {return _partNumber;}
			}

			/// <summary>
			/// Set by the stored line (for example once it has been billed); a read-only line makes
			/// the whole list read-only.
			/// </summary>
			public bool ReadOnly
			{
				get {return _readOnly;}
			}

			public string POLType
			{
				get {return _pOLType;}
				set
				{
					// The string setters here share one pattern: null becomes an empty string, an
					// equal value is ignored, and a real change calls PropertyHasChanged, which
					// marks the line dirty so the next save writes it.
					if(value == null) value = string.Empty;
					if(!_pOLType.Equals(value))
					{
						_pOLType = value;
						PropertyHasChanged("POLType");
					}
				}
			}

			public int POLItemID
			{
				get {return _pOLItemID;}
				set
				{
					// Value-typed setters skip the null step; Equals compares by value, so setting
					// 5 over 5 leaves the line clean.
					if(!_pOLItemID.Equals(value))
					{
						_pOLItemID = value;
						PropertyHasChanged("POLItemID");
					}
				}
			}

			public string POLNumberName
			{
				get {return _pOLNumberName;}
				set
				{
					if(value == null) value = string.Empty;
					if(!_pOLNumberName.Equals(value))
					{
						_pOLNumberName = value;
						PropertyHasChanged("POLNumberName");
					}
				}
			}

			public string POLDescription
			{
				get {return _pOLDescription;}
				set
				{
					if(value == null) value = string.Empty;
					if(!_pOLDescription.Equals(value))
					{
						_pOLDescription = value;
						PropertyHasChanged("POLDescription");
					}
				}
			}

			public string POLOrderType
			{
				get {return _pOLOrderType;}
				set
				{
					if(value == null) value = string.Empty;
					if(!_pOLOrderType.Equals(value))
					{
						_pOLOrderType = value;
						PropertyHasChanged("POLOrderType");
					}
				}
			}

			public int POLReferencedAccountID
			{
				get {return _pOLReferencedAccountID;}
				set
				{
					if(!_pOLReferencedAccountID.Equals(value))
					{
						_pOLReferencedAccountID = value;
						PropertyHasChanged("POLReferencedAccountID");
					}
				}
			}

			public string POLReferencedAccountDescription
			{
				get {return _pOLReferencedAccountDescription;}
				set
				{
					if(value == null) value = string.Empty;
					if(!_pOLReferencedAccountDescription.Equals(value))
					{
						_pOLReferencedAccountDescription = value;
						PropertyHasChanged("POLReferencedAccountDescription");
					}
				}
			}

			public decimal POLQuantity
			{
				get {return _pOLQuantity;}
				set
				{
					// Decimal Equals ignores scale, so setting 2.00 over 2.0 is not a change and
					// does not mark the line dirty.
					if(!_pOLQuantity.Equals(value))
					{
						_pOLQuantity = value;
						PropertyHasChanged("POLQuantity");
					}
				}
			}

			public decimal POLQuantityReceived
			{
				get {return _pOLQuantityReceived;}
				set
				{
					if(!_pOLQuantityReceived.Equals(value))
					{
						_pOLQuantityReceived = value;
						PropertyHasChanged("POLQuantityReceived");
					}
				}
			}

			public decimal POLUnitCost
			{
				get {return _pOLUnitCost;}
				set
				{
					if(!_pOLUnitCost.Equals(value))
					{
						_pOLUnitCost = value;
						PropertyHasChanged("POLUnitCost");
					}
				}
			}

			public decimal Discount
			{
				get {return _discount;}
				set
				{
					// A change here also changes DiscountedUnitCost and POLTotal, which are
					// computed on each read rather than stored.
					if(!_discount.Equals(value))
					{
						_discount = value;
						PropertyHasChanged("Discount");
					}
				}
			}

			public string POLStatus
			{
				get {return _pOLStatus;}
				set
				{
					if(value == null) value = string.Empty;
					if(!_pOLStatus.Equals(value))
					{
						_pOLStatus = value;
						PropertyHasChanged("POLStatus");
					}
				}
			}

			public string POLMemo
			{
				get {return _pOLMemo;}
				set
				{
					if(value == null) value = string.Empty;
					if(!_pOLMemo.Equals(value))
					{
						_pOLMemo = value;
						PropertyHasChanged("POLMemo");
					}
				}
			}

			public string POLBinCode
			{
				get {return _pOLBinCode;}
				set
				{
					if(value == null) value = string.Empty;
					if(!_pOLBinCode.Equals(value))
					{
						_pOLBinCode = value;
						PropertyHasChanged("POLBinCode");
					}
				}
			}

			public decimal POLUnitWeight
			{
				get {return _pOLUnitWeight;}
				set
				{
					if(!_pOLUnitWeight.Equals(value))
					{
						_pOLUnitWeight = value;
						PropertyHasChanged("POLUnitWeight");
					}
				}
			}

			public int POLPOSDetailID
			{
				get {return _pOLPOSDetailID;}
				set
				{
					if(!_pOLPOSDetailID.Equals(value))
					{
						_pOLPOSDetailID = value;
						PropertyHasChanged("POLPOSDetailID");
					}
				}
			}

			public int SupplierLineID
			{
				get {return _supplierLineID;}
				set
				{
					if(!_supplierLineID.Equals(value))
					{
						_supplierLineID = value;
						PropertyHasChanged("SupplierLineID");
					}
				}
			}

			public string SupplierLineMessage
			{
				get {return _supplierLineMessage;}
				set
				{
					if(value == null) value = string.Empty;
					if(!_supplierLineMessage.Equals(value))
					{
						_supplierLineMessage = value;
						PropertyHasChanged("SupplierLineMessage");
					}
				}
			}

			public int LocationId
			{
				get {return _locationId;}
				set
				{
					if(!_locationId.Equals(value))
					{
						_locationId = value;
						PropertyHasChanged("LocationId");
					}
				}
			}

			public int OverrideLocationId
			{
				get {return _overrideLocationId;}
				set
				{
					if(!_overrideLocationId.Equals(value))
					{
						_overrideLocationId = value;
						PropertyHasChanged("OverrideLocationId");
					}
				}
			}

			public Guid TransferOverrideId
			{
				get {return _transferOverrideId;}
				set
				{
					if(!_transferOverrideId.Equals(value))
					{
						_transferOverrideId = value;
						PropertyHasChanged("TransferOverrideId");
					}
				}
			}

			public int SourceProductDetailId
			{
				get {return _sourceProductDetailId;}
				set
				{
					if(!_sourceProductDetailId.Equals(value))
					{
						_sourceProductDetailId = value;
						PropertyHasChanged("SourceProductDetailId");
					}
				}
			}

			public string SourceDocType
			{
				get {return _sourceDocType;}
				set
				{
					if(value == null) value = string.Empty;
					if(!_sourceDocType.Equals(value))
					{
						_sourceDocType = value;
						PropertyHasChanged("SourceDocType");
					}
				}
			}

			public int SourceDocNumber
			{
				get {return _sourceDocNumber;}
				set
				{
					if(!_sourceDocNumber.Equals(value))
					{
						_sourceDocNumber = value;
						PropertyHasChanged("SourceDocNumber");
					}
				}
			}

			public string OriginatingDocument
			{
				get {return _originatingDocument;}
				set
				{
					if(value == null) value = string.Empty;
					if(!_originatingDocument.Equals(value))
					{
						_originatingDocument = value;
						PropertyHasChanged("OriginatingDocument");
					}
				}
			}

			public Guid CustomerorderId
			{
				get {return _customerorderId;}
				set
				{
					if(!_customerorderId.Equals(value))
					{
						_customerorderId = value;
						PropertyHasChanged("CustomerorderId");
					}
				}
			}

			public int CustomerOrderDocumentNumber
			{
				get {return _customerOrderDocumentNumber;}
				set
				{
					if(!_customerOrderDocumentNumber.Equals(value))
					{
						_customerOrderDocumentNumber = value;
						PropertyHasChanged("CustomerOrderDocumentNumber");
					}
				}
			}

			public string CustomerOrderDocumentType
			{
				get {return _customerOrderDocumentType;}
				set
				{
					if(value == null) value = string.Empty;
					if(!_customerOrderDocumentType.Equals(value))
					{
						_customerOrderDocumentType = value;
						PropertyHasChanged("CustomerOrderDocumentType");
					}
				}
			}

			public Guid TobeorderedId
			{
				get {return _tobeorderedId;}
				set
				{
					if(!_tobeorderedId.Equals(value))
					{
						_tobeorderedId = value;
						PropertyHasChanged("TobeorderedId");
					}
				}
			}

			public string Make
			{
				get {return _make;}
				set
				{
					if(value == null) value = string.Empty;
					if(!_make.Equals(value))
					{
						_make = value;
						PropertyHasChanged("Make");
					}
				}
			}

			public string Model
			{
				get {return _model;}
				set
				{
					if(value == null) value = string.Empty;
					if(!_model.Equals(value))
					{
						_model = value;
						PropertyHasChanged("Model");
					}
				}
			}

			public bool InactiveItem
			{
				get {return _inactiveItem;}
				set
				{
					if(!_inactiveItem.Equals(value))
					{
						_inactiveItem = value;
						PropertyHasChanged("InactiveItem");
					}
				}
			}

			public bool RemovedFromDocument
			{
				get {return _removedFromDocument;}
				set
				{
					if(!_removedFromDocument.Equals(value))
					{
						_removedFromDocument = value;
						PropertyHasChanged("RemovedFromDocument");
					}
				}
			}

			public decimal PreviousQuantityAllocated
			{
				get {return _previousQuantityAllocated;}
				set
				{
					if(!_previousQuantityAllocated.Equals(value))
					{
						_previousQuantityAllocated = value;
						PropertyHasChanged("PreviousQuantityAllocated");
					}
				}
			}

			public string BackOrderContact
			{
				get {return _backOrderContact;}
				set
				{
					if(value == null) value = string.Empty;
					if(!_backOrderContact.Equals(value))
					{
						_backOrderContact = value;
						PropertyHasChanged("BackOrderContact");
					}
				}
			}

			public string BackOrderPhone
			{
				get {return _backOrderPhone;}
				set
				{
					if(value == null) value = string.Empty;
					if(!_backOrderPhone.Equals(value))
					{
						_backOrderPhone = value;
						PropertyHasChanged("BackOrderPhone");
					}
				}
			}

			public string KubotaOrderBinOverride
			{
				get {return _kubotaOrderBinOverride;}
				set
				{
					if(value == null) value = string.Empty;
					if(!_kubotaOrderBinOverride.Equals(value))
					{
						_kubotaOrderBinOverride = value;
						PropertyHasChanged("KubotaOrderBinOverride");
					}
				}
			}

			/// <summary>
			/// The unit cost less the discount, the discount being a fraction of the cost (0.10 is
			/// ten percent).
			/// </summary>
			public decimal DiscountedUnitCost
			{
				// Not rounded: with a unit cost of 20.00 and a discount of 0.15 this gives 20.00 -
				// 3.00 = 17.00; a discount of 0 leaves the cost as it is, and a discount of 1
				// makes it zero.
				get {return _pOLUnitCost - (_pOLUnitCost * _discount);}
			}

			public decimal POLTotal
			{
				// Only the total is rounded: a quantity of 3 at 17.00 gives 51.00, while 1.5 at
				// 0.99 gives 1.485, which Math.Round with its default to-even rule turns into
				// 1.48.
				get {return Math.Round(_pOLQuantity * DiscountedUnitCost, 2);}
			}

			/// <summary>
			/// The descriptions of this line's broken rules, each followed by a newline.
			/// </summary>
			public string BrokenRules
			{
				get
				{
					// Returns an empty string when no rule is broken; the collection comes from
					// the CSLA base class.
					System.Text.StringBuilder rules = new System.Text.StringBuilder();
					foreach(Csla.Validation.BrokenRule rule in BrokenRulesCollection)
						rules.Append((rule.Description + Environment.NewLine));
					return rules.ToString();
				}
			}

			protected override object GetIdValue()
			{
				// This is 0 for every line not yet inserted, so such lines share the same id
				// value.
				return _purchaseOrderLineID;
			}

		#endregion

		#region Factory Methods

			internal static PurchaseOrderLine NewPurchaseOrderLine()
			{
				return new PurchaseOrderLine();
			}

			internal static PurchaseOrderLine GetPurchaseOrderLine(SafeDataReader dr)
			{
				return new PurchaseOrderLine(dr);
			}

			private PurchaseOrderLine()
			{
				// MarkAsChild lets the line be saved only through its parent, so calling Save on
				// it directly fails; no rules run, and every field keeps its declared default.
				MarkAsChild();
			}

			private PurchaseOrderLine(SafeDataReader dr)
			{
				MarkAsChild();
				Fetch(dr);
			}

		#endregion

		#region Data Access

			private void Fetch(SafeDataReader dr)
			{
				// Each column is read by name, so column order in the result set does not matter,
				// but a missing column makes the read throw; SafeDataReader turns nulls into 0,
				// empty strings, false or Guid.Empty.
				_purchaseOrderLineID = dr.GetInt32("PurchaseOrderLineID");
				_purchaseOrderID = dr.GetInt32("PurchaseOrderID");
				_partNumber = dr.GetString("PartNumber");
				_readOnly = dr.GetBoolean("ReadOnly");
				_pOLType = dr.GetString("POLType");
				_pOLItemID = dr.GetInt32("POLItemID");
				_pOLNumberName = dr.GetString("POLNumberName");
				_pOLDescription = dr.GetString("POLDescription");
				_pOLOrderType = dr.GetString("POLOrderType");
				_pOLReferencedAccountID = dr.GetInt32("POLReferencedAccountID");
				_pOLReferencedAccountDescription = dr.GetString("POLReferencedAccountDescription");
				_pOLQuantity = dr.GetDecimal("POLQuantity");
				_pOLQuantityReceived = dr.GetDecimal("POLQuantityReceived");
				_pOLUnitCost = dr.GetDecimal("POLUnitCost");
				_discount = dr.GetDecimal("Discount");
				_pOLStatus = dr.GetString("POLStatus");
				_pOLMemo = dr.GetString("POLMemo");
				_pOLBinCode = dr.GetString("POLBinCode");
				_pOLUnitWeight = dr.GetDecimal("POLUnitWeight");
				_pOLPOSDetailID = dr.GetInt32("POLPOSDetailID");
				_supplierLineID = dr.GetInt32("SupplierLineID");
				_supplierLineMessage = dr.GetString("SupplierLineMessage");
				_locationId = dr.GetInt32("LocationId");
				_overrideLocationId = dr.GetInt32("OverrideLocationId");
				_transferOverrideId = dr.GetGuid("TransferOverrideId");
				_sourceProductDetailId = dr.GetInt32("SourceProductDetailId");
				_sourceDocType = dr.GetString("SourceDocType");
				_sourceDocNumber = dr.GetInt32("SourceDocNumber");
				_originatingDocument = dr.GetString("OriginatingDocument");
				_customerorderId = dr.GetGuid("CustomerorderId");
				_customerOrderDocumentNumber = dr.GetInt32("CustomerOrderDocumentNumber");
				_customerOrderDocumentType = dr.GetString("CustomerOrderDocumentType");
				_tobeorderedId = dr.GetGuid("TobeorderedId");
				_make = dr.GetString("Make");
				_model = dr.GetString("Model");
				_inactiveItem = dr.GetBoolean("InactiveItem");
				_removedFromDocument = dr.GetBoolean("RemovedFromDocument");
				_previousQuantityAllocated = dr.GetDecimal("PreviousQuantityAllocated");
				_backOrderContact = dr.GetString("BackOrderContact");
				_backOrderPhone = dr.GetString("BackOrderPhone");
				_kubotaOrderBinOverride = dr.GetString("KubotaOrderBinOverride");
				// A loaded line is neither new nor dirty, and stays clean until a setter changes a
				// value.
				MarkOld();
			}

			internal void Insert(SqlTransaction tr, PurchaseOrder parent)
			{
				// A line that is not dirty makes no database call.
				if(!IsDirty)
					return;

				// The line takes the order's id, which the order has just been given on its own
				// insert.
				_purchaseOrderID = parent.ID;
				using(SqlCommand cm = tr.Connection.CreateCommand())
				{
					cm.Transaction = tr;
					cm.CommandType = CommandType.StoredProcedure;
					// Zero turns the command timeout off, so the call waits for as long as the
					// procedure runs.
					cm.CommandTimeout = 0;
					cm.CommandText = "AddPurchaseOrderLine";
					// The shared parameters go first and the output id after them; SqlClient binds
					// stored-procedure parameters by name, so this order is not significant.
					AddParameters(cm);
					cm.Parameters.AddWithValue("@NewPurchaseOrderLineID", _purchaseOrderLineID);
					cm.Parameters["@NewPurchaseOrderLineID"].Direction = ParameterDirection.Output;
					cm.ExecuteNonQuery();
					// Replaces the 0 that a new line held; from here on GetIdValue, Update and
					// DeleteSelf all use the stored row's id.
					_purchaseOrderLineID = (int)cm.Parameters["@NewPurchaseOrderLineID"].Value;
				}
				// After the insert the line counts as old and clean, so the next save goes through
				// Update.
				MarkOld();
			}

			internal void Update(SqlTransaction tr, PurchaseOrder parent)
			{
				if(!IsDirty)
					return;

				using(SqlCommand cm = tr.Connection.CreateCommand())
				{
					cm.Transaction = tr;
					cm.CommandType = CommandType.StoredProcedure;
					cm.CommandTimeout = 0;
					cm.CommandText = "UpdatePurchaseOrderLine";
					// Identifies the row; AddParameters then rewrites every other column from the
					// fields, changed or not.
					cm.Parameters.AddWithValue("@PurchaseOrderLineID", _purchaseOrderLineID);
					AddParameters(cm);
					cm.ExecuteNonQuery();
				}
				MarkOld();
			}

			/// <summary>
			/// Builds the parameters that both procedures share: every editable field,
			/// PurchaseOrderID and the computed total, but not PartNumber or ReadOnly. A new column
			/// must be added here, in Fetch and in both procedures so that a loaded line saves it
			/// back.
			/// </summary>
			private void AddParameters(SqlCommand cm)
			{
				cm.Parameters.AddWithValue("@PurchaseOrderID", _purchaseOrderID);
				cm.Parameters.AddWithValue("@POLType", _pOLType);
				cm.Parameters.AddWithValue("@POLItemID", _pOLItemID);
				cm.Parameters.AddWithValue("@POLNumberName", _pOLNumberName);
				cm.Parameters.AddWithValue("@POLDescription", _pOLDescription);
				cm.Parameters.AddWithValue("@POLOrderType", _pOLOrderType);
				cm.Parameters.AddWithValue("@POLReferencedAccountID", _pOLReferencedAccountID);
				cm.Parameters.AddWithValue("@POLReferencedAccountDescription", _pOLReferencedAccountDescription);
				cm.Parameters.AddWithValue("@POLQuantity", _pOLQuantity);
				cm.Parameters.AddWithValue("@POLQuantityReceived", _pOLQuantityReceived);
				cm.Parameters.AddWithValue("@POLUnitCost", _pOLUnitCost);
				cm.Parameters.AddWithValue("@Discount", _discount);
				cm.Parameters.AddWithValue("@POLStatus", _pOLStatus);
				cm.Parameters.AddWithValue("@POLMemo", _pOLMemo);
				cm.Parameters.AddWithValue("@POLBinCode", _pOLBinCode);
				cm.Parameters.AddWithValue("@POLUnitWeight", _pOLUnitWeight);
				cm.Parameters.AddWithValue("@POLPOSDetailID", _pOLPOSDetailID);
				cm.Parameters.AddWithValue("@SupplierLineID", _supplierLineID);
				cm.Parameters.AddWithValue("@SupplierLineMessage", _supplierLineMessage);
				cm.Parameters.AddWithValue("@LocationId", _locationId);
				cm.Parameters.AddWithValue("@OverrideLocationId", _overrideLocationId);
				cm.Parameters.AddWithValue("@TransferOverrideId", _transferOverrideId);
				cm.Parameters.AddWithValue("@SourceProductDetailId", _sourceProductDetailId);
				cm.Parameters.AddWithValue("@SourceDocType", _sourceDocType);
				cm.Parameters.AddWithValue("@SourceDocNumber", _sourceDocNumber);
				cm.Parameters.AddWithValue("@OriginatingDocument", _originatingDocument);
				cm.Parameters.AddWithValue("@CustomerorderId", _customerorderId);
				cm.Parameters.AddWithValue("@CustomerOrderDocumentNumber", _customerOrderDocumentNumber);
				cm.Parameters.AddWithValue("@CustomerOrderDocumentType", _customerOrderDocumentType);
				cm.Parameters.AddWithValue("@TobeorderedId", _tobeorderedId);
				cm.Parameters.AddWithValue("@Make", _make);
				cm.Parameters.AddWithValue("@Model", _model);
				cm.Parameters.AddWithValue("@InactiveItem", _inactiveItem);
				cm.Parameters.AddWithValue("@RemovedFromDocument", _removedFromDocument);
				cm.Parameters.AddWithValue("@PreviousQuantityAllocated", _previousQuantityAllocated);
				cm.Parameters.AddWithValue("@BackOrderContact", _backOrderContact);
				cm.Parameters.AddWithValue("@BackOrderPhone", _backOrderPhone);
				cm.Parameters.AddWithValue("@KubotaOrderBinOverride", _kubotaOrderBinOverride);
				// Computed at this moment from quantity, unit cost and discount, so the stored
				// total matches the values sent with it.
				cm.Parameters.AddWithValue("@POLTotal", POLTotal);
			}

			internal void DeleteSelf(SqlTransaction tr)
			{
				// A line that was never inserted has no row to delete.
				if(IsNew)
					return;

				using(SqlCommand cm = tr.Connection.CreateCommand())
				{
					cm.Transaction = tr;
					cm.CommandType = CommandType.StoredProcedure;
					cm.CommandTimeout = 0;
					cm.CommandText = "DeletePurchaseOrderLine";
					cm.Parameters.AddWithValue("@PurchaseOrderLineID", _purchaseOrderLineID);
					cm.ExecuteNonQuery();
				}
				// With its row gone, the line is marked new; it keeps its old id in the field
				// until an Insert replaces it.
				MarkNew();
			}

		#endregion
	}
}
