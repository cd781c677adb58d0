/*
 * Loads a read-only list of inventory transfer rows for one company and date range through the
 * GetInventoryTransferList procedure. It builds one ITItem per row, in the order the procedure
 * returns them.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;


namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// ITItems Business Class
    /// </summary>
    [Serializable()]
    public class ITItems : ReadOnlyListBase<ITItems, ITItem>
    {

        #region Constructors

        private ITItems() { }

        #endregion

        #region Factory Methods

        /// <summary>
        /// ITItems Fetch Method
        /// </summary>
        /// <param name="EndDate"></param>
        /// <param name="CompanyID"></param>
        /// <param name="StartDate"></param>
        /// <returns></returns>
        public static ITItems GetITItems(int CompanyID, DateTime StartDate, DateTime EndDate)
        {
            // The dates are passed to the procedure as given; no time part is stripped here.
            return DataPortal.Fetch<ITItems>(new FilterCriteria(CompanyID, StartDate, EndDate));
        }

        #endregion

        #region Criteria Button

        /// <summary>
        /// ITItems FilterCriteria Class
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int CompanyID;
            public DateTime StartDate;
            public DateTime EndDate;
          

            public FilterCriteria(int CompanyID, DateTime StartDate, DateTime EndDate)
            {
                this.CompanyID = CompanyID;
                this.StartDate = StartDate;
                this.EndDate = EndDate;
               
            }

        }

        #endregion

        #region Data Access Region

        private void DataPortal_Fetch(FilterCriteria criteria)
        {

            // The list is opened for adding with change notifications off while rows load, then
            // locked again with notifications back on. Bound controls therefore see no per-row
            // events.
            RaiseListChangedEvents = false;
            IsReadOnly = false;

           using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
           {
                cn.Open();

                // The read runs on a plain connection with no SQL transaction, and the connection
                // closes when the using block ends.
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

                cm.CommandText = "GetInventoryTransferList";

                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                cm.Parameters.AddWithValue("@StartDate", criteria.StartDate);
                cm.Parameters.AddWithValue("@EndDate", criteria.EndDate);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {

                    // An empty result leaves an empty list.
                    while (dr.Read())
                    {
                        Add(ITItem.GetITItem(dr));
                    }
                }
            }
        }
        #endregion

    }
}
