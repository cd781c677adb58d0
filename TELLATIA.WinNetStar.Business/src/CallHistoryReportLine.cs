/*
 * Holds one read-only row of a call history report. All of its fields are filled once, from the
 * current row of a SafeDataReader, through the internal factory that the list class calls for each
 * row. After that the values can be read but never changed.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class CallHistoryReportLine : ReadOnlyBase<CallHistoryReportLine>
    {
        #region Business Properties and Methods

        private int _primaryID;
        /// <summary>
        /// Marks PrimaryID as both key and identity for data binding. GetIdValue also uses it for
        /// CSLA equality.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int PrimaryID
        {
            get { return _primaryID; }
        }

        /// <summary>
        /// Id is a separate string column and is not the key that GetIdValue returns.
        /// </summary>
        private string _id = String.Empty;
        public string Id
        {
            get { return _id; }
        }

        private string _callerPhoneNumber = String.Empty;
        public string CallerPhoneNumber
        {
            get { return _callerPhoneNumber; }
        }

        private string _calledPhoneNumber = String.Empty;
        public string CalledPhoneNumber
        {
            get { return _calledPhoneNumber; }
        }

        private string _callOrigin = String.Empty;
        public string CallOrigin
        {
            get { return _callOrigin; }
        }

        /// <summary>
        /// SmartDate(true) treats an empty date as DateTime.MinValue, so a missing start time reads
        /// as the minimum date.
        /// </summary>
        private SmartDate _callStartTime = new SmartDate(true);
        public DateTime CallStartTime
        {
            get { return _callStartTime.Date; }
        }

        /// <summary>
        /// Returns an empty string when the start time is empty, rather than a formatted minimum
        /// date.
        /// </summary>
        public string CallStartTimeString
        {
            get { return _callStartTime.Text; }
        }

        /// <summary>
        /// SmartDate(false) treats an empty date as DateTime.MaxValue, so a missing end time reads
        /// as the maximum date.
        /// </summary>
        private SmartDate _callEndTime = new SmartDate(false);
        public DateTime CallEndTime
        {
            get { return _callEndTime.Date; }
        }

        public string CallEndTimeString
        {
            get { return _callEndTime.Text; }
        }

        private int _callDuration;
        public int CallDuration
        {
            get { return _callDuration; }
        }

        private string _callerName = String.Empty;
        public string CallerName
        {
            get { return _callerName; }
        }

        private string _calledName = String.Empty;
        public string CalledName
        {
            get { return _calledName; }
        }

        private string _employeeName = string.Empty;
        public string EmployeeName
        {
            get { return _employeeName; }
        }

        private string _customerPhone = string.Empty;
        public string CustomerPhone
        {
            get { return _customerPhone; }
        }

        private int _customerID;
        public int CustomerID
        {
            get { return _customerID; }
        }

        private string _customerName = string.Empty;
        public string CustomerName
        {
            get { return _customerName; }
        }

        private string _businessAddress = string.Empty;
        public string BusinessAddress
        {
            get { return _businessAddress; }
        }
        #endregion

        #region  Overrides

        protected override object GetIdValue()
        {
            return _primaryID;
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Internal, so rows can only be created from a reader by code in this assembly, such as
        /// CallHistoryReportLines.
        /// </summary>
        internal static CallHistoryReportLine GetCallHistoryReportLine(SafeDataReader dr)
        {
            return new CallHistoryReportLine(dr);
        }

        private CallHistoryReportLine(SafeDataReader dr)
        {
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }

        /// <summary>
        /// SafeDataReader turns database nulls into defaults: empty strings for text columns and 0
        /// for the integer columns. Every column named here must exist in the result set.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _primaryID = dr.GetInt32("PrimaryID");
            _id = dr.GetString("ID");
            _callerPhoneNumber = dr.GetString("CallerPhoneNumber");
            _calledPhoneNumber = dr.GetString("CalledPhoneNumber");
            _callOrigin = dr.GetString("CallOrigin");
            // Passing each field's own EmptyIsMin keeps its empty convention. A null start becomes
            // the minimum date and a null end becomes the maximum date.
            _callStartTime = dr.GetSmartDate("CallStartTime", _callStartTime.EmptyIsMin);
            _callEndTime = dr.GetSmartDate("CallEndTime", _callEndTime.EmptyIsMin);
            _callDuration = dr.GetInt32("CallDuration");
            _callerName = dr.GetString("CallerName");
            _calledName = dr.GetString("CalledName");
            _employeeName = dr.GetString("EmployeeName");
            _customerPhone = dr.GetString("CustomerPhone");
            _customerID = dr.GetInt32("CustomerID");
            _customerName = dr.GetString("CustomerName");
            _businessAddress = dr.GetString("BusinessAddress");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion
    }
}
