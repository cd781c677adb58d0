/*
 * Loads a read-only list of CustomerOrderItemIR rows for one location, either for a single item or
 * for an item list string, through the CSLA data portal. The factory methods wrap their arguments
 * in FilterCriteria, and DataPortal_Fetch opens the connection and unlocks the list. ExecuteFetch
 * then runs a stored procedure whose three result sets are appended, in order, into one flat list.
 * GetProductSearchList turns the loaded items into a product search list.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Rules;
using Csla.Rules.CommonRules;

namespace TELLATIA.WinNetStar.Business 
{
    [Serializable()]
    public class CustomerOrderLookupIR : ReadOnlyListBase<CustomerOrderLookupIR, CustomerOrderItemIR>
    {
        public ProductListSearch GetProductSearchList()
        {
            ProductListSearch ret = ProductListSearch.NewProductListSearch();

            foreach (CustomerOrderItemIR item in Items)
            {
                // Items with ItemId 0 are skipped, while a repeated ItemId produces a repeated
                // entry, since there is no duplicate check.
                if (item.ItemId != 0)
                {
                    ProductListSearchItem newitem = ret.AddNew();
                    newitem.ProductdetailId = item.ItemId;
                }
            }
            
            return ret;
        }


        #region Factory Methods

        private CustomerOrderLookupIR()
        { /* require use of factory method */ }

        /// <summary>
        /// To lookup item, require item
        /// </summary>
        /// <returns></returns>
        public static CustomerOrderLookupIR GetCustomerOrderLookupIR(int locationid, int itemid)
        {
            // An itemid of 0 does not mean a single item: ExecuteFetch then calls the list
            // procedure with an empty list string.
            return DataPortal.Fetch<CustomerOrderLookupIR>(new FilterCriteria(locationid, itemid, string.Empty));
        }

        /// <summary>
        /// To lookup item list
        /// </summary>
        /// <param name="locationid"></param>
        /// <param name="itemlist"></param>
        /// <returns></returns>
        public static CustomerOrderLookupIR GetCustomerOrderLookupIR(int locationid, string itemlist)
        {
            return DataPortal.Fetch<CustomerOrderLookupIR>(new FilterCriteria(locationid, 0, itemlist));
        }

        [Serializable()]
        private class FilterCriteria
        {
            public int LocationID;
            public int ItemID;
            public string ItemList = string.Empty;

            public FilterCriteria(int locationid, int itemid, string itemlist)
            {
                LocationID = locationid;
                ItemID = itemid;
                ItemList = itemlist;
            }
        }

        /// <summary>
        /// The data portal calls this with the factory's criteria; the list is unlocked only while
        /// the load runs.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }

            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;

                //get records based on location and product
                if (criteria.ItemID != 0)
                {
                    // ItemID decides which procedure runs: 42 sends @Location_ID and @Item_ID,
                    // while 0 sends @Location_ID and @ItemList instead.
                    cm.CommandText = "GetCustomerOrderLookupIR";
                    cm.Parameters.AddWithValue("@Location_ID", criteria.LocationID);
                    cm.Parameters.AddWithValue("@Item_ID", criteria.ItemID);
                }
                else
                {
                    cm.CommandText = "GetCustomerOrderLookupIRItemList";
                    cm.Parameters.AddWithValue("@Location_ID", criteria.LocationID);
                    cm.Parameters.AddWithValue("@ItemList", criteria.ItemList);
                }

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read()) //Parts orders
                    {
                        Add(CustomerOrderItemIR.GetCustomerOrderItemIR(dr));
                    }

                    // Rows from all three result sets go into the same list in result-set order,
                    // and nothing records which set a row came from.
                    dr.NextResult();

                    while (dr.Read()) //WGs orders
                    {
                        Add(CustomerOrderItemIR.GetCustomerOrderItemIR(dr));
                    }

                    dr.NextResult();

                    while (dr.Read()) //POs
                    {
                        Add(CustomerOrderItemIR.GetCustomerOrderItemIR(dr));
                    }
                    
                }
            }
        }

        #endregion
    }
}
