/*
 * Holds one read-only row of work in progress for a company and location, split by status,
 * complaint type, service type and line type with a count and amount. Only
 * WebServiceWorkInProcessLines builds it, from the reader's current row. Fetch copies each column
 * once into getter-only fields.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class WebServiceWorkInProcessLine : ReadOnlyBase<WebServiceWorkInProcessLine>
    {
        #region Business Properties and Methods

        private int _companyID;
        public int CompanyID
        {
            get { return _companyID; }
        }

        private string _locationName = string.Empty;
        public string LocationName
        {
            get { return _locationName; }
        }
        /// <summary>
        /// CompletionStatus is read as an int, separately from the Status text; this class does not
        /// map one to the other.
        /// </summary>
        private int _completionStatus;
        public int CompletionStatus
        {
            get { return _completionStatus; }
        }
        private string _status = string.Empty;
        public string Status
        {
            get { return _status; }
        }
        private string _complaintType = string.Empty;
        public string ComplaintType
        {
            get { return _complaintType; }
        }
        private string _serviceType = string.Empty;
        public string ServiceType
        {
            get { return _serviceType; }
        }
        private string _lineType = string.Empty;
        public string LineType
        {
            get { return _lineType; }
        }
        /// <summary>
        /// Count and Amount are taken as the procedure returns them; no totals are computed here.
        /// </summary>
        private int _count;
        public int Count
        {
            get { return _count; }
        }

        private decimal _amount;
        public decimal Amount
        {
            get { return _amount; }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Internal factory called from the list's read loop while the reader is on a row.
        /// </summary>
        internal static WebServiceWorkInProcessLine GetWebServiceWorkInProcessLine(SafeDataReader dr)
        {
            return new WebServiceWorkInProcessLine(dr);
        }

        private WebServiceWorkInProcessLine(SafeDataReader dr)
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
        /// <summary>
        /// SafeDataReader gives empty strings and zeros for NULL columns; GetInt32 and GetDecimal
        /// do not convert, so column types must match.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {

            _companyID = dr.GetInt32("CompanyID");
            _locationName = dr.GetString("LocationName");
            _completionStatus = dr.GetInt32("CompletionStatus");
            _status = dr.GetString("Status");
            _complaintType = dr.GetString("ComplaintType");
            _serviceType = dr.GetString("ServiceType");
            _lineType = dr.GetString("LineType");
            _count = dr.GetInt32("Count");
            _amount = dr.GetDecimal("Amount");
        }

        /// <summary>
        /// No child objects; Fetch calls this after FetchObject.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion
    }
}
