/*
 * Read-only list of receivables aging rows split by document type, for one company.
 * GetWebReceivablesDocumentType passes the company id in FilterCriteria to the CSLA data portal,
 * which creates the list through the private constructor and calls DataPortal_Fetch. The fetch
 * opens a connection, runs Web_ReceivablesAging_DocumentType with @CompanyID and adds one
 * WebReceivableDocumentType per row, in reader order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [System.Serializable]
    public class WebReceivablesDocumentType : ReadOnlyListBase<WebReceivablesDocumentType, WebReceivableDocumentType>
    {
        #region Factory Methods

        private WebReceivablesDocumentType()
        { /* Require use of factory method */ }

        [Serializable()]
        private class FilterCriteria
        {
            public int CompanyID;

            public FilterCriteria(int companyid)
            {
                this.CompanyID = companyid;
            }
        }

        public static WebReceivablesDocumentType GetWebReceivablesDocumentType(int companyid)
        {
            return DataPortal.Fetch<WebReceivablesDocumentType>(new FilterCriteria(companyid));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Loads a collection of WebReceivableDocumentType objects.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Change events are suppressed and the read-only flag lifted so rows can be added
            // without an event each. Both are set back once loading ends.
            this.RaiseListChangedEvents = false;
            this.IsReadOnly = false;

            // Debug-only start time, removed from release builds.
            System.Diagnostics.Debug.WriteLine(System.DateTime.Now.ToString());

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
                System.Diagnostics.Debug.WriteLine("Closing Connection");
            }
            this.IsReadOnly = true;
            this.RaiseListChangedEvents = true;

        }

        /// <summary>
        /// Loads WebReceivableDocumentType objects.
        /// </summary>
        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                // Zero removes the command time limit.
                cm.CommandTimeout = 0;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "Web_ReceivablesAging_DocumentType";
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(WebReceivableDocumentType.GetWebReceivableDocumentType(dr));
                    }
                }
            }
        }
        #endregion
    }
}
