/*
 * Loads a read-only work-in-process report by location for one company. The static factory sends
 * the company ID through the CSLA data portal. DataPortal_Fetch opens a connection and unlocks the
 * list while ExecuteFetch runs a stored procedure and builds one line per row. Each line keeps its
 * location and three totals (current month-to-date, current and prior year-to-date) in private
 * fields exposed only through getters.
 */
using System;
using System.Text;
using Csla;
using Csla.Data;
using System.Data.SqlClient;
using System.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class WebWorkInProcessByLocationLines : ReadOnlyListBase<WebWorkInProcessByLocationLines, WebWorkInProcessByLocationLine>
    {
        #region Constructor

        private WebWorkInProcessByLocationLines()
        { /* require use of factory method */ }

        #endregion

        #region Factory Methods

        /// <summary>
        /// The data portal creates the list through the private constructor and then calls
        /// DataPortal_Fetch with this criteria.
        /// </summary>
        public static WebWorkInProcessByLocationLines GetWebWorkInProcessByLocationLines(int companyid)
        {
            return DataPortal.Fetch<WebWorkInProcessByLocationLines>(new FilterCriteria(companyid));
        }
        #endregion

        #region Data Access 

        [Serializable()]
        private class FilterCriteria
        {

            public int CompanyID;


            public FilterCriteria(int companyid)
            {
                this.CompanyID = companyid;
            }
        }
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Turns off ListChanged events during the load so bound controls are not refreshed per
            // row.
            this.RaiseListChangedEvents = false;
            // Add is refused while the list is read-only, so it is unlocked for the load and
            // relocked after the connection closes.
            this.IsReadOnly = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }

            this.IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {

            using (SqlCommand cm = cn.CreateCommand())
            {
                // A timeout of zero means the command never times out.
                cm.CommandTimeout = 0;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "Web_WorkInProcessByLocation";
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                // A category argument is sent along with the company ID, so the procedure must
                // accept both parameters.
                cm.Parameters.AddWithValue("@Category", "WorkInProcessByLocation");
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // One line per row, in the order the procedure returns them.
                        this.Add(WebWorkInProcessByLocationLine.GetWebWorkInProcessByLocationLine(dr));
                    }
                }
            }
        }

        #endregion
    }

    [Serializable]
    public class WebWorkInProcessByLocationLine : ReadOnlyBase<WebWorkInProcessByLocationLine>
    {
        #region Business Methods

        private int _id = 0;
        private string _location = string.Empty;

        private decimal _currentMTD = 0;
        private decimal _currentYTD = 0;
        private decimal _priorYTD = 0;

        /// <summary>
        /// Marks Id as primary key and identity for data-binding metadata.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }
        public string Location
        {
            get { return _location; }
        }

        public decimal CurrentMTD
        {
            get { return _currentMTD; }
        }

        public decimal CurrentYTD
        {
            get { return _currentYTD; }
        }
        public decimal PriorYTD
        {
            get { return _priorYTD; }
        }

        /// <summary>
        /// Gives the base class the row ID to use as this object's identity.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Internal, so it is callable within this assembly, as the list's fetch does. The reader
        /// must already be positioned on a row.
        /// </summary>
        internal static WebWorkInProcessByLocationLine GetWebWorkInProcessByLocationLine(SafeDataReader dr)
        {
            return new WebWorkInProcessByLocationLine(dr);
        }
        private WebWorkInProcessByLocationLine(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Copies the current row's columns first, then runs the child step, which reads nothing.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }
        private void FetchObject(SafeDataReader dr)
        {


            // SafeDataReader gives 0 or an empty string for null columns, so missing totals read
            // as zero.
            _id = dr.GetInt32("ID");
            _location = dr.GetString("Location");
            _currentMTD = dr.GetDecimal("CurrentMTD");
            _currentYTD = dr.GetDecimal("CurrentYTD");
            _priorYTD = dr.GetDecimal("PriorYTD");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion
    }
}
