/*
 * Loads a read-only list of SourcePriceItem from a stored procedure that returns three result sets
 * in this order: sources, price levels, and matrix rows. The source rows are added first.
 * LoadChildren then walks the other two sets and attaches each row to the item whose DatabaseID
 * equals the row's SourceID. The public factories pick either the company procedure or the
 * location procedure through FilterCriteria. GetSourcePrice lookups fall back to a default item
 * when no ID matches.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class SourcePriceLookup : ReadOnlyListBase<SourcePriceLookup, SourcePriceItem>
    {
        /// <summary>
        /// The scan stops at an exact DatabaseID match; otherwise it returns the last IsDefault
        /// item seen, or null. For example, with [A default, B id 5], asking for 7 returns A and
        /// asking for 5 returns B.
        /// </summary>
        public SourcePriceItem GetSourcePrice(int id)
        {
            SourcePriceItem price_level_reference = null;
            foreach (SourcePriceItem sourcePriceItem in this)
            {
                if (sourcePriceItem.DatabaseID == id)
                {
                    return sourcePriceItem;
                }
                if (sourcePriceItem.IsDefault)
                {
                    price_level_reference = sourcePriceItem;
                }
            }
            return price_level_reference;
        }

        /// <summary>
        /// Same as above, except that the fallback default must also have LocationID equal to
        /// locationid.
        /// </summary>
        public SourcePriceItem GetSourcePrice(int id, int locationid)
        {
            SourcePriceItem price_level_reference = null;
            foreach (SourcePriceItem sourcePriceItem in this)
            {
                if (sourcePriceItem.DatabaseID == id)
                {
                    return sourcePriceItem;
                }
                if (sourcePriceItem.IsDefault && sourcePriceItem.LocationID == locationid)
                {
                    price_level_reference = sourcePriceItem;
                }
            }
            return price_level_reference;
        }

        private SourcePriceLookup()
        { /* Require use of factory method */ }

        /// <summary>
        /// A LocationID of 0 in the criteria makes ExecuteFetch use the company procedure.
        /// </summary>
        public static SourcePriceLookup GetSourcePriceLookupAll(int companyID)
        {
            return DataPortal.Fetch<SourcePriceLookup>(new
                SourcePriceLookup.FilterCriteria(companyID, 0));
        }

        /// <summary>
        /// ExecuteFetch branches on LocationID alone, so passing 0 here runs the company procedure
        /// with CompanyID 0.
        /// </summary>
        public static SourcePriceLookup GetSourcePriceLookup(int locationID)
        {
            return DataPortal.Fetch<SourcePriceLookup>(new 
                SourcePriceLookup.FilterCriteria(0, locationID));
        }

        internal static SourcePriceLookup GetSourcePriceLookup(SafeDataReader dr)
        {
            return new SourcePriceLookup(dr);
        }

        private SourcePriceLookup(SafeDataReader dr)
        {
            Fetch(dr);
        }

        /// <summary>
        /// Used when this list is a child of a larger load; the reader must sit before the first
        /// source row, with the level and matrix sets following it.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // Single object is part of the collection
            this.RaiseListChangedEvents = false;
            this.IsReadOnly = false;
            while (dr.Read())
            {
                this.Add(SourcePriceItem.GetSourcePriceItem(dr));
            }
            // Get child objects
            LoadChildren(dr);

            this.IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        #region Root Data Access

        /// <summary>
        /// The CSLA data portal calls this by convention with the criteria from a factory; the
        /// connection stays open for the whole read, including child rows.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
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

        [Serializable()]
        private class FilterCriteria
        {
            public int LocationID;
            public int CompanyID;

            public FilterCriteria(int companyID, int locationID)
            {
                this.LocationID = locationID;
                this.CompanyID = companyID;
            }
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                // Only LocationID is tested, so CompanyID is ignored whenever a location is given.
                if (criteria.LocationID == 0)
                {
                    cm.CommandText = "GetSourcePriceLookupByCompany";
                    cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID).DbType =
                      System.Data.DbType.Int32;
                }
                else
                {
                    cm.CommandText = "GetSourcePriceLookupByLocation";
                    cm.Parameters.AddWithValue("@LocationID", criteria.LocationID).DbType =
                      System.Data.DbType.Int32;
                }

                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(SourcePriceItem.GetSourcePriceItem(dr));
                    }
                    // Must come after every source row is added, because LoadChildren finds
                    // parents in this list.
                    LoadChildren(dr);
                }
            }
        }

        #endregion Root Data Access

        #region Helper Methods

        private SourcePriceItem FindById(int id)
        {
            foreach (SourcePriceItem sourcePriceItem in this)
            {
                if (sourcePriceItem.DatabaseID == id)
                {
                    return sourcePriceItem;
                }
            }
            return null;
        }

        /// <summary>
        /// Each NextResult moves to the next set: first levels, then matrix rows. A child row whose
        /// SourceID matches no loaded item makes FindById return null, and the call that follows
        /// throws.
        /// </summary>
        private void LoadChildren(SafeDataReader dr)
        {
            // load level child
            dr.NextResult();
            while (dr.Read())
            {
                FindById(dr.GetInt32("SourceID")).LoadLevelChild(dr);
            }
            // load matrix child
            dr.NextResult();
            while (dr.Read())
            {
                FindById(dr.GetInt32("SourceID")).LoadMatrixChild(dr);
            }
        }

        #endregion Helper Methods
    }
}
