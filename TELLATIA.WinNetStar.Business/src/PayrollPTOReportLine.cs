/*
 * Holds one read-only row of a PTO report: employee, item, group and class descriptions,
 * accumulated, allowed, remaining and carried-forward PTO amounts, an accumulation text, an
 * anniversary date and an inactive flag. A row is built only through GetPayrollPTOReportLine,
 * whose private constructor calls Fetch to copy the reader's current row into the fields. No
 * member of the class changes the fields after that.
 */
using System;
using System.Text;
using Csla;
using Csla.Data;
using System.Data.SqlClient;
using System.Data;
using Csla.Core;


namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class PayrollPTOReportLine : ReadOnlyBase<PayrollPTOReportLine>
    {


        #region Business Methods

        /// <summary>
        /// False unless the row's Inactive column was read as true; see FetchObject.
        /// </summary>
        public bool Inactive
        {
            get { return _inactive; }
        }

        #region Public Properties

        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        public string EmployeeName
        {
            get
            {
                return _employeeName;
            }
        }



        public string ItemDescription
        {
            get
            {
                return _itemDescription;
            }
        }

        public string GroupCodeDesc
        {
            get
            {
                return _groupCodeDesc;
            }
        }
        public string ClassCodeDesc
        {
            get
            {
                return _classCodeDesc;
            }
        }

        public decimal AccumulatedAmount
        {
            get
            {
                return _accumulatedAmount;
            }
        }
        public decimal CurrentAmountAllowed
        {
            get
            {
                return _currentAmountAllowed;
            }
        }
        public decimal RemainingPTO
        {
            get
            {
                return _remainingPTO;
            }
        }
        public decimal PTOCarriedForward
        {
            get
            {
                return _ptoCarriedForward;
            }
        }
        public string PTOAccum
        {
            get
            {
                return _ptoAccum;
            }
        }
        /// <summary>
        /// The field is created with SmartDate(false), so an empty date converts here to the
        /// maximum DateTime value, not the minimum.
        /// </summary>
        public DateTime PTOAnniversaryDate
        {
            get
            {
                return (DateTime)_ptoAnniversaryDate;
            }
        }


        #endregion

        #region Common Methods

        /// <summary>
        /// Returns the database ID as the identity value that CSLA asks for.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Reads whatever row the reader is on. The caller must already have called Read, and it
        /// also moves the reader to the next row.
        /// </summary>
        internal static PayrollPTOReportLine GetPayrollPTOReportLine(SafeDataReader dr)
        {
            return new PayrollPTOReportLine(dr);
        }

        #endregion
        #endregion
        #region Constructors

        private PayrollPTOReportLine(SafeDataReader dr)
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
        /// SafeDataReader turns database nulls into empty strings and zeros, so a null description
        /// becomes string.Empty and a null amount becomes 0.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID"); 
            _employeeName = dr.GetString("EmployeeName");
            _itemDescription = dr.GetString("ItemDescription");
            _groupCodeDesc = dr.GetString("GroupCodeDesc");
            _classCodeDesc = dr.GetString("ClassCodeDesc");
            _accumulatedAmount = dr.GetDecimal("AccumulatedAmount");
            _currentAmountAllowed = dr.GetDecimal("CurrentAmountAllowed");
            _remainingPTO = dr.GetDecimal("RemainingPTO");
            _ptoCarriedForward = dr.GetDecimal("PTOCarriedForward");
           _ptoAccum = dr.GetString("PTOAccum");
           // Passing the field's own EmptyIsMin flag makes a null column follow the same
           // empty-is-maximum setting as the field.
           _ptoAnniversaryDate = dr.GetSmartDate("PTOAnniversaryDate", _ptoAnniversaryDate.EmptyIsMin);
            // Any exception from reading Inactive, such as a result set without that column, is
            // swallowed and leaves the flag false.
            try
            {
                _inactive = dr.GetBoolean("Inactive");
            }
            catch { }
        }
        /// <summary>
        /// Loads nothing; a report line has no child objects.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion

        #region Fields
        private int _id;
        private string _employeeName = string.Empty;
        private string _itemDescription = string.Empty;
        private string _groupCodeDesc = string.Empty;
        private string _classCodeDesc = string.Empty;
        private decimal _accumulatedAmount;
        private decimal _currentAmountAllowed;
        private decimal _remainingPTO;
        private decimal _ptoCarriedForward;
        private string _ptoAccum=string.Empty ;
        private bool _inactive;
        private SmartDate _ptoAnniversaryDate = new SmartDate(false);


        #endregion
    }
}
