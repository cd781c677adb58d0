using System;
using System.Data;
using System.Data.SqlClient;
using System.Security;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Collection of new quote customers.
    /// </summary>
    [Serializable()]
    public class KubotaQuoteCustomerNews : BusinessListBase<KubotaQuoteCustomerNews, KubotaQuoteCustomerNew>
    {

        #region Business Methods

        /// <summary>
        /// Adds a new customer to the collection.
        /// </summary>
        protected override object AddNewCore()
        {
            KubotaQuoteCustomerNew newCustomer =  KubotaQuoteCustomerNew.NewKubotaQuoteCustomerNew();
            // Add puts the new child in the list before returning it, so a grid's add row is
            // already tracked for saving.
            Add(newCustomer);
            return newCustomer;
        }

        #endregion

        #region Authorization Rules

        /// <summary>
        /// Determines whether this instance [can get object] the specified instance.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance [can get object] the specified instance; otherwise, <c>false</c>.
        /// </returns>
        public static bool CanGetObject()
        {
            return true;
        }

        /// <summary>
        /// Determines whether this instance [can add object] the specified instance.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance [can add object] the specified instance; otherwise, <c>false</c>.
        /// </returns>
        public static bool CanAddObject()
        {
            return true;
        }

        /// <summary>
        /// Determines whether this instance [can edit object] the specified instance.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance [can edit object] the specified instance; otherwise, <c>false</c>.
        /// </returns>
        public static bool CanEditObject()
        {
            return true;
        }

        /// <summary>
        /// Determines whether this instance [can delete object] the specified instance.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance [can delete object] the specified instance; otherwise, <c>false</c>.
        /// </returns>
        public static bool CanDeleteObject()
        {
            return true;
        }

        #endregion

        #region Factory Methods
        private KubotaQuoteCustomerNews()
        { /* Require use of factory method */ }

        /// <summary>
        /// Factory method. Creates a new <see cref="KubotaQuoteCustomerNews"/> collection.
        /// </summary>
        /// <returns></returns>
        public static KubotaQuoteCustomerNews NewKubotaQuoteCustomerNews()
        {
            // CanAddObject always returns true, so this check never throws as written.
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a KubotaQuoteCustomerNews");

            return new KubotaQuoteCustomerNews();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="KubotaQuoteCustomerNews"/> collection.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="KubotaQuoteCustomerNews"/> collection.</returns>
        public static KubotaQuoteCustomerNews GetKubotaQuoteCustomerNews()
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a KubotaQuoteCustomerNews");

            // The criteria class carries no filter, so the fetch procedure always returns its
            // whole set.
            return DataPortal.Fetch<KubotaQuoteCustomerNews>(new FilterCriteria());
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Loads a <see cref="KubotaQuoteCustomerNews"/> collection from the database based on the <see cref="FilterCriteria">passed in criteria.</see>
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List-change events are turned off while rows are added or saved so bound controls
            // are not refreshed once per row. They are turned back on only if no exception
            // escapes, because there is no finally block.
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Fetches the data.
        /// </summary>
        /// <param name="cn">The cn.</param>
        /// <param name="criteria">The criteria.</param>
        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetKubotaQuoteCustomerNews";
                // Each row read becomes one child object, and an empty result leaves the list
                // empty.
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        Add(KubotaQuoteCustomerNew.GetKubotaQuoteCustomerNew(dr));
                    }
                }
            }
        }
        #endregion

        #region Saving

        /// <summary>
        /// Update the collection of KubotaQuoteCustomerNew objects within a transaction.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            // Do the update within a transaction on the server
            // to ensure all of the updates succeed or none of them
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                    // Deletes run before updates on the same connection inside one transaction
                    // scope, so a failure part way rolls back every row.
                    foreach (var old in DeletedList)
                        old.DeleteSelf(cn);

                // empty the deleted list
                    DeletedList.Clear();


                    // any KubotaQuoteCustomerNew objects in the Items collection are updated
                    // within the database.
                    foreach (var ObjCustomer in this)
                        ObjCustomer.Update(cn);

            }
            this.RaiseListChangedEvents = true;
        }

        #endregion

        /// <summary>
        /// The criteria must be serializable because DataPortal may send it across to the server.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public FilterCriteria() { }
        }
    }
}
