  /*
   * Holds DocumentTemplate child objects as an editable CSLA list, loaded by running the
   * GetDocumentTemplate stored procedure with a template ID and saved as a batch. The static
   * factory passes the ID through the data portal to DataPortal_Fetch, which adds one child per
   * returned row. DataPortal_Update opens one connection, deletes removed templates, clears the
   * deleted list and then inserts or updates the rest.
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
    public class DocumentTemplates
        : BusinessListBase<DocumentTemplates, DocumentTemplate>
    {
        /// <summary>
        /// Used by data binding to add a row; the new template comes from the child factory, with a
        /// temporary negative ID and broken required-field rules until name and type are set.
        /// </summary>
        protected override object AddNewCore()
        {
            DocumentTemplate item = DocumentTemplate.NewDocumentTemplate();
            this.Add(item);
            return item;
        }

        #region Authorization Rules

        /// <summary>
        /// All four checks return true, so neither factory method throws its SecurityException.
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

        private DocumentTemplates()
        { /* Require use of factory methods */
        }

        public static DocumentTemplates NewDocumentTemplates()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a DocumentTemplates");
            return new DocumentTemplates();
        }

        public static DocumentTemplates GetDocumentTemplates(int id)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a DocumentTemplates");
            // The data portal builds the list and runs DataPortal_Fetch with this criteria; the ID
            // reaches the procedure as @TemplateID.
            return DataPortal.Fetch<DocumentTemplates>(new FilterCriteria(id));
        }
        #endregion

        #region Data Access - Fetch

        [Serializable()]
        private class FilterCriteria
        {
            public int ID;

            public FilterCriteria(int id)
            {
                this.ID = id;
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // ListChanged events are suppressed while rows are added and turned back on once the
            // connection is closed.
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
                cm.CommandText = "GetDocumentTemplate";
                cm.Parameters.AddWithValue("@TemplateID", criteria.ID);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Every returned row is added, so the list holds as many templates as the
                    // procedure returns for that ID, possibly none.
                    while (dr.Read())
                    {
                        this.Add(DocumentTemplate.GetDocumentTemplate(dr));
                    }
                }
            }
        }

        #endregion

        #region Data Access - Update

        /// <summary>
        /// Deleting first and then clearing DeletedList keeps removed templates from being deleted
        /// again; the rest are inserted when IsNew is true and updated otherwise, all on the same
        /// connection.
        /// </summary>
        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                //Process the delete list.
                foreach (DocumentTemplate item in this.DeletedList)
                {
                    item.DeleteSelf(cn);
                }
                this.DeletedList.Clear();
                //Process the update/add list.
                foreach (DocumentTemplate item in this)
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
