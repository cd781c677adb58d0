/*
 * Loads and saves a root list of organization rollups through the CSLA DataPortal. A factory
 * method builds a FilterCriteria whose CommandNumber picks one of three stored procedures in
 * ExecuteFetch, and each result row becomes a child via GetOrganizationRollup. DataPortal_Update
 * opens one connection, deletes removed items first, then inserts or updates the rest. List change
 * events are turned off during both load and save, so bound controls see no per-item events.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    ///     This is a generated <see cref="OrganizationRollups"/> business object.
    /// <para>
    ///  This class is a root collection.
    /// </para>
    /// </summary>
    /// <remarks>
    /// The items of the collection are
    /// <see cref="OrganizationRollup"/> objects.
    /// </remarks>
    [global::System.Serializable]
    public class OrganizationRollups : BusinessListBase<OrganizationRollups, OrganizationRollup>
    {
        #region Overrides
        /// <summary>
        /// Used by data binding when a user adds a row: a new child is created by its factory and
        /// appended to the list before being returned.
        /// </summary>
        protected override object AddNewCore()
        {
            OrganizationRollup item = OrganizationRollup.NewOrganizationRollup();
            Add(item);
            return item;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="OrganizationRollups"/> class.
        /// </summary>
        /// <remarks> Use factory methods and DataPortal.Create() to create a new instance of this type.</remarks>
        private OrganizationRollups() { }

        #endregion
        #region Factory Methods

        /// <summary>
        /// Builds an empty list without a database call, ready for new items.
        /// </summary>
        public static OrganizationRollups NewOrganizationRollups()
        {
            return new OrganizationRollups();
        }
        /// <summary>
        /// Each factory sets the CommandNumber for its filter and passes 0 for any party ID the
        /// chosen procedure does not use.
        /// </summary>
        public static OrganizationRollups GetOrganizationRollups(int partyIdFrom, int partyIdTo)
        {
            return DataPortal.Fetch<OrganizationRollups>(new FilterCriteria(partyIdFrom, partyIdTo, 0));
        }
        public static OrganizationRollups GetOrganizationRollupsByPartyIdFrom(int partyIdFrom)
        {
            return DataPortal.Fetch<OrganizationRollups>(new FilterCriteria(partyIdFrom, 0, 1));
        }
        public static OrganizationRollups GetOrganizationRollupsByPartyIdTo(int partyIdTo)
        {
            return DataPortal.Fetch<OrganizationRollups>(new FilterCriteria(0, partyIdTo, 2));
        }
        #endregion
        #region Criteria

        [Serializable()]
        private class FilterCriteria
        {
            public int PartyIdFrom;
            public int PartyIdTo;
            /// <summary>
            /// The values 0, 1 and 2 select both IDs, the from ID only, and the to ID only; these
            /// are the only values the factory methods create.
            /// </summary>
            public int CommandNumber;
            public FilterCriteria(int partyIdFrom, int partyIdTo, int commandNum)
            {
                PartyIdFrom = partyIdFrom;
                PartyIdTo = partyIdTo;
                CommandNumber = commandNum;
            }
        }
        #endregion
        #region DataPortal Methods
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Events are suppressed while rows are added so a load of many rows raises no per-row
            // ListChanged events.
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            RaiseListChangedEvents = true;
        }

        #region Root Data Access

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // A timeout of 0 lets the fetch run with no time limit.
                cm.CommandTimeout = 0;
                switch (criteria.CommandNumber)
                {
                    case 0:
                        cm.CommandText = "GetOrganizationRollupsByParty_ID_FromAndParty_ID_To";
                        cm.Parameters.AddWithValue("@Party_ID_From",criteria.PartyIdFrom);
                        cm.Parameters.AddWithValue("@Party_ID_To",criteria.PartyIdTo);
                        break;
                    case 1:
                        cm.CommandText = "GetOrganizationRollupsByParty_ID_From";
                        cm.Parameters.AddWithValue("@Party_ID_From",criteria.PartyIdFrom);
                        break;
                    case 2:
                        cm.CommandText = "GetOrganizationRollupsByParty_ID_To";
                        cm.Parameters.AddWithValue("@Party_ID_To",criteria.PartyIdTo);
                        break;
                }
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each row is turned into a child item and added to the list in the order
                        // the procedure returns it.
                        Add(OrganizationRollup.GetOrganizationRollup(dr));
                    }
                }
            }
        }
        #endregion
        #region Update

        protected override void DataPortal_Update()
        {
            // Events stay off during the save, since removing and saving items could raise list
            // notifications.
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Update deleted objects
                foreach (OrganizationRollup item in DeletedList)
                {
                    // Deletes run first, using the same open connection as the inserts and updates
                    // that follow.
                    item.DeleteSelf(cn);
                }
                // Clear the list of deleted objects because they are truly gone now.
                DeletedList.Clear();
                // Add/Update existing objects
                foreach (OrganizationRollup item in this)
                {
                    // IsNew decides the operation: new items are inserted, and all others go to
                    // Update.
                    if (item.IsNew)
                        item.Insert(cn);
                    else
                        item.Update(cn);
                }
            }
            RaiseListChangedEvents = true;
        }
        #endregion

        #endregion

    }
}
