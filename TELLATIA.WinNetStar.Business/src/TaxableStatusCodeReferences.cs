/*
 * Loads all taxable status code references into a read-only list, for example to fill a drop-down.
 * GetTaxableStatusCodeReferences checks CanGetObject, the CSLA data portal calls DataPortal_Fetch,
 * and ExecuteFetch adds one TaxableStatusCodeReference for each row the stored procedure returns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Read-Only list of Taxable Status
    /// </summary>
    [Serializable()]
    public class TaxableStatusCodeReferences : Csla.ReadOnlyListBase<TaxableStatusCodeReferences, TaxableStatusCodeReference>
    {
        #region Factory Methods
        /// <summary>
        /// Returns true in every case, so GetTaxableStatusCodeReferences never throws its
        /// SecurityException.
        /// </summary>
        public static bool CanGetObject()
        {
            return true;
        }
        private TaxableStatusCodeReferences()
        { }

        /// <summary>
        /// Returns a read only collection of all Taxable Status Codes to populate a drop down box
        /// </summary>
        public static TaxableStatusCodeReferences GetTaxableStatusCodeReferences()
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a TaxableStatusCodeReferences");
            // The data portal uses the FilterCriteria type to pick the matching DataPortal_Fetch
            // overload. The criteria carry no values, so every row is loaded.
            return Csla.DataPortal.Fetch<TaxableStatusCodeReferences>(new FilterCriteria());
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Loads a <see cref="TaxableStatusCodeReferences" /> collection.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List-changed events are suspended while rows are added, and IsReadOnly is lifted
            // because Add is refused on a read-only list. Both are restored after the connection
            // closes.
            this.RaiseListChangedEvents = false;
            this.IsReadOnly = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            this.IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cmd = cn.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                // A timeout of 0 lets the fetch wait for as long as the server takes.
                cmd.CommandTimeout = 0;
                cmd.CommandText = "GetTaxableStatusCodeReferences";

                using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(TaxableStatusCodeReference.GetTaxableStatusCodeReference(dr));
                    }
                }
            }
        }
        #endregion

        #region Nested types
        [Serializable()]
        private class FilterCriteria
        {
            public FilterCriteria()
            {
                
            }
        }
        #endregion
    }
}
