/*
 * Builds an aging report for customers or suppliers as a CSLA editable list of
 * PartyAgingReportLine rows. A factory method fetches rows through the data portal, which runs the
 * stored procedure picked by a mode number, and then FillBuckets spreads each row's remaining
 * amount into an age bucket measured against the thru date. CreateSummary folds the detail rows
 * into one line per party. DataPortal_Update writes deleted, new and existing lines back through
 * the line's own methods on a single open connection.
 */
using System;
using System.Security;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class PartyAgingReport : BusinessListBase<PartyAgingReport, PartyAgingReportLine>
    {
        #region Authorization Rules
        /// <summary>
        /// Each of the four checks returns true with no condition, so the SecurityException
        /// branches in the factories are never reached as written.
        /// </summary>
        public static bool CanGetObject()
        {
            return true;
        }

        public static bool CanAddObject()
        {
            return true;
        }

        public static bool CanEditObject()
        {
            return true;
        }

        public static bool CanDeleteObject()
        {
            return true;
        }
        #endregion

        #region Factory Methods

        private PartyAgingReport()
        {/* require use of factory methods */ }

        public static PartyAgingReport NewPartyAgingReport()
        {
            if (!PartyAgingReport.CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a PartyAgingReport");
            return new PartyAgingReport();
        }


        /// <summary>
        /// Mode 0 selects the customer procedure; bucketing runs after the fetch returns, and
        /// agecredits decides whether negative balances are aged by date or all placed in the
        /// current bucket.
        /// </summary>
        public static PartyAgingReport GetCustomerAgingReport(int CompanyID, DateTime ThruDate, Boolean agecredits, int partyid)
        {
            if (!PartyAgingReport.CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a PartyAgingReport");
            PartyAgingReport child = DataPortal.Fetch<PartyAgingReport>(
            new FilterCriteria(0, CompanyID, ThruDate, partyid));
            child.FillBuckets(ThruDate, agecredits);
            return child;
        }

        /// <summary>
        /// Same path as the customer factory, but mode 1 selects the supplier procedure.
        /// </summary>
        public static PartyAgingReport GetSupplierAgingReport(int CompanyID, DateTime ThruDate, Boolean agecredits, int partyid)
        {
            if (!PartyAgingReport.CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a PartyAgingReport");
            PartyAgingReport child = DataPortal.Fetch<PartyAgingReport>(
            new FilterCriteria(1, CompanyID, ThruDate, partyid));
            child.FillBuckets(ThruDate, agecredits);
            return child;
        }

        /// <summary>
        /// The first row seen for a party is cloned, labelled "Summary" and cleared of document
        /// fields; later rows for that party add their amounts and buckets into it. For example,
        /// two rows for party 7 with 100 in Bucket30 and 50 in Bucket60 give one line with
        /// RemainingAmount 150, Bucket30 100 and Bucket60 50. The search is linear, so the work
        /// grows with rows times parties.
        /// </summary>
        public PartyAgingReport CreateSummary()
        {
            var summaryObject = NewPartyAgingReport();
            foreach (var oo in this)
            {
                var summaryLine = summaryObject.FindLineByID(oo.PartyID);
                if (summaryLine == null)
                {
                    summaryLine = oo.Clone();
                    summaryLine.DocumentType = "Summary";
                    summaryLine.DocumentReferenceID = 0;
                    summaryLine.DueDateString = string.Empty;
                    summaryLine.DocumentDateString = string.Empty;
                    summaryLine.LocationName = string.Empty;
                    summaryObject.Add(summaryLine);
                }
                else
                {
                    summaryLine.OriginalAmount += oo.OriginalAmount;
                    summaryLine.RemainingAmount += oo.RemainingAmount;
                    summaryLine.BucketCurrent += oo.BucketCurrent;

                    summaryLine.Bucket30 += oo.Bucket30;
                    summaryLine.Bucket60 += oo.Bucket60;
                    summaryLine.Bucket90 += oo.Bucket90;
                    summaryLine.Bucket120 += oo.Bucket120;
                    summaryLine.Bucket150 += oo.Bucket150;
                    summaryLine.Bucket180 += oo.Bucket180;
                    summaryLine.Bucket180Plus += oo.Bucket180Plus;
                }
            }
            return summaryObject;
        }

        /// <summary>
        /// Age is measured from the due date when DueDateString is not empty, else from the
        /// document date. For example, thru date March 31 and due date February 15 give 44 days,
        /// which lands in Bucket60 (31 to 60). Amounts are added with +=, so calling this a second
        /// time on the same list would double every bucket.
        /// </summary>
        private void FillBuckets(DateTime ThruDate, Boolean agecredits)
        {
            foreach (PartyAgingReportLine pal in this)
            {
                // With agecredits false, a negative remaining amount skips aging and counts as
                // current whatever its date.
                if (pal.RemainingAmount < 0 && !agecredits)
                {
                    pal.BucketCurrent += pal.RemainingAmount;
                }
                else
                {
                    DateTime invdt;
                    if (pal.DueDateString == string.Empty)
                    {
                        invdt = pal.DocumentDate;
                    }
                    else invdt = pal.DueDate;
                    TimeSpan x = ThruDate.Subtract(invdt);
                    // TimeSpan.Days drops partial days, and a date after the thru date gives a
                    // negative count; both zero and negative fall into current.
                    if (x.Days < 1)
                    {
                        pal.BucketCurrent += pal.RemainingAmount;
                    }
                    else if (x.Days >= 1 && x.Days <= 30)
                    {
                        pal.Bucket30 += pal.RemainingAmount;
                    }
                    else if (x.Days >= 31 && x.Days <= 60)
                    {
                        pal.Bucket60 += pal.RemainingAmount;

                    }
                    else if (x.Days >= 61 && x.Days <= 90)
                    {
                        pal.Bucket90 += pal.RemainingAmount;
                    }

                    else if (x.Days >= 91 && x.Days <= 120)
                    {
                        pal.Bucket120 += pal.RemainingAmount;
                    }
                    else if (x.Days >= 121 && x.Days <= 150)
                    {
                        pal.Bucket150 += pal.RemainingAmount;
                    }
                    else if (x.Days >= 151 && x.Days <= 180)
                    {
                        pal.Bucket180 += pal.RemainingAmount;
                    }
                    else
                    {
                        // Anything over 180 days ends here.
                        pal.Bucket180Plus += pal.RemainingAmount;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first line with a matching PartyID, or null when none exists; CreateSummary
        /// relies on the null to start a new summary line.
        /// </summary>
        protected PartyAgingReportLine FindLineByID(int PartyID)
        {
            foreach (PartyAgingReportLine pal in this)
            {
                if (pal.PartyID == PartyID)
                {
                    return pal;
                }
            }
            return null;
        }


        /// <summary>
        /// Marked serializable because it travels through the data portal to DataPortal_Fetch.
        /// </summary>
        [Serializable()]
        class FilterCriteria
        {
            /// <summary>
            /// Read by ExecuteFetch to choose the stored procedure.
            /// </summary>
            public int Mode;
            //0=Customer Aging; 1=Supplier Aging
            public int CompanyID;
            public DateTime ThruDate;
            public int PartyID;
            public FilterCriteria(int m, int c, DateTime t, int partyid)
            {
                this.Mode = m;
                this.CompanyID = c;
                this.ThruDate = t;
                this.PartyID = partyid;
            }
        }
        /// <summary>
        /// ListChanged events are turned off while rows are added, so bound controls are not
        /// notified row by row, and are turned back on afterwards.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(WinNetStar.Business.Database.WinNetStarAppConnection))
            {
                cn.Open();
                this.ExecuteFetch(cn, criteria);
            }
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // A timeout of 0 lets the command run with no time limit.
                cm.CommandTimeout = 0;

                // Only modes 0 and 1 set a procedure name; the two cases differ only in that name
                // and pass the same three parameters.
                switch (criteria.Mode)
                {
                    case 0: // Customer Aging Report
                        cm.CommandText = "ReportCustomerAging";
                        cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                        cm.Parameters.AddWithValue("@ThruDate", criteria.ThruDate);
                        cm.Parameters.AddWithValue("@PartyID", criteria.PartyID);
                        break;
                    case 1: // Supplier Aging Report
                        cm.CommandText = "ReportSupplierAging";
                        cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                        cm.Parameters.AddWithValue("@ThruDate", criteria.ThruDate);
                        cm.Parameters.AddWithValue("@PartyID", criteria.PartyID);
                        break;
                }
                // SafeDataReader hands back default values in place of database nulls; each row
                // becomes one line through the line's factory.
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(PartyAgingReportLine.GetPartyAgingReportLine(dr));
                    }
                }
            }
        }

        #endregion

        #region Data Access - Update
        /// <summary>
        /// Deleted lines are removed first and DeletedList is then cleared, so they are not deleted
        /// again on a later save; all writes share one connection.
        /// </summary>
        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(WinNetStar.Business.Database.WinNetStarAppConnection))
            {
                cn.Open();

                // loop through each deleted child object and call its DeleteSelf method
                foreach (PartyAgingReportLine pal in DeletedList)
                {
                    pal.DeleteSelf(cn);
                }

                // then clear the list of deleted objects because they are truly gone now.
                DeletedList.Clear();

                // loop through each non-deleted child object and call its Update() method
                foreach (PartyAgingReportLine pal in this)
                {
                    // Every remaining line is written: new lines are inserted, and all others are
                    // updated whether or not they changed.
                    if (pal.IsNew)
                    {
                        pal.Insert(cn);
                    }
                    else
                    {
                        pal.Update(cn);
                    }
                }
            }
            this.RaiseListChangedEvents = true;

        }
        #endregion
    }
}
