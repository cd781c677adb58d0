using System;
using System.Linq;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class POSDocumentDetails : BusinessListBase<POSDocumentDetails, POSDocumentDetail>
    {
        /// <summary>
        /// Returns the first line with a matching id, or null if none matches. New lines that share
        /// the same unsaved id cannot be told apart here.
        /// </summary>
        public POSDocumentDetail GetDetail(int id)
        {
            foreach (POSDocumentDetail item in this)
            {
                if (id == item.PosdocumentdetailId)
                {
                    return item;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the first line that matches both the link id and the line type, or null if none
        /// matches.
        /// </summary>
        public POSDocumentDetail GetDetail(Guid linkid, POSMaster.POSLineType linetype)
        {
            foreach (POSDocumentDetail item in this)
            {
                if (linkid == item.LinkID && linetype == item.LineType)
                {
                    return item;
                }
            }
            return null;
        }
        public bool Voidable
        {
            get
            {
                // An empty collection counts as voidable. A single line that cannot be voided
                // makes the whole document not voidable.
                foreach (POSDocumentDetail item in this)
                {
                    if (!item.Voidable)
                    {
                        return false;
                    }
                }
                return true;

            }
        }
        public bool ReadOnly
        {
            get
            {
                return false;
            }
        }
        // Creates the new POSDocumentDeatil object and adds it to the child 
        // collection.
        protected override object AddNewCore()
        {
            POSDocumentDetail item = POSDocumentDetail.NewPOSDocumentDetail();
            Add(item);
            return item;
        }
        // Creates an empty collection of POSDocumentDetails.
        internal static POSDocumentDetails NewPOSDocumentDetails()
        {
            return new POSDocumentDetails();
        }
        // Loads a POSDocumentDetails collection from the database.
        internal static POSDocumentDetails GetPOSDocumentDetails(SafeDataReader dr)
        {
            return new POSDocumentDetails(dr);
        }
        // Initialize an empty POSDocumentDetails object.
        private POSDocumentDetails()
        {
            // The collection is marked as a child, so it is saved through its parent document and
            // never on its own.
            MarkAsChild();
        }
        // Initialize a POSDocumentDetails collection using data from the database.
        private POSDocumentDetails(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }
        // Determines the child POSDocumentDetail object with the specified 
        // POSDocumentDetailID. This is used to properly load the correct 
        // child object as the data is returned from the database.
        private POSDocumentDetail FindById(int id)
        {
            foreach (POSDocumentDetail item in this)
            {
                if (item.PosdocumentdetailId == id)
                {
                    return item;
                }
            }
            return null;
        }
        // Loads all of the ChildData objects using the data from the 
        // database. The Fetch() method in the POSDocumentDetail class takes 
        // care of loading the POSDocumentDetail object itself so we just need to 
        // call all the child LoadChild methods.
        private void LoadChildren(SafeDataReader dr)
        {
            // Load the POSDocDetails
            dr.NextResult();
            // Each result set after the main rows has to be read in this order: details, notes,
            // pricing, core. Every row must match a line loaded by Fetch, because FindById returns
            // null for an unknown id and the call on it then throws.
            while (dr.Read())
            {
                FindById(dr.GetInt32("DocumentDetail_ID")).LoadChild(dr);
            }
            // Load the Notebook
            dr.NextResult();
            while (dr.Read())
            {
                FindById(dr.GetInt32("Parent_ID")).LoadNoteChild(dr);
            }
            // Load the Pricing
            dr.NextResult();
            while (dr.Read())
            {
                FindById(dr.GetInt32("Parent_ID")).LoadPricingChild(dr);
            }
            // Load the Core
            dr.NextResult();
            while (dr.Read())
            {
                FindById(dr.GetInt32("DocumentDetail_ID")).LoadCoreChild(dr);
            }
        }

        // Loads the POSDocumentDetail objects and their child data 
        // from the database.
        private void Fetch(SafeDataReader dr)
        {
            // List change events stay off while loading so that adding each line raises no event;
            // they are turned back on once all lines and their child data are in place.
            this.RaiseListChangedEvents = false;
            // Load the POSDocumentDetail objects.
            while (dr.Read())
            {
                // The main detail rows must be read before LoadChildren runs, since the child rows
                // are matched to these lines by id.
                Add(POSDocumentDetail.GetPOSDocumentDetail(dr));
            }
            // Load the ChildData objects.
            LoadChildren(dr);
            // Allow adding and editing of the notes and pricing.
            foreach (POSDocumentDetail child in this)
            {
                // The notes and pricing lists are opened for adding and editing only once their
                // rows are loaded.
                child.Notebook.AllowNew = true;
                child.Notebook.AllowEdit = true;
                child.Pricing.AllowNew = true;
                child.Pricing.AllowEdit = true;
            }
            this.RaiseListChangedEvents = true;
        }
        // Updates the database to reflect all changes made to the  
        // POSDocumentDetails and child objects.
        internal void Update(System.Data.SqlClient.SqlTransaction tr, POSDocument parent)
        {
            this.RaiseListChangedEvents = false;
            // First iterate through the DeletedList collection and process any deletions.
            foreach (POSDocumentDetail item in DeletedList)
            {
                // Deletions are sent before inserts and updates, all on the same transaction, so
                // the whole save commits or rolls back together.
                item.DeleteSelf(tr);
            }
            // The deleted list is cleared only after every DeleteSelf call returns, so the same
            // lines are not deleted again on the next save.
            DeletedList.Clear();
            // Now iterate through the child collection and process any 
            // inserts or updates.
            foreach (POSDocumentDetail item in this)
            {
                // Unchanged lines are also passed to Update here; this loop does not check
                // IsDirty.
                if (item.IsNew)
                {
                    item.Insert(tr,parent);
                }
                else
                {
                    item.Update(tr, parent);
                }
            }
            this.RaiseListChangedEvents = true;
        }
    }
}
