using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Child list of rates that belongs to a rental price template. It has no save of its own:
    /// the template calls Update with its open transaction.
    /// </summary>
    [Serializable()]
    public class RentalPriceRates : BusinessListBase<RentalPriceRates, RentalPriceRate>
    {
        #region Factory Methods

        protected override object AddNewCore()
        {
            RentalPriceRate item = RentalPriceRate.NewRentalPriceRate();
            Add(item);
            return item;
        }

        internal static RentalPriceRates NewRentalPriceRates()
        {
            return new RentalPriceRates();
        }

        internal static RentalPriceRates GetRentalPriceRates(SafeDataReader dr)
        {
            return new RentalPriceRates(dr);
        }

        private RentalPriceRates()
        {
            MarkAsChild();
        }

        private RentalPriceRates(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            // List change events are turned off while rows load, so bound controls are not
            // refreshed once for every row read.
            RaiseListChangedEvents = false;
            while (dr.Read())
                Add(RentalPriceRate.GetRentalPriceRate(dr));
            RaiseListChangedEvents = true;
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Deleted items are handled first, then the current items are inserted or updated, all in
        /// the caller's transaction. Events are switched back on only if every save succeeds,
        /// because an exception leaves them off.
        /// </summary>
        internal void Update(SqlTransaction tr, RentalPriceTemplate parent)
        {
            RaiseListChangedEvents = false;
            // update (thus deleting) any deleted child objects
            foreach (RentalPriceRate item in DeletedList)
                item.DeleteSelf(tr);
            // now that they are deleted, remove them from memory too
            DeletedList.Clear();

            // add/update any current child objects
            foreach (RentalPriceRate item in this)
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
        #endregion
    }
}
