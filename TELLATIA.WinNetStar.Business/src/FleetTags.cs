using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Security;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// FleetTags (read only list).<br/>
    /// This is a generated <see cref="FleetTags"/> business object.
    /// </summary>
    /// <remarks>
    /// The items of the collection are <see cref="FleetTag"/> objects.
    /// </remarks>
    [Serializable]
    public class FleetTags : ReadOnlyListBase<FleetTags, FleetTag>
    {
        #region Business Methods

        /// <summary>
        /// Converts the list into a datatable for use
        /// with C1FlexGrid - the datatable can have object values
        /// that can be used with combobox columns in the grid.
        /// </summary>
        /// <param name="listTags">The list tags.</param>
        /// <returns>DataTable.</returns>
        public static DataTable tagsToDataTable(Collection<FleetTag> listTags)
        {
            // One column per public property of FleetTag and one row per tag. Values are copied
            // when the table is built, so later changes to the list do not show up in the table.
            DataTable table = new DataTable();

            // add columns
            PropertyInfo[] myPropertyInfo;
            // GetProperties also returns public properties inherited from ReadOnlyBase, so those
            // become columns too.
            myPropertyInfo = typeof(FleetTag).GetProperties();

            foreach (PropertyInfo propertyInfo in myPropertyInfo)
            {
                // Each column takes the property's own type, so the grid gets typed values instead
                // of strings.
                table.Columns.Add(new DataColumn(propertyInfo.Name, propertyInfo.PropertyType));
            }

            // add rows
            foreach (FleetTag item in listTags)
            {
                DataRow row = table.NewRow();
                foreach (PropertyInfo propertyInfo in myPropertyInfo)
                {
                    // Each value is read through the getter, so a denied CanReadProperty throws
                    // here.
                    row[propertyInfo.Name] = propertyInfo.GetValue(item, null);
                }
                // An empty list gives a table with its columns but no rows. A null list throws in
                // the foreach.
                table.Rows.Add(row);
            }

            return table;
        }
        #endregion

        #region  Factory Methods

        /// <summary>
        /// Determines whether this instance [can get object].
        /// </summary>
        /// <returns><c>true</c> if this instance [can get object]; otherwise, <c>false</c>.</returns>
        public static bool CanGetObject()
        {
            // Returns true for every caller.
            return true;
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="FleetTags"/> class from being created.
        /// </summary>
        private FleetTags()
        { /* Prevent direct creation */ }

        /// <summary>
        /// Factory method. Loads a <see cref="FleetTags"/> collection.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="FleetTags"/> collection.</returns>
        public static FleetTags GetFleetTags()
        {
            // CanGetObject always returns true, so this exception is never thrown.
            if (!FleetTags.CanGetObject())
                throw new System.Security.SecurityException
                    ("User not authorized to view a FleetTags");

            // The data portal calls DataPortal_Fetch with this criteria.
            return DataPortal.Fetch<FleetTags>(new FilterCriteria());
        }
        #endregion

        #region Data Access - Fetch

        /// <summary>
        /// Loads a <see cref="FleetTags"/> collection from the database.
        /// </summary>
        /// <param name="criteria">The fetch criteria.</param>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List change events stay off and the list is opened for writing only while it is
            // being loaded.
            RaiseListChangedEvents = false;
            // A read-only list rejects Add, so it has to be writable while the rows are added.
            IsReadOnly = false;

            // The connection is closed before the list is locked again.
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                this.ExecuteFetch(cn, criteria);
            }

            // The list is locked again after the load, so callers cannot change it.
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Executes the fetch.
        /// </summary>
        /// <param name="cn">The cn.</param>
        /// <param name="criteria">The criteria.</param>
        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetFleetTags";
                // A timeout of 0 means ADO.NET waits with no limit for the procedure to finish.
                cm.CommandTimeout = 0;
                // SafeDataReader turns NULL columns into 0 or an empty string for FleetTag.
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Rows are added in the order the procedure returns them. Nothing is
                        // sorted here.
                        Add(FleetTag.GetFleetTag(dr));
                    }
                }
            }
        }
        #endregion

        #region Criteria

        /// <summary>
        /// The filter criteria
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {

            /// <summary>
            /// Initializes a new instance of the <see cref="FilterCriteria"/> class.
            /// </summary>
            public FilterCriteria()
            {
            }
        }
        #endregion 

    }
}
