/*
 * Loads a read-only list of inventory rows matching a search by company, location, price book,
 * part number, vendor and division, plus an include-all-companies flag. GetNoStockInventoryLookup
 * packs the seven arguments into a FilterCriteria and passes it to the CSLA data portal, which
 * calls DataPortal_Fetch. That method opens a SQL connection, and ExecuteFetch runs one stored
 * procedure and adds a NoStockInventoryItem for each row, in the order the procedure returns them.
 */
using System;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class NoStockInventoryLookup : 
        ReadOnlyListBase<NoStockInventoryLookup, NoStockInventoryItem>
    {
        #region Business Methods

        #endregion

        #region Authorization Rules

        /// <summary>
        /// As written this always returns true, so the factory never throws.
        /// </summary>
        public static bool CanGetObject()
        {
            return true;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Private so callers must go through the factory, while the data portal still creates the
        /// instance itself.
        /// </summary>
        private NoStockInventoryLookup()
        { /* require use of factory method */ }

        #endregion

        #region Factory Methods

        public static NoStockInventoryLookup GetNoStockInventoryLookup(int companyid, int locationid, string pricebook, string partnumber, string oemvendor,
            string oemdivision, bool includeallcompanies)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a NoStockInventoryLookup");
            return DataPortal.Fetch<NoStockInventoryLookup>
                (new FilterCriteria(companyid, locationid, pricebook, partnumber, oemvendor, oemdivision, includeallcompanies));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Serializable so the data portal can carry it to wherever the fetch runs, and its type
        /// selects this class's DataPortal_Fetch.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int CompanyID;
            public int LocationID;
            public string Pricebook = string.Empty;
            public string PartNumber = string.Empty;
            public string OEMVendor = string.Empty;
            public string OEMDivision = string.Empty;
            public bool IncludeAllCompanies;

            public FilterCriteria(int companyid, int locationid, string pricebook, string partnumber, 
                string oemvendor, string oemdivision, bool includeallcompanies)
            {
                CompanyID = companyid;
                LocationID = locationid;
                this.Pricebook = pricebook;
                this.PartNumber = partnumber;
                this.OEMVendor = oemvendor;
                this.OEMDivision = oemdivision;
                this.IncludeAllCompanies = includeallcompanies;
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Events and the read-only flag are turned off only for the load, which lets Add
            // succeed without raising a change event per row. Both are set back afterwards.
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (var cn = new System.Data.SqlClient.SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                this.ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(System.Data.SqlClient.SqlConnection cn, FilterCriteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetNoStockInventoryLookup";
                // Zero means the command never times out.
                cm.CommandTimeout = 0;
                // Each criteria field maps to a procedure parameter of the same name, so renaming
                // one side means renaming the other. AddWithValue infers SQL types from the C#
                // values, so the flag is sent as bit and the strings as nvarchar.
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
                cm.Parameters.AddWithValue("@Pricebook", criteria.Pricebook);
                cm.Parameters.AddWithValue("@PartNumber", criteria.PartNumber);
                cm.Parameters.AddWithValue("@OEMVendor", criteria.OEMVendor);
                cm.Parameters.AddWithValue("@OEMDivision", criteria.OEMDivision);
                cm.Parameters.AddWithValue("@IncludeAllCompanies", criteria.IncludeAllCompanies);
                using (var dr = new Csla.Data.SafeDataReader(cm.ExecuteReader()))
                {
                    // A search with no matching rows leaves an empty list that is still read-only.
                    while (dr.Read())
                    {
                        this.Add(NoStockInventoryItem.GetNoStockInventoryItem(dr));
                    }
                }
            }
        }
        #endregion
    }
}
