/*
 * Editable root list of CommunicationsItem children. Callers start with NewCommunicationsItems and
 * fill the list, and data binding adds rows through AddNewCore. Each child receives the shared
 * SqlTransaction and the list itself when it deletes, inserts or updates itself.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Editable root list of CommunicationsItem, filled from the mail store by MAPIObjects; saving
    /// deletes removed items first, then inserts or updates the rest in one transaction.
    /// </summary>
    [Serializable()]
    public class CommunicationsItems : BusinessListBase<CommunicationsItems, CommunicationsItem>
    {
        #region Factory Methods

        protected override object AddNewCore()
        {
            CommunicationsItem item = CommunicationsItem.NewCommunicationsItemChild();
            this.Add(item);
            return item;
        }

        private CommunicationsItems()
        { /* require use of factory methods */ }

        public static CommunicationsItems NewCommunicationsItems()
        {
            return new CommunicationsItems();
        }

        #endregion

        #region Update

        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // All child deletes, inserts and updates run under this one transaction, so the
                // database changes from one save are committed together.
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    foreach (CommunicationsItem item in DeletedList)
                    {
                        item.DeleteSelf(tr);
                    }
                    DeletedList.Clear();

                    foreach (CommunicationsItem item in this)
                    {
                        if (item.IsNew)
                        {
                            item.Insert(tr, this);
                        }
                        else
                        {
                            item.Update(tr, this);
                        }
                    }
                    tr.Commit();
                }
                catch
                {
                    // On any exception from a child, every change made in this save is rolled back
                    // and the exception is rethrown to the caller.
                    tr.Rollback();
                    throw;
                }
            }
            this.RaiseListChangedEvents = true;
        }

        #endregion
    }
}
