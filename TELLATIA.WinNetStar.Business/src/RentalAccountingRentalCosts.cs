using System;
using System.Data.SqlClient;
using System.Linq;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// RentalAccountingRentalCosts (editable child list).<br/>
    /// This is a generated base class of <see cref="RentalAccountingRentalCosts"/> business object.
    /// </summary>
    /// <remarks>
    /// This class contains a collection of <see cref="RentalAccountingRentalCost"/> objects.
    /// </remarks>
    [Serializable]
    public class RentalAccountingRentalCosts : BusinessListBase<RentalAccountingRentalCosts, RentalAccountingRentalCost>
    {

        #region Collection Business Methods

        /// <summary>
        /// Adds a new <see cref="RentalAccountingRentalCost"/> item to the collection.
        /// </summary>
        /// <returns>The new <see cref="RentalAccountingRentalCost"/> item.</returns>
        protected override object AddNewCore()
        {
            // Items added from a bound grid get a negative temporary DatabaseID until they are
            // inserted.
            var item = RentalAccountingRentalCost.NewRentalAccountingRentalCost();
            Add(item);
            return item;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="RentalAccountingRentalCosts"/> collection.
        /// </summary>
        /// <returns>A reference to the created <see cref="RentalAccountingRentalCosts"/> collection.</returns>
        internal static RentalAccountingRentalCosts NewRentalAccountingRentalCosts()
        {
            return new RentalAccountingRentalCosts();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="RentalAccountingRentalCosts"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <returns>A reference to the fetched <see cref="RentalAccountingRentalCosts"/> object.</returns>
        internal static RentalAccountingRentalCosts GetRentalAccountingRentalCosts(SafeDataReader dr)
        {
            return new RentalAccountingRentalCosts(dr);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="RentalAccountingRentalCosts"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private RentalAccountingRentalCosts()
        {
            // Prevent direct creation
            MarkAsChild();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RentalAccountingRentalCosts"/> class.
        /// </summary>
        /// <param name="dr">The SafeDataReader to used.</param>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private RentalAccountingRentalCosts(SafeDataReader dr)
        {
            // Prevent direct creation
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Loads a <see cref="RentalAccountingRentalCosts"/> collection from the database.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            // Suppresses a ListChanged notification per row so bound controls are not refreshed
            // while the rows load; it is turned back on once the reader is exhausted.
            RaiseListChangedEvents = false;
            // Reads every remaining row of the current result set, so the reader must be
            // positioned on the rental cost rows. An empty result set leaves the list empty.
            while (dr.Read())
                Add(RentalAccountingRentalCost.GetRentalAccountingRentalCost(dr));
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Saves all <see cref="RentalAccountingRentalCost"/> objects in the list to the database.
        /// </summary>
        /// <param name="tr">The <see cref="SqlTransaction"/> to use.</param>
        /// <param name="parent">The parent <see cref="RentalAccountingTemplate"/> object.</param>
        internal void Update(SqlTransaction tr, RentalAccountingTemplate parent)
        {
            // Notifications stay off while children are saved, because saving marks them old and
            // would otherwise raise change events mid-save. If a save throws, they are not
            // switched back on.
            RaiseListChangedEvents = false;
            // update (thus deleting) any deleted child objects
            foreach (RentalAccountingRentalCost obj in DeletedList)
                obj.DeleteSelf(tr);
            // now that they are deleted, remove them from memory too
            DeletedList.Clear();
            
            // add/update any current child objects
            foreach (RentalAccountingRentalCost obj in this)
            {
                // New items go through Insert, which also stamps them with the parent's
                // DatabaseID. Existing items go through Update, which keeps their stored template
                // ID.
                if (obj.IsNew)
                {
                    obj.Insert(tr, parent);
                }
                else
                {
                    obj.Update(tr, parent);
                }
            }
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
