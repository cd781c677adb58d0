/*
 * Holds the full set of promotion-group vendor children, filled from one parameterless stored
 * procedure and written back through the CSLA data portal. Each reader row becomes a child built
 * by the vendor factory. Saving handles removed children before the remaining ones, all on one
 * open connection.
 */
using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;
using System.Data;
using TELLATIA.WinNetStar.Business;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class CSPS_PromotionGroupVendors : BusinessListBase<CSPS_PromotionGroupVendors, CSPS_PromotionGroupVendor>
    {
        /// <summary>
        /// Supports AddNew from bound controls by creating a child through its factory, adding it,
        /// and returning it as the new row.
        /// </summary>
        protected override Object AddNewCore()
        {
            var item = CSPS_PromotionGroupVendor.NewCSPS_PromotionGroupVendor();
            Add(item);
            return item;
        }

        private CSPS_PromotionGroupVendors()
        {
        }

        #region Factory Methods

        public static CSPS_PromotionGroupVendors NewCSPS_PromotionGroupVendors()
        {
            return new CSPS_PromotionGroupVendors();
        }

        public static CSPS_PromotionGroupVendors GetCSPS_PromotionGroupVendors()
        {
            // FilterCriteria has no fields; it only routes the call to the DataPortal_Fetch
            // overload that takes it.
            return DataPortal.Fetch<CSPS_PromotionGroupVendors>(new FilterCriteria());
        }

        #endregion

        #region Data Access
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Turning off change events during the load spares bound controls one notice per added
            // vendor; they are turned back on once loading ends.
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetCSPS_PromotionGroupVendors";

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                        Add(CSPS_PromotionGroupVendor.GetCSPS_PromotionGroupVendor(dr));
                }
            }
        }

        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Removed vendors are handled first and the deleted list is emptied afterwards, so
                // they are not processed again on a later save. Each remaining vendor then goes to
                // Insert if it is new and to Update otherwise.
                foreach (CSPS_PromotionGroupVendor item in DeletedList)
                    item.DeleteSelf(cn);
                DeletedList.Clear();

                foreach (CSPS_PromotionGroupVendor item in this)
                {
                    if (item.IsNew)
                        item.Insert(cn, this);
                    else
                        item.Update(cn, this);
                }
            }
            this.RaiseListChangedEvents = true;
        }


        [Serializable()]
        private class FilterCriteria
        {
        }

        #endregion
    }
}
