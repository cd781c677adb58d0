/*
 * Loads a read-only report of monthly sales for one company. The static factory sends the company
 * ID through the CSLA data portal. DataPortal_Fetch opens a connection, and ExecuteFetch runs a
 * stored procedure and builds one line object per returned row. Each line copies its row's columns
 * into private fields and exposes them only through getters, so once loading ends neither the list
 * nor its lines can be changed.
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
    public class WebMonthlySalesForLast13MonthsLines : ReadOnlyListBase<WebMonthlySalesForLast13MonthsLines, WebMonthlySalesForLast13MonthsLine>
    {
        #region Constructor

        private WebMonthlySalesForLast13MonthsLines()
        { /* require use of factory method */ }

        #endregion

        #region Factory Methods

        /// <summary>
        /// The data portal creates the list through the private constructor and then calls
        /// DataPortal_Fetch with this criteria.
        /// </summary>
        public static WebMonthlySalesForLast13MonthsLines GetWebMonthlySalesForLast13MonthsLines(int companyid)
        {
            return DataPortal.Fetch<WebMonthlySalesForLast13MonthsLines>(new FilterCriteria(companyid));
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
            // Turns off ListChanged events during the load, so bound controls refresh once and not
            // once per row.
            this.RaiseListChangedEvents = false;
            // The base list refuses additions while it is read-only. It is unlocked here for the
            // load and locked again after the connection closes.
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
                // A timeout of zero means no command time limit.
                cm.CommandTimeout = 0;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "Web_MonthlySalesForLast13MonthsReport";
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each row becomes one line, and the list keeps the rows in the order the
                        // procedure returns them.
                        this.Add(WebMonthlySalesForLast13MonthsLine.GetWebMonthlySalesForLast13MonthsLine(dr));
                    }
                }
            }
        }

        #endregion
    }

    [Serializable]
    public class WebMonthlySalesForLast13MonthsLine : ReadOnlyBase<WebMonthlySalesForLast13MonthsLine>
    {

        #region Business Methods

        private int _id = 0;
        private int _companyID = 0;
        private string _locationName = string.Empty;
        private string _departmentName = string.Empty;

        /// <summary>
        /// Created with emptyIsMin false, so an empty period means the latest possible date rather
        /// than the earliest. The same flag is passed on when the column is read.
        /// </summary>
        private SmartDate _period = new SmartDate(false);
        private decimal _amount = 0;

        /// <summary>
        /// Marks Id as the primary key and identity for designers and data sources that read
        /// System.ComponentModel metadata.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        public int CompanyID
        {
            get { return _companyID; }
        }

        public string LocationName
        {
            get { return _locationName; }
        }


        public string DepartmentName
        {
            get { return _departmentName; }
        }

        /// <summary>
        /// For a null Period column this returns DateTime.MaxValue, because the date was read as
        /// empty with emptyIsMin false.
        /// </summary>
        public DateTime Period
        {
            get { return _period.Date; }
        }
        /// <summary>
        /// The text form of the period. An empty date gives an empty string.
        /// </summary>
        public string PeriodString
        {
            get { return _period.Text; }
        }

        public decimal Amount
        {
            get { return _amount; }
        }

        /// <summary>
        /// Gives the base class the row ID to use as the object's identity.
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
        internal static WebMonthlySalesForLast13MonthsLine GetWebMonthlySalesForLast13MonthsLine(SafeDataReader dr)
        {
            return new WebMonthlySalesForLast13MonthsLine(dr);
        }
        private WebMonthlySalesForLast13MonthsLine(SafeDataReader dr)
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


            _id = dr.GetInt32("ID");
            _companyID = dr.GetInt32("CompanyID");
            _locationName = dr.GetString("LocationName");
            _departmentName = dr.GetString("DepartmentName");
            // A null Period column gives an empty SmartDate rather than an exception.
            _period = dr.GetSmartDate("Period", _period.EmptyIsMin);
            // SafeDataReader turns a null Amount into 0.
            _amount = dr.GetDecimal("Amount");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion
    }
}
