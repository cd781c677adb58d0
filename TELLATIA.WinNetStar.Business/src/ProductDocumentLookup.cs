using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Csla;
using Csla.Data;
using System.Security.Principal;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// ProductDocumentLookup (read only list).<br/>
    /// This is a genenerated <see cref="ProductDocumentLookup"/> business object.
    /// </summary>

    [Serializable()]
    public class ProductDocumentLookup : ReadOnlyListBase<ProductDocumentLookup, ProductDocumentItem>
    {
        #region Authorization Rules

        /// <summary>
        /// Determines whether the current user can get a <see cref="ProductDocumentLookup"/> object.
        /// </summary>
        /// <returns>A <see cref="System.Boolean"/> value indicating whether the user is authorized to perform this action.</returns>
        public static bool CanGetObject()
        {
            // No role check, so the security exception in the factory is never raised as written.
            return true; // everyone can see
        }
        #endregion

        #region Constructors

        private ProductDocumentLookup()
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
            public int ProductDetail_ID;
            public string SelDocType;
            public DateTime FromDate;
            public DateTime ToDate;
            public string Name;
            public bool OnlyCommitted;

            // constructor to create the filter
            public FilterCriteria(int productdetailid, string seldoctype, DateTime fromdate, DateTime todate, string name, bool onlycommitted)
            {
                ProductDetail_ID = productdetailid;
                SelDocType = seldoctype;
                FromDate = fromdate;
                ToDate = todate;
                Name = name;
                OnlyCommitted = onlycommitted;
            }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Gets every document line for one product that matches the filters. Filtering by document
        /// type, dates, name and committed-only is done by the stored procedure.
        /// </summary>
        public static ProductDocumentLookup GetProductDocumentLookup(int productdetailid, string seldoctype, DateTime fromdate, DateTime todate, string name, bool onlycommitted)
        {
            if (!ProductDocumentLookup.CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a ProductDocumentLookup");

            return DataPortal.Fetch<ProductDocumentLookup>(new FilterCriteria(productdetailid, seldoctype, fromdate, todate, name, onlycommitted));
        }

        #endregion

        #region Data Access


        // this function is a new CSLA.Net feature. Notice the criteria class (FilterCriteria)
        // in the brackets. This function is basically OVERLOADED in vb.net terms. It does'nt replace the
        // default/original DataPortal_Fetch function, but adds a version that takes an extra parameter which is
        // a predefined, user-specified criteria class. 
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Events are suppressed and the read-only flag is lifted only for the time of loading;
            // adding to a read-only list throws, so the flag must be false before ExecuteFetch.
            this.RaiseListChangedEvents = false;

            // allow write operations on the list
            this.IsReadOnly = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }

            // don't allow write operations on the list
            this.IsReadOnly = true;

            // Restored last, after the list is locked again, so bound controls get one refresh of
            // the final, read-only contents.
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cmd = cn.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "GetProductDocumentLookup";
                // No timeout, so a wide date range can keep the call waiting indefinitely.
                cmd.CommandTimeout = 0;

                cmd.Parameters.AddWithValue("@ProductDetail_ID", criteria.ProductDetail_ID);
                // The string values are passed as given; a null Name or SelDocType is passed
                // as DBNull.Value, so SqlClient sends it as a database null.
                cmd.Parameters.AddWithValue("@DocumentType", (object)criteria.SelDocType ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@FromDate", criteria.FromDate);
                cmd.Parameters.AddWithValue("@ToDate", criteria.ToDate);
                cmd.Parameters.AddWithValue("@Name", (object)criteria.Name ?? DBNull.Value);
                // The parameter name is spelled as the procedure expects it and must keep that
                // spelling to bind.
                cmd.Parameters.AddWithValue("@OnlyComitted", criteria.OnlyCommitted);

                using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(ProductDocumentItem.GetProductDocumentItem(dr));
                    }
                }
            }
        }

        #endregion
    }
}
