/*
 * Loads the chart-of-accounts entries for one company. GetCOAList passes the company ID in
 * FilterCriteria to the CSLA DataPortal, whose DataPortal_Fetch opens a connection. ExecuteFetch
 * then runs RetrieveCOAList and adds one COAList per returned row.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;


namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class COALists :
      ReadOnlyListBase<COALists, COAList>
    {
        #region Factory Methods
        private COALists()
        {
            /* require use of factory methods */
        }


        public static COALists GetCOAList(int companyid)
        {
            return DataPortal.Fetch<COALists>(new FilterCriteria(companyid));
        }
        #endregion

        #region Data Access

        [Serializable]
        private class FilterCriteria
        {
            public int companyid;
            public FilterCriteria(int companyid)
            {
                this.companyid = companyid;
            }
        }


        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Events are off, and the list is writable, only while loading; afterwards it is
            // read-only again and raises events.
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
                // Zero means no command timeout, so a long-running procedure is never cut off by
                // ADO.NET.
                cm.CommandTimeout = 0;
                cm.CommandText = "RetrieveCOAList";

                cm.Parameters.AddWithValue("Company_ID", criteria.companyid);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        Add(COAList.GetCOA(dr));
                    }
                }
            }
        }
        #endregion
    }
}
