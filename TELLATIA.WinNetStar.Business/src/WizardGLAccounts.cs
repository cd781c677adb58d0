/*
 * Keeps an editable list of WizardGLAccount children, loaded by location, database or company
 * through several stored procedures and saved back in one pass. Each Get factory builds a
 * FilterCriteria whose CommandNumber selects the procedure in ExecuteFetch. DataPortal_Fetch runs
 * that procedure on a new connection with list-change events off. On save, DataPortal_Update
 * deletes the removed children first, then inserts new ones and updates the rest over one shared
 * open connection. Bound controls can add rows through AddNewCore.
 */
namespace TELLATIA.WinNetStar.Business
{
    using System;
    using System.Security;
    using System.Data;
    using System.Data.Sql;
    using System.Data.SqlClient;
    using Csla;
    using Csla.Data;

    [Serializable()]
    public class WizardGLAccounts : BusinessListBase<WizardGLAccounts, WizardGLAccount>
    {
        /// <summary>
        /// Reached through the binding list's AddNew: it creates a child with
        /// WizardGLAccount.NewWizardGLAccount, appends it and returns it so the bound control can
        /// edit it.
        /// </summary>
        protected override object AddNewCore()
        {
            WizardGLAccount obj = WizardGLAccount.NewWizardGLAccount();
            this.Add(obj);
            return obj;
        }

        #region Authorization Rules
        [Serializable()]
        private class FilterCriteria
        {
            public int LocationId;
            public int DataId;				//i.e. either Location_ID or Database_ID
            /// <summary>
            /// ExecuteFetch handles values 0 to 4: LocationId goes with 0, 2 and 3, DataId only
            /// with 1, and CompanyId with 4.
            /// </summary>
            public int CommandNumber;		// 0 = by Location_ID, 1 = by Database_ID
            public int CompanyId;

            public FilterCriteria(int locationId, int dataId, int commandNum, int companyId)
            {
                LocationId = locationId;
                DataId = dataId;
                CommandNumber = commandNum;
                CompanyId = companyId;
            }
        }

        /// <summary>
        /// Each Can method returns true, so the authorization checks in the factories always pass
        /// as shown.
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
        #endregion
        #region Factory Methods

        private WizardGLAccounts()
        {
            // require use of factory methods
        }
        #endregion
        #region Factory Methods
        /// <summary>
        /// Create a new <see cref="WizardGLAccounts"/> collection.
        /// </summary>
        /// <returns>A reference to the newly created collection.</returns>
        public static WizardGLAccounts NewWizardGLAccounts()
        {
            // Builds an empty list directly, with no data portal call or database access.
            return new WizardGLAccounts();
        }

        /// <summary>
        /// Get the <see cref="WizardGLAccounts"/> collection
        /// child data from the database.
        /// </summary>
        /// <returns>A populated <see cref="WizardGLAccount"/> collection.</returns>
        public static WizardGLAccounts GetWizardGLAccounts(int locationId)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a WizardGLAccounts");
            // Command 0 sends only LocationId, to GetGLAccounts.
            return DataPortal.Fetch<WizardGLAccounts>(new FilterCriteria(locationId, 0, 0, 0));
        }

        /// <summary>
        /// Builds the same criteria as GetDatabaseId, so both run GetGLAccountsByDatabaseID.
        /// </summary>
        public static WizardGLAccounts GetWizardGLAccountsID(int dataId)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a WizardGLAccounts");
            return DataPortal.Fetch<WizardGLAccounts>(new FilterCriteria(0, dataId, 1, 0));
        }

        public static WizardGLAccounts GetGLControlAccounts(int locationId)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a WizardGLAccounts");
            // Commands 2 and 3 both send LocationId and differ only in the procedure they run.
            return DataPortal.Fetch<WizardGLAccounts>(new FilterCriteria(locationId, 0, 2, 0));
        }
        public static WizardGLAccounts GetGLCOGsAccounts(int locationId)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a WizardGLAccounts");
            return DataPortal.Fetch<WizardGLAccounts>(new FilterCriteria(locationId, 0, 3, 0));
        }
        public static WizardGLAccounts GetDatabaseId(int databaseid)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a WizardGLAccounts");
            // Runs command 1, which sends the databaseid value in DataId as @Database_ID.
            return DataPortal.Fetch<WizardGLAccounts>(new FilterCriteria(0, databaseid, 1, 0));
        }
        public static WizardGLAccounts GetCOA(int companyId)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a WizardGLAccounts");
            // Only CompanyId is set; command 4 sends it as @Company_ID to RetrieveCOAList.
            return DataPortal.Fetch<WizardGLAccounts>(new FilterCriteria(0, 0, 4, companyId));
        }
        #endregion


        #region Data Access
        /// <summary>
        /// Load a <see cref="WizardGLAccounts"/> collection from the database.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Events stay off while ExecuteFetch adds rows; unlike the read-only lists, there is
            // no IsReadOnly flag to lift here.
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
                cm.CommandTimeout = 0;
                // The factories use only values 0 to 4, each matched by a case.
                switch (criteria.CommandNumber)
                {
                    case 0:
                        // by location id
                        cm.CommandText = "GetGLAccounts";
                        cm.Parameters.AddWithValue("@Location_ID", criteria.LocationId);
                        break;

                    case 1:
                        // by database_id
                        cm.CommandText = "GetGLAccountsByDatabaseID";
                        cm.Parameters.AddWithValue("@Database_ID", criteria.DataId);
                        break;
                    case 2:
                        // GL cntrl accts by branch/location
                        cm.CommandText = "GetGLControlAccounts";
                        cm.Parameters.AddWithValue("@Location_ID", criteria.LocationId);
                        break;
                    case 3:
                        // GL COGS accts by branch/location
                        cm.CommandText = "GetGLCOGSAccounts";
                        cm.Parameters.AddWithValue("@Location_ID", criteria.LocationId);
                        break;
                    case 4:
                        // Chart of Accounts by Company_id
                        cm.CommandText = "RetrieveCOAList";
                        cm.Parameters.AddWithValue("@Company_ID", criteria.CompanyId);
                        break;
                }

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each row becomes a child through WizardGLAccount.GetWizardGLAccount,
                        // which reads the current reader row.
                        this.Add(WizardGLAccount.GetWizardGLAccount(dr));
                    }
                }
            }
        }
        /// <summary>
        /// Update all changes made to the collection back
        /// to the database.
        /// </summary>
        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // delete any removed records
                foreach (WizardGLAccount obj in this.DeletedList)
                {
                    // Each removed child deletes itself over the shared connection; clearing
                    // DeletedList afterwards keeps a later save from deleting them again.
                    obj.DeleteSelf(cn);
                }
                this.DeletedList.Clear();

                // insert or update the rest
                foreach (WizardGLAccount obj in this)
                {
                    // Every remaining child gets Insert or Update depending on IsNew, whether or
                    // not it changed.
                    if (obj.IsNew)
                    {
                        obj.Insert(cn);
                    }
                    else
                    {
                        obj.Update(cn);
                    }
                }
            }
            this.RaiseListChangedEvents = true;
        }

        #endregion
    }
}
