/*
 * Builds a read-only list of MfgFinancialLine rows for a company, manufacturer and as-of date by
 * calling the CreateMappedFinancials stored procedure. The static factory packs the three
 * arguments into FilterCriteria and calls DataPortal.Fetch, which runs DataPortal_Fetch. That
 * opens a connection, and ExecuteFetch adds one line per result row. The list can be changed only
 * during that load.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class MfgFinancialLines : ReadOnlyListBase<MfgFinancialLines, MfgFinancialLine>
    {
        #region Factory Methods

        private MfgFinancialLines()
        { /* require use of factory methods */ }

        public static MfgFinancialLines GetMfgFinancialLines(int companyid, string mfg, DateTime asofdate)
        {
            return DataPortal.Fetch<MfgFinancialLines>(new FilterCriteria(companyid,mfg,asofdate));

        }

        #endregion

        #region Criteria

        /// <summary>
        /// Serializable because the data portal may carry the criteria to another process before
        /// DataPortal_Fetch runs.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int CompanyID;
            public string Mfg;
            public DateTime AsOfDate;
            

            public FilterCriteria(int companyid,string mfg, DateTime asofdate)
            {
                CompanyID = companyid;
                Mfg = mfg;
                AsOfDate = asofdate;  
            }
        }

        #endregion

        #region Data Access

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Unlocks the list and mutes change events while rows are added, then restores both,
            // so callers see only the finished list.
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandTimeout = 0; // Set SQL Query timeout to unlimited

                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "CreateMappedFinancials";
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                cm.Parameters.AddWithValue("@Mfg", criteria.Mfg);
                // The DateTime goes to the procedure as given, including any time of day.
                cm.Parameters.AddWithValue("@AsOfDate", criteria.AsOfDate);
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        Add(MfgFinancialLine.GetMfgFinancialLine(dr));
                    }
                }
            }
        }
        #endregion
    }


}
