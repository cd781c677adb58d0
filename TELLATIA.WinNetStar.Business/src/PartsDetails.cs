/*
 * Loads a read-only list of PartsDetail rows for a company and date range, narrowed by optional
 * filters. GetPartsDetails packs its arguments into a FilterCriteria and asks CSLA's DataPortal to
 * fetch. The DataPortal then runs DataPortal_Fetch, which opens a SQL connection and calls
 * ExecuteFetch. ExecuteFetch runs the RetrievePartsDetailReport stored procedure and adds one
 * PartsDetail for each row, in the order the reader returns them.
 */
using System;
using System.Data.SqlClient;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Read-only list whose items are PartsDetail. Items can only be added inside DataPortal_Fetch,
    /// while IsReadOnly is switched off.
    /// </summary>
    [Serializable()]
    public class PartsDetails : ReadOnlyListBase<PartsDetails, PartsDetail>
    {

        #region "Constructor"

        /// <summary>
        /// Private, so callers must use GetPartsDetails. The DataPortal creates the instance itself
        /// before calling DataPortal_Fetch.
        /// </summary>
        private PartsDetails()
        { }
        #endregion

        #region "Factory methods  "

        public static PartsDetails GetPartsDetails(int companyid, DateTime datefrom, DateTime dateto, bool withUDF, int filterlocationid, string filterdocumenttype, int filterpricebook, int filteroemvendor, string filteritemnumber, string filteritemdescription, string filtername)
        {

            return DataPortal.Fetch<PartsDetails>(new FilterCriteria(companyid, datefrom, dateto, withUDF, filterlocationid, filterdocumenttype, filterpricebook, filteroemvendor, filteritemnumber, filteritemdescription, filtername));
        }

        /// <summary>
        /// Carries the filter values to DataPortal_Fetch. It is Serializable so it can pass through
        /// the DataPortal along with the request.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {

            public int _companyid;
            public DateTime _datefrom;
            public DateTime _dateto;
            
            public int FilterLocationID;
            public string FilterDocumentType;
            public int FilterPriceBook;
            public int FilterOEMVendor;
            public string FilterItemNumber;
            public string FilterItemDescription;
            public string FilterName;
            public Boolean _withudf;


            /// <summary>
            /// The item number, item description and name filters are trimmed, so none of them may
            /// be null or Trim will throw. The document type filter is passed on untouched.
            /// </summary>
            public FilterCriteria(int companyid, DateTime datefrom, DateTime dateto, bool withudf, int filterlocationid, string filterdocumenttype, int filterpricebook, int filteroemvendor, string filteritemnumber, string filteritemdesciption, string filtername)
            {
                this._companyid = companyid;
                this._datefrom = datefrom;
                this._dateto = dateto;
                this._withudf = withudf;
                              
                this.FilterLocationID = filterlocationid;
                this.FilterDocumentType = filterdocumenttype;
                this.FilterPriceBook = filterpricebook;
                this.FilterOEMVendor = filteroemvendor;
                this.FilterItemNumber = filteritemnumber.Trim();
                this.FilterItemDescription = filteritemdesciption.Trim();
                this.FilterName = filtername.Trim();
                // A non-empty text filter gets '%', SQL's LIKE wildcard for any trailing
                // characters. For example, " ABC " becomes "ABC%", while an empty filter stays "".
                if (this.FilterItemNumber != "")
                {
                    this.FilterItemNumber = this.FilterItemNumber + "%";
                }
                if (this.FilterItemDescription != "")
                {
                    this.FilterItemDescription = this.FilterItemDescription + "%";
                }
                if (this.FilterName != "")
                {
                    this.FilterName = this.FilterName + "%";
                }
            }
        }

        

        #endregion

        #region "DataPortal Methods"

        /// <summary>
        /// List-change events are switched off and IsReadOnly is cleared while rows are added,
        /// because Add is refused while the list is read-only. Both are restored after the
        /// connection closes.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                this.ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // A CommandTimeout of 0 lets the report query run with no time limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "RetrievePartsDetailReport";
                cm.Parameters.AddWithValue("@CompanyID", criteria._companyid);

                cm.Parameters.AddWithValue("@DateFrom", criteria._datefrom);

                cm.Parameters.AddWithValue("@DateTo", criteria._dateto);

                cm.Parameters.AddWithValue("@FilterLocationID", criteria.FilterLocationID);
                cm.Parameters.AddWithValue("@FilterDocumentType", criteria.FilterDocumentType);
                cm.Parameters.AddWithValue("@FilterPriceBook", criteria.FilterPriceBook);
                cm.Parameters.AddWithValue("@FilterOEMVendor", criteria.FilterOEMVendor);
                cm.Parameters.AddWithValue("@FilterItemNumber", criteria.FilterItemNumber);

                cm.Parameters.AddWithValue("@FilterItemDescription", criteria.FilterItemDescription);

                cm.Parameters.AddWithValue("@FilterName", criteria.FilterName);

                // The UDF flag is passed on as @WithCustomerUDF. Any of the UDF, code or POS
                // columns that come back missing are skipped by PartsDetail's catch blocks.
                cm.Parameters.AddWithValue("@WithCustomerUDF", criteria._withudf);

                using (Csla.Data.SafeDataReader dr = new Csla.Data.SafeDataReader(cm.ExecuteReader()))
                {
                    // Each Read moves the reader to the next row before PartsDetail reads it, so
                    // items are created in the order the result set returns its rows.
                    while (dr.Read())
                    {
                        this.Add(PartsDetail.GetPartsDetail(dr));
                    }
                }
            }
        }
        #endregion
    }
}
