/*
 * Runs the ReportTransDetail stored procedure for a company, a date range and optional filters,
 * and holds each returned row as a read-only TransDetlReptLine. GetTransDetailReport packs the
 * arguments into a FilterCriteria and hands it to the CSLA data portal. The portal calls
 * DataPortal_Fetch, which opens a connection and has ExecuteFetch bind every parameter and add one
 * line per row. Empty string filters are sent as a fixed sentinel string and an unset document
 * reference as -1, never as null.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Core;

namespace TELLATIA.WinNetStar.Business
{
    #region Transaction Detail Report

    [Serializable()]
    public class TransDetlReport : ReadOnlyListBase<TransDetlReport, TransDetlReptLine>
    {

        #region Criteria

        [Serializable()]
        private class FilterCriteria
        {
            /// <summary>
            /// Sentinel sent in place of a null or empty string filter, so all five string
            /// parameters always carry a value.
            /// </summary>
            private static string BLANK_VALUE = "TELLATIA_BLANK_FIELD";

            public int CompanyID;
            public DateTime From;
            public DateTime To;
            public string GLAcctType = BLANK_VALUE;
            /// <summary>
            /// Stays -1 unless a positive ID is given.
            /// </summary>
            public int DocRefID = -1;
            public string Reference = BLANK_VALUE;
            public string Name = BLANK_VALUE;
            /// <summary>
            /// No default: the array is stored as passed, whether null or not.
            /// </summary>
            public byte[] GLIDs;
            public string Locs = BLANK_VALUE;
            public string DocType = BLANK_VALUE;

            public FilterCriteria(int companyID, DateTime fromDate, DateTime toDate,
                string slocs, string sdoctype,
                string sglaccttype, byte[] glids, int docrefid,
                string sreference, string sname)
            {
                CompanyID = companyID;
                From = fromDate;
                To = toDate;

                if (!string.IsNullOrEmpty(slocs))
                {
                    Locs = slocs;
                }

                if (!string.IsNullOrEmpty(sdoctype))
                {
                    DocType = sdoctype;
                }

                GLIDs = glids;

                if (!string.IsNullOrEmpty(sglaccttype))
                {
                    GLAcctType = sglaccttype;
                }

                // Only positive IDs replace the default, so 0 or -5 are sent as -1, while 17 is
                // sent as 17.
                if (docrefid > 0)
                {
                    DocRefID = docrefid;
                }

                if (!string.IsNullOrEmpty(sreference))
                {
                    Reference = sreference;
                }

                if (!string.IsNullOrEmpty(sname))
                {
                    Name = sname;
                }
            }


        }
        #endregion
        #region Factory Methods

        private TransDetlReport()
        {
        }

        /// <summary>
        /// Public entry point; the data portal routes the criteria to DataPortal_Fetch and returns
        /// the filled list.
        /// </summary>
        public static TransDetlReport GetTransDetailReport(int companyid, DateTime fromdate, DateTime todate,
                              string locations, string DocType, string GLAccountType, byte[] GLIDs,
                              int DocumentReferenceID, string Reference, string Name)
        {
            return DataPortal.Fetch<TransDetlReport>(new FilterCriteria(companyid, fromdate, todate,
                locations, DocType, GLAccountType, GLIDs, DocumentReferenceID, Reference, Name));
        }


        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // The list is made writable so that Add works during loading, and change notifications
            // are turned off while rows are added.
            RaiseListChangedEvents = false;
            IsReadOnly = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }

            // Locks the list again and resumes change notifications once every row is in.
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // A timeout of 0 makes ADO.NET wait with no time limit for the procedure to
                // finish.
                cm.CommandTimeout = 0;
                cm.CommandText = "ReportTransDetail";
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                cm.Parameters.AddWithValue("@FromDate", criteria.From);
                cm.Parameters.AddWithValue("@ToDate", criteria.To);
                cm.Parameters.AddWithValue("@Locations", criteria.Locs);
                cm.Parameters.AddWithValue("@DocTypeID", criteria.DocType);
                cm.Parameters.AddWithValue("@GLAcctType", criteria.GLAcctType);
                cm.Parameters.AddWithValue("@DocRefID", criteria.DocRefID);
                // Turns the user's * into %, the SQL LIKE wildcard, so INV* becomes INV%. The
                // sentinel contains no *, so it passes through unchanged.
                cm.Parameters.AddWithValue("@Reference", criteria.Reference.Replace('*', '%'));
                cm.Parameters.AddWithValue("@Name", criteria.Name.Replace('*', '%'));
                // The value given here is replaced on the next line, so the parameter carries the
                // GLIDs byte array.
                SqlParameter idParam = cm.Parameters.AddWithValue("@GLIDS", System.Data.SqlDbType.Binary);
                idParam.Value = criteria.GLIDs;

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // One line is created per row, in the order the procedure returns them.
                        Add(TransDetlReptLine.GetTransDetlReptLine(dr));
                    }
                }

            }

        }

        #endregion 
    }
    #endregion
}
