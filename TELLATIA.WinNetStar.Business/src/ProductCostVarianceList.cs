using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Editable list of variances for one bill, filled through the data portal by bill ID.
    /// </summary>
    [Serializable()]
    public class ProductCostVarianceList : BusinessListBase<ProductCostVarianceList, ProductCostVariance>
    {
        /// <summary>
        /// Called by data binding when a grid adds a row; the new item has ID 0 and empty fields
        /// until filled.
        /// </summary>
        protected override object AddNewCore()
        {
            ProductCostVariance Item = new ProductCostVariance();
            this.Add(Item);
            return Item;
        }

        #region Constructors

        private ProductCostVarianceList()
        { 
            /* require use of factory methods */
        }

        #endregion

        #region Criteria

        /// <summary>
        /// This is a new CSLA.NET feature. we can have multiple criteria classes nested in one class (i.e. when there are multiple Data Portal fetch operations.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {    
            // fields to hold the filter values
            public int irBillID;

            // constructor to create the filter
            public FilterCriteria(int _irbillID)
            {
                irBillID = _irbillID;
            }
            
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Returns an empty list without going to the database, for screens that start with no
        /// bill.
        /// </summary>
        public static ProductCostVarianceList NewProductCostVariance()
        {
            return new ProductCostVarianceList();
        }

        public static ProductCostVarianceList GetProductCostVarianceList(int irBillID)
        {
            // Runs DataPortal_Fetch with FilterCriteria; the portal picks the overload by the
            // criteria type.
            return DataPortal.Fetch<ProductCostVarianceList>(new FilterCriteria(irBillID));
        }

        #endregion

        #region Data Access
        // this function is a new CSLA.Net feature. Notice the criteria class (FilterCriteria)
        // in the brackets. This function is basically OVERLOADED in vb.net terms. It does'nt replace the
        // default/original DataPortal_Fetch function, but adds a version that takes an extra parameter which is
        // a predefined, user-specified criteria class. 
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List-changed events are turned off while rows are added so bound controls do not
            // redraw once per row, then turned back on after. If the fetch throws, they stay off.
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
            using (SqlCommand cmd = cn.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // A timeout of 0 lets the procedure run without limit, so a slow query blocks the
                // caller instead of failing.
                cmd.CommandTimeout = 0;
                cmd.CommandText = "GetProductCostVariancesByIRBillID";

                cmd.Parameters.AddWithValue("@IRBillID", criteria.irBillID);

                using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Rows are added in the order the procedure returns them; no sorting or
                        // removal of duplicates happens here.
                        this.Add(ProductCostVariance.GetProductCostVariance(dr));
                    }
                }
            }
        }

        #endregion
    }
}
