using System;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// DocumentSalesTaxPayableDetails (editable child list).<br/>
    /// This is a generated <see cref="DocumentSalesTaxPayableDetails"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is a collection of <see cref="DocumentSalesTaxPayableDetail"/> items.
    /// </remarks>
    [Serializable()]
    public class DocumentSalesTaxPayableDetails : BusinessListBase<DocumentSalesTaxPayableDetails, DocumentSalesTaxPayableDetail>
    {
        /// <summary>
        /// Appends one new item for each source item and does not clear the existing ones, so
        /// calling it twice duplicates the lines. A null source throws.
        /// </summary>
        public void CloneEngineCollection(SalesTaxPayableDetails source)
        {
            foreach (SalesTaxPayableDetail item in source)
            {
                // AddNew goes through AddNewCore, so each copy is created as a new child already
                // in the list before its values are set.
                var copy = AddNew();
                copy.CloneEngineItem(item);
            }
        }
        #region Overrides

        /// <summary>
        /// Adds a new <see cref="DocumentSalesTaxPayableDetail"/> item to the collection.
        /// </summary>
        /// <returns>The added <see cref="DocumentSalesTaxPayableDetail"/> object.</returns>
        protected override object AddNewCore()
        {
            DocumentSalesTaxPayableDetail item = DocumentSalesTaxPayableDetail.NewDocumentSalesTaxPayableDetail();
            Add(item);
            return item;
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="DocumentSalesTaxPayableDetails"/> collection.
        /// </summary>
        /// <returns>A reference to the newly created <see cref="DocumentSalesTaxPayableDetails"/> collection.</returns>
        public static DocumentSalesTaxPayableDetails NewDocumentSalesTaxPayableDetails()
        {
            return new DocumentSalesTaxPayableDetails();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="DocumentSalesTaxPayableDetails"/> collection.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="DocumentSalesTaxPayableDetails"/> collection.</returns>
        public static DocumentSalesTaxPayableDetails GetDocumentSalesTaxPayableDetails(SafeDataReader dr)
        {
            return new DocumentSalesTaxPayableDetails(dr);
        }
        #endregion

        #region Constructor(s)

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentSalesTaxPayableDetails"/> class.
        /// </summary>
        private DocumentSalesTaxPayableDetails()
        { /* require use of factory method */
            MarkAsChild();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentSalesTaxPayableDetails"/> class.
        /// </summary>
        /// <param name="dr">The SafeDataReader.</param>
        private DocumentSalesTaxPayableDetails(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }
        #endregion

        #region DataPortal Methods

        /// <summary>
        /// Loads all <see cref="DocumentSalesTaxPayableDetails"/> collection items from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            // List change events are turned off so binding does not react to every row while
            // loading. If a row throws, they stay off.
            RaiseListChangedEvents = false;
            while (dr.Read())
            {
                Add(DocumentSalesTaxPayableDetail.GetDocumentSalesTaxPayableDetail(dr));
            }
            RaiseListChangedEvents = true;
        }

        #endregion

        #region Update Method

        /// <summary>
        /// Updates in the database all changes made to the <see cref="DocumentSalesTaxPayableDetails"/> collection.
        /// </summary>
        internal void Update(SqlTransaction tr, IMasterDocument parent)
        {
            // Events stay off for the whole save. An exception here leaves them off.
            RaiseListChangedEvents = false;
            // update (thus deleting) any deleted child objects
            foreach (DocumentSalesTaxPayableDetail item in DeletedList)
            {
                // Deletions run before the inserts and updates, inside the same transaction as the
                // rest of the save.
                item.DeleteSelf(tr);
            }
            // now that they are deleted, remove them from memory too
            DeletedList.Clear();

            // add/update any current child objects
            foreach (DocumentSalesTaxPayableDetail item in this)
            {
                // New items are inserted and the others are updated. The same parent is passed to
                // both, so each line is saved against the parent document.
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
