/*
 * Loads a read-only report of units sold, grouped by location, manufacturer and model, for one
 * company. The static factory sends the company ID through the CSLA data portal. DataPortal_Fetch
 * opens a connection and unlocks the list while ExecuteFetch calls a category-driven stored
 * procedure. ExecuteFetch turns each row into a line. Each line keeps its location, manufacturer,
 * model and three totals (current month-to-date, current and prior year-to-date) in private fields
 * with getters only.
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
    public class WebWGUnitsSoldByManufacturerLines : ReadOnlyListBase<WebWGUnitsSoldByManufacturerLines, WebWGUnitsSoldByManufacturerLine>
    {
        #region Constructor

        private WebWGUnitsSoldByManufacturerLines()
        { /* require use of factory method */ }

        #endregion

        #region Factory Methods

        /// <summary>
        /// The data portal creates the list through the private constructor and then runs
        /// DataPortal_Fetch with this criteria.
        /// </summary>
        public static WebWGUnitsSoldByManufacturerLines GetWebWGUnitsSoldByManufacturerLines(int companyid)
        {
            return DataPortal.Fetch<WebWGUnitsSoldByManufacturerLines>(new FilterCriteria(companyid));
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
            // A read-only list rejects Add, so it is unlocked for the load and locked again after
            // the connection is closed.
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
                // A timeout of zero lets the procedure run without a time limit.
                cm.CommandTimeout = 0;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "Web_WGSalesByCategoryType";
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                // The procedure takes a category argument. This list always asks for
                // WGUnitsSoldByManufacturer, which fixes the columns read by each line.
                cm.Parameters.AddWithValue("@Category", "WGUnitsSoldByManufacturer");
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // One line per row, in the order the procedure returns them.
                        this.Add(WebWGUnitsSoldByManufacturerLine.GetWebWGUnitsSoldByManufacturerLine(dr));
                    }
                }
            }
        }

        #endregion
    }

    [Serializable]
    public class WebWGUnitsSoldByManufacturerLine : ReadOnlyBase<WebWGUnitsSoldByManufacturerLine>
    {
        #region Business Methods

        private int _id = 0;
        private string _location = string.Empty;
        private string _manufacturer = string.Empty;
        private string _model = string.Empty;
        /// <summary>
        /// The totals are held as decimals even though they count units.
        /// </summary>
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
        public string Manufacturer
        {
            get { return _manufacturer; }
        }

        public string Model
        {
            get { return _model; }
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
        internal static WebWGUnitsSoldByManufacturerLine GetWebWGUnitsSoldByManufacturerLine(SafeDataReader dr)
        {
            return new WebWGUnitsSoldByManufacturerLine(dr);
        }
        private WebWGUnitsSoldByManufacturerLine(SafeDataReader dr)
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


            // SafeDataReader gives 0 or an empty string for null columns, so a row with no model
            // reads as an empty Model.
            _id = dr.GetInt32("ID");
            _location = dr.GetString("Location");
            _manufacturer = dr.GetString("Manufacturer");
            _model = dr.GetString("Model");
            // The three totals are copied as decimals without any rounding.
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
