/*
 * Loads and saves the miscellaneous shop charges for one location as an editable list of
 * MiscShopCharge children. A fetch runs one stored procedure. Its first result set yields the
 * charges, and its second yields child rows that are routed to their charge by ID. A save deletes
 * removed charges first, then inserts new charges and updates existing ones, all on one
 * connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Csla;
using Csla.Data;
using Csla.Validation;


namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class MiscShopCharges : BusinessListBase<MiscShopCharges, MiscShopCharge>
    {

        /// <summary>
        /// Called when a bound grid or AddNew asks for a row. The item is created through the child
        /// factory, so it is marked as a child, and is then added to this list.
        /// </summary>
        protected override object AddNewCore()
        {
            MiscShopCharge item = MiscShopCharge.NewMiscShopCharge();
            Add(item);
            return item;
        }

        #region Authorization Rules

        /// <summary>
        /// Each permission check returns true unconditionally, so the factory guards below never
        /// throw.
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


        #region Constructor

        private MiscShopCharges() { }

        #endregion


        #region Factory Methods

        public static MiscShopCharges NewMiscShopCharges()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a MiscShopCharges");
            return new MiscShopCharges();
        }

        /// <summary>
        /// Runs the same fetch as GetMiscShopCharges, except that CreateNewServiceTypes is passed
        /// to the procedure as true.
        /// </summary>
        public static MiscShopCharges GetMiscShopChargesNewCheck(int locationid)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a MiscShopCharges");
            return DataPortal.Fetch<MiscShopCharges>(new FilterCriteria(locationid, true));
        }


        public static MiscShopCharges GetMiscShopCharges(int locationid)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a MiscShopCharges");
            return DataPortal.Fetch<MiscShopCharges>(new FilterCriteria(locationid, false));
        }

        #endregion

        #region Helper Methods
        /// <summary>
        /// Linear search over the loaded charges; it returns null when no charge has the ID.
        /// </summary>
        private MiscShopCharge FindById(int id)
        {
            foreach (MiscShopCharge item in this)
            {
                if (item.MiscshopchargeId == id)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// NextResult moves past the charges to the second result set, so this must run after every
        /// charge has been added. Each row's MiscShopCharge_ID must match a loaded charge, because
        /// a missing match yields null and the LoadChild call then fails.
        /// </summary>
        private void LoadChildren(SafeDataReader dr)
        {
            dr.NextResult();
            while (dr.Read())
            {
                FindById(dr.GetInt32("MiscShopCharge_ID")).LoadChild(dr);
            }
        }

        #endregion


        #region Data Access Portal

        [Serializable()]
        private class FilterCriteria
        {
            public int LocationID;
            public bool CreateNewServiceTypes;

            public FilterCriteria(int locationid, bool createnewservicetypes)
            {
                LocationID = locationid;
                CreateNewServiceTypes = createnewservicetypes;
            }
        }

        /// <summary>
        /// List-changed events are switched off while rows are added, so bound controls see no
        /// event per row. They are switched back on after the connection closes.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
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
                cm.CommandText = "GetMiscShopCharges";
                // A timeout of zero lets the query run with no time limit.
                cm.CommandTimeout = 0;
                cm.Parameters.AddWithValue("@CreateNewServiceTypes", criteria.CreateNewServiceTypes);
                cm.Parameters.AddWithValue("@Location_ID", criteria.LocationID);
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(MiscShopCharge.GetMiscShopCharge(dr));
                    }
                    LoadChildren(dr);
                }
            }
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Deletes run before inserts and updates, all on one connection inside one
                // transaction scope, so a failure part way rolls back earlier writes.
                foreach (MiscShopCharge item in DeletedList)
                {
                    item.DeleteSelf(cn);
                }
                // Clearing the deleted list keeps a later save from deleting the same rows again.
                DeletedList.Clear();
                // Remaining items are saved according to their state: new ones go to Insert and
                // all others go to Update.
                foreach (MiscShopCharge item in this)
                {
                    if (item.IsNew)
                    {
                        item.Insert(cn);
                    }
                    else
                    {
                        item.Update(cn);
                    }
                }
            }
            RaiseListChangedEvents = true;
        }

        #endregion

    }
}
