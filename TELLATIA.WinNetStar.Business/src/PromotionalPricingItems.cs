/*
 * Loads the rows that the GetPromotionalPricingItems procedure returns for a location, document
 * date, customer and product detail, as a list callers can read but not change.
 * GetPromotionalPricingItems packs the four values into a FilterCriteria and hands it to the CSLA
 * data portal. The data portal calls DataPortal_Fetch with those criteria; that method opens its
 * own connection, runs the procedure and adds one item per returned row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Read-only list of the promotions in force for a product, customer and location on a date.
    /// </summary>
    [Serializable()]
    public class PromotionalPricingItems : ReadOnlyListBase<PromotionalPricingItems, PromotionalPricingItem>
    {
        /// <summary>
        /// Being private, this constructor leaves the factory method and the data portal as the
        /// only way to build a list.
        /// </summary>
        private PromotionalPricingItems()
        { /* require use of factory methods */ }

        public static PromotionalPricingItems GetPromotionalPricingItems(int locationid, DateTime documentdate, int customerid, int productdetailid)
        {
            return DataPortal.Fetch<PromotionalPricingItems>(new FilterCriteria(locationid, documentdate, customerid, productdetailid));
        }

        /// <summary>
        /// Marked serializable so the criteria can cross the data portal; the portal chooses the
        /// DataPortal_Fetch overload by this parameter type.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int LocationID;
            public DateTime DocumentDate;
            public int CustomerID;
            public int ProductDetailID;

            public FilterCriteria(int locationid, DateTime documentdate, int customerid, int productdetailid)
            {
                LocationID = locationid;
                DocumentDate = documentdate;
                CustomerID = customerid;
                ProductDetailID = productdetailid;
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            RaiseListChangedEvents = false;
            // The base list refuses Add while it is read-only, so the flag is lifted for loading
            // and set again afterwards.
            IsReadOnly = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (var cm = cn.CreateCommand())
                {
                    // No CommandTimeout is set, so SqlCommand's default applies here, unlike the
                    // child saves that set zero.
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "GetPromotionalPricingItems";
                    cm.Parameters.AddWithValue("@Location_ID", criteria.LocationID);
                    cm.Parameters.AddWithValue("@DocumentDate", criteria.DocumentDate);
                    cm.Parameters.AddWithValue("@Customer_ID", criteria.CustomerID);
                    cm.Parameters.AddWithValue("@ProductDetail_ID", criteria.ProductDetailID);
                    using (var dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // No matching rows leave an empty list rather than null.
                        while (dr.Read())
                            Add(PromotionalPricingItem.GetPromotionalPricingItem(dr));
                    }
                }
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }
    }
}
