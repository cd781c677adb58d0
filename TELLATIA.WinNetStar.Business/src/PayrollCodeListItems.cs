/*
 * Loads a read-only list of payroll code items for one code type and one company. It goes through
 * the CSLA data portal, which runs a stored procedure and adds one child item per returned row.
 * The enum value's name is sent as the filter. The lookup variant also puts a blank item in front
 * of the list.
 */
using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class PayrollCodeListItems : ReadOnlyListBase<PayrollCodeListItems, PayrollCodeListItem>
    {
        /// <summary>
        /// Keeps every active item, and keeps an inactive one only when its Id equals filtervalue.
        /// The item must be a PayrollCodeListItem and filtervalue a boxed int, or the casts throw.
        /// </summary>
        public static bool FilterInactive(object item, object filtervalue)
        {
            if (((PayrollCodeListItem)item).Inactive == false)
                return true;

            if (((PayrollCodeListItem)item).Id == (int)filtervalue)
                return true;

            return false;
        }

        #region constructors

        private PayrollCodeListItems()
        { }

        #endregion

        #region factory methods

        public enum eCodeType
        {
            NA,
            Group,
            Class
        }

        public static PayrollCodeListItems GetPayrollCodeListItems(eCodeType codetype, int companyid)
        {
            // The enum's name, such as "Group", is sent as the filter, not its numeric value.
            return DataPortal.Fetch<PayrollCodeListItems>(new FilterCriteria(codetype.ToString(), companyid));
        }

        public static PayrollCodeListItems GetPayrollCodeListItems_ForLookup(eCodeType codetype, int companyid)
        {
            PayrollCodeListItems namelist = DataPortal.Fetch<PayrollCodeListItems>(new FilterCriteria(codetype.ToString(), companyid));
            // The fetched list is read-only, so the flag is lowered only long enough to insert the
            // blank entry at index 0.
            namelist.IsReadOnly = false;
            namelist.Insert(0, PayrollCodeListItem.GetPayrollCodeListItem_ForLookupOnly(0, "", "", false));
            namelist.IsReadOnly = true;
            return namelist;
        }

        #endregion

        #region data access

        [Serializable]
        private class FilterCriteria
        {
            public string CodeType;
            public int CompanyID;

            public FilterCriteria(string codetype, int companyid)
            {
                CodeType = codetype;
                CompanyID = companyid;
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Change events and the read-only lock are switched off while rows are added, then
            // restored after the connection closes.
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetPayrollCodeListItems";
                // A timeout of 0 lets the procedure run without a time limit.
                cm.CommandTimeout = 0;

                cm.Parameters.AddWithValue("@CodeType", criteria.CodeType);
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(PayrollCodeListItem.GetPayrollCodeListItem(dr));
                    }
                }
            }
        }

        #endregion
    }
}
