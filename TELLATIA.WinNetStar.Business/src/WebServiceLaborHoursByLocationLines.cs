/*
 * Loads a read-only report of service labor hours by location for one company. The static factory
 * sends the company ID through the CSLA data portal. DataPortal_Fetch opens a connection and
 * unlocks the list while ExecuteFetch runs a category-driven stored procedure. ExecuteFetch builds
 * one line per returned row. Each line keeps its row's ID, category, company, location and four
 * hour totals (actual, billed, estimated, standard) in private fields that are exposed only
 * through getters.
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
    public class WebServiceLaborHoursByLocationLines : ReadOnlyListBase<WebServiceLaborHoursByLocationLines, WebServiceLaborHoursByLocationLine>
    {
        #region Constructor

        private WebServiceLaborHoursByLocationLines()
        { /* require use of factory method */ }

        #endregion

        #region Factory Methods

        /// <summary>
        /// The data portal creates the list through the private constructor and then calls
        /// DataPortal_Fetch with this criteria.
        /// </summary>
        public static WebServiceLaborHoursByLocationLines GetWebServiceLaborHoursByLocationLines(int companyid)
        {
            return DataPortal.Fetch<WebServiceLaborHoursByLocationLines>(new FilterCriteria(companyid));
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
                // A timeout of zero removes the command time limit.
                cm.CommandTimeout = 0;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "Web_ServiceLaborHoursByCategoryType";
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                // The procedure takes a category argument. This list always asks for
                // ServiceLaborHoursByLocation, and each row's Category column is stored on its
                // line.
                cm.Parameters.AddWithValue("@Category", "ServiceLaborHoursByLocation");
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // One line per row, in the order the procedure returns them.
                        this.Add(WebServiceLaborHoursByLocationLine.GetWebServiceLaborHoursByLocationLine(dr));
                    }
                }
            }
        }

        #endregion
    }

    [Serializable]
    public class WebServiceLaborHoursByLocationLine : ReadOnlyBase<WebServiceLaborHoursByLocationLine>
    {
        #region Business Methods

        /// <summary>
        /// The row's own ID, which serves as the line's identity. It is separate from _locationID
        /// below.
        /// </summary>
        private int _id = 0;
        private string _category = string.Empty;
        private int _companyID = 0;
        private string _location = string.Empty;
        private decimal _actualHours = 0;
        private decimal _billedHours = 0;
        private decimal _estimatedHours = 0;
        private decimal _standardHours = 0;
        /// <summary>
        /// The location's numeric ID, read from its own column and kept apart from the row ID.
        /// </summary>
        private int _locationID = 0;

        /// <summary>
        /// Marks Id as primary key and identity for data-binding metadata.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }
        public string Category
        {
            get { return _category; }
        }
        public int CompanyID
        {
            get { return _companyID; }
        }
        public string Location
        {
            get { return _location; }
        }


        public decimal ActualHours
        {
            get { return _actualHours; }
        }

        public decimal BilledHours
        {
            get { return _billedHours; }
        }

        public decimal EstimatedHours
        {
            get { return _estimatedHours; }
        }

        public decimal StandardHours
        {
            get { return _standardHours; }
        }

        public int LocationID
        {
            get { return _locationID; }
        }

        /// <summary>
        /// Gives the base class the row ID, not LocationID, as this object's identity.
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
        internal static WebServiceLaborHoursByLocationLine GetWebServiceLaborHoursByLocationLine(SafeDataReader dr)
        {
            return new WebServiceLaborHoursByLocationLine(dr);
        }
        private WebServiceLaborHoursByLocationLine(SafeDataReader dr)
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


            // SafeDataReader gives 0 or an empty string for null columns, so a missing value reads
            // as zero hours rather than failing.
            _id = dr.GetInt32("ID");
            _category = dr.GetString("Category");
            _companyID = dr.GetInt32("CompanyID");
            _location = dr.GetString("Location");
            // The four hour totals are read as decimals, so fractional hours such as 1.5 keep
            // their fraction.
            _actualHours = dr.GetDecimal("ActualHours");
            _billedHours = dr.GetDecimal("BilledHours");
            _estimatedHours = dr.GetDecimal("EstimatedHours");
            _standardHours = dr.GetDecimal("StandardHours");
            // LocationID is read last. The procedure must supply a LocationID column as well as
            // the Location name.
            _locationID = dr.GetInt32("LocationID");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion
    }
}
