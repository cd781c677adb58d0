/*
 * Models one miscellaneous shop charge as a CSLA child business object. It holds the charge's
 * complaint-type flags, fixed amounts, percentages and limits, and its rules require at least one
 * complaint type and one charge type, with non-zero amounts for every selected combination. A
 * parent calls GetMiscShopCharge with a SafeDataReader on a row, then LoadChild for each detail
 * row, and later calls Insert, Update or DeleteSelf with an open SqlConnection that the parent
 * owns. Setters record changes through PropertyHasChanged and rerun the cross-field rules by name.
 * IsValid and IsDirty also include the Details collection, so saving writes the charge row only
 * when its own fields changed but still passes the connection on to the details.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Core;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// MiscShopCharge business object (<see cref="MiscShopCharge"/> class is recommended).<br/>
    /// This is a generated <see cref="MiscShopCharge"/> business object.
    /// </summary>
    [Serializable]
    public class MiscShopCharge : BusinessBase<MiscShopCharge>
    {

        #region Business Properties

        /// <summary>
        /// Database key. It stays 0 until ExecuteInsert reads it back from the stored procedure's
        /// output parameter, and GetIdValue uses that 0 to recognise an unsaved object.
        /// </summary>
        private int _miscshopchargeId;
        private int _locationId;
        private int _glaccountId;
        private int _productcodeId;
        private int _commissionstatusId;
        /// <summary>
        /// The three complaint-type flags. ComplaintTypeRequired needs at least one of them to be
        /// true, and each one that is true makes FixedAmountCheck and PercentageAmountCheck inspect
        /// the amounts for that type.
        /// </summary>
        private bool _isCustomer;
        private bool _isWarranty;
        private bool _isInternal;
        private int _chargetypeId;
        /// <summary>
        /// Fixed amounts per complaint type. SafeDataReader reads a NULL column as 0, and the
        /// insert and update parameters send 0 as DBNull, so 0 and NULL mean the same thing here;
        /// FixedAmountCheck treats 0 as a missing amount.
        /// </summary>
        private decimal _customerFixedAmount;
        private decimal _warrantyFixedAmount;
        private decimal _internalFixedAmount;
        /// <summary>
        /// Percentages per complaint type, split into item, misc and labor. PercentageAmountCheck
        /// only needs one of the three in a type's group to be non-zero.
        /// </summary>
        private decimal _customerPercentageItem;
        private decimal _warrantyPercentageItem;
        private decimal _internalPercentageItem;
        private decimal _customerPercentageMisc;
        private decimal _warrantyPercentageMisc;
        private decimal _internalPercentageMisc;
        private decimal _customerPercentageLabor;
        private decimal _warrantyPercentageLabor;
        private decimal _internalPercentageLabor;
        /// <summary>
        /// Minimum and maximum per complaint type are stored and persisted as given; no rule in
        /// this class compares them with each other or with the amounts.
        /// </summary>
        private decimal _customerMinimum;
        private decimal _customerMaximum;
        private decimal _warrantyMinimum;
        private decimal _warrantyMaximum;
        private decimal _internalMinimum;
        private decimal _internalMaximum;
        private bool _thisChargeActivator;
        private int _applytypeId;
        private bool _inactive;

        // Used in DataBind; we fetch these fields and want them to display, but don't want them to be part of the actual record.
        public string GLAccountDesc
        {
            // These display-only properties skip CanReadProperty and PropertyHasChanged, so
            // setting them does not check authorization, run rules or mark the object dirty, and
            // neither save procedure sends them.
            get { return _gLAccountDesc; }
            set { _gLAccountDesc = value; }
        }
        public string ProdCodeDesc
        {
            get { return _prodCodeDesc; }
            set { _prodCodeDesc = value; }
        }
        public string ProdDesc
        {
            get { return _prodDesc; }
            set { _prodDesc = value; }
        }
        public string CommissionStatusDesc
        {
            get { return _commissionStatusDesc; }
            set { _commissionStatusDesc = value; }
        }
        /// <summary>
        /// Starts empty rather than null, so the setter's Equals call never runs on null and
        /// StringRequired reports a new object's Description as missing.
        /// </summary>
        private string _description = string.Empty;
        /// <summary>
        /// Starts empty, so the StringRequired rule on TaxType is broken for a new object until a
        /// value is set.
        /// </summary>
        public string _taxType = string.Empty;
        /// <summary>
        /// Taken from the current CSLA principal when the object is constructed. Insert sends this
        /// value unchanged, while ExecuteUpdate overwrites it before each update.
        /// </summary>
        private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        /// <summary>
        /// Today's date with no time part, set at construction. ExecuteUpdate replaces it with
        /// DateTime.Now, so an updated row carries a time of day while a newly inserted one carries
        /// midnight.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
        /// <summary>
        /// Defaults to true so a new object satisfies ChargeTypeRequired immediately.
        /// FixedAmountCheck still passes at that point because no complaint type is selected yet.
        /// </summary>
        private bool _isFixed = true;
        private bool _isPercentage;
        private string _gLAccountDesc = string.Empty;
        private string _prodCodeDesc = string.Empty;
        private string _prodDesc = string.Empty;
        private string _commissionStatusDesc = string.Empty;
        /// <summary>
        /// Created empty for every instance, fetched ones included, so LoadChild always has a
        /// collection to add to. IsValid and IsDirty fold its state into this object's own.
        /// </summary>
        private MiscShopChargeDetails _details = MiscShopChargeDetails.NewMiscShopChargeDetails();
        /// <summary>
        /// A random value per instance, used only by GetIdValue while the database ID is still 0.
        /// </summary>
        private Guid _newId = Guid.NewGuid();

        /// <summary>
        /// Gets the Miscshopcharge.
        /// </summary>
        /// <value>The Miscshopcharge.</value>
        [System.ComponentModel.DataObjectField(true, true)]
        public int MiscshopchargeId
        {
            get 
            {
                // With true as its second argument, CanReadProperty throws instead of returning
                // false when authorization denies the read. AddAuthorizationRules adds no rules
                // here, so the check does not restrict any role.
                CanReadProperty("MiscshopchargeId", true);
                // There is no setter. The ID changes only in FetchObject and ExecuteInsert.
                // DataObjectField(true, true) marks it as the primary key and identity column for
                // data-binding tools.
                return _miscshopchargeId; 
            }
        }

        /// <summary>
        /// Gets and sets the Location value.
        /// </summary>
        /// <value>The Location.</value>
        public int LocationId
        {
            get
            {
                CanReadProperty("LocationId", true);
                return _locationId;
            }
            set
            {
                CanWriteProperty("LocationId", true);
                // Only a real change marks the object dirty and reruns rules. Assigning the value
                // it already has leaves IsDirty untouched.
                if (!_locationId.Equals(value))
                {
                    _locationId = value;
                    // In CSLA, PropertyHasChanged reruns the rules registered under this property
                    // name, marks the object dirty and raises PropertyChanged. No rule is
                    // registered for LocationId.
                    PropertyHasChanged("LocationId");
                }
            }
        }

        public string Description
        {
            get 
            {
                CanReadProperty("Description", true);
                return _description;
            }
            set 
            {
                CanWriteProperty("Description", true);
                // Null becomes empty, so Equals cannot throw and the StringRequired and
                // 255-character StringMaxLength rules, rerun by PropertyHasChanged, report the
                // problem instead.
                if (value == null) value = string.Empty;
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        /// <summary>
        /// Gets and sets the GLAccount value.
        /// </summary>
        /// <value>The GLAccount.</value>
        public int GlaccountId
        {
            get
            {
                CanReadProperty("GlaccountId", true);
                return _glaccountId;
            }
            set
            {
                CanWriteProperty("GlaccountId", true);
                if (!_glaccountId.Equals(value))
                {
                    _glaccountId = value;
                    // GLAccountCheck is registered under "GlaccountId", so this call reruns it.
                    // Setting 0 or a negative ID breaks the rule at once.
                    PropertyHasChanged("GlaccountId");
                }
            }
        }

        public string TaxType
        {
            get 
            {
                CanReadProperty("TaxType", true);
                return _taxType;
            }
            set 
            {
                CanWriteProperty("TaxType", true);
                // As with Description, a null value here is turned into an empty string so that
                // Equals below never runs on null and StringRequired can report it.
                if (value == null) value = string.Empty;
                if (!_taxType.Equals(value))
                {
                    _taxType = value;
                    // Reruns the StringRequired rule registered for TaxType. No length rule exists
                    // for this property.
                    PropertyHasChanged("TaxType");
                }
            }
        }

        /// <summary>
        /// Gets and sets the Productcode value.
        /// </summary>
        /// <value>The Productcode.</value>
        public int ProductcodeId
        {
            get
            {
                CanReadProperty("ProductcodeId", true);
                return _productcodeId;
            }
            set
            {
                CanWriteProperty("ProductcodeId", true);
                // No rule applies to ProductcodeId. A value of 0 is sent to the database as DBNull
                // by both the insert and the update parameters.
                if (!_productcodeId.Equals(value))
                {
                    _productcodeId = value;
                    PropertyHasChanged("ProductcodeId");
                }
            }
        }

        /// <summary>
        /// Gets and sets the Commissionstatus value.
        /// </summary>
        /// <value>The Commissionstatus.</value>
        public int CommissionstatusId
        {
            get
            {
                CanReadProperty("CommissionstatusId", true);
                return _commissionstatusId;
            }
            set
            {
                CanWriteProperty("CommissionstatusId", true);
                // No rule applies to CommissionstatusId. As with the product code, 0 is saved as
                // DBNull.
                if (!_commissionstatusId.Equals(value))
                {
                    _commissionstatusId = value;
                    PropertyHasChanged("CommissionstatusId");
                }
            }
        }

        /// <summary>
        /// Gets and sets the Is Customer value.
        /// </summary>
        /// <value>The Is Customer.</value>
        public bool IsCustomer
        {
            get
            {
                CanReadProperty("IsCustomer", true);
                return _isCustomer;
            }
            set
            {
                CanWriteProperty("IsCustomer", true);
                if (!_isCustomer.Equals(value))
                {
                    _isCustomer = value;
                    // No rule is registered under "IsCustomer" itself. The cross-field rules sit
                    // under pseudo-property names, so they have to be rerun by name below. For
                    // example, with IsFixed true, IsCustomer true and CustomerFixedAmount 0,
                    // FixedAmountValidation is broken; clearing IsCustomer reruns
                    // FixedAmountCheck, which then passes.
                    PropertyHasChanged("IsCustomer");
                    // These fields together must have a value.
                    ValidationRules.CheckRules("FixedAmountValidation");
                    ValidationRules.CheckRules("PercentageAmountValidation");
                    ValidationRules.CheckRules("ComplaintTypeValidation");
                }
            }
        }

        /// <summary>
        /// Gets and sets the Is Warranty value.
        /// </summary>
        /// <value>The Is Warranty.</value>
        public bool IsWarranty
        {
            get
            {
                CanReadProperty("IsWarranty", true);
                return _isWarranty;
            }
            set
            {
                CanWriteProperty("IsWarranty", true);
                if (!_isWarranty.Equals(value))
                {
                    _isWarranty = value;
                    // Turning IsWarranty on while IsFixed is true and WarrantyFixedAmount is 0
                    // breaks FixedAmountValidation in the first CheckRules call below.
                    PropertyHasChanged("IsWarranty");
                    // These fields together must have a value.
                    ValidationRules.CheckRules("FixedAmountValidation");
                    ValidationRules.CheckRules("PercentageAmountValidation");
                    ValidationRules.CheckRules("ComplaintTypeValidation");
                }
            }
        }

        /// <summary>
        /// Gets and sets the Is Internal value.
        /// </summary>
        /// <value>The Is Internal.</value>
        public bool IsInternal
        {
            get
            {
                CanReadProperty("IsInternal", true);
                return _isInternal;
            }
            set
            {
                CanWriteProperty("IsInternal", true);
                if (!_isInternal.Equals(value))
                {
                    _isInternal = value;
                    // Setting IsInternal to true when all three complaint flags were false clears
                    // ComplaintTypeValidation in the third CheckRules call below.
                    PropertyHasChanged("IsInternal");
                    // These fields together must have a value.
                    ValidationRules.CheckRules("FixedAmountValidation");
                    ValidationRules.CheckRules("PercentageAmountValidation");
                    ValidationRules.CheckRules("ComplaintTypeValidation");
                }
            }
        }

        /// <summary>
        /// Gets and sets the Is Fixed value.
        /// </summary>
        /// <value>The Is Fixed.</value>
        public bool IsFixed
        {
            get
            {
                CanReadProperty("IsFixed", true);
                return _isFixed;
            }
            set
            {
                CanWriteProperty("IsFixed", true);
                if (!_isFixed.Equals(value))
                {
                    _isFixed = value;
                    PropertyHasChanged("IsFixed");
                    // Only the fixed-amount rule and ChargeTypeValidation depend on this flag.
                    // Turning it off makes FixedAmountCheck pass whatever the amounts are, and
                    // turning off both IsFixed and IsPercentage breaks ChargeTypeValidation.
                    ValidationRules.CheckRules("FixedAmountValidation");
                    ValidationRules.CheckRules("ChargeTypeValidation");
                }
            }
        }

        /// <summary>
        /// Gets and sets the Is Percentage value.
        /// </summary>
        /// <value>The Is Percentage.</value>
        public bool IsPercentage
        {
            get
            {
                CanReadProperty("IsPercentage", true);
                return _isPercentage;
            }
            set
            {
                CanWriteProperty("IsPercentage", true);
                if (!_isPercentage.Equals(value))
                {
                    _isPercentage = value;
                    PropertyHasChanged("IsPercentage");
                    // IsFixed and IsPercentage are independent flags. Both may be true, and then
                    // both amount rules apply at the same time.
                    ValidationRules.CheckRules("PercentageAmountValidation");
                    ValidationRules.CheckRules("ChargeTypeValidation");
                }
            }
        }

        /// <summary>
        /// Gets and sets the Chargetype value.
        /// </summary>
        /// <value>The Chargetype.</value>
        public int ChargetypeId
        {
            get
            {
                CanReadProperty("ChargetypeId", true);
                return _chargetypeId;
            }
            set
            {
                CanWriteProperty("ChargetypeId", true);
                // Nothing in this class links this value to IsFixed or IsPercentage. It is
                // persisted on its own, with 0 sent as DBNull.
                if (!_chargetypeId.Equals(value))
                {
                    _chargetypeId = value;
                    PropertyHasChanged("ChargetypeId");
                }
            }
        }


        public decimal CustomerFixedAmount
        {
            get 
            {
                CanReadProperty("CustomerFixedAmount", true);
                return _customerFixedAmount;
            }
            set 
            {
                CanWriteProperty("CustomerFixedAmount", true);
                if (!_customerFixedAmount.Equals(value))
                {
                    _customerFixedAmount = value;
                    PropertyHasChanged("CustomerFixedAmount");
                    // Reruns FixedAmountCheck so that entering a non-zero amount clears a broken
                    // fixed-amount rule. PropertyHasChanged alone would only run rules registered
                    // under CustomerFixedAmount, and there are none.
                    ValidationRules.CheckRules("FixedAmountValidation");
                }
            }
        }

        public decimal WarrantyFixedAmount
        {
            get 
            {
                CanReadProperty("WarrantyFixedAmount", true);
                return _warrantyFixedAmount;
            }
            set 
            {
                CanWriteProperty("WarrantyFixedAmount", true);
                if (!_warrantyFixedAmount.Equals(value))
                {
                    _warrantyFixedAmount = value;
                    PropertyHasChanged("WarrantyFixedAmount");
                    // Reruns the fixed-amount rule. With IsFixed and IsWarranty true, changing
                    // this amount from 0 to 25 clears the warranty failure.
                    ValidationRules.CheckRules("FixedAmountValidation");
                }
            }
        }

        public decimal InternalFixedAmount
        {
            get 
            {
                CanReadProperty("InternalFixedAmount", true);
                return _internalFixedAmount;
            }
            set 
            {
                CanWriteProperty("InternalFixedAmount", true);
                if (!_internalFixedAmount.Equals(value))
                {
                    _internalFixedAmount = value;
                    PropertyHasChanged("InternalFixedAmount");
                    // Reruns the fixed-amount rule for the internal amount, matching the customer
                    // and warranty setters.
                    ValidationRules.CheckRules("FixedAmountValidation");
                }
            }
        }

        public decimal CustomerPercentageItem
        {
            get 
            {
                CanReadProperty("CustomerPercentageItem", true);
                return _customerPercentageItem;
            }
            set 
            {
                CanWriteProperty("CustomerPercentageItem", true);
                if (!_customerPercentageItem.Equals(value))
                {
                    _customerPercentageItem = value;
                    PropertyHasChanged("CustomerPercentageItem");
                    // Reruns PercentageAmountCheck. With IsPercentage and IsCustomer true and all
                    // three customer percentages at 0, setting this to 5 clears the rule.
                    ValidationRules.CheckRules("PercentageAmountValidation");
                }
            }
        }

        public decimal WarrantyPercentageItem
        {
            get 
            {
                CanReadProperty("WarrantyPercentageItem", true);
                return _warrantyPercentageItem;
            }
            set 
            {
                CanWriteProperty("WarrantyPercentageItem", true);
                if (!_warrantyPercentageItem.Equals(value))
                {
                    _warrantyPercentageItem = value;
                    PropertyHasChanged("WarrantyPercentageItem");
                    // Any one non-zero warranty percentage is enough, so setting this one alone
                    // can satisfy the warranty check.
                    ValidationRules.CheckRules("PercentageAmountValidation");
                }
            }
        }

        public decimal InternalPercentageItem
        {
            get 
            {
                CanReadProperty("InternalPercentageItem", true);
                return _internalPercentageItem;
            }
            set 
            {
                CanWriteProperty("InternalPercentageItem", true);
                if (!_internalPercentageItem.Equals(value))
                {
                    _internalPercentageItem = value;
                    PropertyHasChanged("InternalPercentageItem");
                    // Reruns the percentage rule for the internal item share.
                    ValidationRules.CheckRules("PercentageAmountValidation");
                }
            }
        }


        public decimal CustomerPercentageMisc
        {
            get 
            {
                CanReadProperty("CustomerPercentageMisc", true);
                return _customerPercentageMisc;
            }
            set 
            {
                CanWriteProperty("CustomerPercentageMisc", true);
                if (!_customerPercentageMisc.Equals(value))
                {
                    _customerPercentageMisc = value;
                    PropertyHasChanged("CustomerPercentageMisc");
                    // Misc percentages take part in the same all-three-zero test as item and
                    // labor.
                    ValidationRules.CheckRules("PercentageAmountValidation");
                }
            }
        }

        public decimal WarrantyPercentageMisc
        {
            get 
            {
                CanReadProperty("WarrantyPercentageMisc", true);
                return _warrantyPercentageMisc;
            }
            set 
            {
                CanWriteProperty("WarrantyPercentageMisc", true);
                if (!_warrantyPercentageMisc.Equals(value))
                {
                    _warrantyPercentageMisc = value;
                    PropertyHasChanged("WarrantyPercentageMisc");
                    // Reruns the percentage rule after the warranty misc share changes.
                    ValidationRules.CheckRules("PercentageAmountValidation");
                }
            }
        }

        public decimal InternalPercentageMisc
        {
            get 
            {
                CanReadProperty("InternalPercentageMisc", true);
                return _internalPercentageMisc;
            }
            set 
            {
                CanWriteProperty("InternalPercentageMisc", true);
                if (!_internalPercentageMisc.Equals(value))
                {
                    _internalPercentageMisc = value;
                    PropertyHasChanged("InternalPercentageMisc");
                    // Reruns the percentage rule after the internal misc share changes.
                    ValidationRules.CheckRules("PercentageAmountValidation");
                }
            }
        }


        public decimal CustomerPercentageLabor
        {
            get 
            {
                CanReadProperty("CustomerPercentageLabor", true);
                return _customerPercentageLabor;
            }
            set 
            {
                CanWriteProperty("CustomerPercentageLabor", true);
                if (!_customerPercentageLabor.Equals(value))
                {
                    _customerPercentageLabor = value;
                    PropertyHasChanged("CustomerPercentageLabor");
                    // Labor completes the customer group. If item and misc are 0 and this is set
                    // back to 0, the customer percentage rule breaks again.
                    ValidationRules.CheckRules("PercentageAmountValidation");
                }
            }
        }

        public decimal WarrantyPercentageLabor
        {
            get 
            {
                CanReadProperty("WarrantyPercentageLabor", true);
                return _warrantyPercentageLabor;
            }
            set 
            {
                CanWriteProperty("WarrantyPercentageLabor", true);
                if (!_warrantyPercentageLabor.Equals(value))
                {
                    _warrantyPercentageLabor = value;
                    PropertyHasChanged("WarrantyPercentageLabor");
                    // Reruns the percentage rule after the warranty labor share changes.
                    ValidationRules.CheckRules("PercentageAmountValidation");
                }
            }
        }

        public decimal InternalPercentageLabor
        {
            get 
            {
                CanReadProperty("InternalPercentageLabor", true);
                return _internalPercentageLabor;
            }
            set 
            {
                CanWriteProperty("InternalPercentageLabor", true);
                if (!_internalPercentageLabor.Equals(value))
                {
                    _internalPercentageLabor = value;
                    PropertyHasChanged("InternalPercentageLabor");
                    // Reruns the percentage rule after the internal labor share changes.
                    ValidationRules.CheckRules("PercentageAmountValidation");
                }
            }
        }


        public decimal CustomerMinimum
        {
            get 
            {
                CanReadProperty("CustomerMinimum", true);
                return _customerMinimum;
            }
            set 
            {
                CanWriteProperty("CustomerMinimum", true);
                // Minimum and maximum setters run no cross-field rule. They only mark the object
                // dirty when the value actually changes.
                if (!_customerMinimum.Equals(value))
                {
                    _customerMinimum = value;
                    PropertyHasChanged("CustomerMinimum");
                }
            }
        }

        public decimal CustomerMaximum
        {
            get 
            {
                CanReadProperty("CustomerMaximum", true);
                return _customerMaximum;
            }
            set 
            {
                CanWriteProperty("CustomerMaximum", true);
                // Nothing checks that the maximum is at least the minimum. A maximum of 0 is saved
                // as DBNull.
                if (!_customerMaximum.Equals(value))
                {
                    _customerMaximum = value;
                    PropertyHasChanged("CustomerMaximum");
                }
            }
        }

        public decimal WarrantyMinimum
        {
            get 
            {
                CanReadProperty("WarrantyMinimum", true);
                return _warrantyMinimum;
            }
            set 
            {
                CanWriteProperty("WarrantyMinimum", true);
                if (!_warrantyMinimum.Equals(value))
                {
                    _warrantyMinimum = value;
                    PropertyHasChanged("WarrantyMinimum");
                }
            }
        }

        public decimal WarrantyMaximum
        {
            get 
            {
                CanReadProperty("WarrantyMaximum", true);
                return _warrantyMaximum;
            }
            set 
            {
                CanWriteProperty("WarrantyMaximum", true);
                if (!_warrantyMaximum.Equals(value))
                {
                    _warrantyMaximum = value;
                    PropertyHasChanged("WarrantyMaximum");
                }
            }
        }

        public decimal InternalMinimum
        {
            get 
            {
                CanReadProperty("InternalMinimum", true);
                return _internalMinimum;
            }
            set 
            {
                CanWriteProperty("InternalMinimum", true);
                if (!_internalMinimum.Equals(value))
                {
                    _internalMinimum = value;
                    PropertyHasChanged("InternalMinimum");
                }
            }
        }

        public decimal InternalMaximum
        {
            get 
            {
                CanReadProperty("InternalMaximum", true);
                return _internalMaximum;
            }
            set 
            {
                CanWriteProperty("InternalMaximum", true);
                if (!_internalMaximum.Equals(value))
                {
                    _internalMaximum = value;
                    PropertyHasChanged("InternalMaximum");
                }
            }
        }


        public bool ThisChargeActivator
        {
            get 
            {
                CanReadProperty("ThisChargeActivator", true);
                return _thisChargeActivator;
            }
            set 
            {
                CanWriteProperty("ThisChargeActivator", true);
                // Stored and persisted only; no rule in this class reads this flag.
                if (!_thisChargeActivator.Equals(value))
                {
                    _thisChargeActivator = value;
                    PropertyHasChanged("ThisChargeActivator");
                }
            }
        }

        public int ApplytypeId
        {
            get 
            {
                CanReadProperty("ApplytypeId", true);
                return _applytypeId;
            }
            set 
            {
                CanWriteProperty("ApplytypeId", true);
                // A value of 0 is sent to the database as DBNull, like the other optional IDs.
                if (!_applytypeId.Equals(value))
                {
                    _applytypeId = value;
                    PropertyHasChanged("ApplytypeId");
                }
            }
        }

        public bool Inactive
        {
            get 
            {
                CanReadProperty("Inactive", true);
                return _inactive;
            }
            set 
            {
                CanWriteProperty("Inactive", true);
                // No rule reads this flag, so changing it only marks the object dirty.
                if (!_inactive.Equals(value))
                {
                    _inactive = value;
                    PropertyHasChanged("Inactive");
                }
            }
        }

        public string LastModifiedBy
        {
            get
            {
                CanReadProperty("LastModifiedBy", true);
                return _lastModifiedBy;
            }
            set
            {
                CanWriteProperty("LastModifiedBy", true);
                // Null becomes empty. StringRequired on LastModifiedBy then reports it, and
                // StringMaxLength caps it at 255 characters.
                if (value == null) value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        public DateTime LastModifiedDate
        {
            get 
            {
                CanReadProperty("LastModifiedDate", true);
                // Returns the SmartDate's DateTime. For an empty SmartDate, which empty-is-min
                // semantics treat as the earliest date, this is DateTime.MinValue.
                return _lastModifiedDate.Date;
            }
        }

        public string LastModifiedDateString
        {
            get
            {
                CanReadProperty("LastModifiedDateString", true);
                // Returns the date as text. The StringRequired rule on LastModifiedDateString is
                // broken when this text is empty.
                return _lastModifiedDate.Text;
            }
            set
            {
                CanWriteProperty("LastModifiedDateString", true);
                if (value == null) value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    // Assigning Text makes SmartDate parse the string, and an empty string gives
                    // an empty date.
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }
        public MiscShopChargeDetails Details
        {
            get
            {
                CanReadProperty("Details", true);
                // The collection reference is fixed for the object's lifetime. Its contents change
                // through LoadChild and through the collection's own members.
                return _details;
            }
        }

        /// <summary>
        /// Gets the is valid property
        /// </summary>
        public override bool IsValid
        {
            // Both parts must be valid. For example, a charge whose own rules all pass still
            // reports invalid when one detail has a broken rule.
            get { return base.IsValid && _details.IsValid; }
        }

        /// <summary>
        /// Gets the is dirty property
        /// </summary>
        public override bool IsDirty
        {
            // Either part being dirty is enough, so editing a detail alone makes the charge dirty.
            // Update then uses base.IsDirty to tell the two cases apart.
            get { return base.IsDirty || _details.IsDirty; }
        }
        #endregion

        #region  Factory Methods

        /// <summary>
        /// Returns the identifier of the <see cref="MiscShopCharge"/> object.
        /// </summary>
        protected override object GetIdValue()
        {
            // For a new object that has not been inserted yet, the ID is 0, so a per-object value
            // is used instead to keep such objects distinct.
            if (_miscshopchargeId == 0) return _newId;
            // Once ExecuteInsert stores the database ID, this int is returned in place of the
            // Guid.
            return _miscshopchargeId;
        }

        /// <summary>
        /// A CSLA rule handler breaks its rule by returning false and setting e.Description as the
        /// message. Any value not above 0 fails here, so both the unset default 0 and negative IDs
        /// are rejected.
        /// </summary>
        private static bool GLAccountCheck<T>(T target, RuleArgs e) where T : MiscShopCharge
        {
            if (target.GlaccountId <= 0)
            {
                e.Description = "GL Account required";
                return false;
            }
            else
            {
                return true;
            }

        }

        /// <summary>
        /// Passes if any one flag is true. With all three false, which is the state of a new
        /// object, it reports the message below.
        /// </summary>
        private static bool ComplaintTypeRequired<T>(T target, RuleArgs e) where T : MiscShopCharge
        {
            if (target.IsWarranty || target.IsCustomer || target.IsInternal)
            {
                return true;
            }
            else
            {
                e.Description = "At least one Service Complaint Type must be selected.";
                return false;
            }
        }

        /// <summary>
        /// Passes if either flag is true. Because IsFixed defaults to true, this rule breaks only
        /// after IsFixed is cleared without IsPercentage being set.
        /// </summary>
        private static bool ChargeTypeRequired<T>(T target, RuleArgs e) where T : MiscShopCharge
        {
            if (target.IsFixed || target.IsPercentage)
            {
                return true;
            }
            else
            {
                e.Description = "You must select Fixed or Percentage.";
                return false;
            }
        }

        /// <summary>
        /// Reads _isFixed directly, skipping CanReadProperty. It reports only the first failing
        /// type, in the order Customer, Warranty, Internal. For example, with IsCustomer at 5 and
        /// IsWarranty and IsInternal both at 0, the message names Warranty; fixing that one then
        /// shows the Internal message.
        /// </summary>
        private static bool FixedAmountCheck<T>(T target, RuleArgs e) where T : MiscShopCharge
        {
            if (target._isFixed)
            {
                if (target.IsCustomer && target.CustomerFixedAmount == Decimal.Zero)
                {
                    e.Description = "Customer Fixed Amount must have a non-zero value.";
                    return false;
                }
                else if (target.IsWarranty && target.WarrantyFixedAmount == Decimal.Zero)
                {
                    e.Description = "Warranty Fixed Amount must have a non-zero value.";
                    return false;
                }
                else if (target.IsInternal && target.InternalFixedAmount == Decimal.Zero)
                {
                    e.Description = "Internal Fixed Amount must have a non-zero value.";
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A type fails only when all three of its percentages are zero. For example, customer item
        /// 0, labor 10 and misc 0 passes. Like the fixed check, it stops at the first failing type.
        /// </summary>
        private static bool PercentageAmountCheck<T>(T target, RuleArgs e) where T : MiscShopCharge
        {
            if (target._isPercentage)
            {
                if (target.IsCustomer && target.CustomerPercentageItem ==
                    Decimal.Zero && target.CustomerPercentageLabor ==
                    Decimal.Zero && target.CustomerPercentageMisc ==
                    Decimal.Zero)
                {
                    e.Description = "Customer Percent must have a non-zero value.";
                    return false;
                }
                else if (target.IsWarranty && target.WarrantyPercentageItem ==
                    Decimal.Zero && target.WarrantyPercentageLabor ==
                    Decimal.Zero && target.WarrantyPercentageMisc ==
                    Decimal.Zero)
                {
                    e.Description = "Warranty Percent must have a non-zero value.";
                    return false;
                }
                else if (target.IsInternal && target.InternalPercentageItem ==
                    Decimal.Zero && target.InternalPercentageLabor ==
                    Decimal.Zero && target.InternalPercentageMisc ==
                    Decimal.Zero)
                {
                    e.Description = "Internal Percent must have a non-zero value.";
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Add custom validation rules.
        /// </summary>
        private void AddCustomRules()
        {
            // Description and TaxType must be non-empty. The setters turn a null Description or
            // TaxType into an empty string, so a null value fails this rule rather than throwing.
            ValidationRules.AddRule(CommonRules.StringRequired, "Description");
            // StringRequired fails on an empty string, which is the starting value of both fields.
            ValidationRules.AddRule(CommonRules.StringRequired, "TaxType");

            // These pseudo-property names match no real property, so the rules run only when
            // CheckRules is called with that name, as the setters do, or with no name, as the
            // constructor and Fetch do.
            ValidationRules.AddRule<MiscShopCharge>(FixedAmountCheck,
                "FixedAmountValidation");
            ValidationRules.AddRule<MiscShopCharge>(PercentageAmountCheck,
                "PercentageAmountValidation");

            // Registered under the real property name, so PropertyHasChanged("GlaccountId") in the
            // setter reruns it without an explicit CheckRules call.
            ValidationRules.AddRule<MiscShopCharge>
                (GLAccountCheck, "GlaccountId");
            // Rerun by name from the three complaint-type setters.
            ValidationRules.AddRule<MiscShopCharge>
                (ComplaintTypeRequired, "ComplaintTypeValidation");
            // Rerun by name from the IsFixed and IsPercentage setters.
            ValidationRules.AddRule<MiscShopCharge>
                (ChargeTypeRequired, "ChargeTypeValidation");
        }

        /// <summary>
        /// Add common validation rules.
        /// </summary>
        private void AddCommonRules()
        {
            // Description has both this 255-character limit and the required rule added in
            // AddCustomRules.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("Description", 255));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 255));
            // A fetched row whose Last_Modified_Date is NULL gives an empty date text and so
            // breaks this rule.
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
        }

        /// <summary>
        /// Allows the set up of the object's validation rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // CSLA calls this during base construction, so every rule is already registered when
            // the constructors below call CheckRules.
            AddCommonRules();
            AddCustomRules();
        }

        /// <summary>
        /// Allows the set up of CSLA Authorization Access Rules.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        /// <summary>
        /// Factory method. Creates a new <see cref="MiscShopCharge"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="MiscShopCharge"/> object.</returns>
        internal static MiscShopCharge NewMiscShopCharge()
        {
            // Internal, so only code in this assembly, such as the owning list, creates charges.
            return new MiscShopCharge();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="MiscShopCharge"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="MiscShopCharge"/> object.</returns>
        internal static MiscShopCharge GetMiscShopCharge(SafeDataReader dr)
        {
            // The reader must already be positioned on a charge row. Only the current row is read,
            // and the reader is not advanced.
            return new MiscShopCharge(dr);
        }

        #endregion

        #region  Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MiscShopCharge"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private MiscShopCharge()
        {
            // Runs every rule up front so a new object shows its broken rules at once:
            // Description, TaxType, GL account and complaint type all fail, while
            // ChargeTypeValidation and both amount rules pass with the default values.
            ValidationRules.CheckRules();
            // As a child, the object is saved through its parent's connection by Insert, Update
            // and DeleteSelf rather than on its own; CSLA does not allow Save to be called on a
            // child directly.
            MarkAsChild();
        }

        /// <summary>
        /// Initializes a new instance of <see cref="MiscShopCharge"/> object.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private MiscShopCharge(SafeDataReader dr)
        {
            // Marking the object as a child before fetching keeps it in the same state as a new
            // one, so the parent can treat both kinds alike.
            MarkAsChild();
            Fetch(dr);

        }



        #endregion

        #region Data Access

        /// <summary>
        /// The parent calls this once for each detail row with the reader positioned on that row.
        /// Each call appends one detail to Details.
        /// </summary>
        internal void LoadChild(SafeDataReader dr)
        {
            // load child object
            _details.Add(MiscShopChargeDetail.GetMiscShopChargeDetail(dr));
        }

        /// <summary>
        /// Loads a <see cref="MiscShopCharge"/> object from the database, based on given criteria.
        /// </summary>
        /// <param name="dr">The Data Reader.</param>
        private void Fetch(SafeDataReader dr)
        {
            // Fields are assigned directly rather than through the setters, so loading runs no
            // rules, sets no dirty flag and performs no authorization check.
            FetchObject(dr);
            // MarkOld clears the new and dirty flags, so an unchanged fetched charge is skipped by
            // Update and is deleted rather than ignored by DeleteSelf.
            MarkOld();
            // Rules are checked only after every field is loaded, so cross-field rules see the
            // stored values together and not a half-filled object.
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        /// <summary>
        /// Loads a <see cref="MiscShopCharge"/> object from the database, based on given criteria.
        /// </summary>
        /// <param name="dr">The Data Reader.</param>
        private void FetchObject(SafeDataReader dr)
        {
            // SafeDataReader returns 0, empty string or false for NULL columns. For example, a
            // NULL CustomerFixedAmount loads as 0, and the rules then treat it as missing.
            _miscshopchargeId = dr.GetInt32("MiscShopCharge_ID");
            _locationId = dr.GetInt32("Location_ID");
            _description = dr.GetString("Description");
            _glaccountId = dr.GetInt32("GLAccount_ID");
            _taxType = dr.GetString("TaxType");
            _productcodeId = dr.GetInt32("ProductCode_ID");
            _commissionstatusId = dr.GetInt32("CommissionStatus_ID");
            _isCustomer = dr.GetBoolean("IsCustomer");
            _isWarranty = dr.GetBoolean("IsWarranty");
            _isInternal = dr.GetBoolean("IsInternal");
            _chargetypeId = dr.GetInt32("ChargeType_ID");
            _customerFixedAmount = dr.GetDecimal("CustomerFixedAmount");
            _warrantyFixedAmount = dr.GetDecimal("WarrantyFixedAmount");
            _internalFixedAmount = dr.GetDecimal("InternalFixedAmount");
            _customerPercentageItem = dr.GetDecimal("CustomerPercentageItem");
            _warrantyPercentageItem = dr.GetDecimal("WarrantyPercentageItem");
            _internalPercentageItem = dr.GetDecimal("InternalPercentageItem");
            _customerPercentageMisc = dr.GetDecimal("CustomerPercentageMisc");
            _warrantyPercentageMisc = dr.GetDecimal("WarrantyPercentageMisc");
            _internalPercentageMisc = dr.GetDecimal("InternalPercentageMisc");
            _customerPercentageLabor = dr.GetDecimal("CustomerPercentageLabor");
            _warrantyPercentageLabor = dr.GetDecimal("WarrantyPercentageLabor");
            _internalPercentageLabor = dr.GetDecimal("InternalPercentageLabor");
            _customerMinimum = dr.GetDecimal("CustomerMinimum");
            _customerMaximum = dr.GetDecimal("CustomerMaximum");
            _warrantyMinimum = dr.GetDecimal("WarrantyMinimum");
            _warrantyMaximum = dr.GetDecimal("WarrantyMaximum");
            _internalMinimum = dr.GetDecimal("InternalMinimum");
            _internalMaximum = dr.GetDecimal("InternalMaximum");
            _thisChargeActivator = dr.GetBoolean("ThisChargeActivator");
            _applytypeId = dr.GetInt32("ApplyType_ID");
            _inactive = dr.GetBoolean("Inactive");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // Reuses the initial field's empty-is-min setting, so a NULL date loads as an empty
            // SmartDate that sorts as the earliest value.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _isFixed = dr.GetBoolean("IsFixed");
            _isPercentage = dr.GetBoolean("IsPercentage");
            // The result set must include these display columns alongside the table's own.
            // GetString fails if a named column is absent.
            _gLAccountDesc = dr.GetString("GLAccountDesc");
            _prodCodeDesc = dr.GetString("ProdCodeDesc");
            _prodDesc = dr.GetString("ProdDesc");
            _commissionStatusDesc = dr.GetString("CommissionStatusDesc");
        }

        /// <summary>
        /// Loads all <see cref="MiscShopChargeDetails"/> objects in the database, based on given criteria.
        /// </summary>
        /// <param name="dr">The Data Reader.</param>
        private void FetchChildren(SafeDataReader dr)
        {
        }


        /// <summary>
        /// Inserts a new <see cref="MiscShopCharge"/> object in the database.
        /// </summary>
        internal void Insert(SqlConnection cn)
        {
            // IsDirty includes the details. A freshly constructed CSLA object counts as dirty, so
            // a new charge is inserted even if no property was set.
            if (!IsDirty) return;

            // The insert runs first so that the new ID is stored on this object before
            // UpdateChildren passes the object to the details.
            ExecuteInsert(cn);
            // Clears the new and dirty flags, so a later Update call does nothing until something
            // changes.
            MarkOld();
            // update child objects
            UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn)
        {
            // The caller owns the open connection. Only the command is created and disposed here.
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddMiscShopCharge";
                AddInsertParameters(cm);
                // The output parameter's value becomes available only after the command has run,
                // so the ID is read afterwards.
                cm.ExecuteNonQuery();
                // get the new ID
                _miscshopchargeId = (int)cm.Parameters["@NewMiscShopCharge_ID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            // An empty Description is sent as DBNull, although a valid object always has a
            // non-empty one.
            if (_description.Length > 0)
                cm.Parameters.AddWithValue("@Description", _description);
            else
                cm.Parameters.AddWithValue("@Description", DBNull.Value);
            cm.Parameters.AddWithValue("@GLAccount_ID", _glaccountId);
            // TaxType is sent as it is, with no empty-to-DBNull mapping.
            cm.Parameters.AddWithValue("@TaxType", _taxType);
            // An ID of 0 means no product code was chosen and is sent as DBNull. Fetching a NULL
            // back through SafeDataReader gives 0 again.
            if (_productcodeId != 0)
                cm.Parameters.AddWithValue("@ProductCode_ID", _productcodeId);
            else
                cm.Parameters.AddWithValue("@ProductCode_ID", DBNull.Value);
            if (_commissionstatusId != 0)
                cm.Parameters.AddWithValue("@CommissionStatus_ID", _commissionstatusId);
            else
                cm.Parameters.AddWithValue("@CommissionStatus_ID", DBNull.Value);
            cm.Parameters.AddWithValue("@IsCustomer", _isCustomer);
            cm.Parameters.AddWithValue("@IsWarranty", _isWarranty);
            cm.Parameters.AddWithValue("@IsInternal", _isInternal);
            cm.Parameters.AddWithValue("@IsFixed", _isFixed);
            cm.Parameters.AddWithValue("@IsPercentage", _isPercentage);
            if (_chargetypeId != 0)
                cm.Parameters.AddWithValue("@ChargeType_ID", _chargetypeId);
            else
                cm.Parameters.AddWithValue("@ChargeType_ID", DBNull.Value);
            // Every zero amount, percentage and limit below is sent as DBNull, so saving 0 and
            // reloading it also gives 0.
            if (_customerFixedAmount != decimal.Zero)
                cm.Parameters.AddWithValue("@CustomerFixedAmount", _customerFixedAmount);
            else
                cm.Parameters.AddWithValue("@CustomerFixedAmount", DBNull.Value);
            if (_warrantyFixedAmount != decimal.Zero)
                cm.Parameters.AddWithValue("@WarrantyFixedAmount", _warrantyFixedAmount);
            else
                cm.Parameters.AddWithValue("@WarrantyFixedAmount", DBNull.Value);
            if (_internalFixedAmount != decimal.Zero)
                cm.Parameters.AddWithValue("@InternalFixedAmount", _internalFixedAmount);
            else
                cm.Parameters.AddWithValue("@InternalFixedAmount", DBNull.Value);
            if (_customerPercentageItem != decimal.Zero)
                cm.Parameters.AddWithValue("@CustomerPercentageItem", _customerPercentageItem);
            else
                cm.Parameters.AddWithValue("@CustomerPercentageItem", DBNull.Value);
            if (_warrantyPercentageItem != decimal.Zero)
                cm.Parameters.AddWithValue("@WarrantyPercentageItem", _warrantyPercentageItem);
            else
                cm.Parameters.AddWithValue("@WarrantyPercentageItem", DBNull.Value);
            if (_internalPercentageItem != decimal.Zero)
                cm.Parameters.AddWithValue("@InternalPercentageItem", _internalPercentageItem);
            else
                cm.Parameters.AddWithValue("@InternalPercentageItem", DBNull.Value);
            if (_customerPercentageMisc != decimal.Zero)
                cm.Parameters.AddWithValue("@CustomerPercentageMisc", _customerPercentageMisc);
            else
                cm.Parameters.AddWithValue("@CustomerPercentageMisc", DBNull.Value);
            if (_warrantyPercentageMisc != decimal.Zero)
                cm.Parameters.AddWithValue("@WarrantyPercentageMisc", _warrantyPercentageMisc);
            else
                cm.Parameters.AddWithValue("@WarrantyPercentageMisc", DBNull.Value);
            if (_internalPercentageMisc != decimal.Zero)
                cm.Parameters.AddWithValue("@InternalPercentageMisc", _internalPercentageMisc);
            else
                cm.Parameters.AddWithValue("@InternalPercentageMisc", DBNull.Value);
            if (_customerPercentageLabor != decimal.Zero)
                cm.Parameters.AddWithValue("@CustomerPercentageLabor", _customerPercentageLabor);
            else
                cm.Parameters.AddWithValue("@CustomerPercentageLabor", DBNull.Value);
            if (_warrantyPercentageLabor != decimal.Zero)
                cm.Parameters.AddWithValue("@WarrantyPercentageLabor", _warrantyPercentageLabor);
            else
                cm.Parameters.AddWithValue("@WarrantyPercentageLabor", DBNull.Value);
            if (_internalPercentageLabor != decimal.Zero)
                cm.Parameters.AddWithValue("@InternalPercentageLabor", _internalPercentageLabor);
            else
                cm.Parameters.AddWithValue("@InternalPercentageLabor", DBNull.Value);
            if (_customerMinimum != decimal.Zero)
                cm.Parameters.AddWithValue("@CustomerMinimum", _customerMinimum);
            else
                cm.Parameters.AddWithValue("@CustomerMinimum", DBNull.Value);
            if (_customerMaximum != decimal.Zero)
                cm.Parameters.AddWithValue("@CustomerMaximum", _customerMaximum);
            else
                cm.Parameters.AddWithValue("@CustomerMaximum", DBNull.Value);
            if (_warrantyMinimum != decimal.Zero)
                cm.Parameters.AddWithValue("@WarrantyMinimum", _warrantyMinimum);
            else
                cm.Parameters.AddWithValue("@WarrantyMinimum", DBNull.Value);
            if (_warrantyMaximum != decimal.Zero)
                cm.Parameters.AddWithValue("@WarrantyMaximum", _warrantyMaximum);
            else
                cm.Parameters.AddWithValue("@WarrantyMaximum", DBNull.Value);
            if (_internalMinimum != decimal.Zero)
                cm.Parameters.AddWithValue("@InternalMinimum", _internalMinimum);
            else
                cm.Parameters.AddWithValue("@InternalMinimum", DBNull.Value);
            if (_internalMaximum != decimal.Zero)
                cm.Parameters.AddWithValue("@InternalMaximum", _internalMaximum);
            else
                cm.Parameters.AddWithValue("@InternalMaximum", DBNull.Value);
            if (_thisChargeActivator)
                cm.Parameters.AddWithValue("@ThisChargeActivator", _thisChargeActivator);
            else
                cm.Parameters.AddWithValue("@ThisChargeActivator", DBNull.Value);
            if (_applytypeId != 0)
                cm.Parameters.AddWithValue("@ApplyType_ID", _applytypeId);
            else
                cm.Parameters.AddWithValue("@ApplyType_ID", DBNull.Value);
            if (_inactive)
                cm.Parameters.AddWithValue("@Inactive", _inactive);
            else
                cm.Parameters.AddWithValue("@Inactive", DBNull.Value);
            // For a new object these are the constructing user and the date of construction;
            // Insert does not refresh them.
            cm.Parameters.AddWithValue("@Last_Modified_By", this._lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", this._lastModifiedDate.DBValue);
            // AddWithValue with the int 0 types the parameter as Int. Marking it as Output lets
            // the procedure return the new key, which ExecuteInsert then reads.
            cm.Parameters.AddWithValue
                ("@NewMiscShopCharge_ID", _miscshopchargeId).Direction =
                ParameterDirection.Output;
            
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="MiscShopCharge"/> object.
        /// </summary>
        internal void Update(SqlConnection cn)
        {
            // Nothing in the object or its details changed, so no database call is made.
            if (!IsDirty) return;

            // When only details changed, the charge row is not rewritten and its audit fields keep
            // their old values.
            if (base.IsDirty)
            {
                ExecuteUpdate(cn);
                // Clears the dirty flag after the row update. UpdateChildren still runs afterwards
                // for the details.
                MarkOld();
            }
            // update child objects
            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn)
        {
            // The audit values are stamped before the parameters are built, so the update carries
            // the current user and time.
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(DateTime.Now);
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateMiscShopCharge";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
             }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            // The key selects the row to update. Every other column is sent with the same null
            // mapping as the insert.
            cm.Parameters.AddWithValue("@MiscShopCharge_ID", this._miscshopchargeId);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            // Same mapping as the insert: an empty Description becomes DBNull.
            if (_description.Length > 0)
                cm.Parameters.AddWithValue("@Description", _description);
            else
                cm.Parameters.AddWithValue("@Description", DBNull.Value);
            cm.Parameters.AddWithValue("@GLAccount_ID", _glaccountId);
            cm.Parameters.AddWithValue("@TaxType", _taxType);
            if (_productcodeId != 0)
                cm.Parameters.AddWithValue("@ProductCode_ID", _productcodeId);
            else
                cm.Parameters.AddWithValue("@ProductCode_ID", DBNull.Value);
            if (_commissionstatusId != 0)
                cm.Parameters.AddWithValue("@CommissionStatus_ID", _commissionstatusId);
            else
                cm.Parameters.AddWithValue("@CommissionStatus_ID", DBNull.Value);
            cm.Parameters.AddWithValue("@IsCustomer", _isCustomer);
            cm.Parameters.AddWithValue("@IsWarranty", _isWarranty);
            cm.Parameters.AddWithValue("@IsInternal", _isInternal);
            cm.Parameters.AddWithValue("@IsFixed", _isFixed);
            cm.Parameters.AddWithValue("@IsPercentage", _isPercentage);
            if (_chargetypeId != 0)
                cm.Parameters.AddWithValue("@ChargeType_ID", _chargetypeId);
            else
                cm.Parameters.AddWithValue("@ChargeType_ID", DBNull.Value);
            // Zero amounts become DBNull here too, so an update keeps the same representation as
            // an insert.
            if (_customerFixedAmount != decimal.Zero)
                cm.Parameters.AddWithValue("@CustomerFixedAmount", _customerFixedAmount);
            else
                cm.Parameters.AddWithValue("@CustomerFixedAmount", DBNull.Value);
            if (_warrantyFixedAmount != decimal.Zero)
                cm.Parameters.AddWithValue("@WarrantyFixedAmount", _warrantyFixedAmount);
            else
                cm.Parameters.AddWithValue("@WarrantyFixedAmount", DBNull.Value);
            if (_internalFixedAmount != decimal.Zero)
                cm.Parameters.AddWithValue("@InternalFixedAmount", _internalFixedAmount);
            else
                cm.Parameters.AddWithValue("@InternalFixedAmount", DBNull.Value);
            if (_customerPercentageItem != decimal.Zero)
                cm.Parameters.AddWithValue("@CustomerPercentageItem", _customerPercentageItem);
            else
                cm.Parameters.AddWithValue("@CustomerPercentageItem", DBNull.Value);
            if (_warrantyPercentageItem != decimal.Zero)
                cm.Parameters.AddWithValue("@WarrantyPercentageItem", _warrantyPercentageItem);
            else
                cm.Parameters.AddWithValue("@WarrantyPercentageItem", DBNull.Value);
            if (_internalPercentageItem != decimal.Zero)
                cm.Parameters.AddWithValue("@InternalPercentageItem", _internalPercentageItem);
            else
                cm.Parameters.AddWithValue("@InternalPercentageItem", DBNull.Value);
            if (_customerPercentageMisc != decimal.Zero)
                cm.Parameters.AddWithValue("@CustomerPercentageMisc", _customerPercentageMisc);
            else
                cm.Parameters.AddWithValue("@CustomerPercentageMisc", DBNull.Value);
            if (_warrantyPercentageMisc != decimal.Zero)
                cm.Parameters.AddWithValue("@WarrantyPercentageMisc", _warrantyPercentageMisc);
            else
                cm.Parameters.AddWithValue("@WarrantyPercentageMisc", DBNull.Value);
            if (_internalPercentageMisc != decimal.Zero)
                cm.Parameters.AddWithValue("@InternalPercentageMisc", _internalPercentageMisc);
            else
                cm.Parameters.AddWithValue("@InternalPercentageMisc", DBNull.Value);
            if (_customerPercentageLabor != decimal.Zero)
                cm.Parameters.AddWithValue("@CustomerPercentageLabor", _customerPercentageLabor);
            else
                cm.Parameters.AddWithValue("@CustomerPercentageLabor", DBNull.Value);
            if (_warrantyPercentageLabor != decimal.Zero)
                cm.Parameters.AddWithValue("@WarrantyPercentageLabor", _warrantyPercentageLabor);
            else
                cm.Parameters.AddWithValue("@WarrantyPercentageLabor", DBNull.Value);
            if (_internalPercentageLabor != decimal.Zero)
                cm.Parameters.AddWithValue("@InternalPercentageLabor", _internalPercentageLabor);
            else
                cm.Parameters.AddWithValue("@InternalPercentageLabor", DBNull.Value);
            if (_customerMinimum != decimal.Zero)
                cm.Parameters.AddWithValue("@CustomerMinimum", _customerMinimum);
            else
                cm.Parameters.AddWithValue("@CustomerMinimum", DBNull.Value);
            if (_customerMaximum != decimal.Zero)
                cm.Parameters.AddWithValue("@CustomerMaximum", _customerMaximum);
            else
                cm.Parameters.AddWithValue("@CustomerMaximum", DBNull.Value);
            if (_warrantyMinimum != decimal.Zero)
                cm.Parameters.AddWithValue("@WarrantyMinimum", _warrantyMinimum);
            else
                cm.Parameters.AddWithValue("@WarrantyMinimum", DBNull.Value);
            if (_warrantyMaximum != decimal.Zero)
                cm.Parameters.AddWithValue("@WarrantyMaximum", _warrantyMaximum);
            else
                cm.Parameters.AddWithValue("@WarrantyMaximum", DBNull.Value);
            if (_internalMinimum != decimal.Zero)
                cm.Parameters.AddWithValue("@InternalMinimum", _internalMinimum);
            else
                cm.Parameters.AddWithValue("@InternalMinimum", DBNull.Value);
            if (_internalMaximum != decimal.Zero)
                cm.Parameters.AddWithValue("@InternalMaximum", _internalMaximum);
            else
                cm.Parameters.AddWithValue("@InternalMaximum", DBNull.Value);
            if (_thisChargeActivator)
                cm.Parameters.AddWithValue("@ThisChargeActivator", _thisChargeActivator);
            else
                cm.Parameters.AddWithValue("@ThisChargeActivator", DBNull.Value);
            if (_applytypeId != 0)
                cm.Parameters.AddWithValue("@ApplyType_ID", _applytypeId);
            else
                cm.Parameters.AddWithValue("@ApplyType_ID", DBNull.Value);
            if (_inactive)
                cm.Parameters.AddWithValue("@Inactive", _inactive);
            else
                cm.Parameters.AddWithValue("@Inactive", DBNull.Value);
            // These are the values just stamped by ExecuteUpdate.
            cm.Parameters.AddWithValue("@Last_Modified_By", this._lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", this._lastModifiedDate.DBValue);
        }

        private void UpdateChildren(SqlConnection cn)
        {
            // Passes this object as the parent, so each detail can refer to its owning charge
            // while it saves.
            _details.Update(cn, this);
        }


        /// <summary>
        /// Self deletes the <see cref="MiscShopCharge"/> object from database.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            // if we're not dirty then don't update the database.
            if (!IsDirty) return;

            // if we're new then don't update the database.
            if (IsNew) return;

            // Runs only for a stored, dirty charge, as guarded above.
            ExecuteDelete(cn);
            // mark ourselves as new
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteMiscShopCharge";

                // Reads the key through the property, so CanReadProperty runs before the delete.
                cm.Parameters.AddWithValue("@MiscShopCharge_ID", MiscshopchargeId);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
