using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
   /// <summary>
   /// FixedAsset class. This is a generated <see cref="FixedAsset"/> business object.
   /// </summary>
   /// <remarks>
   /// This class contains two child objects:<br/>
   /// - <see cref="GenericNotebook"/> of type <see cref="GenericNotebook"/> (1:1 relation) as a property.<br/>
   /// - <see cref="DepreciationSchedule"/> of type <see cref="DepreciationSchedule"/> (1:1 relation) as a property.<br/>
   /// The items of the notebook are <see cref="GenericNote"/> objects.
   /// </remarks>
   [Serializable]
    public class FixedAsset : BusinessBase<FixedAsset>, INotebookContainer, IDepreciationContainer
   {
      #region Business Properties and Methods

      #region Properties

      #region LocationId

      /// <summary>
      /// Maintains metadata about <see cref="LocationId"/> property.
      /// </summary>
      private int _locationId = default(Int32);

	   /// <summary>
	   /// Gets and sets the FixedAsset LocationId value
	   /// </summary>
	   /// <value>The FixedAsset LocationId</value>
	   public int LocationId
	   {
		  get
		  {
			 return _locationId;
		  }
		  set
		  {
			 if (!_locationId.Equals(value))
			 {
				_locationId = value;
				// PropertyHasChanged marks the object dirty and reruns the rules for this
				// property. The equality check above avoids doing that when the value is
				// unchanged.
				PropertyHasChanged("LocationId");
			 }
		  }
	   }

      #endregion

      #region DatabaseId

      /// <summary>
      /// Internal variable for the Database ID
      /// </summary>
      private int _databaseId = default(Int32);

        /// <summary>
        /// Gets the FixedAsset Database_ID value
        /// </summary>
        /// <value>The FixedAsset DatabaseId</value>
        public int NotebookParentId
        {
            // This exposes the same Database ID for the notebook container interface. It is 0
            // until an insert.
            get { return _databaseId; }
        }

        /// <summary>
        /// Gets the FixedAsset Database_ID value
        /// </summary>
        /// <value>The FixedAsset DatabaseId</value>
        public int DepreciationParentId
        {
            // This exposes the same Database ID for the depreciation container interface.
            get { return _databaseId; }
        }

        /// <summary>
        /// Gets the FixedAsset Database_ID value
        /// </summary>
        /// <value>The FixedAsset DatabaseId</value>
        [DataObjectField(true, true)]
        public int DatabaseId
        {
            get { return _databaseId; }
        }

        #endregion

      #region ReferenceId

      /// <summary>
      /// Maintains metadata about <see cref="ReferenceId"/> property.
      /// </summary>
      private string _referenceId = string.Empty;

	   /// <summary>
	   /// Gets and sets the FixedAsset ReferenceId value
	   /// </summary>
	   /// <value>The FixedAsset ReferenceId</value>
	   public string ReferenceId
	   {
		  get
		  {
			 return _referenceId;
		  }
		  set
		  {
			  // Null becomes an empty string, so the field is never null. The Equals call below
			  // and the Length checks in the parameter methods rely on that.
			  if (value == null) value = string.Empty;

			 if (!_referenceId.Equals(value))
			 {
				_referenceId = value;
				PropertyHasChanged("ReferenceId");
			 }
		  }
	   }

      #endregion

      #region ShortName

      /// <summary>
      /// Maintains metadata about <see cref="ShortName"/> property.
      /// </summary>
      private string _shortName = string.Empty;

	   /// <summary>
	   /// Gets and sets the FixedAsset ShortName value
	   /// </summary>
	   /// <value>The FixedAsset ShortName</value>
	   public string ShortName
	   {
		  get
		  {
			 return _shortName;
		  }
		  set
		  {
			  if (value == null) value = string.Empty;

			 if (!_shortName.Equals(value))
			 {
				_shortName = value;
				PropertyHasChanged("ShortName");
			 }
		  }
	   }

      #endregion

      #region LongDescription

      /// <summary>
      /// Maintains metadata about <see cref="LongDescription"/> property.
      /// </summary>
      private string _longDescription = string.Empty;

	   /// <summary>
	   /// Gets and sets the FixedAsset LongDescription value
	   /// </summary>
	   /// <value>The FixedAsset LongDescription</value>
	   public string LongDescription
	   {
		  get
		  {
			 return _longDescription;
		  }
		  set
		  {
			  if (value == null) value = string.Empty;

			 if (!_longDescription.Equals(value))
			 {
				_longDescription = value;
				PropertyHasChanged("LongDescription");
			 }
		  }
	   }

      #endregion

      #region ManufacturersIdNumber

      /// <summary>
      /// Maintains metadata about <see cref="ManufacturersIdNumber"/> property.
      /// </summary>
      private string _manufacturersIdNumber = string.Empty;

	   /// <summary>
	   /// Gets and sets the FixedAsset ManufacturersIdNumber value
	   /// </summary>
	   /// <value>The FixedAsset ManufacturersIdNumber</value>
	   public string ManufacturersIdNumber
	   {
		  get
		  {
			 return _manufacturersIdNumber;
		  }
		  set
		  {
			  if (value == null) value = string.Empty;

			 if (!_manufacturersIdNumber.Equals(value))
			 {
				_manufacturersIdNumber = value;
				PropertyHasChanged("ManufacturersIdNumber");
			 }
		  }
	   }

      #endregion

      #region BuildDate

      /// <summary>
      /// Maintains metadata about <see cref="BuildDate"/> property.
      /// </summary>
      private SmartDate _buildDate = new SmartDate(false);

	   /// <summary>
	   /// Gets the FixedAsset BuildDate value
	   /// </summary>
	   /// <value>The FixedAsset BuildDate</value>
	   public DateTime BuildDate
	   {
		  get
		  {
			 return _buildDate.Date;
		  }
	   }

	   /// <summary>
	   /// Gets and sets the FixedAsset BuildDate value
	   /// </summary>
	   /// <value>The FixedAsset BuildDateString</value>
	   public string BuildDateString
	   {
		  get
		  {
			 return _buildDate.Text;
		  }
		  set
		  {
			  if (value == null) value = string.Empty;

			 if (!_buildDate.Equals(value))
			 {
				// Setting Text parses the string into the date. An empty string gives an empty
				// date, which the database receives as null through DBValue.
				_buildDate.Text = value;
				PropertyHasChanged("BuildDateString");
			 }
		  }
	   }

      #endregion

      #region PurchaseDate

      /// <summary>
      /// Maintains metadata about <see cref="PurchaseDate"/> property.
      /// </summary>
      private SmartDate _purchaseDate = new SmartDate(false);

	   /// <summary>
	   /// Gets the FixedAsset PurchaseDate value
	   /// </summary>
	   /// <value>The FixedAsset PurchaseDate</value>
	   public DateTime PurchaseDate
	   {
		  get
		  {
			 return _purchaseDate.Date;
		  }
	   }

	   /// <summary>
	   /// Gets and sets the FixedAsset PurchaseDate value
	   /// </summary>
	   /// <value>The FixedAsset PurchaseDateString</value>
	   public string PurchaseDateString
	   {
		  get
		  {
			 return _purchaseDate.Text;
		  }
		  set
		  {
			  if (value == null) value = string.Empty;

			 if (!_purchaseDate.Equals(value))
			 {
				_purchaseDate.Text = value;
				PropertyHasChanged("PurchaseDateString");
			 }
		  }
	   }

      #endregion

      #region PlacedInServiceDate

      /// <summary>
      /// Maintains metadata about <see cref="PlacedInServiceDate"/> property.
      /// </summary>
      private SmartDate _placedInServiceDate = new SmartDate(DateTime.Today);

	   /// <summary>
	   /// Gets the FixedAsset PlacedInServiceDate value
	   /// </summary>
	   /// <value>The FixedAsset PlacedInServiceDate</value>
	   public DateTime PlacedInServiceDate
	   {
		  get
		  {
			 return _placedInServiceDate.Date;
		  }
	   }

	   /// <summary>
	   /// Gets and sets the FixedAsset PlacedInServiceDate value
	   /// </summary>
	   /// <value>The FixedAsset PlacedInServiceDateString</value>
	   public string PlacedInServiceDateString
	   {
		  get
		  {
			 return _placedInServiceDate.Text;
		  }
		  set
		  {
			  if (value == null) value = string.Empty;

			 if (!_placedInServiceDate.Equals(value))
			 {
				_placedInServiceDate.Text = value;
				PropertyHasChanged("PlacedInServiceDateString");
			 }
		  }
	   }

      #endregion

      #region WarrantyExpirationDate

      /// <summary>
      /// Maintains metadata about <see cref="WarrantyExpirationDate"/> property.
      /// </summary>
      private SmartDate _warrantyExpirationDate = new SmartDate(false);

	   /// <summary>
	   /// Gets the FixedAsset WarrantyExpirationDate value
	   /// </summary>
	   /// <value>The FixedAsset WarrantyExpirationDate</value>
	   public DateTime WarrantyExpirationDate
	   {
		  get
		  {
			 return _warrantyExpirationDate.Date;
		  }
	   }

	   /// <summary>
	   /// Gets and sets the FixedAsset WarrantyExpirationDate value
	   /// </summary>
	   /// <value>The FixedAsset WarrantyExpirationDateString</value>
	   public string WarrantyExpirationDateString
	   {
		  get
		  {
			 return _warrantyExpirationDate.Text;
		  }
		  set
		  {
			  if (value == null) value = string.Empty;

			 if (!_warrantyExpirationDate.Equals(value))
			 {
				_warrantyExpirationDate.Text = value;
				PropertyHasChanged("WarrantyExpirationDateString");
			 }
		  }
	   }

      #endregion

      #region RetirementDate

      /// <summary>
      /// Maintains metadata about <see cref="RetirementDate"/> property.
      /// </summary>
      private SmartDate _retirementDate = new SmartDate(false);

	   /// <summary>
	   /// Gets the FixedAsset RetirementDate value
	   /// </summary>
	   /// <value>The FixedAsset RetirementDate</value>
	   public DateTime RetirementDate
	   {
		  get
		  {
			 return _retirementDate.Date;
		  }
	   }

	   /// <summary>
	   /// Gets and sets the FixedAsset RetirementDate value
	   /// </summary>
	   /// <value>The FixedAsset RetirementDateString</value>
	   public string RetirementDateString
	   {
		  get
		  {
			 return _retirementDate.Text;
		  }
		  set
		  {
			  if (value == null) value = string.Empty;

			 if (!_retirementDate.Equals(value))
			 {
				_retirementDate.Text = value;
				PropertyHasChanged("RetirementDateString");
			 }
		  }
	   }

      #endregion

      #region DepreciationMethodID

      /// <summary>
      /// Maintains metadata about <see cref="DepreciationMethodID"/> property.
      /// </summary>
      private int _depreciationMethodID = 2;

	   /// <summary>
	   /// Gets and sets the FixedAsset DepreciationMethodID value
	   /// </summary>
	   /// <value>The FixedAsset DepreciationMethodID</value>
	   public int DepreciationMethodID
	   {
		  get
		  {
			 return _depreciationMethodID;
		  }
		  set
		  {
			 if (!_depreciationMethodID.Equals(value))
			 {
				_depreciationMethodID = value;
				ValidationRules.CheckRules("AccumDeprAccountID");
				ValidationRules.CheckRules("DeprExpAccountID");
				PropertyHasChanged("DepreciationMethodID");
			 }
		  }
	   }

      #endregion

      #region DepreciationMethod

      /// <summary>
      /// Maintains metadata about <see cref="DepreciationMethod"/> property.
      /// </summary>
      private string _depreciationMethod = string.Empty;

	   /// <summary>
	   /// Gets and sets the FixedAsset DepreciationMethod value
	   /// </summary>
	   /// <value>The FixedAsset DepreciationMethod</value>
	   public string DepreciationMethod
	   {
		  get
		  {
			 return _depreciationMethod;
		  }
		  set
		  {
			  if (value == null) value = string.Empty;

			 if (!_depreciationMethod.Equals(value))
			 {
				_depreciationMethod = value;
				PropertyHasChanged("DepreciationMethod");
			 }
		  }
	   }

      #endregion

      #region UsefullifeMonths

      /// <summary>
      /// Maintains metadata about <see cref="UsefullifeMonths"/> property.
      /// </summary>
      private int _usefullifeMonths = default(Int32);

	   /// <summary>
	   /// Gets and sets the FixedAsset UsefullifeMonths value
	   /// </summary>
	   /// <value>The FixedAsset UsefullifeMonths</value>
	   public int UsefullifeMonths
	   {
		  get
		  {
			 return _usefullifeMonths;
		  }
		  set
		  {
			 if (!_usefullifeMonths.Equals(value))
			 {
				_usefullifeMonths = value;
				PropertyHasChanged("UsefullifeMonths");
			 }
		  }
	   }

      #endregion

      #region DepreciationConventionID

      /// <summary>
      /// Maintains metadata about <see cref="DepreciationConventionID"/> property.
      /// </summary>
      private int _depreciationConventionID = default(Int32);

	   /// <summary>
	   /// Gets and sets the FixedAsset DepreciationConventionID value
	   /// </summary>
	   /// <value>The FixedAsset DepreciationConventionID</value>
	   public int DepreciationConventionID
	   {
		  get
		  {
			 return _depreciationConventionID;
		  }
		  set
		  {
			 if (!_depreciationConventionID.Equals(value))
			 {
				_depreciationConventionID = value;
				PropertyHasChanged("DepreciationConventionID");
			 }
		  }
	   }

      #endregion

      #region DepreciationConvention

      /// <summary>
      /// Maintains metadata about <see cref="DepreciationConvention"/> property.
      /// </summary>
      private string _depreciationConvention = string.Empty;

	   /// <summary>
	   /// Gets and sets the FixedAsset DepreciationConvention value
	   /// </summary>
	   /// <value>The FixedAsset DepreciationConvention</value>
	   public string DepreciationConvention
	   {
		  get
		  {
			 return _depreciationConvention;
		  }
		  set
		  {
			  if (value == null) value = string.Empty;

			 if (!_depreciationConvention.Equals(value))
			 {
				_depreciationConvention = value;
				PropertyHasChanged("DepreciationConvention");
			 }
		  }
	   }

      #endregion

      #region OriginalCost

      /// <summary>
      /// Maintains metadata about <see cref="OriginalCost"/> property.
      /// </summary>
      private decimal _originalCost = default(Decimal);

	   /// <summary>
	   /// Gets and sets the FixedAsset OriginalCost value
	   /// </summary>
	   /// <value>The FixedAsset OriginalCost</value>
	   public decimal OriginalCost
	   {
		  get
		  {
			 return _originalCost;
		  }
		  set
		  {
			 if (!_originalCost.Equals(value))
			 {
				_originalCost = value;
				PropertyHasChanged("OriginalCost");
			 }
		  }
	   }

      #endregion

      #region PriorAccumDepr

      /// <summary>
      /// Maintains metadata about <see cref="PriorAccumDepr"/> property.
      /// </summary>
      private decimal _priorAccumDepr = default(Decimal);

	   /// <summary>
	   /// Gets and sets the FixedAsset PriorAccumDepr value
	   /// </summary>
	   /// <value>The FixedAsset PriorAccumDepr</value>
	   public decimal PriorAccumDepr
	   {
		  get
		  {
			 return _priorAccumDepr;
		  }
		  set
		  {
			 if (!_priorAccumDepr.Equals(value))
			 {
				_priorAccumDepr = value;
				PropertyHasChanged("PriorAccumDepr");
			 }
		  }
	   }

      #endregion

      #region AccumDepr

      /// <summary>
      /// Maintains metadata about <see cref="AccumDepr"/> property.
      /// </summary>
      private decimal _accumDepr = default(Decimal);

	   /// <summary>
	   /// Gets and sets the FixedAsset AccumDepr value
	   /// </summary>
	   /// <value>The FixedAsset AccumDepr</value>
	   public decimal AccumDepr
	   {
		  get
		  {
			 return _accumDepr;
		  }
		  set
		  {
			 if (!_accumDepr.Equals(value))
			 {
				_accumDepr = value;
				PropertyHasChanged("AccumDepr");
			 }
		  }
	   }

      #endregion

      #region NetBookValue

      /// <summary>
      /// Maintains metadata about <see cref="NetBookValue"/> property.
      /// </summary>
      private decimal _netBookValue = default(Decimal);

	   /// <summary>
	   /// Gets and sets the FixedAsset NetBookValue value
	   /// </summary>
	   /// <value>The FixedAsset NetBookValue</value>
	   public decimal NetBookValue
	   {
		  get
		  {
			 return _netBookValue;
		  }
		  set
		  {
			 if (!_netBookValue.Equals(value))
			 {
				_netBookValue = value;
				PropertyHasChanged("NetBookValue");
			 }
		  }
	   }

      #endregion

      #region SalvageValue

      /// <summary>
      /// Maintains metadata about <see cref="SalvageValue"/> property.
      /// </summary>
      private decimal _salvageValue = default(Decimal);

	   /// <summary>
	   /// Gets and sets the FixedAsset SalvageValue value
	   /// </summary>
	   /// <value>The FixedAsset SalvageValue</value>
	   public decimal SalvageValue
	   {
		  get
		  {
			 return _salvageValue;
		  }
		  set
		  {
			 if (!_salvageValue.Equals(value))
			 {
				_salvageValue = value;
				PropertyHasChanged("SalvageValue");
			 }
		  }
	   }

      #endregion

      #region CategoryID

      /// <summary>
      /// Maintains metadata about <see cref="CategoryID"/> property.
      /// </summary>
      private int _categoryID = default(Int32);

	   /// <summary>
	   /// Gets and sets the FixedAsset CategoryID value
	   /// </summary>
	   /// <value>The FixedAsset CategoryID</value>
	   public int CategoryID
	   {
		  get
		  {
			 return _categoryID;
		  }
		  set
		  {
			 if (!_categoryID.Equals(value))
			 {
				_categoryID = value;
				PropertyHasChanged("CategoryID");
			 }
		  }
	   }

      #endregion

      #region CategoryName

      /// <summary>
      /// Maintains metadata about <see cref="CategoryName"/> property.
      /// </summary>
      private string _categoryName = string.Empty;

	   /// <summary>
	   /// Gets and sets the FixedAsset CategoryName value
	   /// </summary>
	   /// <value>The FixedAsset CategoryName</value>
	   public string CategoryName
	   {
		  get
		  {
			 return _categoryName;
		  }
		  set
		  {
			  if (value == null) value = string.Empty;

			 if (!_categoryName.Equals(value))
			 {
				_categoryName = value;
				PropertyHasChanged("CategoryName");
			 }
		  }
	   }

      #endregion

      #region GroupID

      /// <summary>
      /// Maintains metadata about <see cref="GroupID"/> property.
      /// </summary>
      private int _groupID = default(Int32);

	   /// <summary>
	   /// Gets and sets the FixedAsset GroupID value
	   /// </summary>
	   /// <value>The FixedAsset GroupID</value>
	   public int GroupID
	   {
		  get
		  {
			 return _groupID;
		  }
		  set
		  {
			 if (!_groupID.Equals(value))
			 {
				_groupID = value;
				PropertyHasChanged("GroupID");
			 }
		  }
	   }

      #endregion

      #region GroupName

      /// <summary>
      /// Maintains metadata about <see cref="GroupName"/> property.
      /// </summary>
      private string _groupName = string.Empty;

	   /// <summary>
	   /// Gets and sets the FixedAsset GroupName value
	   /// </summary>
	   /// <value>The FixedAsset GroupName</value>
	   public string GroupName
	   {
		  get
		  {
			 return _groupName;
		  }
		  set
		  {
			  if (value == null) value = string.Empty;

			 if (!_groupName.Equals(value))
			 {
				_groupName = value;
				PropertyHasChanged("GroupName");
			 }
		  }
	   }

      #endregion

      #region TypeID

      /// <summary>
      /// Maintains metadata about <see cref="TypeID"/> property.
      /// </summary>
      private int _typeID = default(Int32);

	   /// <summary>
	   /// Gets and sets the FixedAsset TypeID value
	   /// </summary>
	   /// <value>The FixedAsset TypeID</value>
	   public int TypeID
	   {
		  get
		  {
			 return _typeID;
		  }
		  set
		  {
			 if (!_typeID.Equals(value))
			 {
				_typeID = value;
				PropertyHasChanged("TypeID");
			 }
		  }
	   }

      #endregion

      #region TypeName

      /// <summary>
      /// Maintains metadata about <see cref="TypeName"/> property.
      /// </summary>
      private string _typeName = string.Empty;

	   /// <summary>
	   /// Gets and sets the FixedAsset TypeName value
	   /// </summary>
	   /// <value>The FixedAsset TypeName</value>
	   public string TypeName
	   {
		  get
		  {
			 return _typeName;
		  }
		  set
		  {
			  if (value == null) value = string.Empty;

			 if (!_typeName.Equals(value))
			 {
				_typeName = value;
				PropertyHasChanged("TypeName");
			 }
		  }
	   }

      #endregion

      #region Notes

      /// <summary>
      /// Maintains metadata about <see cref="Notes"/> property.
      /// </summary>
      private string _notes = string.Empty;

	   /// <summary>
	   /// Gets and sets the FixedAsset Notes value
	   /// </summary>
	   /// <value>The FixedAsset Notes</value>
	   public string Notes
	   {
		  get
		  {
			 return _notes;
		  }
		  set
		  {
			  if (value == null) value = string.Empty;

			 if (!_notes.Equals(value))
			 {
				_notes = value;
				PropertyHasChanged("Notes");
			 }
		  }
	   }

      #endregion

      #region BusinessUserPercent

      /// <summary>
      /// Maintains metadata about <see cref="BusinessUserPercent"/> property.
      /// </summary>
      private decimal _businessUserPercent = default(Decimal);

	   /// <summary>
	   /// Gets and sets the FixedAsset BusinessUserPercent value
	   /// </summary>
	   /// <value>The FixedAsset BusinessUserPercent</value>
	   public decimal BusinessUserPercent
	   {
		  get
		  {
			 return _businessUserPercent;
		  }
		  set
		  {
			 if (!_businessUserPercent.Equals(value))
			 {
				_businessUserPercent = value;
				PropertyHasChanged("BusinessUserPercent");
			 }
		  }
	   }

      #endregion

      #region PhysicalLocationID

      /// <summary>
      /// Maintains metadata about <see cref="PhysicalLocationID"/> property.
      /// </summary>
      private int _physicalLocationID = default(Int32);

	   /// <summary>
	   /// Gets and sets the FixedAsset PhysicalLocationID value
	   /// </summary>
	   /// <value>The FixedAsset PhysicalLocationID</value>
	   public int PhysicalLocationID
	   {
		  get
		  {
			 return _physicalLocationID;
		  }
		  set
		  {
			 if (!_physicalLocationID.Equals(value))
			 {
				_physicalLocationID = value;
				PropertyHasChanged("PhysicalLocationID");
			 }
		  }
	   }

      #endregion

      #region PhysicalLocation

      /// <summary>
      /// Maintains metadata about <see cref="PhysicalLocation"/> property.
      /// </summary>
      private string _physicalLocation = string.Empty;

	   /// <summary>
	   /// Gets and sets the FixedAsset PhysicalLocation value
	   /// </summary>
	   /// <value>The FixedAsset PhysicalLocation</value>
	   public string PhysicalLocation
	   {
		  get
		  {
			 return _physicalLocation;
		  }
		  set
		  {
			  if (value == null) value = string.Empty;

			 if (!_physicalLocation.Equals(value))
			 {
				_physicalLocation = value;
				PropertyHasChanged("PhysicalLocation");
			 }
		  }
	   }

      #endregion

      #region AccountingCode

      /// <summary>
      /// Maintains metadata about <see cref="AccountingCode"/> property.
      /// </summary>
      private int _accountingCode = default(Int32);

	   /// <summary>
	   /// Gets and sets the FixedAsset AccountingCode value
	   /// </summary>
	   /// <value>The FixedAsset AccountingCode</value>
	   public int AccountingCode
	   {
		  get
		  {
			 return _accountingCode;
		  }
		  set
		  {
			 if (!_accountingCode.Equals(value))
			 {
				_accountingCode = value;
				PropertyHasChanged("AccountingCode");
			 }
		  }
	   }

      #endregion

      #region LastModifiedBy

      /// <summary>
      /// Maintains metadata about <see cref="LastModifiedBy"/> property.
      /// </summary>
      private string _lastModifiedBy = ApplicationContext.User.Identity.Name;

	   /// <summary>
	   /// Gets and sets the FixedAsset LastModifiedBy value
	   /// </summary>
	   /// <value>The FixedAsset LastModifiedBy</value>
	   public string LastModifiedBy
	   {
		  get
		  {
			 return _lastModifiedBy;
		  }
		  set
		  {
			  if (value == null) value = string.Empty;

			 if (!_lastModifiedBy.Equals(value))
			 {
				_lastModifiedBy = value;
				PropertyHasChanged("LastModifiedBy");
			 }
		  }
	   }

      #endregion

      #region LastModifiedDate

      /// <summary>
      /// Maintains metadata about <see cref="LastModifiedDate"/> property.
      /// </summary>
      private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);

	   /// <summary>
	   /// Gets the FixedAsset LastModifiedDate value
	   /// </summary>
	   /// <value>The FixedAsset LastModifiedDate</value>
	   public DateTime LastModifiedDate
	   {
		  get
		  {
			 return _lastModifiedDate.Date;
		  }
	   }

	   /// <summary>
	   /// Gets and sets the FixedAsset LastModifiedDate value
	   /// </summary>
	   /// <value>The FixedAsset LastModifiedDateString</value>
	   public string LastModifiedDateString
	   {
		  get
		  {
			 return _lastModifiedDate.Text;
		  }
		  set
		  {
			  if (value == null) value = string.Empty;

			 if (!_lastModifiedDate.Equals(value))
			 {
				_lastModifiedDate.Text = value;
				PropertyHasChanged("LastModifiedDateString");
			 }
		  }
	   }

      #endregion

      #region Inactive

      /// <summary>
      /// Maintains metadata about <see cref="Inactive"/> property.
      /// </summary>
      private Boolean _inactive = default(Boolean);

	   /// <summary>
	   /// Gets and sets the FixedAsset Inactive value
	   /// </summary>
	   /// <value>The FixedAsset Inactive</value>
	   public Boolean Inactive
	   {
		  get
		  {
			 return _inactive;
		  }
		  set
		  {
			 if (!_inactive.Equals(value))
			 {
				_inactive = value;
				PropertyHasChanged("Inactive");
			 }
		  }
	   }

      #endregion

      #region AccumDeprAccountID

      /// <summary>
      /// Maintains metadata about <see cref="AccumDeprAccountID"/> property.
      /// </summary>
      private int _accumDeprAccountID = default(Int32);

	   /// <summary>
	   /// Gets and sets the FixedAsset AccumDeprAccountID value
	   /// </summary>
	   /// <value>The FixedAsset AccumDeprAccountID</value>
	   public int AccumDeprAccountID
	   {
		  get
		  {
			 return _accumDeprAccountID;
		  }
		  set
		  {
			 if (!_accumDeprAccountID.Equals(value))
			 {
				_accumDeprAccountID = value;
				PropertyHasChanged("AccumDeprAccountID");
			 }
		  }
	   }

      #endregion

      #region DeprExpAccountID

      /// <summary>
      /// Maintains metadata about <see cref="DeprExpAccountID"/> property.
      /// </summary>
      private int _deprExpAccountID = default(Int32);

	   /// <summary>
	   /// Gets and sets the FixedAsset DeprExpAccountID value
	   /// </summary>
	   /// <value>The FixedAsset DeprExpAccountID</value>
	   public int DeprExpAccountID
	   {
		  get
		  {
			 return _deprExpAccountID;
		  }
		  set
		  {
			 if (!_deprExpAccountID.Equals(value))
			 {
				_deprExpAccountID = value;
				PropertyHasChanged("DeprExpAccountID");
			 }
		  }
	   }

      #endregion

      #region WGMasterLink

      /// <summary>
      /// Maintains metadata about <see cref="WGMasterLink"/> property.
      /// </summary>
      private string _wgMasterLink = string.Empty;

	   /// <summary>
	   /// Gets and sets the FixedAsset WGMasterLink value
	   /// </summary>
	   /// <value>The FixedAsset WGMasterLink</value>
	   public string WGMasterLink
	   {
		  get
		  {
			 return _wgMasterLink;
		  }
		  set
		  {
			 // This setter does not call PropertyHasChanged. Setting the value neither marks the
			 // object dirty nor runs rules. The value is only filled by FetchObject.
			 _wgMasterLink = value;
		  }
	   }

      #endregion

      #region WGMasterLinkId

      /// <summary>
      /// Maintains metadata about <see cref="WGMasterLinkId"/> property.
      /// </summary>
      private int _wgMasterLinkId = default(Int32);

	   /// <summary>
	   /// Gets and sets the FixedAsset WGMasterLinkId value
	   /// </summary>
	   /// <value>The FixedAsset WGMasterLinkId</value>
	   public int WGMasterLinkId
	   {
		  get
		  {
			 return _wgMasterLinkId;
		  }
		  set
		  {
			 if (!_wgMasterLinkId.Equals(value))
			 {
				_wgMasterLinkId = value;
				PropertyHasChanged("WGMasterLinkId");
			 }
		  }
	   }

      #endregion

      #region UserDefined1

      /// <summary>
      /// Maintains metadata about <see cref="UserDefined1"/> property.
      /// </summary>
      private string _userDefined1 = string.Empty;

	   /// <summary>
	   /// Gets and sets the FixedAsset UserDefined1 value
	   /// </summary>
	   /// <value>The FixedAsset UserDefined1</value>
	   public string UserDefined1
	   {
		  get
		  {
			 return _userDefined1;
		  }
		  set
		  {
			  if (value == null) value = string.Empty;

			 if (!_userDefined1.Equals(value))
			 {
				_userDefined1 = value;
				PropertyHasChanged("UserDefined1");
			 }
		  }
	   }

      #endregion

      #region UserDefined2

      /// <summary>
      /// Maintains metadata about <see cref="UserDefined2"/> property.
      /// </summary>
      private string _userDefined2 = string.Empty;

	   /// <summary>
	   /// Gets and sets the FixedAsset UserDefined2 value
	   /// </summary>
	   /// <value>The FixedAsset UserDefined2</value>
	   public string UserDefined2
	   {
		  get
		  {
			 return _userDefined2;
		  }
		  set
		  {
			  if (value == null) value = string.Empty;

			 if (!_userDefined2.Equals(value))
			 {
				_userDefined2 = value;
				PropertyHasChanged("UserDefined2");
			 }
		  }
	   }

      #endregion

      #region UserDefined3

      /// <summary>
      /// Maintains metadata about <see cref="UserDefined3"/> property.
      /// </summary>
      private string _userDefined3 = string.Empty;

	   /// <summary>
	   /// Gets and sets the FixedAsset UserDefined3 value
	   /// </summary>
	   /// <value>The FixedAsset UserDefined3</value>
	   public string UserDefined3
	   {
		  get
		  {
			 return _userDefined3;
		  }
		  set
		  {
			  if (value == null) value = string.Empty;

			 if (!_userDefined3.Equals(value))
			 {
				_userDefined3 = value;
				PropertyHasChanged("UserDefined3");
			 }
		  }
	   }

      #endregion

      #region UserDefined4

      /// <summary>
      /// Maintains metadata about <see cref="UserDefined4"/> property.
      /// </summary>
      private string _userDefined4 = string.Empty;

	   /// <summary>
	   /// Gets and sets the FixedAsset UserDefined4 value
	   /// </summary>
	   /// <value>The FixedAsset UserDefined4</value>
	   public string UserDefined4
	   {
		  get
		  {
			 return _userDefined4;
		  }
		  set
		  {
			  if (value == null) value = string.Empty;

			 if (!_userDefined4.Equals(value))
			 {
				_userDefined4 = value;
				PropertyHasChanged("UserDefined4");
			 }
		  }
	   }

      #endregion

      #region UserDefined5

      /// <summary>
      /// Maintains metadata about <see cref="UserDefined5"/> property.
      /// </summary>
      private string _userDefined5 = string.Empty;

	   /// <summary>
	   /// Gets and sets the FixedAsset UserDefined5 value
	   /// </summary>
	   /// <value>The FixedAsset UserDefined5</value>
	   public string UserDefined5
	   {
		  get
		  {
			 return _userDefined5;
		  }
		  set
		  {
			  if (value == null) value = string.Empty;

			 if (!_userDefined5.Equals(value))
			 {
				_userDefined5 = value;
				PropertyHasChanged("UserDefined5");
			 }
		  }
	   }

      #endregion

      #region UserDefined6

      /// <summary>
      /// Maintains metadata about <see cref="UserDefined6"/> property.
      /// </summary>
      private string _userDefined6 = string.Empty;

	   /// <summary>
	   /// Gets and sets the FixedAsset UserDefined6 value
	   /// </summary>
	   /// <value>The FixedAsset UserDefined6</value>
	   public string UserDefined6
	   {
		  get
		  {
			 return _userDefined6;
		  }
		  set
		  {
			  if (value == null) value = string.Empty;

			 if (!_userDefined6.Equals(value))
			 {
				_userDefined6 = value;
				PropertyHasChanged("UserDefined6");
			 }
		  }
	   }

      #endregion

      #region UserDefined7

      /// <summary>
      /// Maintains metadata about <see cref="UserDefined7"/> property.
      /// </summary>
      private string _userDefined7 = string.Empty;

	   /// <summary>
	   /// Gets and sets the FixedAsset UserDefined7 value
	   /// </summary>
	   /// <value>The FixedAsset UserDefined7</value>
	   public string UserDefined7
	   {
		  get
		  {
			 return _userDefined7;
		  }
		  set
		  {
			  if (value == null) value = string.Empty;

			 if (!_userDefined7.Equals(value))
			 {
				_userDefined7 = value;
				PropertyHasChanged("UserDefined7");
			 }
		  }
	   }

      #endregion

      #region UserDefined8

      /// <summary>
      /// Maintains metadata about <see cref="UserDefined8"/> property.
      /// </summary>
      private string _userDefined8 = string.Empty;

	   /// <summary>
	   /// Gets and sets the FixedAsset UserDefined8 value
	   /// </summary>
	   /// <value>The FixedAsset UserDefined8</value>
	   public string UserDefined8
	   {
		  get
		  {
			 return _userDefined8;
		  }
		  set
		  {
			  if (value == null) value = string.Empty;

			 if (!_userDefined8.Equals(value))
			 {
				_userDefined8 = value;
				PropertyHasChanged("UserDefined8");
			 }
		  }
	   }

      #endregion

      #region UserDefined9

      /// <summary>
      /// Maintains metadata about <see cref="UserDefined9"/> property.
      /// </summary>
      private string _userDefined9 = string.Empty;

	   /// <summary>
	   /// Gets and sets the FixedAsset UserDefined9 value
	   /// </summary>
	   /// <value>The FixedAsset UserDefined9</value>
	   public string UserDefined9
	   {
		  get
		  {
			 return _userDefined9;
		  }
		  set
		  {
			  if (value == null) value = string.Empty;

			 if (!_userDefined9.Equals(value))
			 {
				_userDefined9 = value;
				PropertyHasChanged("UserDefined9");
			 }
		  }
	   }

      #endregion

      #region UserDefined10

      /// <summary>
      /// Maintains metadata about <see cref="UserDefined10"/> property.
      /// </summary>
      private string _userDefined10 = string.Empty;

	   /// <summary>
	   /// Gets and sets the FixedAsset UserDefined10 value
	   /// </summary>
	   /// <value>The FixedAsset UserDefined10</value>
	   public string UserDefined10
	   {
		  get
		  {
			 return _userDefined10;
		  }
		  set
		  {
			  if (value == null) value = string.Empty;

			 if (!_userDefined10.Equals(value))
			 {
				_userDefined10 = value;
				PropertyHasChanged("UserDefined10");
			 }
		  }
	   }

      #endregion

      #region UserDefined11

      /// <summary>
      /// Maintains metadata about <see cref="UserDefined11"/> property.
      /// </summary>
      private SmartDate _userDefined11 = new SmartDate(false);

	   /// <summary>
	   /// Gets the FixedAsset UserDefined11 value
	   /// </summary>
	   /// <value>The FixedAsset UserDefined11</value>
	   public DateTime UserDefined11
	   {
		  get
		  {
			 return _userDefined11.Date;
		  }
	   }

	   /// <summary>
	   /// Gets and sets the FixedAsset UserDefined11 value
	   /// </summary>
	   /// <value>The FixedAsset UserDefined11String</value>
	   public string UserDefined11String
	   {
		  get
		  {
			 return _userDefined11.Text;
		  }
		  set
		  {
			  if (value == null) value = string.Empty;

			 if (!_userDefined11.Equals(value))
			 {
				_userDefined11.Text = value;
				PropertyHasChanged("UserDefined11String");
			 }
		  }
	   }

      #endregion

      #region UserDefined12

      /// <summary>
      /// Maintains metadata about <see cref="UserDefined12"/> property.
      /// </summary>
      private SmartDate _userDefined12 = new SmartDate(false);

	   /// <summary>
	   /// Gets the FixedAsset UserDefined12 value
	   /// </summary>
	   /// <value>The FixedAsset UserDefined12</value>
	   public DateTime UserDefined12
	   {
		  get
		  {
			 return _userDefined12.Date;
		  }
	   }

	   /// <summary>
	   /// Gets and sets the FixedAsset UserDefined12 value
	   /// </summary>
	   /// <value>The FixedAsset UserDefined12String</value>
	   public string UserDefined12String
	   {
		  get
		  {
			 return _userDefined12.Text;
		  }
		  set
		  {
			  if (value == null) value = string.Empty;

			 if (!_userDefined12.Equals(value))
			 {
				_userDefined12.Text = value;
				PropertyHasChanged("UserDefined12String");
			 }
		  }
	   }

      #endregion

      #region UserDefined13

      /// <summary>
      /// Maintains metadata about <see cref="UserDefined13"/> property.
      /// </summary>
      private decimal _userDefined13 = default(Decimal);

	   /// <summary>
	   /// Gets and sets the FixedAsset UserDefined13 value
	   /// </summary>
	   /// <value>The FixedAsset UserDefined13</value>
	   public decimal UserDefined13
	   {
		  get
		  {
			 return _userDefined13;
		  }
		  set
		  {
			 if (!_userDefined13.Equals(value))
			 {
				_userDefined13 = value;
				PropertyHasChanged("UserDefined13");
			 }
		  }
	   }

      #endregion

      #region UserDefined14

      /// <summary>
      /// Maintains metadata about <see cref="UserDefined14"/> property.
      /// </summary>
      private decimal _userDefined14 = default(Decimal);

	   /// <summary>
	   /// Gets and sets the FixedAsset UserDefined14 value
	   /// </summary>
	   /// <value>The FixedAsset UserDefined14</value>
	   public decimal UserDefined14
	   {
		  get
		  {
			 return _userDefined14;
		  }
		  set
		  {
			 if (!_userDefined14.Equals(value))
			 {
				_userDefined14 = value;
				PropertyHasChanged("UserDefined14");
			 }
		  }
	   }

      #endregion

      #region UserDefined15

      /// <summary>
      /// Maintains metadata about <see cref="UserDefined15"/> property.
      /// </summary>
      private decimal _userDefined15 = default(Decimal);

	   /// <summary>
	   /// Gets and sets the FixedAsset UserDefined15 value
	   /// </summary>
	   /// <value>The FixedAsset UserDefined15</value>
	   public decimal UserDefined15
	   {
		  get
		  {
			 return _userDefined15;
		  }
		  set
		  {
			 if (!_userDefined15.Equals(value))
			 {
				_userDefined15 = value;
				PropertyHasChanged("UserDefined15");
			 }
		  }
	   }

      #endregion

      #region Notebook

      /// <summary>
      /// Maintains metadata about child <see cref="Notebook"/> property.
      /// </summary>
      private GenericNotebook _Notebook = GenericNotebook.NewGenericNotebook();

      /// <summary>
      /// Gets the Notebook ("1 to 1" child association).
      /// </summary>
      /// <value>The Notebook.</value>
      public GenericNotebook Notebook
      {
        get
        {
          // Passing true makes CSLA throw if the current user may not read this property.
          CanReadProperty("Notebook", true);
          return _Notebook;
        }
      }

      #endregion

      #region DepreciationSchedule

      /// <summary>
      /// Maintains metadata about child <see cref="DepreciationSchedule"/> property.
      /// </summary>
      private DepreciationSchedule _DepreciationSchedule = DepreciationSchedule.NewDepreciationSchedule();

      /// <summary>
      /// Gets the DepreciationSchedule ("1 to 1" child association).
      /// </summary>
      /// <value>The DepreciationSchedule.</value>
      public DepreciationSchedule DepreciationSchedule
      {
        get
        {
          CanReadProperty("DepreciationSchedule", true);
          return _DepreciationSchedule;
        }
      }

      #endregion

      #endregion

      #region Extended Properties

      /// <summary>
      /// Gets a value indicating whether this <see cref="FixedAsset"/> is valid.
      /// </summary>
      /// <value><c>true</c> if valid; otherwise, <c>false</c>.</value>
      public override bool IsValid
      {
          get
          {
              // Validity covers this object's own rules and the notebook's. The depreciation
              // schedule is not part of this check.
              return base.IsValid && _Notebook.IsValid;
          }
      }

      /// <summary>
      /// Gets a value indicating whether this <see cref="FixedAsset"/> is dirty.
      /// </summary>
      /// <value><c>true</c> if dirty; otherwise, <c>false</c>.</value>
      public override bool IsDirty
      {
          get
          {
              // A change that exists only in the notebook still makes the asset dirty, so Save
              // reaches DataPortal_Update and the notes get written.
              return base.IsDirty || _Notebook.IsDirty;
          }
      }

      /// <summary>
      /// Gets the unique identity value of this object.
      /// </summary>
      /// <returns>The Database ID.</returns>
      protected override object GetIdValue()
      {
          // Every unsaved object returns 0 here until an insert has assigned an ID.
          return _databaseId;
      }

      #endregion

      #endregion

      #region Exists, Factory Methods

      /// <summary>
      /// Factory method. Fetches an existing <see cref="FixedAsset"/> object.
      /// </summary>
      /// <param name="databaseId">The Database ID.</param>
      /// <returns>A reference to the fetched <see cref="FixedAsset"/> object.</returns>
      /// <remarks>
      /// Calls <see cref="DataPortal_Fetch"/> using a <see cref="Criteria"/> object composed from the specified parameters.
      /// </remarks>
      public static FixedAsset GetFixedAsset(int databaseId)
      {
        // A missing or failing fetch is reported through the data portal as an exception, after
        // the transaction has been rolled back.
        return Csla.DataPortal.Fetch<FixedAsset>(new Criteria(databaseId));
      }

      /// <summary>
      /// Factory method. Creates a new <see cref="FixedAsset"/> object.
      /// </summary>
      /// <returns>A reference to the created <see cref="FixedAsset"/> object.</returns>
      /// <remarks>
      /// If the the object already exists in the database, use the <see cref="GetFixedAsset"/> factory method instead.
      /// </remarks>
      public static FixedAsset NewFixedAsset()
      {
        return Csla.DataPortal.Create<FixedAsset>();
      }

      /// <summary>
      /// The private constructor forces callers to use the factory methods, so the data portal
      /// handles creation and fetching.
      /// </summary>
      private FixedAsset()
      {
      }

      #endregion

     #region Data Access
        /// <summary>
	   /// Deletes a <see cref="FixedAsset"/> object based on the specified primary property value(s).
	   /// </summary>
	   /// <param name="databaseId">The Database ID.</param>
      public static void DeleteFixedAsset(int databaseId)
	   {
         Csla.DataPortal.Delete(new Criteria(databaseId));
	   }
	
        /// <summary>
	   /// Processes the Create logic for a new <see cref="FixedAsset"/> object.
	   /// </summary>
	   /// <remarks>
	   /// Calls ValidationRules.CheckRules.
	   /// </remarks>
	   [RunLocal]
      protected override void DataPortal_Create()
      {
         // Because of RunLocal, creation happens where the factory is called and does not touch
         // the database. Checking the rules here makes required fields such as ShortName show as
         // broken on a new object at once.
         ValidationRules.CheckRules();
      }

      /// <summary>
      /// Processes the Fetch logic for a <see cref="FixedAsset"/> object.
      /// </summary>
      /// <param name="criteria">The Database ID.</param>
	   /// <remarks>
	   /// Defines the <see cref="SqlConnection"/> and <see cref="SqlTransaction"/> to be used by ExecuteFetch.
	   /// </remarks>
      private void DataPortal_Fetch(Criteria criteria)
      {
         using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
         {
            cn.Open();
            using (SqlTransaction tr = cn.BeginTransaction())
            {
               try
               {
                  ExecuteFetch(tr, criteria);
                  tr.Commit();
               }
               catch
               {
                  // Rollback happens before rethrowing, so a failed read leaves nothing open. The
                  // exception reaches the caller unchanged.
                  tr.Rollback();
                  throw;
               }
            }
         }
      }

      /// <summary>
      /// Processes the Fetch logic for a <see cref="FixedAsset"/> object.
      /// </summary>
      /// <param name="tr">The transaction.</param>
      /// <param name="criteria">The Database ID.</param>
      /// <remarks>
      /// CommandText references Stored Procedure "GetFixedAsset".<br/>
      /// Loads the object's fields, checks the rules and then loads the child objects.
      /// </remarks>
      private void ExecuteFetch(SqlTransaction tr, Criteria criteria)
      {
      
         using (var cm = tr.Connection.CreateCommand())
         {
            cm.Transaction = tr;
            cm.CommandType = CommandType.StoredProcedure;
            // A CommandTimeout of 0 makes ADO.NET wait for the procedure indefinitely. The same
            // setting is used for insert and update.
            cm.CommandTimeout = 0;
            cm.CommandText = "GetFixedAsset";
            cm.Parameters.AddWithValue("@Database_ID", criteria.DatabaseId);
        

            // The procedure returns two result sets: first the single asset row, then the notes.
            // FetchObject reads the first, and FetchChildren moves on to the second.
            using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
            {
                FetchObject(dr);
                // Rules are checked after all fields are loaded and before the notebook is
                // replaced. Broken rules therefore reflect the stored values, with no property
                // setters involved.
                ValidationRules.CheckRules();
                FetchChildren(dr);
             }
         }
      }

      private void FetchObject(SafeDataReader dr)
        {
            // The return value of Read is not checked, so this code assumes GetFixedAsset returns
            // exactly one row for the ID.
            dr.Read();
            _databaseId = dr.GetInt32("Database_ID");
            _locationId = dr.GetInt32("Location_ID");
            _referenceId = dr.GetString("Reference_ID");
            _shortName = dr.GetString("ShortName");
            _longDescription = dr.GetString("LongDescription");
            _manufacturersIdNumber = dr.GetString("Manufacturers_ID_Number");
            // Passing the field's own EmptyIsMin keeps the setting from the initializer. With
            // false, an empty date is treated as the maximum date, not the minimum.
            _buildDate = dr.GetSmartDate("BuildDate", _buildDate.EmptyIsMin);
            _purchaseDate = dr.GetSmartDate("PurchaseDate", _purchaseDate.EmptyIsMin);
            _placedInServiceDate = dr.GetSmartDate("PlacedInServiceDate", _placedInServiceDate.EmptyIsMin);
            _warrantyExpirationDate = dr.GetSmartDate("WarrantyExpirationDate", _warrantyExpirationDate.EmptyIsMin);
            _retirementDate = dr.GetSmartDate("RetirementDate", _retirementDate.EmptyIsMin);
            _depreciationMethodID = dr.GetInt32("DepreciationMethodID");
            _depreciationMethod = dr.GetString("DepreciationMethod");
            _usefullifeMonths = dr.GetInt32("UsefulLife_Months");
            _depreciationConventionID = dr.GetInt32("DepreciationConventionID");
            _depreciationConvention = dr.GetString("DepreciationConvention");
            _originalCost = dr.GetDecimal("OriginalCost");
            _priorAccumDepr = dr.GetDecimal("PriorAccumDepr");
            _accumDepr = dr.GetDecimal("AccumDepr");
            _netBookValue = dr.GetDecimal("NetBookValue");
            _salvageValue = dr.GetDecimal("SalvageValue");
            _categoryID = dr.GetInt32("CategoryID");
            _categoryName = dr.GetString("CategoryName");
            _groupID = dr.GetInt32("GroupID");
            _groupName = dr.GetString("GroupName");
            _typeID = dr.GetInt32("TypeID");
            _typeName = dr.GetString("TypeName");
            _notes = dr.GetString("Notes");
            _businessUserPercent = dr.GetDecimal("BusinessUserPercent");
            _physicalLocationID = dr.GetInt32("PhysicalLocationID");
            _physicalLocation = dr.GetString("PhysicalLocation");
            _accountingCode = dr.GetInt32("AccountingCode");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _inactive = dr.GetBoolean("Inactive");
            _accumDeprAccountID = dr.GetInt32("AccumDeprAccountID");
            _deprExpAccountID = dr.GetInt32("DeprExpAccountID");
            _userDefined1 = dr.GetString("UserDefined1");
            _userDefined2 = dr.GetString("UserDefined2");
            _userDefined3 = dr.GetString("UserDefined3");
            _userDefined4 = dr.GetString("UserDefined4");
            _userDefined5 = dr.GetString("UserDefined5");
            _userDefined6 = dr.GetString("UserDefined6");
            _userDefined7 = dr.GetString("UserDefined7");
            _userDefined8 = dr.GetString("UserDefined8");
            _userDefined9 = dr.GetString("UserDefined9");
            _userDefined10 = dr.GetString("UserDefined10");
            _userDefined11 = dr.GetSmartDate("UserDefined11", _userDefined11.EmptyIsMin);
            _userDefined12 = dr.GetSmartDate("UserDefined12", _userDefined12.EmptyIsMin);
            _userDefined13 = dr.GetDecimal("UserDefined13");
            _userDefined14 = dr.GetDecimal("UserDefined14");
            _userDefined15 = dr.GetDecimal("UserDefined15");
            _wgMasterLink = dr.GetString("WGMasterLink");
            _wgMasterLinkId = dr.GetInt32("WGMasterLinkID");
        }

     /// <summary>
      /// Loads child objects.
      /// </summary>
      /// <param name="dr">The SafeDataReader.</param>
      private void FetchChildren(SafeDataReader dr)
      {
          // move to next result
          dr.NextResult();
          // The notebook created in the field initializer is replaced by the one read from the
          // second result set.
          _Notebook = GenericNotebook.GetGenericNotebook(dr);
      }
      
      /// <summary>
      /// Processes the Insert logic for a <see cref="FixedAsset"/> object.
      /// </summary>
      /// <remarks>
	   /// Defines the <see cref="SqlConnection"/> and <see cref="SqlTransaction"/> to be used by ExecuteInsert.
      /// </remarks>
      protected override void DataPortal_Insert()
      {
         using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
         {
            cn.Open();
            using (SqlTransaction tr = cn.BeginTransaction())
            {
               try
               {
                  ExecuteInsert(tr);
                  // This must run after ExecuteInsert. The notebook is saved with this object as
                  // its parent, and the new Database ID only exists once the insert has returned
                  // it.
                  UpdateChildren(tr);
                  tr.Commit();
               }
               catch
               {
                  tr.Rollback();
                  throw;
               }
            }
         }
      }

      /// <summary>
      /// Processes the Insert logic for a <see cref="FixedAsset"/> object.
      /// </summary>
      /// <param name="tr">The transaction.</param>
      /// <remarks>
      /// CommandText references Stored Procedure "AddFixedAsset".<br/>
      /// Sets the database provided Database ID.
      /// </remarks>
      private void ExecuteInsert(SqlTransaction tr)
      {
       
         using (var cm = tr.Connection.CreateCommand())
         {
            cm.Transaction = tr;
            cm.CommandType = CommandType.StoredProcedure;
            cm.CommandTimeout = 0;
            cm.CommandText = "AddFixedAsset";
            AddInsertParameters(cm);
            cm.ExecuteNonQuery();
 
            // The output parameter is read after ExecuteNonQuery has run. Until then _databaseId
            // is still 0 on a new object, so the notebook and GetIdValue would still see 0.
            _databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
         }
      }
        
      /// <summary>
      /// Adds the insert parameters.
      /// </summary>
      /// <param name="cm"></param>
      private void AddInsertParameters(SqlCommand cm) 
      {
         cm.Parameters.AddWithValue("@Location_ID", _locationId);
         // Empty strings are sent as DBNull, and SafeDataReader turns null back into an empty
         // string on fetch. Empty and null are therefore stored the same way. ShortName is always
         // sent as-is, because a rule requires it.
         if (_referenceId.Length > 0)
         {
            cm.Parameters.AddWithValue("@Reference_ID", _referenceId);
         }
         else
         {
            cm.Parameters.AddWithValue("@Reference_ID", DBNull.Value );
         }
         cm.Parameters.AddWithValue("@ShortName", _shortName);
         if (_longDescription.Length > 0)
         {
            cm.Parameters.AddWithValue("@LongDescription", _longDescription);
         }
         else
         {
            cm.Parameters.AddWithValue("@LongDescription", DBNull.Value );
         }
         if (_manufacturersIdNumber.Length > 0)
         {
            cm.Parameters.AddWithValue("@Manufacturers_ID_Number", _manufacturersIdNumber);
         }
         else
         {
            cm.Parameters.AddWithValue("@Manufacturers_ID_Number", DBNull.Value );
         }
         cm.Parameters.AddWithValue("@BuildDate", _buildDate.DBValue);
         cm.Parameters.AddWithValue("@PurchaseDate", _purchaseDate.DBValue);
         cm.Parameters.AddWithValue("@PlacedInServiceDate", _placedInServiceDate.DBValue);
         cm.Parameters.AddWithValue("@WarrantyExpirationDate", _warrantyExpirationDate.DBValue);
         cm.Parameters.AddWithValue("@RetirementDate", _retirementDate.DBValue);
         cm.Parameters.AddWithValue("@DepreciationMethodID", _depreciationMethodID);
         if (_depreciationMethod.Length > 0)
         {
            cm.Parameters.AddWithValue("@DepreciationMethod", _depreciationMethod);
         }
         else
         {
            cm.Parameters.AddWithValue("@DepreciationMethod", DBNull.Value );
         }
         cm.Parameters.AddWithValue("@UsefulLife_Months", _usefullifeMonths);
         cm.Parameters.AddWithValue("@DepreciationConventionID", _depreciationConventionID);
         if (_depreciationConvention.Length > 0)
         {
            cm.Parameters.AddWithValue("@DepreciationConvention", _depreciationConvention);
         }
         else
         {
            cm.Parameters.AddWithValue("@DepreciationConvention", DBNull.Value );
         }
         cm.Parameters.AddWithValue("@OriginalCost", _originalCost);
         cm.Parameters.AddWithValue("@PriorAccumDepr", _priorAccumDepr);
         cm.Parameters.AddWithValue("@AccumDepr", _accumDepr);
         cm.Parameters.AddWithValue("@NetBookValue", _netBookValue);
         cm.Parameters.AddWithValue("@SalvageValue", _salvageValue);
         // A zero ID is sent as DBNull, so 0 means "none" for category, group, type, physical
         // location and WGMasterLinkID.
         if (_categoryID != 0)
         {
            cm.Parameters.AddWithValue("@CategoryID", _categoryID);
         }
         else
         {
            cm.Parameters.AddWithValue("@CategoryID", DBNull.Value );
         }
         if (_categoryName.Length > 0)
         {
            cm.Parameters.AddWithValue("@CategoryName", _categoryName);
         }
         else
         {
            cm.Parameters.AddWithValue("@CategoryName", DBNull.Value );
         }
         if (_groupID != 0)
         {
            cm.Parameters.AddWithValue("@GroupID", _groupID);
         }
         else
         {
            cm.Parameters.AddWithValue("@GroupID", DBNull.Value );
         }
         if (_groupName.Length > 0)
         {
            cm.Parameters.AddWithValue("@GroupName", _groupName);
         }
         else
         {
            cm.Parameters.AddWithValue("@GroupName", DBNull.Value );
         }
         if (_typeID != 0)
         {
            cm.Parameters.AddWithValue("@TypeID", _typeID);
         }
         else
         {
            cm.Parameters.AddWithValue("@TypeID", DBNull.Value );
         }
         if (_typeName.Length > 0)
         {
            cm.Parameters.AddWithValue("@TypeName", _typeName);
         }
         else
         {
            cm.Parameters.AddWithValue("@TypeName", DBNull.Value );
         }
         if (_notes.Length > 0)
         {
            cm.Parameters.AddWithValue("@Notes", _notes);
         }
         else
         {
            cm.Parameters.AddWithValue("@Notes", DBNull.Value );
         }
         // A percentage of 0 is stored as null, so a stored zero cannot be told apart from "not
         // set". For example, 0m is sent as DBNull and read back as 0m.
         if (_businessUserPercent != 0)
         {
            cm.Parameters.AddWithValue("@BusinessUserPercent", _businessUserPercent);
         }
         else
         {
            cm.Parameters.AddWithValue("@BusinessUserPercent", DBNull.Value );
         }
         if (_physicalLocationID != 0)
         {
            cm.Parameters.AddWithValue("@PhysicalLocationID", _physicalLocationID);
         }
         else
         {
            cm.Parameters.AddWithValue("@PhysicalLocationID", DBNull.Value );
         }
         if (_physicalLocation.Length > 0)
         {
            cm.Parameters.AddWithValue("@PhysicalLocation", _physicalLocation);
         }
         else
         {
            cm.Parameters.AddWithValue("@PhysicalLocation", DBNull.Value );
         }
         // AccountingCode is always sent as a number. AccountCodeCheck requires it to be at least
         // 1 before a save.
         cm.Parameters.AddWithValue("@AccountingCode", _accountingCode);
         cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
         cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
         cm.Parameters.AddWithValue("@Inactive", _inactive);
         // The depreciation account IDs are sent as-is, even as 0. Their rules only require a
         // value when DepreciationMethodID is not 1.
         cm.Parameters.AddWithValue("@AccumDeprAccountID", _accumDeprAccountID);
         cm.Parameters.AddWithValue("@DeprExpAccountID", _deprExpAccountID);
         if (_userDefined1.Length > 0)
         {
            cm.Parameters.AddWithValue("@UserDefined1", _userDefined1);
         }
         else
         {
            cm.Parameters.AddWithValue("@UserDefined1", DBNull.Value );
         }
         if (_userDefined2.Length > 0)
         {
            cm.Parameters.AddWithValue("@UserDefined2", _userDefined2);
         }
         else
         {
            cm.Parameters.AddWithValue("@UserDefined2", DBNull.Value );
         }
         if (_userDefined3.Length > 0)
         {
            cm.Parameters.AddWithValue("@UserDefined3", _userDefined3);
         }
         else
         {
            cm.Parameters.AddWithValue("@UserDefined3", DBNull.Value );
         }
         if (_userDefined4.Length > 0)
         {
            cm.Parameters.AddWithValue("@UserDefined4", _userDefined4);
         }
         else
         {
            cm.Parameters.AddWithValue("@UserDefined4", DBNull.Value );
         }
         if (_userDefined5.Length > 0)
         {
            cm.Parameters.AddWithValue("@UserDefined5", _userDefined5);
         }
         else
         {
            cm.Parameters.AddWithValue("@UserDefined5", DBNull.Value );
         }
         if (_userDefined6.Length > 0)
         {
            cm.Parameters.AddWithValue("@UserDefined6", _userDefined6);
         }
         else
         {
            cm.Parameters.AddWithValue("@UserDefined6", DBNull.Value );
         }
         if (_userDefined7.Length > 0)
         {
            cm.Parameters.AddWithValue("@UserDefined7", _userDefined7);
         }
         else
         {
            cm.Parameters.AddWithValue("@UserDefined7", DBNull.Value );
         }
         if (_userDefined8.Length > 0)
         {
            cm.Parameters.AddWithValue("@UserDefined8", _userDefined8);
         }
         else
         {
            cm.Parameters.AddWithValue("@UserDefined8", DBNull.Value );
         }
         if (_userDefined9.Length > 0)
         {
            cm.Parameters.AddWithValue("@UserDefined9", _userDefined9);
         }
         else
         {
            cm.Parameters.AddWithValue("@UserDefined9", DBNull.Value );
         }
         if (_userDefined10.Length > 0)
         {
            cm.Parameters.AddWithValue("@UserDefined10", _userDefined10);
         }
         else
         {
            cm.Parameters.AddWithValue("@UserDefined10", DBNull.Value );
         }
         cm.Parameters.AddWithValue("@UserDefined11", _userDefined11.DBValue);
         cm.Parameters.AddWithValue("@UserDefined12", _userDefined12.DBValue);
         // UserDefined13 to UserDefined15 follow the same rule: 0 is written as null.
         if (_userDefined13 != 0)
         {
            cm.Parameters.AddWithValue("@UserDefined13", _userDefined13);
         }
         else
         {
            cm.Parameters.AddWithValue("@UserDefined13", DBNull.Value );
         }
         if (_userDefined14 != 0)
         {
            cm.Parameters.AddWithValue("@UserDefined14", _userDefined14);
         }
         else
         {
            cm.Parameters.AddWithValue("@UserDefined14", DBNull.Value );
         }
         if (_userDefined15 != 0)
         {
            cm.Parameters.AddWithValue("@UserDefined15", _userDefined15);
         }
         else
         {
            cm.Parameters.AddWithValue("@UserDefined15", DBNull.Value );
         }
         if (_wgMasterLinkId != 0)
         {
            cm.Parameters.AddWithValue("@WGMasterLinkID", _wgMasterLinkId);
         }
         else
         {
            cm.Parameters.AddWithValue("@WGMasterLinkID", DBNull.Value );
         }
         // This parameter carries the current ID only as a placeholder. Once its direction is set
         // to Output on the next line, the procedure supplies the real value.
         cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId);
         cm.Parameters["@NewDatabase_ID"].Direction = ParameterDirection.Output;
            }

      /// <summary>
      /// Processes the Update logic for a <see cref="FixedAsset"/> object.
      /// </summary>
      /// <remarks>
	   /// Defines the <see cref="SqlConnection"/> and <see cref="SqlTransaction"/> to be used by ExecuteUpdate.
      /// </remarks>
      protected override void DataPortal_Update()
      {
         using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
         {
            cn.Open();
            using (SqlTransaction tr = cn.BeginTransaction())
            {
               try
               {
                  // This uses base.IsDirty, not the overridden IsDirty. When only notes changed,
                  // the asset row is not rewritten and the last-modified user and date stay as
                  // they were.
                  if (base.IsDirty)
                  {
                     ExecuteUpdate(tr);
                  }
                  UpdateChildren(tr);
                  tr.Commit();
               }
               catch
               {
                  tr.Rollback();
                  throw;
               }
            }
         }
      }

        /// <summary>
        /// Processes the Update logic for a <see cref="FixedAsset"/> object.
        /// </summary>
        /// <param name="tr">The transaction.</param>
        /// <remarks>
        /// CommandText references Stored Procedure "UpdateFixedAsset".<br/>
        /// Sets the last modified user and date before saving.
        /// </remarks>
        private void ExecuteUpdate(SqlTransaction tr) 
      {
         // The stamp is set here rather than through the properties, so no PropertyHasChanged or
         // rule check runs. It happens before AddUpdateParameters so the new values are the ones
         // sent.
         _lastModifiedBy = ApplicationContext.User.Identity.Name;
         _lastModifiedDate = new SmartDate(DateTime.Now);
         
         using (var cm = tr.Connection.CreateCommand())
         {
            cm.Transaction = tr;
            cm.CommandType = CommandType.StoredProcedure;
            cm.CommandTimeout = 0;
            cm.CommandText = "UpdateFixedAsset";
            AddUpdateParameters(cm);        
            cm.ExecuteNonQuery();
         }
      }
        
      /// <summary>
      /// Adds the update parameters.
      /// </summary>
      /// <param name="cm"></param>
      private void AddUpdateParameters(SqlCommand cm) 
      { 
         cm.Parameters.AddWithValue("@Database_ID", _databaseId);
         cm.Parameters.AddWithValue("@Location_ID", _locationId);
         if (_referenceId.Length > 0)
         {
            cm.Parameters.AddWithValue("@Reference_ID", _referenceId);
         }
         else
         {
            cm.Parameters.AddWithValue("@Reference_ID", DBNull.Value );
         }
         cm.Parameters.AddWithValue("@ShortName", _shortName);
         if (_longDescription.Length > 0)
         {
            cm.Parameters.AddWithValue("@LongDescription", _longDescription);
         }
         else
         {
            cm.Parameters.AddWithValue("@LongDescription", DBNull.Value );
         }
         if (_manufacturersIdNumber.Length > 0)
         {
            cm.Parameters.AddWithValue("@Manufacturers_ID_Number", _manufacturersIdNumber);
         }
         else
         {
            cm.Parameters.AddWithValue("@Manufacturers_ID_Number", DBNull.Value );
         }
         cm.Parameters.AddWithValue("@BuildDate", _buildDate.DBValue);
         cm.Parameters.AddWithValue("@PurchaseDate", _purchaseDate.DBValue);
         cm.Parameters.AddWithValue("@PlacedInServiceDate", _placedInServiceDate.DBValue);
         cm.Parameters.AddWithValue("@WarrantyExpirationDate", _warrantyExpirationDate.DBValue);
         cm.Parameters.AddWithValue("@RetirementDate", _retirementDate.DBValue);
         cm.Parameters.AddWithValue("@DepreciationMethodID", _depreciationMethodID);
         if (_depreciationMethod.Length > 0)
         {
            cm.Parameters.AddWithValue("@DepreciationMethod", _depreciationMethod);
         }
         else
         {
            cm.Parameters.AddWithValue("@DepreciationMethod", DBNull.Value );
         }
         cm.Parameters.AddWithValue("@UsefulLife_Months", _usefullifeMonths);
         cm.Parameters.AddWithValue("@DepreciationConventionID", _depreciationConventionID);
         if (_depreciationConvention.Length > 0)
         {
            cm.Parameters.AddWithValue("@DepreciationConvention", _depreciationConvention);
         }
         else
         {
            cm.Parameters.AddWithValue("@DepreciationConvention", DBNull.Value );
         }
         cm.Parameters.AddWithValue("@OriginalCost", _originalCost);
         cm.Parameters.AddWithValue("@PriorAccumDepr", _priorAccumDepr);
         cm.Parameters.AddWithValue("@AccumDepr", _accumDepr);
         cm.Parameters.AddWithValue("@NetBookValue", _netBookValue);
         cm.Parameters.AddWithValue("@SalvageValue", _salvageValue);
         if (_categoryID != 0)
         {
            cm.Parameters.AddWithValue("@CategoryID", _categoryID);
         }
         else
         {
            cm.Parameters.AddWithValue("@CategoryID", DBNull.Value );
         }
         if (_categoryName.Length > 0)
         {
            cm.Parameters.AddWithValue("@CategoryName", _categoryName);
         }
         else
         {
            cm.Parameters.AddWithValue("@CategoryName", DBNull.Value );
         }
         if (_groupID != 0)
         {
            cm.Parameters.AddWithValue("@GroupID", _groupID);
         }
         else
         {
            cm.Parameters.AddWithValue("@GroupID", DBNull.Value );
         }
         if (_groupName.Length > 0)
         {
            cm.Parameters.AddWithValue("@GroupName", _groupName);
         }
         else
         {
            cm.Parameters.AddWithValue("@GroupName", DBNull.Value );
         }
         if (_typeID != 0)
         {
            cm.Parameters.AddWithValue("@TypeID", _typeID);
         }
         else
         {
            cm.Parameters.AddWithValue("@TypeID", DBNull.Value );
         }
         if (_typeName.Length > 0)
         {
            cm.Parameters.AddWithValue("@TypeName", _typeName);
         }
         else
         {
            cm.Parameters.AddWithValue("@TypeName", DBNull.Value );
         }
         if (_notes.Length > 0)
         {
            cm.Parameters.AddWithValue("@Notes", _notes);
         }
         else
         {
            cm.Parameters.AddWithValue("@Notes", DBNull.Value );
         }
         if (_businessUserPercent != 0)
         {
            cm.Parameters.AddWithValue("@BusinessUserPercent", _businessUserPercent);
         }
         else
         {
            cm.Parameters.AddWithValue("@BusinessUserPercent", DBNull.Value );
         }
         if (_physicalLocationID != 0)
         {
            cm.Parameters.AddWithValue("@PhysicalLocationID", _physicalLocationID);
         }
         else
         {
            cm.Parameters.AddWithValue("@PhysicalLocationID", DBNull.Value );
         }
         if (_physicalLocation.Length > 0)
         {
            cm.Parameters.AddWithValue("@PhysicalLocation", _physicalLocation);
         }
         else
         {
            cm.Parameters.AddWithValue("@PhysicalLocation", DBNull.Value );
         }
         cm.Parameters.AddWithValue("@AccountingCode", _accountingCode);
         cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
         cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
         cm.Parameters.AddWithValue("@Inactive", _inactive);
         cm.Parameters.AddWithValue("@AccumDeprAccountID", _accumDeprAccountID);
         cm.Parameters.AddWithValue("@DeprExpAccountID", _deprExpAccountID);
         if (_userDefined1.Length > 0)
         {
            cm.Parameters.AddWithValue("@UserDefined1", _userDefined1);
         }
         else
         {
            cm.Parameters.AddWithValue("@UserDefined1", DBNull.Value );
         }
         if (_userDefined2.Length > 0)
         {
            cm.Parameters.AddWithValue("@UserDefined2", _userDefined2);
         }
         else
         {
            cm.Parameters.AddWithValue("@UserDefined2", DBNull.Value );
         }
         if (_userDefined3.Length > 0)
         {
            cm.Parameters.AddWithValue("@UserDefined3", _userDefined3);
         }
         else
         {
            cm.Parameters.AddWithValue("@UserDefined3", DBNull.Value );
         }
         if (_userDefined4.Length > 0)
         {
            cm.Parameters.AddWithValue("@UserDefined4", _userDefined4);
         }
         else
         {
            cm.Parameters.AddWithValue("@UserDefined4", DBNull.Value );
         }
         if (_userDefined5.Length > 0)
         {
            cm.Parameters.AddWithValue("@UserDefined5", _userDefined5);
         }
         else
         {
            cm.Parameters.AddWithValue("@UserDefined5", DBNull.Value );
         }
         if (_userDefined6.Length > 0)
         {
            cm.Parameters.AddWithValue("@UserDefined6", _userDefined6);
         }
         else
         {
            cm.Parameters.AddWithValue("@UserDefined6", DBNull.Value );
         }
         if (_userDefined7.Length > 0)
         {
            cm.Parameters.AddWithValue("@UserDefined7", _userDefined7);
         }
         else
         {
            cm.Parameters.AddWithValue("@UserDefined7", DBNull.Value );
         }
         if (_userDefined8.Length > 0)
         {
            cm.Parameters.AddWithValue("@UserDefined8", _userDefined8);
         }
         else
         {
            cm.Parameters.AddWithValue("@UserDefined8", DBNull.Value );
         }
         if (_userDefined9.Length > 0)
         {
            cm.Parameters.AddWithValue("@UserDefined9", _userDefined9);
         }
         else
         {
            cm.Parameters.AddWithValue("@UserDefined9", DBNull.Value );
         }
         if (_userDefined10.Length > 0)
         {
            cm.Parameters.AddWithValue("@UserDefined10", _userDefined10);
         }
         else
         {
            cm.Parameters.AddWithValue("@UserDefined10", DBNull.Value );
         }
         cm.Parameters.AddWithValue("@UserDefined11", _userDefined11.DBValue);
         cm.Parameters.AddWithValue("@UserDefined12", _userDefined12.DBValue);
         if (_userDefined13 != 0)
         {
            cm.Parameters.AddWithValue("@UserDefined13", _userDefined13);
         }
         else
         {
            cm.Parameters.AddWithValue("@UserDefined13", DBNull.Value );
         }
         if (_userDefined14 != 0)
         {
            cm.Parameters.AddWithValue("@UserDefined14", _userDefined14);
         }
         else
         {
            cm.Parameters.AddWithValue("@UserDefined14", DBNull.Value );
         }
         if (_userDefined15 != 0)
         {
            cm.Parameters.AddWithValue("@UserDefined15", _userDefined15);
         }
         else
         {
            cm.Parameters.AddWithValue("@UserDefined15", DBNull.Value );
         }
         if (_wgMasterLinkId != 0)
         {
            cm.Parameters.AddWithValue("@WGMasterLinkID", _wgMasterLinkId);
         }
         else
         {
            cm.Parameters.AddWithValue("@WGMasterLinkID", DBNull.Value );
         }
      }

      /// <summary>
      /// Updates the children.
      /// </summary>
      /// <param name="tr">The transaction.</param>
      private void UpdateChildren(SqlTransaction tr)
      {
        // Every note is tagged with ParentType 2 before saving, whatever value it had. The
        // notebook then stores the notes against this kind of parent.
        foreach (var note in _Notebook)
          note.ParentType = 2;

        // The notebook is saved in the same transaction as the asset row. A failure in either
        // rolls back both.
        _Notebook.Update(tr, this);
      }
      
        /// <summary>
                /// Processes the DeleteSelf logic for a <see cref="FixedAsset"/> object.
                /// </summary>
                /// <remarks>
                /// Calls DataPortal_Delete with the object's Database ID.
                /// </remarks>
        protected override void DataPortal_DeleteSelf()
	   {
           // This deletes by the object's current ID. On an object that was never inserted, that
           // ID is 0.
           DataPortal_Delete(new Criteria(_databaseId));
	   }

      /// <summary>
      /// Processes the Delete logic for a <see cref="FixedAsset"/> object.
      /// </summary>
      /// <param name="criteria">The Database ID.</param>
      /// <remarks>
      /// Defines the <see cref="SqlConnection"/> to be used by ExecuteDelete.
      /// </remarks>
      private void DataPortal_Delete(Criteria criteria)
      {
         // The delete runs as a single procedure call, without a transaction.
         using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
         {
            cn.Open();
            ExecuteDelete(cn, criteria);
         }
      }

      /// <summary>
      /// Processes the DataPortal_Delete logic for a <see cref="FixedAsset"/> object.
      /// </summary>
      /// <param name="cn">The connection.</param>
      /// <param name="criteria">The Database ID.</param>
	   /// <remarks>
	   /// CommandText references Stored Procedure "DeleteFixedAsset".
	   /// </remarks>
      private void ExecuteDelete(SqlConnection cn, Criteria criteria)
      {
         using (var cm = cn.CreateCommand())
         {
            cm.CommandType = CommandType.StoredProcedure;
            cm.CommandText = "DeleteFixedAsset";
            cm.Parameters.AddWithValue("@Database_ID", criteria.DatabaseId);
            cm.ExecuteNonQuery();
         }
      }
        
      #endregion
   
        #region Criteria

      /// <summary>
      /// Object criteria
      /// </summary>
      [Serializable]
      private class Criteria
      {
         /// <summary>
         /// This holds the only key used to fetch or delete an asset.
         /// </summary>
         public int DatabaseId;
         

         /// <summary>
            /// Initializes a new instance of the <see cref="Criteria"/> class.
         /// </summary>
         /// <param name="databaseId">The Database ID.</param>
         public Criteria(int databaseId)
         {
            DatabaseId = databaseId;
         }
      }

      #endregion   
    #region Common Rules

        /// <summary>
        /// Adds the custom validation rules.
        /// </summary>
        private void AddCustomRules()
        {
            // SalvageValue may be 0 but not negative. For example, -0.01 breaks the rule.
            ValidationRules.AddRule(CommonRules.MinValue<Decimal>, new CommonRules.MinValueRuleArgs<Decimal>("SalvageValue", "Salvage Value", 0));
            ValidationRules.AddRule<FixedAsset>(AccountCodeCheck, "AccountingCode");
            ValidationRules.AddRule<FixedAsset>(AccumDeprCheck, "AccumDeprAccountID");
            ValidationRules.AddRule<FixedAsset>(AccumDeprExpCheck, "DeprExpAccountID");
        }

        private static bool AccountCodeCheck<T>(T target, Csla.Validation.RuleArgs e) where T : FixedAsset
        {
            // Any value below 1, including the default 0, counts as "no account chosen".
            if (target.AccountingCode < 1)
            {
                e.Description = "Asset Account is required.";
                return false;
            }
            else
            {
                return true;
            }
        }
        private static bool AccumDeprCheck<T>(T target, Csla.Validation.RuleArgs e) where T : FixedAsset
        {
            // Method ID 1 skips the account requirement. Any other ID, including the default 2,
            // needs an account ID of at least 1.
            if (target.DepreciationMethodID == 1)
            {
                return true;
            }
            if(target.AccumDeprAccountID < 1)
            {
                e.Description = "Accumulated Depreciation Account is required.";
                return false;
            }
            else
            {
                return true;
            }
        }
        private static bool AccumDeprExpCheck<T>(T target, Csla.Validation.RuleArgs e) where T : FixedAsset
        {
            // This uses the same exemption for method ID 1 as AccumDeprCheck. The rule is attached
            // to DeprExpAccountID, so it is rechecked when that property changes.
            if (target.DepreciationMethodID == 1)
            {
                return true;
            }
            if(target.DeprExpAccountID < 1)
            {
                e.Description = "Depreciation Expense Account is required.";
                return false;
            }
            else
            {
                return true;
            }
        }

        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ReferenceId", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "ShortName");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ShortName", 40));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LongDescription", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ManufacturersIdNumber", 50));
            // The rule checks the text form of the date, so an empty date string is rejected.
            ValidationRules.AddRule(CommonRules.StringRequired, "PlacedInServiceDateString");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DepreciationMethod", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DepreciationConvention", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CategoryName", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("GroupName", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("TypeName", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PhysicalLocation", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            // This requires the text form of the last-modified date. Its default of today
            // satisfies the rule.
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("UserDefined1", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("UserDefined2", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("UserDefined3", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("UserDefined4", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("UserDefined5", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("UserDefined6", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("UserDefined7", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("UserDefined8", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("UserDefined9", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("UserDefined10", 255));
        }

        /// <summary>
        /// Defines the common and custom rules for data fields.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Common rules are added before custom rules. Both are registered per type by CSLA,
            // not per instance.
            AddCommonRules();
            AddCustomRules();
        }


            #endregion
    }
}
