/*
 * Holds the consolidation line items of one company and master account as a CSLA list of
 * CustStmtLineItem children. GetCustStmtLineItems fetches the rows through the data portal, and
 * saving the list runs DataPortal_Update, which deletes removed items and then inserts or updates
 * the rest on one connection inside a transaction scope. Two lookups search the loaded items by
 * party ID.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class CustStmtLineItems : BusinessListBase<CustStmtLineItems, CustStmtLineItem>
    {

        /// <summary>
        /// Returns false if any item has partyid as its MasterID and true otherwise, including for
        /// an empty list; with items whose MasterID is 5, IsSubAccount(5) gives false and
        /// IsSubAccount(8) gives true.
        /// </summary>
        public bool IsSubAccount(int partyid)
        {
            bool isSubAcct = true;
            foreach (CustStmtLineItem item in this)
            {
                if (item.MasterID == partyid)
                {
                    //master acct
                    isSubAcct = false;
                }
                // else, this is a sub acct
            }
            return isSubAcct;
        }

        /// <summary>
        /// Matches on SubAccountID, not MasterID, and returns the first matching item or null when
        /// none matches.
        /// </summary>
        public CustStmtLineItem GetByPartyID(int partyid)
        {
            foreach (CustStmtLineItem item in this)
            {
                if (item.SubAccountID == partyid)
                    return item;
            }

            return null;
        }

        /// <summary>
        /// Called when data binding adds a row; the new item is empty with ID 0 and is inserted on
        /// the next save.
        /// </summary>
        protected override object AddNewCore()
        {
            CustStmtLineItem myitem = CustStmtLineItem.NewCustStmtLineItem();
            Add(myitem);
            return myitem;
        }

        #region Constructors and factory methods...

        private CustStmtLineItems()
        { /* require use of factory method */ }

        public static CustStmtLineItems NewCustStmtLineItems()
        {
            return new CustStmtLineItems();
        }

        public static CustStmtLineItems GetCustStmtLineItems(int companyid, int masterid)
        {
            return DataPortal.Fetch<CustStmtLineItems>(new FilterCriteria(companyid, masterid));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Serializable because the data portal passes it to DataPortal_Fetch, which may run in
        /// another process.
        /// </summary>
        [Serializable]
        private class FilterCriteria
        {
            public int CompanyID;
            public int MasterID;

            public FilterCriteria(int companyid, int masterid)
            {
                CompanyID = companyid;
                MasterID = masterid;
            }
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List-changed events are off while rows are added, so bound controls are not notified
            // once per row.
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetCustomerStatementConsolidationsByCompanyIDAndMasterID";
                // A timeout of 0 lets the procedure run without a time limit.
                cm.CommandTimeout = 0;
                
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                cm.Parameters.AddWithValue("@MasterID", criteria.MasterID);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Each row becomes a child already marked old, so a later save updates rather
                    // than inserts it.
                    while (dr.Read())
                        Add(CustStmtLineItem.GetCustStmtLineItem(dr));
                }
            }
        }

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            // loop through list of deleted objects and call
            // DeleteSelf() to cause them to delete themselves from 
            // the database
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();

                // Deletions run first, and the deleted list is cleared afterwards so a later save
                // does not repeat them.
                foreach (CustStmtLineItem item in DeletedList)
                {
                    item.DeleteSelf(cn);
                }
                // reset the list of deleted objects since they
                // are all gone at this point
                DeletedList.Clear();

                // loop through our list and update our child objects
                // we only get here if the object is
                // either new or dirty or has dirty children
                foreach (CustStmtLineItem item in this)
                {
                    // New items are inserted and existing ones updated; each item skips itself
                    // when clean.
                    if (item.IsNew)
                        item.Insert(cn, this);
                    else
                        item.Update(cn, this);
                }
            }
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
