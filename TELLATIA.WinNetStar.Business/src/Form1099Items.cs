/*
 * Loads and saves a company's 1099 forms for one tax year as a single editable list.
 * GetForm1099Items passes the company and year to DataPortal_Fetch, which adds a Form1099Item for
 * each row. Saving the list runs DataPortal_Update, which deletes removed forms, then inserts new
 * ones and updates existing ones. Each item runs its own SQL on the shared transaction and
 * receives the list as its parent.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// The 1099 forms of one company for one tax year, one per recipient.
    /// </summary>
    [Serializable()]
    public class Form1099Items : BusinessListBase<Form1099Items, Form1099Item>
    {
        #region Factory Methods

        private Form1099Items()
        { /* require use of factory methods */ }

        public static Form1099Items GetForm1099Items(int companyid, int taxyear)
        {
            return DataPortal.Fetch<Form1099Items>(new FilterCriteria(companyid, taxyear));
        }

        #endregion

        #region Data Access

        [Serializable()]
        private class FilterCriteria
        {
            /// <summary>
            /// Serializable criteria so the data portal can move the company and year to where the
            /// fetch runs.
            /// </summary>
            public int CompanyID;
            public int TaxYear;

            public FilterCriteria(int companyid, int taxyear)
            {
                CompanyID = companyid;
                TaxYear = taxyear;
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // The list is editable, so unlike the read-only lists it needs no IsReadOnly switch
            // before Add.
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    // Zero removes the command time limit for this fetch.
                    cm.CommandTimeout = 0;
                    cm.CommandText = "GetForm1099Items";
                    cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                    cm.Parameters.AddWithValue("@TaxYear", criteria.TaxYear);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                        {
                            Add(Form1099Item.GetForm1099Item(dr));
                        }
                    }
                }
            }
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Deletes go first, then inserts and updates, all in one transaction.
        /// </summary>
        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // One transaction covers every item. If any delete, insert or update throws, the
                // rollback undoes every change of this save and the exception goes on to the
                // caller.
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    // Deletes run first, and DeletedList is then emptied so a later save does not
                    // try to delete the same forms again.
                    foreach (Form1099Item item in DeletedList)
                        item.DeleteSelf(tr);
                    DeletedList.Clear();
                    foreach (Form1099Item item in this)
                    {
                        // IsNew decides the statement: a form never saved is inserted, and one
                        // loaded from the database is updated.
                        if (item.IsNew)
                            item.Insert(tr, this);
                        else
                            item.Update(tr, this);
                    }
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
