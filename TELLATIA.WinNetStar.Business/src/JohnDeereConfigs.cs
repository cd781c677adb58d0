/*
 * Loads and saves all JohnDeereConfig children for one location as a CSLA editable list.
 * GetJohnDeereConfigs fetches through the data portal with the location ID and adds one child per
 * reader row. Saving the list runs DataPortal_Update, which first deletes removed items and then
 * inserts or updates the rest over one shared connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security;
using Csla;
using Csla.Core;
using Csla.Validation;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class JohnDeereConfigs : BusinessListBase<JohnDeereConfigs, JohnDeereConfig>
    {
        protected override object AddNewCore()
        {
            // Called by data binding when a bound control adds a row; the new child joins the list
            // before it is returned.
            JohnDeereConfig item = JohnDeereConfig.NewJohnDeereConfig();
            Add(item);
            return item;
        }
        /// <summary>
        /// Before a user can create, modify or delete an object of type JohnDeereConfigs,
        /// he must have the proper credentials/roles.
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

        private JohnDeereConfigs() { /* Require use of factory methods */ }

        public static JohnDeereConfigs NewJohnDeereConfigs()
        {
            if (!CanAddObject())
                throw new SecurityException("User not authorized to add a JohnDeereConfigs");
            // Built directly rather than through the data portal, so nothing is read from the
            // database.
            return new JohnDeereConfigs();
        }
        public static JohnDeereConfigs GetJohnDeereConfigs(int locationid)
        {
            if (!CanGetObject())
                throw new SecurityException("User not authorized to view a JohnDeereConfigs");

            return DataPortal.Fetch<JohnDeereConfigs>(new FilterCriteria(locationid));
        }		

        [Serializable()]
        private class FilterCriteria
        {
            public int _locationid;
            public FilterCriteria(int locationid)
            {
                _locationid = locationid;
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List-changed events are turned off while loading, so the Add for each row does not
            // notify bound controls; they are turned back on afterwards.
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            RaiseListChangedEvents = true;
        }
        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetJohnDeereConfigs";
                // A timeout of 0 lets the command wait without limit.
                cm.CommandTimeout = 0;
                cm.Parameters.AddWithValue("@Location_ID", criteria._locationid);
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(JohnDeereConfig.GetJohnDeereConfig(dr));
                    }
                }
            }
        }
        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Items removed from the list are kept in DeletedList; they are deleted first and
                // the list is then cleared so they are not deleted twice.
                foreach (JohnDeereConfig item in DeletedList)
                    item.DeleteSelf(cn);
                DeletedList.Clear();
                foreach (JohnDeereConfig item in this)
                {
                    // IsNew chooses insert or update, and each child method itself returns early
                    // when it has nothing to write.
                    if (item.IsNew)
                        item.Insert(cn);
                    else
                        item.Update(cn);
                }
            }
            RaiseListChangedEvents = true;
        }
    }

}
