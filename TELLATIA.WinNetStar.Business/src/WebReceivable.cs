/*
 * Read-only row of a receivables aging result: the company, an age bucket held as text in Days,
 * the amount, and the date the figures were generated. WebReceivables creates one per returned row
 * through GetWebReceivable. The factory copies the reader's current row into fields, and the
 * properties expose them without setters.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class WebReceivable : Csla.ReadOnlyBase<WebReceivable>
    {
        #region Business Methods
        private int _id = 0;
        private int _companyID = 0;
        /// <summary>
        /// Age bucket as text, shown exactly as the procedure returns it.
        /// </summary>
        private string _days = string.Empty;
        private decimal _amount = 0;
        /// <summary>
        /// Starts as today's date. FetchObject overwrites it with the DateGenerated column.
        /// </summary>
        private SmartDate _dateGenerated = new SmartDate(DateTime.Today);

        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        public int CompanyID
        {
            get
            {
                return this._companyID;
            }
        }

        public string Days
        {
            get
            {
                return this._days;
            }
        }

        public decimal Amount
        {
            get
            {
                return this._amount;
            }
        }

        public DateTime DateGenerated
        {
            get
            {
                return this._dateGenerated.Date;
            }
        }

        public string DateGeneratedString
        {
            get
            {
                return this._dateGenerated.Text;
            }
        }

        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion //Business Methods

        #region Factory Methods

        /// <summary>
        /// The reader must already be positioned on a row; only that row is read.
        /// </summary>
        internal static WebReceivable GetWebReceivable(Csla.Data.SafeDataReader dr)
        {
            return new WebReceivable(dr);
        }

        private WebReceivable(Csla.Data.SafeDataReader dr)
        {
            Fetch(dr);
        }

        private void Fetch(Csla.Data.SafeDataReader dr)
        {
            // value properties
            FetchObject(dr);
            FetchChildren(dr);
        }

        private void FetchObject(Csla.Data.SafeDataReader dr)
        {
            this._id = dr.GetInt32("ID");
            this._companyID = dr.GetInt32("CompanyID");
            this._days = dr.GetString("Days");
            this._amount = dr.GetDecimal("Amount");
            // A null column gives an empty SmartDate with the same EmptyIsMin setting as the
            // initial value.
            this._dateGenerated = dr.GetSmartDate("DateGenerated", this._dateGenerated.EmptyIsMin);
        }

        private void FetchChildren(Csla.Data.SafeDataReader dr)
        {
        }

        #endregion //Factory Methods

    }

}
