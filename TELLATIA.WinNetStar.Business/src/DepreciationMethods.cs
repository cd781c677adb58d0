/*
 * Provides the depreciation methods as integer ID and name pairs, cached in a static field. The
 * first call to GetDepreciationMethods fetches the list through the data portal. Later calls
 * return that same instance until InvalidateCache clears it, and the next call then reads the
 * database again.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]

    public class DepreciationMethods : NameValueListBase<int, string>
    {
        /// <summary>
        /// Shared by every caller in the process; null means nothing is cached yet.
        /// </summary>
        private static DepreciationMethods _list;

        #region " Properties "

        /// <summary>
        /// Returns the fixed key 2 whatever the loaded list holds; it is not checked against the
        /// fetched IDs.
        /// </summary>
        public int Default
        {
            get { return 2; }
        }

        #endregion

        #region " Factory Methods "

        private DepreciationMethods()
        {
            /* require use of factory method */
        }

        public static DepreciationMethods GetDepreciationMethods()
        {
            if (_list == null)
                _list = DataPortal.Fetch<DepreciationMethods>(new Criteria(typeof(DepreciationMethods)));
            return _list;
        }

        /// <summary>
        /// Only drops the reference; instances already handed out keep their old contents.
        /// </summary>
        public static void InvalidateCache()
        {
            _list = null;
        }

        #endregion

        #region " Data Access "

        protected override void DataPortal_Fetch(object criteria)
        {
            RaiseListChangedEvents = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                using (var cm = cn.CreateCommand())
                {
                    cn.Open();
                    cm.CommandType = System.Data.CommandType.StoredProcedure;
                    cm.CommandText = "GetDepreciationMethods";
                    using (var dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // The read-only lock is lifted only around the Add calls, and events stay
                        // off for the whole load, so bound controls see the finished list.
                        IsReadOnly = false;
                        while (dr.Read())
                        {
                            Add(new NameValuePair(dr.GetInt32("ID"), dr.GetString("Method")));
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
