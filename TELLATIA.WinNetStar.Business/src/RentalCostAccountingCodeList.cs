/*
 * Loads a read-only list of rental cost accounting code items for one location: the factory sends
 * a FilterCriteria through the DataPortal, and DataPortal_Fetch adds one item per row returned by
 * GetRentalCostAccountingCodeList.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class RentalCostAccountingCodeList : ReadOnlyListBase<RentalCostAccountingCodeList, RentalCostAccountingCodeListItem>
    {
        #region Authorization Rules

        public static bool CanGetObject()
        {
            return true;
        }

        #endregion
        
        #region Business Methods

        private RentalCostAccountingCodeList() { /* require use of factory methods */ }

        #endregion

        #region Factory Methods

        public static RentalCostAccountingCodeList GetRentalCostAccountingCodeList(int locationid)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a RentalCostAccountingCodeList");
            return DataPortal.Fetch<RentalCostAccountingCodeList>(new FilterCriteria(locationid));
        }

        #endregion

        #region Data Access

        [Serializable()]
        private class FilterCriteria
        {
            public int _locationid;
            public FilterCriteria(int locationid)
            {
                _locationid = locationid;
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // The list is unlocked only while loading, and ListChanged events are suppressed so
            // adding each row does not notify bound controls; both settings are restored after the
            // load.
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Unlike the editable code, this read uses a plain connection with no transaction.
                ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetRentalCostAccountingCodeList";
                // A CommandTimeout of 0 lets the query run with no time limit.
                cm.CommandTimeout = 0;
                
                cm.Parameters.AddWithValue("@LocationID", criteria._locationid);

            using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
            {
                // Each row becomes one item built from the reader's current row; an empty result
                // leaves the list empty.
                while (dr.Read())
                {
                    this.Add(RentalCostAccountingCodeListItem.GetRentalCostAccountingCodeListItem(dr));
                }
            }}
        }

        #endregion

    }
}
