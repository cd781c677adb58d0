using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{

	/// <summary>
	/// PayrollTaxListItem (business object).<br/>
	/// This is a generated <see cref="PayrollTaxListItem"/> business object.
	/// </summary>
	/// <remarks>
	/// This class is an item of <see cref="PayrollTaxListItems"/> collection.
	/// </remarks>
	[Serializable]
    public class PayrollTaxListItem : BusinessBase<PayrollTaxListItem>
	{
        #region Private members
        #region Read/Write properties
        private int _id = 0;
        private string _description = string.Empty;
        private string _filingStatus = string.Empty;
        private decimal _exemptionAmount = 0.0M;
        private int _calculationLevel = 0;
        private bool _isIncomeTax = false;
        private bool _CompanySpecificRate = false;
        private int _companyID = 0;
        private bool _inactive = false;
        private string _lastModifiedby = string.Empty;
        /// <summary>
        /// Created with emptyIsMin false, so an empty date counts as the maximum; the fetch keeps
        /// that same setting.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(false);
        private string _taxCode = string.Empty;
        private int _groupCodeID = 0;
        private string _groupCode = string.Empty;
        private int _classCodeID = 0;
        private string _classCode = string.Empty;
        private string _descriptionFilingStatus = string.Empty;
        private string _stateLocal = string.Empty;
        #endregion
        #endregion
		#region Business Methods

      
		/// <summary>
		/// Gets the Id value
		/// </summary>
		[System.ComponentModel.DataObjectField(true, true)]
		public int Id
		{
            get { return _id; }
		}

		/// <summary>
		/// Gets the Description value
		/// </summary>
		public string Description
		{
            get {
               
                return _description; }
		}

		/// <summary>
		/// Gets the Filing Status value
		/// </summary>
		public string FilingStatus
		{
            get {

                return _filingStatus;
            }
        }

		/// <summary>
		/// Gets the Exemption Amount value
		/// </summary>
		public decimal ExemptionAmount
		{
            get { return _exemptionAmount; }
		}

		/// <summary>
		/// Gets the Calculation Level value
		/// </summary>
		public int CalculationLevel
		{
            get { return _calculationLevel; }
		}

		/// <summary>
		/// Determines if this is an income tax
		/// </summary>
		public bool IsIncomeTax
		{
            get { return _isIncomeTax; }
		}

    
		/// <summary>
		/// Company Specific Rate
		/// </summary>
		public bool CompanySpecificRate
		{
            get { return _CompanySpecificRate; }
		}

		/// <summary>
		/// Gets the Company ID value
		/// </summary>
		public int CompanyID
		{
            get { return _companyID; }
		}

		/// <summary>
		/// Gets the Inactive flag
		/// </summary>
		public bool Inactive
		{
            get { return _inactive; }
		}

		/// <summary>
		/// Gets the Last modifiedby value
		/// </summary>
		public string LastModifiedby
		{
            get { return _lastModifiedby; }
		}
		/// <summary>
		/// Gets the Last Modified Date value
		/// </summary>
		public DateTime LastModifiedDate
		{
            // For an empty date this returns the value SmartDate uses for empty, not a null.
            get { return _lastModifiedDate.Date; }
		}
		/// <summary>
		/// Gets the Last Modified Date value as text
		/// </summary>
		public string LastModifiedDateString
		{
            // An empty date gives empty text.
            get { return _lastModifiedDate.Text; }
		}

		/// <summary>
		/// Gets the Tax Code value
		/// </summary>
		public string TaxCode
		{
            get { return _taxCode; }
		}

		/// <summary>
		/// Gets the Group Code ID value
		/// </summary>
		public int GroupCodeID
		{
            get { return _groupCodeID; }
		}

		/// <summary>
		/// Gets the Group Code value
		/// </summary>
		public string GroupCode
		{
            get { return _groupCode; }
		}

		/// <summary>
		/// Gets the Class Code ID value
		/// </summary>
		public int ClassCodeID
		{
            get { return _classCodeID; }
		}

		/// <summary>
		/// Gets the Class Code value
		/// </summary>
		public string ClassCode
		{
            get { return _classCode; }
		}

		/// <summary>
		/// For combo box displays
		/// </summary>
		public string DescriptionFilingStatus
		{
            get { return _descriptionFilingStatus; }
            // The only writable property; setting it is not tracked as a change, since
            // PropertyHasChanged is never called.
            set { _descriptionFilingStatus = value;

            }
		}

        /// <summary>
        /// Read-only, loaded from the StateLocal column of the fetch.
        /// </summary>
        public string StateLocal
        {
            get
            {
                return _stateLocal; 
            }

        }
      

      

        /// <summary>
        /// Returns the Id as value of the PayrollTaxListItem
        /// </summary>
        /// <returns></returns>
        protected override object GetIdValue()
        {

            return _id;
        }




        #endregion

        #region Factory Methods

      
        /// <summary>
        /// Items are only made from a reader row; there is no way to create an empty one.
        /// </summary>
        internal static PayrollTaxListItem GetPayrollTaxListItem(SafeDataReader dr)
        {
            return new PayrollTaxListItem(dr);
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="PayrollTaxListItem"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private PayrollTaxListItem(SafeDataReader dr)
        {
            // The item is marked as a child, and MarkOld is called after loading.
            MarkAsChild();
            Fetch(dr);
            MarkOld();
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Loads a <see cref="PayrollTaxListItem"/> object from the database.
        /// </summary>

        private void Fetch(SafeDataReader dr)
        {

            // Value properties
            FetchObject(dr);

            // child objects
            FetchChildren(dr);
            

        }

        private void FetchObject(SafeDataReader dr)
        {

            // Value properties
            _id = dr.GetInt32("ID");
            // SafeDataReader turns database nulls into empty strings, zero or false, so every
            // field has a value after loading.
            _description = dr.GetString("Description");
            _filingStatus = dr.GetString("FilingStatus");
            _exemptionAmount = dr.GetDecimal("ExemptionAmount");
            _calculationLevel = dr.GetInt32("CalculationLevel");
            _isIncomeTax = dr.GetBoolean("IsIncomeTax");
            _CompanySpecificRate = dr.GetBoolean("CompanySpecificRate");
            _companyID = dr.GetInt32("CompanyID");
            _inactive = dr.GetBoolean("Inactive");
            _lastModifiedby = dr.GetString("LastModifiedby");
            // Passes the field's own empty setting so a null date loads as an empty SmartDate.
            _lastModifiedDate = dr.GetSmartDate("LastModifiedDate", _lastModifiedDate.EmptyIsMin);
            _taxCode = dr.GetString("TaxCode");
            _groupCodeID = dr.GetInt32("GroupCodeID");
            _groupCode = dr.GetString("GroupCode");
            _classCodeID = dr.GetInt32("ClassCodeID");
            _classCode = dr.GetString("ClassCode");
            _descriptionFilingStatus = dr.GetString("DescriptionFilingStatus");
            _stateLocal = dr.GetString("StateLocal");

		}

		
        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion
	}
}
