/*
 * Loads, as a CSLA list, every gross pay item detail row for one company through one stored
 * procedure, turning each row into a GrossPayItemDetail. A lookup variant adds an extra entry at
 * the front, and two helpers filter out inactive items and read an item's pay stub flag.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class GrossPayItemDetails : Csla.BusinessListBase<GrossPayItemDetails, GrossPayItemDetail>
    {

        /// <summary>
        /// Filter callback. Active items always pass; an inactive item passes only when its Id
        /// equals filtervalue. With filtervalue 7, an inactive item with Id 7 stays and one with Id
        /// 3 is dropped. filtervalue must be a boxed int.
        /// </summary>
        public static bool FilterInactive(object item, object filtervalue)
        {
            if (!((GrossPayItemDetail)item).Inactive)
                return true;
            else
                if (((GrossPayItemDetail)item).Id == (int)filtervalue)
                    return true;
                else
                    return false;
        }

        /// <summary>
        /// Returns PrintOnPayStub of the first item in list order whose GpiId equals id, and false
        /// when none matches.
        /// </summary>
        public bool ExcludeFromPaycheck(int id)
        {
            foreach (GrossPayItemDetail g in this)
                if (g.GpiId == id)
                    return g.PrintOnPayStub;
            return false;
        }

        #region Factory Methods

        private GrossPayItemDetails()
        { /* require use of factory methods */
        }

        public static GrossPayItemDetails NewGrossPayItemDetails()
        {
            // Returns an empty list without touching the database.
            return new GrossPayItemDetails();
        }

        public static GrossPayItemDetails GetGrossPayItemDetails(int companyid)
        {
            return DataPortal.Fetch<GrossPayItemDetails>(new FilterCriteria(companyid));
        }

        public static GrossPayItemDetails GetGrossPayItemDetails_ForLookup(int companyid)
        {
            GrossPayItemDetails gitems = DataPortal.Fetch<GrossPayItemDetails>(new FilterCriteria(companyid));
            // Adds an entry at position 0, ahead of the fetched rows, built from 0, an empty
            // string and false.
            gitems.Insert(0, GrossPayItemDetail.GetGrossPayItemDetail_ForLookupOnly(0, "", false));
            return gitems;

        }

        #endregion

        #region Criteria

        [Serializable()]
        private class FilterCriteria
        {
            public int CompanyID;

            public FilterCriteria(int companyid)
            {
                this.CompanyID = companyid;
            }
        }
        #endregion

        #region Data Access

        void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Stops a ListChanged event from firing for each added row. Events are turned back on
            // after the connection closes.
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetGrossPayItemDetails";
                // A timeout of 0 means no limit, so the procedure is waited on however long it
                // runs.
                cm.CommandTimeout = 0;
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // The detail factory receives the reader positioned on the current row.
                        this.Add(GrossPayItemDetail.GetGrossPayItemDetail(dr));
                    }
                }
            }
        }

        #endregion
    }
}
