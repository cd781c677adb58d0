/*
 * Holds the detail lines of one quote header as a child list and carries them between the database
 * and memory. The header creates the list empty or fills it from an open reader, one detail object
 * per row. On save, the header passes in its open connection and itself. Deleted lines are removed
 * from the database before current lines are inserted or updated, and each line receives the
 * header so it can relate itself to it. A static predicate is also provided for filtering which
 * lines can be offered for selection.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using System.Collections;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class KubotaQuoteDetails : BusinessListBase<KubotaQuoteDetails, KubotaQuoteDetail>
    {
        #region Business Methods

        /// <summary>
        /// Returns true only when every test passes: the line is not already included in a
        /// wholegood, its ItemType is exactly "Wholegood", its Dbsid is nonzero, and its Id is
        /// absent from the exclusion list. For example, with IDs {5, 7}, a qualifying line with Id
        /// 7 returns false and one with Id 9 returns true. filtervalue must be an ArrayList holding
        /// boxed ints, because both the cast and the foreach unboxing depend on it.
        /// </summary>
        public static bool FilterWholegoodSelect(object item, object filtervalue)
        {
            if (((KubotaQuoteDetail)item).IncludeInWholegood)
                return false;
            if (((KubotaQuoteDetail)item).ItemType != "Wholegood")
                return false;
            if (((KubotaQuoteDetail)item).Dbsid == 0)
                return false;

            ArrayList IDs = (ArrayList)filtervalue;

            foreach (int poID in IDs)
            {
                if (((KubotaQuoteDetail)item).Id == poID)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Called when a bound grid adds a row, so new lines are created through the detail factory
        /// and joined to this list.
        /// </summary>
        protected override object AddNewCore()
        {
            KubotaQuoteDetail item = KubotaQuoteDetail.NewKubotaQuoteDetail();
            this.Add(item);
            return item;
        }
        #endregion

        #region Factory Methods

        internal static KubotaQuoteDetails NewKubotaQuoteDetails()
        {
            return new KubotaQuoteDetails();
        }

        internal static KubotaQuoteDetails GetKubotaQuoteDetails(SafeDataReader dr)
        {
            return new KubotaQuoteDetails(dr);
        }

        private KubotaQuoteDetails()
        {
            /* require use of factory methods */
            MarkAsChild();
        }

        private KubotaQuoteDetails(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// List-changed events are off while rows load, so bound controls get no notice per row.
        /// They are switched back on after the reader is exhausted.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            RaiseListChangedEvents = false;
            while (dr.Read())
            {
                this.Add(KubotaQuoteDetail.GetKubotaQuoteDetail(dr));
            }
            RaiseListChangedEvents = true;
        }

        internal void Update(System.Data.SqlClient.SqlConnection cn, KubotaQuoteHeader parent)
        {
            // Deletes must run before inserts and updates. Each current line takes Insert or
            // Update according to IsNew, and all of it goes through the caller's connection, which
            // keeps it inside the header's transaction.
            RaiseListChangedEvents = false;
            // update (thus deleting) any deleted child objects
            foreach (var obj in DeletedList)
                obj.DeleteSelf(cn);
            // now that they are deleted, remove them from memory too
            DeletedList.Clear();
            // add/update any current child objects
            foreach (var obj in this)
            {
                if (obj.IsNew)
                {
                    obj.Insert(cn, parent);
                }
                else
                {
                    obj.Update(cn, parent);
                }
            }
            RaiseListChangedEvents = true;
        }
        #endregion
    }
}
