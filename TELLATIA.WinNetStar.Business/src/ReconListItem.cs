/*
 * Holds one read-only row of a reconciliation summary, filled from a SafeDataReader positioned on
 * a GetReconList result row. ReconList calls GetReconListItem for each row, and the private
 * constructor runs Fetch. FetchObject then copies each column into a field, and each public
 * property returns its field after a CanReadProperty check. Dates are kept as SmartDate values so
 * each one can be read either as a DateTime or as display text.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class ReconListItem : ReadOnlyBase<ReconListItem>
    {
        #region Fields

        int _documentID;
        int _reconID;
        int _gLAccountID;
        string _gLAccountDesc = string.Empty;
        /// <summary>
        /// SmartDate(false) makes an empty date mean the maximum date. When no finish date is set,
        /// FinishedDate returns DateTime.MaxValue and FinishedDateString is empty.
        /// </summary>
        SmartDate _finishedDate = new SmartDate(false);
        /// <summary>
        /// These start as today's date, with an empty value meaning the minimum date; FetchObject
        /// replaces them for every row.
        /// </summary>
        SmartDate _statementEndDate = new SmartDate(DateTime.Today);
        decimal _begBalance;
        decimal _endBalance;
        string _lastModifiedBy = string.Empty;
        SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);

        int _locationId;
        string _locationName = string.Empty;
        int _companyId;
        string _companyName = string.Empty;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Marked as the key for data binding, and the same value GetIdValue returns.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int DocumentID
        {
            get
            {
                CanReadProperty("DocumentID", true);
                return _documentID;
            }
        }

		public int ReconID
		{
			get
			{
				CanReadProperty("ReconID", true);
				return _reconID;
			}
		}

        public int GLAccountID
        {
			get
			{
				CanReadProperty("GLAccountID", true);
				return _gLAccountID;
			}
		}

        public string GLAccountDesc
        {
			get
			{
				CanReadProperty("GLAccountDesc", true);
				return _gLAccountDesc;
			}
		}

        public DateTime FinishedDate
        {
            get
            {
                CanReadProperty("FinishedDate", true);
                return _finishedDate.Date;
            }
        }

        /// <summary>
        /// Text form of the same SmartDate; it is an empty string when the date is empty.
        /// </summary>
        public string FinishedDateString
        {
            get
            {
                CanReadProperty("FinishedDateString", true);
                return _finishedDate.Text;
            }
        }

        public DateTime StatementEndDate
        {
            get
            {
                CanReadProperty("StatementEndDate", true);
                return _statementEndDate.Date;
            }
        }

        public string StatementEndDateString
        {
            get
            {
                CanReadProperty("StatementEndDateString", true);
                return _statementEndDate.Text;
            }
        }

		public decimal BegBalance
		{
			get
			{
				CanReadProperty("BegBalance", true);
				return _begBalance;
			}
		}

		public decimal EndBalance
		{
			get
			{
				CanReadProperty("EndBalance", true);
				return _endBalance;
			}
		}

		public string LastModifiedBy
		{
			get
			{
				CanReadProperty("LastModifiedBy", true);
				return _lastModifiedBy;
			}
		}

        public DateTime LastModifiedDate
        {
            get
            {
                CanReadProperty("LastModifiedDate", true);
                return _lastModifiedDate.Date;
            }
        }

        public string LastModifiedDateString
        {
            get
            {
                CanReadProperty("LastModifiedDateString", true);
                return _lastModifiedDate.Text;
            }
        }

        public int LocationId
        {
			get
			{
				CanReadProperty("LocationId", true);
				return _locationId;
			}
		}

        public string LocationName
        {
			get
			{
				CanReadProperty("LocationName", true);
				return _locationName;
			}
		}

        public int CompanyId
        {
			get
			{
				CanReadProperty("CompanyId", true);
				return _companyId;
			}
		}

        public string CompanyName
        {
            get
            {
                CanReadProperty("CompanyName", true);
                return _companyName;
            }
        }
        
        /// <summary>
        /// Derived rather than fetched, and unlike the other properties it does not call
        /// CanReadProperty. A beginning balance of 1000.00 and an ending balance of 1250.00 give
        /// 250.00; a falling balance gives a negative result.
        /// </summary>
        public decimal NetActivity
        {
            get { return _endBalance - _begBalance; }
        }

        #endregion Properties

        #region Business Methods

        /// <summary>
        /// CSLA uses the document ID as this item's identity for equality.
        /// </summary>
        protected override object GetIdValue()
        {
            return _documentID;
        }

        #endregion Business Methods

        #region Authorization Rules

        protected override void AddAuthorizationRules()
        {
        }

        #endregion Authorization Rules

        #region Factory Methods

        /// <summary>
        /// Internal, so only code in this assembly, such as ReconList, can build items from a
        /// reader.
        /// </summary>
        internal static ReconListItem GetReconListItem(SafeDataReader dr)
        {
            return new ReconListItem(dr);
        }

        private ReconListItem(SafeDataReader dr)
        {
            Fetch(dr);
        }
        #endregion Factory Methods

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);

            // load child objects
            FetchChildren(dr);
        }

        /// <summary>
        /// Column names must match the GetReconList result, including the underscored ones.
        /// SafeDataReader turns null numbers and strings into 0 or an empty string. Passing each
        /// field's own EmptyIsMin keeps that field's empty-date meaning when a date column is null.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _documentID = dr.GetInt32("DocumentID");
            _reconID = dr.GetInt32("ReconID");
            _gLAccountID = dr.GetInt32("GLAccountID");
            _gLAccountDesc = dr.GetString("GLAccountDesc");
            _finishedDate = dr.GetSmartDate("FinishedDate", _finishedDate.EmptyIsMin);
            _statementEndDate = dr.GetSmartDate("StatementEndDate", _statementEndDate.EmptyIsMin);
            _begBalance = dr.GetDecimal("BegBalance");
            _endBalance = dr.GetDecimal("EndBalance");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _locationId = dr.GetInt32("Location_ID");
            _locationName = dr.GetString("Location_Name");
            _companyId = dr.GetInt32("Company_ID");
            _companyName = dr.GetString("Company_Name");
        }

        private void FetchChildren(SafeDataReader dr)
        {}

        #endregion Data Access
    }
}
