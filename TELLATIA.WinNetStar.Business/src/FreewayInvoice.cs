/*
 * Holds the data of a payment invoice as a CSLA business object: customer and address details,
 * card, PIN and authorization values, EMV values, and a list of invoice items. Most properties in
 * the Business Methods region follow one pattern. They check read or write permission, turn null
 * into an empty string, and call PropertyHasChanged only when the value really differs, which
 * marks the object dirty and re-runs its rules. Most properties above that region are plain field
 * wrappers with no permission check or change tracking; Token is the exception, since it tracks
 * changes. ValidateFWInvoiceObj and BrokenRules both walk the broken-rule lists of the invoice and
 * of each item. The first returns a copy with over-long text cut to each rule's MaxLength, and the
 * second joins every rule description into one text.
 */
using System;
using System.Text;
using Csla;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// FreewayInvoice
    /// </summary>
    [Serializable]
    public partial class FreewayInvoice : BusinessBase<FreewayInvoice>
    {
        /// <summary>
        /// Value-type backing fields start at 0 for ints and 0m for decimals, so a new invoice
        /// reads zero for each of them until a setter assigns a value.
        /// </summary>
        private int _location_ID;
        private int _expirationMonth;
        private int _expirationYear;
        private int _issueNumber;
        private int _startMonth;
        private int _startYear;
        /// <summary>
        /// Backs OrigAuthAmount. Because a decimal compares by value, the setter treats equal
        /// amounts with different scale as the same.
        /// </summary>
        private decimal _origAuthAmount;
        private int _formatId;
        private int _registerNumber;
        private int _sequenceNumber;
        private int _options;
        private decimal _discountAmount;
        private decimal _dutyAmount;
        private decimal _freightAmount;
        private decimal _taxAmount;
        private decimal _tipAmount;
        private decimal _debitSurcharge;
        private decimal _cashBackAmount;
        private decimal _grandTotalAmount;
        /// <summary>
        /// NonSerialized keeps this field out of serialization. A copy produced through
        /// serialization, such as a CSLA Clone, therefore carries null here even when the source
        /// held an object.
        /// </summary>
        [NonSerialized] private object _chipDataObject;

        /// <summary>
        /// Works only on the fwObj argument and never reads the instance it is called on. For each
        /// broken rule that carries a MaxLength argument, it reads the property by reflection from
        /// fwObj, cuts the text to that length and writes it onto a clone. It does the same for
        /// every invalid item, then rebuilds the clone's item list from the item clones. The caller
        /// gets the trimmed clone, or fwObj itself when the rebuilt list's count differs from the
        /// original's.
        /// </summary>
        public FreewayInvoice ValidateFWInvoiceObj(FreewayInvoice fwObj)
        {
            // Cloning first leaves fwObj untouched. Values are always read from fwObj and written
            // to the clone, so a rule processed later still sees the original text.
            FreewayInvoice fwObjValidated = fwObj.Clone();
            // Only rules broken on the invoice itself are handled here. Item rules are handled in
            // the second loop.
            foreach (BrokenRule br in fwObj.BrokenRulesCollection)
            {
                // The empty catch swallows any failure for one rule and moves on to the next,
                // leaving that property on the clone as it was cloned. Failures include a rule
                // name that does not parse, a property name not found, a null value, a non-integer
                // MaxLength, or a value shorter than MaxLength.
                try
                {
                    // RuleDescription.Parse splits a CSLA rule name into its parts. Arguments
                    // holds the rule's named parameters as text, so only rules that declare a
                    // MaxLength argument take part in trimming.
                    RuleDescription rd = RuleDescription.Parse(br.RuleName);
                    string maxLengthText;
                    if (rd.Arguments.TryGetValue("MaxLength", out maxLengthText))
                    {
                        // An empty MaxLength text is skipped here, because int.Parse would throw
                        // on it.
                        if (maxLengthText.Length > 0)
                        {
                            // Example: with MaxLength "5" and a value "ABCDEFGH", maxLength
                            // becomes 5 and Substring(0, 5) yields "ABCDE". A value of 5
                            // characters or fewer would make Substring throw, and the catch would
                            // leave it unchanged.
                            int maxLength = int.Parse(maxLengthText);
                            string trimmedValue = fwObj.GetType().GetProperty(br.Property).GetValue(fwObj, null).ToString()
                                      .Substring(0, maxLength);
                            var propertyInfo = fwObj.GetType().GetProperty(br.Property);
                            // SetValue goes through the property's own setter on the clone. The
                            // CanWriteProperty check, null handling, equality test and
                            // PropertyHasChanged therefore all run, and the clone's rules are
                            // re-evaluated for the trimmed value. The property must accept a
                            // string for this to succeed.
                            propertyInfo.SetValue(fwObjValidated, trimmedValue, null);
                        }
                    }
                }
                catch
                {
                }
            }
            // The clone's item list is emptied before rebuilding. Without this step it would hold
            // the untrimmed item copies as well as the trimmed ones added below.
            fwObjValidated.InvoiceItems.Clear();
            foreach (FreewayInvoiceItem fwiitem in fwObj.InvoiceItems)
            {
                // Each item is cloned so that trimming never touches the items still held by
                // fwObj.
                FreewayInvoiceItem fwiitemValidated = fwiitem.Clone();
                // Valid items skip the trimming step and are added as plain clones.
                if (!fwiitem.IsValid)
                {
                    // Same trimming as for the invoice, applied to this item's rules. A failure on
                    // one rule is swallowed and the loop moves on to the next.
                    foreach (BrokenRule br in fwiitem.BrokenRulesCollection)
                    {
                        try
                        {
                            RuleDescription rd = RuleDescription.Parse(br.RuleName);
                            string maxLengthText;
                            if (rd.Arguments.TryGetValue("MaxLength", out maxLengthText))
                            {
                                if (maxLengthText.Length > 0)
                                {
                                    int maxLength = int.Parse(maxLengthText);
                                    string trimmedValue = fwiitem.GetType().GetProperty(br.Property).GetValue(fwiitem, null).ToString()
                                              .Substring(0, maxLength);
                                    var propertyInfo = fwiitem.GetType().GetProperty(br.Property);
                                    propertyInfo.SetValue(fwiitemValidated, trimmedValue, null);
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                // Every item is added in the original order, trimmed or not, so positions in the
                // rebuilt list match those in fwObj.InvoiceItems.
                fwObjValidated.InvoiceItems.Add(fwiitemValidated);
            }
            // The count comparison decides between the two results: equal counts return the
            // trimmed clone, otherwise the original object is returned unchanged.
            return (fwObjValidated.InvoiceItems.Count == fwObj.InvoiceItems.Count)
                       ? fwObjValidated : fwObj;
        }

        /// <summary>
        /// Plain wrapper: no permission check and no PropertyHasChanged call. Setting it does not
        /// mark the invoice dirty or re-run rules, and null is stored as given.
        /// </summary>
        public string TransType
        {
            get { return _transType; }
            set { _transType = value; }
        }
        public string DisableVerification
        {
            get { return _disableVerification; }
            set { _disableVerification = value; }
        }
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }
        public string Token
        {
            get { return _token; }
            set
            {
                // Null becomes an empty string before the comparison, so setting null when the
                // field already holds an empty string is no change.
                if (value == null)
                    value = string.Empty;
                // string.Equals is ordinal and case-sensitive, so "abc" to "ABC" counts as a
                // change and raises PropertyHasChanged, while assigning the same text again raises
                // nothing.
                if (!_token.Equals(value))
                {
                    _token = value;
                    PropertyHasChanged("Token");
                }
            }
        }
        public string Operation
        {
            get { return _operation; }
            set { _operation = value; }
        }
        /// <summary>
        /// The EMV values are set and read as plain strings. The object does not parse or check
        /// them, and assigning them leaves the dirty state as it was.
        /// </summary>
        public string EMVApplicationName
        {
            get { return _emvApplicationName; }
            set { _emvApplicationName = value; }
        }
        public string EMVCardHolderName
        {
            get { return _emvCardHolderName; }
            set { _emvCardHolderName = value; }
        }
        public string EMVApplicationPAN
        {
            get { return _emvApplicationPAN; }
            set { _emvApplicationPAN = value; }
        }
        public string EMVTransactionTotal
        {
            get { return _emvTransactionTotal; }
            set { _emvTransactionTotal = value; }
        }
        public string EMVCVM
        {
            get { return _emvCVM; }
            set { _emvCVM = value; }
        }
        public string EMVAID
        {
            get { return _emvAID; }
            set { _emvAID = value; }
        }
        public string EMVTVR
        {
            get { return _emvTVR; }
            set { _emvTVR = value; }
        }
        public string EMVIAD
        {
            get { return _emvIAD; }
            set { _emvIAD = value; }
        }
        public string EMVTSI
        {
            get { return _emvTSI; }
            set { _emvTSI = value; }
        }
        public string EMVARC
        {
            get { return _emvARC; }
            set { _emvARC = value; }
        }
        public string FallbackReason
        {
            get { return _fallbackReason; }
            set { _fallbackReason = value; }
        }
        /// <summary>
        /// Chip data is offered in two forms. This string form is an ordinary field, unlike
        /// ChipDataObject, whose field is left out of serialization.
        /// </summary>
        public string ChipDataString
        {
            get { return _chipDataString; }
            set { _chipDataString = value; }
        }
        /// <summary>
        /// Whatever object is assigned here is lost on a serialization round trip, because its
        /// backing field is marked NonSerialized.
        /// </summary>
        public object ChipDataObject
        {
            get { return _chipDataObject; }
            set { _chipDataObject = value; }
        }
        /// <summary>
        /// Read-only text of every broken rule description, built fresh on each read.
        /// </summary>
        public string BrokenRules
        {
            get
            {
                StringBuilder s = new StringBuilder();
                // The invoice's own rules come first, each followed by Environment.NewLine. With
                // two broken rules "A" and "B" on a Windows host the result so far is
                // "A\r\nB\r\n".
                foreach (BrokenRule br in BrokenRulesCollection)
                {
                    s.Append(br.Description + Environment.NewLine);
                }
                // Item rules follow in item order. Only one level below the invoice is read, and
                // an invoice with no broken rules anywhere yields an empty string.
                foreach (FreewayInvoiceItem f in InvoiceItems)
                {
                    foreach (BrokenRule br in f.BrokenRulesCollection)
                    {
                        s.Append(br.Description + Environment.NewLine);
                    }
                }
                return s.ToString();
            }
        }

        #region Business Methods

        /// <summary>
        /// DataObjectField(true, false) marks TransactionID as the primary key for data binding,
        /// and not as a database identity column.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public Guid TransactionID
        {
            // CanReadProperty with true throws when the current user may not read the property,
            // rather than returning false. The same applies to every getter in this region.
            get { CanReadProperty("TransactionID", true); return _transactionID; }
        }

        public int Location_ID
        {
            get { CanReadProperty("Location_ID", true); return _location_ID; }
            set
            {
                // The permission check runs before any assignment, so a refused write leaves the
                // field and the dirty state unchanged.
                CanWriteProperty("Location_ID", true);
                // Int comparison needs no null step. Assigning the value already held, for example
                // 0 on a new invoice, raises no change.
                if (!_location_ID.Equals(value))
                {
                    _location_ID = value;
                    PropertyHasChanged("Location_ID");
                }
            }
        }

        public string LastTransaction
        {
            get { CanReadProperty("LastTransaction", true); return _lastTransaction; }
            set
            {
                CanWriteProperty("LastTransaction", true);
                // Turning null into an empty string means this setter never stores null in the
                // field.
                if (value == null)
                    value = string.Empty;
                if (!_lastTransaction.Equals(value))
                {
                    _lastTransaction = value;
                    // CSLA uses the name passed to PropertyHasChanged to find this property's
                    // rules and to raise PropertyChanged, so the text must match the property name
                    // exactly, as in the permission calls above.
                    PropertyHasChanged("LastTransaction");
                }
            }
        }

        public string ClientId
        {
            get { CanReadProperty("ClientId", true); return _clientId; }
            set
            {
                CanWriteProperty("ClientId", true);
                if (value == null)
                    value = string.Empty;
                if (!_clientId.Equals(value))
                {
                    _clientId = value;
                    PropertyHasChanged("ClientId");
                }
            }
        }

        /// <summary>
        /// The comparison is ordinal, so a change of case alone, such as "s1" to "S1", marks the
        /// invoice dirty.
        /// </summary>
        public string StoreId
        {
            get { CanReadProperty("StoreId", true); return _storeId; }
            set
            {
                CanWriteProperty("StoreId", true);
                if (value == null)
                    value = string.Empty;
                if (!_storeId.Equals(value))
                {
                    _storeId = value;
                    PropertyHasChanged("StoreId");
                }
            }
        }

        /// <summary>
        /// Whitespace is not trimmed: " T1" and "T1" are different values, and each is stored
        /// exactly as given.
        /// </summary>
        public string TerminalId
        {
            get { CanReadProperty("TerminalId", true); return _terminalId; }
            set
            {
                CanWriteProperty("TerminalId", true);
                if (value == null)
                    value = string.Empty;
                if (!_terminalId.Equals(value))
                {
                    _terminalId = value;
                    PropertyHasChanged("TerminalId");
                }
            }
        }

        /// <summary>
        /// Held as free text; the setter makes no address format check.
        /// </summary>
        public string IpAddress
        {
            get { CanReadProperty("IpAddress", true); return _ipAddress; }
            set
            {
                CanWriteProperty("IpAddress", true);
                if (value == null)
                    value = string.Empty;
                if (!_ipAddress.Equals(value))
                {
                    _ipAddress = value;
                    PropertyHasChanged("IpAddress");
                }
            }
        }

        public string CustomerID
        {
            get { CanReadProperty("CustomerID", true); return _customerID; }
            set
            {
                CanWriteProperty("CustomerID", true);
                if (value == null)
                    value = string.Empty;
                if (!_customerID.Equals(value))
                {
                    _customerID = value;
                    PropertyHasChanged("CustomerID");
                }
            }
        }

        /// <summary>
        /// Kept as a string, so no date parsing or range check happens here. Whatever text is set
        /// is what the invoice holds.
        /// </summary>
        public string DateOfBirth
        {
            get { CanReadProperty("DateOfBirth", true); return _dateOfBirth; }
            set
            {
                CanWriteProperty("DateOfBirth", true);
                if (value == null)
                    value = string.Empty;
                if (!_dateOfBirth.Equals(value))
                {
                    _dateOfBirth = value;
                    PropertyHasChanged("DateOfBirth");
                }
            }
        }

        public string DriversLicenseNumber
        {
            get { CanReadProperty("DriversLicenseNumber", true); return _driversLicenseNumber; }
            set
            {
                CanWriteProperty("DriversLicenseNumber", true);
                if (value == null)
                    value = string.Empty;
                if (!_driversLicenseNumber.Equals(value))
                {
                    _driversLicenseNumber = value;
                    PropertyHasChanged("DriversLicenseNumber");
                }
            }
        }

        public string DriversLicenseState
        {
            get { CanReadProperty("DriversLicenseState", true); return _driversLicenseState; }
            set
            {
                CanWriteProperty("DriversLicenseState", true);
                if (value == null)
                    value = string.Empty;
                if (!_driversLicenseState.Equals(value))
                {
                    _driversLicenseState = value;
                    PropertyHasChanged("DriversLicenseState");
                }
            }
        }

        public string Company
        {
            get { CanReadProperty("Company", true); return _company; }
            set
            {
                CanWriteProperty("Company", true);
                if (value == null)
                    value = string.Empty;
                if (!_company.Equals(value))
                {
                    _company = value;
                    PropertyHasChanged("Company");
                }
            }
        }

        public string Title
        {
            get { CanReadProperty("Title", true); return _title; }
            set
            {
                CanWriteProperty("Title", true);
                if (value == null)
                    value = string.Empty;
                if (!_title.Equals(value))
                {
                    _title = value;
                    PropertyHasChanged("Title");
                }
            }
        }

        public string FirstName
        {
            get { CanReadProperty("FirstName", true); return _firstName; }
            set
            {
                CanWriteProperty("FirstName", true);
                if (value == null)
                    value = string.Empty;
                if (!_firstName.Equals(value))
                {
                    _firstName = value;
                    PropertyHasChanged("FirstName");
                }
            }
        }

        public string MiddleName
        {
            get { CanReadProperty("MiddleName", true); return _middleName; }
            set
            {
                CanWriteProperty("MiddleName", true);
                if (value == null)
                    value = string.Empty;
                if (!_middleName.Equals(value))
                {
                    _middleName = value;
                    PropertyHasChanged("MiddleName");
                }
            }
        }

        public string LastName
        {
            get { CanReadProperty("LastName", true); return _lastName; }
            set
            {
                CanWriteProperty("LastName", true);
                if (value == null)
                    value = string.Empty;
                if (!_lastName.Equals(value))
                {
                    _lastName = value;
                    PropertyHasChanged("LastName");
                }
            }
        }

        public string Suffix
        {
            get { CanReadProperty("Suffix", true); return _suffix; }
            set
            {
                CanWriteProperty("Suffix", true);
                if (value == null)
                    value = string.Empty;
                if (!_suffix.Equals(value))
                {
                    _suffix = value;
                    PropertyHasChanged("Suffix");
                }
            }
        }

        /// <summary>
        /// The four street lines are independent fields, and setting one does not shift or clear
        /// the others.
        /// </summary>
        public string Street1
        {
            get { CanReadProperty("Street1", true); return _street1; }
            set
            {
                CanWriteProperty("Street1", true);
                if (value == null)
                    value = string.Empty;
                if (!_street1.Equals(value))
                {
                    _street1 = value;
                    PropertyHasChanged("Street1");
                }
            }
        }

        public string Street2
        {
            get { CanReadProperty("Street2", true); return _street2; }
            set
            {
                CanWriteProperty("Street2", true);
                if (value == null)
                    value = string.Empty;
                if (!_street2.Equals(value))
                {
                    _street2 = value;
                    PropertyHasChanged("Street2");
                }
            }
        }

        public string Street3
        {
            get { CanReadProperty("Street3", true); return _street3; }
            set
            {
                CanWriteProperty("Street3", true);
                if (value == null)
                    value = string.Empty;
                if (!_street3.Equals(value))
                {
                    _street3 = value;
                    PropertyHasChanged("Street3");
                }
            }
        }

        public string Street4
        {
            get { CanReadProperty("Street4", true); return _street4; }
            set
            {
                CanWriteProperty("Street4", true);
                if (value == null)
                    value = string.Empty;
                if (!_street4.Equals(value))
                {
                    _street4 = value;
                    PropertyHasChanged("Street4");
                }
            }
        }

        public string City
        {
            get { CanReadProperty("City", true); return _city; }
            set
            {
                CanWriteProperty("City", true);
                if (value == null)
                    value = string.Empty;
                if (!_city.Equals(value))
                {
                    _city = value;
                    PropertyHasChanged("City");
                }
            }
        }

        public string State
        {
            get { CanReadProperty("State", true); return _state; }
            set
            {
                CanWriteProperty("State", true);
                if (value == null)
                    value = string.Empty;
                if (!_state.Equals(value))
                {
                    _state = value;
                    PropertyHasChanged("State");
                }
            }
        }

        /// <summary>
        /// As a string the postal code keeps leading zeros: "02134" stays five characters.
        /// </summary>
        public string PostalCode
        {
            get { CanReadProperty("PostalCode", true); return _postalCode; }
            set
            {
                CanWriteProperty("PostalCode", true);
                if (value == null)
                    value = string.Empty;
                if (!_postalCode.Equals(value))
                {
                    _postalCode = value;
                    PropertyHasChanged("PostalCode");
                }
            }
        }

        public string Country
        {
            get { CanReadProperty("Country", true); return _country; }
            set
            {
                CanWriteProperty("Country", true);
                if (value == null)
                    value = string.Empty;
                if (!_country.Equals(value))
                {
                    _country = value;
                    PropertyHasChanged("Country");
                }
            }
        }

        public string PhoneNumber
        {
            get { CanReadProperty("PhoneNumber", true); return _phoneNumber; }
            set
            {
                CanWriteProperty("PhoneNumber", true);
                if (value == null)
                    value = string.Empty;
                if (!_phoneNumber.Equals(value))
                {
                    _phoneNumber = value;
                    PropertyHasChanged("PhoneNumber");
                }
            }
        }

        public string FaxNumber
        {
            get { CanReadProperty("FaxNumber", true); return _faxNumber; }
            set
            {
                CanWriteProperty("FaxNumber", true);
                if (value == null)
                    value = string.Empty;
                if (!_faxNumber.Equals(value))
                {
                    _faxNumber = value;
                    PropertyHasChanged("FaxNumber");
                }
            }
        }

        /// <summary>
        /// The setter accepts any text; it makes no format check on the address.
        /// </summary>
        public string Email
        {
            get { CanReadProperty("Email", true); return _email; }
            set
            {
                CanWriteProperty("Email", true);
                if (value == null)
                    value = string.Empty;
                if (!_email.Equals(value))
                {
                    _email = value;
                    PropertyHasChanged("Email");
                }
            }
        }

        public string BillToSSN
        {
            get { CanReadProperty("BillToSSN", true); return _billToSSN; }
            set
            {
                CanWriteProperty("BillToSSN", true);
                if (value == null)
                    value = string.Empty;
                if (!_billToSSN.Equals(value))
                {
                    _billToSSN = value;
                    PropertyHasChanged("BillToSSN");
                }
            }
        }
        /// <summary>
        /// The setter accepts any length. If a rule with a MaxLength argument is broken for this
        /// property, ValidateFWInvoiceObj returns a copy with the value cut to that length.
        /// </summary>
        public string AccountNumber
        {
            get { CanReadProperty("AccountNumber", true); return _accountNumber; }
            set
            {
                CanWriteProperty("AccountNumber", true);
                if (value == null)
                    value = string.Empty;
                if (!_accountNumber.Equals(value))
                {
                    _accountNumber = value;
                    PropertyHasChanged("AccountNumber");
                }
            }
        }

        public string CardType
        {
            get { CanReadProperty("CardType", true); return _cardType; }
            set
            {
                CanWriteProperty("CardType", true);
                if (value == null)
                    value = string.Empty;
                if (!_cardType.Equals(value))
                {
                    _cardType = value;
                    PropertyHasChanged("CardType");
                }
            }
        }

        public string CardIssuer
        {
            get { CanReadProperty("CardIssuer", true); return _cardIssuer; }
            set
            {
                CanWriteProperty("CardIssuer", true);
                if (value == null)
                    value = string.Empty;
                if (!_cardIssuer.Equals(value))
                {
                    _cardIssuer = value;
                    PropertyHasChanged("CardIssuer");
                }
            }
        }

        public string CvIndicator
        {
            get { CanReadProperty("CvIndicator", true); return _cvIndicator; }
            set
            {
                CanWriteProperty("CvIndicator", true);
                if (value == null)
                    value = string.Empty;
                if (!_cvIndicator.Equals(value))
                {
                    _cvIndicator = value;
                    PropertyHasChanged("CvIndicator");
                }
            }
        }

        /// <summary>
        /// Held as a string, so a value such as "012" keeps its leading zero and compares unequal
        /// to "12".
        /// </summary>
        public string CvNumber
        {
            get { CanReadProperty("CvNumber", true); return _cvNumber; }
            set
            {
                CanWriteProperty("CvNumber", true);
                if (value == null)
                    value = string.Empty;
                if (!_cvNumber.Equals(value))
                {
                    _cvNumber = value;
                    PropertyHasChanged("CvNumber");
                }
            }
        }

        /// <summary>
        /// The setter makes no range check: 0, 13 or a negative value is stored as given, and a
        /// value never set reads 0.
        /// </summary>
        public int ExpirationMonth
        {
            get { CanReadProperty("ExpirationMonth", true); return _expirationMonth; }
            set
            {
                CanWriteProperty("ExpirationMonth", true);
                if (!_expirationMonth.Equals(value))
                {
                    _expirationMonth = value;
                    PropertyHasChanged("ExpirationMonth");
                }
            }
        }

        /// <summary>
        /// The setter does not expand or shorten years, so a two-digit and a four-digit form of the
        /// same year are stored as different values and compare unequal.
        /// </summary>
        public int ExpirationYear
        {
            get { CanReadProperty("ExpirationYear", true); return _expirationYear; }
            set
            {
                CanWriteProperty("ExpirationYear", true);
                if (!_expirationYear.Equals(value))
                {
                    _expirationYear = value;
                    PropertyHasChanged("ExpirationYear");
                }
            }
        }

        /// <summary>
        /// The backing field starts at 0, so assigning 0 to a new invoice is no change and raises
        /// no notification.
        /// </summary>
        public int IssueNumber
        {
            get { CanReadProperty("IssueNumber", true); return _issueNumber; }
            set
            {
                CanWriteProperty("IssueNumber", true);
                if (!_issueNumber.Equals(value))
                {
                    _issueNumber = value;
                    PropertyHasChanged("IssueNumber");
                }
            }
        }

        /// <summary>
        /// Start and expiration fields are set independently. No setter checks that the start comes
        /// before the expiration.
        /// </summary>
        public int StartMonth
        {
            get { CanReadProperty("StartMonth", true); return _startMonth; }
            set
            {
                CanWriteProperty("StartMonth", true);
                if (!_startMonth.Equals(value))
                {
                    _startMonth = value;
                    PropertyHasChanged("StartMonth");
                }
            }
        }

        public int StartYear
        {
            get { CanReadProperty("StartYear", true); return _startYear; }
            set
            {
                CanWriteProperty("StartYear", true);
                if (!_startYear.Equals(value))
                {
                    _startYear = value;
                    PropertyHasChanged("StartYear");
                }
            }
        }

        public string ServiceRestrictionCode
        {
            get { CanReadProperty("ServiceRestrictionCode", true); return _serviceRestrictionCode; }
            set
            {
                CanWriteProperty("ServiceRestrictionCode", true);
                if (value == null)
                    value = string.Empty;
                if (!_serviceRestrictionCode.Equals(value))
                {
                    _serviceRestrictionCode = value;
                    PropertyHasChanged("ServiceRestrictionCode");
                }
            }
        }

        /// <summary>
        /// Stored and compared as plain text; the setter checks neither length nor character
        /// content.
        /// </summary>
        public string PinKsn
        {
            get { CanReadProperty("PinKsn", true); return _pinKsn; }
            set
            {
                CanWriteProperty("PinKsn", true);
                if (value == null)
                    value = string.Empty;
                if (!_pinKsn.Equals(value))
                {
                    _pinKsn = value;
                    PropertyHasChanged("PinKsn");
                }
            }
        }

        public string PinBlock
        {
            get { CanReadProperty("PinBlock", true); return _pinBlock; }
            set
            {
                CanWriteProperty("PinBlock", true);
                if (value == null)
                    value = string.Empty;
                if (!_pinBlock.Equals(value))
                {
                    _pinBlock = value;
                    PropertyHasChanged("PinBlock");
                }
            }
        }

        public string AuthType
        {
            get { CanReadProperty("AuthType", true); return _authType; }
            set
            {
                CanWriteProperty("AuthType", true);
                if (value == null)
                    value = string.Empty;
                if (!_authType.Equals(value))
                {
                    _authType = value;
                    PropertyHasChanged("AuthType");
                }
            }
        }

        public string VerbalAuthCode
        {
            get { CanReadProperty("VerbalAuthCode", true); return _verbalAuthCode; }
            set
            {
                CanWriteProperty("VerbalAuthCode", true);
                if (value == null)
                    value = string.Empty;
                if (!_verbalAuthCode.Equals(value))
                {
                    _verbalAuthCode = value;
                    PropertyHasChanged("VerbalAuthCode");
                }
            }
        }

        public string Cavv
        {
            get { CanReadProperty("Cavv", true); return _cavv; }
            set
            {
                CanWriteProperty("Cavv", true);
                if (value == null)
                    value = string.Empty;
                if (!_cavv.Equals(value))
                {
                    _cavv = value;
                    PropertyHasChanged("Cavv");
                }
            }
        }

        /// <summary>
        /// decimal.Equals compares by value, so changing 10.0m to 10.00m is no change and raises
        /// nothing, even though the stored scale would differ.
        /// </summary>
        public decimal OrigAuthAmount
        {
            get { CanReadProperty("OrigAuthAmount", true); return _origAuthAmount; }
            set
            {
                CanWriteProperty("OrigAuthAmount", true);
                if (!_origAuthAmount.Equals(value))
                {
                    _origAuthAmount = value;
                    PropertyHasChanged("OrigAuthAmount");
                }
            }
        }

        public string Xid
        {
            get { CanReadProperty("Xid", true); return _xid; }
            set
            {
                CanWriteProperty("Xid", true);
                if (value == null)
                    value = string.Empty;
                if (!_xid.Equals(value))
                {
                    _xid = value;
                    PropertyHasChanged("Xid");
                }
            }
        }

        /// <summary>
        /// This flag is held as a string, not a bool. "Y" and "y" are different values under the
        /// ordinal comparison, and null is stored as an empty string.
        /// </summary>
        public string ASallowPartial
        {
            get { CanReadProperty("ASallowPartial", true); return _aSallowPartial; }
            set
            {
                CanWriteProperty("ASallowPartial", true);
                if (value == null)
                    value = string.Empty;
                if (!_aSallowPartial.Equals(value))
                {
                    _aSallowPartial = value;
                    PropertyHasChanged("ASallowPartial");
                }
            }
        }

        public string ASbillPayment
        {
            get { CanReadProperty("ASbillPayment", true); return _aSbillPayment; }
            set
            {
                CanWriteProperty("ASbillPayment", true);
                if (value == null)
                    value = string.Empty;
                if (!_aSbillPayment.Equals(value))
                {
                    _aSbillPayment = value;
                    PropertyHasChanged("ASbillPayment");
                }
            }
        }

        public string ASpartialPaymentID
        {
            get { CanReadProperty("ASpartialPaymentID", true); return _aSpartialPaymentID; }
            set
            {
                CanWriteProperty("ASpartialPaymentID", true);
                if (value == null)
                    value = string.Empty;
                if (!_aSpartialPaymentID.Equals(value))
                {
                    _aSpartialPaymentID = value;
                    PropertyHasChanged("ASpartialPaymentID");
                }
            }
        }

        public string AScommerceIndicator
        {
            get { CanReadProperty("AScommerceIndicator", true); return _aScommerceIndicator; }
            set
            {
                CanWriteProperty("AScommerceIndicator", true);
                if (value == null)
                    value = string.Empty;
                if (!_aScommerceIndicator.Equals(value))
                {
                    _aScommerceIndicator = value;
                    PropertyHasChanged("AScommerceIndicator");
                }
            }
        }

        /// <summary>
        /// String flag like the others. After a null assignment it reads as an empty string, and no
        /// mapping to true or false takes place here.
        /// </summary>
        public string EnableAVS
        {
            get { CanReadProperty("EnableAVS", true); return _enableAVS; }
            set
            {
                CanWriteProperty("EnableAVS", true);
                if (value == null)
                    value = string.Empty;
                if (!_enableAVS.Equals(value))
                {
                    _enableAVS = value;
                    PropertyHasChanged("EnableAVS");
                }
            }
        }

        public string ASindustryDatatype
        {
            get { CanReadProperty("ASindustryDatatype", true); return _aSindustryDatatype; }
            set
            {
                CanWriteProperty("ASindustryDatatype", true);
                if (value == null)
                    value = string.Empty;
                if (!_aSindustryDatatype.Equals(value))
                {
                    _aSindustryDatatype = value;
                    PropertyHasChanged("ASindustryDatatype");
                }
            }
        }

        public string CSpurchasingLevel
        {
            get { CanReadProperty("CSpurchasingLevel", true); return _cSpurchasingLevel; }
            set
            {
                CanWriteProperty("CSpurchasingLevel", true);
                if (value == null)
                    value = string.Empty;
                if (!_cSpurchasingLevel.Equals(value))
                {
                    _cSpurchasingLevel = value;
                    PropertyHasChanged("CSpurchasingLevel");
                }
            }
        }

        /// <summary>
        /// Despite the name this is a string, and any text is accepted and compared ordinally.
        /// </summary>
        public string IsSplitTransaction
        {
            get { CanReadProperty("IsSplitTransaction", true); return _isSplitTransaction; }
            set
            {
                CanWriteProperty("IsSplitTransaction", true);
                if (value == null)
                    value = string.Empty;
                if (!_isSplitTransaction.Equals(value))
                {
                    _isSplitTransaction = value;
                    PropertyHasChanged("IsSplitTransaction");
                }
            }
        }

        public string CSallowPartial
        {
            get { CanReadProperty("CSallowPartial", true); return _cSallowPartial; }
            set
            {
                CanWriteProperty("CSallowPartial", true);
                if (value == null)
                    value = string.Empty;
                if (!_cSallowPartial.Equals(value))
                {
                    _cSallowPartial = value;
                    PropertyHasChanged("CSallowPartial");
                }
            }
        }

        public string CSbillPayment
        {
            get { CanReadProperty("CSbillPayment", true); return _cSbillPayment; }
            set
            {
                CanWriteProperty("CSbillPayment", true);
                if (value == null)
                    value = string.Empty;
                if (!_cSbillPayment.Equals(value))
                {
                    _cSbillPayment = value;
                    PropertyHasChanged("CSbillPayment");
                }
            }
        }

        public string CSpartialPaymentID
        {
            get { CanReadProperty("CSpartialPaymentID", true); return _cSpartialPaymentID; }
            set
            {
                CanWriteProperty("CSpartialPaymentID", true);
                if (value == null)
                    value = string.Empty;
                if (!_cSpartialPaymentID.Equals(value))
                {
                    _cSpartialPaymentID = value;
                    PropertyHasChanged("CSpartialPaymentID");
                }
            }
        }

        public string CScommerceIndicator
        {
            get { CanReadProperty("CScommerceIndicator", true); return _cScommerceIndicator; }
            set
            {
                CanWriteProperty("CScommerceIndicator", true);
                if (value == null)
                    value = string.Empty;
                if (!_cScommerceIndicator.Equals(value))
                {
                    _cScommerceIndicator = value;
                    PropertyHasChanged("CScommerceIndicator");
                }
            }
        }

        public string CSindustryDatatype
        {
            get { CanReadProperty("CSindustryDatatype", true); return _cSindustryDatatype; }
            set
            {
                CanWriteProperty("CSindustryDatatype", true);
                if (value == null)
                    value = string.Empty;
                if (!_cSindustryDatatype.Equals(value))
                {
                    _cSindustryDatatype = value;
                    PropertyHasChanged("CSindustryDatatype");
                }
            }
        }

        /// <summary>
        /// Separate field from CSpurchasingLevel: setting one leaves the other unchanged, and each
        /// has its own permission check and change notification.
        /// </summary>
        public string CcCSpurchasingLevel
        {
            get { CanReadProperty("CcCSpurchasingLevel", true); return _ccCSpurchasingLevel; }
            set
            {
                CanWriteProperty("CcCSpurchasingLevel", true);
                if (value == null)
                    value = string.Empty;
                if (!_ccCSpurchasingLevel.Equals(value))
                {
                    _ccCSpurchasingLevel = value;
                    PropertyHasChanged("CcCSpurchasingLevel");
                }
            }
        }

        public string CcCSallowPartial
        {
            get { CanReadProperty("CcCSallowPartial", true); return _ccCSallowPartial; }
            set
            {
                CanWriteProperty("CcCSallowPartial", true);
                if (value == null)
                    value = string.Empty;
                if (!_ccCSallowPartial.Equals(value))
                {
                    _ccCSallowPartial = value;
                    PropertyHasChanged("CcCSallowPartial");
                }
            }
        }

        public string CcCSbillPayment
        {
            get { CanReadProperty("CcCSbillPayment", true); return _ccCSbillPayment; }
            set
            {
                CanWriteProperty("CcCSbillPayment", true);
                if (value == null)
                    value = string.Empty;
                if (!_ccCSbillPayment.Equals(value))
                {
                    _ccCSbillPayment = value;
                    PropertyHasChanged("CcCSbillPayment");
                }
            }
        }

        public string CcCSpartialPaymentID
        {
            get { CanReadProperty("CcCSpartialPaymentID", true); return _ccCSpartialPaymentID; }
            set
            {
                CanWriteProperty("CcCSpartialPaymentID", true);
                if (value == null)
                    value = string.Empty;
                if (!_ccCSpartialPaymentID.Equals(value))
                {
                    _ccCSpartialPaymentID = value;
                    PropertyHasChanged("CcCSpartialPaymentID");
                }
            }
        }

        public string CcCScommerceIndicator
        {
            get { CanReadProperty("CcCScommerceIndicator", true); return _ccCScommerceIndicator; }
            set
            {
                CanWriteProperty("CcCScommerceIndicator", true);
                if (value == null)
                    value = string.Empty;
                if (!_ccCScommerceIndicator.Equals(value))
                {
                    _ccCScommerceIndicator = value;
                    PropertyHasChanged("CcCScommerceIndicator");
                }
            }
        }

        /// <summary>
        /// Last property in the region; it follows the same permission, null and change rules as
        /// the other string properties.
        /// </summary>
        public string CcCSindustryDatatype
        {
            get { CanReadProperty("CcCSindustryDatatype", true); return _ccCSindustryDatatype; }
            set
            {
                CanWriteProperty("CcCSindustryDatatype", true);
                if (value == null)
                    value = string.Empty;
                if (!_ccCSindustryDatatype.Equals(value))
                {
                    _ccCSindustryDatatype = value;
                    PropertyHasChanged("CcCSindustryDatatype");
                }
            }
        }

        #endregion
    }
}
