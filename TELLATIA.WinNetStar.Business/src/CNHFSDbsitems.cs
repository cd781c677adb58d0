/*
 * Loads a read-only list of financial statement rows for one company, mapping and as-of date.
 * GetCNHFSDbsitems packs the three values into FilterCriteria and hands them to the CSLA data
 * portal, which calls DataPortal_Fetch. DataPortal_Fetch opens a connection, and ExecuteFetch runs
 * one of two stored procedures, chosen by the year of the date, turning each result row into a
 * CNHFSDbsitem. The list is unlocked only while rows are added and is locked again afterwards.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class CNHFSDbsitems : ReadOnlyListBase<CNHFSDbsitems, CNHFSDbsitem>
    {
        private CNHFSDbsitems()
        {
            /* require use of factory method */
        }

        public static CNHFSDbsitems GetCNHFSDbsitems(int CompanyID, int MappingID, DateTime AsOfDate)
        {
            // DataPortal.Fetch creates the list and routes the criteria to the private
            // DataPortal_Fetch whose parameter type matches FilterCriteria.
            return DataPortal.Fetch<CNHFSDbsitems>(new FilterCriteria(CompanyID, MappingID, AsOfDate));
        }

        /// <summary>
        /// Criteria for fetch
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int companyid;
            public int mappingid;
            public DateTime asofdate;

            public FilterCriteria(int CompanyID, int MappingID, DateTime AsOfDate)
            {
                companyid = CompanyID;
                mappingid = MappingID;
                asofdate = AsOfDate;
            }
        }
        /// <summary>
        /// Standard override for the fetch operation
        /// </summary>
        /// <param name="criteria"></param>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List-changed events are switched off while rows are added, so bound controls are not
            // notified row by row. IsReadOnly is lifted because a ReadOnlyListBase rejects Add
            // while it is set.
            RaiseListChangedEvents = false;
            IsReadOnly = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            // The lock and the events are restored only after the connection has been closed and
            // all rows have been added.
            IsReadOnly = true;

            RaiseListChangedEvents = true;
        }
        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                // A timeout of zero lets the command wait with no limit for the procedure to
                // finish.
                cm.CommandTimeout = 0;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // Only the year picks the procedure. An as-of date in 2012 runs
                // GenerateIXRAREXFinancialStatementData, and any date in 2013 or later runs the
                // 2013 variant. Both receive the same three parameters, so both must return the
                // same columns.
                if (criteria.asofdate.Year < 2013)
                {
                    cm.CommandText = "GenerateIXRAREXFinancialStatementData";
                }
                else
                {
                    cm.CommandText = "GenerateIXRAREXFinancialStatementData2013";
                }
                
                cm.Parameters.AddWithValue("@CompanyID", criteria.companyid);
                cm.Parameters.AddWithValue("@COAMapID", criteria.mappingid);
                cm.Parameters.AddWithValue("@AsOfDate", criteria.asofdate);

                // SafeDataReader returns empty strings and zeros in place of database nulls, so a
                // null column gives a default value instead of an exception.
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each row becomes one item, in the order the procedure returns them.
                        Add(CNHFSDbsitem.GetCNHFSDbsitem(dr));
                    }
                }
            }
        }
    }

    [Serializable()]
    public class CNHFSDbsitem : ReadOnlyBase<CNHFSDbsitem>
    {
        #region Properties

        /// <summary>
        /// These fields keep their defaults until FetchObject fills them from a data row; the
        /// properties below have no setters.
        /// </summary>
        private int _databaseId = 0;
        private int _glClassNumber = 0;
        private string _accountDescription = string.Empty;
        private decimal _balance = 0;
        private string _sheet = string.Empty;
        private string _cell = string.Empty;
        private string _ixrarexAccountNumber = string.Empty;

        /// <summary>
        /// Gets the Database Id value
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseId
        {
            get { return _databaseId; }
        }

        /// <summary>
        /// Gets the GL Class Number value
        /// </summary>
        public int GLClassNumber
        {
            get { return _glClassNumber; }
        }

        /// <summary>
        /// Gets the Account Description value
        /// </summary>
        public string AccountDescription
        {
            get { return _accountDescription; }
        }

        /// <summary>
        /// Gets the balance
        /// </summary>
        public decimal Balance
        {
            get { return _balance; }
        }

        /// <summary>
        /// Gets the Sheet value
        /// </summary>
        public string Sheet
        {
            get { return _sheet; }
        }

        /// <summary>
        /// Gets the Cell value
        /// </summary>
        public string Cell
        {
            get { return _cell; }
        }

        /// <summary>
        /// This value comes from the Complete_Account_Number column, not from a column of its own
        /// name.
        /// </summary>
        public string IXRAREXAccountNumber
        {
            get { return _ixrarexAccountNumber; }
        }

        /// <summary>
        /// Returns the id value of current object
        /// </summary>
        /// <returns></returns>
        protected override object GetIdValue()
        {
            // Supplies the identity CSLA uses for this object, which here is the Database_ID
            // column.
            return _databaseId;
        }

         #endregion

        #region Factory Methods

        /// <summary>
        /// The list calls this once per row, while the reader is positioned on that row.
        /// </summary>
        internal static CNHFSDbsitem GetCNHFSDbsitem(SafeDataReader dr)
        {
            return new CNHFSDbsitem(dr);
        }

        private CNHFSDbsitem(SafeDataReader dr)
        {
        
            Fetch(dr);
        }
       

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
           
            FetchObject(dr);
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {

            // Every column name must exist in the procedure's result set. A missing column makes
            // the reader throw, and that aborts the whole fetch.
            _databaseId = dr.GetInt32("Database_ID");
            _glClassNumber = dr.GetInt32("GL_Class_Number");
            _accountDescription = dr.GetString("Account_Description");
            _balance = dr.GetDecimal("Balance");
            _sheet = dr.GetString("Sheet");
            _cell = dr.GetString("Cell");
            _ixrarexAccountNumber = dr.GetString("Complete_Account_Number");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion

    }
}
