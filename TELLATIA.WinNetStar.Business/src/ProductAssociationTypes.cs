/*
 * Cached lookup list of product association types, mapping each integer ID to its description. The
 * first call to GetProductAssociationTypes loads the list through the data portal and keeps it in
 * a static field shared by every caller in the process. Later calls return that same instance
 * until InvalidateCache clears it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class ProductAssociationTypes : NameValueListBase<int, string>
    {

        #region Business Properties and Methods

        /// <summary>
        /// Shared cache. Null means the list has not been loaded yet or has been invalidated.
        /// </summary>
        private static ProductAssociationTypes _list;

        #endregion

        #region Constructor

        private ProductAssociationTypes()
        { /* require use of factory methods */ }

        #endregion

        #region Factory Methods

        public static ProductAssociationTypes GetProductAssociationTypes()
        {
            if (_list == null)
                _list = DataPortal.Fetch<ProductAssociationTypes>(new Criteria(typeof(ProductAssociationTypes)));

            return _list;
        }

        // Flushes the cached list so that the next time it's referenced it gets new data
        public static void InvalidateCache()
        {
            _list = null;
        }
     
        #endregion

        #region Data Access

        protected override void DataPortal_Fetch(object criteria)
        {
            // Suppresses change notifications while rows are added in bulk, then turns them back
            // on at the end.
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cn.Open();
                    cm.CommandType = CommandType.StoredProcedure;
                    // A timeout of 0 lets the command wait without a time limit.
                    cm.CommandTimeout = 0;
                    cm.CommandText = "GetProductAssociationTypes";
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // The list must be writable for Add to work. It is locked again afterwards
                        // so callers cannot change the cached data.
                        IsReadOnly = false;
                        while (dr.Read())
                            this.Add(new NameValuePair(dr.GetInt32("ID"), dr.GetString("Description")));

                        IsReadOnly = true;

                    }
                }
            }
            this.RaiseListChangedEvents = true;

        }

        #endregion
    }
}
