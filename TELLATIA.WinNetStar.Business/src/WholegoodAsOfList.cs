/*
 * Fetches a filtered, read-only list of wholegood as-of snapshots through the CSLA data portal. A
 * stored procedure is called with the criteria and must return three result sets in order: one row
 * per wholegood, then cost transaction rows, then liability transaction rows. Items are built from
 * the first set, then LoadChildren walks the other two and attaches each row to the item whose
 * Wholegood_ID matches. The list is unlocked and change events are muted only while it loads.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class WholegoodAsOfList : ReadOnlyListBase<WholegoodAsOfList, WholegoodAsOfItem>
    {
        #region Authorization Rules
        /// <summary>
        /// Grants access to every caller; the factory consults it before fetching.
        /// </summary>
        public static bool CanGetObject()
        {
            return true;
        }
        #endregion

        #region Factory Methods

        private WholegoodAsOfList()
        {
            /* require use of factory method */
        }

        /// <summary>
        /// The three text filters must be non-null, since FilterCriteria calls Replace on them.
        /// DataPortal.Fetch routes the criteria to the private DataPortal_Fetch below by matching
        /// its parameter type.
        /// </summary>
        public static WholegoodAsOfList GetWholegoodAsOfList(int id, string stocknumber, string description, int wgcategory, int wggroup, int wgclass, string serialnumber, int wgmake, int wgmodel, int locationid, int companyid, DateTime todate)
        {
            if (CanGetObject())
            {
                return DataPortal.Fetch<WholegoodAsOfList>(new FilterCriteria(id, stocknumber, description, wgcategory, wggroup, wgclass, serialnumber, wgmake, wgmodel, locationid, companyid, todate));
            }
            else
            {
                throw new System.Security.SecurityException("User not authorized to view a WholegoodAsOfList");
            }
        }

        /// <summary>
        /// Linear scan that returns the first item with the given id or null; attaching children
        /// therefore costs rows times items.
        /// </summary>
        private WholegoodAsOfItem FindById(int id)
        {
            foreach (WholegoodAsOfItem item in this)
            {
                if (item.WholegoodId == id)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Expects the reader to be just past the last main row. Each NextResult moves to the
        /// following result set, so the procedure must emit costs before liabilities.
        /// </summary>
        private void LoadChildren(SafeDataReader dr)
        {

            // load cost child objects
            dr.NextResult();
            while (dr.Read())
            {
                WholegoodAsOfItem parent = FindById(dr.GetInt32("Wholegood_ID"));
                // A cost row whose Wholegood_ID matches no loaded item is skipped without error.
                if (parent != null)
                    parent.LoadCostChild(dr);
            }

            // load liability child objects
            dr.NextResult();
            while (dr.Read())
            {
                WholegoodAsOfItem parent = FindById(dr.GetInt32("Wholegood_ID"));
                // Unmatched liability rows are skipped the same way.
                if (parent != null)
                    parent.LoadLiabilityChild(dr);
            }
        }
        #endregion

        #region Data Access

        [Serializable()]
        private class FilterCriteria
        {
            public int ID;
            public string StockNumber;
            public string Description;
            public int WGCategory;
            public int WGGroup;
            public int WGClass;
            public string SerialNumber;
            public int WGMake;
            public int WGModel;
            public int LocationID;
            public int CompanyID;
            public DateTime ToDate;

            public FilterCriteria(int id, string stocknumber, string description, int wgcategory, int wggroup, int wgclass, string serialnumber, int wgmake, int wgmodel, int locationid, int companyid, DateTime todate)
            {
                ID = id;
                // Each * becomes % and the value is wrapped in %, so "AB*12" becomes "%AB%12%",
                // and an empty string becomes "%%".
                StockNumber = "%" + stocknumber.Replace("*", "%") + "%";
                Description = "%" + description.Replace("*", "%") + "%";
                WGCategory = wgcategory;
                WGGroup = wggroup;
                WGClass = wgclass;
                SerialNumber = "%" + serialnumber.Replace("*", "%") + "%";
                WGMake = wgmake;
                WGModel = wgmodel;
                LocationID = locationid;
                CompanyID = companyid;
                ToDate = todate;
            }
        }

        /// <summary>
        /// Change notifications are muted and the list unlocked so Add works during the bulk load;
        /// both are restored once the connection is closed.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            this.RaiseListChangedEvents = false;
            this.IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            this.IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetWholegoodAsOfList";

                cm.Parameters.AddWithValue("@ID", criteria.ID);
                cm.Parameters.AddWithValue("@StockNumber", criteria.StockNumber);
                cm.Parameters.AddWithValue("@Description", criteria.Description);
                cm.Parameters.AddWithValue("@WGCategory", criteria.WGCategory);
                cm.Parameters.AddWithValue("@WGGroup", criteria.WGGroup);
                cm.Parameters.AddWithValue("@WGClass", criteria.WGClass);
                cm.Parameters.AddWithValue("@SerialNumber", criteria.SerialNumber);
                cm.Parameters.AddWithValue("@WGMake", criteria.WGMake);
                cm.Parameters.AddWithValue("@WGModel", criteria.WGModel);
                cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                cm.Parameters.AddWithValue("@ToDate", criteria.ToDate);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Every main row is read before LoadChildren runs, because FindById can only
                    // find items already added to the list.
                    while (dr.Read())
                    {
                        this.Add(WholegoodAsOfItem.GetWholegoodAsOfItem(dr));
                    }

                    // Runs on the same reader so it can advance to the cost and liability result
                    // sets.
                    LoadChildren(dr);
                }
            }
        }

        #endregion
    }
}
