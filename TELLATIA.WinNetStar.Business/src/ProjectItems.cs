using System;

using Csla;
using Csla.Data;
using System.Data.SqlClient;
using System.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// ProjectItems (read only list).<br />
    /// </summary>
    /// <remarks>
    /// This class is a collection of <see cref="ProjectItem"/> objects.
    /// </remarks>
    [Serializable]
    public class ProjectItems : ReadOnlyListBase<ProjectItems, ProjectItem>
    {
        #region Business Methods

        /// <summary>
        /// Returns a <see cref="ProjectItem"/> item from the collection.
        /// </summary>
        /// <param name="id">The Project Id.</param>
        /// <returns>A <see cref="ProjectItem"/> object.</returns>
        public ProjectItem FindByID(int id)
        {
            // Linear scan, first match wins; returns null when no project in the list has the
            // given ID, so callers must check for null.
            foreach (var obj in this)
            {
                if (obj.ID == id)
                {
                    return obj;
                }
            }
            return null;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectItems"/> class.
        /// </summary>
        private ProjectItems()
        {
            // Use factory methods and do not use direct creation.
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Loads a <see cref="ProjectItems"/> collection.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="ProjectItems"/> collection.</returns>
        public static ProjectItems GetProjectItems(int companyid)
        {
            // The company filter is wrapped in FilterCriteria so the data portal can route to the
            // DataPortal_Fetch overload taking that type.
            return DataPortal.Fetch<ProjectItems>(new FilterCriteria(companyid));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Loads the collection from the database.
        /// </summary>
        /// <param name="criteria">The FilterCriteria object.</param>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // suppress list changed events while loading
            this.RaiseListChangedEvents = false;
            // The list must be writable while Add is called during the load; it is locked again
            // once loading finishes.
            IsReadOnly = false;

            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // If the fetch throws, IsReadOnly and RaiseListChangedEvents are not restored, but
                // the data portal then returns no list to the caller.
                this.ExecuteFetch(cn, criteria);
            }

            // set the list to readonly
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// This private method loads collection from database using a data reader.
        /// </summary>
        /// <param name="cn">The SqlConnection object.</param>
        /// <param name="criteria">The FilterCriteria object.</param>
        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetProjectsByCompanyID";
                // No timeout: a large company list waits as long as the procedure takes.
                cm.CommandTimeout = 0;
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each row becomes a child item marked old, so the items are not treated
                        // as new records.
                        this.Add(ProjectItem.GetProjectItem(dr));
                    }
                }
            }
        }

        #endregion

        #region Nested Class FilterCriteria
        /// <summary>
        /// The filter criteria.
        /// </summary>
        [Serializable]
        private class FilterCriteria
        {
            /// <summary>
            /// Gets or sets the Company Id.
            /// </summary>
            public int CompanyID;
            /// <summary>
            /// Initialize a new instance of the <see cref="FilterCriteria"/> class.
            /// </summary>
            /// <param name="companyid">The Company Id.</param>
            public FilterCriteria(int companyid)
            {
                CompanyID = companyid;
            }
        }
        #endregion
    }
}
