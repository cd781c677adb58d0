/*
 * An editable CSLA list of DocumentType children that loads from one of three stored procedures
 * and saves all changes in one transaction. When fetching, the company id in FilterCriteria picks
 * the procedure. DataPortal_Update deletes removed items first, then inserts new ones and updates
 * the rest over one open connection. Add_ForLookupOnly and AddNewCore add entries straight to the
 * list.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class DocumentTypes : BusinessListBase<DocumentTypes, DocumentType>
    {
        #region Methods

        public void Add_ForLookupOnly(int documenttypeid, string documenttype)
        {
            this.Add(DocumentType.GetDocumentType_ForLookupOnly(documenttypeid, documenttype));
        }

        /// <summary>
        /// Called by data binding's AddNew. It creates a blank child, which has already run its
        /// rules and been marked as a child, and appends it.
        /// </summary>
        protected override object AddNewCore()
        {
            DocumentType item = DocumentType.NewDocumentType();
            Add(item);
            return item;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// All four permission checks return true, so the SecurityException branches in the
        /// factories are never taken as written.
        /// </summary>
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

        private DocumentTypes()
        { /* require use of factory methods */ }

        public static DocumentTypes NewDocumentTypes()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a DocumentTypes");
            return new DocumentTypes();
        }

        public static DocumentTypes GetDocumentTypes()
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a DocumentTypes");
            // A company id of 0 selects GetDocumentTypes without parameters.
            return DataPortal.Fetch<DocumentTypes>(new FilterCriteria(0));
        }

        public static DocumentTypes GetDocumentTypes(int CompanyID)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a DocumentTypes");
            // Any id other than 0 or -1 calls GetDocumentTypesForPartsTransactions with
            // @CompanyID. GetDocumentTypes(0) behaves like GetDocumentTypes(), and -1 returns the
            // transaction-detail list.
            return DataPortal.Fetch<DocumentTypes>(new FilterCriteria(CompanyID));
        }

        public static DocumentTypes GetDocumentTypesForTransactionDetail()
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a DocumentTypes");
            return DataPortal.Fetch<DocumentTypes>(new FilterCriteria(-1));
        }
        
        #endregion

        #region Data Access

        [Serializable()]
        private class FilterCriteria
        {
            public int _companyid;

            public FilterCriteria(int companyid)
            {
                _companyid = companyid;
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List-change events stay off while rows are added, so bound controls are not notified
            // once per row. They are switched back on only after the connection has closed without
            // an exception.
            this.RaiseListChangedEvents = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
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
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                if (criteria._companyid == -1)
                {
                    cm.CommandText = "GetDocumentTypesFromTransactionDetail";
                }
                else if (criteria._companyid == 0)
                {
                    cm.CommandText = "GetDocumentTypes";
                }
                else
                {
                    cm.CommandText = "GetDocumentTypesForPartsTransactions";
                    cm.Parameters.AddWithValue("@CompanyID", criteria._companyid);
                }
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each row becomes a child that is marked old and already validated.
                        this.Add(DocumentType.GetDocumentType(dr));
                    }
                }
            }
        }

        /// <summary>
        /// TransactionScope wraps the whole save, so a failure in any delete, insert or update
        /// rolls back the earlier ones.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();

                foreach (DocumentType obj in DeletedList)
                {
                    obj.DeleteSelf(cn);
                }
                // Deletes run first and DeletedList is cleared afterwards, so removed items are
                // not deleted again on the next save.
                DeletedList.Clear();
                
                foreach (DocumentType doctype in this)
                {
                    // IsNew chooses Insert or Update, and each child returns early when it is not
                    // dirty.
                    if (doctype.IsNew)
                    {
                        doctype.Insert(cn);
                    }
                    else
                    {
                        doctype.Update(cn);
                    }
                }
            }
            this.RaiseListChangedEvents = true;
        }

        #endregion

    }

}
