/*
 * Loads and saves the sales tax calculator rows of one location. The fetch runs the
 * GetLocationPrefsTaxCalculatorItems stored procedure for the location ID in the criteria and
 * turns each returned row into a child item. Saving walks the list on one connection, inserting
 * new rows and updating loaded ones, and passes this list to each child.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// A location's choice of sales tax calculator per state (editable root list); the row with an
    /// empty state abbreviation is the location-wide default.
    /// </summary>
    [Serializable()]
    public class LocationPrefsTaxCalculatorItems : BusinessListBase<LocationPrefsTaxCalculatorItems, LocationPrefsTaxCalculatorItem>
    {
        #region Business Methods

        /// <summary>
        /// Creates a blank child and adds it before returning it, so a bound grid's new row is
        /// already part of what the next save writes.
        /// </summary>
        protected override object AddNewCore()
        {
            LocationPrefsTaxCalculatorItem obj = LocationPrefsTaxCalculatorItem.NewLocationPrefsTaxCalculatorItem();
            Add(obj);
            return obj;
        }

        #endregion

        #region Factory Methods

        private LocationPrefsTaxCalculatorItems()
        { /* require use of factory methods */ }

        /// <summary>
        /// Loads the rows of the given location.
        /// </summary>
        public static LocationPrefsTaxCalculatorItems GetLocationPrefsTaxCalculatorItems(int locationid)
        {
            return DataPortal.Fetch<LocationPrefsTaxCalculatorItems>(new Criteria(locationid));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Carries the location ID through the data portal and is marked serializable so it can be
        /// passed to wherever the portal runs the fetch.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            public int locationid;

            public Criteria(int locationid)
            {
                this.locationid = locationid;
            }
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            // Events are off while rows are added one at a time, so bound controls are not
            // notified for every row; they are turned back on once the reader is done.
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandTimeout = 0;
                    cm.CommandText = "GetLocationPrefsTaxCalculatorItems";
                    cm.Parameters.AddWithValue("@LocationID", criteria.locationid);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                            Add(LocationPrefsTaxCalculatorItem.GetLocationPrefsTaxCalculatorItem(dr));
                    }
                }
            }
            RaiseListChangedEvents = true;
        }

        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Only the items still in the list are written here, and each item's IsNew flag
                // picks between an insert and an update.
                foreach (LocationPrefsTaxCalculatorItem obj in this)
                {
                    if (obj.IsNew)
                        obj.Insert(cn, this);
                    else
                        obj.Update(cn, this);
                }
            }
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
