/*
 * Holds one payroll's read-only summary: its id, company, description, five frequency flags and
 * last-modified stamp. An instance is built in one of two ways: from a reader already on a row,
 * through GetPayrollListItem, or through a data-portal fetch with a Criteria that runs the
 * GetPayrollListItem procedure for one id. Both paths end in FetchObject, which copies the columns
 * into the fields. FetchChildren loads nothing. No public member changes the fields after loading.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class PayrollListItem : ReadOnlyBase<PayrollListItem>
    {
        #region Business Methods

        private int _id;
        private int _companyId;
        private string _description = string.Empty;
        private bool _includeFrequency1;
        private bool _includeFrequency12;
        private bool _includeFrequency24;
        private bool _includeFrequency26;
        private bool _includeFrequency52;
        private string _lastModifiedBy = string.Empty;
        /// <summary>
        /// Starts as today's date, so an item that never reads a row still reports a date.
        /// FetchObject also reuses this value's empty-handling setting when it reads the column.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);

        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        public int CompanyId
        {
            get { return _companyId; }
        }

        public string Description
        {
            get { return _description; }
        }

        public bool IncludeFrequency1
        {
            get { return _includeFrequency1; }
        }

        public bool IncludeFrequency12
        {
            get { return _includeFrequency12; }
        }

        public bool IncludeFrequency24
        {
            get { return _includeFrequency24; }
        }

        public bool IncludeFrequency26
        {
            get { return _includeFrequency26; }
        }

        public bool IncludeFrequency52
        {
            get { return _includeFrequency52; }
        }

        public string LastModifiedBy
        {
            get { return _lastModifiedBy; }
        }

        public DateTime LastModifiedDate
        {
            get { return _lastModifiedDate.Date; }
        }

        public string LastModifiedDateString
        {
            // SmartDate's text form, which can be empty for an empty date, while LastModifiedDate
            // above always yields a DateTime.
            get { return _lastModifiedDate.Text; }
        }

        /// <summary>
        /// The CSLA base uses the value returned here to identify the object, so it must be the
        /// Payroll_ID read in FetchObject.
        /// </summary>
        override protected object GetIdValue()
        {
          return _id;
        }

        #endregion

        #region Constructor

        private PayrollListItem()
        { /* require use of factory method */ }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Called once per row while the reader sits on that row. It never calls Read itself, so
        /// the caller must position the reader first.
        /// </summary>
        public static PayrollListItem GetPayrollListItem(SafeDataReader dr)
        {
            return new PayrollListItem(dr);
        }
        private PayrollListItem(SafeDataReader dr)
        {
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }

        #endregion

        #region Data Access

        [Serializable()]
        private class Criteria
        {
            public int Id;

            public Criteria(int id)
            {
                Id = id;
            }
        }

        /// <summary>
        /// Runs when the data portal fetches with a Criteria. The using block closes the connection
        /// whether or not the fetch succeeds.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
        }

        private void ExecuteFetch(SqlConnection cn, Criteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetPayrollListItem";
                cm.Parameters.AddWithValue("@Payroll_ID", criteria.Id);
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Only the first row is used. If the procedure returns no row, the fields keep
                    // their defaults, for example Id 0 and an empty Description, and no error is
                    // raised.
                    if (dr.Read())
                    {
                        FetchObject(dr);
                        FetchChildren(dr);
                    }
                }
            }
        }

        /// <summary>
        /// SafeDataReader turns database NULLs into defaults, so a NULL Description becomes an
        /// empty string and a NULL flag becomes false instead of throwing.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("Payroll_ID");
            _companyId = dr.GetInt32("Company_ID");
            _description = dr.GetString("Description");
            _includeFrequency1 = dr.GetBoolean("IncludeFrequency1");
            _includeFrequency12 = dr.GetBoolean("IncludeFrequency12");
            _includeFrequency24 = dr.GetBoolean("IncludeFrequency24");
            _includeFrequency26 = dr.GetBoolean("IncludeFrequency26");
            _includeFrequency52 = dr.GetBoolean("IncludeFrequency52");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // Passing the field's current EmptyIsMin setting makes a NULL date load with the same
            // empty handling the field was initialised with.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", this._lastModifiedDate.EmptyIsMin);
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion
    }
}
