/*
 * Loads every row of the GetRentalPeriods stored procedure into a read-only list. The static
 * factory sends an empty criteria object through the CSLA data portal, which calls
 * DataPortal_Fetch. That method opens its own connection, adds one RentalPeriod per reader row and
 * locks the list again, so no rows gives an empty list.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Read-only list of the rental periods, inactive ones included.
    /// </summary>
    [Serializable()]
    public class RentalPeriodList : ReadOnlyListBase<RentalPeriodList, RentalPeriod>
    {
        private RentalPeriodList()
        { /* require use of factory methods */ }

        public static RentalPeriodList GetRentalPeriodList()
        {
            return DataPortal.Fetch<RentalPeriodList>(new FilterCriteria());
        }

        [Serializable()]
        private class FilterCriteria
        {
            public FilterCriteria()
            {
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // The list is read-only outside this method, so Add would be refused unless IsReadOnly
            // is lifted first. Events stay off so bound controls see no change per row.
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (var cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "GetRentalPeriods";
                    using (var dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                            Add(RentalPeriod.GetRentalPeriod(dr));
                    }
                }
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }
    }
}
