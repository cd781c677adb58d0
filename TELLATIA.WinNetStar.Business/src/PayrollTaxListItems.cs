using System;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Core;
using System.Data.SqlClient;
using System.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]

    public class PayrollTaxListItems:BusinessListBase<PayrollTaxListItems,PayrollTaxListItem>
    {
        /// <summary>
        /// Filters Inactive 
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="filtervalue">The filtervalue.</param>
        /// <returns></returns>
        public static bool FilterInactive(object item, object filtervalue)
        {
            // Active items always pass the filter.
            if (((PayrollTaxListItem)item).Inactive == false)
                return true;
            // An inactive item still passes when it is the one currently selected, so a saved
            // reference keeps showing. The filter value must be a boxed int or the unbox throws.
            if (((PayrollTaxListItem)item).Id == (int)filtervalue)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Filters the inactive employee.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="filtervalue">The filtervalue.</param>
        /// <returns></returns>
        public static bool FilterInactiveEmployee(object item, object filtervalue)
        {
            // The selected item is checked first so it shows even if it would be hidden by the
            // rules below.
            if (((PayrollTaxListItem)item).Id == (int)filtervalue)
                return true;     // We need to show the item
            // The match is case-sensitive; a null Description would throw here.
            if (((PayrollTaxListItem)item).Description.Contains("Employer"))
                return false;  //Employer fields are only for company
            if (((PayrollTaxListItem)item).Inactive)
                return false;  //Inactive items are hidden
            return true;

        }
        
      
        #region Factory Methods
        private PayrollTaxListItems()
        {
        }

        /// <summary>
        /// Factory method. Creates a new <see cref="PayrollTaxListItems"/> collection.
        /// </summary>
        /// <returns>A reference to the created <see cref="PayrollTaxListItems"/> collection.</returns>
        public static PayrollTaxListItems NewPayrollTaxListItems()
        {
            return new PayrollTaxListItems();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="PayrollTaxListItems"/> collection.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="PayrollTaxListItems"/> collection.</returns>
        public static PayrollTaxListItems GetPayrollTaxListItems(int companyid)
        {

            return Csla.DataPortal.Fetch<PayrollTaxListItems>(new FilterCriteria(companyid));
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Loads a <see cref="PayrollTaxListItems"/> collection from the database.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List change events are off while rows are added so bound controls are not refreshed
            // once per row; they are turned back on after the connection closes.
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
               
                    ExecuteFetch(cn, criteria);
                
            }
            // If the fetch throws, this line is not reached and change events stay off.
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Executes the fetch.
        /// </summary>
        /// <param name="cn">The cn.</param>
        /// <param name="criteria">The criteria.</param>
        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetPayrollTaxListItems";
                // A timeout of zero lets the command wait without limit.
                cm.CommandTimeout = 0;
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        Add(PayrollTaxListItem.GetPayrollTaxListItem(dr));
                    }
                }
            }
        }
        /// <summary>
        /// Serializable so the data portal can pass the criteria across a process boundary.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            
            public int CompanyID; 

            public FilterCriteria(int companyid)
            {
               
                CompanyID = companyid;
              
            }
        }
        #endregion
    }
}
