/*
 * Holds one farm-plan response record as a CSLA editable root object, exposing string, Guid and
 * int fields through properties that check read and write permission and mark the object changed
 * only when a value really differs. Values arrive either from a SOAP-style XML document through
 * ReadResponse, which walks the header and body recursively and fills every property whose name
 * matches an element, or from the database through DataPortal_Fetch and the GetFarmPlanResponse
 * stored procedure. Static factory methods and Save check the Can* methods and then go through
 * DataPortal, which calls the DataPortal_* methods. The fetch, insert, update and delete paths
 * each open their own connection and transaction, run one stored procedure, and roll back and
 * rethrow on failure. Insert and update send empty strings, a zero Id and an empty Guid as
 * database NULL, and string length limits are checked as validation rules after create, fetch and
 * every property change.
 */
#region using

using System;
using System.Xml;
using System.Reflection;
using System.Data.SqlClient;
using System.ComponentModel;
using Csla;
using Csla.Data;
using Csla.Security;
using Csla.Validation;

#endregion

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// FarmPlanResponse (editable root object).<br/>
    /// This is a generated <see cref="FarmPlanResponse"/> business object.
    /// </summary>
    [Serializable]
    public class FarmPlanResponse : BusinessBase<FarmPlanResponse>
    {
        #region Business Properties

        /// <summary>
        /// Backing field for Id; it starts at 0, and AddInsertParameters and AddUpdateParameters
        /// send 0 as NULL, so a new object with no Id assigned is saved with a NULL Id.
        /// </summary>
        private int _id = default(Int32);
        /// <summary>
        /// Gets the Database ID value.
        /// </summary>
        [DataObjectField(true,false)]
		public Guid DatabaseId
		{
			// Read-only from outside: the value is set once by the field initializer with
			// Guid.NewGuid and replaced only by FetchObject, which also makes it the key used by
			// GetIdValue and DataPortal_DeleteSelf.
			get
			{
				// Passing true makes CSLA throw a SecurityException when the current user may not
				// read this property instead of returning false; AddAuthorizationRules adds no
				// rules, so reads go through here.
				CanReadProperty("DatabaseId", true);
				return _databaseId;
			}
		}

		/// <summary>
		/// Gets or sets the Farm Plan Transaction ID value.
		/// </summary>
		/// <value>The Farm Plan Transaction ID.</value>
		public Guid FarmplantransactionId
		{
			get
			{
				// Same read check as DatabaseId; an unset value is Guid.Empty, which is saved as
				// NULL.
				CanReadProperty("FarmplantransactionId", true);
				return _farmplantransactionId;
			}
			set
			{
				CanWriteProperty("FarmplantransactionId", true);
				// The Equals check keeps a repeated assignment of the same Guid from marking the
				// object dirty, so a save after it does not run the update procedure.
				if (!_farmplantransactionId.Equals(value))
				{
					_farmplantransactionId = value;
					// PropertyHasChanged marks the object dirty, rechecks the validation rules
					// registered for this property name and raises the change notification; the
					// name must match the property exactly for all three to line up.
					PropertyHasChanged("FarmplantransactionId");
				}
			}
		}

		/// <summary>
		/// Gets or sets the Authorization Number value.
		/// </summary>
		/// <value>The Authorization Number.</value>
		public string authorizationNumber
		{
			get
			{
				CanReadProperty("authorizationNumber", true);
				return _authorizationNumber;
			}
			set
			{ 
			   CanWriteProperty("authorizationNumber", true);
			   // Null is turned into an empty string so the backing field is never null; the
			   // Equals call below and the Length checks in the parameter builders depend on that.
			   // Setting null on an empty field therefore changes nothing and leaves the object
			   // clean.
			   if(value == null) value = string.Empty;
			   if (!_authorizationNumber.Equals(value))
			   {
			       _authorizationNumber = value;
			       // A value longer than six characters is still stored; the StringMaxLength rule
			       // rechecked by PropertyHasChanged then marks the object invalid.
			       PropertyHasChanged("authorizationNumber");
			   }
			}
		}

		/// <summary>
		/// Gets or sets the Time Stamp value.
		/// </summary>
		/// <value>The Time Stamp.</value>
		public string TimeStamp
		{
			get
			{
				CanReadProperty("TimeStamp", true);
				return _timeStamp;
			}
			set
			{ 
			   CanWriteProperty("TimeStamp", true);
			   // Same null-to-empty rule as the other string setters; unlike them, the insert and
			   // update parameter builders send this value without turning an empty string into
			   // NULL.
			   if(value == null) value = string.Empty;
			   if (!_timeStamp.Equals(value))
			   {
			       _timeStamp = value;
			       PropertyHasChanged("TimeStamp");
			   }
			}
		}

		/// <summary>
		/// Gets or sets the Credit Plan Description value.
		/// </summary>
		/// <value>The Credit Plan Description.</value>
		public string creditPlanDescription
		{
			get
			{
				CanReadProperty("creditPlanDescription", true);
				return _creditPlanDescription;
			}
			set
			{ 
			   CanWriteProperty("creditPlanDescription", true);
			   if(value == null) value = string.Empty;
			   // Values over 100 characters are kept but break the length rule registered in
			   // AddCommonRules.
			   if (!_creditPlanDescription.Equals(value))
			   {
			       _creditPlanDescription = value;
			       PropertyHasChanged("creditPlanDescription");
			   }
			}
		}

		/// <summary>
		/// Gets or sets the Credit Plan Number value.
		/// </summary>
		/// <value>The Credit Plan Number.</value>
		public string creditPlanNumber
		{
			get
			{
				CanReadProperty("creditPlanNumber", true);
				return _creditPlanNumber;
			}
			set
			{ 
			   CanWriteProperty("creditPlanNumber", true);
			   if(value == null) value = string.Empty;
			   // Limited to five characters by AddCommonRules; for example "123456" is stored here
			   // and then leaves the object invalid until it is shortened.
			   if (!_creditPlanNumber.Equals(value))
			   {
			       _creditPlanNumber = value;
			       PropertyHasChanged("creditPlanNumber");
			   }
			}
		}

		/// <summary>
		/// Gets or sets the DBC Description value.
		/// </summary>
		/// <value>The DBC Description.</value>
		public string dbcDescription
		{
			get
			{
				CanReadProperty("dbcDescription", true);
				return _dbcDescription;
			}
			set
			{ 
			   CanWriteProperty("dbcDescription", true);
			   if(value == null) value = string.Empty;
			   // Limited to 41 characters by AddCommonRules.
			   if (!_dbcDescription.Equals(value))
			   {
			       _dbcDescription = value;
			       PropertyHasChanged("dbcDescription");
			   }
			}
		}

		/// <summary>
		/// Gets or sets the Descriptive Billing Code value.
		/// </summary>
		/// <value>The Descriptive Billing Code.</value>
		public string descriptiveBillingCode
		{
			get
			{
				CanReadProperty("descriptiveBillingCode", true);
				return _descriptiveBillingCode;
			}
			set
			{ 
			   CanWriteProperty("descriptiveBillingCode", true);
			   if(value == null) value = string.Empty;
			   // Limited to five characters by AddCommonRules.
			   if (!_descriptiveBillingCode.Equals(value))
			   {
			       _descriptiveBillingCode = value;
			       PropertyHasChanged("descriptiveBillingCode");
			   }
			}
		}

		/// <summary>
		/// Gets or sets the Id value.
		/// </summary>
		/// <value>The Id.</value>
		public int Id
		{
			get
			{
				CanReadProperty("Id", true);
				return _id;
			}
			set
			{
				CanWriteProperty("Id", true);
				// No null handling is needed for an int; assigning 0 counts as a change only if
				// the field was not already 0, and 0 itself is saved as NULL.
				if (!_id.Equals(value))
				{
					_id = value;
					PropertyHasChanged("Id");
				}
			}
		}

		/// <summary>
		/// Gets or sets the Reference Number value.
		/// </summary>
		/// <value>The Reference Number.</value>
		public string referenceNumber
		{
			get
			{
				CanReadProperty("referenceNumber", true);
				return _referenceNumber;
			}
			set
			{ 
			   CanWriteProperty("referenceNumber", true);
			   if(value == null) value = string.Empty;
			   // Limited to six characters by AddCommonRules.
			   if (!_referenceNumber.Equals(value))
			   {
			       _referenceNumber = value;
			       PropertyHasChanged("referenceNumber");
			   }
			}
		}

		/// <summary>
		/// Gets or sets the Status Code value.
		/// </summary>
		/// <value>The Status Code.</value>
		public string statusCode
		{
			get
			{
				CanReadProperty("statusCode", true);
				return _statusCode;
			}
			set
			{ 
			   CanWriteProperty("statusCode", true);
			   if(value == null) value = string.Empty;
			   // Limited to 50 characters, the same as statusMessage.
			   if (!_statusCode.Equals(value))
			   {
			       _statusCode = value;
			       PropertyHasChanged("statusCode");
			   }
			}
		}

		/// <summary>
		/// Gets or sets the Status Message value.
		/// </summary>
		/// <value>The Status Message.</value>
		public string statusMessage
		{
			get
			{
				CanReadProperty("statusMessage", true);
				return _statusMessage;
			}
			set
			{ 
			   CanWriteProperty("statusMessage", true);
			   if(value == null) value = string.Empty;
			   if (!_statusMessage.Equals(value))
			   {
			       _statusMessage = value;
			       PropertyHasChanged("statusMessage");
			   }
			}
		}

		/// <summary>
		/// Gets or sets the Terms Conditions value.
		/// </summary>
		/// <value>The Terms Conditions.</value>
		public string termsConditions
		{
			get
			{
				CanReadProperty("termsConditions", true);
				return _termsConditions;
			}
			set
			{ 
			   CanWriteProperty("termsConditions", true);
			   if(value == null) value = string.Empty;
			   // Limited to 1024 characters by AddCommonRules.
			   if (!_termsConditions.Equals(value))
			   {
			       _termsConditions = value;
			       PropertyHasChanged("termsConditions");
			   }
			}
		}

		/// <summary>
		/// Gets or sets the Transaction Date value.
		/// </summary>
		/// <value>The Transaction Date.</value>
		public string transactionDate
		{
			get
			{
				CanReadProperty("transactionDate", true);
				return _transactionDate;
			}
			set
			{ 
			   CanWriteProperty("transactionDate", true);
			   if(value == null) value = string.Empty;
			   // Kept as text, not a DateTime, so ReadObject copies the element text unchanged and
			   // no date parsing happens; the only check is the 23-character length rule.
			   if (!_transactionDate.Equals(value))
			   {
			       _transactionDate = value;
			       PropertyHasChanged("transactionDate");
			   }
			}
		}

		/// <summary>
		/// Gets or sets the Activity value.
		/// </summary>
		/// <value>The Activity.</value>
		public string Activity
		{
			get
			{
				CanReadProperty("Activity", true);
				return _activity;
			}
			set
			{ 
			   CanWriteProperty("Activity", true);
			   if(value == null) value = string.Empty;
			   // This and the other header-level strings (ActivityMsgVersion, ISFmsgVersion,
			   // Locale, Service, SourceID, SourceSystem, TimeStamp) share a 255-character limit.
			   if (!_activity.Equals(value))
			   {
			       _activity = value;
			       PropertyHasChanged("Activity");
			   }
			}
		}

		/// <summary>
		/// Gets or sets the Activity Msg Version value.
		/// </summary>
		/// <value>The Activity Msg Version.</value>
		public string ActivityMsgVersion
		{
			get
			{
				CanReadProperty("ActivityMsgVersion", true);
				return _activityMsgVersion;
			}
			set
			{ 
			   CanWriteProperty("ActivityMsgVersion", true);
			   if(value == null) value = string.Empty;
			   if (!_activityMsgVersion.Equals(value))
			   {
			       _activityMsgVersion = value;
			       PropertyHasChanged("ActivityMsgVersion");
			   }
			}
		}

		/// <summary>
		/// Gets or sets the ISF Msg Version value.
		/// </summary>
		/// <value>The ISF Msg Version.</value>
		public string ISFmsgVersion
		{
			get
			{
				CanReadProperty("ISFmsgVersion", true);
				return _iSFmsgVersion;
			}
			set
			{ 
			   CanWriteProperty("ISFmsgVersion", true);
			   if(value == null) value = string.Empty;
			   if (!_iSFmsgVersion.Equals(value))
			   {
			       _iSFmsgVersion = value;
			       PropertyHasChanged("ISFmsgVersion");
			   }
			}
		}

		/// <summary>
		/// Gets or sets the Locale value.
		/// </summary>
		/// <value>The Locale.</value>
		public string Locale
		{
			get
			{
				CanReadProperty("Locale", true);
				return _locale;
			}
			set
			{ 
			   CanWriteProperty("Locale", true);
			   if(value == null) value = string.Empty;
			   if (!_locale.Equals(value))
			   {
			       _locale = value;
			       PropertyHasChanged("Locale");
			   }
			}
		}

		/// <summary>
		/// Gets or sets the Service value.
		/// </summary>
		/// <value>The Service.</value>
		public string Service
		{
			get
			{
				CanReadProperty("Service", true);
				return _service;
			}
			set
			{ 
			   CanWriteProperty("Service", true);
			   if(value == null) value = string.Empty;
			   if (!_service.Equals(value))
			   {
			       _service = value;
			       PropertyHasChanged("Service");
			   }
			}
		}

		/// <summary>
		/// Gets or sets the Source Id value.
		/// </summary>
		/// <value>The Source Id.</value>
		public string SourceID
		{
			get
			{
				CanReadProperty("SourceID", true);
				// Exact, case-sensitive property name used by ReadObject's reflection lookup, so
				// an element must be spelled "SourceID" to land here.
				return _sourceID;
			}
			set
			{ 
			   CanWriteProperty("SourceID", true);
			   if(value == null) value = string.Empty;
			   if (!_sourceID.Equals(value))
			   {
			       _sourceID = value;
			       PropertyHasChanged("SourceID");
			   }
			}
		}

		/// <summary>
		/// Gets or sets the Source System value.
		/// </summary>
		/// <value>The Source System.</value>
		public string SourceSystem
		{
			get
			{
				CanReadProperty("SourceSystem", true);
				return _sourceSystem;
			}
			set
			{ 
			   CanWriteProperty("SourceSystem", true);
			   if(value == null) value = string.Empty;
			   if (!_sourceSystem.Equals(value))
			   {
			       _sourceSystem = value;
			       PropertyHasChanged("SourceSystem");
			   }
			}
		}

		/// <summary>
		/// Gets or sets the Merchant Number value.
		/// </summary>
		/// <value>The Merchant Number.</value>
		public string merchantNumber
		{
			get
			{
				CanReadProperty("merchantNumber", true);
				return _merchantNumber;
			}
			set
			{ 
			   CanWriteProperty("merchantNumber", true);
			   if(value == null) value = string.Empty;
			   // Limited to eight characters by AddCommonRules, under this lower-case property
			   // name.
			   if (!_merchantNumber.Equals(value))
			   {
			       _merchantNumber = value;
			       PropertyHasChanged("merchantNumber");
			   }
			}
		}

		/// <summary>
		/// Gets or sets the Merchant Number value.
		/// </summary>
		/// <value>The Merchant Number.</value>
		public string MerchantNumber
		{
			get
			{
				CanReadProperty("MerchantNumber", true);
				// Reads and writes the same _merchantNumber field as merchantNumber, so a value
				// set through either property is returned by both; change notification here is
				// raised under the name "MerchantNumber".
				return _merchantNumber;
			}
			set
			{ 
			   CanWriteProperty("MerchantNumber", true);
			   if(value == null) value = string.Empty;
			   if (!_merchantNumber.Equals(value))
			   {
			       _merchantNumber = value;
			       PropertyHasChanged("MerchantNumber");
			   }
			}
		}

		/// <summary>
		/// Gets or sets the faultcode value.
		/// </summary>
		/// <value>The faultcode.</value>
		public string faultcode
		{
			get
			{
				CanReadProperty("faultcode", true);
				return _faultcode;
			}
			set
			{ 
			   CanWriteProperty("faultcode", true);
			   if(value == null) value = string.Empty;
			   // No length rule is registered for faultcode, faultstring, faultactor, errorType or
			   // errorDescription, so these accept text of any length.
			   if (!_faultcode.Equals(value))
			   {
			       _faultcode = value;
			       PropertyHasChanged("faultcode");
			   }
			}
		}

		/// <summary>
		/// Gets or sets the faultstring value.
		/// </summary>
		/// <value>The faultstring.</value>
		public string faultstring
		{
			get
			{
				CanReadProperty("faultstring", true);
				return _faultstring;
			}
			set
			{ 
			   CanWriteProperty("faultstring", true);
			   if(value == null) value = string.Empty;
			   if (!_faultstring.Equals(value))
			   {
			       _faultstring = value;
			       PropertyHasChanged("faultstring");
			   }
			}
		}

		/// <summary>
		/// Gets or sets the faultactor value.
		/// </summary>
		/// <value>The faultactor.</value>
		public string faultactor
		{
			get
			{
				CanReadProperty("faultactor", true);
				return _faultactor;
			}
			set
			{ 
			   CanWriteProperty("faultactor", true);
			   if(value == null) value = string.Empty;
			   if (!_faultactor.Equals(value))
			   {
			       _faultactor = value;
			       PropertyHasChanged("faultactor");
			   }
			}
		}

		/// <summary>
		/// Gets or sets the errorType value.
		/// </summary>
		/// <value>The errorType.</value>
		public string errorType
		{
			get
			{
				CanReadProperty("errorType", true);
				return _errorType;
			}
			set
			{ 
			   CanWriteProperty("errorType", true);
			   if(value == null) value = string.Empty;
			   if (!_errorType.Equals(value))
			   {
			       _errorType = value;
			       PropertyHasChanged("errorType");
			   }
			}
		}

		/// <summary>
		/// Gets or sets the errorDescription value.
		/// </summary>
		/// <value>The errorDescription.</value>
		public string errorDescription
		{
			get
			{
				CanReadProperty("errorDescription", true);
				return _errorDescription;
			}
			set
			{ 
			   CanWriteProperty("errorDescription", true);
			   if(value == null) value = string.Empty;
			   if (!_errorDescription.Equals(value))
			   {
			       _errorDescription = value;
			       PropertyHasChanged("errorDescription");
			   }
			}
		}

		/// <summary>
		/// Gets or sets the Repayment Terms value.
		/// </summary>
		/// <value>The Repayment Terms.</value>
		public string repaymentTerms
		{
			get
			{
				CanReadProperty("repaymentTerms", true);
				return _repaymentTerms;
			}
			set
			{ 
			   CanWriteProperty("repaymentTerms", true);
			   if(value == null) value = string.Empty;
			   // Limited to 2000 characters, the largest limit in AddCommonRules.
			   if (!_repaymentTerms.Equals(value))
			   {
			       _repaymentTerms = value;
			       PropertyHasChanged("repaymentTerms");
			   }
			}
		}

        /// <summary>
        /// Returns the identity value of the object.
        /// </summary>        
        protected override object GetIdValue()
        {
            // CSLA uses this value as the object's identity when comparing business objects, so
            // two instances with the same Database_ID count as the same object.
            return _databaseId;
        }

        /// <summary>
        /// Walks the nodes depth first: each element whose local name equals a public property name
        /// gets its text assigned through that property's setter, so permission checks, null
        /// handling and PropertyHasChanged all run. Because later matches overwrite earlier ones,
        /// the last matching element in document order wins. For example, a statusCode element with
        /// text "00" calls the statusCode setter with "00", after which the element's own text node
        /// is visited and matches nothing.
        /// </summary>
        void ReadObject(XmlNodeList nodes)
        {
            foreach (XmlNode node in nodes)
            {
                Type type = this.GetType();
                // GetProperty matches the name case-sensitively, so elements named
                // "merchantNumber" and "MerchantNumber" reach different properties, though both
                // end up in the same field.
                PropertyInfo pinfo = type.GetProperty(node.LocalName);
                
                if (pinfo != null)
                {
                    // Only String, Int32, Decimal and DateTime properties are set; the Guid
                    // properties DatabaseId and FarmplantransactionId match no case and are left
                    // unchanged by XML input.
                    switch (pinfo.PropertyType.Name)
                    {
                        case "String":
                            // InnerText joins the text of all descendants, so an element that
                            // matches a property and also has child elements passes their combined
                            // text.
                            pinfo.SetValue(this, node.InnerText, null);
                            break;
                        case "Int32":
                            // Convert.ToInt32 throws FormatException for text such as "abc" and
                            // OverflowException for values beyond the Int32 range; either one ends
                            // the whole read in ReadResponse's catch block. Text "42" sets Id to
                            // 42.
                            pinfo.SetValue(this, Convert.ToInt32(node.InnerText), null);
                            break;
                        case "Decimal":
                            pinfo.SetValue(this, Convert.ToDecimal(node.InnerText), null);
                            break;
                        case "DateTime":
                            pinfo.SetValue(this, Convert.ToDateTime(node.InnerText), null);
                            break;
                    }
                }
				
				// Recursion goes into every child list, so a matching element at any depth under
				// the header or body is found; leaf text nodes have no children, which ends each
				// branch.
				if (node.ChildNodes != null)
                {
                    ReadObject(node.ChildNodes);
                }
            }
        }
        
        /// <summary>
        /// Expects the document's second top-level node to be the envelope (the first being, for
        /// example, an XML declaration) and the envelope's first two children to be the header and
        /// then the body. If that layout differs, an index is out of range or a cast fails, and the
        /// catch block ends the read quietly with whatever properties were already assigned left in
        /// place.
        /// </summary>
        public void ReadResponse(XmlDocument document)
        {
            try
            {
                XmlNode envNode = document.ChildNodes[1];     // Envelope
                XmlNode headNode = envNode.ChildNodes[0];     // Header
                XmlNode bodyNode = envNode.ChildNodes[1];     // Body

                // The header is read before the body, so a property name that appears in both ends
                // up with the body's value.
                ReadObject(headNode.ChildNodes);
                ReadObject(bodyNode.ChildNodes);
            }
            catch
            { }
        }
        
        #endregion

        #region Validation Rules

        /// <summary>
        /// Add custom validation rules.
        /// </summary>
        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Add common validation rules.
        /// </summary>
        private void AddCommonRules()
        {
          // Each rule limits one property's string length; a broken rule does not block assignment
          // but makes the object invalid. The limits run from 5 characters for creditPlanNumber
          // and descriptiveBillingCode up to 2000 for repaymentTerms, and a property not listed
          // here has no length limit.
          ValidationRules.AddRule(CommonRules.StringMaxLength,
                      new CommonRules.MaxLengthRuleArgs("authorizationNumber", 6));
          ValidationRules.AddRule(CommonRules.StringMaxLength,
                      new CommonRules.MaxLengthRuleArgs("creditPlanDescription", 100));
          ValidationRules.AddRule(CommonRules.StringMaxLength,
                      new CommonRules.MaxLengthRuleArgs("creditPlanNumber", 5));
          ValidationRules.AddRule(CommonRules.StringMaxLength,
                      new CommonRules.MaxLengthRuleArgs("dbcDescription", 41));
          ValidationRules.AddRule(CommonRules.StringMaxLength,
                      new CommonRules.MaxLengthRuleArgs("descriptiveBillingCode", 5));
          ValidationRules.AddRule(CommonRules.StringMaxLength,
                      new CommonRules.MaxLengthRuleArgs("referenceNumber", 6));
          ValidationRules.AddRule(CommonRules.StringMaxLength,
                      new CommonRules.MaxLengthRuleArgs("statusCode", 50));
          ValidationRules.AddRule(CommonRules.StringMaxLength,
                      new CommonRules.MaxLengthRuleArgs("statusMessage", 50));
          ValidationRules.AddRule(CommonRules.StringMaxLength,
                      new CommonRules.MaxLengthRuleArgs("termsConditions", 1024));
          ValidationRules.AddRule(CommonRules.StringMaxLength,
                      new CommonRules.MaxLengthRuleArgs("transactionDate", 23));
          ValidationRules.AddRule(CommonRules.StringMaxLength,
                      new CommonRules.MaxLengthRuleArgs("Activity", 255));
          ValidationRules.AddRule(CommonRules.StringMaxLength,
                      new CommonRules.MaxLengthRuleArgs("ActivityMsgVersion", 255));
          ValidationRules.AddRule(CommonRules.StringMaxLength,
                      new CommonRules.MaxLengthRuleArgs("ISFmsgVersion", 255));
          ValidationRules.AddRule(CommonRules.StringMaxLength,
                      new CommonRules.MaxLengthRuleArgs("Locale", 255));
          ValidationRules.AddRule(CommonRules.StringMaxLength,
                      new CommonRules.MaxLengthRuleArgs("Service", 255));
          ValidationRules.AddRule(CommonRules.StringMaxLength,
                      new CommonRules.MaxLengthRuleArgs("SourceID", 255));
          ValidationRules.AddRule(CommonRules.StringMaxLength,
                      new CommonRules.MaxLengthRuleArgs("SourceSystem", 255));
          ValidationRules.AddRule(CommonRules.StringMaxLength,
                      new CommonRules.MaxLengthRuleArgs("TimeStamp", 255));
          // The limit is registered under "merchantNumber", so it is rechecked when that property
          // changes, while changes through MerchantNumber recheck only rules for that name.
          ValidationRules.AddRule(CommonRules.StringMaxLength,
                      new CommonRules.MaxLengthRuleArgs("merchantNumber", 8));
          ValidationRules.AddRule(CommonRules.StringMaxLength,
                      new CommonRules.MaxLengthRuleArgs("repaymentTerms", 2000));
        }

        /// <summary>
        /// Allows the set up of custom business rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Common rules are registered before custom ones, so the length checks come first for
            // each property.
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Authorization Rules

        /// <summary>
        /// Allows the set up of authorization rules.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }        

        /// <summary>
        /// Determines whether the current user can get (retrieve) the object.
        /// </summary>
        /// <returns>True if user is allowed to get; otherwise, False</returns>
        public static bool CanGetObject()
        {
            // Every Can* method returns true, so the SecurityException branches in the factories
            // and Save are never taken as things stand; a permission check added here takes effect
            // in all of them at once.
            return true;
        }

        /// <summary>
        /// Determines whether the current user can add the object.
        /// </summary>
        /// <returns>True if user is allowed to add; otherwise, False.</returns>
        public static bool CanAddObject()
        {
            return true;
        }

        /// <summary>
        /// Determines whether the current user can change (update) the object.
        /// </summary>
        /// <returns>True if user is allowed to change; otherwise, False.</returns>
        public static bool CanEditObject()
        {
            return true;
        }

        /// <summary>
        /// Determines whether the current user can remove (delete) the object.
        /// </summary>
        /// <returns>True if user is allowed to remove; otherwise, False.</returns>
        public static bool CanDeleteObject()
        {
            return true;
        }

        #endregion

		/// <summary>
        /// Criteria specification used in Data Portal.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            /// <summary>
            /// Serializable so DataPortal can pass it to wherever the data access runs; the Guid is
            /// the only key used by fetch and delete.
            /// </summary>
            public Guid DatabaseId;
            
            /// <summary>
            /// Used by both GetFarmPlanResponse and DeleteFarmPlanResponse as well as
            /// DataPortal_DeleteSelf.
            /// </summary>
            public Criteria(Guid databaseId)
            {
                this.DatabaseId = databaseId;
            }
        }

        #region Variables

        private Guid _databaseId = Guid.NewGuid();
		/// <summary>
		/// Guid.Empty stands for "no transaction" and is sent to the database as NULL by both
		/// parameter builders.
		/// </summary>
		private Guid _farmplantransactionId = System.Guid.Empty;
		/// <summary>
		/// Every string field starts as an empty string, not null, so the setters' Equals calls and
		/// the parameter builders' Length checks work before any value has been assigned.
		/// </summary>
		private string _authorizationNumber = string.Empty;
		private string _creditPlanDescription = string.Empty;
		private string _creditPlanNumber = string.Empty;
		private string _dbcDescription = string.Empty;
		private string _descriptiveBillingCode = string.Empty;
		private string _referenceNumber = string.Empty;
		private string _statusCode = string.Empty;
		private string _statusMessage = string.Empty;
		private string _termsConditions = string.Empty;
		private string _transactionDate = string.Empty;
		private string _activity = string.Empty;
		private string _activityMsgVersion = string.Empty;
		private string _iSFmsgVersion = string.Empty;
		private string _locale = string.Empty;
		private string _service = string.Empty;
		private string _sourceID = string.Empty;
		private string _sourceSystem = string.Empty;
		private string _timeStamp = string.Empty;
		private string _merchantNumber = string.Empty;
		private string _faultcode = string.Empty;
		private string _faultstring = string.Empty;
		private string _faultactor = string.Empty;
		private string _errorType = string.Empty;
		private string _errorDescription = string.Empty;
		private string _repaymentTerms = string.Empty;
        
		#endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="FarmPlanResponse"/> object, which is saved to the database when <see cref="Save"/> is called.
        /// </summary>
        /// <returns>A reference to the created <see cref="FarmPlanResponse"/> object.</returns>
        public static FarmPlanResponse NewFarmPlanResponse()
        {
            // DataPortal.Create ends in DataPortal_Create, which is marked RunLocal, so creating a
            // new object never touches the database.
            if (!CanAddObject())
              throw new System.Security.SecurityException("User not authorized to add a FarmPlanResponse");

            return DataPortal.Create<FarmPlanResponse>();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="FarmPlanResponse"/> object from the database, based on given criteria.
        /// </summary>
        /// <param name="databaseId">The Database ID.</param>
        /// <returns>A reference to the fetched <see cref="FarmPlanResponse"/> object.</returns>
        public static FarmPlanResponse GetFarmPlanResponse(Guid databaseId)
        {
            if (!CanGetObject())
              throw new System.Security.SecurityException("User not authorized to view a FarmPlanResponse");

            // DataPortal.Fetch finds DataPortal_Fetch by its Criteria parameter type and returns
            // the filled instance.
            return DataPortal.Fetch<FarmPlanResponse>(new Criteria(databaseId));
        }

        /// <summary>
        /// Factory method. Deletes a <see cref="FarmPlanResponse"/> object, based on given parameters.
        /// </summary>
        /// <param name="databaseId">The Database ID.</param>
        public static void DeleteFarmPlanResponse(Guid databaseId)
        {
            if (!CanDeleteObject())
              throw new System.Security.SecurityException("User not authorized to remove a FarmPlanResponse");

            // Deletes the row directly by key without loading the object first, through
            // DataPortal_Delete.
            DataPortal.Delete(new Criteria(databaseId));
        }

        /// <summary>
        /// Factory method. Saves a <see cref="FarmPlanResponse"/> object to the database, based on given parameters.
        /// </summary>
        public override FarmPlanResponse Save()
        {
            // A deleted object must pass CanDeleteObject and a new one CanAddObject, and every
            // save, including deletes and inserts, must also pass CanEditObject because the third
            // check is not restricted to either state.
            if (IsDeleted && !CanDeleteObject())
              throw new System.Security.SecurityException("User not authorized to remove a FarmPlanResponse");
            
			if (IsNew && !CanAddObject())
              throw new System.Security.SecurityException("User not authorized to add a FarmPlanResponse");

            if (!CanEditObject())
              throw new System.Security.SecurityException("User not authorized to update a FarmPlanResponse");

            // The base Save hands the object to DataPortal, which picks DataPortal_DeleteSelf,
            // DataPortal_Insert or DataPortal_Update from IsDeleted and IsNew; callers should keep
            // the returned object, not the one they called Save on.
            return base.Save();
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Creates a new <see cref="FarmPlanResponse"/> object.
        /// </summary>
        /// <remarks> 
        /// Do not use to create a Csla object. Use factory methods instead.
        /// </remarks>
        private FarmPlanResponse()
        { /* Require use of factory methods */ }

        #endregion

		#region Data Access - Create

		/// <summary>
        /// Called when creating a new <see cref="FarmPlanResponse"/> object.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            // Runs every rule once so broken rules show from the start; with all strings empty no
            // length limit is exceeded, so a new object starts valid.
            ValidationRules.CheckRules();
        }

        #endregion

        #region Data Access - Fetch

        /// <summary>
        /// Loads the <see cref="FarmPlanResponse"/> object from the database.
        /// </summary>
        private void DataPortal_Fetch(FarmPlanResponse.Criteria criteria)
        { 
			// One connection per call, closed by the using block even when an exception is thrown.
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // The read runs inside a transaction and commits only after the reader has been
                // fully used.
                using (SqlTransaction tr = cn.BeginTransaction())
                {
                    try
                    {
                        ExecuteFetch(tr, criteria); 
                        tr.Commit();
                    }
                    catch
                    {
                        // Rollback comes before the bare throw, so the caller and DataPortal see
                        // the original exception with its stack trace.
                        tr.Rollback();
                        throw;
                    }
                }
            }
        }

        private void ExecuteFetch(SqlTransaction tr, FarmPlanResponse.Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                // ADO.NET requires a command on a connection with an open local transaction to be
                // enlisted in it; without this line ExecuteReader throws
                // InvalidOperationException.
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetFarmPlanResponse"; 
                // The stored procedure is called with just the key; the row's column names must
                // match those read in FetchObject.
                cm.Parameters.AddWithValue("@Database_ID", criteria.DatabaseId);
                    
                // SafeDataReader returns empty strings, 0 and Guid.Empty for NULL columns, which
                // reverses the empty-to-NULL mapping used on insert and update, so a saved empty
                // value comes back empty.
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
				    // Fields are loaded before CheckRules so the length rules see the stored
				    // values, not the defaults.
				    FetchObject(dr);
                    ValidationRules.CheckRules();
                    // try fetching the children
                    FetchChildren(dr);
                }
            }
        }
        
        /// <summary>
        /// Fetch database data.
        /// </summary>
        /// <param name="dr"></param>
        private void FetchObject(SafeDataReader dr)
        {
            // The result of Read is not checked; when the procedure returns no row the Get calls
            // below throw, and DataPortal_Fetch rolls back and rethrows. Only the first row is
            // used.
            dr.Read();

			// Fields are assigned directly, bypassing the property setters, so no permission
			// checks or PropertyHasChanged calls run and loading alone does not make the object
			// dirty.
			_databaseId = dr.GetGuid("Database_ID");
			_farmplantransactionId = dr.GetGuid("FarmPlanTransaction_ID");
			_authorizationNumber = dr.GetString("authorizationNumber");
			_creditPlanDescription = dr.GetString("creditPlanDescription");
			_creditPlanNumber = dr.GetString("creditPlanNumber");
			_dbcDescription = dr.GetString("dbcDescription");
			_descriptiveBillingCode = dr.GetString("descriptiveBillingCode");
			// A NULL Id column comes back as 0 through SafeDataReader.
			_id = dr.GetInt32("Id");
			_referenceNumber = dr.GetString("referenceNumber");
			_statusCode = dr.GetString("statusCode");
			_statusMessage = dr.GetString("statusMessage");
			_termsConditions = dr.GetString("termsConditions");
			_transactionDate = dr.GetString("transactionDate");
			_activity = dr.GetString("Activity");
			_activityMsgVersion = dr.GetString("ActivityMsgVersion");
			_iSFmsgVersion = dr.GetString("ISFmsgVersion");
			_locale = dr.GetString("Locale");
			_service = dr.GetString("Service");
			_sourceID = dr.GetString("SourceID");
			_sourceSystem = dr.GetString("SourceSystem");
			_timeStamp = dr.GetString("TimeStamp");
			_merchantNumber = dr.GetString("merchantNumber");
			_faultcode = dr.GetString("faultcode");
			_faultstring = dr.GetString("faultstring");
			_faultactor = dr.GetString("faultactor");
			_errorType = dr.GetString("errorType");
			_errorDescription = dr.GetString("errorDescription");
			_repaymentTerms = dr.GetString("repaymentTerms");

        }
        
        /// <summary>
        /// Load child objects.
        /// </summary>
        /// <param name="dr"></param>
        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion

        #region Data Access - Insert

        /// <summary>
        /// Insert a new <see cref="FarmPlanResponse"/> object in database.
        /// </summary>
        protected override void DataPortal_Insert()
        {
            // The insert and UpdateChildren share one transaction, so the row and anything written
            // by UpdateChildren commit together or roll back together.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlTransaction tr = cn.BeginTransaction())
                {
                    try
                    {
                        // The parent row is written before UpdateChildren runs, so child rows can
                        // refer to its key within the same transaction.
                        ExecuteInsert(tr);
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

        private void ExecuteInsert(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // Parameters are bound by name, so the order in which AddInsertParameters adds
                // them does not matter, but each name must match the procedure's parameters.
                cm.CommandText = "AddFarmPlanResponse";            
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Each value is sent as NULL when it is "empty": Guid.Empty for the transaction Guid, 0
        /// for Id, and a zero-length string for the text fields. For example, referenceNumber ""
        /// goes as NULL while "ABC123" goes unchanged. A new field must be added here, in
        /// AddUpdateParameters, in FetchObject and in the field list to round-trip.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm)
        {

			// The key is always sent as is; it is never Guid.Empty for a new object because the
			// field initializer calls Guid.NewGuid.
			cm.Parameters.AddWithValue("@Database_ID", _databaseId);
			if (_farmplantransactionId != System.Guid.Empty)
			{
				cm.Parameters.AddWithValue("@FarmPlanTransaction_ID", _farmplantransactionId);
			}
			else
			{
				cm.Parameters.AddWithValue("@FarmPlanTransaction_ID", DBNull.Value);
			}
			if (_authorizationNumber.Length > 0)
			{
				cm.Parameters.AddWithValue("@authorizationNumber", _authorizationNumber);
			}
			else
			{
				cm.Parameters.AddWithValue("@authorizationNumber", DBNull.Value);
			}
			if (_creditPlanDescription.Length > 0)
			{
				cm.Parameters.AddWithValue("@creditPlanDescription", _creditPlanDescription);
			}
			else
			{
				cm.Parameters.AddWithValue("@creditPlanDescription", DBNull.Value);
			}
			if (_creditPlanNumber.Length > 0)
			{
				cm.Parameters.AddWithValue("@creditPlanNumber", _creditPlanNumber);
			}
			else
			{
				cm.Parameters.AddWithValue("@creditPlanNumber", DBNull.Value);
			}
			if (_dbcDescription.Length > 0)
			{
				cm.Parameters.AddWithValue("@dbcDescription", _dbcDescription);
			}
			else
			{
				cm.Parameters.AddWithValue("@dbcDescription", DBNull.Value);
			}
			if (_descriptiveBillingCode.Length > 0)
			{
				cm.Parameters.AddWithValue("@descriptiveBillingCode", _descriptiveBillingCode);
			}
			else
			{
				cm.Parameters.AddWithValue("@descriptiveBillingCode", DBNull.Value);
			}
			// An Id of 0 is always sent as NULL, so the value 0 itself cannot be stored through
			// this path.
			if (_id != 0)
			{
				cm.Parameters.AddWithValue("@Id", _id);
			}
			else
			{
				cm.Parameters.AddWithValue("@Id", DBNull.Value);
			}
			if (_referenceNumber.Length > 0)
			{
				cm.Parameters.AddWithValue("@referenceNumber", _referenceNumber);
			}
			else
			{
				cm.Parameters.AddWithValue("@referenceNumber", DBNull.Value);
			}
			if (_statusCode.Length > 0)
			{
				cm.Parameters.AddWithValue("@statusCode", _statusCode);
			}
			else
			{
				cm.Parameters.AddWithValue("@statusCode", DBNull.Value);
			}
			if (_statusMessage.Length > 0)
			{
				cm.Parameters.AddWithValue("@statusMessage", _statusMessage);
			}
			else
			{
				cm.Parameters.AddWithValue("@statusMessage", DBNull.Value);
			}
			if (_termsConditions.Length > 0)
			{
				cm.Parameters.AddWithValue("@termsConditions", _termsConditions);
			}
			else
			{
				cm.Parameters.AddWithValue("@termsConditions", DBNull.Value);
			}
			if (_transactionDate.Length > 0)
			{
				cm.Parameters.AddWithValue("@transactionDate", _transactionDate);
			}
			else
			{
				cm.Parameters.AddWithValue("@transactionDate", DBNull.Value);
			}
			if (_activity.Length > 0)
			{
				cm.Parameters.AddWithValue("@Activity", _activity);
			}
			else
			{
				cm.Parameters.AddWithValue("@Activity", DBNull.Value);
			}
			if (_activityMsgVersion.Length > 0)
			{
				cm.Parameters.AddWithValue("@ActivityMsgVersion", _activityMsgVersion);
			}
			else
			{
				cm.Parameters.AddWithValue("@ActivityMsgVersion", DBNull.Value);
			}
			if (_iSFmsgVersion.Length > 0)
			{
				cm.Parameters.AddWithValue("@ISFmsgVersion", _iSFmsgVersion);
			}
			else
			{
				cm.Parameters.AddWithValue("@ISFmsgVersion", DBNull.Value);
			}
			if (_locale.Length > 0)
			{
				cm.Parameters.AddWithValue("@Locale", _locale);
			}
			else
			{
				cm.Parameters.AddWithValue("@Locale", DBNull.Value);
			}
			if (_service.Length > 0)
			{
				cm.Parameters.AddWithValue("@Service", _service);
			}
			else
			{
				cm.Parameters.AddWithValue("@Service", DBNull.Value);
			}
			if (_sourceID.Length > 0)
			{
				cm.Parameters.AddWithValue("@SourceID", _sourceID);
			}
			else
			{
				cm.Parameters.AddWithValue("@SourceID", DBNull.Value);
			}
			if (_sourceSystem.Length > 0)
			{
				cm.Parameters.AddWithValue("@SourceSystem", _sourceSystem);
			}
			else
			{
				cm.Parameters.AddWithValue("@SourceSystem", DBNull.Value);
			}
			// Sent as the string itself, so an empty TimeStamp reaches the database as an empty
			// string rather than NULL.
			cm.Parameters.AddWithValue("@TimeStamp", _timeStamp);
			if (_merchantNumber.Length > 0)
			{
				cm.Parameters.AddWithValue("@merchantNumber", _merchantNumber);
			}
			else
			{
				cm.Parameters.AddWithValue("@merchantNumber", DBNull.Value);
			}
			if (_faultcode.Length > 0)
			{
				cm.Parameters.AddWithValue("@faultcode", _faultcode);
			}
			else
			{
				cm.Parameters.AddWithValue("@faultcode", DBNull.Value);
			}
			if (_faultstring.Length > 0)
			{
				cm.Parameters.AddWithValue("@faultstring", _faultstring);
			}
			else
			{
				cm.Parameters.AddWithValue("@faultstring", DBNull.Value);
			}
			if (_faultactor.Length > 0)
			{
				cm.Parameters.AddWithValue("@faultactor", _faultactor);
			}
			else
			{
				cm.Parameters.AddWithValue("@faultactor", DBNull.Value);
			}
			if (_errorType.Length > 0)
			{
				cm.Parameters.AddWithValue("@errorType", _errorType);
			}
			else
			{
				cm.Parameters.AddWithValue("@errorType", DBNull.Value);
			}
			if (_errorDescription.Length > 0)
			{
				cm.Parameters.AddWithValue("@errorDescription", _errorDescription);
			}
			else
			{
				cm.Parameters.AddWithValue("@errorDescription", DBNull.Value);
			}
			if (_repaymentTerms.Length > 0)
			{
				cm.Parameters.AddWithValue("@repaymentTerms", _repaymentTerms);
			}
			else
			{
				cm.Parameters.AddWithValue("@repaymentTerms", DBNull.Value);
			}
        }

        #endregion
        
        #region Data Access - Update

        /// <summary>
        /// Update a <see cref="FarmPlanResponse"/> object in the database.
        /// </summary>
        protected override void DataPortal_Update()
        {
            // Same connection and transaction pattern as insert, so the update and UpdateChildren
            // commit or roll back together.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlTransaction tr = cn.BeginTransaction())
                {
                    try
                    {
                        // The update procedure runs only when the object is dirty, so a clean save
                        // runs UpdateChildren and commits without touching the row.
                        if (this.IsDirty)  ExecuteUpdate(tr); 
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
        /// Runs the update procedure inside the caller's transaction; it is reached only when
        /// IsDirty is true.
        /// </summary>
        private void ExecuteUpdate(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateFarmPlanResponse";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();        
            }
        }

        /// <summary>
        /// Builds the same named parameters with the same empty-to-NULL rules as
        /// AddInsertParameters; the two lists need to be kept in step when a field is added or
        /// removed.
        /// </summary>
        private void AddUpdateParameters(SqlCommand cm)
        {

			// The key picks out the row to update; it comes from the fetched or inserted object
			// and is never changed by a setter.
			cm.Parameters.AddWithValue("@Database_ID", _databaseId);
			if (_farmplantransactionId != System.Guid.Empty)
			{
				cm.Parameters.AddWithValue("@FarmPlanTransaction_ID", _farmplantransactionId);
			}
			else
			{
				cm.Parameters.AddWithValue("@FarmPlanTransaction_ID", DBNull.Value);
			}
			if (_authorizationNumber.Length > 0)
			{
				cm.Parameters.AddWithValue("@authorizationNumber", _authorizationNumber);
			}
			else
			{
				cm.Parameters.AddWithValue("@authorizationNumber", DBNull.Value);
			}
			if (_creditPlanDescription.Length > 0)
			{
				cm.Parameters.AddWithValue("@creditPlanDescription", _creditPlanDescription);
			}
			else
			{
				cm.Parameters.AddWithValue("@creditPlanDescription", DBNull.Value);
			}
			if (_creditPlanNumber.Length > 0)
			{
				cm.Parameters.AddWithValue("@creditPlanNumber", _creditPlanNumber);
			}
			else
			{
				cm.Parameters.AddWithValue("@creditPlanNumber", DBNull.Value);
			}
			if (_dbcDescription.Length > 0)
			{
				cm.Parameters.AddWithValue("@dbcDescription", _dbcDescription);
			}
			else
			{
				cm.Parameters.AddWithValue("@dbcDescription", DBNull.Value);
			}
			if (_descriptiveBillingCode.Length > 0)
			{
				cm.Parameters.AddWithValue("@descriptiveBillingCode", _descriptiveBillingCode);
			}
			else
			{
				cm.Parameters.AddWithValue("@descriptiveBillingCode", DBNull.Value);
			}
			if (_id != 0)
			{
				cm.Parameters.AddWithValue("@Id", _id);
			}
			else
			{
				cm.Parameters.AddWithValue("@Id", DBNull.Value);
			}
			if (_referenceNumber.Length > 0)
			{
				cm.Parameters.AddWithValue("@referenceNumber", _referenceNumber);
			}
			else
			{
				cm.Parameters.AddWithValue("@referenceNumber", DBNull.Value);
			}
			if (_statusCode.Length > 0)
			{
				cm.Parameters.AddWithValue("@statusCode", _statusCode);
			}
			else
			{
				cm.Parameters.AddWithValue("@statusCode", DBNull.Value);
			}
			if (_statusMessage.Length > 0)
			{
				cm.Parameters.AddWithValue("@statusMessage", _statusMessage);
			}
			else
			{
				cm.Parameters.AddWithValue("@statusMessage", DBNull.Value);
			}
			if (_termsConditions.Length > 0)
			{
				cm.Parameters.AddWithValue("@termsConditions", _termsConditions);
			}
			else
			{
				cm.Parameters.AddWithValue("@termsConditions", DBNull.Value);
			}
			if (_transactionDate.Length > 0)
			{
				cm.Parameters.AddWithValue("@transactionDate", _transactionDate);
			}
			else
			{
				cm.Parameters.AddWithValue("@transactionDate", DBNull.Value);
			}
			if (_activity.Length > 0)
			{
				cm.Parameters.AddWithValue("@Activity", _activity);
			}
			else
			{
				cm.Parameters.AddWithValue("@Activity", DBNull.Value);
			}
			if (_activityMsgVersion.Length > 0)
			{
				cm.Parameters.AddWithValue("@ActivityMsgVersion", _activityMsgVersion);
			}
			else
			{
				cm.Parameters.AddWithValue("@ActivityMsgVersion", DBNull.Value);
			}
			if (_iSFmsgVersion.Length > 0)
			{
				cm.Parameters.AddWithValue("@ISFmsgVersion", _iSFmsgVersion);
			}
			else
			{
				cm.Parameters.AddWithValue("@ISFmsgVersion", DBNull.Value);
			}
			if (_locale.Length > 0)
			{
				cm.Parameters.AddWithValue("@Locale", _locale);
			}
			else
			{
				cm.Parameters.AddWithValue("@Locale", DBNull.Value);
			}
			if (_service.Length > 0)
			{
				cm.Parameters.AddWithValue("@Service", _service);
			}
			else
			{
				cm.Parameters.AddWithValue("@Service", DBNull.Value);
			}
			if (_sourceID.Length > 0)
			{
				cm.Parameters.AddWithValue("@SourceID", _sourceID);
			}
			else
			{
				cm.Parameters.AddWithValue("@SourceID", DBNull.Value);
			}
			if (_sourceSystem.Length > 0)
			{
				cm.Parameters.AddWithValue("@SourceSystem", _sourceSystem);
			}
			else
			{
				cm.Parameters.AddWithValue("@SourceSystem", DBNull.Value);
			}
			// Like insert, TimeStamp is sent without the empty-to-NULL mapping.
			cm.Parameters.AddWithValue("@TimeStamp", _timeStamp);
			if (_merchantNumber.Length > 0)
			{
				cm.Parameters.AddWithValue("@merchantNumber", _merchantNumber);
			}
			else
			{
				cm.Parameters.AddWithValue("@merchantNumber", DBNull.Value);
			}
			if (_faultcode.Length > 0)
			{
				cm.Parameters.AddWithValue("@faultcode", _faultcode);
			}
			else
			{
				cm.Parameters.AddWithValue("@faultcode", DBNull.Value);
			}
			if (_faultstring.Length > 0)
			{
				cm.Parameters.AddWithValue("@faultstring", _faultstring);
			}
			else
			{
				cm.Parameters.AddWithValue("@faultstring", DBNull.Value);
			}
			if (_faultactor.Length > 0)
			{
				cm.Parameters.AddWithValue("@faultactor", _faultactor);
			}
			else
			{
				cm.Parameters.AddWithValue("@faultactor", DBNull.Value);
			}
			if (_errorType.Length > 0)
			{
				cm.Parameters.AddWithValue("@errorType", _errorType);
			}
			else
			{
				cm.Parameters.AddWithValue("@errorType", DBNull.Value);
			}
			if (_errorDescription.Length > 0)
			{
				cm.Parameters.AddWithValue("@errorDescription", _errorDescription);
			}
			else
			{
				cm.Parameters.AddWithValue("@errorDescription", DBNull.Value);
			}
			if (_repaymentTerms.Length > 0)
			{
				cm.Parameters.AddWithValue("@repaymentTerms", _repaymentTerms);
			}
			else
			{
				cm.Parameters.AddWithValue("@repaymentTerms", DBNull.Value);
			}
        }

        #endregion

        #region Data Access - Update & Delete children
		
		/// <summary>
		/// Called inside the insert and update transactions after the parent row is written, so any
		/// child saves added here share its commit or rollback.
		/// </summary>
		private void UpdateChildren(SqlTransaction tr)
        {
        }
        
        #endregion

        #region Data Access - Delete

        /// <summary>
        /// Self deletes the <see cref="FarmPlanResponse"/> object from database.
        /// </summary>
        protected override void DataPortal_DeleteSelf()
        {
            // Builds Criteria from the object's own key so a deleted-then-saved object and the
            // static DeleteFarmPlanResponse both go through DataPortal_Delete.
            DataPortal_Delete(new Criteria(_databaseId));
        }

        /// <summary>
        /// Delete a <see cref="FarmPlanResponse"/> object from database.
        /// </summary>
        /// <param name="criteria"></param>
        private void DataPortal_Delete(FarmPlanResponse.Criteria criteria)
        {
            // Same single-connection, single-transaction pattern as fetch, insert and update.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlTransaction tr = cn.BeginTransaction())
                {
                    try
                    {
                        ExecuteDelete(tr, criteria);
                        // Commit happens only after the delete procedure returns without an
                        // exception.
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

        private void ExecuteDelete(SqlTransaction tr, FarmPlanResponse.Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                // Enlisting the command in the open transaction is required, as in ExecuteFetch.
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeleteFarmPlanResponse";
                // Only the key is passed; which rows are removed is decided by the
                // DeleteFarmPlanResponse procedure.
                cm.Parameters.AddWithValue("@Database_ID", criteria.DatabaseId);
                cm.ExecuteNonQuery();
            }
        }

        #endregion

	}
}
