/*
 * Loads and saves a whole list of CSPS_Config_ClaimReason children. Fetching goes through the CSLA
 * data portal, which calls DataPortal_Fetch with an empty FilterCriteria; that opens one
 * connection, runs a stored procedure and adds one child per returned row. Saving the list runs
 * DataPortal_Update, which opens its own connection and passes it to each child's DeleteSelf,
 * Insert or Update. Data binding adds new rows through AddNewCore.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;


namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// CSPS_Config_ClaimReasons.cs
    /// Collection class
    /// <para>Encapuslates object database code</para>
    /// </summary>  
    [Serializable()]
    public class CSPS_Config_ClaimReasons : BusinessListBase<CSPS_Config_ClaimReasons, CSPS_Config_ClaimReason>
    {
        #region Business Methods
        #endregion

        #region cslaEvents

        /// <summary>
        /// Data binding calls this when a user adds a row; the child comes from its own factory and
        /// is added to the list before being returned to the caller.
        /// </summary>
        protected override object AddNewCore()
		{
            CSPS_Config_ClaimReason obj = CSPS_Config_ClaimReason.NewCSPS_Config_ClaimReason();
            Add(obj);
            return obj;
		}

        #endregion

        #region Constructor
        /// <summary>
        /// The private constructor leaves the static factory methods as the only way to create the
        /// list from outside.
        /// </summary>
        private CSPS_Config_ClaimReasons() { /* require use of factory method */ }
        #endregion

        #region Factory Methods

        public static CSPS_Config_ClaimReasons NewCSPS_Config_ClaimReasons()
        {
            return new CSPS_Config_ClaimReasons();
        }

        public static CSPS_Config_ClaimReasons GetCSPS_Config_ClaimReasons()
        {
            // The data portal picks the DataPortal_Fetch overload whose parameter type is
            // FilterCriteria; the criteria carries no values and none are passed to the procedure.
            return DataPortal.Fetch<CSPS_Config_ClaimReasons>(new FilterCriteria());
            
        }

        #endregion

        #region Data Access Portal
        void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List-changed events are off while rows are added, so bound controls are not notified
            // once per row; they are turned back on after the connection closes.
            RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }

            RaiseListChangedEvents = true;
        }
		#endregion


		#region Data Access

		void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                // A timeout of 0 lets the fetch wait without limit.
                cm.CommandTimeout = 0;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetCSPS_ClaimReasons";

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Children are added in the order the procedure returns rows; if it returns
                    // none, the list stays empty.
                    while (dr.Read())
                        Add(CSPS_Config_ClaimReason.GetCSPS_Config_ClaimReason(dr));
                }
            }
        }

        /// <summary>
        /// This deletes removed items first, then saves new and changed items, one command at a
        /// time on one connection, with no transaction. A failure partway through leaves earlier
        /// rows already saved.
        /// </summary>
        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();

                // Removed items are handled first, on the same open connection used for the
                // inserts and updates below.
                foreach (CSPS_Config_ClaimReason objCSPS_Config_ClaimReason in DeletedList)
                    objCSPS_Config_ClaimReason.DeleteSelf(cn);
                // Clearing DeletedList keeps a later save from deleting the same items again.
                DeletedList.Clear();

                // The loop covers the items still in the list; removed items were deleted above.
                foreach (CSPS_Config_ClaimReason objCSPS_Config_ClaimReason in this)
                {
                    // IsNew sends never-stored items to Insert and all others to Update.
                    if (objCSPS_Config_ClaimReason.IsNew)
                        objCSPS_Config_ClaimReason.Insert(cn, this);
                    else
                        objCSPS_Config_ClaimReason.Update(cn, this);

                }
            }

            RaiseListChangedEvents = true;
        }

		#endregion

        #region Nested Class
        /// <summary>
        /// FilterCriteria holds no data; its type only tells the data portal which fetch method to
        /// run.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
			public FilterCriteria() 
			{
			}
        }
        #endregion
    }
}
