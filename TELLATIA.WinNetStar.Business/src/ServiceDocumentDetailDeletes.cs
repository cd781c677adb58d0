/*
 * Editable child list of deleted-line objects, loaded by reading every remaining row of a
 * SafeDataReader and saved with a SqlTransaction supplied by its owner. Items removed from the
 * list move to CSLA's DeletedList and are handled first in Update; remaining items are then
 * inserted or updated according to IsNew.
 */
using System;
using Csla;
using Csla.Data;


namespace TELLATIA.WinNetStar.Business
{
    [Serializable()] 
    public class ServiceDocumentDetailDeletes : BusinessListBase<ServiceDocumentDetailDeletes, ServiceDocumentDetailDelete>
    {
        #region Factory Methods

        /// <summary>
        /// Lets data-bound grids add a row: the child comes from its factory already new and dirty,
        /// so the next Update inserts it.
        /// </summary>
        protected override object AddNewCore()
        {
            ServiceDocumentDetailDelete item = ServiceDocumentDetailDelete.NewServiceDocumentDetailDelete();
            base.Add(item);
            return item;
        }


        internal static ServiceDocumentDetailDeletes NewServiceDocumentDetailDeletes()
        {
            return new ServiceDocumentDetailDeletes();
        }

        internal static ServiceDocumentDetailDeletes GetServiceDocumentDetailDeletes(SafeDataReader dr)
        {
            return new ServiceDocumentDetailDeletes(dr);
        }

        #endregion

        #region Constructors

        private ServiceDocumentDetailDeletes()
        {
            MarkAsChild();
        }


        private ServiceDocumentDetailDeletes(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }
        #endregion

        #region Data Access

        /// <summary>
        /// List-changed events stay off while loading so bound controls are not notified once per
        /// row. Each child copies the current row before the next Read.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            this.RaiseListChangedEvents = false;

            // Load children
            while (dr.Read())
                base.Add(ServiceDocumentDetailDelete.GetServiceDocumentDetailDelete(dr));

            this.RaiseListChangedEvents = true;
        }

        #endregion

        #region Insert

        /// <summary>
        /// Deletions run before inserts and updates. DeleteSelf skips DeletedList items that are
        /// new or clean, but all of them are cleared from memory afterwards.
        /// </summary>
        internal void Update(System.Data.SqlClient.SqlTransaction tr, IDeletedLinesParent parent)
        {
            this.RaiseListChangedEvents = false;

            // update (thus deleting) any deleted child objects
            foreach (ServiceDocumentDetailDelete item in base.DeletedList)
                item.DeleteSelf(tr);

            // now that they are deleted, remove them from memory too
            base.DeletedList.Clear();

            // add/update any current child objects
            foreach (ServiceDocumentDetailDelete item in this)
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

            this.RaiseListChangedEvents = true;
        }

        #endregion
    }
}
