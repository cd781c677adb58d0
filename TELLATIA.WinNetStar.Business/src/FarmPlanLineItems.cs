/*
 * Keeps the ordered list of farm plan line items that belongs to a parent FarmPlanTransaction as a
 * CSLA child collection. The list is loaded by reading every remaining row of a SafeDataReader
 * into a FarmPlanLineItem. On save, Update first deletes the items that were removed, then inserts
 * new items and updates existing ones, all in the caller's SqlTransaction.
 */
#region

using System;
using Csla;
using Csla.Data;
using Csla.Core;
using Csla.Validation;
using System.Data.SqlClient;


#endregion

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class FarmPlanLineItems : BusinessListBase<FarmPlanLineItems, FarmPlanLineItem>
    {
        #region Business Methods

        /// <summary>
        /// Data binding calls this to add a row, and it appends a fresh child item.
        /// </summary>
        protected override object AddNewCore()
        {
            FarmPlanLineItem item = FarmPlanLineItem.NewFarmPlanLineItem();
            this.Add(item);
            return item;
        }


        #endregion

        #region Data Access

        internal static FarmPlanLineItems NewFarmPlanLineItems()
        {
            return new FarmPlanLineItems();
        }

        internal static FarmPlanLineItems GetFarmPlanLineItems(SafeDataReader dr)
        {
            return new FarmPlanLineItems(dr);
        }

        private FarmPlanLineItems()
        {
            MarkAsChild();
        }

        private FarmPlanLineItems(SafeDataReader dr)
        {
            MarkAsChild();
            this.Fetch(dr);
        }

        /// <summary>
        /// Change events are turned off while rows are added, so bound controls are not notified
        /// once for each row.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            this.RaiseListChangedEvents = false;
            while (dr.Read())
            {
                this.Add(FarmPlanLineItem.GetFarmPlanLineItem(dr));
            }
            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Deletes run first and DeletedList is then cleared, so removed items are not deleted
        /// again on the next save. Each remaining item chooses insert or update by its IsNew flag.
        /// </summary>
        internal void Update(SqlTransaction tr, FarmPlanTransaction parent)
        {
            this.RaiseListChangedEvents = false;
            foreach (FarmPlanLineItem item in DeletedList)
            {
                item.DeleteSelf(tr);
            }
            DeletedList.Clear();
            foreach (FarmPlanLineItem item in this )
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
            this.RaiseListChangedEvents = true;
        }
        #endregion

    }
}
