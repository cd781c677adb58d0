#region Using Directives

using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

#endregion

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// FreewayRespItems (editable child collection).<br/>
    /// This is a generated <see cref="FreewayRespItems"/> business object.
    /// This class is a child collection of <see cref="FreewayResponse"/>.
    /// The items of the collection are <see cref="FreewayRespItem"/> objects.
    /// </summary>
    [Serializable]
    public class FreewayRespItems : BusinessListBase<FreewayRespItems, FreewayRespItem>
    {

        #region Factory Methods

        internal static FreewayRespItems NewFreewayRespItems()
        {
            return new FreewayRespItems();
        }
        internal static FreewayRespItems GetFreewayRespItems(SafeDataReader dr)
        {
            return new FreewayRespItems(dr);
        }

        #endregion

        #region Constructor

        private FreewayRespItems()
        /* Require use of factory method */
        {
            MarkAsChild();
        }
        private FreewayRespItems(SafeDataReader dr)
        /* Require use of factory method */
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Loads all <see cref="FreewayRespItems"/> collection items from the given SafeDataReader.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            RaiseListChangedEvents = false;
            // Every remaining row in the reader becomes an item. Each item reads its own columns
            // from the current row.
            while (dr.Read())
            {
                Add(FreewayRespItem.GetFreewayRespItem(dr));
            }
            RaiseListChangedEvents = true;
        }
        /// <summary>
        /// Updates in the database all changes made to the <see cref="FreewayRespItems"/> collection.
        /// </summary>
        /// <param name="parent">The parent object.</param>
        internal void Update(SqlConnection cn, FreewayResponse parent)
        {
            // Same order as the promos: deletes first, then inserts and updates. The parent is
            // passed through to each item for its own procedures.
            RaiseListChangedEvents = false;
            // update (thus deleting) any deleted child objects
            foreach (FreewayRespItem child in DeletedList)
                child.DeleteSelf(cn);

            // now that they are deleted, remove them from memory too
            DeletedList.Clear();

            // add/update any current child objects
            foreach (FreewayRespItem child in this)
            {
                if (child.IsNew)
                    child.Insert(cn, parent);
                else
                    child.Update(cn, parent);

            }
            RaiseListChangedEvents = true;
        }
        #endregion

        #region Collection Methods

        protected override object AddNewCore()
        {
            FreewayRespItem item = FreewayRespItem.NewFreewayRespItem();
            Add(item);
            return item;
        }

        #endregion

    }
}
