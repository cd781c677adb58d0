/*
 * Loads a read-only list of UnappliedDebit rows for a payor and company from one of two stored
 * procedures. The factory puts a mode in FilterCriteria, and DataPortal_Fetch opens the connection
 * with list events and read-only turned off. ExecuteFetch adds one UnappliedDebit per reader row,
 * and the list is locked read-only again before it is returned. Neither factory reopens it for
 * editing.
 */
namespace TELLATIA.WinNetStar.Business
{
    using System;
    using System.Security;
    using System.Data;
    using System.Data.Sql;
    using System.Data.SqlClient;
    using Csla;
    using Csla.Data;

    [Serializable()]
    public class UnappliedDebits : ReadOnlyListBase<UnappliedDebits, UnappliedDebit>
    {
        #region Factory Methods

        private UnappliedDebits()
        {
            // require use of factory method
        }

        public static UnappliedDebits GetUnappliedDebits(Int32 PayorID, Int32 CompanyID)
        {
            return DataPortal.Fetch<UnappliedDebits>(new FilterCriteria(PayorID, CompanyID, 0));
        }

        public static UnappliedDebits GetUnappliedDebitsForCustomerStatements(Int32 PayorID, Int32 CompanyID)
        {
            return DataPortal.Fetch<UnappliedDebits>(new FilterCriteria(PayorID, CompanyID, 1));
        }



        #endregion

        #region Data Access
        [Serializable()]
        private class FilterCriteria
        {
            public Int32 PayorID;
            public Int32 CompanyID;
            public Int32 Mode;
            public FilterCriteria(Int32 PayorID, Int32 CompanyID, Int32 mode)
            {
                this.PayorID = PayorID;
                this.CompanyID = CompanyID;
                this.Mode = mode;
            }
        }
        /// <summary>
        /// Load an UnappliedDebits collection from the database.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Add is rejected while the base list is read-only, so the flag is lifted for the load
            // and restored afterwards.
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
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                // Mode 0 runs GetUnappliedDebits; any other mode, here only 1 from the
                // customer-statements factory, runs GetUnappliedDebitsForCustomerReceipts.
                if (criteria.Mode == 0)
                    cm.CommandText = "GetUnappliedDebits";
                else
                    cm.CommandText = "GetUnappliedDebitsForCustomerReceipts";

                // Both procedures take the same two parameters.
                cm.Parameters.AddWithValue("@PayorID", criteria.PayorID);
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(UnappliedDebit.GetUnappliedDebit(dr));
                    }
                }
            }
        }
        #endregion

    }
}
