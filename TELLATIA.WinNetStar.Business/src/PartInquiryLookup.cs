/*
 * Loads a read-only list of part inquiry rows filtered by thirteen values. The factory packs the
 * filters into a serializable criteria object and passes it to DataPortal.Fetch. CSLA then creates
 * the list and calls DataPortal_Fetch, which unlocks the list, runs the GetPartInquiryLookup
 * procedure, adds one PartInquiryItem per row and locks the list again.
 */
using System;
using System.Transactions;
using System.Data.SqlClient;
using Csla.Validation;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    // This is a read-only collection since it inherits from Csla.ReadOnlyListBase
    [Serializable()]
    public class PartInquiryLookup : ReadOnlyListBase<PartInquiryLookup, PartInquiryItem>
    {

        #region " Factory Methods "

            /// <summary>
            /// The private constructor forces callers through the factory; the data portal can
            /// still create the object with it.
            /// </summary>
            private PartInquiryLookup() 
            { /* require use of factory methods */ }

	        public static PartInquiryLookup GetPartInquiryLookup(
	            int companyID, 
		        int locationID, 
		        int productdetailID, 
		        int pricebookID, 
		        int categoryID, 
		        int groupID, 
		        int classID, 
		        int stockclassID, 
		        int pricingsourceID, 
		        int productID, 
		        string partNumber, 
		        string partDescription, 
		        string primaryBin
                )
            {
		        // Filter values go through to the stored procedure unchanged. How a zero id or an
		        // empty string narrows the search depends on the procedure, not on this code.
		        return DataPortal.Fetch<PartInquiryLookup>(new FilterCriteria(companyID, locationID, productdetailID, pricebookID, categoryID, groupID, classID, stockclassID, pricingsourceID, productID, partNumber, partDescription, primaryBin));
            }

            #endregion

        #region " Data Access "

            /// <summary>
            /// Serializable so the criteria can cross the data portal when it runs in another
            /// process.
            /// </summary>
            [Serializable()]
            private class FilterCriteria
            {

		        /// <summary>
		        /// These defaults are always overwritten, because the constructor assigns every
		        /// field from its arguments, including null strings.
		        /// </summary>
		        public int Company_ID = 0;
		        public int Location_ID = 0;
		        public int ProductDetailID = 0;
		        public int PricebookID = 0;
                public int CategoryID = 0;
                public int GroupID = 0;
                public int ClassID = 0;
                public int StockClassID = 0;
		        public int PricingSourceID = 0;
		        public int ProductID = 0;
		        public string PartNumber = string.Empty;
		        public string PartDescription = string.Empty;
		        public string PrimaryBin = string.Empty;

		        public FilterCriteria(
	                int company_id, 
		            int location_id, 
		            int productdetailid, 
		            int pricebookID, 
		            int categoryID, 
		            int groupID, 
		            int classID, 
		            int stockclassID, 
		            int pricingsourceID, 
		            int productID, 
		            string partNumber, 
		            string partDescription, 
		            string primaryBin)
                {
				    Company_ID = company_id;
				    Location_ID = location_id;
				    ProductDetailID = productdetailid;
				    PricebookID = pricebookID;
                    CategoryID = categoryID;
                    GroupID = groupID;
                    ClassID = classID;
                    StockClassID = stockclassID;
				    PricingSourceID = pricingsourceID;
				    ProductID = productID;
				    PartNumber = partNumber;
				    PartDescription = partDescription;
				    PrimaryBin = primaryBin;
                }
            }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List-changed events are switched off while rows are added so bound controls get no
            // per-row notifications. IsReadOnly is cleared because the read-only base blocks Add
            // otherwise.
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;
            // The using block closes the connection once ExecuteFetch returns.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
                
            }
            // The list is locked again and notifications restored only after all rows have loaded.
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetPartInquiryLookup";
                // CommandTimeout 0 lets the procedure run without a time limit.
                cm.CommandTimeout = 0;
                cm.Parameters.AddWithValue("@CompanyID", criteria.Company_ID);
	            cm.Parameters.AddWithValue("@LocationID", criteria.Location_ID);
                cm.Parameters.AddWithValue("@ProductDetailID", criteria.ProductDetailID);
	            cm.Parameters.AddWithValue("@PricebookID", criteria.PricebookID);
	            cm.Parameters.AddWithValue("@CategoryID", criteria.CategoryID);
	            cm.Parameters.AddWithValue("@GroupID", criteria.GroupID);
	            cm.Parameters.AddWithValue("@ClassID", criteria.ClassID);
	            cm.Parameters.AddWithValue("@StockClassID", criteria.StockClassID);
	            cm.Parameters.AddWithValue("@PricingSourceID", criteria.PricingSourceID);
	            cm.Parameters.AddWithValue("@ProductID", criteria.ProductID);
                cm.Parameters.AddWithValue("@PartNumber", criteria.PartNumber);
	            cm.Parameters.AddWithValue("@PartDescription", criteria.PartDescription);
	            cm.Parameters.AddWithValue("@PrimaryBin", criteria.PrimaryBin);
                // SafeDataReader turns database nulls into default values for PartInquiryItem.
                // Rows are added in the order the procedure returns them.
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(PartInquiryItem.GetPartInquiryItem(dr));
                    }
                }
            }
        }

        #endregion

    }
}
