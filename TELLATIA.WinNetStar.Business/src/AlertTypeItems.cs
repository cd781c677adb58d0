using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// AlertTypeItems Business Object (<see cref="BusinessListBase"/>)
    /// </summary>
    [Serializable()]
    public class AlertTypeItems : BusinessListBase<AlertTypeItems, AlertTypeItem>
    {
        #region Methods region:

        /// <summary>
        /// Gets a child object from the collection from its ID property.
        /// </summary>
        /// <returns></returns>
        public AlertTypeItem GetAlertTypeDescription(int typeID)
        {
            // A linear search that returns the first match; it returns null when the ID is
            // missing, and the item is returned, not a description string.
            foreach (AlertTypeItem obj in this)
                if (obj.ID == typeID)
                    return obj;
            return null;
        } // GetAlertTypeDescription

        #endregion
        #region Factory methods region:

        /// <summary>
        /// Binding grids call this method to add a row; the new child is created through the
        /// factory so it is marked as a child.
        /// </summary>
        protected override object AddNewCore()
        {
            AlertTypeItem item = AlertTypeItem.NewAlertTypeItem();
            Add(item);
            return item;
        } // AddNewCore

        /// <summary>
        /// The constructor is also used by NewAlertTypeItems.
        /// </summary>
        private AlertTypeItems() { /* require use of factory method */ }

        /// <summary>
        /// Factory method. Creates a new <see cref="AlertTypeItems"/> collection.
        /// </summary>
        /// <returns>A reference to the created <see cref="AlertTypeItems"/> collection.</returns>
        public static AlertTypeItems NewAlertTypeItems()
        {
            return new AlertTypeItems();
        } // NewAlertTypeItems

        /// <summary>
        /// Factory method. Loads a <see cref="AlertTypeItems"/> collection .
        /// </summary>
        /// <returns>A reference to the fetched <see cref="AlertTypeItems"/> collection.</returns>
        public static AlertTypeItems GetAlertTypeItems()
        {
            return DataPortal.Fetch<AlertTypeItems>(new FilterCriteria());
        } // GetAlertTypeItems

        #endregion
        #region Data Access region:

        #region Data Access - Fetch region:

        /// <summary>
        /// The list is editable, so IsReadOnly is not toggled here.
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
        } // DataPortal_Fetch

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetAlertTypes";
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        Add(AlertTypeItem.GetAlertTypeItem(dr));
                    }
                }
            }
        } // ExecuteFetch

        #endregion

        #region Data Access - Update region:

        /// <summary>
        /// Removed items are deleted first, then new and changed items are inserted or updated.
        /// </summary>
        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            // loop through any new or changed objects and call its Update()
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                foreach (AlertTypeItem item in DeletedList)
                    item.DeleteSelf(cn);
                DeletedList.Clear();
                foreach (AlertTypeItem item in this)
                {
                    // Each child skips itself when clean, so this loop calls into every item but
                    // writes only the dirty ones.
                    if (item.IsNew)
                        item.Insert(cn, this);
                    else
                        item.Update(cn, this);
                }
            }
            RaiseListChangedEvents = true;
        } // DataPortal_Update

        #endregion

        #endregion

        #region Criteria

        [Serializable()]
        private class FilterCriteria
        {
            public FilterCriteria()
            {
            }
        } // FilterCriteria

        #endregion
    } // AlertTypeItems
}
