/*
 * Fetches a read-only list of ProductBinSearchItem rows for one location and a bin search string
 * through the GetProductBinSearchList stored procedure. GetProductBinSearchList wraps both
 * arguments in a FilterCriteria and calls the CSLA data portal, which invokes DataPortal_Fetch.
 * DataPortal_Fetch opens the connection, and ExecuteFetch adds one item per returned row while the
 * list is temporarily writable.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;


namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class ProductBinSearchList : ReadOnlyListBase<ProductBinSearchList, ProductBinSearchItem>
    {
        #region Factory Methods

        private ProductBinSearchList()
        { /* require use of factory methods */ }


        /// <summary>
        /// No authorization check runs before the fetch. Both arguments are passed to the stored
        /// procedure as given.
        /// </summary>
        public static ProductBinSearchList GetProductBinSearchList(int locationid, string binsearchlist)
        {
            return DataPortal.Fetch<ProductBinSearchList>(new FilterCriteria(locationid, binsearchlist));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Carries the location ID and search string from the factory to DataPortal_Fetch. It is
        /// serializable so it can cross a remote data portal.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int LocationID;
            public string BinSearchList;

            public FilterCriteria(int locationid, string binsearchlist)
            {
                this.LocationID = locationid;
                this.BinSearchList = binsearchlist;
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Add is rejected while the list is read-only, so it is unlocked for loading with
            // ListChanged events silenced. Both flags are set back once the rows are in.
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetProductBinSearchList";
                // Zero removes the command timeout, so a slow search waits for as long as the
                // server takes.
                cm.CommandTimeout = 0;
                cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
                // The bin search list goes through as one string. Its format is interpreted by the
                // stored procedure.
                cm.Parameters.AddWithValue("@BinSearchList", criteria.BinSearchList);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        Add(ProductBinSearchItem.GetProductBinSearchItem(dr));
                    }
                }
            }
        }

        #endregion
    }

}
