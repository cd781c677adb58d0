/*
 * Holds the e-mail templates as an editable CSLA root list. GetEmailTemplateItems fetches every
 * row of GetEmailTemplates through the data portal, and AddNewCore lets a bound grid append a new
 * item. On save, each item receives the open connection and the list itself. DeletedList is
 * cleared after the deletes so they do not run again.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Editable root list of the e-mail templates. Saving deletes removed items first and then
    /// inserts or updates the rest, all on one connection.
    /// </summary>
    [Serializable()]
    public class EmailTemplateItems : BusinessListBase<EmailTemplateItems, EmailTemplateItem>
    {
        #region Factory Methods

        /// <summary>
        /// Called when a bound control adds a row. The item is in the list before it is returned,
        /// so the grid finds it there.
        /// </summary>
        protected override object AddNewCore()
        {
            EmailTemplateItem item = EmailTemplateItem.NewEmailTemplateItem();
            this.Add(item);
            return item;
        }

        private EmailTemplateItems()
        { /* require use of factory methods */ }

        public static EmailTemplateItems GetEmailTemplateItems()
        {
            return DataPortal.Fetch<EmailTemplateItems>(new FilterCriteria());
        }

        #endregion

        #region Data Access

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Events stay off while rows are added, so bound controls refresh once at the end.
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandTimeout = 0;
                    cm.CommandText = "GetEmailTemplates";
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                        {
                            this.Add(EmailTemplateItem.GetEmailTemplateItem(dr));
                        }
                    }
                }
            }
            this.RaiseListChangedEvents = true;
        }

        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                foreach (EmailTemplateItem item in DeletedList)
                {
                    item.DeleteSelf(cn);
                }
                // Without this clear, the next save would try the same deletes again.
                DeletedList.Clear();

                foreach (EmailTemplateItem item in this)
                {
                    // IsNew decides whether the item is inserted or updated. Each item also gets
                    // the list itself along with the connection.
                    if (item.IsNew)
                    {
                        item.Insert(cn, this);
                    }
                    else
                    {
                        item.Update(cn, this);
                    }
                }
            }
            this.RaiseListChangedEvents = true;
        }

        #endregion

        #region Criteria

        /// <summary>
        /// Carries no values; its type only selects the DataPortal_Fetch overload.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public FilterCriteria()
            {
            }
        }

        #endregion
    }
}
