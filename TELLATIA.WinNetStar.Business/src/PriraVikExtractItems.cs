/*
 * Loads a read-only list of PriraVikExtractItem rows for one location and party.
 * GetPriraVikExtractItems checks CanGetObject, then passes a FilterCriteria to the CSLA
 * DataPortal, which creates the list and calls the private DataPortal_Fetch. That method opens a
 * connection, runs the GetPriraVikServiceExtract stored procedure and adds one item per returned
 * row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class PriraVikExtractItems : ReadOnlyListBase<PriraVikExtractItems, PriraVikExtractItem>
    {
        #region Authorization Rules

        /// <summary>
        /// Always returns true, so the check in the factory never throws.
        /// </summary>
        public static bool CanGetObject()
        {
            return true;
        }
        #endregion

        #region Factory Methods

        private PriraVikExtractItems()
        { /* require use of factory methods */ }

        public static PriraVikExtractItems GetPriraVikExtractItems(int LocationID, int PartyID)
        {
            if (!PriraVikExtractItems.CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a PriraVikExtractItems");

            return DataPortal.Fetch<PriraVikExtractItems>(new FilterCriteria(LocationID, PartyID));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Serializable so the criteria can travel through the data portal; DataPortal_Fetch is
        /// matched by this parameter type.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int LocationID;
            public int PartyID;

            public FilterCriteria(int l, int p)
            {
                LocationID = l;
                PartyID = p;
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Adding to a ReadOnlyListBase requires IsReadOnly to be false, and list-change events
            // are turned off so bound controls are not notified once per row; both are restored
            // after the fetch.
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
                cm.CommandType = CommandType.StoredProcedure;
                // A timeout of 0 lets the procedure run with no time limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "GetPriraVikServiceExtract";
                cm.Parameters.AddWithValue("@Location_ID", criteria.LocationID);
                cm.Parameters.AddWithValue("@Party_ID", criteria.PartyID);

                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(PriraVikExtractItem.GetPriraVikExtractItem(dr));
                    }
                }
            }
        }
        #endregion
    }
}
