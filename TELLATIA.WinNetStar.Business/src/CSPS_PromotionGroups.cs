/*
 * Holds a list of CSPS_PromotionGroup items, loading every row of one stored procedure through the
 * CSLA data portal and saving all changes back over a single connection. Removed items are deleted
 * before remaining items are inserted or updated.
 */
#region Using Directives

using System;
using System.Data.SqlClient;

using Csla;
using Csla.Data;
using Csla.Validation;

#endregion

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class CSPS_PromotionGroups : BusinessListBase<CSPS_PromotionGroups, CSPS_PromotionGroup>
    {
        #region Business Methods

        /// <summary>
        /// Called by data binding to add a row; the item comes from the child's factory so it
        /// starts as a new child.
        /// </summary>
        protected override object AddNewCore()
        {
            CSPS_PromotionGroup item = CSPS_PromotionGroup.NewCSPS_PromotionGroup();
            Add(item);
            return item;
        }

        #region FilterCriteria
        /// <summary>
        /// Has no fields, so every fetch loads all rows of GetCSPS_PromotionGroups; its type lets
        /// the data portal route to DataPortal_Fetch.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            #region Factory Methods
            public FilterCriteria()
            {
            }
            #endregion
        }
        #endregion

        #endregion
        #region Factory Methods
        private CSPS_PromotionGroups()
        { /* require use of factory methods */ }

        public static CSPS_PromotionGroups NewCSPS_PromotionGroups()
        {
            return new CSPS_PromotionGroups();
        }

        public static CSPS_PromotionGroups GetCSPS_PromotionGroups()
        {
            return DataPortal.Fetch<CSPS_PromotionGroups>(new FilterCriteria());
        }

        /// <summary>
        /// List change events are off while rows are added so bound controls get no event per item,
        /// and are turned on again at the end.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                this.ExecuteFetch(cn, criteria);
            }
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetCSPS_PromotionGroups";

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(CSPS_PromotionGroup.GetCSPS_PromotionGroup(dr));
                    }
                }
            }
        }

        /// <summary>
        /// Deletes run first, then DeletedList is cleared so a second save does not delete again;
        /// each remaining item is inserted or updated according to IsNew.
        /// </summary>
        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();

                foreach (CSPS_PromotionGroup obj in DeletedList)
                {
                    obj.DeleteSelf(cn);
                }
                DeletedList.Clear();

                foreach (CSPS_PromotionGroup obj in this)
                {
                    if (obj.IsNew)
                    {
                        obj.Insert(cn, this);
                    }
                    else
                    {
                        obj.Update(cn, this);
                    }
                }
            }
            this.RaiseListChangedEvents = true;
        }
        #endregion
    }
}
