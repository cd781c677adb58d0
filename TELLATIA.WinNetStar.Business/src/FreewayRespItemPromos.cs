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
    /// FreewayRespItemPromos (editable child collection).<br/>
    /// This is a generated <see cref="FreewayRespItemPromos"/> business object.
    /// This class is a child collection of <see cref="FreewayRespItem"/> editable child object.
    /// The items of the collection are <see cref="FreewayRespItemPromo"/> objects.
    /// </summary>
    [Serializable]
    public class FreewayRespItemPromos : BusinessListBase<FreewayRespItemPromos, FreewayRespItemPromo>
    {

        #region Factory Methods

        internal static FreewayRespItemPromos NewFreewayRespItemPromos()
        {
            return new FreewayRespItemPromos();
        }
        internal static FreewayRespItemPromos GetFreewayRespItemPromos(SafeDataReader dr)
        {
            return new FreewayRespItemPromos(dr);
        }

        #endregion

        #region Constructor

        private FreewayRespItemPromos()
        /* Require use of factory method */
        {
            MarkAsChild();
        }
        private FreewayRespItemPromos(SafeDataReader dr)
        /* Require use of factory method */
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Loads all <see cref="FreewayRespItemPromos"/> collection items from the given SafeDataReader.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // Events are switched off while loading so that bound lists are not refreshed once for
            // every row.
            RaiseListChangedEvents = false;
            // The reader must already be on the promo result set. Every remaining row in it
            // becomes an item.
            while (dr.Read())
            {
                Add(FreewayRespItemPromo.GetFreewayRespItemPromo(dr));
            }
            RaiseListChangedEvents = true;
        }
        /// <summary>
        /// Updates in the database all changes made to the <see cref="FreewayRespItemPromos"/> collection.
        /// </summary>
        /// <param name="parent">The parent object.</param>
        internal void Update(SqlConnection cn, FreewayResponse parent)
        {
            // Events are switched off during saving so that changes to item state do not fire list
            // events in the middle of the update.
            RaiseListChangedEvents = false;
            // update (thus deleting) any deleted child objects
            foreach (FreewayRespItemPromo child in DeletedList)
                child.DeleteSelf(cn);

            // now that they are deleted, remove them from memory too
            DeletedList.Clear();

            // add/update any current child objects
            foreach (FreewayRespItemPromo child in this)
            {
                // New items are inserted and existing ones are updated. Each item also skips
                // itself when it is not dirty.
                if (child.IsNew)
                    child.Insert(cn, parent);
                else
                    child.Update(cn, parent);

            }
            RaiseListChangedEvents = true;
        }
        #endregion

        #region Collection Methods

        /// <summary>
        /// Called by data binding when a new row is added. The item is created through its factory
        /// so it is marked as a child.
        /// </summary>
        protected override object AddNewCore()
        {
            FreewayRespItemPromo item = FreewayRespItemPromo.NewFreewayRespItemPromo();
            Add(item);
            return item;
        }

        #endregion

    }
}
