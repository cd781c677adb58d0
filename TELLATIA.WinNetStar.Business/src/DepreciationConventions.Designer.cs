using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// DepreciationConventions (read only name value list).<br/>
    /// This is a generated <see cref="DepreciationConventions"/> business object.
    /// </summary>
    /// <remarks>
    /// The items of the collection are name value pairs of convention ID and convention.
    /// </remarks>
    [Serializable]
    public class DepreciationConventions : NameValueListBase<int, string>
    {
        #region Private Fields
        private static DepreciationConventions _list;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the Default.
        /// </summary>
        /// <returns>
        /// The Default.
        /// </returns>
        public int Default
        {
            get
            {
                return 1;
            }
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Loads a DepreciationConventions object.
        /// </summary>
        /// <returns>A reference to the fetched object.</returns>
        public static DepreciationConventions GetDepreciationConventions()
        {
            if (_list == null)
                _list = DataPortal.Fetch<DepreciationConventions>(new Criteria(typeof(DepreciationConventions)));
            return _list;
        }

        /// <summary>
        /// Method to invalidate the current cache of DepreciationConventions objects.
        /// </summary>
        /// <remarks>
        /// Calling this method forces the list to be re-read on the next call
        /// to the factory method.
        /// </remarks>
        public static void InvalidateCache()
        {
            _list = null;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the DepreciationConventions class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private DepreciationConventions()
        {
            /* Require use of factory methods */
        }
        #endregion

        #region Data Access
        /// <summary>
        /// Loads a DepreciationConventions collection from the database.
        /// </summary>
        /// <param name="criteria">Unused</param>
        protected override void DataPortal_Fetch(object criteria)
        {
            RaiseListChangedEvents = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                using (var cm = cn.CreateCommand())
                {
                    cn.Open();
                    cm.CommandType = System.Data.CommandType.StoredProcedure;
                    cm.CommandText = "GetDepreciationConventions";
                    using (var dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        IsReadOnly = false;
                        while (dr.Read())
                        {
                            Add(
                                new NameValuePair(dr.GetInt32("ID"), dr.GetString("Convention"))
                            );
                        }
                        IsReadOnly = true;
                    }
                }
            }
            RaiseListChangedEvents = true;
        }
        #endregion
    }
}
