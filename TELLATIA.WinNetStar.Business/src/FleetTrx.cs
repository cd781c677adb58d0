/*
 * Holds one card transaction header as a CSLA editable root object, with sold-to, ship-to, vehicle
 * and authorization-response fields, plus two child collections, Items and CmtGrps, and persists
 * all three through SQL Server stored procedures. Factory methods go through the CSLA DataPortal:
 * NewFleetTrx runs DataPortal_Create on the client, GetFleetTrx fills the header and then both
 * children from one multi-result-set reader, and Save dispatches to DataPortal_Insert,
 * DataPortal_Update or DataPortal_DeleteSelf. Every string setter turns null into an empty string,
 * marks the object dirty only on a real change, and lets CSLA re-run that property's rules.
 * Validation is a set of max-length rules plus one card-number length rule. Validity and dirtiness
 * combine the header with both collections, so a change in a child alone triggers a header update
 * on save.
 */
using System;
using System.Linq;
using System.Text;
using System.Reflection;
using Csla;
using Csla.Data;
using Csla.Validation;
using TELLATIA.WinNetStar.Business;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Editable root object. The header values live in private fields behind checked properties,
    /// the two child collections hang off it, and all persistence goes through the private
    /// DataPortal_ methods below, which CSLA finds by reflection. Serializable lets the object
    /// travel between the client and a data portal server.
    /// </summary>
    [Serializable()]
    public class FleetTrx : BusinessBase<FleetTrx>
    {
        #region Business Properties and Methods

        #region Properties

        private Int32 _locationId;
		private Guid _trxid = Guid.NewGuid();
		/// <summary>
		/// Every string field starts as String.Empty and the setters turn null into String.Empty,
		/// so these fields are never null. The Equals calls in the setters and the Length checks in
		/// AddInsertParameters and AddUpdateParameters rely on that, and FetchObject keeps the rule
		/// because SafeDataReader returns an empty string for NULL.
		/// </summary>
		private String _docversion = String.Empty;
		private String _appName = String.Empty;
		private String _appversion = String.Empty;
		private String _batchid = String.Empty;
		private String _batchnum = String.Empty;
		private String _merchnumfleet = String.Empty;
		private String _terminalid = String.Empty;
		private String _merchloc = String.Empty;
		private String _currency = String.Empty;
		private String _datetimesettled = String.Empty;
		private String _timezone = String.Empty;
		private String _tid = String.Empty;
		private String _invoicenum = String.Empty;
		private String _typetrx = String.Empty;
		private String _purchasetype = String.Empty;
		private String _merchnumdcn = String.Empty;
		private String _batchnumdcn = String.Empty;
		private String _trxstamptime = String.Empty;
		private String _trxtimezone = String.Empty;
		private String _cardtype = String.Empty;
		private String _cardnumber = String.Empty;
		/// <summary>
		/// Card amount. Unlike Authamt it is always sent to the database as a number, so 0 is
		/// stored as 0 and not as NULL.
		/// </summary>
		private Decimal _cardamount;
		private String _trxpo = String.Empty;
		private String _soldname = String.Empty;
		private String _soldaddress = String.Empty;
		private String _soldcity = String.Empty;
		private String _soldstate = String.Empty;
		private String _soldzip = String.Empty;
		private String _soldcountry = String.Empty;
		private String _shipname = String.Empty;
		private String _shipaddress = String.Empty;
		private String _shipcity = String.Empty;
		private String _shipstate = String.Empty;
		private String _shipzip = String.Empty;
		private String _shipcountry = String.Empty;
		private String _vhodometer = String.Empty;
		private String _vhvin = String.Empty;
		private String _vhunitnum = String.Empty;
		private String _vhmake = String.Empty;
		private String _vhmodel = String.Empty;
		private String _vhyear = String.Empty;
		private String _vhlicensenum = String.Empty;
		private String _supportcmts = String.Empty;
		private String _grpnum = String.Empty;
		private String _authcode = String.Empty;
		private String _refnum = String.Empty;
		private String _approvedtime = String.Empty;
		/// <summary>
		/// Authorized amount. Both parameter builders write a value of exactly 0 as NULL, and
		/// SafeDataReader reads NULL back as 0, so 0 survives a save and a fetch unchanged.
		/// </summary>
		private Decimal _authamt;
		private String _backrefnum = String.Empty;
		private String _adddata = String.Empty;
		private String _respcode = String.Empty;
		private String _bsncardtype = String.Empty;
		private String _acindicator = String.Empty;
		private String _cpstrxid = String.Empty;
		private String _valcode = String.Empty;
		private String _internalid = String.Empty;
		private String _avsstatus = String.Empty;
		private String _merchcatcode = String.Empty;
        private String _approved = String.Empty;
        private String _statusApproved = String.Empty;
        private String _codeApprovedStr = String.Empty;
		private String _trxauthtype = String.Empty;
		private String _scenarioCode = String.Empty;
		private String _lastTransaction = String.Empty;
		private String _respReqId = String.Empty;
		private String _respRefNumber = String.Empty;
		private String _respAuthDateTime = String.Empty;
		private String _respAuthAmount = String.Empty;

        /// <summary>
        /// Flattens the validation messages of the header and of each item in Items into one
        /// string, one description per line, for display. With two broken header rules and one
        /// broken item rule, the result has three lines, header messages first. With no broken
        /// rules it is an empty string. Rules of CmtGrps are not read here.
        /// </summary>
        public String BrokenRules
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (BrokenRule rule in this.BrokenRulesCollection)
                {
                    sb.Append(rule.Description + Environment.NewLine);
                }
                // Items are walked in collection order and each item contributes its own broken
                // rules, so a message broken on three items appears three times.
                foreach (FleetItem item in Items)
                {
                    foreach (BrokenRule itemRule in item.BrokenRulesCollection)
                    {
                        sb.Append(itemRule.Description + Environment.NewLine);
                    }
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Marks Trxid as primary key and not an identity column for designers and data-bound
        /// controls that read DataObjectFieldAttribute. The key value comes from the Guid set in
        /// the field initializer or from the fetched row.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public Guid Trxid
        {
            get
            {
                // With throwOnFalse set to true, CanReadProperty throws a SecurityException
                // instead of returning false when the current user may not read the property.
                // AddAuthorizationRules below registers no per-property rules.
                CanReadProperty("Trxid", true);
                return _trxid;
            }
        }

        /// <summary>
        /// Location key of the transaction. Being numeric, it has no null handling and no
        /// max-length rule.
        /// </summary>
        public Int32 LocationId
        {
            get
            {
                CanReadProperty("LocationId", true);
                return _locationId;
            }
            set
            {
                CanWriteProperty("LocationId", true);
                // Assigning the current value does nothing, so rebinding a form with unchanged
                // data does not make the object dirty. Only a different number reaches
                // PropertyHasChanged.
                if (!_locationId.Equals(value))
                {
                    _locationId = value;
                    // PropertyHasChanged marks the object dirty, re-runs the validation rules
                    // attached to LocationId (none are added) and raises the change notification
                    // for data binding.
                    PropertyHasChanged("LocationId");
                }
            }
        }

		/// <summary>
		/// Limited to 10 characters by AddCommonRules. An empty value is saved as NULL and comes
		/// back as an empty string.
		/// </summary>
		public String Docversion
		{
			get
            {
				CanReadProperty("Docversion", true);
				return _docversion;
            }
			set
            {
				CanWriteProperty("Docversion", true);
				// Normalizing null first keeps the field non-null. Without it, the Equals call
				// below and the Length checks in the parameter builders would throw
				// NullReferenceException. Assigning null when the field already holds an empty
				// string is therefore no change at all and leaves IsDirty as it was.
				if (value == null) value = String.Empty;
				if (! _docversion.Equals(value))
                {
					_docversion = value;
					// Rechecks the max-length rule for Docversion. Assigning an 11-character
					// string breaks the rule at once, and IsValid stays false until a value of 10
					// characters or fewer is set.
					PropertyHasChanged("Docversion");
                }
            }
        }

		/// <summary>
		/// At most 3 characters. A 4-character value is still stored in the field, but it leaves a
		/// broken rule that keeps IsValid false and makes Save refuse the object.
		/// </summary>
		public String AppName
		{
			get
            {
				CanReadProperty("AppName", true);
				return _appName;
            }
			set
            {
				CanWriteProperty("AppName", true);
				if (value == null) value = String.Empty;
				if (! _appName.Equals(value))
                {
					_appName = value;
					PropertyHasChanged("AppName");
                }
            }
        }

		/// <summary>
		/// Up to 30 characters. An empty value is stored as NULL and read back by SafeDataReader as
		/// an empty string.
		/// </summary>
		public String Appversion
		{
			get
            {
				CanReadProperty("Appversion", true);
				return _appversion;
            }
			set
            {
				CanWriteProperty("Appversion", true);
				if (value == null) value = String.Empty;
				if (! _appversion.Equals(value))
                {
					_appversion = value;
					PropertyHasChanged("Appversion");
                }
            }
        }

		/// <summary>
		/// Up to 7 characters, one more than Batchnum allows.
		/// </summary>
		public String Batchid
		{
			get
            {
				CanReadProperty("Batchid", true);
				return _batchid;
            }
			set
            {
				CanWriteProperty("Batchid", true);
				if (value == null) value = String.Empty;
				if (! _batchid.Equals(value))
                {
					_batchid = value;
					PropertyHasChanged("Batchid");
                }
            }
        }

		public String Batchnum
		{
			get
            {
				CanReadProperty("Batchnum", true);
				return _batchnum;
            }
			set
            {
				CanWriteProperty("Batchnum", true);
				if (value == null) value = String.Empty;
				if (! _batchnum.Equals(value))
                {
					_batchnum = value;
					PropertyHasChanged("Batchnum");
                }
            }
        }

		/// <summary>
		/// Up to 6 characters. FetchObject trims this value on read, so padding stored in the
		/// database never reaches the property. A value set here is saved exactly as given, without
		/// trimming.
		/// </summary>
		public String Merchnumfleet
		{
			get
            {
				CanReadProperty("Merchnumfleet", true);
				return _merchnumfleet;
            }
			set
            {
				CanWriteProperty("Merchnumfleet", true);
				if (value == null) value = String.Empty;
				if (! _merchnumfleet.Equals(value))
                {
					_merchnumfleet = value;
					PropertyHasChanged("Merchnumfleet");
                }
            }
        }

		/// <summary>
		/// Up to 6 characters, the same cap as Merchnumfleet.
		/// </summary>
		public String Terminalid
		{
			get
            {
				CanReadProperty("Terminalid", true);
				return _terminalid;
            }
			set
            {
				CanWriteProperty("Terminalid", true);
				if (value == null) value = String.Empty;
				if (! _terminalid.Equals(value))
                {
					_terminalid = value;
					PropertyHasChanged("Terminalid");
                }
            }
        }

		/// <summary>
		/// Up to 3 characters.
		/// </summary>
		public String Merchloc
		{
			get
            {
				CanReadProperty("Merchloc", true);
				return _merchloc;
            }
			set
            {
				CanWriteProperty("Merchloc", true);
				if (value == null) value = String.Empty;
				if (! _merchloc.Equals(value))
                {
					_merchloc = value;
					PropertyHasChanged("Merchloc");
                }
            }
        }

		/// <summary>
		/// Up to 3 characters. It is held as free text and no check is made on its content.
		/// </summary>
		public String Currency
		{
			get
            {
				CanReadProperty("Currency", true);
				return _currency;
            }
			set
            {
				CanWriteProperty("Currency", true);
				if (value == null) value = String.Empty;
				if (! _currency.Equals(value))
                {
					_currency = value;
					PropertyHasChanged("Currency");
                }
            }
        }

		/// <summary>
		/// Kept as text of up to 30 characters. This class never parses it, so whatever date format
		/// the caller supplies is stored as is.
		/// </summary>
		public String Datetimesettled
		{
			get
            {
				CanReadProperty("Datetimesettled", true);
				return _datetimesettled;
            }
			set
            {
				CanWriteProperty("Datetimesettled", true);
				if (value == null) value = String.Empty;
				if (! _datetimesettled.Equals(value))
                {
					_datetimesettled = value;
					PropertyHasChanged("Datetimesettled");
                }
            }
        }

		/// <summary>
		/// Free text of up to 50 characters, paired with Datetimesettled but not validated against
		/// it.
		/// </summary>
		public String Timezone
		{
			get
            {
				CanReadProperty("Timezone", true);
				return _timezone;
            }
			set
            {
				CanWriteProperty("Timezone", true);
				if (value == null) value = String.Empty;
				if (! _timezone.Equals(value))
                {
					_timezone = value;
					PropertyHasChanged("Timezone");
                }
            }
        }

		/// <summary>
		/// Up to 7 characters.
		/// </summary>
		public String Tid
		{
			get
            {
				CanReadProperty("Tid", true);
				return _tid;
            }
			set
            {
				CanWriteProperty("Tid", true);
				if (value == null) value = String.Empty;
				if (! _tid.Equals(value))
                {
					_tid = value;
					PropertyHasChanged("Tid");
                }
            }
        }

		/// <summary>
		/// Up to 20 characters. It is NULL in the database when empty.
		/// </summary>
		public String Invoicenum
		{
			get
            {
				CanReadProperty("Invoicenum", true);
				return _invoicenum;
            }
			set
            {
				CanWriteProperty("Invoicenum", true);
				if (value == null) value = String.Empty;
				if (! _invoicenum.Equals(value))
                {
					_invoicenum = value;
					PropertyHasChanged("Invoicenum");
                }
            }
        }

		/// <summary>
		/// Up to 20 characters, held as text without a list of allowed values.
		/// </summary>
		public String Typetrx
		{
			get
            {
				CanReadProperty("Typetrx", true);
				return _typetrx;
            }
			set
            {
				CanWriteProperty("Typetrx", true);
				if (value == null) value = String.Empty;
				if (! _typetrx.Equals(value))
                {
					_typetrx = value;
					PropertyHasChanged("Typetrx");
                }
            }
        }

		/// <summary>
		/// Up to 20 characters, held as text without a list of allowed values.
		/// </summary>
		public String Purchasetype
		{
			get
            {
				CanReadProperty("Purchasetype", true);
				return _purchasetype;
            }
			set
            {
				CanWriteProperty("Purchasetype", true);
				if (value == null) value = String.Empty;
				if (! _purchasetype.Equals(value))
                {
					_purchasetype = value;
					PropertyHasChanged("Purchasetype");
                }
            }
        }

		/// <summary>
		/// Up to 7 characters. Like Merchnumfleet, it is trimmed when read by FetchObject but not
		/// when set.
		/// </summary>
		public String Merchnumdcn
		{
			get
            {
				CanReadProperty("Merchnumdcn", true);
				return _merchnumdcn;
            }
			set
            {
				CanWriteProperty("Merchnumdcn", true);
				if (value == null) value = String.Empty;
				if (! _merchnumdcn.Equals(value))
                {
					_merchnumdcn = value;
					PropertyHasChanged("Merchnumdcn");
                }
            }
        }

		/// <summary>
		/// Up to 3 characters, half the limit of Batchnum.
		/// </summary>
		public String Batchnumdcn
		{
			get
            {
				CanReadProperty("Batchnumdcn", true);
				return _batchnumdcn;
            }
			set
            {
				CanWriteProperty("Batchnumdcn", true);
				if (value == null) value = String.Empty;
				if (! _batchnumdcn.Equals(value))
                {
					_batchnumdcn = value;
					PropertyHasChanged("Batchnumdcn");
                }
            }
        }

		/// <summary>
		/// Text of up to 30 characters. It is never parsed here.
		/// </summary>
		public String Trxstamptime
		{
			get
            {
				CanReadProperty("Trxstamptime", true);
				return _trxstamptime;
            }
			set
            {
				CanWriteProperty("Trxstamptime", true);
				if (value == null) value = String.Empty;
				if (! _trxstamptime.Equals(value))
                {
					_trxstamptime = value;
					PropertyHasChanged("Trxstamptime");
                }
            }
        }

		/// <summary>
		/// Text of up to 50 characters, matching the limit of Timezone.
		/// </summary>
		public String Trxtimezone
		{
			get
            {
				CanReadProperty("Trxtimezone", true);
				return _trxtimezone;
            }
			set
            {
				CanWriteProperty("Trxtimezone", true);
				if (value == null) value = String.Empty;
				if (! _trxtimezone.Equals(value))
                {
					_trxtimezone = value;
					PropertyHasChanged("Trxtimezone");
                }
            }
        }

		/// <summary>
		/// Up to 30 characters, separate from Bsncardtype, which has its own 20-character limit.
		/// </summary>
		public String Cardtype
		{
			get
            {
				CanReadProperty("Cardtype", true);
				return _cardtype;
            }
			set
            {
				CanWriteProperty("Cardtype", true);
				if (value == null) value = String.Empty;
				if (! _cardtype.Equals(value))
                {
					_cardtype = value;
					PropertyHasChanged("Cardtype");
                }
            }
        }

		/// <summary>
		/// Subject to two rules: the 16-character cap from AddCommonRules, and checkCardNumber,
		/// which needs exactly 8 or 16 characters. An empty value, the default of a new object,
		/// fails checkCardNumber, so a fresh FleetTrx is invalid until this is set.
		/// </summary>
		public String Cardnumber
		{
			get
            {
				CanReadProperty("Cardnumber", true);
				return _cardnumber;
            }
			set
            {
				CanWriteProperty("Cardnumber", true);
				if (value == null) value = String.Empty;
				if (! _cardnumber.Equals(value))
                {
					_cardnumber = value;
					PropertyHasChanged("Cardnumber");
                }
            }
        }

		/// <summary>
		/// Accepts any Decimal. No validation rule is attached, and the value is always written as
		/// a number.
		/// </summary>
		public Decimal Cardamount
		{
			get
            {
				CanReadProperty("Cardamount", true);
				return _cardamount;
            }
			set
            {
				CanWriteProperty("Cardamount", true);
				if (! _cardamount.Equals(value))
                {
					_cardamount = value;
					PropertyHasChanged("Cardamount");
                }
            }
        }

		/// <summary>
		/// Up to 20 characters.
		/// </summary>
		public String Trxpo
		{
			get
            {
				CanReadProperty("Trxpo", true);
				return _trxpo;
            }
			set
            {
				CanWriteProperty("Trxpo", true);
				if (value == null) value = String.Empty;
				if (! _trxpo.Equals(value))
                {
					_trxpo = value;
					PropertyHasChanged("Trxpo");
                }
            }
        }

		/// <summary>
		/// Sold-to name, up to 30 characters. Sold-to and ship-to fields use the same limits pair
		/// by pair.
		/// </summary>
		public String Soldname
		{
			get
            {
				CanReadProperty("Soldname", true);
				return _soldname;
            }
			set
            {
				CanWriteProperty("Soldname", true);
				if (value == null) value = String.Empty;
				if (! _soldname.Equals(value))
                {
					_soldname = value;
					PropertyHasChanged("Soldname");
                }
            }
        }

		/// <summary>
		/// Up to 30 characters.
		/// </summary>
		public String Soldaddress
		{
			get
            {
				CanReadProperty("Soldaddress", true);
				return _soldaddress;
            }
			set
            {
				CanWriteProperty("Soldaddress", true);
				if (value == null) value = String.Empty;
				if (! _soldaddress.Equals(value))
                {
					_soldaddress = value;
					PropertyHasChanged("Soldaddress");
                }
            }
        }

		/// <summary>
		/// Up to 30 characters.
		/// </summary>
		public String Soldcity
		{
			get
            {
				CanReadProperty("Soldcity", true);
				return _soldcity;
            }
			set
            {
				CanWriteProperty("Soldcity", true);
				if (value == null) value = String.Empty;
				if (! _soldcity.Equals(value))
                {
					_soldcity = value;
					PropertyHasChanged("Soldcity");
                }
            }
        }

		/// <summary>
		/// At most 2 characters. A three-letter value breaks the rule, while one letter passes
		/// because there is no minimum.
		/// </summary>
		public String Soldstate
		{
			get
            {
				CanReadProperty("Soldstate", true);
				return _soldstate;
            }
			set
            {
				CanWriteProperty("Soldstate", true);
				if (value == null) value = String.Empty;
				if (! _soldstate.Equals(value))
                {
					_soldstate = value;
					PropertyHasChanged("Soldstate");
                }
            }
        }

		/// <summary>
		/// Up to 10 characters, as text, so leading zeros are kept.
		/// </summary>
		public String Soldzip
		{
			get
            {
				CanReadProperty("Soldzip", true);
				return _soldzip;
            }
			set
            {
				CanWriteProperty("Soldzip", true);
				if (value == null) value = String.Empty;
				if (! _soldzip.Equals(value))
                {
					_soldzip = value;
					PropertyHasChanged("Soldzip");
                }
            }
        }

		/// <summary>
		/// At most 2 characters.
		/// </summary>
		public String Soldcountry
		{
			get
            {
				CanReadProperty("Soldcountry", true);
				return _soldcountry;
            }
			set
            {
				CanWriteProperty("Soldcountry", true);
				if (value == null) value = String.Empty;
				if (! _soldcountry.Equals(value))
                {
					_soldcountry = value;
					PropertyHasChanged("Soldcountry");
                }
            }
        }

		/// <summary>
		/// Ship-to name, up to 30 characters, mirroring Soldname.
		/// </summary>
		public String Shipname
		{
			get
            {
				CanReadProperty("Shipname", true);
				return _shipname;
            }
			set
            {
				CanWriteProperty("Shipname", true);
				if (value == null) value = String.Empty;
				if (! _shipname.Equals(value))
                {
					_shipname = value;
					PropertyHasChanged("Shipname");
                }
            }
        }

		/// <summary>
		/// Up to 30 characters.
		/// </summary>
		public String Shipaddress
		{
			get
            {
				CanReadProperty("Shipaddress", true);
				return _shipaddress;
            }
			set
            {
				CanWriteProperty("Shipaddress", true);
				if (value == null) value = String.Empty;
				if (! _shipaddress.Equals(value))
                {
					_shipaddress = value;
					PropertyHasChanged("Shipaddress");
                }
            }
        }

		/// <summary>
		/// Up to 30 characters.
		/// </summary>
		public String Shipcity
		{
			get
            {
				CanReadProperty("Shipcity", true);
				return _shipcity;
            }
			set
            {
				CanWriteProperty("Shipcity", true);
				if (value == null) value = String.Empty;
				if (! _shipcity.Equals(value))
                {
					_shipcity = value;
					PropertyHasChanged("Shipcity");
                }
            }
        }

		/// <summary>
		/// At most 2 characters, the same rule as Soldstate.
		/// </summary>
		public String Shipstate
		{
			get
            {
				CanReadProperty("Shipstate", true);
				return _shipstate;
            }
			set
            {
				CanWriteProperty("Shipstate", true);
				if (value == null) value = String.Empty;
				if (! _shipstate.Equals(value))
                {
					_shipstate = value;
					PropertyHasChanged("Shipstate");
                }
            }
        }

		/// <summary>
		/// Up to 10 characters, kept as text.
		/// </summary>
		public String Shipzip
		{
			get
            {
				CanReadProperty("Shipzip", true);
				return _shipzip;
            }
			set
            {
				CanWriteProperty("Shipzip", true);
				if (value == null) value = String.Empty;
				if (! _shipzip.Equals(value))
                {
					_shipzip = value;
					PropertyHasChanged("Shipzip");
                }
            }
        }

		/// <summary>
		/// At most 2 characters.
		/// </summary>
		public String Shipcountry
		{
			get
            {
				CanReadProperty("Shipcountry", true);
				return _shipcountry;
            }
			set
            {
				CanWriteProperty("Shipcountry", true);
				if (value == null) value = String.Empty;
				if (! _shipcountry.Equals(value))
                {
					_shipcountry = value;
					PropertyHasChanged("Shipcountry");
                }
            }
        }

		/// <summary>
		/// Text of up to 10 characters. There is no numeric check, so any characters within the
		/// length pass.
		/// </summary>
		public String Vhodometer
		{
			get
            {
				CanReadProperty("Vhodometer", true);
				return _vhodometer;
            }
			set
            {
				CanWriteProperty("Vhodometer", true);
				if (value == null) value = String.Empty;
				if (! _vhodometer.Equals(value))
                {
					_vhodometer = value;
					PropertyHasChanged("Vhodometer");
                }
            }
        }

		/// <summary>
		/// Up to 20 characters.
		/// </summary>
		public String Vhvin
		{
			get
            {
				CanReadProperty("Vhvin", true);
				return _vhvin;
            }
			set
            {
				CanWriteProperty("Vhvin", true);
				if (value == null) value = String.Empty;
				if (! _vhvin.Equals(value))
                {
					_vhvin = value;
					PropertyHasChanged("Vhvin");
                }
            }
        }

		/// <summary>
		/// Up to 20 characters.
		/// </summary>
		public String Vhunitnum
		{
			get
            {
				CanReadProperty("Vhunitnum", true);
				return _vhunitnum;
            }
			set
            {
				CanWriteProperty("Vhunitnum", true);
				if (value == null) value = String.Empty;
				if (! _vhunitnum.Equals(value))
                {
					_vhunitnum = value;
					PropertyHasChanged("Vhunitnum");
                }
            }
        }

		/// <summary>
		/// Up to 20 characters.
		/// </summary>
		public String Vhmake
		{
			get
            {
				CanReadProperty("Vhmake", true);
				return _vhmake;
            }
			set
            {
				CanWriteProperty("Vhmake", true);
				if (value == null) value = String.Empty;
				if (! _vhmake.Equals(value))
                {
					_vhmake = value;
					PropertyHasChanged("Vhmake");
                }
            }
        }

		/// <summary>
		/// Up to 20 characters.
		/// </summary>
		public String Vhmodel
		{
			get
            {
				CanReadProperty("Vhmodel", true);
				return _vhmodel;
            }
			set
            {
				CanWriteProperty("Vhmodel", true);
				if (value == null) value = String.Empty;
				if (! _vhmodel.Equals(value))
                {
					_vhmodel = value;
					PropertyHasChanged("Vhmodel");
                }
            }
        }

		/// <summary>
		/// Text of at most 4 characters. Four digits fit, and two also pass because only the
		/// maximum is checked.
		/// </summary>
		public String Vhyear
		{
			get
            {
				CanReadProperty("Vhyear", true);
				return _vhyear;
            }
			set
            {
				CanWriteProperty("Vhyear", true);
				if (value == null) value = String.Empty;
				if (! _vhyear.Equals(value))
                {
					_vhyear = value;
					PropertyHasChanged("Vhyear");
                }
            }
        }

		/// <summary>
		/// Up to 10 characters.
		/// </summary>
		public String Vhlicensenum
		{
			get
            {
				CanReadProperty("Vhlicensenum", true);
				return _vhlicensenum;
            }
			set
            {
				CanWriteProperty("Vhlicensenum", true);
				if (value == null) value = String.Empty;
				if (! _vhlicensenum.Equals(value))
                {
					_vhlicensenum = value;
					PropertyHasChanged("Vhlicensenum");
                }
            }
        }

		/// <summary>
		/// Up to 128 characters, the longest limit of the header apart from the Resp fields.
		/// </summary>
		public String Supportcmts
		{
			get
            {
				CanReadProperty("Supportcmts", true);
				return _supportcmts;
            }
			set
            {
				CanWriteProperty("Supportcmts", true);
				if (value == null) value = String.Empty;
				if (! _supportcmts.Equals(value))
                {
					_supportcmts = value;
					PropertyHasChanged("Supportcmts");
                }
            }
        }

		/// <summary>
		/// At most 1 character.
		/// </summary>
		public String Grpnum
		{
			get
            {
				CanReadProperty("Grpnum", true);
				return _grpnum;
            }
			set
            {
				CanWriteProperty("Grpnum", true);
				if (value == null) value = String.Empty;
				if (! _grpnum.Equals(value))
                {
					_grpnum = value;
					PropertyHasChanged("Grpnum");
                }
            }
        }

		/// <summary>
		/// Up to 10 characters. FetchObject trims it on read, so surrounding spaces from the stored
		/// value are removed.
		/// </summary>
		public String Authcode
		{
			get
            {
				CanReadProperty("Authcode", true);
				return _authcode;
            }
			set
            {
				CanWriteProperty("Authcode", true);
				if (value == null) value = String.Empty;
				if (! _authcode.Equals(value))
                {
					_authcode = value;
					PropertyHasChanged("Authcode");
                }
            }
        }

		/// <summary>
		/// Up to 10 characters.
		/// </summary>
		public String Refnum
		{
			get
            {
				CanReadProperty("Refnum", true);
				return _refnum;
            }
			set
            {
				CanWriteProperty("Refnum", true);
				if (value == null) value = String.Empty;
				if (! _refnum.Equals(value))
                {
					_refnum = value;
					PropertyHasChanged("Refnum");
                }
            }
        }

		/// <summary>
		/// Text of up to 30 characters. It is not parsed.
		/// </summary>
		public String Approvedtime
		{
			get
            {
				CanReadProperty("Approvedtime", true);
				return _approvedtime;
            }
			set
            {
				CanWriteProperty("Approvedtime", true);
				if (value == null) value = String.Empty;
				if (! _approvedtime.Equals(value))
                {
					_approvedtime = value;
					PropertyHasChanged("Approvedtime");
                }
            }
        }

		/// <summary>
		/// Any Decimal is accepted. When the record is saved, 0 is written as NULL, as
		/// AddInsertParameters and AddUpdateParameters both do.
		/// </summary>
		public Decimal Authamt
		{
			get
            {
				CanReadProperty("Authamt", true);
				return _authamt;
            }
			set
            {
				CanWriteProperty("Authamt", true);
				if (! _authamt.Equals(value))
                {
					_authamt = value;
					PropertyHasChanged("Authamt");
                }
            }
        }

		/// <summary>
		/// Up to 12 characters.
		/// </summary>
		public String Backrefnum
		{
			get
            {
				CanReadProperty("Backrefnum", true);
				return _backrefnum;
            }
			set
            {
				CanWriteProperty("Backrefnum", true);
				if (value == null) value = String.Empty;
				if (! _backrefnum.Equals(value))
                {
					_backrefnum = value;
					PropertyHasChanged("Backrefnum");
                }
            }
        }

		/// <summary>
		/// Up to 36 characters.
		/// </summary>
		public String Adddata
		{
			get
            {
				CanReadProperty("Adddata", true);
				return _adddata;
            }
			set
            {
				CanWriteProperty("Adddata", true);
				if (value == null) value = String.Empty;
				if (! _adddata.Equals(value))
                {
					_adddata = value;
					PropertyHasChanged("Adddata");
                }
            }
        }

		/// <summary>
		/// At most 2 characters.
		/// </summary>
		public String Respcode
		{
			get
            {
				CanReadProperty("Respcode", true);
				return _respcode;
            }
			set
            {
				CanWriteProperty("Respcode", true);
				if (value == null) value = String.Empty;
				if (! _respcode.Equals(value))
                {
					_respcode = value;
					PropertyHasChanged("Respcode");
                }
            }
        }

		/// <summary>
		/// Up to 20 characters.
		/// </summary>
		public String Bsncardtype
		{
			get
            {
				CanReadProperty("Bsncardtype", true);
				return _bsncardtype;
            }
			set
            {
				CanWriteProperty("Bsncardtype", true);
				if (value == null) value = String.Empty;
				if (! _bsncardtype.Equals(value))
                {
					_bsncardtype = value;
					PropertyHasChanged("Bsncardtype");
                }
            }
        }

		/// <summary>
		/// At most 1 character, the same as Grpnum.
		/// </summary>
		public String Acindicator
		{
			get
            {
				CanReadProperty("Acindicator", true);
				return _acindicator;
            }
			set
            {
				CanWriteProperty("Acindicator", true);
				if (value == null) value = String.Empty;
				if (! _acindicator.Equals(value))
                {
					_acindicator = value;
					PropertyHasChanged("Acindicator");
                }
            }
        }

		/// <summary>
		/// Up to 15 characters.
		/// </summary>
		public String Cpstrxid
		{
			get
            {
				CanReadProperty("Cpstrxid", true);
				return _cpstrxid;
            }
			set
            {
				CanWriteProperty("Cpstrxid", true);
				if (value == null) value = String.Empty;
				if (! _cpstrxid.Equals(value))
                {
					_cpstrxid = value;
					PropertyHasChanged("Cpstrxid");
                }
            }
        }

		/// <summary>
		/// Up to 4 characters.
		/// </summary>
		public String Valcode
		{
			get
            {
				CanReadProperty("Valcode", true);
				return _valcode;
            }
			set
            {
				CanWriteProperty("Valcode", true);
				if (value == null) value = String.Empty;
				if (! _valcode.Equals(value))
                {
					_valcode = value;
					PropertyHasChanged("Valcode");
                }
            }
        }

		/// <summary>
		/// Up to 16 characters.
		/// </summary>
		public String Internalid
		{
			get
            {
				CanReadProperty("Internalid", true);
				return _internalid;
            }
			set
            {
				CanWriteProperty("Internalid", true);
				if (value == null) value = String.Empty;
				if (! _internalid.Equals(value))
                {
					_internalid = value;
					PropertyHasChanged("Internalid");
                }
            }
        }

		/// <summary>
		/// Up to 30 characters.
		/// </summary>
		public String Avsstatus
		{
			get
            {
				CanReadProperty("Avsstatus", true);
				return _avsstatus;
            }
			set
            {
				CanWriteProperty("Avsstatus", true);
				if (value == null) value = String.Empty;
				if (! _avsstatus.Equals(value))
                {
					_avsstatus = value;
					PropertyHasChanged("Avsstatus");
                }
            }
        }

        /// <summary>
        /// Up to 4 characters.
        /// </summary>
        public String Merchcatcode
        {
            get
            {
                CanReadProperty("Merchcatcode", true);
                return _merchcatcode;
            }
            set
            {
                CanWriteProperty("Merchcatcode", true);
                if (value == null) value = String.Empty;
                if (!_merchcatcode.Equals(value))
                {
                    _merchcatcode = value;
                    PropertyHasChanged("Merchcatcode");
                }
            }
        }

        /// <summary>
        /// A string of up to 20 characters, not a Boolean. The class gives no meaning to its
        /// contents.
        /// </summary>
        public String Approved
        {
            get
            {
                CanReadProperty("Approved", true);
                return _approved;
            }
            set
            {
                CanWriteProperty("Approved", true);
                if (value == null) value = String.Empty;
                if (!_approved.Equals(value))
                {
                    _approved = value;
                    PropertyHasChanged("Approved");
                }
            }
        }

        /// <summary>
        /// Up to 20 characters, stored independently of Approved.
        /// </summary>
        public String StatusApproved
        {
            get
            {
                CanReadProperty("StatusApproved", true);
                return _statusApproved;
            }
            set
            {
                CanWriteProperty("StatusApproved", true);
                if (value == null) value = String.Empty;
                if (!_statusApproved.Equals(value))
                {
                    _statusApproved = value;
                    PropertyHasChanged("StatusApproved");
                }
            }
        }

        /// <summary>
        /// Up to 20 characters.
        /// </summary>
        public String CodeApprovedStr
        {
            get
            {
                CanReadProperty("CodeApprovedStr", true);
                return _codeApprovedStr;
            }
            set
            {
                CanWriteProperty("CodeApprovedStr", true);
                if (value == null) value = String.Empty;
                if (!_codeApprovedStr.Equals(value))
                {
                    _codeApprovedStr = value;
                    PropertyHasChanged("CodeApprovedStr");
                }
            }
        }

		/// <summary>
		/// Up to 20 characters.
		/// </summary>
		public String Trxauthtype
		{
			get
            {
				CanReadProperty("Trxauthtype", true);
				return _trxauthtype;
            }
			set
            {
				CanWriteProperty("Trxauthtype", true);
				if (value == null) value = String.Empty;
				if (! _trxauthtype.Equals(value))
                {
					_trxauthtype = value;
					PropertyHasChanged("Trxauthtype");
                }
            }
        }

		/// <summary>
		/// At most 2 characters.
		/// </summary>
		public String ScenarioCode
		{
			get
            {
				CanReadProperty("ScenarioCode", true);
				return _scenarioCode;
            }
			set
            {
				CanWriteProperty("ScenarioCode", true);
				if (value == null) value = String.Empty;
				if (! _scenarioCode.Equals(value))
                {
					_scenarioCode = value;
					PropertyHasChanged("ScenarioCode");
                }
            }
        }

		/// <summary>
		/// Up to 15 characters.
		/// </summary>
		public String LastTransaction
		{
			get
            {
				CanReadProperty("LastTransaction", true);
				return _lastTransaction;
            }
			set
            {
				CanWriteProperty("LastTransaction", true);
				if (value == null) value = String.Empty;
				if (! _lastTransaction.Equals(value))
                {
					_lastTransaction = value;
					PropertyHasChanged("LastTransaction");
                }
            }
        }

		/// <summary>
		/// Up to 200 characters, one of the two longest limits in the class.
		/// </summary>
		public String RespReqId
		{
			get
            {
				CanReadProperty("RespReqId", true);
				return _respReqId;
            }
			set
            {
				CanWriteProperty("RespReqId", true);
				if (value == null) value = String.Empty;
				if (! _respReqId.Equals(value))
                {
					_respReqId = value;
					PropertyHasChanged("RespReqId");
                }
            }
        }

		/// <summary>
		/// Up to 200 characters.
		/// </summary>
		public String RespRefNumber
		{
			get
            {
				CanReadProperty("RespRefNumber", true);
				return _respRefNumber;
            }
			set
            {
				CanWriteProperty("RespRefNumber", true);
				if (value == null) value = String.Empty;
				if (! _respRefNumber.Equals(value))
                {
					_respRefNumber = value;
					PropertyHasChanged("RespRefNumber");
                }
            }
        }

		/// <summary>
		/// Text of up to 100 characters. It is never parsed as a date.
		/// </summary>
		public String RespAuthDateTime
		{
			get
            {
				CanReadProperty("RespAuthDateTime", true);
				return _respAuthDateTime;
            }
			set
            {
				CanWriteProperty("RespAuthDateTime", true);
				if (value == null) value = String.Empty;
				if (! _respAuthDateTime.Equals(value))
                {
					_respAuthDateTime = value;
					PropertyHasChanged("RespAuthDateTime");
                }
            }
        }

		/// <summary>
		/// Text of up to 50 characters, separate from the Decimal Authamt. When empty it is saved
		/// as NULL, with no zero test.
		/// </summary>
		public String RespAuthAmount
		{
			get
            {
				CanReadProperty("RespAuthAmount", true);
				return _respAuthAmount;
            }
			set
            {
				CanWriteProperty("RespAuthAmount", true);
				if (value == null) value = String.Empty;
				if (! _respAuthAmount.Equals(value))
                {
					_respAuthAmount = value;
					PropertyHasChanged("RespAuthAmount");
                }
            }
        }

		/// <summary>
		/// Starts as an empty collection from the FleetItems factory, so a new transaction can take
		/// items before its first save. FetchChildren replaces this reference with the fetched
		/// collection.
		/// </summary>
		private FleetItems _items = FleetItems.NewFleetItems();

		/// <summary>
		/// Exposes the collection itself without a setter. Callers add and remove items on it, and
		/// those changes count toward IsDirty and IsValid of this object.
		/// </summary>
		public FleetItems Items
        {
            get
            {
                CanReadProperty("Items", true);
                return _items;
            }
        }

		/// <summary>
		/// Starts as an empty collection from the FleetCmtGrps factory. FetchChildren replaces it
		/// after the items have been read.
		/// </summary>
		private FleetCmtGrps _cmtGrps = FleetCmtGrps.NewFleetCmtGrps();

		/// <summary>
		/// Read-only reference. Edits made through it count toward this object's IsDirty and
		/// IsValid.
		/// </summary>
		public FleetCmtGrps CmtGrps
        {
            get
            {
                CanReadProperty("CmtGrps", true);
                return _cmtGrps;
            }
        }


        /// <summary>
        /// Valid only when the header rules and both child collections are valid. One item with a
        /// broken rule makes the whole transaction invalid, and that is what Save checks before
        /// persisting.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return base.IsValid && _items.IsValid && _cmtGrps.IsValid;
            }
        }

        /// <summary>
        /// Dirty when the header or either collection has changes. DataPortal_Update relies on
        /// this, so editing only an item still runs UpdateFleetTrx for the header.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                return base.IsDirty || _items.IsDirty || _cmtGrps.IsDirty;
            }
        }


        /// <summary>
        /// CSLA uses this value for the object's equality, hash code and ToString, so two FleetTrx
        /// instances with the same Trxid compare equal.
        /// </summary>
        protected override object GetIdValue()
        {
            return _trxid;
        }

        #endregion // Properties

        #region Validation Rules

        /// <summary>
        /// Adds a customized validation rule to validate a credit card number.
        /// </summary>
        private void AddCustomRules()
        {
            // Attaches the rule to Cardnumber, so CSLA runs it whenever that property changes and
            // on every CheckRules call. The second RuleArgs argument is the display name of the
            // property.
            ValidationRules.AddRule(checkCardNumber, new RuleArgs("Cardnumber", "Fleet Credit Card Number"));
        }

        /// <summary>
        /// Method to actually validate the credit card number.
        /// </summary>
        private static bool checkCardNumber(object target, RuleArgs e)
        {
            // The rule is static and receives the object as target, so it reads the value through
            // reflection, using the property name carried in RuleArgs. The cast to string means it
            // fits only string properties.
            Type type = target.GetType();
            PropertyInfo property = type.GetProperty(e.PropertyName);

            // get the value of the property to check
            string value = (string)property.GetValue(target, null);

            // validate the value
            if (value.Length == 0 || (value.Length != 8 && value.Length != 16))
            {
                // return a value indicating failure
                e.Description = "Fleet Charge Account Number is required/invalid. Account number must be 8 or 16 digits";
                // Fails for any length other than 8 or 16. An empty value fails, 12345678 passes
                // with 8 characters, a 12-character value fails, and a 16-character one passes.
                // Only the length is tested, so the description set above appears in BrokenRules
                // for every failing case.
                return false;
            }

            // Returning true clears the broken rule for Cardnumber and removes its description
            // from BrokenRulesCollection.
            return true;
        }

        /// <summary>
        /// Adds the rules that should be applied to all objects deriving from this base class.
        /// </summary>
        private void AddCommonRules()
        {
			// Each rule breaks when the property's text is longer than the given count, and equal
			// length passes: a 10-character Docversion is valid, while 11 characters break it. The
			// rules run when their property changes and on each CheckRules call.
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Docversion", 10));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("AppName", 3));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Appversion", 30));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Batchid", 7));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Batchnum", 6));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Merchnumfleet", 6));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Terminalid", 6));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Merchloc", 3));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Currency", 3));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Datetimesettled", 30));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Timezone", 50));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Tid", 7));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Invoicenum", 20));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Typetrx", 20));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Purchasetype", 20));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Merchnumdcn", 7));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Batchnumdcn", 3));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Trxstamptime", 30));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Trxtimezone", 50));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Cardtype", 30));
			// Cardnumber has this 16-character cap on top of checkCardNumber, so a 17-character
			// value breaks both rules.
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Cardnumber", 16));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Trxpo", 20));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Soldname", 30));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Soldaddress", 30));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Soldcity", 30));
			// Both state fields and both country fields are limited to 2 characters here.
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Soldstate", 2));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Soldzip", 10));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Soldcountry", 2));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Shipname", 30));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Shipaddress", 30));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Shipcity", 30));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Shipstate", 2));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Shipzip", 10));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Shipcountry", 2));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Vhodometer", 10));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Vhvin", 20));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Vhunitnum", 20));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Vhmake", 20));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Vhmodel", 20));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Vhyear", 4));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Vhlicensenum", 10));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Supportcmts", 128));
			// Grpnum and Acindicator are the only 1-character limits.
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Grpnum", 1));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Authcode", 10));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Refnum", 10));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Approvedtime", 30));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Backrefnum", 12));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Adddata", 36));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Respcode", 2));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Bsncardtype", 20));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Acindicator", 1));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Cpstrxid", 15));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Valcode", 4));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Internalid", 16));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Avsstatus", 30));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Merchcatcode", 4));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Approved", 20));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("StatusApproved", 20));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CodeApprovedStr", 20));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Trxauthtype", 20));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ScenarioCode", 2));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastTransaction", 15));
			// The response fields allow the longest values in the header, up to 200 characters.
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("RespReqId", 200));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("RespRefNumber", 200));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("RespAuthDateTime", 100));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("RespAuthAmount", 50));
        }

        /// <summary>
        /// Allows inheritors to add their own rules in a safe way.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Common rules are added before the custom rule, so Cardnumber ends up with both its
            // max-length rule and checkCardNumber registered.
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Authorization Rules

        /// <summary>
        /// No per-property read or write rules are added, so the CanReadProperty and
        /// CanWriteProperty checks in the properties find no role restrictions from this class.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        /// <summary>
        /// The four static checks all return true, so as the code stands, the security exceptions
        /// in the factory methods and in Save are not thrown.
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

        #endregion

        #endregion

        #region Factory Methods

        /// <summary>
        /// The private constructor forces callers through the factory methods. The CSLA data portal
        /// still creates instances through reflection.
        /// </summary>
        private FleetTrx()
        { /* require use of factory methods */ }

        /// <summary>
        /// Returns a new, unsaved transaction with a fresh Trxid and empty child collections.
        /// Validation has already run, so the Cardnumber rule is broken on the returned object.
        /// </summary>
        public static FleetTrx NewFleetTrx()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a FleetTrx");

            // DataPortal.Create with no criteria calls DataPortal_Create, and RunLocal there keeps
            // the call in the client process.
            return DataPortal.Create<FleetTrx>();
        }

        /// <summary>
        /// Loads one stored transaction and both of its child collections by key.
        /// </summary>
        public static FleetTrx GetFleetTrx(Guid trxid)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a FleetTrx");

            // The Criteria type tells the data portal which DataPortal_Fetch overload to call.
            return DataPortal.Fetch<FleetTrx>(new Criteria(trxid));
        }

        /// <summary>
        /// Deletes by key without loading the object first, through DataPortal_Delete.
        /// </summary>
        public static void DeleteFleetTrx(Guid trxid)
        {
            if (!CanDeleteObject())
                throw new System.Security.SecurityException("User not authorized to remove a FleetTrx");

            DataPortal.Delete(new Criteria(trxid));
        }

        /// <summary>
        /// Save deletes a deleted object, inserts a new one, and otherwise updates. CSLA's base
        /// Save rejects an object that is neither valid nor deleted, and returns a clean object
        /// without database work. Validity includes both children.
        /// </summary>
        public override FleetTrx Save()
        {
            // The checks run in order: delete permission for deleted objects, add permission for
            // new ones, and edit permission last. A deleted or new object that passes its own
            // check still reaches the edit check.
            if (this.IsDeleted && !CanDeleteObject())
                throw new System.Security.SecurityException("User not authorized to remove a FleetTrx");
            else if (this.IsNew && !CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a FleetTrx");
            else if(!CanEditObject())
                throw new System.Security.SecurityException("User not authorized to update a FleetTrx");

            // Returns the object that came back from the data portal. Callers should replace their
            // reference with it, because with a remote portal it is a different instance.
            return base.Save();
        }

        #endregion

        #region Data Access

        #region Criteria

        /// <summary>
        /// Carries the key across the data portal. It is serializable because the portal may send
        /// it to another process.
        /// </summary>
        [Serializable()]
        private class Criteria
        {
            public Guid Trxid;
            public Criteria(Guid trxid)
            {
                this.Trxid = trxid;
            }
        }

        #endregion // Criteria

        /// <summary>
        /// RunLocal keeps creation on the client. No database is touched, and the defaults come
        /// from the field initializers.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            // Running all rules now records the broken ones from the start, chiefly the empty
            // Cardnumber. As a result IsValid is false and BrokenRules already lists the
            // card-number message.
            ValidationRules.CheckRules();
        }

        /// <summary>
        /// The connection is opened here and disposed when the using block ends, after the reader
        /// and both child collections have been read from it.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
        }

        /// <summary>
        /// The GetFleetTrx procedure is read as three result sets in fixed order: the header row
        /// first, then the item rows, then the comment-group rows.
        /// </summary>
        private void ExecuteFetch(SqlConnection cn, Criteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetFleetTrx";

                // Only the key is sent. The insert, update and delete procedures use the same
                // @trxid name.
                cm.Parameters.AddWithValue("@trxid", criteria.Trxid);

                // SafeDataReader turns database NULL into empty strings and zeros, which keeps the
                // string fields non-null as the setters and parameter builders expect.
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    FetchObject(dr);
                    // Rules are checked once after the header fields are filled, because
                    // FetchObject writes the fields directly and no setter has run any rule. The
                    // children load afterwards and keep their own rules.
                    ValidationRules.CheckRules();

                    FetchChildren(dr);
                }
            }
        }

        /// <summary>
        /// Copies one row of the current result set into the fields by column name. It bypasses the
        /// property setters, so no PropertyHasChanged call occurs and loading does not make the
        /// object dirty.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            // Moves to the first row of the header result set. Every read below takes its value
            // from that row, and any further rows are left unread.
            dr.Read();
			_trxid = dr.GetGuid("trxid");
            _locationId = dr.GetInt32("location_id");
			_docversion = dr.GetString("docversion");
			_appName = dr.GetString("appName");
			_appversion = dr.GetString("appversion");
			_batchid = dr.GetString("batchid");
			_batchnum = dr.GetString("batchnum");
			// Merchnumfleet, Merchnumdcn and Authcode are trimmed on read. For example, a value
			// stored as "12345 " comes back as "12345".
			_merchnumfleet = dr.GetString("merchnumfleet").Trim();
			_terminalid = dr.GetString("terminalid");
			_merchloc = dr.GetString("merchloc");
			_currency = dr.GetString("currency");
			_datetimesettled = dr.GetString("datetimesettled");
			_timezone = dr.GetString("timezone");
			_tid = dr.GetString("tid");
			_invoicenum = dr.GetString("invoicenum");
			_typetrx = dr.GetString("typetrx");
			_purchasetype = dr.GetString("purchasetype");
			// Trimmed in the same way as Merchnumfleet.
			_merchnumdcn = dr.GetString("merchnumdcn").Trim();
			_batchnumdcn = dr.GetString("batchnumdcn");
			_trxstamptime = dr.GetString("trxstamptime");
			_trxtimezone = dr.GetString("trxtimezone");
			_cardtype = dr.GetString("cardtype");
			_cardnumber = dr.GetString("cardnumber");
			// Money columns go through GetDecimal, so a NULL card amount reads as 0.
			_cardamount = dr.GetDecimal("cardamount");
			_trxpo = dr.GetString("trxpo");
			_soldname = dr.GetString("soldname");
			_soldaddress = dr.GetString("soldaddress");
			_soldcity = dr.GetString("soldcity");
			_soldstate = dr.GetString("soldstate");
			_soldzip = dr.GetString("soldzip");
			_soldcountry = dr.GetString("soldcountry");
			_shipname = dr.GetString("shipname");
			_shipaddress = dr.GetString("shipaddress");
			_shipcity = dr.GetString("shipcity");
			_shipstate = dr.GetString("shipstate");
			_shipzip = dr.GetString("shipzip");
			_shipcountry = dr.GetString("shipcountry");
			_vhodometer = dr.GetString("vhodometer");
			_vhvin = dr.GetString("vhvin");
			_vhunitnum = dr.GetString("vhunitnum");
			_vhmake = dr.GetString("vhmake");
			_vhmodel = dr.GetString("vhmodel");
			_vhyear = dr.GetString("vhyear");
			_vhlicensenum = dr.GetString("vhlicensenum");
			_supportcmts = dr.GetString("supportcmts");
			_grpnum = dr.GetString("grpnum");
			// Trimmed as well, so Authcode holds no surrounding spaces after a fetch.
			_authcode = dr.GetString("authcode").Trim();
			_refnum = dr.GetString("refnum");
			_approvedtime = dr.GetString("approvedtime");
			// A NULL authorized amount, which is what a saved 0 becomes, reads back as 0 here.
			_authamt = dr.GetDecimal("authamt");
			_backrefnum = dr.GetString("backrefnum");
			_adddata = dr.GetString("adddata");
			_respcode = dr.GetString("respcode");
			_bsncardtype = dr.GetString("bsncardtype");
			_acindicator = dr.GetString("acindicator");
			_cpstrxid = dr.GetString("cpstrxid");
			_valcode = dr.GetString("valcode");
			_internalid = dr.GetString("internalid");
			_avsstatus = dr.GetString("avsstatus");
			_merchcatcode = dr.GetString("merchcatcode");
			_approved = dr.GetString("approved");
			_statusApproved = dr.GetString("statusApproved");
			_codeApprovedStr = dr.GetString("codeApprovedStr");
			_trxauthtype = dr.GetString("trxauthtype");
			_scenarioCode = dr.GetString("scenarioCode");
			_lastTransaction = dr.GetString("lastTransaction");
			_respReqId = dr.GetString("respReqId");
			_respRefNumber = dr.GetString("respRefNumber");
			_respAuthDateTime = dr.GetString("respAuthDateTime");
			_respAuthAmount = dr.GetString("respAuthAmount");
        }

        /// <summary>
        /// Advances past the header result set to the items, then to the comment groups. Each child
        /// factory reads its rows from the shared reader, so the order here must match the order in
        /// which the procedure returns them.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
			dr.NextResult();

			// Replaces the empty collection that the field initializer created.
			_items = FleetItems.GetFleetItems(dr);

			dr.NextResult();

			// Comment groups come from the third result set, after the items have been consumed.
			_cmtGrps = FleetCmtGrps.GetFleetCmtGrps(dr);
        }

        /// <summary>
        /// The header row is inserted before the children are saved on the same open connection, so
        /// it already exists by the time the child rows are written.
        /// </summary>
        protected override void DataPortal_Insert()
        {

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteInsert(cn);
                UpdateChildren(cn);
            }
        }

        private void ExecuteInsert(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddFleetTrx";

                // The full header is written in one AddFleetTrx call, with no return value read
                // back.
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Builds the parameters for AddFleetTrx. The key and location are always sent, every empty
        /// string becomes DBNull, Cardamount is sent as is, and Authamt is sent as DBNull when it
        /// is 0. Parameter names must match the stored procedure, and AddUpdateParameters repeats
        /// the same mapping.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@trxid", _trxid);
            cm.Parameters.AddWithValue("@location_id", _locationId);

			// Example: an empty Docversion is sent as NULL, while "1.0" is sent as "1.0".
			// SafeDataReader reads the NULL back as an empty string, so an empty field survives a
			// save and a fetch unchanged.
			if (_docversion.Length > 0)
				cm.Parameters.AddWithValue("@docversion", _docversion);
			else
				cm.Parameters.AddWithValue("@docversion", System.DBNull.Value);
			if (_appName.Length > 0)
				cm.Parameters.AddWithValue("@appName", _appName);
			else
				cm.Parameters.AddWithValue("@appName", System.DBNull.Value);
			if (_appversion.Length > 0)
				cm.Parameters.AddWithValue("@appversion", _appversion);
			else
				cm.Parameters.AddWithValue("@appversion", System.DBNull.Value);
			if (_batchid.Length > 0)
				cm.Parameters.AddWithValue("@batchid", _batchid);
			else
				cm.Parameters.AddWithValue("@batchid", System.DBNull.Value);
			if (_batchnum.Length > 0)
				cm.Parameters.AddWithValue("@batchnum", _batchnum);
			else
				cm.Parameters.AddWithValue("@batchnum", System.DBNull.Value);
			if (_merchnumfleet.Length > 0)
				cm.Parameters.AddWithValue("@merchnumfleet", _merchnumfleet);
			else
				cm.Parameters.AddWithValue("@merchnumfleet", System.DBNull.Value);
			if (_terminalid.Length > 0)
				cm.Parameters.AddWithValue("@terminalid", _terminalid);
			else
				cm.Parameters.AddWithValue("@terminalid", System.DBNull.Value);
			if (_merchloc.Length > 0)
				cm.Parameters.AddWithValue("@merchloc", _merchloc);
			else
				cm.Parameters.AddWithValue("@merchloc", System.DBNull.Value);
			if (_currency.Length > 0)
				cm.Parameters.AddWithValue("@currency", _currency);
			else
				cm.Parameters.AddWithValue("@currency", System.DBNull.Value);
			if (_datetimesettled.Length > 0)
				cm.Parameters.AddWithValue("@datetimesettled", _datetimesettled);
			else
				cm.Parameters.AddWithValue("@datetimesettled", System.DBNull.Value);
			if (_timezone.Length > 0)
				cm.Parameters.AddWithValue("@timezone", _timezone);
			else
				cm.Parameters.AddWithValue("@timezone", System.DBNull.Value);
			if (_tid.Length > 0)
				cm.Parameters.AddWithValue("@tid", _tid);
			else
				cm.Parameters.AddWithValue("@tid", System.DBNull.Value);
			if (_invoicenum.Length > 0)
				cm.Parameters.AddWithValue("@invoicenum", _invoicenum);
			else
				cm.Parameters.AddWithValue("@invoicenum", System.DBNull.Value);
			if (_typetrx.Length > 0)
				cm.Parameters.AddWithValue("@typetrx", _typetrx);
			else
				cm.Parameters.AddWithValue("@typetrx", System.DBNull.Value);
			if (_purchasetype.Length > 0)
				cm.Parameters.AddWithValue("@purchasetype", _purchasetype);
			else
				cm.Parameters.AddWithValue("@purchasetype", System.DBNull.Value);
			if (_merchnumdcn.Length > 0)
				cm.Parameters.AddWithValue("@merchnumdcn", _merchnumdcn);
			else
				cm.Parameters.AddWithValue("@merchnumdcn", System.DBNull.Value);
			if (_batchnumdcn.Length > 0)
				cm.Parameters.AddWithValue("@batchnumdcn", _batchnumdcn);
			else
				cm.Parameters.AddWithValue("@batchnumdcn", System.DBNull.Value);
			if (_trxstamptime.Length > 0)
				cm.Parameters.AddWithValue("@trxstamptime", _trxstamptime);
			else
				cm.Parameters.AddWithValue("@trxstamptime", System.DBNull.Value);
			if (_trxtimezone.Length > 0)
				cm.Parameters.AddWithValue("@trxtimezone", _trxtimezone);
			else
				cm.Parameters.AddWithValue("@trxtimezone", System.DBNull.Value);
			if (_cardtype.Length > 0)
				cm.Parameters.AddWithValue("@cardtype", _cardtype);
			else
				cm.Parameters.AddWithValue("@cardtype", System.DBNull.Value);
			// An empty Cardnumber would be sent as NULL, but such an object fails checkCardNumber
			// and Save refuses it before this point.
			if (_cardnumber.Length > 0)
				cm.Parameters.AddWithValue("@cardnumber", _cardnumber);
			else
				cm.Parameters.AddWithValue("@cardnumber", System.DBNull.Value);
			// Cardamount has no DBNull branch, so 0 is stored as 0.
			cm.Parameters.AddWithValue("@cardamount", _cardamount);
			if (_trxpo.Length > 0)
				cm.Parameters.AddWithValue("@trxpo", _trxpo);
			else
				cm.Parameters.AddWithValue("@trxpo", System.DBNull.Value);
			if (_soldname.Length > 0)
				cm.Parameters.AddWithValue("@soldname", _soldname);
			else
				cm.Parameters.AddWithValue("@soldname", System.DBNull.Value);
			if (_soldaddress.Length > 0)
				cm.Parameters.AddWithValue("@soldaddress", _soldaddress);
			else
				cm.Parameters.AddWithValue("@soldaddress", System.DBNull.Value);
			if (_soldcity.Length > 0)
				cm.Parameters.AddWithValue("@soldcity", _soldcity);
			else
				cm.Parameters.AddWithValue("@soldcity", System.DBNull.Value);
			if (_soldstate.Length > 0)
				cm.Parameters.AddWithValue("@soldstate", _soldstate);
			else
				cm.Parameters.AddWithValue("@soldstate", System.DBNull.Value);
			if (_soldzip.Length > 0)
				cm.Parameters.AddWithValue("@soldzip", _soldzip);
			else
				cm.Parameters.AddWithValue("@soldzip", System.DBNull.Value);
			if (_soldcountry.Length > 0)
				cm.Parameters.AddWithValue("@soldcountry", _soldcountry);
			else
				cm.Parameters.AddWithValue("@soldcountry", System.DBNull.Value);
			if (_shipname.Length > 0)
				cm.Parameters.AddWithValue("@shipname", _shipname);
			else
				cm.Parameters.AddWithValue("@shipname", System.DBNull.Value);
			if (_shipaddress.Length > 0)
				cm.Parameters.AddWithValue("@shipaddress", _shipaddress);
			else
				cm.Parameters.AddWithValue("@shipaddress", System.DBNull.Value);
			if (_shipcity.Length > 0)
				cm.Parameters.AddWithValue("@shipcity", _shipcity);
			else
				cm.Parameters.AddWithValue("@shipcity", System.DBNull.Value);
			if (_shipstate.Length > 0)
				cm.Parameters.AddWithValue("@shipstate", _shipstate);
			else
				cm.Parameters.AddWithValue("@shipstate", System.DBNull.Value);
			if (_shipzip.Length > 0)
				cm.Parameters.AddWithValue("@shipzip", _shipzip);
			else
				cm.Parameters.AddWithValue("@shipzip", System.DBNull.Value);
			if (_shipcountry.Length > 0)
				cm.Parameters.AddWithValue("@shipcountry", _shipcountry);
			else
				cm.Parameters.AddWithValue("@shipcountry", System.DBNull.Value);
			if (_vhodometer.Length > 0)
				cm.Parameters.AddWithValue("@vhodometer", _vhodometer);
			else
				cm.Parameters.AddWithValue("@vhodometer", System.DBNull.Value);
			if (_vhvin.Length > 0)
				cm.Parameters.AddWithValue("@vhvin", _vhvin);
			else
				cm.Parameters.AddWithValue("@vhvin", System.DBNull.Value);
			if (_vhunitnum.Length > 0)
				cm.Parameters.AddWithValue("@vhunitnum", _vhunitnum);
			else
				cm.Parameters.AddWithValue("@vhunitnum", System.DBNull.Value);
			if (_vhmake.Length > 0)
				cm.Parameters.AddWithValue("@vhmake", _vhmake);
			else
				cm.Parameters.AddWithValue("@vhmake", System.DBNull.Value);
			if (_vhmodel.Length > 0)
				cm.Parameters.AddWithValue("@vhmodel", _vhmodel);
			else
				cm.Parameters.AddWithValue("@vhmodel", System.DBNull.Value);
			if (_vhyear.Length > 0)
				cm.Parameters.AddWithValue("@vhyear", _vhyear);
			else
				cm.Parameters.AddWithValue("@vhyear", System.DBNull.Value);
			if (_vhlicensenum.Length > 0)
				cm.Parameters.AddWithValue("@vhlicensenum", _vhlicensenum);
			else
				cm.Parameters.AddWithValue("@vhlicensenum", System.DBNull.Value);
			if (_supportcmts.Length > 0)
				cm.Parameters.AddWithValue("@supportcmts", _supportcmts);
			else
				cm.Parameters.AddWithValue("@supportcmts", System.DBNull.Value);
			if (_grpnum.Length > 0)
				cm.Parameters.AddWithValue("@grpnum", _grpnum);
			else
				cm.Parameters.AddWithValue("@grpnum", System.DBNull.Value);
			if (_authcode.Length > 0)
				cm.Parameters.AddWithValue("@authcode", _authcode);
			else
				cm.Parameters.AddWithValue("@authcode", System.DBNull.Value);
			if (_refnum.Length > 0)
				cm.Parameters.AddWithValue("@refnum", _refnum);
			else
				cm.Parameters.AddWithValue("@refnum", System.DBNull.Value);
			if (_approvedtime.Length > 0)
				cm.Parameters.AddWithValue("@approvedtime", _approvedtime);
			else
				cm.Parameters.AddWithValue("@approvedtime", System.DBNull.Value);
			// Authamt uses a numeric test instead of Length: 0 becomes NULL, and 25.50 is sent as
			// 25.50.
			if (_authamt != 0)
				cm.Parameters.AddWithValue("@authamt", _authamt);
			else
				cm.Parameters.AddWithValue("@authamt", System.DBNull.Value);
			if (_backrefnum.Length > 0)
				cm.Parameters.AddWithValue("@backrefnum", _backrefnum);
			else
				cm.Parameters.AddWithValue("@backrefnum", System.DBNull.Value);
			if (_adddata.Length > 0)
				cm.Parameters.AddWithValue("@adddata", _adddata);
			else
				cm.Parameters.AddWithValue("@adddata", System.DBNull.Value);
			if (_respcode.Length > 0)
				cm.Parameters.AddWithValue("@respcode", _respcode);
			else
				cm.Parameters.AddWithValue("@respcode", System.DBNull.Value);
			if (_bsncardtype.Length > 0)
				cm.Parameters.AddWithValue("@bsncardtype", _bsncardtype);
			else
				cm.Parameters.AddWithValue("@bsncardtype", System.DBNull.Value);
			if (_acindicator.Length > 0)
				cm.Parameters.AddWithValue("@acindicator", _acindicator);
			else
				cm.Parameters.AddWithValue("@acindicator", System.DBNull.Value);
			if (_cpstrxid.Length > 0)
				cm.Parameters.AddWithValue("@cpstrxid", _cpstrxid);
			else
				cm.Parameters.AddWithValue("@cpstrxid", System.DBNull.Value);
			if (_valcode.Length > 0)
				cm.Parameters.AddWithValue("@valcode", _valcode);
			else
				cm.Parameters.AddWithValue("@valcode", System.DBNull.Value);
			if (_internalid.Length > 0)
				cm.Parameters.AddWithValue("@internalid", _internalid);
			else
				cm.Parameters.AddWithValue("@internalid", System.DBNull.Value);
			if (_avsstatus.Length > 0)
				cm.Parameters.AddWithValue("@avsstatus", _avsstatus);
			else
				cm.Parameters.AddWithValue("@avsstatus", System.DBNull.Value);
			if (_merchcatcode.Length > 0)
				cm.Parameters.AddWithValue("@merchcatcode", _merchcatcode);
			else
				cm.Parameters.AddWithValue("@merchcatcode", System.DBNull.Value);
            if (_approved.Length > 0)
                cm.Parameters.AddWithValue("@approved", _approved);
            else
                cm.Parameters.AddWithValue("@approved", System.DBNull.Value);
            if (_statusApproved.Length > 0)
                cm.Parameters.AddWithValue("@statusApproved", _statusApproved);
            else
                cm.Parameters.AddWithValue("@statusApproved", System.DBNull.Value);
            if (_codeApprovedStr.Length > 0)
                cm.Parameters.AddWithValue("@codeApprovedStr", _codeApprovedStr);
            else
                cm.Parameters.AddWithValue("@codeApprovedStr", System.DBNull.Value);
			if (_trxauthtype.Length > 0)
				cm.Parameters.AddWithValue("@trxauthtype", _trxauthtype);
			else
				cm.Parameters.AddWithValue("@trxauthtype", System.DBNull.Value);
			if (_scenarioCode.Length > 0)
				cm.Parameters.AddWithValue("@scenarioCode", _scenarioCode);
			else
				cm.Parameters.AddWithValue("@scenarioCode", System.DBNull.Value);
			if (_lastTransaction.Length > 0)
				cm.Parameters.AddWithValue("@lastTransaction", _lastTransaction);
			else
				cm.Parameters.AddWithValue("@lastTransaction", System.DBNull.Value);
			if (_respReqId.Length > 0)
				cm.Parameters.AddWithValue("@respReqId", _respReqId);
			else
				cm.Parameters.AddWithValue("@respReqId", System.DBNull.Value);
			if (_respRefNumber.Length > 0)
				cm.Parameters.AddWithValue("@respRefNumber", _respRefNumber);
			else
				cm.Parameters.AddWithValue("@respRefNumber", System.DBNull.Value);
			if (_respAuthDateTime.Length > 0)
				cm.Parameters.AddWithValue("@respAuthDateTime", _respAuthDateTime);
			else
				cm.Parameters.AddWithValue("@respAuthDateTime", System.DBNull.Value);
			// RespAuthAmount is text, so an empty value becomes NULL here, whereas the numeric
			// Authamt is tested for zero.
			if (_respAuthAmount.Length > 0)
				cm.Parameters.AddWithValue("@respAuthAmount", _respAuthAmount);
			else
				cm.Parameters.AddWithValue("@respAuthAmount", System.DBNull.Value);
        }

        /// <summary>
        /// Runs for an already saved object when Save finds it dirty. The header update depends on
        /// IsDirty, but UpdateChildren is called either way.
        /// </summary>
        protected override void DataPortal_Update()
        {
            
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // This is the overridden IsDirty, so a change only in Items or CmtGrps still sends
                // the whole header to UpdateFleetTrx.
                if(IsDirty)
				{
                    ExecuteUpdate(cn);
                }
                // Children are saved after the header on the same open connection, just as in
                // DataPortal_Insert.
                UpdateChildren(cn);
            }
        }

        private void ExecuteUpdate(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateFleetTrx";

                // The full set of columns is sent even if only one property changed.
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Sends the same parameters as AddInsertParameters, in the same order and with the same
        /// empty-to-NULL and zero-to-NULL rules. A column added to one builder must be added to the
        /// other and to the matching stored procedure.
        /// </summary>
        private void AddUpdateParameters(SqlCommand cm)
        {
			// @trxid identifies the row to update. The key itself cannot change because Trxid has
			// no setter.
			cm.Parameters.AddWithValue("@trxid", _trxid);
            cm.Parameters.AddWithValue("@location_id", _locationId);

			if (_docversion.Length > 0)
				cm.Parameters.AddWithValue("@docversion", _docversion);
			else
				cm.Parameters.AddWithValue("@docversion", System.DBNull.Value);
			if (_appName.Length > 0)
				cm.Parameters.AddWithValue("@appName", _appName);
			else
				cm.Parameters.AddWithValue("@appName", System.DBNull.Value);
			if (_appversion.Length > 0)
				cm.Parameters.AddWithValue("@appversion", _appversion);
			else
				cm.Parameters.AddWithValue("@appversion", System.DBNull.Value);
			if (_batchid.Length > 0)
				cm.Parameters.AddWithValue("@batchid", _batchid);
			else
				cm.Parameters.AddWithValue("@batchid", System.DBNull.Value);
			if (_batchnum.Length > 0)
				cm.Parameters.AddWithValue("@batchnum", _batchnum);
			else
				cm.Parameters.AddWithValue("@batchnum", System.DBNull.Value);
			if (_merchnumfleet.Length > 0)
				cm.Parameters.AddWithValue("@merchnumfleet", _merchnumfleet);
			else
				cm.Parameters.AddWithValue("@merchnumfleet", System.DBNull.Value);
			if (_terminalid.Length > 0)
				cm.Parameters.AddWithValue("@terminalid", _terminalid);
			else
				cm.Parameters.AddWithValue("@terminalid", System.DBNull.Value);
			if (_merchloc.Length > 0)
				cm.Parameters.AddWithValue("@merchloc", _merchloc);
			else
				cm.Parameters.AddWithValue("@merchloc", System.DBNull.Value);
			if (_currency.Length > 0)
				cm.Parameters.AddWithValue("@currency", _currency);
			else
				cm.Parameters.AddWithValue("@currency", System.DBNull.Value);
			if (_datetimesettled.Length > 0)
				cm.Parameters.AddWithValue("@datetimesettled", _datetimesettled);
			else
				cm.Parameters.AddWithValue("@datetimesettled", System.DBNull.Value);
			if (_timezone.Length > 0)
				cm.Parameters.AddWithValue("@timezone", _timezone);
			else
				cm.Parameters.AddWithValue("@timezone", System.DBNull.Value);
			if (_tid.Length > 0)
				cm.Parameters.AddWithValue("@tid", _tid);
			else
				cm.Parameters.AddWithValue("@tid", System.DBNull.Value);
			if (_invoicenum.Length > 0)
				cm.Parameters.AddWithValue("@invoicenum", _invoicenum);
			else
				cm.Parameters.AddWithValue("@invoicenum", System.DBNull.Value);
			if (_typetrx.Length > 0)
				cm.Parameters.AddWithValue("@typetrx", _typetrx);
			else
				cm.Parameters.AddWithValue("@typetrx", System.DBNull.Value);
			if (_purchasetype.Length > 0)
				cm.Parameters.AddWithValue("@purchasetype", _purchasetype);
			else
				cm.Parameters.AddWithValue("@purchasetype", System.DBNull.Value);
			if (_merchnumdcn.Length > 0)
				cm.Parameters.AddWithValue("@merchnumdcn", _merchnumdcn);
			else
				cm.Parameters.AddWithValue("@merchnumdcn", System.DBNull.Value);
			if (_batchnumdcn.Length > 0)
				cm.Parameters.AddWithValue("@batchnumdcn", _batchnumdcn);
			else
				cm.Parameters.AddWithValue("@batchnumdcn", System.DBNull.Value);
			if (_trxstamptime.Length > 0)
				cm.Parameters.AddWithValue("@trxstamptime", _trxstamptime);
			else
				cm.Parameters.AddWithValue("@trxstamptime", System.DBNull.Value);
			if (_trxtimezone.Length > 0)
				cm.Parameters.AddWithValue("@trxtimezone", _trxtimezone);
			else
				cm.Parameters.AddWithValue("@trxtimezone", System.DBNull.Value);
			if (_cardtype.Length > 0)
				cm.Parameters.AddWithValue("@cardtype", _cardtype);
			else
				cm.Parameters.AddWithValue("@cardtype", System.DBNull.Value);
			if (_cardnumber.Length > 0)
				cm.Parameters.AddWithValue("@cardnumber", _cardnumber);
			else
				cm.Parameters.AddWithValue("@cardnumber", System.DBNull.Value);
			// As in the insert, Cardamount is never sent as NULL.
			cm.Parameters.AddWithValue("@cardamount", _cardamount);
			if (_trxpo.Length > 0)
				cm.Parameters.AddWithValue("@trxpo", _trxpo);
			else
				cm.Parameters.AddWithValue("@trxpo", System.DBNull.Value);
			if (_soldname.Length > 0)
				cm.Parameters.AddWithValue("@soldname", _soldname);
			else
				cm.Parameters.AddWithValue("@soldname", System.DBNull.Value);
			if (_soldaddress.Length > 0)
				cm.Parameters.AddWithValue("@soldaddress", _soldaddress);
			else
				cm.Parameters.AddWithValue("@soldaddress", System.DBNull.Value);
			if (_soldcity.Length > 0)
				cm.Parameters.AddWithValue("@soldcity", _soldcity);
			else
				cm.Parameters.AddWithValue("@soldcity", System.DBNull.Value);
			if (_soldstate.Length > 0)
				cm.Parameters.AddWithValue("@soldstate", _soldstate);
			else
				cm.Parameters.AddWithValue("@soldstate", System.DBNull.Value);
			if (_soldzip.Length > 0)
				cm.Parameters.AddWithValue("@soldzip", _soldzip);
			else
				cm.Parameters.AddWithValue("@soldzip", System.DBNull.Value);
			if (_soldcountry.Length > 0)
				cm.Parameters.AddWithValue("@soldcountry", _soldcountry);
			else
				cm.Parameters.AddWithValue("@soldcountry", System.DBNull.Value);
			if (_shipname.Length > 0)
				cm.Parameters.AddWithValue("@shipname", _shipname);
			else
				cm.Parameters.AddWithValue("@shipname", System.DBNull.Value);
			if (_shipaddress.Length > 0)
				cm.Parameters.AddWithValue("@shipaddress", _shipaddress);
			else
				cm.Parameters.AddWithValue("@shipaddress", System.DBNull.Value);
			if (_shipcity.Length > 0)
				cm.Parameters.AddWithValue("@shipcity", _shipcity);
			else
				cm.Parameters.AddWithValue("@shipcity", System.DBNull.Value);
			if (_shipstate.Length > 0)
				cm.Parameters.AddWithValue("@shipstate", _shipstate);
			else
				cm.Parameters.AddWithValue("@shipstate", System.DBNull.Value);
			if (_shipzip.Length > 0)
				cm.Parameters.AddWithValue("@shipzip", _shipzip);
			else
				cm.Parameters.AddWithValue("@shipzip", System.DBNull.Value);
			if (_shipcountry.Length > 0)
				cm.Parameters.AddWithValue("@shipcountry", _shipcountry);
			else
				cm.Parameters.AddWithValue("@shipcountry", System.DBNull.Value);
			if (_vhodometer.Length > 0)
				cm.Parameters.AddWithValue("@vhodometer", _vhodometer);
			else
				cm.Parameters.AddWithValue("@vhodometer", System.DBNull.Value);
			if (_vhvin.Length > 0)
				cm.Parameters.AddWithValue("@vhvin", _vhvin);
			else
				cm.Parameters.AddWithValue("@vhvin", System.DBNull.Value);
			if (_vhunitnum.Length > 0)
				cm.Parameters.AddWithValue("@vhunitnum", _vhunitnum);
			else
				cm.Parameters.AddWithValue("@vhunitnum", System.DBNull.Value);
			if (_vhmake.Length > 0)
				cm.Parameters.AddWithValue("@vhmake", _vhmake);
			else
				cm.Parameters.AddWithValue("@vhmake", System.DBNull.Value);
			if (_vhmodel.Length > 0)
				cm.Parameters.AddWithValue("@vhmodel", _vhmodel);
			else
				cm.Parameters.AddWithValue("@vhmodel", System.DBNull.Value);
			if (_vhyear.Length > 0)
				cm.Parameters.AddWithValue("@vhyear", _vhyear);
			else
				cm.Parameters.AddWithValue("@vhyear", System.DBNull.Value);
			if (_vhlicensenum.Length > 0)
				cm.Parameters.AddWithValue("@vhlicensenum", _vhlicensenum);
			else
				cm.Parameters.AddWithValue("@vhlicensenum", System.DBNull.Value);
			if (_supportcmts.Length > 0)
				cm.Parameters.AddWithValue("@supportcmts", _supportcmts);
			else
				cm.Parameters.AddWithValue("@supportcmts", System.DBNull.Value);
			if (_grpnum.Length > 0)
				cm.Parameters.AddWithValue("@grpnum", _grpnum);
			else
				cm.Parameters.AddWithValue("@grpnum", System.DBNull.Value);
			if (_authcode.Length > 0)
				cm.Parameters.AddWithValue("@authcode", _authcode);
			else
				cm.Parameters.AddWithValue("@authcode", System.DBNull.Value);
			if (_refnum.Length > 0)
				cm.Parameters.AddWithValue("@refnum", _refnum);
			else
				cm.Parameters.AddWithValue("@refnum", System.DBNull.Value);
			if (_approvedtime.Length > 0)
				cm.Parameters.AddWithValue("@approvedtime", _approvedtime);
			else
				cm.Parameters.AddWithValue("@approvedtime", System.DBNull.Value);
			// A zero Authamt becomes NULL here too, so an update that sets the amount to 0 stores
			// NULL.
			if (_authamt != 0)
				cm.Parameters.AddWithValue("@authamt", _authamt);
			else
				cm.Parameters.AddWithValue("@authamt", System.DBNull.Value);
			if (_backrefnum.Length > 0)
				cm.Parameters.AddWithValue("@backrefnum", _backrefnum);
			else
				cm.Parameters.AddWithValue("@backrefnum", System.DBNull.Value);
			if (_adddata.Length > 0)
				cm.Parameters.AddWithValue("@adddata", _adddata);
			else
				cm.Parameters.AddWithValue("@adddata", System.DBNull.Value);
			if (_respcode.Length > 0)
				cm.Parameters.AddWithValue("@respcode", _respcode);
			else
				cm.Parameters.AddWithValue("@respcode", System.DBNull.Value);
			if (_bsncardtype.Length > 0)
				cm.Parameters.AddWithValue("@bsncardtype", _bsncardtype);
			else
				cm.Parameters.AddWithValue("@bsncardtype", System.DBNull.Value);
			if (_acindicator.Length > 0)
				cm.Parameters.AddWithValue("@acindicator", _acindicator);
			else
				cm.Parameters.AddWithValue("@acindicator", System.DBNull.Value);
			if (_cpstrxid.Length > 0)
				cm.Parameters.AddWithValue("@cpstrxid", _cpstrxid);
			else
				cm.Parameters.AddWithValue("@cpstrxid", System.DBNull.Value);
			if (_valcode.Length > 0)
				cm.Parameters.AddWithValue("@valcode", _valcode);
			else
				cm.Parameters.AddWithValue("@valcode", System.DBNull.Value);
			if (_internalid.Length > 0)
				cm.Parameters.AddWithValue("@internalid", _internalid);
			else
				cm.Parameters.AddWithValue("@internalid", System.DBNull.Value);
			if (_avsstatus.Length > 0)
				cm.Parameters.AddWithValue("@avsstatus", _avsstatus);
			else
				cm.Parameters.AddWithValue("@avsstatus", System.DBNull.Value);
			if (_merchcatcode.Length > 0)
				cm.Parameters.AddWithValue("@merchcatcode", _merchcatcode);
			else
				cm.Parameters.AddWithValue("@merchcatcode", System.DBNull.Value);
            if (_approved.Length > 0)
                cm.Parameters.AddWithValue("@approved", _approved);
            else
                cm.Parameters.AddWithValue("@approved", System.DBNull.Value);
            if (_statusApproved.Length > 0)
                cm.Parameters.AddWithValue("@statusApproved", _statusApproved);
            else
                cm.Parameters.AddWithValue("@statusApproved", System.DBNull.Value);
            if (_codeApprovedStr.Length > 0)
                cm.Parameters.AddWithValue("@codeApprovedStr", _codeApprovedStr);
            else
                cm.Parameters.AddWithValue("@codeApprovedStr", System.DBNull.Value);
			if (_trxauthtype.Length > 0)
				cm.Parameters.AddWithValue("@trxauthtype", _trxauthtype);
			else
				cm.Parameters.AddWithValue("@trxauthtype", System.DBNull.Value);
			if (_scenarioCode.Length > 0)
				cm.Parameters.AddWithValue("@scenarioCode", _scenarioCode);
			else
				cm.Parameters.AddWithValue("@scenarioCode", System.DBNull.Value);
			if (_lastTransaction.Length > 0)
				cm.Parameters.AddWithValue("@lastTransaction", _lastTransaction);
			else
				cm.Parameters.AddWithValue("@lastTransaction", System.DBNull.Value);
			if (_respReqId.Length > 0)
				cm.Parameters.AddWithValue("@respReqId", _respReqId);
			else
				cm.Parameters.AddWithValue("@respReqId", System.DBNull.Value);
			if (_respRefNumber.Length > 0)
				cm.Parameters.AddWithValue("@respRefNumber", _respRefNumber);
			else
				cm.Parameters.AddWithValue("@respRefNumber", System.DBNull.Value);
			if (_respAuthDateTime.Length > 0)
				cm.Parameters.AddWithValue("@respAuthDateTime", _respAuthDateTime);
			else
				cm.Parameters.AddWithValue("@respAuthDateTime", System.DBNull.Value);
			if (_respAuthAmount.Length > 0)
				cm.Parameters.AddWithValue("@respAuthAmount", _respAuthAmount);
			else
				cm.Parameters.AddWithValue("@respAuthAmount", System.DBNull.Value);
        }

        /// <summary>
        /// Passes this object as the parent to each collection's Update on the shared connection.
        /// Items are written before comment groups.
        /// </summary>
        private void UpdateChildren(SqlConnection cn)
        {
			_items.Update(cn, this);

			_cmtGrps.Update(cn, this);

        }

        /// <summary>
        /// Reached through Save when the object has been marked for deletion. It reuses the
        /// criteria path with the object's own key, so both ways of deleting run the same
        /// procedure.
        /// </summary>
        protected override void DataPortal_DeleteSelf()
        {
            DataPortal_Delete(new Criteria(_trxid));
        }

        /// <summary>
        /// Opens its own connection, independent of any connection used for fetching or saving.
        /// </summary>
        private void DataPortal_Delete(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteDelete(cn, criteria);
            }
        }

        /// <summary>
        /// Only DeleteFleetTrx is called, with the key. The child collections are not asked to
        /// delete anything here.
        /// </summary>
        private void ExecuteDelete(SqlConnection cn, Criteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteFleetTrx";

                // The same @trxid parameter name as GetFleetTrx, AddFleetTrx and UpdateFleetTrx.
                cm.Parameters.AddWithValue("@trxid", criteria.Trxid);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
