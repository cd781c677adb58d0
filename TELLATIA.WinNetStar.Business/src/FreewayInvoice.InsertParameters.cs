/*
 * Maps each field of a FreewayInvoice business object onto a named parameter of a SqlCommand, so
 * that one insert statement can store the whole invoice. AddInsertParameters reads the private
 * fields directly. For most of them it applies one rule: an empty text value, or a number equal to
 * zero, is sent as DBNull.Value so the column gets SQL NULL, and any other value is sent as it is.
 * The transaction ID, the grand total and the ten EMV values skip that rule and are always sent
 * unchanged. The method only fills cm.Parameters; setting the command text and connection and
 * running the command happen outside it.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Core;

namespace TELLATIA.WinNetStar.Business
{
    public partial class FreewayInvoice : BusinessBase<FreewayInvoice>
    {
        /// <summary>
        /// Only appends to cm.Parameters and never removes anything, so the command should arrive
        /// without any of these names already in it. Every text-style field is tested through
        /// .Length, which makes a non-null value a precondition. If one of them is null, a
        /// NullReferenceException stops the method partway, and cm keeps only the parameters added
        /// before that field. SqlClient binds parameters by name, so the order of these calls does
        /// not change the statement, but every @-name here must match a parameter the command text
        /// declares.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm)
        {
            // There is no emptiness or zero test here, so the transaction ID reaches the statement
            // whatever it holds. AddWithValue infers the SQL type from the field's .NET type, so
            // changing that field's type also changes the parameter type that is sent.
            cm.Parameters.AddWithValue("@transactionID", _transactionID);

            // If a 0 was passed for the 'locationId' then pass a NULL value into the table because
            // we don't want to track location for Level II transactions.  Make sure the SQL constraint
            // allows a NULL value.
            if (_location_ID != 0)
            {
                // The test is != 0 rather than > 0, so a negative value such as -1 is passed
                // through unchanged and only exactly 0 becomes NULL. For example, 17 is sent as 17
                // and 0 is sent as NULL.
                cm.Parameters.AddWithValue("@location_ID", _location_ID);
            }
            else
            {
                // DBNull.Value is the ADO.NET marker for SQL NULL. A parameter whose Value is a
                // plain C# null is handled differently by SqlClient, which is why every empty
                // branch in this method uses DBNull.Value instead.
                cm.Parameters.AddWithValue("@location_ID", DBNull.Value);
            }

            // From here on, text fields use Length > 0 as the emptiness test, with no trimming. An
            // empty string "" becomes NULL, but a single space " " has Length 1, so it is sent and
            // stored as that space.
            if (_lastTransaction.Length > 0)
            {
                // A non-empty string goes in as the exact text held. AddWithValue turns a .NET
                // string into an NVarChar parameter.
                cm.Parameters.AddWithValue("@lastTransaction", _lastTransaction);
            }
            else
            {
                cm.Parameters.AddWithValue("@lastTransaction", DBNull.Value);
            }

            // The client, store and terminal identifiers follow the same rule, so NULL in one of
            // these columns means the field held "" when the insert ran.
            if (_clientId.Length > 0)
            {
                cm.Parameters.AddWithValue("@clientId", _clientId);
            }
            else
            {
                cm.Parameters.AddWithValue("@clientId", DBNull.Value);
            }

            if (_storeId.Length > 0)
            {
                cm.Parameters.AddWithValue("@storeId", _storeId);
            }
            else
            {
                cm.Parameters.AddWithValue("@storeId", DBNull.Value);
            }

            // The terminal ID is tested by itself, so a row can carry a store ID with a NULL
            // terminal, or the reverse.
            if (_terminalId.Length > 0)
            {
                cm.Parameters.AddWithValue("@terminalId", _terminalId);
            }
            else
            {
                cm.Parameters.AddWithValue("@terminalId", DBNull.Value);
            }

            // The IP address goes in as the text it holds. Nothing here checks its format, so any
            // non-empty string is accepted and sent.
            if (_ipAddress.Length > 0)
            {
                cm.Parameters.AddWithValue("@ipAddress", _ipAddress);
            }
            else
            {
                cm.Parameters.AddWithValue("@ipAddress", DBNull.Value);
            }

            // The customer ID is text, so a value such as "0" is non-empty and stored as "0". Only
            // the numeric fields further down treat zero as NULL.
            if (_customerID.Length > 0)
            {
                cm.Parameters.AddWithValue("@customerID", _customerID);
            }
            else
            {
                cm.Parameters.AddWithValue("@customerID", DBNull.Value);
            }


            // Date of birth is Length-tested like the other text fields, so it is sent as text and
            // not as a DateTime parameter. No parsing happens in this method, so any conversion to
            // a date type would take place in the database.
            if (_dateOfBirth.Length > 0)
            {
                cm.Parameters.AddWithValue("@dateOfBirth", _dateOfBirth);
            }
            else
            {
                cm.Parameters.AddWithValue("@dateOfBirth", DBNull.Value);
            }

            // The license number and license state are tested separately. If only one of them is
            // filled, the row gets that value next to a NULL for the other.
            if (_driversLicenseNumber.Length > 0)
            {
                cm.Parameters.AddWithValue("@driversLicenseNumber", _driversLicenseNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@driversLicenseNumber", DBNull.Value);
            }

            if (_driversLicenseState.Length > 0)
            {
                cm.Parameters.AddWithValue("@driversLicenseState", _driversLicenseState);
            }
            else
            {
                cm.Parameters.AddWithValue("@driversLicenseState", DBNull.Value);
            }

            // The billing contact block, from company through email, maps each field on its own.
            // No field in it is required by this method: an object with every part empty sends
            // NULL for all of them without error.
            if (_company.Length > 0)
            {
                cm.Parameters.AddWithValue("@company", _company);
            }
            else
            {
                cm.Parameters.AddWithValue("@company", DBNull.Value);
            }

            if (_title.Length > 0)
            {
                cm.Parameters.AddWithValue("@title", _title);
            }
            else
            {
                cm.Parameters.AddWithValue("@title", DBNull.Value);
            }

            if (_firstName.Length > 0)
            {
                cm.Parameters.AddWithValue("@firstName", _firstName);
            }
            else
            {
                cm.Parameters.AddWithValue("@firstName", DBNull.Value);
            }

            // An empty middle name or suffix becomes NULL. The first and last names use the same
            // test, so none of the name parts is forced to hold a value here.
            if (_middleName.Length > 0)
            {
                cm.Parameters.AddWithValue("@middleName", _middleName);
            }
            else
            {
                cm.Parameters.AddWithValue("@middleName", DBNull.Value);
            }

            if (_lastName.Length > 0)
            {
                cm.Parameters.AddWithValue("@lastName", _lastName);
            }
            else
            {
                cm.Parameters.AddWithValue("@lastName", DBNull.Value);
            }

            if (_suffix.Length > 0)
            {
                cm.Parameters.AddWithValue("@suffix", _suffix);
            }
            else
            {
                cm.Parameters.AddWithValue("@suffix", DBNull.Value);
            }

            // Example: an address with only street1 filled sends street1 as text and NULL for
            // street2, street3 and street4, because each line is tested separately.
            if (_street1.Length > 0)
            {
                cm.Parameters.AddWithValue("@street1", _street1);
            }
            else
            {
                cm.Parameters.AddWithValue("@street1", DBNull.Value);
            }

            if (_street2.Length > 0)
            {
                cm.Parameters.AddWithValue("@street2", _street2);
            }
            else
            {
                cm.Parameters.AddWithValue("@street2", DBNull.Value);
            }

            if (_street3.Length > 0)
            {
                cm.Parameters.AddWithValue("@street3", _street3);
            }
            else
            {
                cm.Parameters.AddWithValue("@street3", DBNull.Value);
            }

            if (_street4.Length > 0)
            {
                cm.Parameters.AddWithValue("@street4", _street4);
            }
            else
            {
                cm.Parameters.AddWithValue("@street4", DBNull.Value);
            }

            if (_city.Length > 0)
            {
                cm.Parameters.AddWithValue("@city", _city);
            }
            else
            {
                cm.Parameters.AddWithValue("@city", DBNull.Value);
            }

            if (_state.Length > 0)
            {
                cm.Parameters.AddWithValue("@state", _state);
            }
            else
            {
                cm.Parameters.AddWithValue("@state", DBNull.Value);
            }

            // The postal code is text, so leading zeros, as in "01234", survive into the column. A
            // numeric field here would lose them, and a value of 0 would turn into NULL.
            if (_postalCode.Length > 0)
            {
                cm.Parameters.AddWithValue("@postalCode", _postalCode);
            }
            else
            {
                cm.Parameters.AddWithValue("@postalCode", DBNull.Value);
            }

            if (_country.Length > 0)
            {
                cm.Parameters.AddWithValue("@country", _country);
            }
            else
            {
                cm.Parameters.AddWithValue("@country", DBNull.Value);
            }

            // Phone, fax and email are sent as the text held. No normalisation of digits,
            // separators or case happens before the value is bound.
            if (_phoneNumber.Length > 0)
            {
                cm.Parameters.AddWithValue("@phoneNumber", _phoneNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@phoneNumber", DBNull.Value);
            }

            if (_faxNumber.Length > 0)
            {
                cm.Parameters.AddWithValue("@faxNumber", _faxNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@faxNumber", DBNull.Value);
            }

            if (_email.Length > 0)
            {
                cm.Parameters.AddWithValue("@email", _email);
            }
            else
            {
                cm.Parameters.AddWithValue("@email", DBNull.Value);
            }

            // The billing SSN follows the same empty-to-NULL rule. The value is bound exactly as
            // held, with no masking or reformatting in this method.
            if (_billToSSN.Length > 0)
            {
                cm.Parameters.AddWithValue("@billToSSN", _billToSSN);
            }
            else
            {
                cm.Parameters.AddWithValue("@billToSSN", DBNull.Value);
            }

            // The account number, card type, card issuer, cvIndicator and cvNumber are each tested
            // on their own. Any mix of present values and NULLs can therefore reach the table from
            // this group.
            if (_accountNumber.Length > 0)
            {
                cm.Parameters.AddWithValue("@accountNumber", _accountNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@accountNumber", DBNull.Value);
            }

            if (_cardType.Length > 0)
            {
                cm.Parameters.AddWithValue("@cardType", _cardType);
            }
            else
            {
                cm.Parameters.AddWithValue("@cardType", DBNull.Value);
            }

            if (_cardIssuer.Length > 0)
            {
                cm.Parameters.AddWithValue("@cardIssuer", _cardIssuer);
            }
            else
            {
                cm.Parameters.AddWithValue("@cardIssuer", DBNull.Value);
            }

            if (_cvIndicator.Length > 0)
            {
                cm.Parameters.AddWithValue("@cvIndicator", _cvIndicator);
            }
            else
            {
                cm.Parameters.AddWithValue("@cvIndicator", DBNull.Value);
            }

            // cvNumber is text, so leading zeros in it are kept. Only an empty string gives NULL.
            if (_cvNumber.Length > 0)
            {
                cm.Parameters.AddWithValue("@cvNumber", _cvNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@cvNumber", DBNull.Value);
            }

            // The expiration month and year are numbers, so zero stands for "not set": month 0 is
            // sent as NULL, and month 7 is sent as 7.
            if (_expirationMonth != 0)
            {
                cm.Parameters.AddWithValue("@expirationMonth", _expirationMonth);
            }
            else
            {
                cm.Parameters.AddWithValue("@expirationMonth", DBNull.Value);
            }

            if (_expirationYear != 0)
            {
                cm.Parameters.AddWithValue("@expirationYear", _expirationYear);
            }
            else
            {
                cm.Parameters.AddWithValue("@expirationYear", DBNull.Value);
            }

            // The issue number, start month and start year use the same zero test. An issue number
            // of 0 and an issue number that was never set both arrive as NULL, so the row cannot
            // tell them apart.
            if (_issueNumber != 0)
            {
                cm.Parameters.AddWithValue("@issueNumber", _issueNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@issueNumber", DBNull.Value);
            }

            if (_startMonth != 0)
            {
                cm.Parameters.AddWithValue("@startMonth", _startMonth);
            }
            else
            {
                cm.Parameters.AddWithValue("@startMonth", DBNull.Value);
            }

            if (_startYear != 0)
            {
                cm.Parameters.AddWithValue("@startYear", _startYear);
            }
            else
            {
                cm.Parameters.AddWithValue("@startYear", DBNull.Value);
            }

            // The service restriction code is text and is tested by Length. A code made only of
            // zeros, such as "000", is non-empty and is stored as written.
            if (_serviceRestrictionCode.Length > 0)
            {
                cm.Parameters.AddWithValue("@serviceRestrictionCode", _serviceRestrictionCode);
            }
            else
            {
                cm.Parameters.AddWithValue("@serviceRestrictionCode", DBNull.Value);
            }

            // The PIN key serial number and PIN block are Length-tested like any text field and
            // bound exactly as held. This method does no encoding, decoding or transformation of
            // them.
            if (_pinKsn.Length > 0)
            {
                cm.Parameters.AddWithValue("@pinKsn", _pinKsn);
            }
            else
            {
                cm.Parameters.AddWithValue("@pinKsn", DBNull.Value);
            }

            if (_pinBlock.Length > 0)
            {
                cm.Parameters.AddWithValue("@pinBlock", _pinBlock);
            }
            else
            {
                cm.Parameters.AddWithValue("@pinBlock", DBNull.Value);
            }

            // The auth type, verbal auth code and cavv are sent or nulled separately. A verbal
            // auth code that is present next to an empty auth type still writes the code.
            if (_authType.Length > 0)
            {
                cm.Parameters.AddWithValue("@authType", _authType);
            }
            else
            {
                cm.Parameters.AddWithValue("@authType", DBNull.Value);
            }

            if (_verbalAuthCode.Length > 0)
            {
                cm.Parameters.AddWithValue("@verbalAuthCode", _verbalAuthCode);
            }
            else
            {
                cm.Parameters.AddWithValue("@verbalAuthCode", DBNull.Value);
            }

            if (_cavv.Length > 0)
            {
                cm.Parameters.AddWithValue("@cavv", _cavv);
            }
            else
            {
                cm.Parameters.AddWithValue("@cavv", DBNull.Value);
            }

            // Decimal fields are compared against 0.0M. Decimal equality ignores scale, so 0M,
            // 0.0M and 0.00M all count as zero and become NULL, while 0.01M is sent as 0.01.
            // Negative amounts such as -5.00M are nonzero and pass through unchanged.
            if (_origAuthAmount != 0.0M)
            {
                cm.Parameters.AddWithValue("@origAuthAmount", _origAuthAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@origAuthAmount", DBNull.Value);
            }

            // xid is text, so it keeps whatever characters it holds, including any padding.
            if (_xid.Length > 0)
            {
                cm.Parameters.AddWithValue("@xid", _xid);
            }
            else
            {
                cm.Parameters.AddWithValue("@xid", DBNull.Value);
            }

            // These AS fields are tested by Length, so a text such as "0" or "false" is non-empty
            // and stored as written; only "" becomes NULL. The name sent is the @-string here, not
            // the field name, so renaming a field leaves the SQL side untouched, but editing a
            // string here must be matched in the command text.
            if (_aSallowPartial.Length > 0)
            {
                cm.Parameters.AddWithValue("@ASallowPartial", _aSallowPartial);
            }
            else
            {
                cm.Parameters.AddWithValue("@ASallowPartial", DBNull.Value);
            }

            if (_aSbillPayment.Length > 0)
            {
                cm.Parameters.AddWithValue("@ASbillPayment", _aSbillPayment);
            }
            else
            {
                cm.Parameters.AddWithValue("@ASbillPayment", DBNull.Value);
            }

            if (_aSpartialPaymentID.Length > 0)
            {
                cm.Parameters.AddWithValue("@ASpartialPaymentID", _aSpartialPaymentID);
            }
            else
            {
                cm.Parameters.AddWithValue("@ASpartialPaymentID", DBNull.Value);
            }

            if (_aScommerceIndicator.Length > 0)
            {
                cm.Parameters.AddWithValue("@AScommerceIndicator", _aScommerceIndicator);
            }
            else
            {
                cm.Parameters.AddWithValue("@AScommerceIndicator", DBNull.Value);
            }

            // enableAVS sits between the AS fields but carries no prefix in either its field name
            // or its parameter name. It follows the same empty-to-NULL test.
            if (_enableAVS.Length > 0)
            {
                cm.Parameters.AddWithValue("@enableAVS", _enableAVS);
            }
            else
            {
                cm.Parameters.AddWithValue("@enableAVS", DBNull.Value);
            }

            if (_aSindustryDatatype.Length > 0)
            {
                cm.Parameters.AddWithValue("@ASindustryDatatype", _aSindustryDatatype);
            }
            else
            {
                cm.Parameters.AddWithValue("@ASindustryDatatype", DBNull.Value);
            }

            // The CS block, with isSplitTransaction in its middle, carries the same five suffixes
            // as the AS block plus purchasingLevel. Every field here is text bound under a
            // near-identical name, so pairing a field with the wrong @-name would silently store
            // the value in another column.
            if (_cSpurchasingLevel.Length > 0)
            {
                cm.Parameters.AddWithValue("@CSpurchasingLevel", _cSpurchasingLevel);
            }
            else
            {
                cm.Parameters.AddWithValue("@CSpurchasingLevel", DBNull.Value);
            }

            // isSplitTransaction is text despite its name. "N" or "false" is stored as that text,
            // and only an empty string gives NULL.
            if (_isSplitTransaction.Length > 0)
            {
                cm.Parameters.AddWithValue("@isSplitTransaction", _isSplitTransaction);
            }
            else
            {
                cm.Parameters.AddWithValue("@isSplitTransaction", DBNull.Value);
            }

            if (_cSallowPartial.Length > 0)
            {
                cm.Parameters.AddWithValue("@CSallowPartial", _cSallowPartial);
            }
            else
            {
                cm.Parameters.AddWithValue("@CSallowPartial", DBNull.Value);
            }

            if (_cSbillPayment.Length > 0)
            {
                cm.Parameters.AddWithValue("@CSbillPayment", _cSbillPayment);
            }
            else
            {
                cm.Parameters.AddWithValue("@CSbillPayment", DBNull.Value);
            }

            if (_cSpartialPaymentID.Length > 0)
            {
                cm.Parameters.AddWithValue("@CSpartialPaymentID", _cSpartialPaymentID);
            }
            else
            {
                cm.Parameters.AddWithValue("@CSpartialPaymentID", DBNull.Value);
            }

            if (_cScommerceIndicator.Length > 0)
            {
                cm.Parameters.AddWithValue("@CScommerceIndicator", _cScommerceIndicator);
            }
            else
            {
                cm.Parameters.AddWithValue("@CScommerceIndicator", DBNull.Value);
            }

            if (_cSindustryDatatype.Length > 0)
            {
                cm.Parameters.AddWithValue("@CSindustryDatatype", _cSindustryDatatype);
            }
            else
            {
                cm.Parameters.AddWithValue("@CSindustryDatatype", DBNull.Value);
            }

            // The ccCS block mirrors the CS block suffix for suffix, except that there is no
            // isSplitTransaction. When adding or removing one of these, the field, the @-name and
            // the command text must change together.
            if (_ccCSpurchasingLevel.Length > 0)
            {
                cm.Parameters.AddWithValue("@ccCSpurchasingLevel", _ccCSpurchasingLevel);
            }
            else
            {
                cm.Parameters.AddWithValue("@ccCSpurchasingLevel", DBNull.Value);
            }

            if (_ccCSallowPartial.Length > 0)
            {
                cm.Parameters.AddWithValue("@ccCSallowPartial", _ccCSallowPartial);
            }
            else
            {
                cm.Parameters.AddWithValue("@ccCSallowPartial", DBNull.Value);
            }

            if (_ccCSbillPayment.Length > 0)
            {
                cm.Parameters.AddWithValue("@ccCSbillPayment", _ccCSbillPayment);
            }
            else
            {
                cm.Parameters.AddWithValue("@ccCSbillPayment", DBNull.Value);
            }

            if (_ccCSpartialPaymentID.Length > 0)
            {
                cm.Parameters.AddWithValue("@ccCSpartialPaymentID", _ccCSpartialPaymentID);
            }
            else
            {
                cm.Parameters.AddWithValue("@ccCSpartialPaymentID", DBNull.Value);
            }

            if (_ccCScommerceIndicator.Length > 0)
            {
                cm.Parameters.AddWithValue("@ccCScommerceIndicator", _ccCScommerceIndicator);
            }
            else
            {
                cm.Parameters.AddWithValue("@ccCScommerceIndicator", DBNull.Value);
            }

            if (_ccCSindustryDatatype.Length > 0)
            {
                cm.Parameters.AddWithValue("@ccCSindustryDatatype", _ccCSindustryDatatype);
            }
            else
            {
                cm.Parameters.AddWithValue("@ccCSindustryDatatype", DBNull.Value);
            }

            // The clerk ID and the client application details that follow are free text. Version
            // fields are stored as the strings held; nothing here parses or compares them.
            if (_clerkId.Length > 0)
            {
                cm.Parameters.AddWithValue("@clerkId", _clerkId);
            }
            else
            {
                cm.Parameters.AddWithValue("@clerkId", DBNull.Value);
            }

            if (_clientApplication.Length > 0)
            {
                cm.Parameters.AddWithValue("@clientApplication", _clientApplication);
            }
            else
            {
                cm.Parameters.AddWithValue("@clientApplication", DBNull.Value);
            }

            if (_clientApplicationUser.Length > 0)
            {
                cm.Parameters.AddWithValue("@clientApplicationUser", _clientApplicationUser);
            }
            else
            {
                cm.Parameters.AddWithValue("@clientApplicationUser", DBNull.Value);
            }

            if (_clientApplicationVersion.Length > 0)
            {
                cm.Parameters.AddWithValue("@clientApplicationVersion", _clientApplicationVersion);
            }
            else
            {
                cm.Parameters.AddWithValue("@clientApplicationVersion", DBNull.Value);
            }

            // The client environment, library and security library version each become NULL
            // separately when empty, so a partly filled set of client details is stored as it is.
            if (_clientEnvironment.Length > 0)
            {
                cm.Parameters.AddWithValue("@clientEnvironment", _clientEnvironment);
            }
            else
            {
                cm.Parameters.AddWithValue("@clientEnvironment", DBNull.Value);
            }

            if (_clientLibrary.Length > 0)
            {
                cm.Parameters.AddWithValue("@clientLibrary", _clientLibrary);
            }
            else
            {
                cm.Parameters.AddWithValue("@clientLibrary", DBNull.Value);
            }

            if (_clientLibraryVersion.Length > 0)
            {
                cm.Parameters.AddWithValue("@clientLibraryVersion", _clientLibraryVersion);
            }
            else
            {
                cm.Parameters.AddWithValue("@clientLibraryVersion", DBNull.Value);
            }

            if (_clientSecurityLibraryVersion.Length > 0)
            {
                cm.Parameters.AddWithValue("@clientSecurityLibraryVersion", _clientSecurityLibraryVersion);
            }
            else
            {
                cm.Parameters.AddWithValue("@clientSecurityLibraryVersion", DBNull.Value);
            }

            // Comments are free text. The method does no length check or trimming before binding
            // them.
            if (_comments.Length > 0)
            {
                cm.Parameters.AddWithValue("@comments", _comments);
            }
            else
            {
                cm.Parameters.AddWithValue("@comments", DBNull.Value);
            }

            // The invoice number is text, so "0001" keeps its leading zeros. An empty invoice
            // number gives NULL rather than an empty string in the row.
            if (_invoiceNumber.Length > 0)
            {
                cm.Parameters.AddWithValue("@invoiceNumber", _invoiceNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@invoiceNumber", DBNull.Value);
            }

            // The invoice date and, further down, the purchaser order date are Length-tested text
            // and not DateTime values. Whatever format they hold is what the statement receives.
            if (_invoiceDate.Length > 0)
            {
                cm.Parameters.AddWithValue("@invoiceDate", _invoiceDate);
            }
            else
            {
                cm.Parameters.AddWithValue("@invoiceDate", DBNull.Value);
            }

            if (_merchantDescriptor.Length > 0)
            {
                cm.Parameters.AddWithValue("@merchantDescriptor", _merchantDescriptor);
            }
            else
            {
                cm.Parameters.AddWithValue("@merchantDescriptor", DBNull.Value);
            }

            // The merchant descriptor and its contact are tested separately, so either can be NULL
            // while the other holds text.
            if (_merchantDescriptorContact.Length > 0)
            {
                cm.Parameters.AddWithValue("@merchantDescriptorContact", _merchantDescriptorContact);
            }
            else
            {
                cm.Parameters.AddWithValue("@merchantDescriptorContact", DBNull.Value);
            }

            if (_purchaserCode.Length > 0)
            {
                cm.Parameters.AddWithValue("@purchaserCode", _purchaserCode);
            }
            else
            {
                cm.Parameters.AddWithValue("@purchaserCode", DBNull.Value);
            }

            if (_purchaserOrderDate.Length > 0)
            {
                cm.Parameters.AddWithValue("@purchaserOrderDate", _purchaserOrderDate);
            }
            else
            {
                cm.Parameters.AddWithValue("@purchaserOrderDate", DBNull.Value);
            }

            // The goods indicator, customer PO, product code standard and language are plain text
            // fields, each nulled only when empty.
            if (_goodsIndicator.Length > 0)
            {
                cm.Parameters.AddWithValue("@goodsIndicator", _goodsIndicator);
            }
            else
            {
                cm.Parameters.AddWithValue("@goodsIndicator", DBNull.Value);
            }

            if (_customerPO.Length > 0)
            {
                cm.Parameters.AddWithValue("@customerPO", _customerPO);
            }
            else
            {
                cm.Parameters.AddWithValue("@customerPO", DBNull.Value);
            }

            if (_productCodeStandard.Length > 0)
            {
                cm.Parameters.AddWithValue("@productCodeStandard", _productCodeStandard);
            }
            else
            {
                cm.Parameters.AddWithValue("@productCodeStandard", DBNull.Value);
            }

            if (_language.Length > 0)
            {
                cm.Parameters.AddWithValue("@language", _language);
            }
            else
            {
                cm.Parameters.AddWithValue("@language", DBNull.Value);
            }

            // formatId is numeric and uses the zero test, so format ID 0 and an unset format both
            // arrive as NULL; 3 is sent as 3.
            if (_formatId != 0)
            {
                cm.Parameters.AddWithValue("@formatId", _formatId);
            }
            else
            {
                cm.Parameters.AddWithValue("@formatId", DBNull.Value);
            }

            // field1 through field20 are twenty parallel Length-tested slots bound to @field1 to
            // @field20. Each is nulled separately, so an object with only field3 filled sends one
            // value and nineteen NULLs.
            if (_field1.Length > 0)
            {
                cm.Parameters.AddWithValue("@field1", _field1);
            }
            else
            {
                cm.Parameters.AddWithValue("@field1", DBNull.Value);
            }

            if (_field2.Length > 0)
            {
                cm.Parameters.AddWithValue("@field2", _field2);
            }
            else
            {
                cm.Parameters.AddWithValue("@field2", DBNull.Value);
            }

            if (_field3.Length > 0)
            {
                cm.Parameters.AddWithValue("@field3", _field3);
            }
            else
            {
                cm.Parameters.AddWithValue("@field3", DBNull.Value);
            }

            if (_field4.Length > 0)
            {
                cm.Parameters.AddWithValue("@field4", _field4);
            }
            else
            {
                cm.Parameters.AddWithValue("@field4", DBNull.Value);
            }

            if (_field5.Length > 0)
            {
                cm.Parameters.AddWithValue("@field5", _field5);
            }
            else
            {
                cm.Parameters.AddWithValue("@field5", DBNull.Value);
            }

            if (_field6.Length > 0)
            {
                cm.Parameters.AddWithValue("@field6", _field6);
            }
            else
            {
                cm.Parameters.AddWithValue("@field6", DBNull.Value);
            }

            if (_field7.Length > 0)
            {
                cm.Parameters.AddWithValue("@field7", _field7);
            }
            else
            {
                cm.Parameters.AddWithValue("@field7", DBNull.Value);
            }

            if (_field8.Length > 0)
            {
                cm.Parameters.AddWithValue("@field8", _field8);
            }
            else
            {
                cm.Parameters.AddWithValue("@field8", DBNull.Value);
            }

            if (_field9.Length > 0)
            {
                cm.Parameters.AddWithValue("@field9", _field9);
            }
            else
            {
                cm.Parameters.AddWithValue("@field9", DBNull.Value);
            }

            // field10 onward keeps the same one-to-one pairing. A slot number in a field name must
            // equal the number in its @-name, or values land in the wrong column.
            if (_field10.Length > 0)
            {
                cm.Parameters.AddWithValue("@field10", _field10);
            }
            else
            {
                cm.Parameters.AddWithValue("@field10", DBNull.Value);
            }

            if (_field11.Length > 0)
            {
                cm.Parameters.AddWithValue("@field11", _field11);
            }
            else
            {
                cm.Parameters.AddWithValue("@field11", DBNull.Value);
            }

            if (_field12.Length > 0)
            {
                cm.Parameters.AddWithValue("@field12", _field12);
            }
            else
            {
                cm.Parameters.AddWithValue("@field12", DBNull.Value);
            }

            if (_field13.Length > 0)
            {
                cm.Parameters.AddWithValue("@field13", _field13);
            }
            else
            {
                cm.Parameters.AddWithValue("@field13", DBNull.Value);
            }

            if (_field14.Length > 0)
            {
                cm.Parameters.AddWithValue("@field14", _field14);
            }
            else
            {
                cm.Parameters.AddWithValue("@field14", DBNull.Value);
            }

            if (_field15.Length > 0)
            {
                cm.Parameters.AddWithValue("@field15", _field15);
            }
            else
            {
                cm.Parameters.AddWithValue("@field15", DBNull.Value);
            }

            if (_field16.Length > 0)
            {
                cm.Parameters.AddWithValue("@field16", _field16);
            }
            else
            {
                cm.Parameters.AddWithValue("@field16", DBNull.Value);
            }

            if (_field17.Length > 0)
            {
                cm.Parameters.AddWithValue("@field17", _field17);
            }
            else
            {
                cm.Parameters.AddWithValue("@field17", DBNull.Value);
            }

            if (_field18.Length > 0)
            {
                cm.Parameters.AddWithValue("@field18", _field18);
            }
            else
            {
                cm.Parameters.AddWithValue("@field18", DBNull.Value);
            }

            if (_field19.Length > 0)
            {
                cm.Parameters.AddWithValue("@field19", _field19);
            }
            else
            {
                cm.Parameters.AddWithValue("@field19", DBNull.Value);
            }

            if (_field20.Length > 0)
            {
                cm.Parameters.AddWithValue("@field20", _field20);
            }
            else
            {
                cm.Parameters.AddWithValue("@field20", DBNull.Value);
            }

            // The merchant reference code and batch ID are text and are sent as held, or as NULL
            // when empty.
            if (_merchantReferenceCode.Length > 0)
            {
                cm.Parameters.AddWithValue("@merchantReferenceCode", _merchantReferenceCode);
            }
            else
            {
                cm.Parameters.AddWithValue("@merchantReferenceCode", DBNull.Value);
            }

            if (_merchantBatchId.Length > 0)
            {
                cm.Parameters.AddWithValue("@merchantBatchId", _merchantBatchId);
            }
            else
            {
                cm.Parameters.AddWithValue("@merchantBatchId", DBNull.Value);
            }

            if (_messageService.Length > 0)
            {
                cm.Parameters.AddWithValue("@messageService", _messageService);
            }
            else
            {
                cm.Parameters.AddWithValue("@messageService", DBNull.Value);
            }

            // The order request ID and token are tested separately, so a token can be stored
            // without an ID, or an ID without a token.
            if (_orderRequestId.Length > 0)
            {
                cm.Parameters.AddWithValue("@orderRequestId", _orderRequestId);
            }
            else
            {
                cm.Parameters.AddWithValue("@orderRequestId", DBNull.Value);
            }

            if (_orderRequestToken.Length > 0)
            {
                cm.Parameters.AddWithValue("@orderRequestToken", _orderRequestToken);
            }
            else
            {
                cm.Parameters.AddWithValue("@orderRequestToken", DBNull.Value);
            }

            // registerNumber is numeric, so register 0 and no register both arrive as NULL, while
            // register 2 is sent as 2.
            if (_registerNumber != 0)
            {
                cm.Parameters.AddWithValue("@registerNumber", _registerNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@registerNumber", DBNull.Value);
            }

            // The entry mode is text, so any code it holds, even "0", is stored unchanged; only ""
            // becomes NULL.
            if (_entryMode.Length > 0)
            {
                cm.Parameters.AddWithValue("@entryMode", _entryMode);
            }
            else
            {
                cm.Parameters.AddWithValue("@entryMode", DBNull.Value);
            }

            // track1, track2, track3 and trackKsn are Length-tested and bound exactly as held. A
            // missing track is stored as NULL, not as an empty string.
            if (_track1.Length > 0)
            {
                cm.Parameters.AddWithValue("@track1", _track1);
            }
            else
            {
                cm.Parameters.AddWithValue("@track1", DBNull.Value);
            }

            if (_track2.Length > 0)
            {
                cm.Parameters.AddWithValue("@track2", _track2);
            }
            else
            {
                cm.Parameters.AddWithValue("@track2", DBNull.Value);
            }

            if (_track3.Length > 0)
            {
                cm.Parameters.AddWithValue("@track3", _track3);
            }
            else
            {
                cm.Parameters.AddWithValue("@track3", DBNull.Value);
            }

            if (_trackKsn.Length > 0)
            {
                cm.Parameters.AddWithValue("@trackKsn", _trackKsn);
            }
            else
            {
                cm.Parameters.AddWithValue("@trackKsn", DBNull.Value);
            }

            // sequenceNumber uses the zero test, so 0 is sent as NULL and any other value,
            // including a negative one, is sent unchanged.
            if (_sequenceNumber != 0)
            {
                cm.Parameters.AddWithValue("@sequenceNumber", _sequenceNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@sequenceNumber", DBNull.Value);
            }

            // cardPresent is text, so "N" and "Y" are both non-empty and are both stored. Only an
            // empty string yields NULL.
            if (_cardPresent.Length > 0)
            {
                cm.Parameters.AddWithValue("@cardPresent", _cardPresent);
            }
            else
            {
                cm.Parameters.AddWithValue("@cardPresent", DBNull.Value);
            }

            if (_track1e.Length > 0)
            {
                cm.Parameters.AddWithValue("@track1e", _track1e);
            }
            else
            {
                cm.Parameters.AddWithValue("@track1e", DBNull.Value);
            }

            if (_track2e.Length > 0)
            {
                cm.Parameters.AddWithValue("@track2e", _track2e);
            }
            else
            {
                cm.Parameters.AddWithValue("@track2e", DBNull.Value);
            }

            // track1len and track2len are Length-tested, so they hold text even though they sit
            // next to the track data. A value of "0" is non-empty and is stored as "0", unlike the
            // numeric fields, where 0 becomes NULL.
            if (_track1len.Length > 0)
            {
                cm.Parameters.AddWithValue("@track1len", _track1len);
            }
            else
            {
                cm.Parameters.AddWithValue("@track1len", DBNull.Value);
            }

            if (_track2len.Length > 0)
            {
                cm.Parameters.AddWithValue("@track2len", _track2len);
            }
            else
            {
                cm.Parameters.AddWithValue("@track2len", DBNull.Value);
            }

            if (_tracke.Length > 0)
            {
                cm.Parameters.AddWithValue("@tracke", _tracke);
            }
            else
            {
                cm.Parameters.AddWithValue("@tracke", DBNull.Value);
            }

            // encMode and msrType are text and are tested separately, so either can be stored
            // without the other.
            if (_encMode.Length > 0)
            {
                cm.Parameters.AddWithValue("@encMode", _encMode);
            }
            else
            {
                cm.Parameters.AddWithValue("@encMode", DBNull.Value);
            }

            if (_msrType.Length > 0)
            {
                cm.Parameters.AddWithValue("@msrType", _msrType);
            }
            else
            {
                cm.Parameters.AddWithValue("@msrType", DBNull.Value);
            }

            // options is numeric: a nonzero value such as 5 is sent as 5, and 0 is sent as NULL.
            if (_options != 0)
            {
                cm.Parameters.AddWithValue("@options", _options);
            }
            else
            {
                cm.Parameters.AddWithValue("@options", DBNull.Value);
            }

            // The action, scenario code, program code, quick promo, force code and force message
            // are text fields, each nulled separately when empty.
            if (_action.Length > 0)
            {
                cm.Parameters.AddWithValue("@action", _action);
            }
            else
            {
                cm.Parameters.AddWithValue("@action", DBNull.Value);
            }

            if (_scenarioCode.Length > 0)
            {
                cm.Parameters.AddWithValue("@scenarioCode", _scenarioCode);
            }
            else
            {
                cm.Parameters.AddWithValue("@scenarioCode", DBNull.Value);
            }

            if (_programCode.Length > 0)
            {
                cm.Parameters.AddWithValue("@programCode", _programCode);
            }
            else
            {
                cm.Parameters.AddWithValue("@programCode", DBNull.Value);
            }

            if (_quickPromo.Length > 0)
            {
                cm.Parameters.AddWithValue("@quickPromo", _quickPromo);
            }
            else
            {
                cm.Parameters.AddWithValue("@quickPromo", DBNull.Value);
            }

            if (_forceCode.Length > 0)
            {
                cm.Parameters.AddWithValue("@forceCode", _forceCode);
            }
            else
            {
                cm.Parameters.AddWithValue("@forceCode", DBNull.Value);
            }

            if (_forceMessage.Length > 0)
            {
                cm.Parameters.AddWithValue("@forceMessage", _forceMessage);
            }
            else
            {
                cm.Parameters.AddWithValue("@forceMessage", DBNull.Value);
            }

            // Currency is only tested for emptiness. An empty currency gives NULL while the
            // amounts below are still sent, each by its own test.
            if (_currency.Length > 0)
            {
                cm.Parameters.AddWithValue("@currency", _currency);
            }
            else
            {
                cm.Parameters.AddWithValue("@currency", DBNull.Value);
            }

            // Example for the six amounts that follow: discount 0.00, tax 1.75 and tip 0 send
            // NULL, 1.75 and NULL. Nothing here checks that these amounts add up to the grand
            // total.
            if (_discountAmount != 0.0M)
            {
                cm.Parameters.AddWithValue("@discountAmount", _discountAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@discountAmount", DBNull.Value);
            }

            if (_dutyAmount != 0.0M)
            {
                cm.Parameters.AddWithValue("@dutyAmount", _dutyAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@dutyAmount", DBNull.Value);
            }

            if (_freightAmount != 0.0M)
            {
                cm.Parameters.AddWithValue("@freightAmount", _freightAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@freightAmount", DBNull.Value);
            }

            if (_taxAmount != 0.0M)
            {
                cm.Parameters.AddWithValue("@taxAmount", _taxAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@taxAmount", DBNull.Value);
            }

            if (_tipAmount != 0.0M)
            {
                cm.Parameters.AddWithValue("@tipAmount", _tipAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@tipAmount", DBNull.Value);
            }

            // The debit surcharge uses the same zero test as the other amounts, so 0.00 gives NULL
            // and 0.50 gives 0.50.
            if (_debitSurcharge != 0.0M)
            {
                cm.Parameters.AddWithValue("@debitSurcharge", _debitSurcharge);
            }
            else
            {
                cm.Parameters.AddWithValue("@debitSurcharge", DBNull.Value);
            }

            // The grand total is sent without the zero test, so 0.00 is stored as 0.00 and not as
            // NULL, unlike origAuthAmount and the six amounts above.
            cm.Parameters.AddWithValue("@grandTotalAmount", _grandTotalAmount);

            // The food and beverage subtotals are Length-tested text and not decimals. "0.00" is
            // non-empty and is stored as "0.00"; only an empty string becomes NULL.
            if (_foodSubTotal.Length > 0)
            {
                cm.Parameters.AddWithValue("@foodSubTotal", _foodSubTotal);
            }
            else
            {
                cm.Parameters.AddWithValue("@foodSubTotal", DBNull.Value);
            }

            if (_beverageSubtotal.Length > 0)
            {
                cm.Parameters.AddWithValue("@beverageSubtotal", _beverageSubtotal);
            }
            else
            {
                cm.Parameters.AddWithValue("@beverageSubtotal", DBNull.Value);
            }

            // The shipFrom block repeats the billing contact fields, company through email plus
            // ssn, under shipFrom-prefixed names. Each part is nulled separately, so a partly
            // filled sender address is stored as it is.
            if (_shipFromcompany.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipFromcompany", _shipFromcompany);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipFromcompany", DBNull.Value);
            }

            if (_shipFromtitle.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipFromtitle", _shipFromtitle);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipFromtitle", DBNull.Value);
            }

            if (_shipFromfirstName.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipFromfirstName", _shipFromfirstName);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipFromfirstName", DBNull.Value);
            }

            if (_shipFrommiddleName.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipFrommiddleName", _shipFrommiddleName);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipFrommiddleName", DBNull.Value);
            }

            if (_shipFromlastName.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipFromlastName", _shipFromlastName);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipFromlastName", DBNull.Value);
            }

            if (_shipFromsuffix.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipFromsuffix", _shipFromsuffix);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipFromsuffix", DBNull.Value);
            }

            // As with billing, each shipFrom street line is tested separately; two filled lines
            // send two values and two NULLs.
            if (_shipFromstreet1.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipFromstreet1", _shipFromstreet1);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipFromstreet1", DBNull.Value);
            }

            if (_shipFromstreet2.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipFromstreet2", _shipFromstreet2);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipFromstreet2", DBNull.Value);
            }

            if (_shipFromstreet3.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipFromstreet3", _shipFromstreet3);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipFromstreet3", DBNull.Value);
            }

            if (_shipFromstreet4.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipFromstreet4", _shipFromstreet4);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipFromstreet4", DBNull.Value);
            }

            if (_shipFromcity.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipFromcity", _shipFromcity);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipFromcity", DBNull.Value);
            }

            if (_shipFromstate.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipFromstate", _shipFromstate);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipFromstate", DBNull.Value);
            }

            if (_shipFrompostalCode.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipFrompostalCode", _shipFrompostalCode);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipFrompostalCode", DBNull.Value);
            }

            if (_shipFromcountry.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipFromcountry", _shipFromcountry);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipFromcountry", DBNull.Value);
            }

            if (_shipFromphoneNumber.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipFromphoneNumber", _shipFromphoneNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipFromphoneNumber", DBNull.Value);
            }

            if (_shipFromfaxNumber.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipFromfaxNumber", _shipFromfaxNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipFromfaxNumber", DBNull.Value);
            }

            if (_shipFromemail.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipFromemail", _shipFromemail);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipFromemail", DBNull.Value);
            }

            // shipFromssn is bound as held, with no masking, and becomes NULL only when empty.
            if (_shipFromssn.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipFromssn", _shipFromssn);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipFromssn", DBNull.Value);
            }

            // The shipTo block mirrors shipFrom field for field, then adds the shipping company,
            // method and tracking number. An object with no shipping data sends NULL for every one
            // of them.
            if (_shipTocompany.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipTocompany", _shipTocompany);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipTocompany", DBNull.Value);
            }

            if (_shipTotitle.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipTotitle", _shipTotitle);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipTotitle", DBNull.Value);
            }

            if (_shipTofirstName.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipTofirstName", _shipTofirstName);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipTofirstName", DBNull.Value);
            }

            if (_shipTomiddleName.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipTomiddleName", _shipTomiddleName);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipTomiddleName", DBNull.Value);
            }

            if (_shipTolastName.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipTolastName", _shipTolastName);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipTolastName", DBNull.Value);
            }

            if (_shipTosuffix.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipTosuffix", _shipTosuffix);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipTosuffix", DBNull.Value);
            }

            if (_shipTostreet1.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipTostreet1", _shipTostreet1);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipTostreet1", DBNull.Value);
            }

            if (_shipTostreet2.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipTostreet2", _shipTostreet2);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipTostreet2", DBNull.Value);
            }

            if (_shipTostreet3.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipTostreet3", _shipTostreet3);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipTostreet3", DBNull.Value);
            }

            if (_shipTostreet4.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipTostreet4", _shipTostreet4);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipTostreet4", DBNull.Value);
            }

            if (_shipTocity.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipTocity", _shipTocity);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipTocity", DBNull.Value);
            }

            if (_shipTostate.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipTostate", _shipTostate);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipTostate", DBNull.Value);
            }

            if (_shipTopostalCode.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipTopostalCode", _shipTopostalCode);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipTopostalCode", DBNull.Value);
            }

            if (_shipTocountry.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipTocountry", _shipTocountry);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipTocountry", DBNull.Value);
            }

            if (_shipTophoneNumber.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipTophoneNumber", _shipTophoneNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipTophoneNumber", DBNull.Value);
            }

            if (_shipTofaxNumber.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipTofaxNumber", _shipTofaxNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipTofaxNumber", DBNull.Value);
            }

            if (_shipToemail.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipToemail", _shipToemail);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipToemail", DBNull.Value);
            }

            if (_shipTossn.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipTossn", _shipTossn);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipTossn", DBNull.Value);
            }

            // The shipping company, method and tracking number are tested separately, so a
            // tracking number can be stored without a method.
            if (_shipToshippingCompany.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipToshippingCompany", _shipToshippingCompany);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipToshippingCompany", DBNull.Value);
            }

            if (_shipToshippingMethod.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipToshippingMethod", _shipToshippingMethod);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipToshippingMethod", DBNull.Value);
            }

            if (_shipTotrackingNumber.Length > 0)
            {
                cm.Parameters.AddWithValue("@shipTotrackingNumber", _shipTotrackingNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@shipTotrackingNumber", DBNull.Value);
            }

            // verifyMode is text and is bound as held, or as NULL when empty.
            if (_verifyMode.Length > 0)
            {
                cm.Parameters.AddWithValue("@verifyMode", _verifyMode);
            }
            else
            {
                cm.Parameters.AddWithValue("@verifyMode", DBNull.Value);
            }

            // fields is Length-tested like the other text values, so an empty value gives NULL.
            if (_fields.Length > 0)
            {
                cm.Parameters.AddWithValue("@fields", _fields);
            }
            else
            {
                cm.Parameters.AddWithValue("@fields", DBNull.Value);
            }

            // The ten EMV values are added with no test at all. An empty string is sent as empty
            // text rather than NULL, and a null reference is not replaced with DBNull.Value as in
            // the branches above.
            cm.Parameters.AddWithValue("@EMVApplicationName", _emvApplicationName);
            cm.Parameters.AddWithValue("@EMVCardHolderName", _emvCardHolderName);
            cm.Parameters.AddWithValue("@EMVApplicationPAN", _emvApplicationPAN);
            // EMVTransactionTotal is bound like the other EMV values, with no zero test, so a zero
            // total is sent as the value the field holds and not as NULL.
            cm.Parameters.AddWithValue("@EMVTransactionTotal", _emvTransactionTotal);
            cm.Parameters.AddWithValue("@EMVCVM", _emvCVM);
            cm.Parameters.AddWithValue("@EMVAID", _emvAID);
            cm.Parameters.AddWithValue("@EMVTVR", _emvTVR);
            cm.Parameters.AddWithValue("@EMVIAD", _emvIAD);
            cm.Parameters.AddWithValue("@EMVTSI", _emvTSI);
            // EMVARC is the last parameter added. The method returns nothing, so its only effect
            // is the set of parameters now in cm.Parameters.
            cm.Parameters.AddWithValue("@EMVARC", _emvARC);
        }
    }

    // end class FreewayInvoice
}
