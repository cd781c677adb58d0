/*
 * Holds the ship-from and ship-to contact, address and carrier fields of a CSLA editable invoice
 * object, together with a read-only line-item collection, a taxes object and a set of static
 * validation rule methods. Each string property follows one sequence: the getter checks read
 * authorization, and the setter checks write authorization, turns null into an empty string, and
 * stores the value only when it differs. A stored change goes through PropertyHasChanged, which in
 * CSLA marks the object dirty, reruns the rules attached to that property and raises
 * PropertyChanged for data binding. IsValid and IsDirty fold in the state of the item collection,
 * so errors or edits in a line item count against the whole invoice. The rule methods read the
 * property named in RuleArgs by reflection, which lets one method serve any string property it is
 * attached to; they report failure by setting e.Description and returning false.
 */
using System;
using System.Windows.Forms;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business
{
    #region Parent/Class

    public partial class FreewayInvoice : BusinessBase<FreewayInvoice>
    {
        #region Business Methods

        /// <summary>
        /// Every string property below repeats this exact shape, differing only in backing field
        /// and name string. The name passed to CSLA must match the property name exactly, because
        /// authorization and validation rules are looked up by that string.
        /// </summary>
        public string ShipFromstreet1
        {
            get
            {
                // Passing true makes CSLA throw a security exception when the current user may not
                // read this property, rather than returning false and letting the getter go on.
                CanReadProperty("ShipFromstreet1", true);
                return _shipFromstreet1;
            }
            set
            {
                // Write access is checked before normalization or comparison, so an unauthorized
                // caller fails even when assigning the value already stored.
                CanWriteProperty("ShipFromstreet1", true);
                // Null becomes an empty string, so a value set through this setter is never null
                // afterwards, and the rule methods below can call Length on it without a null
                // check.
                if (value == null) { value = string.Empty; }
                // string.Equals compares ordinally and case-sensitively: changing "main st" to
                // "Main St" counts as a change. Assigning the same text again does nothing,
                // leaving IsDirty and the broken-rule list untouched.
                if (!_shipFromstreet1.Equals(value))
                {
                    _shipFromstreet1 = value;
                    // This must follow the field assignment, because CSLA runs this property's
                    // rules from here, and those rules read the new value back through the getter
                    // by reflection.
                    PropertyHasChanged("ShipFromstreet1");
                }
            }
        }

        /// <summary>
        /// Street lines two to four have no special handling; an empty line is stored and reported
        /// exactly like a filled one.
        /// </summary>
        public string ShipFromstreet2
        {
            get
            {
                CanReadProperty("ShipFromstreet2", true);
                return _shipFromstreet2;
            }
            set
            {
                CanWriteProperty("ShipFromstreet2", true);
                if (value == null) { value = string.Empty; }
                if (!_shipFromstreet2.Equals(value))
                {
                    _shipFromstreet2 = value;
                    PropertyHasChanged("ShipFromstreet2");
                }
            }
        }

        public string ShipFromstreet3
        {
            get
            {
                CanReadProperty("ShipFromstreet3", true);
                return _shipFromstreet3;
            }
            set
            {
                CanWriteProperty("ShipFromstreet3", true);
                if (value == null) { value = string.Empty; }
                if (!_shipFromstreet3.Equals(value))
                {
                    _shipFromstreet3 = value;
                    PropertyHasChanged("ShipFromstreet3");
                }
            }
        }

        public string ShipFromstreet4
        {
            get
            {
                CanReadProperty("ShipFromstreet4", true);
                return _shipFromstreet4;
            }
            set
            {
                CanWriteProperty("ShipFromstreet4", true);
                if (value == null) { value = string.Empty; }
                if (!_shipFromstreet4.Equals(value))
                {
                    _shipFromstreet4 = value;
                    PropertyHasChanged("ShipFromstreet4");
                }
            }
        }

        public string ShipFromcity
        {
            get
            {
                CanReadProperty("ShipFromcity", true);
                return _shipFromcity;
            }
            set
            {
                CanWriteProperty("ShipFromcity", true);
                if (value == null) { value = string.Empty; }
                if (!_shipFromcity.Equals(value))
                {
                    _shipFromcity = value;
                    PropertyHasChanged("ShipFromcity");
                }
            }
        }

        public string ShipFromstate
        {
            get
            {
                CanReadProperty("ShipFromstate", true);
                return _shipFromstate;
            }
            set
            {
                CanWriteProperty("ShipFromstate", true);
                if (value == null) { value = string.Empty; }
                if (!_shipFromstate.Equals(value))
                {
                    _shipFromstate = value;
                    PropertyHasChanged("ShipFromstate");
                }
            }
        }

        /// <summary>
        /// Kept as free text; the length limits live in PostalCodeMinimunLength, which reads this
        /// value by its property name.
        /// </summary>
        public string ShipFrompostalCode
        {
            get
            {
                CanReadProperty("ShipFrompostalCode", true);
                return _shipFrompostalCode;
            }
            set
            {
                CanWriteProperty("ShipFrompostalCode", true);
                if (value == null) { value = string.Empty; }
                if (!_shipFrompostalCode.Equals(value))
                {
                    _shipFrompostalCode = value;
                    PropertyHasChanged("ShipFrompostalCode");
                }
            }
        }

        public string ShipFromcountry
        {
            get
            {
                CanReadProperty("ShipFromcountry", true);
                return _shipFromcountry;
            }
            set
            {
                CanWriteProperty("ShipFromcountry", true);
                if (value == null) { value = string.Empty; }
                if (!_shipFromcountry.Equals(value))
                {
                    _shipFromcountry = value;
                    PropertyHasChanged("ShipFromcountry");
                }
            }
        }

        /// <summary>
        /// Stored as typed, so separators such as dashes or spaces are kept; onlyNumbers would
        /// reject such characters on any property it checks.
        /// </summary>
        public string ShipFromphoneNumber
        {
            get
            {
                CanReadProperty("ShipFromphoneNumber", true);
                return _shipFromphoneNumber;
            }
            set
            {
                CanWriteProperty("ShipFromphoneNumber", true);
                if (value == null) { value = string.Empty; }
                if (!_shipFromphoneNumber.Equals(value))
                {
                    _shipFromphoneNumber = value;
                    PropertyHasChanged("ShipFromphoneNumber");
                }
            }
        }

        public string ShipFromfaxNumber
        {
            get
            {
                CanReadProperty("ShipFromfaxNumber", true);
                return _shipFromfaxNumber;
            }
            set
            {
                CanWriteProperty("ShipFromfaxNumber", true);
                if (value == null) { value = string.Empty; }
                if (!_shipFromfaxNumber.Equals(value))
                {
                    _shipFromfaxNumber = value;
                    PropertyHasChanged("ShipFromfaxNumber");
                }
            }
        }

        public string ShipFromemail
        {
            get
            {
                CanReadProperty("ShipFromemail", true);
                return _shipFromemail;
            }
            set
            {
                CanWriteProperty("ShipFromemail", true);
                if (value == null) { value = string.Empty; }
                if (!_shipFromemail.Equals(value))
                {
                    _shipFromemail = value;
                    PropertyHasChanged("ShipFromemail");
                }
            }
        }

        public string ShipFromssn
        {
            get
            {
                CanReadProperty("ShipFromssn", true);
                return _shipFromssn;
            }
            set
            {
                CanWriteProperty("ShipFromssn", true);
                if (value == null) { value = string.Empty; }
                if (!_shipFromssn.Equals(value))
                {
                    _shipFromssn = value;
                    PropertyHasChanged("ShipFromssn");
                }
            }
        }

        //*********************************************
        //SHIP INFORMATION
        //********************************************

        public string ShipTocompany
        {
            // The ship-to set mirrors ship-from and adds name parts, company and carrier details.
            // Each property keeps the same authorize, normalize, compare and notify sequence.
            get
            {
                CanReadProperty("ShipTocompany", true);
                return _shipTocompany;
            }
            set
            {
                CanWriteProperty("ShipTocompany", true);
                if (value == null) { value = string.Empty; }
                if (!_shipTocompany.Equals(value))
                {
                    _shipTocompany = value;
                    PropertyHasChanged("ShipTocompany");
                }
            }
        }

        public string ShipTotitle
        {
            get
            {
                CanReadProperty("ShipTotitle", true);
                return _shipTotitle;
            }
            set
            {
                CanWriteProperty("ShipTotitle", true);
                if (value == null) { value = string.Empty; }
                if (!_shipTotitle.Equals(value))
                {
                    _shipTotitle = value;
                    PropertyHasChanged("ShipTotitle");
                }
            }
        }

        public string ShipTofirstName
        {
            get
            {
                CanReadProperty("ShipTofirstName", true);
                return _shipTofirstName;
            }
            set
            {
                CanWriteProperty("ShipTofirstName", true);
                if (value == null) { value = string.Empty; }
                if (!_shipTofirstName.Equals(value))
                {
                    _shipTofirstName = value;
                    PropertyHasChanged("ShipTofirstName");
                }
            }
        }

        public string ShipTomiddleName
        {
            get
            {
                CanReadProperty("ShipTomiddleName", true);
                return _shipTomiddleName;
            }
            set
            {
                CanWriteProperty("ShipTomiddleName", true);
                if (value == null) { value = string.Empty; }
                if (!_shipTomiddleName.Equals(value))
                {
                    _shipTomiddleName = value;
                    PropertyHasChanged("ShipTomiddleName");
                }
            }
        }

        public string ShipTolastName
        {
            get
            {
                CanReadProperty("ShipTolastName", true);
                return _shipTolastName;
            }
            set
            {
                CanWriteProperty("ShipTolastName", true);
                if (value == null) { value = string.Empty; }
                if (!_shipTolastName.Equals(value))
                {
                    _shipTolastName = value;
                    PropertyHasChanged("ShipTolastName");
                }
            }
        }

        public string ShipTosuffix
        {
            get
            {
                CanReadProperty("ShipTosuffix", true);
                return _shipTosuffix;
            }
            set
            {
                CanWriteProperty("ShipTosuffix", true);
                if (value == null) { value = string.Empty; }
                if (!_shipTosuffix.Equals(value))
                {
                    _shipTosuffix = value;
                    PropertyHasChanged("ShipTosuffix");
                }
            }
        }

        public string ShipTostreet1
        {
            get
            {
                CanReadProperty("ShipTostreet1", true);
                return _shipTostreet1;
            }
            set
            {
                CanWriteProperty("ShipTostreet1", true);
                if (value == null) { value = string.Empty; }
                if (!_shipTostreet1.Equals(value))
                {
                    _shipTostreet1 = value;
                    PropertyHasChanged("ShipTostreet1");
                }
            }
        }

        public string ShipTostreet2
        {
            get
            {
                CanReadProperty("ShipTostreet2", true);
                return _shipTostreet2;
            }
            set
            {
                CanWriteProperty("ShipTostreet2", true);
                if (value == null) { value = string.Empty; }
                if (!_shipTostreet2.Equals(value))
                {
                    _shipTostreet2 = value;
                    PropertyHasChanged("ShipTostreet2");
                }
            }
        }

        public string ShipTostreet3
        {
            get
            {
                CanReadProperty("ShipTostreet3", true);
                return _shipTostreet3;
            }
            set
            {
                CanWriteProperty("ShipTostreet3", true);
                if (value == null) { value = string.Empty; }
                if (!_shipTostreet3.Equals(value))
                {
                    _shipTostreet3 = value;
                    PropertyHasChanged("ShipTostreet3");
                }
            }
        }

        public string ShipTostreet4
        {
            get
            {
                CanReadProperty("ShipTostreet4", true);
                return _shipTostreet4;
            }
            set
            {
                CanWriteProperty("ShipTostreet4", true);
                if (value == null) { value = string.Empty; }
                if (!_shipTostreet4.Equals(value))
                {
                    _shipTostreet4 = value;
                    PropertyHasChanged("ShipTostreet4");
                }
            }
        }

        public string ShipTocity
        {
            get
            {
                CanReadProperty("ShipTocity", true);
                return _shipTocity;
            }
            set
            {
                CanWriteProperty("ShipTocity", true);
                if (value == null) { value = string.Empty; }
                if (!_shipTocity.Equals(value))
                {
                    _shipTocity = value;
                    PropertyHasChanged("ShipTocity");
                }
            }
        }

        public string ShipTostate
        {
            get
            {
                CanReadProperty("ShipTostate", true);
                return _shipTostate;
            }
            set
            {
                CanWriteProperty("ShipTostate", true);
                if (value == null) { value = string.Empty; }
                if (!_shipTostate.Equals(value))
                {
                    _shipTostate = value;
                    PropertyHasChanged("ShipTostate");
                }
            }
        }

        public string ShipTopostalCode
        {
            get
            {
                CanReadProperty("ShipTopostalCode", true);
                return _shipTopostalCode;
            }
            set
            {
                CanWriteProperty("ShipTopostalCode", true);
                if (value == null) { value = string.Empty; }
                if (!_shipTopostalCode.Equals(value))
                {
                    _shipTopostalCode = value;
                    PropertyHasChanged("ShipTopostalCode");
                }
            }
        }

        public string ShipTocountry
        {
            get
            {
                CanReadProperty("ShipTocountry", true);
                return _shipTocountry;
            }
            set
            {
                CanWriteProperty("ShipTocountry", true);
                if (value == null) { value = string.Empty; }
                if (!_shipTocountry.Equals(value))
                {
                    _shipTocountry = value;
                    PropertyHasChanged("ShipTocountry");
                }
            }
        }

        public string ShipTophoneNumber
        {
            get
            {
                CanReadProperty("ShipTophoneNumber", true);
                return _shipTophoneNumber;
            }
            set
            {
                CanWriteProperty("ShipTophoneNumber", true);
                if (value == null) { value = string.Empty; }
                if (!_shipTophoneNumber.Equals(value))
                {
                    _shipTophoneNumber = value;
                    PropertyHasChanged("ShipTophoneNumber");
                }
            }
        }

        public string ShipTofaxNumber
        {
            get
            {
                CanReadProperty("ShipTofaxNumber", true);
                return _shipTofaxNumber;
            }
            set
            {
                CanWriteProperty("ShipTofaxNumber", true);
                if (value == null) { value = string.Empty; }
                if (!_shipTofaxNumber.Equals(value))
                {
                    _shipTofaxNumber = value;
                    PropertyHasChanged("ShipTofaxNumber");
                }
            }
        }

        public string ShipToemail
        {
            get
            {
                CanReadProperty("ShipToemail", true);
                return _shipToemail;
            }
            set
            {
                CanWriteProperty("ShipToemail", true);
                if (value == null) { value = string.Empty; }
                if (!_shipToemail.Equals(value))
                {
                    _shipToemail = value;
                    PropertyHasChanged("ShipToemail");
                }
            }
        }

        public string ShipTossn
        {
            get
            {
                CanReadProperty("ShipTossn", true);
                return _shipTossn;
            }
            set
            {
                CanWriteProperty("ShipTossn", true);
                if (value == null) { value = string.Empty; }
                if (!_shipTossn.Equals(value))
                {
                    _shipTossn = value;
                    PropertyHasChanged("ShipTossn");
                }
            }
        }

        /// <summary>
        /// Carrier and method are plain strings here; none of the setters shown limits them to a
        /// list of values.
        /// </summary>
        public string ShipToshippingCompany
        {
            get
            {
                CanReadProperty("ShipToshippingCompany", true);
                return _shipToshippingCompany;
            }
            set
            {
                CanWriteProperty("ShipToshippingCompany", true);
                if (value == null) { value = string.Empty; }
                if (!_shipToshippingCompany.Equals(value))
                {
                    _shipToshippingCompany = value;
                    PropertyHasChanged("ShipToshippingCompany");
                }
            }
        }

        public string ShipToshippingMethod
        {
            get
            {
                CanReadProperty("ShipToshippingMethod", true);
                return _shipToshippingMethod;
            }
            set
            {
                CanWriteProperty("ShipToshippingMethod", true);
                if (value == null) { value = string.Empty; }
                if (!_shipToshippingMethod.Equals(value))
                {
                    _shipToshippingMethod = value;
                    PropertyHasChanged("ShipToshippingMethod");
                }
            }
        }

        /// <summary>
        /// Writing back an unchanged tracking number is a no-op because of the ordinal comparison,
        /// so it does not mark the invoice dirty.
        /// </summary>
        public string ShipTotrackingNumber
        {
            get
            {
                CanReadProperty("ShipTotrackingNumber", true);
                return _shipTotrackingNumber;
            }
            set
            {
                CanWriteProperty("ShipTotrackingNumber", true);
                if (value == null) { value = string.Empty; }
                if (!_shipTotrackingNumber.Equals(value))
                {
                    _shipTotrackingNumber = value;
                    PropertyHasChanged("ShipTotrackingNumber");
                }
            }
        }

        public string VerifyMode
        {
            get
            {
                CanReadProperty("VerifyMode", true);
                return _verifyMode;
            }
            set
            {
                CanWriteProperty("VerifyMode", true);
                if (value == null) { value = string.Empty; }
                if (!_verifyMode.Equals(value))
                {
                    _verifyMode = value;
                    PropertyHasChanged("VerifyMode");
                }
            }
        }

        public string Fields
        {
            get
            {
                CanReadProperty("Fields", true);
                return _fields;
            }
            set
            {
                CanWriteProperty("Fields", true);
                if (value == null) { value = string.Empty; }
                if (!_fields.Equals(value))
                {
                    _fields = value;
                    PropertyHasChanged("Fields");
                }
            }
        }

        /// <summary>
        /// The collection has no setter, so callers change items inside this instance instead of
        /// replacing it. It is the same instance that IsValid and IsDirty consult.
        /// </summary>
        public FreewayInvoiceItems InvoiceItems
        {
            get
            {
                // Read access to the collection is authorized under the name "InvoiceItems", just
                // like a scalar property.
                CanReadProperty("InvoiceItems", true);
                return _invoiceItems;
            }

        }

        public FreewayTaxes Taxes
        {
            get
            {
                // Returns the field with no CanReadProperty call, so per-property read rules do
                // not apply to the taxes object.
                return _invoiceTaxes;
            }

        }

        /// <summary>
        /// CSLA's base IsValid looks only at this object's own broken rules. Combining it with the
        /// items means one invalid line item makes the whole invoice invalid, which CSLA's Save
        /// checks before it proceeds.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                // && short-circuits, so when the invoice's own rules are broken the item
                // collection is not asked.
                return base.IsValid && _invoiceItems.IsValid;
            }
        }

        public override bool IsDirty
        {
            get
            {
                // An edit to any line item makes the invoice dirty even when no invoice field
                // changed. || skips the items once the invoice itself is already dirty.
                return base.IsDirty || _invoiceItems.IsDirty;
            }
        }

        protected override object GetIdValue()
        {
            // CSLA's base class uses this value as the object's identity in its Equals and
            // GetHashCode, so two instances holding the same _transactionID compare equal.
            return _transactionID;
        }



        /// <summary>
        /// Holds no rules, so calling it registers nothing. A rule method such as those below takes
        /// part in validation only after it is added with ValidationRules.AddRule for a property
        /// name.
        /// </summary>
        private void AddCustomRules()
        {
        }

        /// <summary>
        /// No length limit of the invoice's own fields is known here, so no StringMaxLength rule is
        /// added; the line items add theirs (FreewayInvoiceItem.AddCommonRules).
        /// </summary>
        private void AddCommonRules()
        {
        }


        /// <summary>
        /// Has CSLA's RuleHandler shape (target, RuleArgs), returning true when the rule passes.
        /// Empty text fails, and so does text of two to four characters: "" and "123" fail, while
        /// "12345" and "123456789" pass.
        /// </summary>
        private static bool PostalCodeMinimunLength(object target, RuleArgs e)
        {
            Type type = target.GetType();
            // GetProperty finds a public property by the name in RuleArgs, so the rule must be
            // attached to a real property of target, and the cast below requires that property to
            // be a string.
            System.Reflection.PropertyInfo prop = type.GetProperty(e.PropertyName);
            // GetValue runs the property getter, so the CanReadProperty check also takes effect
            // while the rule executes.
            string PostalCode = (string)prop.GetValue(target, null);
            // Worked trace: length 3 gives (3 > 1 & 3 < 5) true, so the rule fails. Length 5 makes
            // the bracketed group false and 5 == 0 false, so the rule passes. The single & and |
            // evaluate every operand, which is harmless here because each operand is a plain
            // Length comparison.
            if ((PostalCode.Length > 1 & PostalCode.Length < 5) | PostalCode.Length == 0)
            {
                // CSLA shows Description as the broken-rule text for this property, for example in
                // an error provider bound to the object.
                e.Description = "Postal Code is invalid; must be 5-9 characters in length.";
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Only the empty string fails. Nothing is trimmed, so a single space counts as an address
        /// and passes.
        /// </summary>
        private static bool StreetMinimunLength(object target, RuleArgs e)
        {
            Type type = target.GetType();
            System.Reflection.PropertyInfo prop = type.GetProperty(e.PropertyName);
            string Street = (string)prop.GetValue(target, null);
            if (Street.Length == 0)
            {
                e.Description = "Address is required.";
                return false;
            }
            else { return true; }
        }

        /// <summary>
        /// A required-field check built like the others: empty text fails with a fixed message, and
        /// any non-empty text passes without a format check. The property name in RuleArgs decides
        /// which field is tested.
        /// </summary>
        private static bool hasAccountNumber(object target, RuleArgs e)
        {
            Type type = target.GetType();
            System.Reflection.PropertyInfo prop = type.GetProperty(e.PropertyName);
            string AccountNumber = (string)prop.GetValue(target, null);
            if (AccountNumber.Length == 0)
            {
                e.Description = "IXRAREX Account Number is required";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Empty text passes, so this rule alone does not make a value required; presence has to
        /// come from a separate check, such as the empty test in hasAccountNumber.
        /// </summary>
        private static bool onlyNumbers(object target, RuleArgs e)
        {
            Type type = target.GetType();
            System.Reflection.PropertyInfo prop = type.GetProperty(e.PropertyName);
            string text = (string)prop.GetValue(target, null);
            bool myReturn = true;
            if (text.Length > 0)
            {
                // Scans left to right and stops at the first non-numeric character: "12a4" fails
                // at index 2, and later characters are not examined.
                for (int i = 0; i < text.Length; i++)
                {
                    // char.IsNumber accepts any Unicode number category, not only 0-9, so
                    // characters such as "½" or "²" pass this check.
                    if (!char.IsNumber(text[i]))
                    {
                        // The message uses the friendly name from RuleArgs, so the text shown
                        // names the field as registered with the rule.
                        e.Description = e.PropertyFriendlyName + " contains invalid characters";
                        myReturn = false;
                        break;
                    }
                }

            }
            // A single exit point lets the loop break on the first bad character while keeping the
            // description already set inside it.
            return myReturn;
        }

        #endregion
    }

    #endregion

}
