using System;
using System.Linq;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// GeneralLedgerReport (editable root list).<br/>
    /// </summary>
    /// <remarks>
    /// The items of the <see cref="GeneralLedgerReport"/> collection are of type <see cref="GeneralLedgerReportLine"/>.
    /// </remarks>
    [Serializable]
    public class GeneralLedgerReport : Csla.BusinessListBase<GeneralLedgerReport, GeneralLedgerReportLine>
    {

        #region Authorization Rules
        /// <summary>
        /// Determines whether the current principal has permission to perform
        /// the requested action on the business object.
        /// </summary>
        public static bool CanGetObject()
        {
            // Every caller is allowed; the checks in the factory methods exist but never fail.
            return true;
        }

        /// <summary>
        /// Determines whether the current principal has permission to perform
        /// the requested action on the business object.
        /// </summary>
        public static bool CanAddObject()
        {
            return true;
        }

        /// <summary>
        /// Determines whether the current principal has permission to perform
        /// the requested action on the business object.
        /// </summary>
        public static bool CanEditObject()
        {
            return true;
        }

        /// <summary>
        /// Determines whether the current principal has permission to perform
        /// the requested action on the business object.
        /// </summary>
        public static bool CanDeleteObject()
        {
            return true;
        }
        #endregion

        /// <summary>
        /// Must stay serializable so the data portal can pass it; ID holds the company ID.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int ID;
            public DateTime Start;
            public DateTime End;

            public FilterCriteria(int companyID, DateTime start, DateTime end)
            {
                ID = companyID;
                Start = start;
                End = end;
            }
        }
        #region Factory Methods

        private GeneralLedgerReport()
        {
            // require use of factory methods
        }

        /// <summary>
        /// Factory method. Creates a new <see cref="GeneralLedgerReport"/> collection.
        /// </summary>
        /// <returns>A reference to the created <see cref="GeneralLedgerReport"/> collection.</returns>
        public static GeneralLedgerReport NewGeneralLedgerReport()
        {
            // Never throws while CanAddObject always returns true.
            if (!CanAddObject())
                throw new System.Security.SecurityException(
                  "User not authorized to add a GeneralLedgerReport");

            return new GeneralLedgerReport();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="GeneralLedgerReport"/> collection.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="GeneralLedgerReport"/> collection.</returns>
        public static GeneralLedgerReport GetGeneralLedgerReport(int CompanyID, DateTime From, DateTime To)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException(
                  "User not authorized to view a GeneralLedgerReport");

            // Start and End go to the procedure unchanged as @StartDate and @EndDate.
            return Csla.DataPortal.Fetch<GeneralLedgerReport>(
                new FilterCriteria(CompanyID, From, To));
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Loads a <see cref="GeneralLedgerReport"/> collection from the database.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List change events are muted while rows are added so bound controls don't refresh
            // once per row.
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
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // Zero means no timeout for the report query.
                cm.CommandTimeout = 0;
                cm.CommandText = "ReportGeneralLedger";
                cm.Parameters.AddWithValue("@CompanyID", criteria.ID);
                cm.Parameters.AddWithValue("@StartDate", criteria.Start);
                cm.Parameters.AddWithValue("@EndDate", criteria.End);
                using (Csla.Data.SafeDataReader dr = new Csla.Data.SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each row becomes a child line that is already marked old, so saving the
                        // list right after a fetch writes nothing.
                        this.Add(TELLATIA.WinNetStar.Business.GeneralLedgerReportLine.GetGeneralLedgerReportLine(dr));
                    }
                }
            }
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="GeneralLedgerReport"/> collection.
        /// </summary>
        [Csla.Transactional(Csla.TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            // Every command runs on the same connection inside the data portal's transaction
            // scope, so a failure part way rolls back the earlier deletes and saves.
            this.RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // update (thus deleting) any deleted child objects
                foreach (GeneralLedgerReportLine obj in DeletedList)
                  obj.DeleteSelf(cn);

                // now that they are deleted, remove them from memory too
                DeletedList.Clear();

                // add/update any current child objects
                foreach (GeneralLedgerReportLine obj in this)
                {
                    // New lines are inserted and fetched lines are updated; each skips itself when
                    // it isn't dirty.
                    if (obj.IsNew)
                        obj.Insert(cn);
                    else
                        obj.Update(cn);
                }
            }
            // Not reached if a child save throws, so events stay muted on that list.
            this.RaiseListChangedEvents = true;
        }
        #endregion
    }
}
