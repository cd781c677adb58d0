/*
 * Holds the detail lines of a rental invoice document as a CSLA child list. The list is created
 * empty or loaded from a SafeDataReader, and its parent saves it inside the parent's SQL
 * transaction. Fetch adds one detail per row with list-change events switched off. Update removes
 * the deleted items, then inserts or updates the rest, passing the parent to each. HookupList
 * attaches a RentalMaster.Del handler to ListChanged.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class RentalInvoiceDocumentDetails : BusinessListBase<RentalInvoiceDocumentDetails, RentalInvoiceDocumentDetail>
    {
        #region Event handler

        private RentalMaster.Del _listChanged;

        #endregion

        /// <summary>
        /// Returns the first rental-equipment line whose LinkId equals key, or null; lines of other
        /// types with the same LinkId are skipped.
        /// </summary>
        public RentalInvoiceDocumentDetail GetByKey(Guid key)
        {
            foreach (var item in this)
            {
                if (item.LinetypeId == RentalMaster.eLineType.eRentalEquipment && item.LinkId == key)
                    return item;
            }
            return null;
        }

        public void HookupList(RentalMaster.Del listchanged)
        {
            // subscribe to list changed event
            _listChanged = listchanged;
            this.ListChanged += new System.ComponentModel.ListChangedEventHandler(_listChanged);
        }

        /// <summary>
        /// Uses the child factory so a row added through data binding is a new child and is already
        /// in the list when returned.
        /// </summary>
        protected override object AddNewCore()
        {
            RentalInvoiceDocumentDetail item = RentalInvoiceDocumentDetail.NewRentalInvoiceDocumentDetail();
            Add(item);
            return item;
        }
        #region Factory Methods


        internal static RentalInvoiceDocumentDetails NewRentalInvoiceDocumentDetails()
        {

            return new RentalInvoiceDocumentDetails();
        }

        internal static RentalInvoiceDocumentDetails GetRentalInvoiceDocumentDetails(SafeDataReader dr)
        {

            return new RentalInvoiceDocumentDetails(dr);
        }


        /// <summary>
        /// MarkAsChild means the list is saved through its parent's Update call, not on its own.
        /// </summary>
        private RentalInvoiceDocumentDetails()
        { MarkAsChild(); }
        private RentalInvoiceDocumentDetails(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        public RentalInvoiceDocumentDetail FindById(int id)
        {
            foreach (var child in this)
            {
                if (child.RentalinvoicedocumentdetailId == id)
                    return child;
            }
            return null;
        }
        /// <summary>
        /// Reads the next result set and loads each row's note onto a detail found by id, so Fetch
        /// must first have read those details from the same reader.
        /// </summary>
        private void LoadChildren(SafeDataReader dr)
        {
            // load child objects
            dr.NextResult();
            while (dr.Read())
            {
                RentalInvoiceDocumentDetail obj;
                obj = FindById(dr.GetInt32("RentalInvoiceDocumentDetail_ID"));
                // Note always exist for retrieval
                obj.LoadChildNote(dr);
            }
        }
        private void Fetch(SafeDataReader dr)
        {
            // Events are off so loading rows does not fire ListChanged for each Add.
            RaiseListChangedEvents = false;
            while (dr.Read())
            {
                Add(RentalInvoiceDocumentDetail.GetRentalInvoiceDocumentDetail(dr));
            }
            RaiseListChangedEvents = true;
        }

        internal void Update(SqlTransaction tr, RentalInvoiceDocument parent)
        {
            RaiseListChangedEvents = false;
            foreach (RentalInvoiceDocumentDetail item in DeletedList)
                item.DeleteSelf(tr);

            // Clearing stops the same items being deleted again on a later save.
            DeletedList.Clear();

            foreach (RentalInvoiceDocumentDetail item in this)
            {
                if (item.IsNew)
                {
                    item.Insert(tr, parent);
                }
                else
                {
                    item.Update(tr, parent);
                }
            }
            RaiseListChangedEvents = true;
        }
    }
}
