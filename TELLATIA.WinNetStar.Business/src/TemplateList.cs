/*
 * Loads the templates of one company into an editable CSLA list of Template items through the
 * GetDocumentTemplateList stored procedure, and saves the list as a batch on one connection. The
 * factory sends the company ID through the data portal to DataPortal_Fetch, which builds one item
 * per row with Template.GetTemplate. Unlike the other two lists, this one does not override
 * AddNewCore.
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
    public class TemplateList
        : BusinessListBase<TemplateList, Template>
    {
        #region Authorization Rules

        /// <summary>
        /// These return true for every caller, so the factory checks always pass.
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

        private TemplateList()
        { /* Require use of factory methods */
        }

        public static TemplateList NewTemplateList()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a TemplateList");
            return new TemplateList();
        }

        public static TemplateList GetTemplateList(int companyID)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a TemplateList");
            // The data portal creates the list through the private constructor and calls
            // DataPortal_Fetch with this criteria.
            return DataPortal.Fetch<TemplateList>(new FilterCriteria(companyID));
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
            // Change notifications are paused during the load and restored after the connection is
            // disposed.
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
                cm.CommandText = "GetDocumentTemplateList";
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Template.GetTemplate builds one item from the reader's current row, and
                        // every row the procedure returns is added.
                        this.Add(Template.GetTemplate(dr));
                    }
                }
            }
        }

        #endregion

        #region Data Access - Update

        /// <summary>
        /// Removed items are deleted and DeletedList cleared before the remaining items are
        /// inserted or updated according to IsNew, all on the one open connection.
        /// </summary>
        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                //Process the delete list.
                foreach (Template item in this.DeletedList)
                {
                    item.DeleteSelf(cn);
                }
                this.DeletedList.Clear();
                //Process the update/add list.
                foreach (Template item in this)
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
