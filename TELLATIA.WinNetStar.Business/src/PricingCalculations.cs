using System;

using Csla;
using Csla.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// PricingCalculations (editable child list).<br />
    /// </summary>
    /// <remarks>
    /// This class is a collection of <see cref="PricingCalculation"/> objects.
    /// </remarks>
    [Serializable]
    public class PricingCalculations : BusinessListBase<PricingCalculations, PricingCalculation>
    {
        #region Collection Business Methods

        /// <summary>
        /// Adds a new <see cref="PricingCalculation"/> item to the collection.
        /// </summary>
        /// <returns>The new <see cref="PricingCalculation"/> item.</returns>
        protected override object AddNewCore()
        {
            // Used by data binding when a grid adds a row: the new item is created and attached to
            // this list before it is returned.
            PricingCalculation item = PricingCalculation.NewPricingCalculation();
            this.Add(item);
            return item;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="PricingCalculations"/> collection.
        /// </summary>
        /// <returns>A reference to the created <see cref="PricingCalculations"/> collection.</returns>
        public static PricingCalculations NewPricingCalculations()
        {
            return new PricingCalculations();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="PricingCalculations"/> collection, based on given parameters.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <returns>A reference to the fetched <see cref="PricingCalculations"/> collection.</returns>
        internal static PricingCalculations GetPricingCalculations(Csla.Data.SafeDataReader dr)
        {
            return new PricingCalculations(dr);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PricingCalculations"/> class.
        /// </summary>
        private PricingCalculations()
        {
            // Use factory methods and do not use direct creation.
            MarkAsChild();
        }

        /// <summary>
        /// Load the collection from the database.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private PricingCalculations(SafeDataReader dr)
        {
            // Marking the list as a child means it is saved through its parent's Update call,
            // never on its own.
            MarkAsChild();
            this.Fetch(dr);
        }

        #endregion

        #region Data Access
        /// <summary>
        /// Loads all <see cref="PricingCalculation"/> collection items from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            // Events are suppressed during a bulk load so bound controls do not redraw after each
            // row.
            this.RaiseListChangedEvents = false;
            while (dr.Read())
            {
                this.Add(PricingCalculation.GetPricingCalculation(dr));
            }
            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="PricingCalculation"/> objects in the collection.
        /// </summary>
        internal void Update(SqlTransaction tr, IPricingCalculationParent parent)
        {
            // Deletes run before inserts and updates, all in the caller's transaction, so the
            // parent's commit or rollback covers the whole list.
            this.RaiseListChangedEvents = false;
            // update (thus deleting) any deleted child objects
            foreach (PricingCalculation pricingCalculation in this.DeletedList)
                pricingCalculation.DeleteSelf(tr);

            // now that they are deleted, remove them from memory too
            this.DeletedList.Clear();

            // add/update any current child objects
            foreach (PricingCalculation pricingCalculation in this)
            {
                // A new item is inserted; any other item is passed to its own Update, whatever its
                // dirty state.
                if (pricingCalculation.IsNew)
                    pricingCalculation.Insert(tr, parent);
                else
                    pricingCalculation.Update(tr, parent);
            }
            // If any child call throws, events stay off and the deleted list may already be
            // cleared; the caller's transaction rollback does not restore either.
            this.RaiseListChangedEvents = true;
        }

        #endregion
    }
}
