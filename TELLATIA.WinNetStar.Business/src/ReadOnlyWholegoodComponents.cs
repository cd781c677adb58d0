using System;
using System.Security;
using Csla;
using Csla.Data;
using System.Data.SqlClient;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// ReadOnlyWholegoodComponents (read-only root list).<br/>
    /// This class is a root collection.
    /// </summary>
    [Serializable]
    public class ReadOnlyWholegoodComponents : ReadOnlyListBase<ReadOnlyWholegoodComponents, ReadOnlyWholegoodComponent>
    {
        #region Authorization Rules
        /// <summary>
        /// Returns whether the current user may fetch this collection.
        /// </summary>
        /// <returns>Always true.</returns>
        public static bool CanGetObject()
        {
            // Every user is allowed, so the check in the factory never throws as written.
            return true;
        }
        #endregion
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ReadOnlyWholegoodComponents"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private ReadOnlyWholegoodComponents()
        { /* Require use of factory methods */ }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Loads a <see cref="ReadOnlyWholegoodComponents"/> collection.
        /// </summary>
        /// <returns>A reference to the fetched collection.</returns>
        public static ReadOnlyWholegoodComponents GetReadOnlyWholegoodComponents(int id)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a ReadOnlyWholegoodComponents");
            // Fetches all components of the wholegood with id equal to the given id. An id with no
            // rows gives an empty list.
            return DataPortal.Fetch<ReadOnlyWholegoodComponents>(new FilterCriteria(id));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Loads a <see cref="ReadOnlyWholegoodComponents"/> collection from the database.
        /// </summary>
        /// <param name="criteria">The fetch criteria.</param>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // this is a read-only list, and so we should avoid the
            // overhead of raising change notification events
            RaiseListChangedEvents = false;
            // remove read-only status so the items can be added
            IsReadOnly = false;
            // get a data connection (the datareader then holds it open...)
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                // The connection stays open while the reader runs and is closed when the using
                // block ends.
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            // restore read-only status of this collection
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
            using (var cmd = cn.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "GetReadOnlyWholegoodComponents";
                cmd.CommandTimeout = 0;
                cmd.Parameters.AddWithValue("@Wholegood_ID", criteria.ID);
                using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each row is added in the order the procedure returns it. Any sort must
                        // be done in the procedure.
                        this.Add(ReadOnlyWholegoodComponent.GetReadOnlyWholegoodComponent(dr));
                    }

                }
            }
        }

        #endregion

        #region Criteria

        /// <summary>
        /// Criteria to fetch the components of a wholegood.
        /// </summary>
        [Serializable]
        private class FilterCriteria
        {
            /// <summary>
            /// A public field is used so DataPortal can serialize the criteria along with the
            /// private class.
            /// </summary>
            public int ID;

            public FilterCriteria(int id)
            {
                ID = id;
            }
        }

        #endregion
    }
}
