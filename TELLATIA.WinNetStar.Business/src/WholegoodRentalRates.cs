/*
 * Keeps the rental rates of one Wholegood as a CSLA child list, filled row by row from a
 * SafeDataReader and saved with the parent's SqlTransaction. Update first deletes removed rates,
 * then inserts new rates or updates old ones, passing the parent on.
 */
namespace TELLATIA.WinNetStar.Business
{
    using System.Data.SqlClient;
    using Csla;
    using Csla.Data;
    using System;
    using Csla.Validation;

    /// <summary>
    /// BusinessListBase business class for WholegoodRentalRate
    /// </summary>
    [Serializable()]
    public class WholegoodRentalRates : BusinessListBase<WholegoodRentalRates, WholegoodRentalRate>
    {
        #region Business Methods

        /// <summary>
        /// Marks each WholegoodRentalRate in the list as new.
        /// </summary>
        public void MakeNew()
        {
            // After this, every rate is new with zero ids, so the next Update inserts each one
            // under the parent it is given.
            foreach (WholegoodRentalRate wholegoodRentalRate in this)
            {
                wholegoodRentalRate.MakeNew();
            }
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Data-binding AddNew gets a fresh child rate from the factory, already added to the list.
        /// </summary>
        protected override object AddNewCore()
        {
            WholegoodRentalRate newWholegoodRentalRate = WholegoodRentalRate.NewWholegoodRentalRate();
            this.Add(newWholegoodRentalRate);
            return newWholegoodRentalRate;
        }
        
        #endregion

        #region Common

        #endregion

        #region Factory Methods

        internal static WholegoodRentalRates NewWholegoodRentalRates()
        {
            return new WholegoodRentalRates();
        }

        internal static WholegoodRentalRates GetWholegoodRentalRates(SafeDataReader dr)
        {
            return new WholegoodRentalRates(dr);
        }

        #endregion

        #region Constructor

        private WholegoodRentalRates()
        {
            MarkAsChild();
        }

        private WholegoodRentalRates(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            // List-changed events are off while rows load, so binding sees one finished list.
            this.RaiseListChangedEvents = false;

            while (dr.Read())
            {
                this.Add(WholegoodRentalRate.GetWholegoodRentalRate(dr));
            }

            this.RaiseListChangedEvents = true;
        }

        internal void Update(SqlTransaction tr, Wholegood parent)
        {
            this.RaiseListChangedEvents = false;

            // update (thus deleting) any deleted child objects
            foreach (WholegoodRentalRate wholegoodRentalRate in base.DeletedList)
            {
                wholegoodRentalRate.DeleteSelf(tr);
            }

            // now that they are deleted, remove them from memory too
            base.DeletedList.Clear();

            // add/update any current child objects
            foreach (WholegoodRentalRate wholegoodRentalRate in this)
            {
                // New rates take parent.Id in Insert, while old rates keep their stored
                // WholegoodID in Update.
                if (wholegoodRentalRate.IsNew)
                {
                    wholegoodRentalRate.Insert(tr, parent);
                }
                else
                {
                    wholegoodRentalRate.Update(tr, parent);
                }
            }

            this.RaiseListChangedEvents = true;
        }
        #endregion

    }
}
