/*
 * Loads and saves a list of every sales-tax-type row across all sales tax groups, using the same
 * child type and save order as the per-group list. GetSalesGroup_SalesTaxTypes sends an empty
 * criteria object through the DataPortal to DataPortal_Fetch, which runs the stored procedure with
 * no parameters. DataPortal_Update shares one connection with all children: deletes first, then
 * inserts or updates.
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
    public class SalesGroup_SalesTaxTypes : BusinessListBase<SalesGroup_SalesTaxTypes, SalesGroup_SalesTaxType>
    {
        #region Constructors

        /// <summary>
        /// Lets a bound grid append a blank child, which carries the validation state set by its
        /// constructor.
        /// </summary>
        protected override object AddNewCore()
        {
            SalesGroup_SalesTaxType item = SalesGroup_SalesTaxType.NewSalesGroup_SalesTaxType();
            Add(item);
            return item;
        }
        #endregion

        #region singleton methods

        private SalesGroup_SalesTaxTypes() 
        { /* require use of factory methods */ 
        }

        public static SalesGroup_SalesTaxTypes NewSalesGroup_SalesTaxTypes()
        {
            return new SalesGroup_SalesTaxTypes();
        }

        /// <summary>
        /// The criteria holds no filter; it exists so the DataPortal can find the matching
        /// DataPortal_Fetch overload.
        /// </summary>
        public static SalesGroup_SalesTaxTypes GetSalesGroup_SalesTaxTypes()
        {
            return DataPortal.Fetch<SalesGroup_SalesTaxTypes>(new FilterCriteria());
        }


        #endregion

        #region Data Access

        [Serializable()]
        private class FilterCriteria
        {

            public FilterCriteria(){}
        }

        /// <summary>
        /// Row-level change events are held back until every row has been added.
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
                cm.CommandText = "GetSalesGroup_SalesTaxTypes";
                // Zero removes the command time limit, which matters since this call reads all
                // rows.
                cm.CommandTimeout = 0;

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
        /// Deletes go before inserts and updates, and the cleared DeletedList keeps a repeated save
        /// from deleting twice; clean items are skipped inside Insert and Update.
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
