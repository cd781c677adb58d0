/*
 * Saves a set of allocations in one transaction. The list starts empty from NewGLAllocations, and
 * rows that data binding adds come from AddNewCore. DataPortal_Update deletes removed allocations,
 * then inserts or updates the rest, handing each the transaction and the list. No method here
 * loads allocations from the database.
 */
using System;
using System.Data.SqlClient;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// General ledger allocations saved together (editable root list).
    /// </summary>
    [Serializable()]
    public class GLAllocations : BusinessListBase<GLAllocations, GLAllocation>
    {
        #region Business Methods

        /// <summary>
        /// Data binding calls this for a new row; the allocation is created as a child and added to
        /// the list before it is returned.
        /// </summary>
        protected override object AddNewCore()
        {
            GLAllocation obj = GLAllocation.NewGLAllocationChild();
            Add(obj);
            return obj;
        }

        #endregion

        #region Factory Methods

        public static GLAllocations NewGLAllocations()
        {
            return new GLAllocations();
        }

        private GLAllocations()
        { /* require use of factory methods */ }

        #endregion

        #region Data Access

        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    // Deletes go before inserts and updates, and DeletedList is emptied so the
                    // same allocations are not deleted again on a later save.
                    foreach (GLAllocation obj in DeletedList)
                        obj.DeleteSelf(tr);
                    DeletedList.Clear();

                    foreach (GLAllocation obj in this)
                    {
                        // An allocation never saved is inserted, and one that already exists is
                        // updated.
                        if (obj.IsNew)
                            obj.Insert(tr, this);
                        else
                            obj.Update(tr, this);
                    }
                    // Commits only after every allocation has been written; any exception rolls
                    // all of them back and is rethrown.
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    throw;
                }
            }
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
