using System;
using Csla;
using System.Data.SqlClient;
using Csla.Data;
using System.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Products for one location with prices, price level types, price sources and bins, all loaded
    /// from one multi-result stored procedure call.
    /// </summary>
    [Serializable]
    public class CountInventoryProductLookup : ReadOnlyListBase<CountInventoryProductLookup, CountInventoryProductItem>
    {
        #region Variables
        private SourcePriceLookup _pricesources;
        private PriceLevelTypes _pricetypes;
        #endregion
        #region Authorization Rules

        /// <summary>
        /// Checks if the current user can retrieve the object.
        /// </summary>
        /// <returns><see langword="true"/> if the object can be retrieved, otherwise <see langword="false"/>.</returns>
        public static bool CanGetObject()
        {
            return true;
        }

        #endregion //Authorization Rules

        #region Factory Methods

        /// <summary>
        /// Factory method for retrieving the <see cref="CountInventoryProductLookup"/> collection for a location and company.
        /// </summary>
        /// <param name="location_id">The location's unique identifier.</param>
        /// <param name="company_id">The company's unique identifier.</param>
        /// <param name="documentid">The count document's unique identifier, or 0 for none.</param>
        /// <returns>a <see cref="CountInventoryProductLookup"/> collection.</returns>
        public static CountInventoryProductLookup GetCountInventoryProductLookup(int location_id, int company_id, int documentid)
        {
            // The price tables and current location are not serialized onto each item by the
            // fetch, so they are attached here after the data portal returns, before any item
            // reads Prices.
            CountInventoryProductLookup list = Csla.DataPortal.Fetch<CountInventoryProductLookup>(new FilterCriteria(location_id, company_id, documentid));
            foreach (CountInventoryProductItem item in list)
            {
                item._currentlocationId = location_id;
                item._pricesources = list._pricesources;
                item._pricetypes = list._pricetypes;
            }
            return list;
        }

        #endregion //Factory Methods

        #region Helper Methods
        /// <summary>
        /// Linear scan per call, so loading bins costs products times bin rows.
        /// </summary>
        private CountInventoryProductItem FindById(int id)
        {
            foreach (CountInventoryProductItem item in this)
                if (item.ProductdetailId == id)
                    return item;
            return null;
        }

        private void LoadChildren(SafeDataReader dr)
        {
            // Moves past the product result set to the bin rows.
            dr.NextResult();
            while (dr.Read())
            {
                CountInventoryProductItem parent = FindById(dr.GetInt32("ProductDetail_ID"));
                // Bin rows for products that are not in the list are skipped.
                if (parent != null)
                    parent.LoadChild(dr);
            }
        }

        #endregion
        #region Data Access

        /// <summary>
        /// Constructor.
        /// </summary>
        private CountInventoryProductLookup() { }

        /// <summary>
        /// Loads a <see cref="CountInventoryProductLookup"/> collection.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // The list is opened for writes and change events are muted while loading, then set
            // back to read-only so callers cannot change it.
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

        /// <summary>
        /// Fetches the products, price level types, price sources and bins.
        /// </summary>
        /// <param name="cn">The connection.</param>
        /// <param name="criteria">The filter criteria.</param>
        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // A document id of 0 or less calls the procedure that does not take a document.
                if (criteria.Document_ID > 0)
                {
                    cm.CommandText = "GetCountInventoryProductLookupByDoc";
                    cm.Parameters.AddWithValue("@LocationID", criteria.Location_ID);
                    cm.Parameters.AddWithValue("@CompanyID", criteria.Company_ID);
                    cm.Parameters.AddWithValue("@DocumentID", criteria.Document_ID);
                }
                else
                {
                    cm.CommandText = "GetCountInventoryProductLookup";
                    cm.Parameters.AddWithValue("@LocationID", criteria.Location_ID);
                    cm.Parameters.AddWithValue("@CompanyID", criteria.Company_ID);
                }
                // Zero means no timeout, so a large location can run as long as it needs.
                cm.CommandTimeout = 0;
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // The result sets must come in this order: price level types, price sources,
                    // products, bins.
                    _pricetypes = PriceLevelTypes.GetPriceLevelTypes(dr);
                    dr.NextResult();
                    _pricesources = SourcePriceLookup.GetSourcePriceLookup(dr);
                    dr.NextResult();
                    while (dr.Read())
                    {
                        Add(CountInventoryProductItem.GetCountInventoryProductItem(dr));
                    }
                    LoadChildren(dr);
                }
            }
        }
        #endregion //Data Access

        #region Nested Classes

        /// <summary>
        /// filter criteria by location, company and document
        /// </summary>
        [Serializable]
        private class FilterCriteria
        {
            public int Location_ID = 0;
            public int Company_ID = 0;
            public int Document_ID = 0;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="locationid">The location ID.</param>
            /// <param name="companyid">The company ID.</param>
            /// <param name="documentid">The document ID.</param>
            public FilterCriteria(int locationid, int companyid, int documentid)
            {
                Location_ID = locationid;
                Company_ID = companyid;
                Document_ID = documentid;
            }
        }
        #endregion
    }
}
