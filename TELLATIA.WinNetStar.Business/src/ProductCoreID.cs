/*
 * Reads and writes the core number counter of one location under optimistic concurrency. The fetch
 * records the location and, if a row comes back, the current CoreID and its timestamp check stamp.
 * The caller changes CoreID and saves. The update sends the stamp it holds and keeps the stamp the
 * procedure returns, so the next save from this object is checked against the row it just wrote.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// The core number counter of one location. Saving it with a stale check stamp is refused by
    /// the procedure with the message "Concurrency", so two callers never get the same number.
    /// </summary>
    [Serializable()]
    public class ProductCoreID : BusinessBase<ProductCoreID>
    {
        #region Business Properties and Methods

        /// <summary>
        /// NotUndoable keeps the stamp out of CSLA undo snapshots, so cancelling an edit never
        /// restores a stamp the database has already replaced.
        /// </summary>
        [NotUndoable()]
        private byte[] _checkStamp = new byte[8];
        private int _locationId;
        private int _coreID;

        public int CoreID
        {
            get
            {
                // The true argument makes the check throw when the current user may not read the
                // property.
                CanReadProperty("CoreID", true);
                return _coreID;
            }
            set
            {
                CanWriteProperty("CoreID", true);
                if (!_coreID.Equals(value))
                {
                    _coreID = value;
                    PropertyHasChanged("CoreID");
                }
            }
        }

        /// <summary>
        /// The location id is the identity because each location has one counter.
        /// </summary>
        protected override object GetIdValue()
        {
            return _locationId;
        }

        #endregion

        #region Factory Methods

        public static ProductCoreID GetProductCoreID(int locationid)
        {
            return DataPortal.Fetch<ProductCoreID>(new Criteria(locationid));
        }

        private ProductCoreID()
        { /* require use of factory methods */ }

        #endregion

        #region Data Access

        [Serializable()]
        private class Criteria
        {
            public int Location_ID;

            public Criteria(int location_id)
            {
                Location_ID = location_id;
            }
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "GetProductCoreID";
                    cm.Parameters.AddWithValue("@Location_ID", criteria.Location_ID);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // This is set before reading, so the object keeps its location even when
                        // the procedure returns no row. In that case CoreID stays 0 and the stamp
                        // keeps its initial value.
                        _locationId = criteria.Location_ID;
                        if (dr.Read())
                        {
                            _coreID = dr.GetInt32("CoreID");
                            _checkStamp = (byte[])dr["CheckStamp"];
                        }
                    }
                }
            }
        }

        protected override void DataPortal_Update()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "UpdateProductCoreID";
                    cm.Parameters.AddWithValue("@Location_ID", _locationId);
                    cm.Parameters.AddWithValue("@CoreID", _coreID);
                    // The stamp read with the counter; the procedure raises "Concurrency" when the
                    // stored one differs.
                    cm.Parameters.AddWithValue("@CheckStamp", _checkStamp);
                    // The Timestamp type makes the array go to the procedure as a row version, not
                    // as plain binary.
                    cm.Parameters["@CheckStamp"].SqlDbType = SqlDbType.Timestamp;
                    cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
                    cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
                    // The value sent only fills the output slot. The procedure's stamp is read
                    // back after the call.
                    cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
                    cm.ExecuteNonQuery();
                    // The new stamp is kept for the next save. If the procedure raises an error,
                    // ExecuteNonQuery throws before this line and the old stamp stays.
                    _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
                }
            }
        }

        #endregion
    }
}
