/*
 * Loads a read-only list of ToBeOrderedNewItem rows through the CSLA data portal, choosing one of
 * three stored procedures from the criteria given. Each static GetToBeOrderedNewLookup overload
 * packs its arguments into FilterCriteria and calls DataPortal.Fetch, which reaches
 * DataPortal_Fetch. That method opens a connection and lets ExecuteFetch add one item per row from
 * up to two result sets. The list is writable, and its change events are muted, only while it
 * fills.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Csla;
using Csla.Data;


namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class ToBeOrderedNewLookup : ReadOnlyListBase<ToBeOrderedNewLookup, ToBeOrderedNewItem>
    {
        /// <summary>
        /// Carries the filter through the data portal, hence Serializable; fields an overload
        /// doesn't use keep their defaults of MinValue, 0 or an empty string.
        /// </summary>
        [Serializable]
        private class FilterCriteria
        {
            public DateTime StartDate = DateTime.MinValue;
            public DateTime EndDate = DateTime.MinValue;
            public int CompanyID = 0;
            public int LocationID = 0;
            public int ItemID = 0;
            public string ItemList = string.Empty;

            public FilterCriteria(DateTime startdate, DateTime enddate, int companyid, int locationid, int itemid, string itemlist)
            {
                StartDate = startdate;
                EndDate = enddate;
                CompanyID = companyid;
                LocationID = locationid;
                ItemID = itemid;
                ItemList = itemlist;
            }
        }

        /// <summary>
        /// Private, so instances come only from the factory overloads through the portal.
        /// </summary>
        private ToBeOrderedNewLookup() { }

        /// <summary>
        /// Date-range and company query; ItemID 0 and an empty ItemList send ExecuteFetch to the
        /// GetToBeOrderedNewLookup procedure.
        /// </summary>
        public static ToBeOrderedNewLookup GetToBeOrderedNewLookup(DateTime startdate, DateTime enddate, int companyid)
        {
            return DataPortal.Fetch<ToBeOrderedNewLookup>(new FilterCriteria(startdate, enddate, companyid, 0, 0, string.Empty));
        }

        /// <summary>
        /// A nonzero itemid selects the by-product procedure.
        /// </summary>
        public static ToBeOrderedNewLookup GetToBeOrderedNewLookup(int locationid, int itemid)
        {
            return DataPortal.Fetch<ToBeOrderedNewLookup>(new FilterCriteria(DateTime.MinValue, DateTime.MinValue, 0, locationid, itemid, string.Empty));
        }

        /// <summary>
        /// Passes itemid 0 so a nonempty itemlist selects the item-list procedure.
        /// </summary>
        public static ToBeOrderedNewLookup GetToBeOrderedNewLookup(int locationid, string itemlist)
        {
            return DataPortal.Fetch<ToBeOrderedNewLookup>(new FilterCriteria(DateTime.MinValue, DateTime.MinValue, 0, locationid, 0, itemlist));
        }

        /// <summary>
        /// ReadOnlyListBase rejects Add while IsReadOnly is true, so it is lifted for the fill and
        /// set again after; muting list-change events avoids one event per added row.
        /// </summary>
        private void DataPortal_Fetch(ToBeOrderedNewLookup.FilterCriteria criteria)
        {
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;

            using (SqlConnection cn =
              new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }

            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, ToBeOrderedNewLookup.FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                // ItemID takes precedence over ItemList, which takes precedence over the date
                // range: for example (locationid 5, itemid 0) fails the first two tests and calls
                // GetToBeOrderedNewLookup with MinValue dates and Company_ID 0.
                if (criteria.ItemID != 0)
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandTimeout = 0;
                    cm.CommandText = "GetToBeOrderedNewLookupByProduct";
                    cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
                    cm.Parameters.AddWithValue("@ItemID", criteria.ItemID);
                }
                else if (criteria.ItemList != string.Empty)
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandTimeout = 0;
                    cm.CommandText = "GetToBeOrderedNewLookupByItemList";
                    cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
                    cm.Parameters.AddWithValue("@ItemList", criteria.ItemList);
                }
                else
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandTimeout = 0;
                    cm.CommandText = "GetToBeOrderedNewLookup";
                    cm.Parameters.AddWithValue("@StartDate", criteria.StartDate);
                    cm.Parameters.AddWithValue("@EndDate", criteria.EndDate);
                    cm.Parameters.AddWithValue("@Company_ID", criteria.CompanyID);
                }

                // Rows of the first result set are added, then rows of a second result set, if the
                // procedure returns one, are appended to the same list.
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                        this.Add(ToBeOrderedNewItem.GetToBeOrderedNewItem(dr));
                    dr.NextResult();
                    while (dr.Read())
                        this.Add(ToBeOrderedNewItem.GetToBeOrderedNewItem(dr));

                }
            }
        }
    }
}
