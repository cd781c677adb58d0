/*
 * Loads a read-only list of MfgCOACategory items for one manufacturer, account classification and
 * NAVCOAID by running the GetManufacturerCOACategoryCodes stored procedure. The public static
 * factory wraps the three values in a private FilterCriteria and hands it to DataPortal.Fetch.
 * DataPortal.Fetch creates the list and calls DataPortal_Fetch, which opens a connection;
 * ExecuteFetch then turns each result row into one item.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class MfgCOACategories : ReadOnlyListBase<MfgCOACategories, MfgCOACategory>
    {
        #region Factory Methods

        private MfgCOACategories()
        { /* require use of factory methods */ }

        public static MfgCOACategories GetMfgCOACategories(string mfg, string accountclassification, int navcoaid)
        {
            return DataPortal.Fetch<MfgCOACategories>(new FilterCriteria(mfg, accountclassification, navcoaid));
        }

        #endregion

        #region Criteria

        /// <summary>
        /// Serializable because the data portal may carry the criteria to another process before
        /// DataPortal_Fetch runs.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public string Manufacturer;
            public string AccountClassification;
            public int NAVCOAID;

            public FilterCriteria(string mfg, string accountclassification, int navcoaid)
            {
                Manufacturer = mfg;
                AccountClassification = accountclassification;
                NAVCOAID = navcoaid;  
            }
        }

        #endregion

        #region Data Access

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // The list is unlocked and change events are muted while rows are added, then both are
            // restored, so callers get one finished read-only list rather than an event per row.
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetManufacturerCOACategoryCodes";
                // Zero removes the command time limit, so a slow procedure blocks the caller
                // instead of timing out.
                cm.CommandTimeout = 0;
                cm.Parameters.AddWithValue("@Manufacturer", criteria.Manufacturer);
                cm.Parameters.AddWithValue("@AccountClassification", criteria.AccountClassification);
                cm.Parameters.AddWithValue("@NAVCOAID", criteria.NAVCOAID);
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each item is built from the reader's current row, in the order the
                        // procedure returns them.
                        Add(MfgCOACategory.GetMfgCOACategory(dr));
                    }
                }
            }
        }
        #endregion
    }


}
