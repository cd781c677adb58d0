/*
 * Keeps a location's manufacturer credit programs as an editable list. GetMfgCreditPrograms
 * fetches them with one location ID, data binding can add new programs through AddNewCore, and
 * DataPortal_Update writes every change back in one transaction. Removed programs wait in the CSLA
 * DeletedList until that save, which deletes them before it inserts or updates the rest.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// The manufacturer credit programs set up for a store location (editable root list).
    /// </summary>
    [Serializable()]
    public class MfgCreditPrograms : BusinessListBase<MfgCreditPrograms, MfgCreditProgram>
    {
        #region Business Methods

        /// <summary>
        /// The first program with exactly this name, or null.
        /// </summary>
        public MfgCreditProgram FindByProgramName(string programName)
        {
            // Linear scan using ordinal, case-sensitive string equality; when names repeat, the
            // earliest item in list order wins.
            foreach (MfgCreditProgram item in this)
                if (item.ProgramName == programName)
                    return item;
            return null;
        }

        /// <summary>
        /// Called by data binding's AddNew: creates a fresh child, adds it so the next save
        /// includes it, and returns it to the bound control.
        /// </summary>
        protected override object AddNewCore()
        {
            MfgCreditProgram obj = MfgCreditProgram.NewMfgCreditProgram();
            Add(obj);
            return obj;
        }

        #endregion

        #region Factory Methods

        private MfgCreditPrograms()
        { /* require use of factory methods */ }

        /// <summary>
        /// Loads the programs of the given location.
        /// </summary>
        public static MfgCreditPrograms GetMfgCreditPrograms(int locationid)
        {
            return DataPortal.Fetch<MfgCreditPrograms>(new Criteria(locationid));
        }

        #endregion

        #region Data Access

        [Serializable()]
        private class Criteria
        {
            public int locationid;

            public Criteria(int locationid)
            {
                this.locationid = locationid;
            }
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            // Avoids raising a ListChanged event for each loaded row.
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandTimeout = 0;
                    cm.CommandText = "GetMfgCreditPrograms";
                    cm.Parameters.AddWithValue("@Location_ID", criteria.locationid);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                            Add(MfgCreditProgram.GetMfgCreditProgram(dr));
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
                // Every delete, insert and update below runs on this one transaction, so a failure
                // at any step undoes them all.
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    // Deletes run first; then each remaining child is inserted or updated
                    // according to its IsNew flag, with the list passed to it as parent.
                    foreach (MfgCreditProgram obj in DeletedList)
                        obj.DeleteSelf(tr);
                    DeletedList.Clear();

                    foreach (MfgCreditProgram obj in this)
                    {
                        if (obj.IsNew)
                            obj.Insert(tr, this);
                        else
                            obj.Update(tr, this);
                    }
                    tr.Commit();
                }
                catch
                {
                    // Any exception rolls back the whole save and is rethrown unchanged to the
                    // caller.
                    tr.Rollback();
                    throw;
                }
            }
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
