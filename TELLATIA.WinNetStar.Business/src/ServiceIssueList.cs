using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// ServiceIssueList (editable root list).<br/>
    /// The items of the collection are <see cref="ServiceIssue"/> objects; they are saved in one transaction.
    /// </summary>
    [Serializable]
    public class ServiceIssueList : BusinessListBase<ServiceIssueList, ServiceIssue>
    {
        #region AddNewCore

        /// <summary>
        /// Adds a new object to the collection.
        /// </summary>
        protected override object AddNewCore()
        {
            ServiceIssue item = ServiceIssue.NewServiceIssue();
            Add(item);
            return item;
        }

        #endregion

        #region Factory Methods

        private ServiceIssueList()
        {
        }

        /// <summary>
        /// Factory method. Creates a new <see cref="ServiceIssueList"/> collection.
        /// </summary>
        public static ServiceIssueList NewServiceIssueList()
        {
            return new ServiceIssueList();
        }

        /// <summary>
        /// Factory method. Loads the <see cref="ServiceIssueList"/> collection.
        /// </summary>
        public static ServiceIssueList GetServiceIssueList()
        {
            return DataPortal.Fetch<ServiceIssueList>(new FilterCriteria());
        }

        #endregion

        #region Data Access

        [Serializable]
        private class FilterCriteria
        {
            public FilterCriteria()
            {
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            RaiseListChangedEvents = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (var cm = cn.CreateCommand())
                {
                    cm.CommandType = System.Data.CommandType.StoredProcedure;
                    cm.CommandText = "GetServiceIssueCodes";
                    using (var dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                            Add(ServiceIssue.GetServiceIssue(dr));
                    }
                }
            }
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Deletes the removed items, then inserts or updates the others, all in one transaction.
        /// </summary>
        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    foreach (ServiceIssue item in DeletedList)
                        item.DeleteSelf(tr);
                    DeletedList.Clear();

                    foreach (ServiceIssue item in this)
                    {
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
