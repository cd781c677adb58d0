using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Security;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// LocationGLAccountDefaults (editable root list).
    /// </summary>
    /// <remarks>
    /// The items of the collection are <see cref="LocationGLAccountDefault"/> objects.
    /// </remarks>
    [Serializable]
    public class LocationGLAccountDefaults : Csla.BusinessListBase<LocationGLAccountDefaults, LocationGLAccountDefault>
    {
        /// <summary>
        /// Creates a new child object and adds it to the collection.
        /// </summary>
        protected override object AddNewCore()
        {
            // The child is created through its internal factory so it comes back already marked as
            // a child with its rules checked.
            LocationGLAccountDefault item = LocationGLAccountDefault.NewLocationGLAccountDefault();
            Add(item);
            return item;
        }

        /// <summary>
        /// Determines whether the fetch operation is allowed.
        /// </summary>
        public static bool CanGetObject()
        {
            return true;
        }

        /// <summary>
        /// Determines whether the insert operation is allowed.
        /// </summary>
        public static bool CanAddObject()
        {
            return true;
        }

        /// <summary>
        /// Determines whether the update operation is allowed.
        /// </summary>
        public static bool CanEditObject()
        {
            return true;
        }

        /// <summary>
        /// Determines whether the remove operation is allowed.
        /// </summary>
        public static bool CanDeleteObject()
        {
            return true;
        }

        /// <summary>
        /// Private so callers must go through the factory methods, which run the permission checks.
        /// </summary>
        private LocationGLAccountDefaults() { /* require use of factory methods */ }

        /// <summary>
        /// Creates a new editable root list.
        /// </summary>
        public static LocationGLAccountDefaults NewLocationGLAccountDefaults()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a LocationGLAccountDefaults");
            return new LocationGLAccountDefaults();
        }

        /// <summary>
        /// Gets the stored GLAccountDefaults by LocationId
        /// </summary>
        public static LocationGLAccountDefaults GetLocationGLAccountDefaults(int locationId)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a LocationGLAccountDefaults");
            // Mode 0 selects the per-location stored procedure in ExecuteFetch; the id is a
            // location id.
            return Csla.DataPortal.Fetch<LocationGLAccountDefaults>(new FilterCriteria(locationId, 0));
        }

        /// <summary>
        /// Gets the stored GLAccountDefaults for the Headquarters Location dffined as the Company's location instance
        /// </summary>
        public static LocationGLAccountDefaults GetHeadQuartersGLAccountDefaults(int companyId)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a LocationGLAccountDefaults");
            // Mode 1 selects the headquarters procedure, and here the id is a company id, not a
            // location id.
            return Csla.DataPortal.Fetch<LocationGLAccountDefaults>(new FilterCriteria(companyId, 1));
        }

        /// <summary>
        /// Loads a Csla.BusinessListBase collection with all the appropriate 
        /// child objects from the the data source.
        /// </summary>
        /// <param name="criteria">The FetchByLocationId criteria.</param>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // raise list changed events false
            this.RaiseListChangedEvents = false;
            // Events stay off while loading so bound controls are not refreshed once per row; an
            // exception here leaves them off.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            // raise list changed events true
            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Loads a CSLA Collection object based on the specific filter criteria passed.
        /// For the object to load its specific children objects in the collection it calls
        /// the static method that will load the specific class child objects from the database.
        /// </summary>
        /// <param name="cn"></param>
        /// <param name="criteria"></param>
        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            // declare a sqlCommand needed to read the Database.
            using (SqlCommand cm = cn.CreateCommand())
            {
                // Zero means the command waits with no time limit.
                cm.CommandTimeout = 0;
                // Any mode other than 0 or 1 leaves CommandText unset, so ExecuteReader fails.
                switch (criteria.mode)
                {
                    case 0: // FetchLocationGLAccountDefaults(): 
                        cm.CommandType = System.Data.CommandType.StoredProcedure;
                        cm.CommandText = "GetLocationGLAccountDefaultsByLocation_ID";
                        cm.Parameters.AddWithValue("@Location_ID", criteria.ID);
                        break;
                    case 1: // FetchHeadQuartersGLAccountDefaults():
                        cm.CommandType = System.Data.CommandType.StoredProcedure;
                        cm.CommandText = "GetHeadQuartersGLAccountDefaults";
                        cm.Parameters.AddWithValue("@CompanyID", criteria.ID);
                        break;
                }

                // declare a SafeDataReader to read and load the values being passed.
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // While reading values....Load the list.
                    while (dr.Read())
                        this.Add(LocationGLAccountDefault.GetLocationGLAccountDefault(dr));
                }
            }
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="LocationGLAccountDefault"/> object.
        /// </summary>
        protected override void DataPortal_Update()
        {
            // Events stay off during the save; an exception from a child save leaves them off.
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Deletes run before inserts and updates, all on one open connection with no
                // transaction, so a failure partway leaves earlier rows already written.
                foreach (var item in DeletedList)
                    item.DeleteSelf(cn);
                // Clearing stops the same deleted items from being sent again on a later save.
                DeletedList.Clear();

                foreach (LocationGLAccountDefault item in this)
                {
                    // New items go through the insert procedure, which fills in their database id;
                    // the others use their existing id.
                    if (item.IsNew)
                        item.Insert(cn);
                    else
                        item.Update(cn);
                }
            }
            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Serializable so the criteria can cross the data portal to where DataPortal_Fetch runs.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int ID;
            /// <summary>
            /// 0 means fetch by location, 1 means fetch headquarters defaults for a company.
            /// </summary>
            public int mode;

            public FilterCriteria(int id, int mode)
            {
                this.ID = id;
                this.mode = mode;
            }
        }
    }
}
