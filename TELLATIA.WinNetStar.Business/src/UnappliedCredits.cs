/*
 * Loads a list of UnappliedCredit rows from one of three stored procedures and offers lookups over
 * the loaded rows. The factory method puts a mode in FilterCriteria, and that mode chooses the
 * procedure. Each factory calls DataPortal.Fetch, which runs DataPortal_Fetch: it opens a
 * connection, and ExecuteFetch adds one UnappliedCredit per reader row while list events are off.
 * DataPortal_Fetch leaves the list read-only. The supplier and customer-statement factories then
 * make it editable again, while GetUnappliedCredits returns it read-only.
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
    public class UnappliedCredits : ReadOnlyListBase<UnappliedCredits, UnappliedCredit>
    {
        #region Factory Methods

        private UnappliedCredits()
        { /* require use of factory method */ }

        public static UnappliedCredits GetUnappliedCredits(Int32 PayorID, Int32 CompanyID)
        {
            // Mode 0 sends PayorID and CompanyID to GetUnappliedCredits.
            return DataPortal.Fetch<UnappliedCredits>(new FilterCriteria(PayorID, CompanyID, 0));
        }

        public static UnappliedCredits GetUnappliedCreditsForCustomerStatements(Int32 PayorID, Int32 CompanyID)
        {
            // Mode 2 runs the GetUnappliedCreditsForCustomerReceipts procedure with the same two
            // parameters.
            UnappliedCredits lstCredits = DataPortal.Fetch<UnappliedCredits>(new FilterCriteria(PayorID, CompanyID, 2));
            lstCredits.IsReadOnly = false;
            lstCredits.AllowEdit = true;

            return lstCredits;
        }

        public static UnappliedCredits GetUnappliedSupplierCredits(Int32 CompanyID)
        {
            // Passes 0 in the PayorID slot, which ExecuteFetch sends as @SupplierID.
            UnappliedCredits lstCredits = DataPortal.Fetch<UnappliedCredits>(new FilterCriteria(0, CompanyID, 1));
            lstCredits.IsReadOnly = false;
            lstCredits.AllowEdit = true;

            return lstCredits;
        }

        public static UnappliedCredits GetUnappliedSupplierCredits(Int32 CompanyID, Int32 SupplierID)
        {
            // The supplier ID travels in the PayorID slot of the criteria.
            UnappliedCredits lstCredits = DataPortal.Fetch<UnappliedCredits>(new FilterCriteria(SupplierID, CompanyID, 1));
            lstCredits.IsReadOnly = false;
            lstCredits.AllowEdit = true;

            return lstCredits;
        }

        #endregion
        /// <summary>
        /// A linear scan that returns the first row whose ID equals transDetID, or null when none
        /// matches.
        /// </summary>
        public UnappliedCredit FindCreditbyTransactionDetailID(int transDetID)
        {
            foreach (UnappliedCredit unappliedCredit in this)
            {
                if (unappliedCredit.ID == transDetID)
                {
                    return unappliedCredit;
                }
            }
            return null;
        }
        /// <summary>
        /// True as soon as any row carries the given SupplierID; rows whose supplier columns could
        /// not be read keep SupplierID 0.
        /// </summary>
        public Boolean HasCredit(Int32 SupplierID)
        {
            foreach (UnappliedCredit unappliedCredit in this)
            {
                if (unappliedCredit.SupplierID == SupplierID)
                {
                    return true;
                }
            }
            return false;
        }

        #region Data Access
        [Serializable()]
        private class FilterCriteria
        {
            public Int32 PayorID;
            public Int32 CompanyID;
            /// <summary>
            /// Holds 0, 1 or 2, as set by the factories; in mode 1, PayorID carries the supplier
            /// ID.
            /// </summary>
            public Int32 Mode;
            public FilterCriteria(Int32 PayorID, Int32 CompanyID, Int32 mode)
            {
                this.PayorID = PayorID;
                this.CompanyID = CompanyID;
                this.Mode = mode;
            }
        }
        /// <summary>
        /// Load an UnappliedCredits collection from the database.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Events are off while rows are added, and IsReadOnly is lifted because the base list
            // rejects Add while read-only.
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
                // Zero removes the command timeout, so a slow procedure is waited on indefinitely.
                cm.CommandTimeout = 0;
                // No default branch; only the three factory modes reach here, each matched by a
                // case.
                switch (criteria.Mode)
                {
                    case 0:
                        cm.CommandText = "GetUnappliedCredits";
                        cm.Parameters.AddWithValue("@PayorID", criteria.PayorID);
                        cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                        break;
                    case 1:
                        cm.CommandText = "GetUnappliedSupplierCredits";
                        cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                        cm.Parameters.AddWithValue("@SupplierID", criteria.PayorID);
                        break;
                    case 2:
                        cm.CommandText = "GetUnappliedCreditsForCustomerReceipts";
                        cm.Parameters.AddWithValue("@PayorID", criteria.PayorID);
                        cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                        break;
                }

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(UnappliedCredit.GetUnappliedCredit(dr));
                    }
                }
            }
        }
        #endregion

    }
}
