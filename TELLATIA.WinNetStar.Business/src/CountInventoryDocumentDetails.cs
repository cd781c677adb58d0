/*
 * Keeps the detail lines of a count inventory document as a CSLA child list. The list is loaded
 * from a data reader and saved inside a SQL transaction that the parent document passes in.
 * Voidable and ReadOnly sum up the matching flag of each line. On save, removed lines are deleted
 * first, then each remaining line is inserted or updated.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using System.Web;
using System.Windows.Forms;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class CountInventoryDocumentDetails : BusinessListBase<CountInventoryDocumentDetails, CountInventoryDocumentDetail>
    {

        #region Business Methods

        /// <summary>
        /// True only when every line is voidable, so an empty list gives true.
        /// </summary>
        public bool Voidable
        {
            get
            {
                foreach (CountInventoryDocumentDetail item in this)
                {
                    if (!item.Voidable) return false;
                }
                return true;
            }



        }

        /// <summary>
        /// True as soon as any line is read-only, so an empty list gives false.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                foreach (CountInventoryDocumentDetail item in this)
                {
                    if (item.ReadOnly) return true;
                }
                return false;
            }



        
        
         }

        /// <summary>
        /// The new line is added to the list before it is returned, so the caller edits the list's
        /// own item.
        /// </summary>
        protected override object AddNewCore()
        {
            TELLATIA.WinNetStar.Business.CountInventoryDocumentDetail newObj = TELLATIA.WinNetStar.Business.CountInventoryDocumentDetail.NewCountInventoryDocumentDetail();
            this.Add(newObj);
            return newObj;
        }

        #endregion

        #region Factory Methods

        internal static CountInventoryDocumentDetails NewCountInventoryDocumentDetails()
        {
            return new CountInventoryDocumentDetails();
        }

        internal static CountInventoryDocumentDetails GetCountInventoryDocumentDetails(SafeDataReader dr)
        {
            return new CountInventoryDocumentDetails(dr);
        }

        private CountInventoryDocumentDetails()
        {
            // As a child, the list is saved only through its parent document's Update call.
            MarkAsChild();
        }

        private CountInventoryDocumentDetails(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access Methods



        private void Fetch(SafeDataReader dr)
        {
            // Turns off change events while rows are added in bulk, and turns them back on after
            // the last row.
            RaiseListChangedEvents = false;
            while (dr.Read())
            {
                this.Add(TELLATIA.WinNetStar.Business.CountInventoryDocumentDetail.GetCountInventoryDocumentDetail(dr));
            }
            RaiseListChangedEvents = true;
        }

        internal void Update(SqlTransaction tr, CountInventoryDocument parent)
        {
            RaiseListChangedEvents = false;
            // Update child objects

            //Process DeletedList 
            foreach (TELLATIA.WinNetStar.Business.CountInventoryDocumentDetail child in base.DeletedList)
            {
                child.DeleteSelf(tr);
            }
            // Clearing the deleted list stops the same lines from being deleted again on a later
            // save.
            base.DeletedList.Clear();

            foreach (CountInventoryDocumentDetail item in this)
            {

                // New lines are inserted and existing lines updated, each with the parent so the
                // line can link to it.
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


        #endregion






       
    }
}
