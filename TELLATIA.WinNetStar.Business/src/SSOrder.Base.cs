/*
 * Defines an editable business object that holds one order's settings, its audit fields and a
 * child collection of order items. Each property getter checks read permission and each setter
 * checks write permission. Setters replace null strings with empty ones and call
 * PropertyHasChanged only when the value really differs. Validity and dirtiness combine the
 * parent's own state with the Details collection. The rules registered in AddBusinessRules limit
 * the percentages, Years and string lengths, and Criteria carries the ids that pick which stored
 * procedure the fetch runs.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
 public partial class SSOrder:Csla.BusinessBase<SSOrder>
 {
     /// <summary>
     /// Has no setter: it is filled only by FetchObject or by the output parameter of the insert,
     /// and it is also the identity returned by GetIdValue.
     /// </summary>
     private int _ssorderId;

     /// <summary>
     /// The two true flags mark this as the primary key and as an identity column for data-binding
     /// designers.
     /// </summary>
     [System.ComponentModel.DataObjectField(true, true)]
     public int SsorderId
     {
         get
         {
             // With true as the second argument, a denied read throws instead of returning false.
             CanReadProperty("SsorderId",true);
             return _ssorderId;
         }
     }

     private int _companyId;
     private string _description = string.Empty;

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
           // Null becomes empty so the Equals call below, and the Length check in
           // AddInsertParameters, never get a null.
           if (value == null) value = string.Empty;
              // Assigning the same value again does not mark the object dirty or rerun its rules.
              if (! _description.Equals(value))
              {
                  _description = value;
                  // PropertyHasChanged marks the object dirty, reruns the rules for this property
                  // and raises PropertyChanged.
                  PropertyHasChanged("Description");
              }

         }
     }
     private bool _excludeInvoices;

     public int CompanyId
     {
         get
         {
             CanReadProperty("CompanyId", true);

             return _companyId;
         }
         set
         {
             CanWriteProperty("CompanyId", true);

             if (!_companyId.Equals(value))
             {
                 _companyId = value;
                 PropertyHasChanged("CompanyId");
             }
         }
     }
     
     public bool ExcludeInvoices
     {
         get
         {
             CanReadProperty("ExcludeInvoices", true);

             return _excludeInvoices;
         }
         set
         {
             CanWriteProperty("ExcludeInvoices", true);
            if (!_excludeInvoices.Equals(value))
            {
                _excludeInvoices = value;
                PropertyHasChanged("ExcludeInvoices");
            }
         }
     }
     /// <summary>
     /// Must be at least 5 under AddCustomRules; a value of 0 is written to the database as null on
     /// insert and update.
     /// </summary>
     private decimal _excludePercentage;

     public  decimal ExcludePercentage
     {
         get
         {
             CanReadProperty("ExcludePercentage", true);

             return _excludePercentage;
         }
         set
         {
             CanWriteProperty("ExcludePercentage", true);
            if (!_excludePercentage.Equals(value))
            {
                _excludePercentage = value;
                PropertyHasChanged("ExcludePercentage");
            }
         }
     }
     private bool _minQtyClassOne;

     public bool MinQtyClassOne
     {
         get
         {
             CanReadProperty("MinQtyClassOne", true);

             return _minQtyClassOne;
         }
         set
         {
             CanWriteProperty("MinQtyClassOne", true);
            if (!_minQtyClassOne.Equals(value))
            {
                _minQtyClassOne = value;
                PropertyHasChanged("MinQtyClassOne");
            }
         }
     }
     private bool _minQtyClassSix;

     public bool MinQtyClassSix
     {
         get
         {
             CanReadProperty("MinQtyClassSix", true);

             return _minQtyClassSix;
         }
         set
         {
             CanWriteProperty("MinQtyClassSix", true);
            if (!_minQtyClassSix.Equals(value))
            {
                _minQtyClassSix = value;
                PropertyHasChanged("MinQtyClassSix");
            }
         }
     }
     private bool _includeCommitted;

     public bool IncludeCommitted
     {
         get
         {
             CanReadProperty("IncludeCommitted", true);

             return _includeCommitted;
         }
         set
         {
             CanWriteProperty("IncludeCommitted", true);
            if (!_includeCommitted.Equals(value))
            {
                _includeCommitted = value;
                PropertyHasChanged("IncludeCommitted");
            }
         }
     }
     private bool _includeLostSales;

     public bool IncludeLostSales
     {
         get
         {
             CanReadProperty("IncludeLostSales", true);

             return _includeLostSales;
         }
         set
         {
             CanWriteProperty("IncludeLostSales", true);
            if (!_includeLostSales.Equals(value))
            {
                _includeLostSales = value;
                PropertyHasChanged("IncludeLostSales");
            }
         }
     }
     private bool _adjustSales;

     public bool AdjustSales
     {
         get
         {
             CanReadProperty("AdjustSales", true);

             return _adjustSales;
         }
         set
         {
             CanWriteProperty("AdjustSales", true);
            if (!_adjustSales.Equals(value))
            {
                _adjustSales = value;
                PropertyHasChanged("AdjustSales");
            }
         }
     }
     /// <summary>
     /// The CheckPercent message calls 10 "1,000%", so 1 means 100%; the rules allow 0 through 10,
     /// and 0 is saved as null.
     /// </summary>
     private decimal _adjustPercentage;

     public decimal AdjustPercentage
     {
         get
         {
             CanReadProperty("AdjustPercentage", true);

             return _adjustPercentage;
         }
         set
         {
             CanWriteProperty("AdjustPercentage", true);
            if (!_adjustPercentage.Equals(value))
            {
                _adjustPercentage = value;
                PropertyHasChanged("AdjustPercentage");
            }
         }
     }
     /// <summary>
     /// Read from and written to the SSOrderType column.
     /// </summary>
     private int _type;

     public int Type
     {
         get
         {
             CanReadProperty("Type", true);

             return _type;
         }
         set
         {
             CanWriteProperty("Type", true);
            if (!_type.Equals(value))
            {
                _type = value;
                PropertyHasChanged("Type");
            }
         }
     }
     /// <summary>
     /// SmartDate(true) treats an empty date as the minimum date, and the false used for EndDate
     /// treats it as the maximum. FetchObject passes EmptyIsMin back in, so loaded dates keep the
     /// same convention.
     /// </summary>
     private Csla.SmartDate _beginDate = new Csla.SmartDate(true);

     public DateTime BeginDate
     {
         get
         {
             CanReadProperty("BeginDate", true);

             return _beginDate.Date;
         }
         set
         {
             CanWriteProperty("BeginDate", true);
            // Compares the SmartDate with the incoming DateTime, so setting an equal date is not
            // counted as a change.
            if (! _beginDate.Equals(value))
            {
                _beginDate.Date = value;
                PropertyHasChanged("BeginDate");
            }
         }
     }
     private Csla.SmartDate _endDate = new Csla.SmartDate(false);

     public DateTime EndDate
     {
         get
         {
             CanReadProperty("EndDate", true);

             return _endDate.Date;
         }
         set
         {
             CanWriteProperty("EndDate", true);
            if (! _endDate.Equals(value))
            {
                _endDate.Date = value;
                PropertyHasChanged("EndDate");
            }
         }
     }
     /// <summary>
     /// Limited to 8000 characters; an empty list is saved as null.
     /// </summary>
     private string _monthList = string.Empty;

     public string MonthList
     {
         get
         {
             CanReadProperty("MonthList", true);

             return _monthList;
         }
         set
         {
             CanWriteProperty("MonthList", true);
           if (value == null) value = string.Empty;
              if (! _monthList.Equals(value))
              {
                  _monthList = value;
                  PropertyHasChanged("MonthList");
              }
         }
     }
     /// <summary>
     /// Starts at 1 so a fresh object already passes the rule that Years is at least 1; a value of
     /// 0 is saved as null.
     /// </summary>
     private int _years = 1;

     public int Years
     {
         get
         {
             CanReadProperty("Years", true);

             return _years;
         }
         set
         {
             CanWriteProperty("Years", true);
            if (!_years.Equals(value))
            {
                _years = value;
                PropertyHasChanged("Years");
            }
         }
     }
     private Csla.SmartDate _stockClassUpdateDate = new Csla.SmartDate(false);

     public DateTime StockClassUpdateDate
     {
         get
         {
             CanReadProperty("StockClassUpdateDate", true);

             return _stockClassUpdateDate.Date;
         }
         set
         {
             CanWriteProperty("StockClassUpdateDate", true);
            if (! _stockClassUpdateDate.Equals(value))
            {
                _stockClassUpdateDate.Date = value;
                PropertyHasChanged("StockClassUpdateDate");
            }
         }
     }

     public string StockClassUpdateDateString
     {
         get
         {
             // Checks permission under StockClassUpdateDate's name, because this text is derived
             // from that date.
             CanReadProperty("StockClassUpdateDate", true);
             // DBValue is DBNull when the date is empty, so an unset date shows "" instead of the
             // maximum date as text.
             if (_stockClassUpdateDate.DBValue != DBNull.Value)
             {
                 return _stockClassUpdateDate.Date.ToShortDateString();
             }
             return string.Empty;
         }
     }
     /// <summary>
     /// Taken from the current principal when the object is built. FetchObject replaces it with the
     /// stored value, and ExecuteUpdate replaces it with the current user before each update.
     /// </summary>
     private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;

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
           if (value == null) value = string.Empty;
              if (! _lastModifiedBy.Equals(value))
              {
                  _lastModifiedBy = value;
                  PropertyHasChanged("LastModifiedBy");
              }
         }
     }
     /// <summary>
     /// Set to today when the object is built; ExecuteUpdate replaces it with DateTime.Now on each
     /// update.
     /// </summary>
     private Csla.SmartDate _lastModifiedDate = new Csla.SmartDate(DateTime.Today);

     public DateTime LastModifiedDate
     {
         get
         {
             CanReadProperty("LastModifiedDate", true);

             return _lastModifiedDate.Date;
         }
         set
         {
             CanWriteProperty("LastModifiedDate", true);
            if (! _lastModifiedDate.Equals(value))
            {
                _lastModifiedDate.Date = value;
                PropertyHasChanged("LastModifiedDate");
            }
         }
     }
     /// <summary>
     /// Starts as an empty new collection. FetchChildren replaces it with items read from the
     /// second result set, and UpdateChildren saves it in the same transaction as the parent.
     /// </summary>
     private SSOrderItems _details = SSOrderItems.NewSSOrderItems();
     public SSOrderItems Details
     {
         get
         {
             CanReadProperty("Details", true);
             return _details;
         }
     }

     /// <summary>
     /// One broken rule on any child makes the whole order invalid, so Save refuses it.
     /// </summary>
     public override bool IsValid
     {
         get { return base.IsValid && _details.IsValid; }
     }

     /// <summary>
     /// A change that exists only in a child still makes the order dirty. Save then proceeds, and
     /// the IsDirty test in DataPortal_Update runs ExecuteUpdate too.
     /// </summary>
     public override bool IsDirty
     {
         get { return base.IsDirty || _details.IsDirty; }
     }


     /// <summary>
     /// Every unsaved order returns 0 here until the insert assigns an id.
     /// </summary>
     protected override object GetIdValue()
     {
         return _ssorderId;
     }

     /// <summary>
     /// Reads the property named in e.PropertyName by reflection, so the same rule can serve any
     /// decimal property. For example, 10 passes and 10.01 fails with the message set below.
     /// </summary>
     private static bool CheckPercent(object target, Csla.Validation.RuleArgs e)
     {
         Type t = target.GetType();
         System.Reflection.PropertyInfo piChild = t.GetProperty(e.PropertyName);
         decimal percent = (decimal)piChild.GetValue(target,null);
        if (percent > 10)
        {
            e.Description = e.PropertyFriendlyName + " must be less than or equal to 1,000%";
            return false;
        }
        return true;
     }

     private void AddCustomRules()
     {
         // Together with the MinValue rule that follows, this keeps AdjustPercentage between 0 and
         // 10 inclusive.
         ValidationRules.AddRule(CheckPercent, new Csla.Validation.RuleArgs("AdjustPercentage", "Adjust Percentage"));
         ValidationRules.AddRule
 (Csla.Validation.CommonRules.MinValue<decimal>,
 new Csla.Validation.CommonRules.MinValueRuleArgs<decimal>("AdjustPercentage", 0));
         // ExcludePercentage below 5 breaks this rule.
         ValidationRules.AddRule
 (Csla.Validation.CommonRules.MinValue<decimal>,
 new Csla.Validation.CommonRules.MinValueRuleArgs<decimal>("ExcludePercentage", 5));
         // Years below 1 breaks this rule.
         ValidationRules.AddRule
 (Csla.Validation.CommonRules.IntegerMinValue,
 new Csla.Validation.CommonRules.IntegerMinValueRuleArgs("Years", 1));
     }

     private void AddCommonRules()
     {
         // Caps MonthList at 8000 characters.
         ValidationRules.AddRule
 (Csla.Validation.CommonRules.StringMaxLength,
 new Csla.Validation.CommonRules.MaxLengthRuleArgs("MonthList", 8000));


         // LastModifiedBy must be non-empty and at most 50 characters.
         ValidationRules.AddRule
         (Csla.Validation.CommonRules.StringRequired, "LastModifiedBy");
         ValidationRules.AddRule
         (Csla.Validation.CommonRules.StringMaxLength,
         new Csla.Validation.CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));


     }

     /// <summary>
     /// Registers the common rules first, then the custom ones.
     /// </summary>
     protected override void AddBusinessRules()
     {
         AddCommonRules();
         AddCustomRules();
     }


     protected override void AddAuthorizationRules()
     {
     }

     /// <summary>
     /// These four checks each return true, so the SecurityException branches in the factory
     /// methods and in Save are not reached as written.
     /// </summary>
     public static bool CanGetObject()
     {
         return true;
     }

     public static bool CanAddObject()
     {
         return true;
     }

     public static bool CanEditObject()
     {
         return true;
     }

     public static bool CanDeleteObject()
     {
         return true;
     }   

	/// <summary>
	/// Serializable so it can cross the data portal. SSOrderID -1 selects GetSSOBackOrder, 0
	/// selects GetSSOrderNew, and any other id selects GetSSOrder with that id.
	/// </summary>
	[Serializable]
	protected class Criteria
	{       
		public int CompanyID;
		public int SSOrderID;

		/// <summary>
		/// The order id comes first. Delete passes 0 for the company because ExecuteDelete sends
		/// only the order id.
		/// </summary>
		public Criteria(int ssorderid, int companyid)
		{
            CompanyID = companyid;
            SSOrderID = ssorderid;
            
		}
	}
 }
}
