/*
 * Loads SourceStocking children by location, source or company through the CSLA data portal, and
 * saves them all over one connection. Each fetch factory builds a FilterCriteria whose type code
 * (0 location, 1 source, 2 company) ExecuteFetch maps to a stored procedure, and each returned row
 * becomes a child. DataPortal_Update deletes removed children first, then inserts new ones and
 * updates existing ones. FilterInactive and Default help filter items and pick the default item.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class SourceStockings : BusinessListBase<SourceStockings, SourceStocking>
    {
        /// <summary>
        /// Keeps active items and any item whose DatabaseID equals filtervalue. With filtervalue 7,
        /// an inactive item with ID 7 passes and an inactive item with ID 8 fails. filtervalue must
        /// be a boxed int, or the cast throws.
        /// </summary>
        public static Boolean FilterInactive(Object item, Object filtervalue)
        {
            if (((SourceStocking)item).Inactive == false)
                return true;
            if (((SourceStocking)item).DatabaseID == (int)filtervalue)
                return true;
            return false;
        }

        /// <summary>
        /// Returns the first item with IsDefault set, or null when the list is empty or has no such
        /// item.
        /// </summary>
        public SourceStocking Default
        {
            get
            {
                foreach (SourceStocking sourceStocking in this)
                    if (sourceStocking.IsDefault)
                        return sourceStocking;
                return null;
            }
        }


        #region Factory Methods
        /// <summary>
        /// Runs when a bound control calls AddNew; the new child is added to the list and returned.
        /// </summary>
        protected override object AddNewCore()
        {
            SourceStocking sourceStocking = SourceStocking.NewSourceStocking();
            this.Add(sourceStocking);
            return sourceStocking;
        }

        /// <summary>
        /// All four permission checks return true, so the SecurityException guards below never
        /// throw as written.
        /// </summary>
        public static bool CanGetObject()
        {
            return true;
        }

        public static bool CanAddObject()
        {
            return true;
        }

        public static bool CanEditObject()
        {
            return true;
        }

        public static bool CanDeleteObject()
        {
            return true;
        }

        private SourceStockings()
        { /* require use of factory methods */ }

        public static SourceStockings NewSourceStockings()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a SourceStockings");
            return new SourceStockings();
        }

        public static SourceStockings GetSourceStockingsByLocationID(int locationID)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a SourceStockings");

            return Csla.DataPortal.Fetch<SourceStockings>(new FilterCriteria(0, locationID));
        }

        /// <summary>
        /// Skips the CanGetObject check and inserts an extra lookup-only item at index 0, ahead of
        /// the fetched rows.
        /// </summary>
        public static SourceStockings GetSourceStockingsByLocationID_ForLookup(int locationID)
        {
            SourceStockings returnList = Csla.DataPortal.Fetch<SourceStockings>(new FilterCriteria(0, locationID));
            returnList.Insert(0, SourceStocking.GetSourceStocking_ForLookupOnly(0, "", ""));

            return returnList;
        }

        public static SourceStockings GetSourceStockingBySourceID(int sourceID)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a SourceStockings");

            return Csla.DataPortal.Fetch<SourceStockings>(new FilterCriteria(1, sourceID));
        }

        public static SourceStockings GetSourceStockingByCompanyID(int companyID)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a SourceStockings");

            return Csla.DataPortal.Fetch<SourceStockings>(new FilterCriteria(2, companyID));
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List-changed events are turned off while rows are added, so bound controls do not
            // react to each row.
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
                cm.CommandTimeout = 0;
                // Only the factories build a FilterCriteria, using codes 0 to 2; any other code
                // would leave CommandText unset and make ExecuteReader throw.
                switch (criteria.type)
                {
                    case 0:
                        cm.CommandType = System.Data.CommandType.StoredProcedure;
                        cm.CommandText = "GetSourceStockingsByLocationID";
                        cm.Parameters.AddWithValue("@LocationID", criteria.ID);
                        break;
                    case 1:
                        cm.CommandType = System.Data.CommandType.StoredProcedure;
                        cm.CommandText = "GetSourceStockingsBySourceID";
                        cm.Parameters.AddWithValue("@SourceID", criteria.ID);
                        break;
                    case 2:
                        cm.CommandType = System.Data.CommandType.StoredProcedure;
                        cm.CommandText = "GetSourceStockingsByCompanyID";
                        cm.Parameters.AddWithValue("@CompanyID", criteria.ID);
                        break;
                }
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Items are added in the order the procedure returns its rows.
                    while (dr.Read())
                        this.Add(SourceStocking.GetSourceStocking(dr));
                }
            }
        }

        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Deletes run before inserts and updates; clearing DeletedList afterward stops a
                // later save from deleting the same items again.
                foreach(SourceStocking sourceStocking in DeletedList)
                    sourceStocking.DeleteSelf(cn);
                
                DeletedList.Clear();

                foreach (SourceStocking sourceStocking in this)
                {
                    // IsNew decides whether each child is inserted or updated.
                    if (sourceStocking.IsNew)
                        sourceStocking.Insert(cn);
                    else
                        sourceStocking.Update(cn);
                }
            }
            this.RaiseListChangedEvents = true;   
        }
        #endregion
       
        #region Nested Types
        /// <summary>
        /// Marked serializable because it travels through the data portal; type picks the stored
        /// procedure and ID is its parameter value.
        /// </summary>
        [Serializable]
        private class FilterCriteria
        {
            public int type;
            public int ID;

            public FilterCriteria(int sentType, int sentID)
            {
                type = sentType;
                ID = sentID;
            }
        }
        #endregion
    }
}
