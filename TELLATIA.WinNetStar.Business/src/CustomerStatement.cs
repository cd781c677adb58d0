using System;
using System.Data;
#if !CSLA_NETCORE
using System.Data.SqlClient;
#endif
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// CustomerStatement (editable root list).<br/>
    /// </summary>
    /// <remarks>
    /// This class contains <see cref="CustomerStatementLine"/> items.
    /// </remarks>
    [Serializable]
    public class CustomerStatement : BusinessListBase<CustomerStatement, CustomerStatementLine>
    {
        #region Business Methods

        /// <summary>
        /// Adds a new <see cref="CustomerStatementLine"/> item to the collection.
        /// </summary>
        protected override object AddNewCore()
        {
            CustomerStatementLine item = CustomerStatementLine.NewCustomerStatementLine();
            Add(item);
            return item;
        }

        #endregion

        #region Authorization Rules

        /// <summary>
        /// Can the user retrieve this object?
        /// </summary>
        public static bool CanGetObject()
        {
            return true;
        }

        /// <summary>
        /// Can the user add this object?
        /// </summary>
        public static bool CanAddObject()
        {
            return true;
        }

        /// <summary>
        /// Can the user change this object?
        /// </summary>
        public static bool CanEditObject()
        {
            return true;
        }

        /// <summary>
        /// Can the user delete this object?
        /// </summary>
        public static bool CanDeleteObject()
        {
            return true;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomerStatement"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private CustomerStatement()
        { /* Require use of factory methods */ }

        /// <summary>
        /// Factory method. Creates a new <see cref="CustomerStatement"/> collection.
        /// </summary>
        /// <returns>A reference to the created <see cref="CustomerStatement"/> collection.</returns>
        public static CustomerStatement NewCustomerStatement()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a CustomerStatement");
            return new CustomerStatement();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="CustomerStatement"/> collection.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="CustomerStatement"/> collection.</returns>
        public static CustomerStatement GetCustomerStatement(int CompanyID, byte[] CustomerIDs, DateTime FromDate, DateTime ToDate, bool excludeFullyPaidInvoices, bool includeJEMemo)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a CustomerStatement");
            return DataPortal.Fetch<CustomerStatement>(new FilterCriteria(CompanyID, CustomerIDs, FromDate, ToDate, 0, excludeFullyPaidInvoices, includeJEMemo));
        }

        /// <summary>
        /// Factory method. Loads a <see cref="CustomerStatement"/> collection.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="CustomerStatement"/> collection.</returns>
        public static CustomerStatement GetCustomerStatement(int CompanyID, byte[] CustomerIDs, DateTime FromDate, DateTime ToDate, int DocumentID, bool excludeFullyPaidInvoices, bool includeJEMemo)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a CustomerStatement");
            return DataPortal.Fetch<CustomerStatement>(new FilterCriteria(CompanyID, CustomerIDs, FromDate, ToDate, DocumentID, excludeFullyPaidInvoices, includeJEMemo));
        }

        #endregion

        #region Data Access

        #region Fetch

        [Serializable]
        private class FilterCriteria
        {
            public int CompanyID;
            public byte[] CustomerIDs;
            public DateTime FromDate;
            public DateTime ToDate;
            public int DocumentID;
            public bool ExcludeFullyPaidInvoices;
            public bool IncludeJEMemo;

            public FilterCriteria(int companyID, byte[] customerIDs, DateTime fromDate, DateTime toDate, int documentID, bool excludeFullyPaidInvoices, bool includeJEMemo)
            {
                CompanyID = companyID;
                CustomerIDs = customerIDs;
                FromDate = fromDate;
                ToDate = toDate;
                DocumentID = documentID;
                ExcludeFullyPaidInvoices = excludeFullyPaidInvoices;
                IncludeJEMemo = includeJEMemo;
            }
        }

        /// <summary>
        /// Loads a <see cref="CustomerStatement"/> collection from the database, based on given criteria.
        /// </summary>
        /// <param name="criteria">The Fetch criteria.</param>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            RaiseListChangedEvents = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;  // set to infinite
                cm.CommandText = "ReportCustomerStatement";
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                cm.Parameters.AddWithValue("@FromDate", criteria.FromDate);
                cm.Parameters.AddWithValue("@ToDate", criteria.ToDate);
                var cust = cm.Parameters.AddWithValue("@CustList", SqlDbType.Binary);
                cust.Value = criteria.CustomerIDs;
                cm.Parameters.AddWithValue("@InvoiceDocumentID", criteria.DocumentID);
                cm.Parameters.AddWithValue("@ExcludeFullyPaidInvoices", criteria.ExcludeFullyPaidInvoices);
                cm.Parameters.AddWithValue("@IncludeJEMemo", criteria.IncludeJEMemo);
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        Add(CustomerStatementLine.GetCustomerStatementLine(dr));
                    }
                }
            }
        }

        #endregion

        #region Update

        /// <summary>
        /// Update all changes made to the <see cref="CustomerStatement"/>
        /// collection, including any deleted items.
        /// </summary>
        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            // loop through each deleted child object and call its DeleteSelf method
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                foreach (CustomerStatementLine obj in DeletedList)
                {
                    obj.DeleteSelf(cn);
                }
                // then clear the list of deleted objects because they are truly gone now.
                DeletedList.Clear();

                // loop through each non-deleted child object and call its Update() method
                foreach (CustomerStatementLine obj in this)
                {
                    if (obj.IsNew)
                    {
                        obj.Insert(cn);
                    }
                    else
                    {
                        obj.Update(cn);
                    }
                }
            }
            RaiseListChangedEvents = true;
        }

        #endregion

        #endregion
    }
}
