using System;
using System.Data.SqlClient;
using System.Text;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Read-only statement lines for one company as of a date, built by a single stored procedure
    /// with no command timeout.
    /// </summary>
    [Serializable()]
    public class NAVFinancialStatementLines : ReadOnlyListBase<NAVFinancialStatementLines, NAVFinancialStatementLine>
    {
        private NAVFinancialStatementLines()
        {
            /* require use of factory method */
        }

        /// <summary>
        /// The cast is redundant, since Fetch is generic and already returns this type.
        /// </summary>
        public static NAVFinancialStatementLines GetNAVFinancialStatementLines(int companyid, DateTime asofdate)
        {
            return DataPortal.Fetch<NAVFinancialStatementLines>(new FilterCriteria(companyid, asofdate));
        }

        /// <summary>
        /// Criteria for fetch
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int CompanyID;
            public DateTime AsOfDate;

            public FilterCriteria(int companyid, DateTime asofdate)
            {
                CompanyID = companyid;
                AsOfDate = asofdate;
            }
        }
        /// <summary>
        /// Standard override for the fetch operation
        /// </summary>
        /// <param name="criteria"></param>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            this.RaiseListChangedEvents = false;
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
                cm.CommandTimeout = 0;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GenerateNAVFinancialStatementData";
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                cm.Parameters.AddWithValue("@AsOfDate", criteria.AsOfDate);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(NAVFinancialStatementLine.GetNAVFinancialStatementLine(dr));
                    }
                }
            }
        }
    }

    /// <summary>
    /// One line of a generated statement. It is keyed by the sender account ID, which the
    /// DataObjectField marks as the key but not as an identity column.
    /// </summary>
    [Serializable()]
    public class NAVFinancialStatementLine : ReadOnlyBase<NAVFinancialStatementLine>
    {
        #region Properties

        private int _senderAccountID = 0;
        private string _senderAccountDescription = string.Empty;
        private string _mfgAccountDescription = string.Empty;
        private string _receiverAccountTypeID = string.Empty;
        private string _categoryCode = string.Empty;
        private string _senderOffsetAccountID = string.Empty;
        private decimal _eomytd = 0;
        private decimal _bomytd = 0;
        private decimal _pm = 0;
        private decimal _pytd = 0;

        /// <summary>
        /// Gets the Sender Account ID value
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int SenderAccountID
        {
            get { return _senderAccountID; }
        }

        /// <summary>
        /// Gets the Sender Account Description value
        /// </summary>
        public string SenderAccountDescription
        {
            get { return _senderAccountDescription; }
        }

        /// <summary>
        /// Gets the Mfg Account Description value
        /// </summary>
        public string MfgAccountDescription
        {
            get { return _mfgAccountDescription; }
        }

        /// <summary>
        /// Gets the Receiver Account Type ID value
        /// </summary>
        public string ReceiverAccountTypeID
        {
            get { return _receiverAccountTypeID; }
        }

        /// <summary>
        /// Gets the Category Code value
        /// </summary>
        public string CategoryCode
        {
            get { return _categoryCode; }
        }

        /// <summary>
        /// Gets the Sender Offset Account ID value
        /// </summary>
        public string SenderOffsetAccountID
        {
            get { return _senderOffsetAccountID; }
        }

        /// <summary>
        /// Gets the EOMYTD value
        /// </summary>
        public decimal Eomytd
        {
            get { return _eomytd; }
        }

        /// <summary>
        /// Gets the BOMYTD value
        /// </summary>
        public decimal Bomytd
        {
            get { return _bomytd; }
        }

        /// <summary>
        /// Gets the PM value
        /// </summary>
        public decimal Pm
        {
            get { return _pm; }
        }

        /// <summary>
        /// Gets the PYTD value
        /// </summary>
        public decimal Pytd
        {
            get { return _pytd; }
        }

        /// <summary>
        /// Returns the id value of current object
        /// </summary>
        /// <returns></returns>
        protected override object GetIdValue()
        {
            return _senderAccountID;
        }

        #endregion

        #region Factory Methods

        internal static NAVFinancialStatementLine GetNAVFinancialStatementLine(SafeDataReader dr)
        {
            return new NAVFinancialStatementLine(dr);
        }

        private NAVFinancialStatementLine(SafeDataReader dr)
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
            // Any read error is passed on to the caller, so a missing or renamed column
            // fails the fetch rather than giving a partly filled line.
            try
            {
                _senderAccountID = dr.GetInt32("SenderAccountID");
                _senderAccountDescription = dr.GetString("SenderAccountDescription");
                _mfgAccountDescription = dr.GetString("MfgAccountDescription");
                _receiverAccountTypeID = dr.GetString("ReceiverAccountTypeID");
                _categoryCode = dr.GetString("CategoryCode");
                _senderOffsetAccountID = dr.GetString("SenderOffsetAccountID");
                _eomytd = dr.GetDecimal("EOMYTD");
                _bomytd = dr.GetDecimal("BOMYTD");
                _pm = dr.GetDecimal("PM");
                _pytd = dr.GetDecimal("PYTD");
            }
            catch
            {
                throw;
            }
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion
    }
}
