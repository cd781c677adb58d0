/*
 * Holds the line items of a wholegood point-of-sale document as a CSLA child list that is loaded
 * and saved through its parent document. Fetch reads one line per row from the parent's reader,
 * then reads five more result sets in a fixed order. Those sets attach detail, note, pricing, core
 * and worksheet data to the lines they name by id. The lookups scan the list in order and return
 * the first match or null. When saving, the parent calls Update inside its own transaction:
 * removed lines are deleted before the remaining lines are inserted or updated.
 */
using System;
using Csla.Data;
using System.Data.SqlClient;
using System.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class WholegoodPOSDocumentDetails : Csla.BusinessListBase<WholegoodPOSDocumentDetails, WholegoodPOSDocumentDetail>
    {

     #region Business Methods

      /// <summary>
      /// Scans the list in order and returns the first line whose detail id equals id, or null when
      /// none matches.
      /// </summary>
      public WholegoodPOSDocumentDetail GetDetail(int id)
      {
         using (var enumerator = GetEnumerator())
         {
            while (enumerator.MoveNext())
            {
               WholegoodPOSDocumentDetail documentDetail = enumerator.Current;
               if (id == documentDetail.PosdocumentdetailId)
               { return documentDetail; }
            }
         }
         return null;
      }

      /// <summary>
      /// A line is returned only when both the link id and the line type match; otherwise the
      /// result is null.
      /// </summary>
      public WholegoodPOSDocumentDetail GetDetail(Guid linkid, WholegoodPOSMaster.eLineType linetype)
      {
         using (var enumerator = GetEnumerator())
         {
            while (enumerator.MoveNext())
            {
               WholegoodPOSDocumentDetail documentDetail = enumerator.Current;
               if (linkid == documentDetail.LinkID && linetype == documentDetail.LineType)
               { return documentDetail; }
            }
         }
         return null;
      }

      /// <summary>
      /// True only when every line is voidable, so an empty list counts as voidable.
      /// </summary>
      public bool Voidable
      {
         get
         {
            foreach (var documentDetail in this)
            {
               if (!documentDetail.Voidable)
                  return false;
            }
            return true;
         }
      }



      /// <summary>
      /// Always false, so the list never reports itself read-only.
      /// </summary>
      public bool ReadOnly
      {
         get
         {
            return false;
         }
      }

      /// <summary>
      /// Supplies new rows for data-bound add-new. The line comes from the child factory and is
      /// added to the list before it is returned.
      /// </summary>
      protected override object AddNewCore()
      {
         var item = WholegoodPOSDocumentDetail.NewWholegoodPOSDocumentDetail();
         Add(item);
         return item;
      }

      #endregion

      #region Factory Methods

      internal static WholegoodPOSDocumentDetails NewWholegoodPOSDocumentDetails()
      {
         return new WholegoodPOSDocumentDetails();
      }

      internal static WholegoodPOSDocumentDetails GetWholegoodPOSDocumentDetails(SafeDataReader dr)
      {
         return new WholegoodPOSDocumentDetails(dr);
      }

      #endregion

      #region Constructor

      private WholegoodPOSDocumentDetails()
      {
         /* require use of factory method */
         MarkAsChild();
      }

      private WholegoodPOSDocumentDetails(SafeDataReader dr)
      {
         // The list is marked as a child of its document before any line is loaded into it.
         MarkAsChild();
         Fetch(dr);
      }

      #endregion

      #region Data Access

      /// <summary>
      /// Returns null when no line has the id. LoadChildren uses the result directly, so every
      /// child row must name a line already read.
      /// </summary>
      private WholegoodPOSDocumentDetail FindById(int id)
      {
         foreach (var line in this)
            if (line.PosdocumentdetailId == id)
               return line;

         return null;
      }

      private void LoadChildren(SafeDataReader dr)
      {
         // Each NextResult moves to the next result set, so this order must match the reader's:
         // detail children, notes, pricing, core, then worksheet rows. Note and pricing rows find
         // their line by Parent_ID; the others use their own detail id columns.
         dr.NextResult();
         while (dr.Read())
            this.FindById(dr.GetInt32("DocumentDetail_ID")).LoadChild(dr);

         dr.NextResult();
         while (dr.Read())
            this.FindById(dr.GetInt32("Parent_ID")).LoadNoteChild(dr);

         dr.NextResult();
         while (dr.Read())
            this.FindById(dr.GetInt32("Parent_ID")).LoadPricingChild(dr);

         dr.NextResult();
         while (dr.Read())
            this.FindById(dr.GetInt32("DocumentDetail_ID")).LoadCoreChild(dr);

         dr.NextResult();
          while (dr.Read())
             this.FindById(dr.GetInt32("POSDocumentDetail_ID")).LoadWorksheetChild(dr);

        }

      // called to load data from the database
      private void Fetch(SafeDataReader dr)
      {
         // List-changed events are held back while lines and their children load, and are restored
         // at the end.
         this.RaiseListChangedEvents = false;
         // load document details from dr
         while (dr.Read())
         {
            // The first result set gives one line per row. LoadChildren then reads the following
            // sets from the same reader.
            Add(WholegoodPOSDocumentDetail.GetWholegoodPOSDocumentDetail(dr));
         }

         // call LoadChildren to load the child items of each line
         LoadChildren(dr);

         // update notebook, pricing & worksheet items to allow add/new + editable
         using (var enumerator = GetEnumerator())
         {
            while (enumerator.MoveNext())
            {
               WholegoodPOSDocumentDetail documentDetailItem = enumerator.Current;
               // Once loading is done, each line's notebook, pricing and worksheet lists are
               // opened for adding and editing.
               documentDetailItem.Notebook.AllowNew = true;
               documentDetailItem.Notebook.AllowEdit = true;
               documentDetailItem.Pricing.AllowNew = true;
               documentDetailItem.Pricing.AllowEdit = true;
               documentDetailItem.WGWorksheetItems.AllowNew = true;
               documentDetailItem.WGWorksheetItems.AllowEdit = true;
            }
         }

         this.RaiseListChangedEvents = true;
      }

      // this is called by the parent document when saving
      internal void Update(SqlTransaction tr, WholegoodPOSDocument parent)
      {

         this.RaiseListChangedEvents = false;

         // Removed lines are deleted first, and the deleted list is then cleared so that a later
         // save does not delete them again.
         foreach (WholegoodPOSDocumentDetail item in DeletedList)
            item.DeleteSelf(tr);

         DeletedList.Clear();

         foreach (WholegoodPOSDocumentDetail item in this)
         {
            // New lines are inserted and existing lines are updated, both against the parent
            // document within the caller's transaction.
            if (item.IsNew)
               item.Insert(tr, parent);
            else
               item.Update(tr, parent);
         }

         this.RaiseListChangedEvents = true;

      }

      #endregion

   }
}
