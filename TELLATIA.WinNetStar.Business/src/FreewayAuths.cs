/*
 * Loads a read-only list of FreewayAuth rows through the CSLA data portal, filtered by an optional
 * customer ID and document type. Each public factory packs its arguments into a private
 * FilterCriteria and hands it to DataPortal.Fetch, which lands in DataPortal_Fetch. That method
 * opens a connection, and ExecuteFetch chooses one of three stored procedures based on which
 * filters are non-empty, then turns each returned row into a child through
 * FreewayAuth.GetFreewayAuth.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business {
    [Serializable()]
    public class FreewayAuths : ReadOnlyListBase<FreewayAuths, FreewayAuth> {
        
        #region Authorization Rules

        public static bool CanGetObject() {
            return true;
        }

        #endregion

        #region Factory Methods

        private FreewayAuths() { /* require use of factory methods */ }

    public static FreewayAuths GetFreewayAuths() {
            if (!CanGetObject())
            {
                throw new System.Security.SecurityException("User not authorized to view a FreewayAuths");
            }
            // Passing empty strings for both filters makes ExecuteFetch call the unfiltered
            // procedure.
            return DataPortal.Fetch<FreewayAuths>(new FilterCriteria("", ""));
        }

        public static FreewayAuths GetFreewayAuths(string customerID)
        {
            return DataPortal.Fetch<FreewayAuths>(new FilterCriteria(customerID, ""));
        }

        public static FreewayAuths GetFreewayAuths(string customerID, string documentType)
        {
            return DataPortal.Fetch<FreewayAuths>(new FilterCriteria(customerID, documentType));
        }
        

        #endregion

        #region Data Access
        [Serializable()]
        private class FilterCriteria
        {
            public string CustomerID = string.Empty;
            public string DocumentType = string.Empty;

            public FilterCriteria(string customerid, string documenttype)
            {
                this.CustomerID = customerid;
                this.DocumentType = documenttype;
            }

        }

        private void DataPortal_Fetch(FilterCriteria criteria) {
            // List-changed events are muted and the read-only lock is lifted only while rows are
            // added, so Add works and binding sees one refresh; both are restored after the
            // connection is disposed.
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection)) {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria) {
            using (SqlCommand cm = cn.CreateCommand()) {
                cm.CommandType = CommandType.StoredProcedure;
                // A timeout of zero removes the ADO.NET command limit, so a slow query waits as
                // long as it takes.
                cm.CommandTimeout = 0;

                // The customer ID decides first: with no customer ID the document type is ignored,
                // so ("", "X") still runs GetFreewayAuths; ("C1", "X") sends both parameters, and
                // ("C1", "") or ("C1", null) filters by customer only.
                if (String.IsNullOrEmpty(criteria.CustomerID))
                {
                    cm.CommandText = "GetFreewayAuths";
                }
                else if (!String.IsNullOrEmpty(criteria.DocumentType))
                {
                    cm.CommandText = "GetFreewayAuthsForCustomerIDandDocType";
                    cm.Parameters.AddWithValue("@CustomerID", criteria.CustomerID);
                    cm.Parameters.AddWithValue("@DocType", criteria.DocumentType);
                }
                else
                {
                    cm.CommandText = "GetFreewayAuthsForCustomerID";
                    cm.Parameters.AddWithValue("@CustomerID", criteria.CustomerID);
                }

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader())) {
                    while (dr.Read()) {
                        this.Add(FreewayAuth.GetFreewayAuth(dr));
                    }
                }
            }
        }
        #endregion
    }
}
