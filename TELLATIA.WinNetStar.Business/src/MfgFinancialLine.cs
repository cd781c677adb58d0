/*
 * Holds one read-only line of mapped financial data (manufacturer, account and balance), filled
 * once from the current row of a SafeDataReader. MfgFinancialLines creates one per result row
 * through the internal GetMfgFinancialLine factory. It has no setters, rules or save logic, so its
 * values change only by fetching the list again.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class MfgFinancialLine : ReadOnlyBase<MfgFinancialLine>
    {
        #region Attributes

        private int _id=0;
        private string _mfg = string.Empty;
        private string _accountClassification = string.Empty;
        private string _accountNumber = string.Empty;
        private string _accountDescription = string.Empty;
        private decimal _balance = 0;

        #endregion

        #region Business Properties and Methods

        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        public string Mfg
        {
            get { return _mfg; }
        }

        public string AccountClassification
        {
            get { return _accountClassification; }
        }

        public string AccountNumber
        {
            get { return _accountNumber; }
        }

        public string AccountDescription
        {
            get { return _accountDescription; }
        }

        public decimal Balance
        {
            get { return _balance; }
        }

        /// <summary>
        /// The identity the framework uses for this object, taken from the ID column.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }
        #endregion

        #region Factory Methods

        internal static MfgFinancialLine GetMfgFinancialLine(SafeDataReader dr)
        {

            return new MfgFinancialLine(dr);
        }

        private MfgFinancialLine(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region Data Access - Fetch

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }

        /// <summary>
        /// Column names must match the procedure's result set. SafeDataReader turns null columns
        /// into empty strings or zero, so a row with no balance reads as 0 instead of throwing.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _mfg = dr.GetString("Mfg");
            _accountClassification = dr.GetString("AccountClassification");
            _accountNumber = dr.GetString("AccountNumber");
            _accountDescription = dr.GetString("AccountDescription");
            _balance = dr.GetDecimal("Balance");
        }

        private void FetchChildren(SafeDataReader dr)
        {


        }

        #endregion

       
    }
}
