/*
 * Holds the split records that belong to one parent response, loads them from a reader and saves
 * their changes with the parent's connection. It follows the same child-list pattern as the
 * message list: MarkAsChild on construction, loading with events turned off, and one save pass
 * that goes through DeleteSelf, Insert or Update for each split.
 */
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Validation;
using Newtonsoft.Json;
using System;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class FreewayRespSplits :
  BusinessListBase<FreewayRespSplits, FreewayRespSplit>
    {

        #region Factory Methods

        /// <summary>
        /// Called when a bound control asks for a new row; it creates a split through
        /// NewFreewayRespSplit and adds it to the list.
        /// </summary>
        protected override object AddNewCore()
        {
            FreewayRespSplit freewayRespSplit = FreewayRespSplit.NewFreewayRespSplit();
            this.Add(freewayRespSplit);
            return freewayRespSplit;
        }

        internal static FreewayRespSplits NewFreewayRespSplits()
        {
            return new FreewayRespSplits();
        }

        internal static FreewayRespSplits GetFreewayRespSplits(SafeDataReader dr)
        {
            return new FreewayRespSplits(dr);
        }

        private FreewayRespSplits()
        {
            MarkAsChild();
        }


        private FreewayRespSplits(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Reads every remaining row of the reader's current result set, making one split per row
        /// through GetFreewayRespSplit.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            this.RaiseListChangedEvents = false;
            while (dr.Read())
            {
                this.Add(FreewayRespSplit.GetFreewayRespSplit(dr));
            }
            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Processes removed splits first and then clears DeletedList, so a second save does not
        /// call DeleteSelf again. After that, each split still in the list goes to Insert when
        /// IsNew and to Update otherwise.
        /// </summary>
        internal void Update(SqlConnection cn, FreewayResponse parent)
        {
            this.RaiseListChangedEvents = false;
            // update (thus deleting) any deleted child objects
            foreach (FreewayRespSplit freewayRespSplit in DeletedList)
                freewayRespSplit.DeleteSelf(cn);
            // now that they are deleted, remove them from memory too
            this.DeletedList.Clear();

            // add/update any current child objects
            foreach (FreewayRespSplit freewayRespSplit in this)
            {
                if (freewayRespSplit.IsNew)
                {
                    freewayRespSplit.Insert(cn, parent);
                    continue;
                }
                freewayRespSplit.Update(cn, parent);
            }
            this.RaiseListChangedEvents = true;
        }
        #endregion
    }
}
