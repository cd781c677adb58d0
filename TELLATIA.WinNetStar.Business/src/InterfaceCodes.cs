/*
 * Keeps an editable CSLA list of InterfaceCode children for one named interface and saves all
 * changes to them in one pass. Static factories build a FilterCriteria whose MfgID picks the
 * interface name (0 CCNWeb, 1 Navistar, 2 KUBOTA, 3 KUBOTA_CAN). DataPortal.Fetch then calls
 * DataPortal_Fetch, which fills the list row by row from GetInterfaceCodesByName. Saving runs
 * DataPortal_Update, which removes deleted items before it inserts or updates the rest, all on one
 * connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Principal;
using System.Web;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class InterfaceCodes : BusinessListBase<InterfaceCodes, InterfaceCode>
    {
        #region Business Methods

        /// <summary>
        /// Data binding's AddNew lands here: it creates a new child, appends it and returns it so a
        /// grid can edit it.
        /// </summary>
        protected override object AddNewCore()
        {
            InterfaceCode item = InterfaceCode.NewInterfaceCode();
            this.Add(item);
            return item;
        }

        #endregion

        #region Authorization Rules

        /// <summary>
        /// All four checks return true, so the SecurityException branches in the factories are
        /// never reached.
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

        #region Constructors

        private InterfaceCodes()
        { /* require use of factory methods */ }
        #endregion

        #region Factory Methods

        public static InterfaceCodes NewInterfaceCodes()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a InterfaceCodes");
            return new InterfaceCodes();
        }

        public static InterfaceCodes Get_CCNWeb_InterfaceCodes(int LocationID)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a InterfaceCodes");

            // Mode 0 is the only mode ExecuteFetch handles; MfgID 0 selects the CCNWeb interface
            // name.
            return DataPortal.Fetch<InterfaceCodes>(new FilterCriteria(0, LocationID, 0));
        }

        public static InterfaceCodes Get_Navistar_InterfaceCodes(int LocationID)
        {         
            return DataPortal.Fetch<InterfaceCodes>(new FilterCriteria(0, LocationID, 1));
        }

        public static InterfaceCodes Get_Kubota_InterfaceCodes()
        {
            return DataPortal.Fetch<InterfaceCodes>(new FilterCriteria(0, 0, 2));
        }

        public static InterfaceCodes Get_Kubota_CAN_InterfaceCodes()
        {
            return DataPortal.Fetch<InterfaceCodes>(new FilterCriteria(0, 0, 3));
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Returns the latest LastModifiedDate among the items, or DateTime.MinValue when the list
        /// is empty.
        /// </summary>
        public DateTime CalcLastModifiedDate()
        {
            DateTime max = DateTime.MinValue;
            foreach (InterfaceCode item in this)
            {
                if (item.LastModifiedDate.CompareTo(max) > 0)
                    max = item.LastModifiedDate;
            }
            return max;
        }

        #endregion

        #region DataPortal methods

        /// <summary>
        /// DataPortal calls this privately when the criteria type matches; list change events are
        /// off while rows are added, so bound controls get no notice per row, and are switched on
        /// afterwards.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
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
                // A timeout of 0 removes the time limit, so a slow query waits as long as it
                // takes.
                cm.CommandTimeout = 0;

                // Within mode 0, MfgID only chooses the @InterfaceName string; the procedure and
                // @LocationID are the same in every branch.
                switch (criteria.Mode)
                {
                    case 0:
                         cm.CommandType = CommandType.StoredProcedure;

                        if (criteria.MfgID == 0)
                        {
                            cm.CommandText = "GetInterfaceCodesByName";
                            cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
                            cm.Parameters.AddWithValue("@InterfaceName", "CCNWeb");
                        }

                        if (criteria.MfgID == 1)
                        {
                            cm.CommandText = "GetInterfaceCodesByName";
                            cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
                            cm.Parameters.AddWithValue("@InterfaceName", "Navistar");
                        }

                        if (criteria.MfgID == 2)
                        {
                            cm.CommandText = "GetInterfaceCodesByName";
                            cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
                            cm.Parameters.AddWithValue("@InterfaceName", "KUBOTA");
                        }

                        if (criteria.MfgID == 3)
                        {
                            cm.CommandText = "GetInterfaceCodesByName";
                            cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
                            cm.Parameters.AddWithValue("@InterfaceName", "KUBOTA_CAN");
                        }
                        break;
                    default:
                        break;
                }

                // Each row becomes one child through GetInterfaceCode; an empty result leaves the
                // list empty.
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(InterfaceCode.GetInterfaceCode(dr));
                    }
                }
            }
        }

        /// <summary>
        /// Deleted items go first, and DeletedList is then cleared so they are not deleted again on
        /// the next save. The remaining items are inserted when new and updated otherwise, all on
        /// one open connection.
        /// </summary>
        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();

                foreach (InterfaceCode make in DeletedList)
                {
                    make.DeleteSelf(cn);
                }
                DeletedList.Clear();

                foreach (InterfaceCode make in this)
                {

                    if (make.IsNew)
                    {
                        make.Insert(cn);
                    }
                    else
                    {
                        make.Update(cn);
                    }
                }
            }
            this.RaiseListChangedEvents = true;
        }

        [Serializable()]
        private class FilterCriteria
        {
            public int Mode;
            public int LocationID;
            public int MfgID;

            public FilterCriteria(int mode, int locationID, int mfgID)
            {
                this.Mode = mode;
                this.LocationID = locationID;
                this.MfgID = mfgID;
            }
        }

        #endregion
    }
}
