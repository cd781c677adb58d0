/*
 * Wraps a Document record and a PurchaseOrder in one CSLA business object, so both are loaded,
 * validated and saved as a unit. Fetching reads the document first and then the purchase order by
 * that document's ID, inside one transaction. Saving inserts or updates the document first, stamps
 * its ID onto the purchase order, writes the purchase order, and then refreshes quantities on
 * order. Around each fetch and save, item lines register their product detail IDs and unit costs
 * on the document's product update list, and Save decides which of those updates are marked dirty.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using System.Text;
using TELLATIA.WinNetStar.Business;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// Serializable so the CSLA data portal can carry the object, and its children, between client
	/// and server.
	/// </summary>
	[Serializable]
  public class PODocument : BusinessBase<PODocument>, IMasterDocument
  {
		/// <summary>
		/// Both children start as new instances, so a freshly created PODocument always has them;
		/// DataPortal_Fetch replaces them with loaded ones.
		/// </summary>
		PurchaseOrder _purchaseorder = PurchaseOrder.NewPurchaseOrder();
    Document _document = Document.NewDocument();
    private bool _isTemplate = false;
    private bool _readOnly = false;

    #region Template Methods

    /// <summary>
    /// Adds one search entry per "Item" line with a nonzero item ID, in line order. Two lines with
    /// the same item give two entries, and a PO with no item lines gives an empty list.
    /// </summary>
    public ProductListSearch GetProductSearchList()
    {
        ProductListSearch productListSearch = ProductListSearch.NewProductListSearch();
  

        foreach (PurchaseOrderLine pol in this.PurchaseOrder.PurchaseOrderLines)
        {
            if (pol.POLType == "Item" && pol.POLItemID != 0)
            {
                ProductListSearchItem item = productListSearch.AddNew();
                item.ProductdetailId = pol.POLItemID;
            }
        }

        return productListSearch;

    }

   
    //THIS METHOD WILL ONLY BE USED IF DOCUMENTS ARE SAVED WITH THEIR NEW LOCATIONIDS 
    //INSTEAD OF FOLLOWING THE N AND R LOGIC
    public int LocationID //Added to overcome csla limitations of not allowing protected property access to read in the generic template
    {
        // Reads and writes straight through to the wrapped document, so
        // RecalculateTransferOverrides sees the new value as soon as it is set.
        get { return _document.LocationId; }
        set { _document.LocationId = value; }

    }

    public bool IsTemplate
    {
        get { return _isTemplate; }
        set { _isTemplate = value; }
    }

    public int DocumentID //Added to overcome csla limitations of not allowing protected property access to read in the generic template
    {
        get { return _document.ID; }
    }

    /// <summary>
    /// Always false for purchase orders, whatever the line totals are.
    /// </summary>
    public bool OutOfBalance //Added to overcome csla limitations of not allowing protected property access to read in the generic template
    {
        get { return false; }
    }

    /// <summary>
    /// Sums POLTotal over every line, so an order with no lines has a balance of 0. For example,
    /// lines of 10.50 and 4.25 give 14.75.
    /// </summary>
    public decimal POBalance
    {
        get
        {
            decimal poBalance;
            poBalance = 0M;
            foreach (PurchaseOrderLine poline in _purchaseorder.PurchaseOrderLines)
            {
                poBalance += poline.POLTotal;
            }
            return poBalance;
        }
    }

		/// <summary>
		/// Call this after LocationID has been changed, passing the previous location. Lines still
		/// at the old location move to the document's current location, get a fresh override GUID,
		/// and record their item as the source product. For example, with old 3 and new 5, a line
		/// at 3 moves to 5 with a new GUID.
		/// </summary>
		public void RecalculateTransferOverrides(int oldlocationid)
		{
			foreach (var purchaseOrderLine in this.PurchaseOrder.PurchaseOrderLines)
			{
				if (purchaseOrderLine.LocationId == oldlocationid)
				{
					//update line location id
					//create new transferoverrideid
					//log the source productdetailid
					purchaseOrderLine.LocationId = this.LocationID;
					purchaseOrderLine.TransferOverrideId = Guid.NewGuid();
					purchaseOrderLine.SourceProductDetailId = purchaseOrderLine.POLItemID;
				}
				else
				{
					// A line elsewhere loses its override once its OverrideLocationId equals its
					// own LocationId. For example, a line at 5 with override location 5 gets
					// Guid.Empty.
					if (purchaseOrderLine.TransferOverrideId != Guid.Empty && purchaseOrderLine.OverrideLocationId == purchaseOrderLine.LocationId)
					{
						purchaseOrderLine.TransferOverrideId = Guid.Empty;
					}
				}
			}
		}
    #endregion

    #region Session Irrelevant Ref Id

    /// <summary>
    /// Both reset methods clear the single static SessionRefID, which is shared by every PODocument
    /// in the process, not just this instance.
    /// </summary>
    public void ResetSessionRefID()
    {
        SessionRefID = 0;
    }

    public static void StaticResetSessionRefID()
    {
        SessionRefID = 0;
    }

    #endregion

    #region Business Properties and Methods

    /// <summary>
    /// The getter does not read the setter's state. It is true when the document has associations
    /// or the purchase order itself is read-only.
    /// </summary>
    public bool ReadOnly
    {
        get { return _document.HasAssociations || _purchaseorder.ReadOnly; }
        set
        {
            // Nothing happens when the value matches _readOnly or the PO is approved. Setting
            // false is otherwise ignored; setting true voids and locks the document and raises a
            // change notification.
            if (_readOnly.Equals(value) == false && _purchaseorder.POApproved == false)
            {
                if (value == true)
                {
                    _document.IsVoided = true;
                    _document.ReadOnly = true;
                    PropertyHasChanged("ReadOnly");
                }
            }
        }

    }

    /// <summary>
    /// Marks Id as the primary key, and not an identity column, for data-binding tools. The value
    /// is the wrapped document's ID.
    /// </summary>
    [System.ComponentModel.DataObjectField(true, false)]
    public int Id
    {
        get
        {
            CanReadProperty("Id", true);
            return _document.ID;

        }
    }

    public string BrokenRules
    {
        get
        {
            // Lists this object's own rule descriptions one per line, then appends the document's
            // and the purchase order's broken-rule texts as they are.
            StringBuilder s = new StringBuilder();
            foreach (Csla.Validation.BrokenRule b in BrokenRulesCollection)
                s.Append(b.Description + Environment.NewLine);
      s.Append(_document.BrokenRules);
      s.Append(_purchaseorder.BrokenRules);
      return s.ToString();
    }
  }

  public Document Document
  {
    get
    {
      CanReadProperty("Document", true);
      return _document;
    }
  }

  public PurchaseOrder PurchaseOrder
  {
    get
    {
      CanReadProperty("PurchaseOrder", true);
      return _purchaseorder;
    }
  }

  public override bool IsValid
  {
    get
    {
      // The whole object is valid only when this wrapper and both children pass their rules, so a
      // child's broken rule blocks CSLA's save.
      return base.IsValid && _purchaseorder.IsValid && _document.IsValid;
    }
  }

  public override bool IsDirty
  {
    get
    {
      // A change in either child makes the whole object dirty, so editing only a line still lets
      // Save run.
      return base.IsDirty || _purchaseorder.IsDirty || _document.IsDirty;
    }
  }

        protected override object GetIdValue()
        {
            // CSLA uses this as the object's identity, taken from the document rather than the
            // purchase order.
            return _document.ID;
        }

        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
        }

        /// <summary>
        /// Common rules are added before custom ones. Both lists are empty here, so only the
        /// children's rules apply.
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

        #region Factory Methods

        /// <summary>
        /// All four permission checks return true, so the SecurityExceptions in the factories and
        /// in Save cannot be raised as written.
        /// </summary>
        public static bool CanGetObject()
        {
            return true;
        }

        public static bool CanAddObject()
        {
            return true;
        }

        public static bool CanEditObject()
        {
            return true;
        }

        public static bool CanDeleteObject()
        {
            return true;
        }

        /// <summary>
        /// Static, so there is one value for all PODocument instances in the process.
        /// </summary>
        private static int SessionRefID;


        /// <summary>
        /// Private so instances come only from the factory methods and the data portal.
        /// </summary>
        private PODocument()
        { /* require use of factory methods */ }

        public static PODocument NewPODocument()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a MasterDocument");
      // Zero criteria reach the RunLocal, empty DataPortal_Create, so the result keeps the new
      // Document and PurchaseOrder from the field initializers.
      PODocument po = DataPortal.Create<PODocument>(new Criteria(0, 0, 0, 0));
      po.ResetSessionRefID();
      return po;
    }

    /// <summary>
    /// Builds a new, unsaved PO from an existing one. It copies the document type, location and
    /// balance, the header, ship-to, supplier and approval fields, and each line's descriptive,
    /// quantity, cost and item values. Line location, transfer override and source product are not
    /// copied, so the new lines hold their defaults.
    /// </summary>
    public static PODocument NewPODocument(PODocument basePO)
    {
      if (!CanAddObject())
        throw new System.Security.SecurityException("User not authorized to add a MasterDocument");
      PODocument po = DataPortal.Create<PODocument>(new Criteria(0, 0, 0, 0));

      po.Document.TypeID = basePO.Document.TypeID;
      po.Document.LocationId = basePO.Document.LocationId;
      po.Document.Balance = basePO.Document.Balance;
      po.PurchaseOrder.POMemo = basePO.PurchaseOrder.POMemo;
      po.PurchaseOrder.LastModifiedBy = basePO.PurchaseOrder.LastModifiedBy;
      po.PurchaseOrder.LastModifiedDateString = basePO.PurchaseOrder.LastModifiedDateString;
      po.PurchaseOrder.POExpectedDeliveryDateString = basePO.PurchaseOrder.POExpectedDeliveryDateString;
      po.PurchaseOrder.POShippingMethodType = basePO.PurchaseOrder.POShippingMethodType;
      po.PurchaseOrder.POShipToAddress1 = basePO.PurchaseOrder.POShipToAddress1;
      po.PurchaseOrder.POShipToAddress2 = basePO.PurchaseOrder.POShipToAddress2;
      po.PurchaseOrder.POShipToCity = basePO.PurchaseOrder.POShipToCity;
      po.PurchaseOrder.POShipToName = basePO.PurchaseOrder.POShipToName;
      po.PurchaseOrder.POShipToPostalCode = basePO.PurchaseOrder.POShipToPostalCode;
      po.PurchaseOrder.POShipToState = basePO.PurchaseOrder.POShipToState;
      po.PurchaseOrder.POSupplierAddress1 = basePO.PurchaseOrder.POSupplierAddress1;
      po.PurchaseOrder.POSupplierAddress2 = basePO.PurchaseOrder.POSupplierAddress2;
      po.PurchaseOrder.POSupplierCity = basePO.PurchaseOrder.POSupplierCity;
      po.PurchaseOrder.POSupplierMessage = basePO.PurchaseOrder.POSupplierMessage;
      po.PurchaseOrder.POSupplierName = basePO.PurchaseOrder.POSupplierName;
      po.PurchaseOrder.POSupplierPostalCode = basePO.PurchaseOrder.POSupplierPostalCode;
      po.PurchaseOrder.POSupplierState = basePO.PurchaseOrder.POSupplierState;
      po.PurchaseOrder.POApprovalDateString = basePO.PurchaseOrder.POApprovalDateString;
      po.PurchaseOrder.POApprovedBy = basePO.PurchaseOrder.POApprovedBy;
      po.PurchaseOrder.POApproved = basePO.PurchaseOrder.POApproved;
      po.PurchaseOrder.POSupplierPhone = basePO.PurchaseOrder.POSupplierPhone;
      po.PurchaseOrder.POSupplierFax = basePO.PurchaseOrder.POSupplierFax;


      foreach (PurchaseOrderLine poline in basePO.PurchaseOrder.PurchaseOrderLines)
      {
        PurchaseOrderLine newPoLine = po.PurchaseOrder.PurchaseOrderLines.AddNew();
        newPoLine.POLDescription = poline.POLDescription;
        newPoLine.POLNumberName = poline.POLNumberName;
        newPoLine.POLOrderType = poline.POLOrderType;
        newPoLine.POLQuantity = poline.POLQuantity;
        // The received quantity starts at zero, since nothing has been received on the new order.
        newPoLine.POLQuantityReceived = 0;
        newPoLine.POLReferencedAccountDescription = poline.POLReferencedAccountDescription;
        newPoLine.POLReferencedAccountID = poline.POLReferencedAccountID;
        newPoLine.POLStatus = poline.POLStatus;
        newPoLine.POLType = poline.POLType;
        newPoLine.POLUnitCost = poline.POLUnitCost;
        newPoLine.Discount = poline.Discount;
        newPoLine.POLItemID = poline.POLItemID;
      }
      return po;
    }

    /// <summary>
    /// After loading, every "Item" line registers its item and unit cost on the document, plus its
    /// source product when one is recorded. This list is what Save later inspects to decide which
    /// product updates to flag.
    /// </summary>
    public static PODocument GetPODocument(int id)
    {
        if (!CanGetObject())
            throw new System.Security.SecurityException("User not authorized to view a PODocument");
        PODocument po = DataPortal.Fetch<PODocument>(new Criteria(id,0,0,0));

        foreach (var pol in po._purchaseorder.PurchaseOrderLines)
        {
            if (pol.POLType == "Item")
            {
                po.Document.AddProductForUpdate(pol.POLItemID, pol.POLUnitCost);

                if (pol.SourceProductDetailId != 0)
                {
                    po.Document.AddProductForUpdate(pol.SourceProductDetailId, pol.POLUnitCost);
                }               
            }
        }
        return po;
    }

    /// <summary>
    /// Save marks the document as changed when anything is dirty, then registers products again so
    /// lines added since the fetch are included.
    /// </summary>
    public override PODocument Save()
    {
      if (this.IsDirty)
      {
        this._document.DocumentHasChanged();
      }
      int supplierLineId = 1;
      foreach (PurchaseOrderLine pol in this._purchaseorder.PurchaseOrderLines)
      {
        if (pol.POLType == "Item")
        {
          this.Document.AddProductForUpdate(pol.POLItemID, pol.POLUnitCost);

          if (pol.SourceProductDetailId != 0)
          {
            this.Document.AddProductForUpdate(pol.SourceProductDetailId, pol.POLUnitCost);
          }
        }

        // SupplierLineID is renumbered from 1 on every save, in list order, and covers all line
        // types. For example, three lines get 1, 2 and 3 even if one was deleted before.
        pol.SupplierLineID = supplierLineId;
        supplierLineId++;
      }
      // A product update is flagged dirty when the PO is approved, or when a matching line is new
      // with a nonzero quantity, or when a matching line is existing and dirty. It is also flagged
      // when no line references it, as with source products or removed lines. Otherwise it stays
      // as it was.
      foreach (Document.ProductUpdateItem productUpdateItem in this._document._productUpdates)
      {
        bool isPresentInPurchaseOrder = false;
        foreach (PurchaseOrderLine pol in this.PurchaseOrder.PurchaseOrderLines)
        {
          if (pol.POLItemID == productUpdateItem.ProductDetailID)
            isPresentInPurchaseOrder = true;

          // Add check for whether the PO is approved.
          if (this.PurchaseOrder.POApproved)
          {
            productUpdateItem.IsDirty = true;
            break;
          }
          if (pol.POLItemID == productUpdateItem.ProductDetailID && pol.IsNew && pol.POLQuantity != 0)
          {
            productUpdateItem.IsDirty = true;
            break;
          }
          else if (pol.POLItemID == productUpdateItem.ProductDetailID && pol.IsDirty && !pol.IsNew)
          {
            productUpdateItem.IsDirty = true;
            break;
          }
        }
        if (!isPresentInPurchaseOrder)
        {
          productUpdateItem.IsDirty = true;
        }
      }
      // The posted date is synchronised with the document date before every save.
      this._document.PostedDate = this._document.Date;
      // The checks run in order delete, add, edit, so a new object is checked only against
      // CanAddObject.
      if (IsDeleted && !CanDeleteObject())
        throw new System.Security.SecurityException("User not authorized to remove a PODocument");
      else if (IsNew && !CanAddObject())
        throw new System.Security.SecurityException("User not authorized to add a PODocument");
      else if (!CanEditObject())
        throw new System.Security.SecurityException("User not authorized to update a PODocument");

      // base.Save goes through the data portal, which runs DataPortal_Insert or DataPortal_Update
      // and returns the saved object. The loop below works on that returned object, not on this
      // one.
      var returnValue = base.Save();

      //when adding new items to the product table, add them to list
      foreach (PurchaseOrderLine pol in returnValue._purchaseorder.PurchaseOrderLines)
      {
        if (pol.POLType == "Item")
        {
          returnValue.Document.AddProductForUpdate(pol.POLItemID, pol.POLUnitCost);

          if (pol.SourceProductDetailId != 0)
          {
            returnValue.Document.AddProductForUpdate(pol.SourceProductDetailId, pol.POLUnitCost);
          }
        }
      }

      return returnValue;
    }

    /// <summary>
    /// RunLocal keeps creation on the client with no database call. The empty body leaves the
    /// initialised children in place.
    /// </summary>
    [RunLocal]
    private void DataPortal_Create(Criteria criteria)
    {
    }


    /// <summary>
    /// Both reads share one transaction. Any failure rolls back and rethrows, and the connection is
    /// disposed either way.
    /// </summary>
    private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    this.ExecuteFetch(tr, criteria);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    throw;
                }
            }
        }

        private void ExecuteFetch(SqlTransaction tr, Criteria criteria)
        {
            // The document is loaded first because its ID is the key the purchase order is looked
            // up by.
            this.FetchDocument(tr, criteria);
            if ((this._document == null))
            {
                return;
            }
            // Overwrites the caller's Id with the loaded document's ID. If GetDocument returned no
            // row, this is the ID of the document kept from before the fetch.
            criteria.Id = this._document.ID;
            this.FetchPurchaseOrder(tr, criteria);
        }

        private void FetchDocument(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // A timeout of 0 makes ADO.NET wait without limit for the stored procedure.
                cm.CommandTimeout = 0;

                // Only command number 0 is handled, which reads a single document by its ID; every
                // factory passes 0.
                switch (criteria.CommandNumber)
                {
                    case 0:
                        cm.CommandText = "GetDocument";
                        cm.Parameters.AddWithValue("@DocumentID", criteria.Id);
                        break;
                }

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Only the first row is used. With no row, _document keeps its previous value
                    // rather than becoming null.
                    if (dr.Read())
                    {
                        _document = Document.GetDocument(dr);
                    }
                }
            }
        }

        private void FetchPurchaseOrder(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                // Reads the purchase order linked to the document. With no row, _purchaseorder
                // keeps the instance it had before the fetch.
                cm.CommandText = "GetPurchaseOrderByDoc";
                cm.Parameters.AddWithValue("@DocumentID", criteria.Id);
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {

                    if (dr.Read())
                    {
                        _purchaseorder = PurchaseOrder.GetPurchaseOrder(dr, true);
                    }
                }
            }
        }
        /// <summary>
        /// Insert and update share the same steps. The children are written in one transaction;
        /// UpdateQuantityOnOrderBulk runs after the commit and after the connection is closed, so a
        /// failure there does not undo the saved rows.
        /// </summary>
        protected override void DataPortal_Insert()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    this.UpdateChildren(tr);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    throw;
                }
            }
            this._document.UpdateQuantityOnOrderBulk();
        }

        protected override void DataPortal_Update()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    this.UpdateChildren(tr);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    throw;
                }
            }
            this._document.UpdateQuantityOnOrderBulk();
        }

        /// <summary>
        /// The document must be written first: the purchase order needs its ID, which for a new
        /// document exists only after the insert. Both children receive the same transaction and
        /// this object.
        /// </summary>
        private void UpdateChildren(SqlTransaction tr)
        {

            if (_document.IsNew)
                _document.Insert(tr, this);
            else
                _document.Update(tr, this);


            // This copies the document ID onto the purchase order on every save, not only the
            // first one.
            _purchaseorder.DocumentID = _document.ID;

            if (_purchaseorder.IsNew)
                _purchaseorder.Insert(tr, this);
            else
                _purchaseorder.Update(tr, this);
        }

        private void DataPortal_Delete(Criteria criteria)
        {
        }

		#endregion
  #region Command Objects

  #region Criteria

  /// <summary>
  /// Serializable so the criteria can travel through the data portal. ExecuteFetch changes Id after
  /// the document is loaded, and the factories pass zero for DocType, CompanyId and CommandNumber.
  /// </summary>
  [Serializable()]
  private class Criteria
  {
    public int Id;
    public int DocType;
    public int CompanyId;
    public int CommandNumber;
    public Criteria(int id, int doctype, int companyid, int commandnumber)
    {
		Id = id; 
		DocType = doctype;
		CompanyId = companyid;
    CommandNumber = commandnumber;
    }
  }

  #endregion

  #endregion
  }
}
