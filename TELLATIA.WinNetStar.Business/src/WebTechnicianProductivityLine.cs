/*
 * Holds one read-only row of technician productivity for a company, category, location and
 * technician. Pay, hour and percentage values are all decimals. Only
 * WebTechnicianProductivityLines creates it, from the reader's current row, and Fetch copies every
 * column once into getter-only fields.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class WebTechnicianProductivityLine : ReadOnlyBase<WebTechnicianProductivityLine>
    {
        #region Business Properties and Methods

        private int _companyID;
        public int CompanyID
        {
            get { return _companyID; }
        }
        private string _category = string.Empty;
        public string Category
        {
            get { return _category; }
        }

        private string _locationName = string.Empty;
        public string LocationName
        {
            get { return _locationName; }
        }
        private string _technician = string.Empty;
        public string Technician
        {
            get { return _technician; }
        }

        /// <summary>
        /// Pay figures are stored exactly as the result set gives them.
        /// </summary>
        private decimal _customerPay;
        public decimal CustomerPay
        {
            get { return _customerPay; }
        }

        private decimal _warrantyPay;
        public decimal WarrantyPay
        {
            get { return _warrantyPay; }
        }

        /// <summary>
        /// Hour values are read as returned; nothing here adds TotalBillableHours, InternalHours
        /// and OtherHours into TotalHours.
        /// </summary>
        private decimal _totalBillableHours;
        public decimal TotalBillableHours
        {
            get { return _totalBillableHours; }
        }
        private decimal _internalHours;
        public decimal InternalHours
        {
            get { return _internalHours; }
        }
        private decimal _otherHours;
        public decimal OtherHours
        {
            get { return _otherHours; }
        }
        private decimal _totalHours;
        public decimal TotalHours
        {
            get { return _totalHours; }
        }
        /// <summary>
        /// ProductivityPct comes already calculated from the result set; this class does no
        /// division, so a zero hour total cannot cause a divide error here.
        /// </summary>
        private decimal _productivityPct;
        public decimal ProductivityPct
        {
            get { return _productivityPct; }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Internal factory for the list's read loop; the reader must be on a valid row.
        /// </summary>
        internal static WebTechnicianProductivityLine GetWebTechnicianProductivityLine(SafeDataReader dr)
        {
            return new WebTechnicianProductivityLine(dr);
        }

        private WebTechnicianProductivityLine(SafeDataReader dr)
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
        /// SafeDataReader returns empty or zero for NULL columns, and GetDecimal needs every
        /// numeric column to come back as decimal.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {

            _companyID = dr.GetInt32("CompanyID");
            _category = dr.GetString("Category");
            _locationName = dr.GetString("LocationName");
            _technician = dr.GetString("Technician");

            _customerPay = dr.GetDecimal("CustomerPay");
            _warrantyPay = dr.GetDecimal("WarrantyPay");
            _totalBillableHours = dr.GetDecimal("TotalBillableHours");
            _internalHours = dr.GetDecimal("InternalHours");
            _otherHours = dr.GetDecimal("OtherHours");
            _totalHours = dr.GetDecimal("TotalHours");
            _productivityPct = dr.GetDecimal("ProductivityPct");
        }

        /// <summary>
        /// No child objects; called after FetchObject.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion
    }
}
