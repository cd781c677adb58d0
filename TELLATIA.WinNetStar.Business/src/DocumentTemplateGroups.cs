/*
 * Holds the document template groups of one company as an editable CSLA list and saves them as a
 * batch. GetDocumentTemplateGroups sends a company ID through the CSLA data portal, which calls
 * DataPortal_Fetch to read each row into a child DocumentTemplateGroup. Saving runs
 * DataPortal_Update, which on one open connection first deletes removed items, then inserts new
 * items and updates existing ones. Additions made through data binding go through AddNewCore, so
 * new rows come from the child's factory.
 */
using System;
using System.Security;
using System.Security.Principal;
using System.Data.SqlClient;
using System.Data;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class DocumentTemplateGroups
        : BusinessListBase<DocumentTemplateGroups, DocumentTemplateGroup>
    {
        /// <summary>
        /// Called when a bound grid or list asks for a new row; the child factory marks the item as
        /// a child and gives it a temporary negative ID.
        /// </summary>
        protected override object AddNewCore()
        {
            DocumentTemplateGroup item = DocumentTemplateGroup.NewDocumentTemplateGroup();
            this.Add(item);
            return item;
        }

        #region Authorization Rules

        /// <summary>
        /// Each of the four checks returns true, so the factory methods pass them for every user.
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

        #endregion

        #region Factory Methods

        private DocumentTemplateGroups()
        { /* Require use of factory methods */
        }

        public static DocumentTemplateGroups NewDocumentTemplateGroups()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a DocumentTemplateGroups");
            return new DocumentTemplateGroups();
        }

        public static DocumentTemplateGroups GetDocumentTemplateGroups(int companyID)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a DocumentTemplateGroups");
            // The data portal creates the list through the private constructor and calls
            // DataPortal_Fetch with this criteria object.
            return DataPortal.Fetch<DocumentTemplateGroups>(new FilterCriteria(companyID));
        }
        #endregion

        #region Data Access - Fetch

        [Serializable()]
        private class FilterCriteria
        {
            public int CompanyID;

            public FilterCriteria(int companyID)
            {
                this.CompanyID = companyID;
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List events are off while rows load, avoiding one ListChanged notification per row,
            // and are turned back on after the connection closes.
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                this.ExecuteFetch(cn, criteria);
            }
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;//Added to remove timeout error.
                cm.CommandText = "GetDocumentTemplateGroupsByCompanyID";
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each row becomes an already-old child, so a freshly fetched list has
                        // nothing to save.
                        this.Add(DocumentTemplateGroup.GetDocumentTemplateGroup(dr));
                    }
                }
            }
        }

        #endregion

        #region Data Access - Update

        /// <summary>
        /// Deletes run first and DeletedList is cleared so removed items are not processed again on
        /// a later save; each remaining item then goes to Insert or Update by IsNew, and unedited
        /// items make no database call.
        /// </summary>
        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                //Process the delete list.
                foreach (DocumentTemplateGroup item in this.DeletedList)
                {
                    item.DeleteSelf(cn);
                }
                this.DeletedList.Clear();
                //Process the update/add list.
                foreach (DocumentTemplateGroup item in this)
                {
                    if (item.IsNew)
                        item.Insert(cn);
                    else
                        item.Update(cn);
                }
            }
            this.RaiseListChangedEvents = true;
        }

        #endregion
    }
}
