/*
 * Keeps an editable child list of DocumentAssociation items owned by a Document. The list loads
 * from a reader the parent supplies, creates new items for data binding, and in Update writes its
 * deletions, inserts and updates inside the parent's SqlTransaction.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;


namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class DocumentAssociations : BusinessListBase<DocumentAssociations, DocumentAssociation>
    {

        #region Factory Methods

        internal static DocumentAssociations NewDocumentAssociations()
        {
            return new DocumentAssociations();
        }

        internal static DocumentAssociations GetDocumentAssociations(SafeDataReader dr)
        {
            return new DocumentAssociations(dr);
        }

        /// <summary>
        /// MarkAsChild means CSLA saves this list only through its parent, not through a Save call
        /// of its own.
        /// </summary>
        private DocumentAssociations() { MarkAsChild(); }

        private DocumentAssociations(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }
        #endregion

        #region Core Methods

        /// <summary>
        /// Called when data binding asks for a new row. The item is added before it is returned, so
        /// the bound control finds it already in the list.
        /// </summary>
        protected override object AddNewCore()
        {
            DocumentAssociation item = DocumentAssociation.NewDocumentAssociation();
            Add(item);
            return item;
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Reads every remaining row of the reader's current result set. The caller must position
        /// the reader at the association rows and should expect those rows to be used up
        /// afterwards.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            RaiseListChangedEvents = false;
            while (dr.Read())
            {
                Add(DocumentAssociation.GetDocumentAssociation(dr));
            }
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// All writes use the caller's transaction, so they commit or roll back with whatever else
        /// is done in it. Clearing DeletedList after the deletes keeps a second Update from issuing
        /// them again. Each remaining item gets Insert or Update according to IsNew, with the
        /// Document passed along.
        /// </summary>
        internal void Update(SqlTransaction tr, Document parent)
        {
            RaiseListChangedEvents = false;
            // update (thus deleting) any deleted child objects
            foreach (DocumentAssociation obj in DeletedList)
                obj.DeleteSelf(tr);
            // now that they are deleted, remove them from memory too
            DeletedList.Clear();
            // add/update any current child objects
            foreach (DocumentAssociation obj in this)
                if (obj.IsNew)
                {
                    obj.Insert(tr, parent);
                }
                else
                {
                    obj.Update(tr, parent);
                }
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
