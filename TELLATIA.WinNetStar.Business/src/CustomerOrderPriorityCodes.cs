/*
 * Loads every customer order priority code into a bindable list and saves the list's changes over
 * a single connection. GetCustomerOrderPriorityCodes sends an empty FilterCriteria to the data
 * portal, which calls DataPortal_Fetch. Saving calls DataPortal_Update, which deletes removed
 * codes first and then inserts new ones and updates the rest.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// CustomerOrderPriorityCodes (editable root list of <see cref="CustomerOrderPriorityCode"/>).
    /// </summary>
    [Serializable()]
    public class CustomerOrderPriorityCodes : BusinessListBase<CustomerOrderPriorityCodes, CustomerOrderPriorityCode>
    {
        #region Factory Methods

        /// <summary>
        /// Called when a bound grid adds a row. The child is added to the list before it is
        /// returned, so the grid edits the list's own item.
        /// </summary>
        protected override object AddNewCore()
        {
            CustomerOrderPriorityCode item = CustomerOrderPriorityCode.NewCustomerOrderPriorityCode();
            Add(item);
            return item;
        }

        private CustomerOrderPriorityCodes()
        { /* require use of factory methods */
        }

        public static CustomerOrderPriorityCodes GetCustomerOrderPriorityCodes()
        {
            return DataPortal.Fetch<CustomerOrderPriorityCodes>(new FilterCriteria());
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Carries no data; its type is what lets the data portal choose the matching
        /// DataPortal_Fetch overload.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public FilterCriteria()
            {
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Off while loading so bound controls get one refresh at the end instead of one event
            // per added row; it is turned back on below.
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "GetCustomerOrderPriorityCodes";
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                        {
                            Add(CustomerOrderPriorityCode.GetCustomerOrderPriorityCode(dr));
                        }
                    }
                }
            }
            RaiseListChangedEvents = true;
        }

        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Removed codes are deleted before anything else. The deleted list is then cleared
                // so a later save does not delete them a second time.
                foreach (CustomerOrderPriorityCode item in DeletedList)
                    item.DeleteSelf(cn);
                DeletedList.Clear();

                foreach (CustomerOrderPriorityCode item in this)
                {
                    // IsNew decides between insert and update, and each child receives this list
                    // as its parent.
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
