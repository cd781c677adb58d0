/*
 * Read-only row of receivables aging broken down by document type: the company, an age bucket held
 * as text in Days, the document type, the amount, and the date generated.
 * WebReceivablesDocumentType builds one per returned row through GetWebReceivableDocumentType. The
 * factory copies the current reader row into fields, which the getters return unchanged.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class WebReceivableDocumentType : Csla.ReadOnlyBase<WebReceivableDocumentType>
    {
        #region Business Methods
        private int _id = 0;
        private int _companyID = 0;
        /// <summary>
        /// Age bucket as text, as the procedure returns it.
        /// </summary>
        private string _days = string.Empty;
        private string _documentType = string.Empty;
        private decimal _amount = 0;
        /// <summary>
        /// Starts as today's date until the fetch reads DateGenerated.
        /// </summary>
        private SmartDate _dateGenerated = new SmartDate(DateTime.Today);

        /// <summary>
        /// Id is marked as key and identity for data-bound controls.
        /// </summary>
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

        public string DocumentType
        {
            get
            {
                return this._documentType;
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
        /// The caller must have advanced the reader; only its current row is read.
        /// </summary>
        internal static WebReceivableDocumentType GetWebReceivableDocumentType(Csla.Data.SafeDataReader dr)
        {
            return new WebReceivableDocumentType(dr);
        }

        private WebReceivableDocumentType(Csla.Data.SafeDataReader dr)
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
            // SafeDataReader returns an empty string for a null document type, never null.
            this._documentType = dr.GetString("DocumentType");
            this._amount = dr.GetDecimal("Amount");
            // A null date stays empty, following the EmptyIsMin setting of the initial value.
            this._dateGenerated = dr.GetSmartDate("DateGenerated", this._dateGenerated.EmptyIsMin);
        }

        private void FetchChildren(Csla.Data.SafeDataReader dr)
        {
        }

        #endregion //Factory Methods

    }

}
