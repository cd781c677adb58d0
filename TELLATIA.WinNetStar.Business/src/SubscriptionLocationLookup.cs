/*
 * Loads all locations of one company, with their price books and the price books' child rows, from
 * one call to GetSubscriptionLocationLookup. The call returns three result sets that are read in
 * order: locations, price books, then price-book child rows. Each row in the later sets is
 * attached by ID to an item already loaded, so the order of the sets matters.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;


namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// SubscriptionLocationLookup Business Class
    /// </summary>
    [Serializable()]
    public class SubscriptionLocationLookup : ReadOnlyListBase<SubscriptionLocationLookup, SubscriptionLocationItem>
    {

        #region Constructors

        private SubscriptionLocationLookup() { }

        #endregion

        #region Factory Methods

        public static SubscriptionLocationLookup GetSubscriptionLocationLookup(int Company_ID)
        {

            return DataPortal.Fetch<SubscriptionLocationLookup>(new FilterCriteria(Company_ID));
        }

        #endregion

        #region Criteria Button

        /// <summary>
        /// SubscriptionLocationLookup FilterCriteria Class
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int Company_ID;
            

            public FilterCriteria(int company_id)
            {
                this.Company_ID = company_id;
                
               
            }
        }
     
        #endregion

        #region Data Access Region
        
        /// <summary>
        /// Linear scan by location ID, returning the first match or null when no item has that ID.
        /// </summary>
        private SubscriptionLocationItem FindById(int id)
        {

            foreach (SubscriptionLocationItem item in this)
            {
                if (item.LocationId == id)
                {
                    return item;
                }
            }
            return null;
        }

        private void LoadChildren(SafeDataReader dr)
        {
            // Runs once the location rows are used up. Each price-book row's Location_ID picks the
            // location that owns it.
            dr.NextResult();

            while (dr.Read())
            {
                this.FindById(dr.GetInt32("Location_ID")).LoadChild(dr);
            }

            // Third set: each row names its Location_ID, and LoadGrandChild uses its PriceBook_ID
            // to find the price book within that location.
            dr.NextResult();

            while (dr.Read())
            {
                this.FindById(dr.GetInt32("Location_ID")).LoadGrandChild(dr);
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {

            // Opens the list for adding with notifications off during the load, then locks it and
            // restores notifications.
            RaiseListChangedEvents = false;
            IsReadOnly = false;

          using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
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
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                 cm.CommandTimeout = 0;

                cm.CommandText = "GetSubscriptionLocationLookup";

                cm.Parameters.AddWithValue("@Company_ID",criteria.Company_ID );

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {

                    // An empty first set still lets LoadChildren read the later sets.
                    while (dr.Read())
                    {
                        Add(SubscriptionLocationItem.GetSubscriptionLocationItem(dr));
                    }

                    // Runs on the same open reader after the first set is consumed, so all three
                    // sets come from one database call.
                    LoadChildren(dr);                    
                }
            }
        }
        #endregion

    }
}
