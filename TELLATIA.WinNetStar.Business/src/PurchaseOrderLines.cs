/*
 * Holds a purchase order's line items as a child list. The parent creates it empty or fills it
 * from a data reader, and later passes a transaction to Update, which deletes removed lines first,
 * then inserts new lines and updates existing ones. List-changed notifications are switched off
 * during both bulk loading and saving.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class PurchaseOrderLines : BusinessListBase<PurchaseOrderLines, PurchaseOrderLine>
  {
    /*  Parent ->  PurchaseOrderLines(Child) -> PurchaseOrderLine(Child) */
    #region Business Methods

    public bool ReadOnly
    {
      // Returns true as soon as any line is read-only; an empty list gives false.
      get
      {

        foreach (PurchaseOrderLine line in this)
          if (line.ReadOnly)
            return true;

        return false;

      }
    }

    /// <summary>
    /// ItemRecordCount
    /// </summary>
    public int ItemRecordCount()
    {
      // Counts only lines whose type is exactly "Item" and whose status is exactly "Open", using
      // case-sensitive string equality.
      int recordCount = 0;

      foreach (PurchaseOrderLine line in this)
        if (line.POLType == "Item" && line.POLStatus == "Open")
          recordCount++;

      return recordCount;
    }

    public PurchaseOrderLine FindByPurchaseOrderLineID(int iPurchaseOrderLineID)
    {

      // Each finder scans the list in order and returns the first matching line, or null when
      // nothing matches.
      foreach (PurchaseOrderLine onePurchaseOrderLine in this)
        if (onePurchaseOrderLine.PurchaseOrderLineID == iPurchaseOrderLineID)
          return onePurchaseOrderLine;

      return null;
    }

    public PurchaseOrderLine FindBySupplierLineID(int iSupplierLineID)
    {

      foreach (PurchaseOrderLine onePurchaseOrderLine in this)
        if (onePurchaseOrderLine.SupplierLineID == iSupplierLineID)
          return onePurchaseOrderLine;

      return null;
    }

    public PurchaseOrderLine FindByPartNumber(string partNumber)
    {

      foreach (PurchaseOrderLine onePurchaseOrderLine in this)
        if (onePurchaseOrderLine.PartNumber == partNumber)
          return onePurchaseOrderLine;

      return null;
    }
    #endregion

    #region  Add

    /// <summary>
    /// Runs when a bound control asks for a new row; the fresh line is appended before it is
    /// returned.
    /// </summary>
    protected override object AddNewCore()
    {
      PurchaseOrderLine item = PurchaseOrderLine.NewPurchaseOrderLine();
      Add(item);
      return item;

    }

    #endregion

    #region Factory Methods

    internal static PurchaseOrderLines NewPurchaseOrderLines()
    {
      return new PurchaseOrderLines();
    }

    internal static PurchaseOrderLines GetPurchaseOrderLines(SafeDataReader dr)
    {
      return new PurchaseOrderLines(dr);
    }

    private PurchaseOrderLines()
    {
      // Prevent direct creation
      MarkAsChild();
    }

    private PurchaseOrderLines(SafeDataReader dr)
    {
      // Marking the list as a child means it is saved through its parent rather than on its own.
      MarkAsChild();
      Fetch(dr);
    }

    private void Fetch(SafeDataReader dr)
    {
      RaiseListChangedEvents = false;

      // Each row of the reader becomes one line, until Read returns false.
      while (dr.Read())
        Add(PurchaseOrderLine.GetPurchaseOrderLine(dr));

      RaiseListChangedEvents = true;
    }

    internal void Update(SqlTransaction tr, PurchaseOrder parent)
    {
      RaiseListChangedEvents = false;

      // Update(delete) child objects
      foreach (PurchaseOrderLine item in DeletedList)
        item.DeleteSelf(tr);

      // Empty Delete Pile
      DeletedList.Clear();

      // Update (add/edit) child objects
      foreach (PurchaseOrderLine item in this)
        if (item.IsNew)
          item.Insert(tr, parent);
        else
          item.Update(tr, parent);

      RaiseListChangedEvents = true;
    }

    #endregion
  }
}
