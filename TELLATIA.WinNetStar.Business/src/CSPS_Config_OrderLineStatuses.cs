/*
 * Loads, searches and saves the list of CSPS_Config_OrderLineStatus children. Fetching goes
 * through the CSLA data portal into DataPortal_Fetch, which opens a connection, runs a stored
 * procedure and adds one child per row. Saving runs DataPortal_Update on one connection, deleting
 * removed items first and then letting each remaining child insert or update itself. FindByCode
 * looks up an entry in the loaded list without a database call.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;


namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// CSPS_Config_OrderLineStatuses.cs
    /// Collection class
    /// <para>Encapuslates object database code</para>
    /// </summary>  
    [Serializable()]
    public class CSPS_Config_OrderLineStatuses : BusinessListBase<CSPS_Config_OrderLineStatuses, CSPS_Config_OrderLineStatus>
    {
        #region Business Methods

        /// <summary>
        /// Scans the list in order and returns the first entry whose Code matches exactly, or null
        /// when none matches or the list is empty.
        /// </summary>
        public CSPS_Config_OrderLineStatus FindByCode(string code)
		{
			foreach (var Stauts in this)
			{
				// The comparison is ordinal and case-sensitive, and codes are held trimmed, so
				// "l1" or " L1" will not match "L1".
				if (Stauts.Code == code)
				{
					return Stauts;
				}
			}

			return null;
		}

		#endregion

		#region cslaEvents

		/// <summary>
		/// Data binding calls this to add a row; the new child from the factory is added and
		/// returned, and it stays invalid until its Description is set.
		/// </summary>
		protected override object AddNewCore()
		{
            CSPS_Config_OrderLineStatus obj = CSPS_Config_OrderLineStatus.NewCSPS_Config_OrderLineStatus();
            Add(obj);
            return obj;
		}

        #endregion

        #region Constructor
        private CSPS_Config_OrderLineStatuses() { /* require use of factory method */ }
        #endregion

        #region Factory Methods

        public static CSPS_Config_OrderLineStatuses NewCSPS_Config_OrderLineStatuses()
        {
            return new CSPS_Config_OrderLineStatuses();
        }

        public static CSPS_Config_OrderLineStatuses GetCSPS_Config_OrderLineStatuses()
        {
            // The empty FilterCriteria selects the DataPortal_Fetch overload below and passes no
            // filter to the procedure.
            return DataPortal.Fetch<CSPS_Config_OrderLineStatuses>(new FilterCriteria());
            
        }

        #endregion

        #region Data Access Portal
        void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Events are off while loading so bound controls are not refreshed once per row.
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
                // A timeout of 0 lets the fetch run without limit.
                cm.CommandTimeout = 0;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetCSPS_OrderLineStatuses";

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Each row becomes a stored, unchanged child; an empty result leaves the list
                    // empty.
                    while (dr.Read())
                        Add(CSPS_Config_OrderLineStatus.GetCSPS_Config_OrderLineStatus(dr));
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

                // Deletes come first: if status "X" is removed and a new "X" is added, the old row
                // is deleted and the insert writes the new one, whereas the other order would
                // delete the newly written row.
                foreach (CSPS_Config_OrderLineStatus objCSPS_Config_OrderLineStatus in DeletedList)
                    objCSPS_Config_OrderLineStatus.DeleteSelf(cn);
                // Clearing DeletedList keeps a second save from repeating these deletes.
                DeletedList.Clear();

                // The loop covers the items still in the list; removed items were deleted above.
                foreach (CSPS_Config_OrderLineStatus objCSPS_Config_OrderLineStatus in this)
                {
                    // Unsaved children go to Insert and stored ones to Update, and either returns
                    // early when there are no changes.
                    if (objCSPS_Config_OrderLineStatus.IsNew)
                        objCSPS_Config_OrderLineStatus.Insert(cn, this);
                    else
                        objCSPS_Config_OrderLineStatus.Update(cn, this);

                }
            }

            RaiseListChangedEvents = true;
        }

		#endregion

        #region Nested Class
        /// <summary>
        /// FilterCriteria has no data; its type only selects the fetch method.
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
