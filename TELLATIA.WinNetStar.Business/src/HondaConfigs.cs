using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// HondaConfigs (editable root list).<br/>
	/// This is a generated <see cref="HondaConfigs"/> business object.
	/// </summary>
	/// <remarks>
	/// The items of the collection are <see cref="HondaConfig"/> objects.
	/// </remarks>
	[Serializable]
	public class HondaConfigs : BusinessListBase<HondaConfigs, HondaConfig>
	{
    
    
        #region Constructor
    
        private HondaConfigs()
        { 
          /* require use of factory method */ 
        }
    
    
        #endregion
		#region Business Methods

        /// <summary>
        /// This backs data-binding AddNew. The new child is added to the list and stays unsaved
        /// until DataPortal_Update runs.
        /// </summary>
        protected override object AddNewCore()
        {
            HondaConfig item = HondaConfig.NewHondaConfig();
            Add(item);
            return item;
        }

        #endregion

        #region Authorization Rules

        /// <summary>
        /// All four checks always return true, so the SecurityExceptions in the factories are never
        /// thrown.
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


        /// <summary>
        /// Factory method. Creates a new <see cref="HondaConfig"/> collection.
        /// </summary>
        /// <returns>A reference to the created <see cref="HondaConfig"/> collection.</returns>
        public static HondaConfigs NewHondaConfigs()
        {
            if (!CanAddObject()) throw new System.Security.SecurityException("User not authorized to add a HondaConfigs");
            return new HondaConfigs();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="HondaConfigs"/> collection.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="HondaConfigs"/> collection.</returns>
        public static HondaConfigs GetHondaConfigs(int locationid)
        {
            if (!CanGetObject()) throw new System.Security.SecurityException("User not authorized to view a HondaConfigs");
            return DataPortal.Fetch<HondaConfigs>(new FilterCriteria(locationid));
        }

        #endregion


        #region Data Access

        [Serializable()]
        private class FilterCriteria
        {
            public int _locationid;

            public FilterCriteria(int locationid)
            {
                _locationid = locationid;
            }
        }

        /// <summary>
        /// Loads a <see cref="HondaConfigs"/> collection from the database.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Notifications are suppressed while rows are added one by one and re-enabled
            // afterwards. If the fetch throws, they stay off.
            RaiseListChangedEvents = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Loads all <see cref="HondaConfigs"/> collection items from the database.
        /// </summary>
        /// <param name="cn">The SqlConnection to use.</param>
        /// <param name="criteria">The fetch criteria.</param>
        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                
                cm.CommandText = "GetHondaConfigs";
                // A timeout of 0 lets the fetch wait indefinitely for the procedure.
                cm.CommandTimeout = 0;
                cm.Parameters.AddWithValue("@Location_ID",criteria._locationid);
                
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        Add(HondaConfig.GetHondaConfig(dr));
                    }
                }
            }
        }

        /// <summary>
        /// Called when [update].
        /// </summary>
        protected override void DataPortal_Update()
        {
            // Deletes run before inserts and updates on the same open connection. No transaction
            // is used, so a failure part-way leaves the earlier changes committed.
            RaiseListChangedEvents = false;
            // loop through each deleted child object and call its DeleteSelf() method
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                foreach (HondaConfig child in DeletedList)
                    child.DeleteSelf(cn);

                // then clear the list of deleted objects because they are truly gone now.
                DeletedList.Clear();

                // loop through each non-deleted child object and call its Insert() or Update() method
                foreach (HondaConfig child in this)
                {
                    // Insert and Update each return early for clean items, so unchanged children
                    // cause no database calls.
                    if (child.IsNew)
                    {
                        child.Insert(cn);
                    }
                    else
                    {
                        child.Update(cn);
                    }
                }
            }
            RaiseListChangedEvents = true;
        }

        #endregion

    }
}
