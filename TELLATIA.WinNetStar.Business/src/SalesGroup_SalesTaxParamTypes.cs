/*
 * Loads and saves the editable list of sales-tax-type rows that belong to one sales tax group,
 * each row being a child SalesGroup_SalesTaxType. Callers get an empty list from
 * NewSalesGroup_SalesTaxParamTypes or a filled one from GetSalesGroup_SalesTaxParamTypes, which
 * goes through the CSLA DataPortal to DataPortal_Fetch. Saving reaches DataPortal_Update, which
 * opens one connection and hands it to each child: removed items are deleted first, then the rest
 * are inserted or updated. The children never open connections themselves.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class SalesGroup_SalesTaxParamTypes : BusinessListBase<SalesGroup_SalesTaxParamTypes, SalesGroup_SalesTaxType>
    {
        #region Constructors

        /// <summary>
        /// Called by data binding when a grid asks for a new row; the new child starts with
        /// validation already run and is added to the list before being returned to the binder.
        /// </summary>
        protected override object AddNewCore()
        {
            SalesGroup_SalesTaxType item = SalesGroup_SalesTaxType.NewSalesGroup_SalesTaxType();
            Add(item);
            return item;
        }
        #endregion

        #region singleton methods

        private SalesGroup_SalesTaxParamTypes() 
        { /* require use of factory methods */ 
        }

        /// <summary>
        /// Gives an empty list that does not touch the database, for a group whose rows will all be
        /// added and inserted.
        /// </summary>
        public static SalesGroup_SalesTaxParamTypes NewSalesGroup_SalesTaxParamTypes()
        {
            return new SalesGroup_SalesTaxParamTypes();
        }

        /// <summary>
        /// Packs the group id into FilterCriteria; the DataPortal then routes the call to the
        /// private DataPortal_Fetch overload whose parameter type matches that criteria class.
        /// </summary>
        public static SalesGroup_SalesTaxParamTypes GetSalesGroup_SalesTaxParamTypes(int salesTaxGroupId)
        {
            return DataPortal.Fetch<SalesGroup_SalesTaxParamTypes>(new FilterCriteria(salesTaxGroupId));
        }


        #endregion

        #region Data Access

        /// <summary>
        /// Must be serializable so the criteria can cross the DataPortal to wherever
        /// DataPortal_Fetch runs.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int SalesTaxGroupId;

            public FilterCriteria(int salesTaxGroupId)
            {
                SalesTaxGroupId = salesTaxGroupId;
            }
        }

        /// <summary>
        /// List-changed events are switched off while rows are added, so bound controls see one
        /// refresh at the end rather than one per row.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetSalesGroup_SalesTaxParamTypes";
                // A timeout of zero lets the stored procedure run with no time limit.
                cm.CommandTimeout = 0;
                cm.Parameters.AddWithValue("@Sales_Tax_Group_ID", criteria.SalesTaxGroupId);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        Add(SalesGroup_SalesTaxType.GetSalesGroup_SalesTaxType(dr));
                    }
                }
            }
        }

        /// <summary>
        /// Deleted children go first and DeletedList is then emptied, so a second save does not
        /// send the same deletes again; every call shares the one open connection.
        /// </summary>
        protected override void DataPortal_Update()
        {
          this.RaiseListChangedEvents = false;
          using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
          {
            cn.Open();

            // loop through list of deleted objects and delete each one
            foreach (SalesGroup_SalesTaxType deleted in DeletedList)
              deleted.DeleteSelf(cn);
            // now that they are deleted, remove them from memory too
            DeletedList.Clear();

            // loop through each non-deleted, non-new object
            foreach (SalesGroup_SalesTaxType obj in this)
            {
              // New items are inserted and the rest are updated; both methods return at once for
              // an item that is not dirty, so unchanged rows cause no database call.
              if (obj.IsNew)
                obj.Insert(cn);
              else
                obj.Update(cn);
            }
          }
          this.RaiseListChangedEvents = true;
        }

        #endregion Data Access
    }
}
