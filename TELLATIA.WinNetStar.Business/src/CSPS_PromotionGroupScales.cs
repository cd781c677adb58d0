/*
 * Holds the full set of promotion-group scale children, loaded by one parameterless stored
 * procedure and saved through the CSLA data portal. Fetch turns each reader row into a stored
 * child. A save deletes removed children first and then inserts or updates the rest over one
 * shared connection.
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
    public class CSPS_PromotionGroupScales : BusinessListBase<CSPS_PromotionGroupScales, CSPS_PromotionGroupScale>
    {
        /// <summary>
        /// Runs when a bound grid or AddNew asks for a new row; the child it adds is blank and
        /// invalid until its keys are filled in.
        /// </summary>
        protected override Object AddNewCore()
        {
            var item = CSPS_PromotionGroupScale.NewCSPS_PromotionGroupScale();
            Add(item);
            return item;
        }

        private CSPS_PromotionGroupScales()
        {
        }

        #region Factory Methods

        public static CSPS_PromotionGroupScales NewCSPS_PromotionGroupScales()
        {
            return new CSPS_PromotionGroupScales();
        }

        public static CSPS_PromotionGroupScales GetCSPS_PromotionGroupScales()
        {
            // The empty FilterCriteria only selects the DataPortal_Fetch overload below and
            // carries no filter values.
            return DataPortal.Fetch<CSPS_PromotionGroupScales>(new FilterCriteria());
        }
        
        #endregion

        #region Data Access
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List change events are switched off while rows are added, so bound controls get no
            // per-row notice, and are turned back on after the connection closes.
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
                cm.CommandText = "GetCSPS_PromotionGroupScales";
                
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                        Add(CSPS_PromotionGroupScale.GetCSPS_PromotionGroupScale(dr));
                }
            }
        }

        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Removed children are deleted first, and DeletedList is cleared so they are not
                // deleted again on the next save. A key that was removed and then re-added is
                // therefore deleted before it is written again.
                foreach (CSPS_PromotionGroupScale item in DeletedList)
                    item.DeleteSelf(cn);
                DeletedList.Clear();

                foreach (CSPS_PromotionGroupScale item in this)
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
