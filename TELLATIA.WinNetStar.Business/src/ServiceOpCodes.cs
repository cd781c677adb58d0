/*
 * Loads and saves the op codes for one location as a single editable list. GetServiceOpCodes
 * passes the location id through the data portal to DataPortal_Fetch, which runs the
 * GetServiceOpCodes procedure and wraps each row as a child. Saving calls DataPortal_Update.
 * Inside one transaction it deletes removed items, then inserts new ones and updates the rest,
 * committing only when every step succeeds. AddNewCore lets a bound grid add blank child op codes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// ServiceOpCodes (editable root list) of <see cref="ServiceOpCode"/> child objects, saved in one transaction.
    /// </summary>
    [Serializable]
    public class ServiceOpCodes : BusinessListBase<ServiceOpCodes, ServiceOpCode>
    {
        #region AddNewCore

        protected override object AddNewCore()
        {
            ServiceOpCode item = ServiceOpCode.NewServiceOpCodeChild();
            Add(item);
            return item;
        }

        #endregion

        #region Factory Methods

        private ServiceOpCodes()
        {
        }

        public static ServiceOpCodes NewServiceOpCodes()
        {
            return new ServiceOpCodes();
        }

        public static ServiceOpCodes GetServiceOpCodes(int currentlocationid)
        {
            return DataPortal.Fetch<ServiceOpCodes>(new FilterCriteria(currentlocationid));
        }

        #endregion

        #region Data Access

        [Serializable]
        private class FilterCriteria
        {
            public int CurrentLocationID;

            public FilterCriteria(int currentlocationid)
            {
                CurrentLocationID = currentlocationid;
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Bound controls are not told about each row while loading. Events are turned back on
            // once the list is full.
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "GetServiceOpCodes";
                    cm.Parameters.AddWithValue("@CurrentLocation_ID", criteria.CurrentLocationID);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                            Add(ServiceOpCode.GetServiceOpCode(dr, false));
                    }
                }
            }
            RaiseListChangedEvents = true;
        }

        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // The same transaction is handed to each child, so all deletes, inserts and
                // updates commit together or not at all.
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    foreach (ServiceOpCode item in DeletedList)
                        item.DeleteSelf(tr);
                    // Cleared only after every delete ran. If one throws, the removed items stay
                    // listed for the next save.
                    DeletedList.Clear();

                    foreach (ServiceOpCode item in this)
                    {
                        // IsNew picks Insert or Update, and the list passes itself as the parent.
                        if (item.IsNew)
                            item.Insert(tr, this);
                        else
                            item.Update(tr, this);
                    }
                    tr.Commit();
                }
                catch
                {
                    // Rolls back whatever already ran, then rethrows so the caller sees the
                    // original error.
                    tr.Rollback();
                    throw;
                }
            }
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
