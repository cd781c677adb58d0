/*
 * Holds the editable list of general ledger base accounts and acts as the root object through
 * which they are fetched and saved. A fetch loads every row returned by the
 * GetGeneralLedgerBaseAccounts procedure as child items. A save opens one connection, deletes
 * removed items, then inserts new items and updates existing ones. The authorization checks all
 * return true, so the factories never throw.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Core;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class GLBaseAccounts : BusinessListBase<GLBaseAccounts, GLBaseAccount>
    {
        /// <summary>
        /// Called by data binding's AddNew. The item is created through the child factory, so it is
        /// already marked as a child and has had its rules checked.
        /// </summary>
        protected override object AddNewCore()
        {
            GLBaseAccount item = GLBaseAccount.NewGLBaseAccount();
            this.Add(item);
            return item;
        }

        public static bool CanGetObject()
        {
            return true;
        }

        public static bool CanAddObject()
        {
            return true;
        }

        public static bool CanEditObject()
        {
            return true;
        }

        public static bool CanDeleteObject()
        {
            return true;
        }

        private GLBaseAccounts()
        {
        }

        public static GLBaseAccounts NewGLBaseAccounts()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a GL Base Account");

            return new GLBaseAccounts();
        }

        public static GLBaseAccounts GetGLBaseAccounts()
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a GL Base Account");

            // The empty criteria class only selects which DataPortal_Fetch overload runs; it
            // carries no filter.
            return DataPortal.Fetch<GLBaseAccounts>(new FilterCriteria());
        }

        [Serializable()]
        private class FilterCriteria
        {
        }

        /// <summary>
        /// Runs its own data portal command without saving this list first, so unsaved edits in the
        /// list are not part of it; its boolean result is discarded.
        /// </summary>
        public void UpdateGeneralLedgerAccountsFromBase()
        {
            UpdateGLFromBase.UpdateGLAccountsFromBase();
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List change events are off during the load so bound controls are not notified once
            // per added row.
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "GetGeneralLedgerBaseAccounts";

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(GLBaseAccount.GetGLBaseAccount(dr));
                    }
                }
            }
        }

        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Removed items are deleted before the remaining items are saved, all on the same
                // open connection. DeletedList is then cleared so a later save does not try to
                // delete them again.
                foreach (GLBaseAccount item in DeletedList)
                    item.DeleteSelf(cn);

                DeletedList.Clear();

                foreach (GLBaseAccount item in this)
                {
                    // IsNew picks the insert or update path, and each item skips the write itself
                    // when it has no changes.
                    if (item.IsNew)
                    {
                        item.Insert(cn);
                    }
                    else
                    {
                        item.Update(cn);
                    }
                }
            }
            this.RaiseListChangedEvents = true;
        }
    }
}
