/*
 * Loads every COABalance row for one company. GetCOABalances wraps the company ID in
 * FilterCriteria, and the CSLA DataPortal calls DataPortal_Fetch. ExecuteFetch then runs
 * RetrieveCOABalances and adds one item per row, with list events off and the read-only lock
 * lifted only during loading.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;


namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class COABalances :
      ReadOnlyListBase<COABalances, COABalance>
    {
        #region Factory Methods
        private COABalances()
        {
            /* require use of factory methods */
        }


        public static COABalances GetCOABalances(int CompanyID)
        {
            return DataPortal.Fetch<COABalances>(new FilterCriteria(CompanyID));
        }
        #endregion

        #region Data Access

        [Serializable]
        private class FilterCriteria
        {
            public int _CompanyID;
            public FilterCriteria(int CompanyID)
            {
                _CompanyID = CompanyID;
            }
        }


        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {

                cn.Open();
                this.ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // Zero removes the command timeout, so a slow procedure keeps waiting instead of
                // failing after the ADO.NET default.
                cm.CommandTimeout = 0;
                cm.CommandText = "RetrieveCOABalances";

                cm.Parameters.AddWithValue("@Company_ID", criteria._CompanyID);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Items keep the procedure's order, and a company with no rows gives an
                        // empty list.
                        Add(COABalance.GetCOABalance(dr));
                    }
                }
            }
        }
        #endregion
    }
}
