/*
 * Loads the payment method list from the application database and saves the list's changes back.
 * Each row is held as a child PaymentMethod. NewPaymentMethods returns an empty list, while
 * GetPaymentMethods goes through the CSLA data portal, which calls DataPortal_Fetch with a
 * FilterCriteria. DataPortal_Fetch opens a connection and hands it to ExecuteFetch, which turns
 * each row of the GetPaymentMethods stored procedure into a child. On save, DataPortal_Update runs
 * deletes first and then inserts or updates over one open connection.
 */
using System;
using Csla;
using System.Data;
using Csla.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class PaymentMethods : BusinessListBase<PaymentMethods, PaymentMethod>
    {
        #region Collection Business Methods
        /// <summary>
        /// Called when a bound control or AddNew asks for a new row; the child is added here so the
        /// list tracks it and saves it later.
        /// </summary>
        protected override object AddNewCore()
        {
            PaymentMethod item = PaymentMethod.NewPaymentMethod();
            Add(item);
            return item;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Private so instances come only from the static factories or from the data portal.
        /// </summary>
        private PaymentMethods()
        { /* require use of factory methods */ }

        public static PaymentMethods NewPaymentMethods()
        {
            return new PaymentMethods();
        }
        public static PaymentMethods GetPaymentMethods()
        {
            return DataPortal.Fetch<PaymentMethods>(new FilterCriteria());
        }
        #endregion
        #region Data Access
        /// <summary>
        /// Carries no values; the data portal picks DataPortal_Fetch by this criteria type.
        /// </summary>
        [Serializable]
        private class FilterCriteria
        {
            public FilterCriteria()
            {
            }
        }
        private void DataPortal_Fetch(FilterCriteria criteria)
        {


            // Turns off list-changed events so bound controls do not refresh once per added row;
            // they are turned back on after the fetch.
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            RaiseListChangedEvents = true;



        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetPaymentMethods";
                // Zero means the command waits with no time limit.
                cm.CommandTimeout = 0;
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                        {
                            // Each reader row becomes one child; an empty result leaves the list
                            // empty.
                            Add(PaymentMethod.GetPaymentMethod(dr));
                        }

                }
            }
        }
        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                // Deletes, inserts and updates all use this one connection with no transaction
                // around them.
                cn.Open();
                // process deletes first
                foreach (PaymentMethod item in DeletedList)
                    item.DeleteSelf(cn);
                // Clear out deleted items
                DeletedList.Clear();
                // process updates
                foreach (PaymentMethod item in this)
                {
                    // New items have no row yet, so they are inserted; every other item in the
                    // list goes to Update.
                    if (item.IsNew)
                        item.Insert(cn);
                    else
                        item.Update(cn);
                }
            }
            RaiseListChangedEvents = true;
        }
        #endregion


    }
}
