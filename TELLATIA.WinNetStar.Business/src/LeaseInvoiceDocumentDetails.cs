/*
 * Holds the line items of a lease invoice document as a CSLA child list. Factory methods create
 * the list empty or fill it with one item per row of a data reader. Update runs pending deletions
 * first, then inserts new items and updates existing ones, passing each the caller's SQL
 * transaction and the parent document. List-change events are switched off while loading and
 * saving.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using System.Data.Common;

namespace TELLATIA.WinNetStar.Business
{
[Serializable()]
public class LeaseInvoiceDocumentDetails : BusinessListBase<LeaseInvoiceDocumentDetails, LeaseInvoiceDocumentDetail>
{
        private LeaseMaster.Del _listChanged;

        public LeaseInvoiceDocumentDetail GetByKey(Guid key)
        {
            foreach (LeaseInvoiceDocumentDetail c in this)
            {
                
            }
            return null;
        }

        public void HookupList(LeaseMaster.Del listchanged)
        {
            _listChanged = listchanged;
            // Each call adds one more ListChanged subscription, while the field keeps only the
            // latest delegate.
            this.ListChanged += _listChanged.Invoke;
            foreach (LeaseInvoiceDocumentDetail g in this)
            {
                
            }

        }

        protected override object AddNewCore()
        {
            // The item is appended before it is returned, so binding code that adds a row receives
            // an item that is already in the list.
            LeaseInvoiceDocumentDetail item = LeaseInvoiceDocumentDetail.NewLeaseInvoiceDocumentDetail();
            this.Add(item);
            return item;
        }


internal static LeaseInvoiceDocumentDetails NewLeaseInvoiceDocumentDetails()
{
return new LeaseInvoiceDocumentDetails();
}

internal static LeaseInvoiceDocumentDetails GetLeaseInvoiceDocumentDetails(SafeDataReader dr)
{
return new LeaseInvoiceDocumentDetails(dr);
}

private LeaseInvoiceDocumentDetails()
{
  // Prevent direct creation
  
MarkAsChild();
}

private LeaseInvoiceDocumentDetails(SafeDataReader dr)
{
  // Prevent direct creation
MarkAsChild();

  Fetch(dr);
}

/// <summary>
/// This is a linear search that returns the first item with a matching ID, or null if there is
/// none.
/// </summary>
public LeaseInvoiceDocumentDetail FindById(System.Int32 id)
{
foreach(LeaseInvoiceDocumentDetail item in this)
{if (item.LeaseinvoicedocumentdetailId == id)
{
return item;
}
}
return null;
}
private void LoadChildren(SafeDataReader dr)
{
dr.NextResult();
while (dr.Read())
{
FindById(dr.GetInt32("LeaseInvoiceDocumentDetail_ID")).LoadChildNote(dr);
}
}


private void Fetch(SafeDataReader dr)
{
RaiseListChangedEvents = false;
while (dr.Read())
{this.Add(LeaseInvoiceDocumentDetail.GetLeaseInvoiceDocumentDetail(dr));
}
RaiseListChangedEvents = true;
}

internal void Update(SqlTransaction tr,LeaseInvoiceDocument parent)
{
RaiseListChangedEvents = false;
foreach (LeaseInvoiceDocumentDetail item in DeletedList)
{
item.DeleteSelf(tr);
}
// Clearing the list after the deletes keeps a later save from deleting the same items again.
DeletedList.Clear();

foreach (LeaseInvoiceDocumentDetail item in this)
{if (item.IsNew)
{
item.Insert(tr,parent);
}
else
{
item.Update(tr,parent);
}
}
RaiseListChangedEvents = true;
}

}
}
