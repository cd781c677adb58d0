/*
 * Copies this business object's field values into a SqlCommand supplied by the caller, as one
 * named parameter per field. It opens no connection, sets no command text and runs nothing, so the
 * caller must build the command, call this method, and then execute it. Most text fields pass a
 * Length check and most numeric fields pass a zero check; an empty or zero value is replaced by
 * DBNull.Value so the database receives NULL. The transaction ID, the grand total and the EMV
 * group at the end skip any check and go through unchanged. No field is modified while the
 * parameters are built.
 */
using System;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Csla;
using Csla.Data;
using Microsoft.SqlServer.Server;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    public partial class FreewayInvoice : BusinessBase<FreewayInvoice>
    {

		/// <summary>
		/// Works only through its effect on cm.Parameters and returns nothing. cm must not be null,
		/// because the first statement reads its Parameters collection. Every AddWithValue appends
		/// a new entry, so calling this twice on one command puts each name in the collection
		/// twice. The command should therefore arrive without these parameters already present.
		/// SqlClient binds parameters by name, so the order of the adds does not need to follow the
		/// parameter order of the statement or procedure. Each name string must still match one
		/// that the command text uses.
		/// </summary>
		void AddUpdateParameters(SqlCommand cm)
		{
            // The transaction ID gets no zero test, so a value of 0 reaches the database as 0
            // rather than NULL. This is the only identifier in the method that is never replaced
            // by NULL. A non-zero _location_ID, by contrast, goes through the check just below.
            cm.Parameters.AddWithValue("@transactionID", this._transactionID);

            // Numeric fields use a != 0 test instead of Length: 0 means "not set" and becomes
            // NULL, and any other value is sent, negative values included. For example,
            // _location_ID = 42 sends 42 and _location_ID = 0 sends NULL. Only equality with zero
            // is tested, so no range check happens here.
            if (this._location_ID != 0) 
            {
                cm.Parameters.AddWithValue("@location_ID", this._location_ID); 
            }
            else 
            {
                // ADO.NET sends DBNull.Value, not a C# null, as SQL NULL. AddWithValue infers the
                // parameter's type from the value it is given, so on this branch the parameter's
                // type is not taken from the field's type.
                cm.Parameters.AddWithValue("@location_ID", DBNull.Value); 
            }

            // Text fields use a Length > 0 test, which reads .Length on the field. A null field
            // would throw NullReferenceException here, before any later parameter is added, so
            // each of these fields must hold at least an empty value. Only length zero maps to
            // NULL: a field holding a single space has length 1 and is sent as that space, with no
            // trimming.
            if (this._lastTransaction.Length > 0) 
            {
                cm.Parameters.AddWithValue("@lastTransaction", this._lastTransaction); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@lastTransaction", DBNull.Value); 
            }

            // Each field is tested on its own, so an empty _clientId sends NULL for @clientId
            // without affecting whether _storeId or _terminalId below are sent. A value such as
            // "A1" is passed exactly as held.
            if (this._clientId.Length > 0) 
            {
                cm.Parameters.AddWithValue("@clientId", this._clientId); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@clientId", DBNull.Value); 
            }


            // The store ID follows the same empty-to-NULL rule. Whatever text is held goes to the
            // database as is, with no trimming, case change or length limit applied in this
            // method.
            if (this._storeId.Length > 0) 
            {
                cm.Parameters.AddWithValue("@storeId", this._storeId); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@storeId", DBNull.Value); 
            }

            // An empty terminal ID becomes NULL. A terminal ID set alongside an empty store ID
            // still sends the terminal value, because the two checks are independent.
            if (this._terminalId.Length > 0) 
            {
                cm.Parameters.AddWithValue("@terminalId", this._terminalId); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@terminalId", DBNull.Value); 
            }

            // The IP address is handled as plain text. It is not parsed or validated as an address
            // here, so any characters it holds are passed through unchanged, and only an empty
            // value turns into NULL.
            if (this._ipAddress.Length > 0) 
            {
                cm.Parameters.AddWithValue("@ipAddress", this._ipAddress); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@ipAddress", DBNull.Value); 
            }


            // The customer ID uses the Length test like the other text fields rather than a zero
            // test. Even if it holds digits, a value of "0" has length 1 and is sent as "0", not
            // NULL.
            if (this._customerID.Length > 0) 
            {
                cm.Parameters.AddWithValue("@customerID", this._customerID); 
            }
            else
            {
                cm.Parameters.AddWithValue("@customerID", DBNull.Value);
            }

            // Because the date of birth is tested with Length, it is text in this code, not a
            // DateTime. Its characters are passed unchanged and no date parsing happens in this
            // method. An empty value sends NULL, so an empty date never reaches the database as an
            // empty string.
            if (this._dateOfBirth.Length > 0) 
            {
                cm.Parameters.AddWithValue("@dateOfBirth", this._dateOfBirth); 
            }
            else
            {
                cm.Parameters.AddWithValue("@dateOfBirth", DBNull.Value);
            }

            // The license number and the license state are checked separately. A set number with
            // an empty state sends the number for @driversLicenseNumber and NULL for
            // @driversLicenseState. Nothing here requires the two to be present together.
            if (this._driversLicenseNumber.Length > 0) 
            {
                cm.Parameters.AddWithValue("@driversLicenseNumber", this._driversLicenseNumber); 
            }
            else
            {
                cm.Parameters.AddWithValue("@driversLicenseNumber", DBNull.Value);
            }

            // Same rule for the license state: any non-empty text, however short, is sent as held.
            if (this._driversLicenseState.Length > 0) 
            {
                cm.Parameters.AddWithValue("@driversLicenseState", this._driversLicenseState); 
            }
            else
            {
                cm.Parameters.AddWithValue("@driversLicenseState", DBNull.Value);
            }

            // Company and title begin the billing name group. Each part is tested on its own, so
            // any mix of filled and empty parts produces the same mix of values and NULLs.
            if (this._company.Length > 0) 
            {
                cm.Parameters.AddWithValue("@company", this._company); 
            }
            else
            {
                cm.Parameters.AddWithValue("@company", DBNull.Value);
            }

            if (this._title.Length > 0) 
            {
                cm.Parameters.AddWithValue("@title", this._title); 
            }
            else
            {
                cm.Parameters.AddWithValue("@title", DBNull.Value);
            }

            // Name parts are never merged or shifted. With the first name set, the middle name
            // empty and the last name set, the command gets a value in @firstName, NULL in
            // @middleName and a value in @lastName.
            if (this._firstName.Length > 0) 
            {
                cm.Parameters.AddWithValue("@firstName", this._firstName); 
            }
            else
            {
                cm.Parameters.AddWithValue("@firstName", DBNull.Value);
            }

            if (this._middleName.Length > 0) 
            {
                cm.Parameters.AddWithValue("@middleName", this._middleName); 
            }
            else
            {
                cm.Parameters.AddWithValue("@middleName", DBNull.Value);
            }

            if (this._lastName.Length > 0) 
            {
                cm.Parameters.AddWithValue("@lastName", this._lastName); 
            }
            else
            {
                cm.Parameters.AddWithValue("@lastName", DBNull.Value);
            }

            // An empty suffix becomes NULL like the other name parts. A suffix that holds only
            // punctuation still has a non-zero length and is sent.
            if (this._suffix.Length > 0) 
            {
                cm.Parameters.AddWithValue("@suffix", this._suffix); 
            }
            else
            {
                cm.Parameters.AddWithValue("@suffix", DBNull.Value);
            }

            // The four street lines are four separate parameters, and empty lines are not
            // compacted. With street1 and street3 set and street2 empty, the command gets NULL in
            // @street2 and the third line stays in @street3 rather than moving up.
            if (this._street1.Length > 0) 
            {
                cm.Parameters.AddWithValue("@street1", this._street1); 
            }
            else
            {
                cm.Parameters.AddWithValue("@street1", DBNull.Value);
            }

            if (this._street2.Length > 0) 
            {
                cm.Parameters.AddWithValue("@street2", this._street2); 
            }
            else
            {
                cm.Parameters.AddWithValue("@street2", DBNull.Value);
            }

            if (this._street3.Length > 0) 
            {
                cm.Parameters.AddWithValue("@street3", this._street3); 
            }
            else
            {
                cm.Parameters.AddWithValue("@street3", DBNull.Value);
            }

            // The fourth street line is the last of the billing street group. Leaving it empty
            // while the others are set simply adds NULL for @street4.
            if (this._street4.Length > 0) 
            {
                cm.Parameters.AddWithValue("@street4", this._street4); 
            }
            else
            {
                cm.Parameters.AddWithValue("@street4", DBNull.Value);
            }

            // City, state, postal code and country each use the Length test. The postal code is
            // not converted to a number here, so leading zeros in its text are kept exactly as
            // held.
            if (this._city.Length > 0) 
            {
                cm.Parameters.AddWithValue("@city", this._city); 
            }
            else
            {
                cm.Parameters.AddWithValue("@city", DBNull.Value);
            }

            if (this._state.Length > 0) 
            {
                cm.Parameters.AddWithValue("@state", this._state); 
            }
            else
            {
                cm.Parameters.AddWithValue("@state", DBNull.Value);
            }

            if (this._postalCode.Length > 0) 
            {
                cm.Parameters.AddWithValue("@postalCode", this._postalCode); 
            }
            else
            {
                cm.Parameters.AddWithValue("@postalCode", DBNull.Value);
            }

            // The country is sent as whatever text the field holds, with no lookup or
            // normalisation in this method.
            if (this._country.Length > 0) 
            {
                cm.Parameters.AddWithValue("@country", this._country); 
            }
            else
            {
                cm.Parameters.AddWithValue("@country", DBNull.Value);
            }

            // Phone, fax and email are passed through without any format check. Separators, spaces
            // or an unusual address format are sent as they are, and only an empty value becomes
            // NULL.
            if (this._phoneNumber.Length > 0) 
            {
                cm.Parameters.AddWithValue("@phoneNumber", this._phoneNumber); 
            }
            else
            {
                cm.Parameters.AddWithValue("@phoneNumber", DBNull.Value);
            }

            if (this._faxNumber.Length > 0) 
            {
                cm.Parameters.AddWithValue("@faxNumber", this._faxNumber); 
            }
            else
            {
                cm.Parameters.AddWithValue("@faxNumber", DBNull.Value);
            }

            if (this._email.Length > 0) 
            {
                cm.Parameters.AddWithValue("@email", this._email); 
            }
            else
            {
                cm.Parameters.AddWithValue("@email", DBNull.Value);
            }

            // The bill-to SSN field follows the same text rule: a non-empty value is sent
            // unchanged and an empty one becomes NULL.
            if (this._billToSSN.Length > 0) 
            {
                cm.Parameters.AddWithValue("@billToSSN", this._billToSSN); 
            }
            else
            {
                cm.Parameters.AddWithValue("@billToSSN", DBNull.Value);
            }

            // The account number is text here, so leading zeros and any separators it contains
            // survive unchanged. An empty value turns into NULL.
            if (this._accountNumber.Length > 0) 
            {
                cm.Parameters.AddWithValue("@accountNumber", this._accountNumber); 
            }
            else
            {
                cm.Parameters.AddWithValue("@accountNumber", DBNull.Value);
            }

            // Card type and card issuer are independent text values. Either one can be NULL while
            // the other carries a value.
            if (this._cardType.Length > 0) 
            {
                cm.Parameters.AddWithValue("@cardType", this._cardType); 
            }
            else
            {
                cm.Parameters.AddWithValue("@cardType", DBNull.Value);
            }

            if (this._cardIssuer.Length > 0) 
            {
                cm.Parameters.AddWithValue("@cardIssuer", this._cardIssuer); 
            }
            else
            {
                cm.Parameters.AddWithValue("@cardIssuer", DBNull.Value);
            }

            // The cv indicator and the cv number are checked separately. An indicator with an
            // empty number sends the indicator and NULL, and the reverse also happens without
            // complaint.
            if (this._cvIndicator.Length > 0) 
            {
                cm.Parameters.AddWithValue("@cvIndicator", this._cvIndicator); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@cvIndicator", DBNull.Value);
            }


            if (this._cvNumber.Length > 0) 
            {
                cm.Parameters.AddWithValue("@cvNumber", this._cvNumber); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@cvNumber", DBNull.Value);
            }


            // Expiration month and year use the zero test. Month 0 sends NULL and month 12 sends
            // 12. The month and year are not checked against each other or against a valid range,
            // so month 5 with year 0 sends 5 and NULL, and a month of 13 would be sent as 13.
            if (this._expirationMonth != 0) 
            {
                cm.Parameters.AddWithValue("@expirationMonth", this._expirationMonth); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@expirationMonth", DBNull.Value);
            }

            if (this._expirationYear != 0) 
            {
                cm.Parameters.AddWithValue("@expirationYear", this._expirationYear); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@expirationYear", DBNull.Value);
            }

            // The issue number follows the zero rule: 0 becomes NULL and 1 is sent as 1. An issue
            // number of zero therefore cannot be stored.
            if (this._issueNumber != 0) 
            {
                cm.Parameters.AddWithValue("@issueNumber", this._issueNumber); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@issueNumber", DBNull.Value);
            }

            // The start month and start year mirror the expiration pair. Each one that is zero
            // becomes NULL independently of the other.
            if (this._startMonth != 0) 
            {
                cm.Parameters.AddWithValue("@startMonth", this._startMonth); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@startMonth", DBNull.Value);
            }

            if (this._startYear != 0) 
            {
                cm.Parameters.AddWithValue("@startYear", this._startYear); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@startYear", DBNull.Value);
            }

            // The service restriction code is text. A code such as "000" has length 3 and is sent;
            // it is not treated as zero.
            if (this._serviceRestrictionCode.Length > 0) 
            {
                cm.Parameters.AddWithValue("@serviceRestrictionCode", this._serviceRestrictionCode); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@serviceRestrictionCode", DBNull.Value);
            }

            // The PIN KSN and the PIN block are separate text parameters. Each one that is empty
            // turns into NULL on its own, with no requirement that both are present.
            if (this._pinKsn.Length > 0) 
            {
                cm.Parameters.AddWithValue("@pinKsn", this._pinKsn); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@pinKsn", DBNull.Value);
            }

            if (this._pinBlock.Length > 0) 
            {
                cm.Parameters.AddWithValue("@pinBlock", this._pinBlock); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@pinBlock", DBNull.Value);
            }


            // The auth type, the verbal auth code and _cavv each follow the empty-to-NULL text
            // rule and are checked separately.
            if (this._authType.Length > 0) 
            {
                cm.Parameters.AddWithValue("@authType", this._authType); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@authType", DBNull.Value);
            }

            if (this._verbalAuthCode.Length > 0) 
            {
                cm.Parameters.AddWithValue("@verbalAuthCode", this._verbalAuthCode); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@verbalAuthCode", DBNull.Value);
            }

            if (this._cavv.Length > 0) 
            {
                cm.Parameters.AddWithValue("@cavv", this._cavv); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@cavv", DBNull.Value);
            }

            // The original authorization amount uses the zero test. An amount of exactly 0 is
            // stored as NULL, so a NULL in this column covers both an amount never set and an
            // amount of zero. Any non-zero amount, such as 25 or -25, is sent unchanged.
            if (this._origAuthAmount != 0) 
            {
                cm.Parameters.AddWithValue("@origAuthAmount", this._origAuthAmount); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@origAuthAmount", DBNull.Value);
            }

            // _xid is passed as held when non-empty and as NULL when empty.
            if (this._xid.Length > 0) 
            {
                cm.Parameters.AddWithValue("@xid", this._xid); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@xid", DBNull.Value);
            }

            // The parameter names here begin with "@AS" while the fields begin with _aS. The
            // parameter names are literal strings, so renaming a field leaves "@ASallowPartial"
            // unchanged, and the command binds by that string only.
            if (this._aSallowPartial.Length > 0) 
            {
                cm.Parameters.AddWithValue("@ASallowPartial", this._aSallowPartial); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@ASallowPartial", DBNull.Value);
            }

            // Same pattern for the bill payment value of the AS group; its text is sent verbatim.
            if (this._aSbillPayment.Length > 0) 
            {
                cm.Parameters.AddWithValue("@ASbillPayment", this._aSbillPayment); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@ASbillPayment", DBNull.Value);
            }

            // The partial payment ID of the AS group is text, so an ID such as "0" is sent, not
            // turned into NULL.
            if (this._aSpartialPaymentID.Length > 0) 
            {
                cm.Parameters.AddWithValue("@ASpartialPaymentID", this._aSpartialPaymentID); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@ASpartialPaymentID", DBNull.Value);
            }

            // The commerce indicator of the AS group is checked on its own; it can be NULL while
            // other AS values are set.
            if (this._aScommerceIndicator.Length > 0) 
            {
                cm.Parameters.AddWithValue("@AScommerceIndicator", this._aScommerceIndicator); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@AScommerceIndicator", DBNull.Value);
            }


            // _enableAVS is tested with Length, so it is text here. Text such as "false" or "N" is
            // sent as is, and only an empty value becomes NULL. An explicit negative therefore
            // stays distinct from an unset value.
            if (this._enableAVS.Length > 0) 
            {
                cm.Parameters.AddWithValue("@enableAVS", this._enableAVS); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@enableAVS", DBNull.Value);
            }

            // The industry data type of the AS group follows the text rule like its neighbours.
            if (this._aSindustryDatatype.Length > 0) 
            {
                cm.Parameters.AddWithValue("@ASindustryDatatype", this._aSindustryDatatype); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@ASindustryDatatype", DBNull.Value);
            }

            // The CS group starts here, and its parameter names use the "@CS" prefix. Values here
            // are independent of the AS values above, so the same kind of setting can be present
            // in one group and NULL in the other.
            if (this._cSpurchasingLevel.Length > 0) 
            {
                cm.Parameters.AddWithValue("@CSpurchasingLevel", this._cSpurchasingLevel); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@CSpurchasingLevel", DBNull.Value);
            }

            // _isSplitTransaction is tested by Length, not compared to true or false. Any
            // non-empty text it holds, including "0", is sent, and only empty becomes NULL.
            if (this._isSplitTransaction.Length > 0) 
            {
                cm.Parameters.AddWithValue("@isSplitTransaction", this._isSplitTransaction); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@isSplitTransaction", DBNull.Value);
            }

            // The allow-partial value of the CS group is sent as text when present; it is not
            // converted to a boolean here.
            if (this._cSallowPartial.Length > 0) 
            {
                cm.Parameters.AddWithValue("@CSallowPartial", this._cSallowPartial); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@CSallowPartial", DBNull.Value);
            }


            if (this._cSbillPayment.Length > 0) 
            {
                cm.Parameters.AddWithValue("@CSbillPayment", this._cSbillPayment); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@CSbillPayment", DBNull.Value);
            }


            // The partial payment ID of the CS group is treated as text, with empty mapping to
            // NULL.
            if (this._cSpartialPaymentID.Length > 0) 
            {
                cm.Parameters.AddWithValue("@CSpartialPaymentID", this._cSpartialPaymentID); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@CSpartialPaymentID", DBNull.Value);
            }


            if (this._cScommerceIndicator.Length > 0) 
            {
                cm.Parameters.AddWithValue("@CScommerceIndicator", this._cScommerceIndicator); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@CScommerceIndicator", DBNull.Value);
            }


            // The industry data type of the CS group closes that group; the same empty-to-NULL
            // rule applies.
            if (this._cSindustryDatatype.Length > 0) 
            {
                cm.Parameters.AddWithValue("@CSindustryDatatype", this._cSindustryDatatype); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@CSindustryDatatype", DBNull.Value);
            }


            // The ccCS group starts here. Its parameter names keep a lowercase "@cc" prefix, while
            // the AS and CS groups start in uppercase. Each name string must match the command
            // text exactly as written, so the casing should not be changed here alone.
            if (this._ccCSpurchasingLevel.Length > 0) 
            {
                cm.Parameters.AddWithValue("@ccCSpurchasingLevel", this._ccCSpurchasingLevel); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@ccCSpurchasingLevel", DBNull.Value);
            }


            if (this._ccCSallowPartial.Length > 0) 
            {
                cm.Parameters.AddWithValue("@ccCSallowPartial", this._ccCSallowPartial); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@ccCSallowPartial", DBNull.Value);
            }


            // The bill payment value of the ccCS group is independent of the same-named values in
            // the AS and CS groups; each is sent or nulled on its own test.
            if (this._ccCSbillPayment.Length > 0) 
            {
                cm.Parameters.AddWithValue("@ccCSbillPayment", this._ccCSbillPayment); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@ccCSbillPayment", DBNull.Value);
            }


            if (this._ccCSpartialPaymentID.Length > 0) 
            {
                cm.Parameters.AddWithValue("@ccCSpartialPaymentID", this._ccCSpartialPaymentID); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@ccCSpartialPaymentID", DBNull.Value);
            }


            if (this._ccCScommerceIndicator.Length > 0) 
            {
                cm.Parameters.AddWithValue("@ccCScommerceIndicator", this._ccCScommerceIndicator); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@ccCScommerceIndicator", DBNull.Value);
            }


            // The industry data type of the ccCS group is the last entry in that group.
            if (this._ccCSindustryDatatype.Length > 0) 
            {
                cm.Parameters.AddWithValue("@ccCSindustryDatatype", this._ccCSindustryDatatype); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@ccCSindustryDatatype", DBNull.Value);
            }


            // The clerk ID is text, so its value is sent verbatim and only an empty ID becomes
            // NULL.
            if (this._clerkId.Length > 0) 
            {
                cm.Parameters.AddWithValue("@clerkId", this._clerkId); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@clerkId", DBNull.Value);
            }

            // The client application name starts a block of client metadata fields. Each is tested
            // separately, so a set version with an empty name sends the version and NULL.
            if (this._clientApplication.Length > 0) 
            {
                cm.Parameters.AddWithValue("@clientApplication", this._clientApplication); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@clientApplication", DBNull.Value);
            }


            if (this._clientApplicationUser.Length > 0) 
            {
                cm.Parameters.AddWithValue("@clientApplicationUser", this._clientApplicationUser); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@clientApplicationUser", DBNull.Value);
            }

            // Version text is passed through without parsing, so a value such as "1.0.0" is sent
            // exactly as held.
            if (this._clientApplicationVersion.Length > 0) 
            {
                cm.Parameters.AddWithValue("@clientApplicationVersion", this._clientApplicationVersion); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@clientApplicationVersion", DBNull.Value);
            }


            // The client environment value follows the same text rule.
            if (this._clientEnvironment.Length > 0) 
            {
                cm.Parameters.AddWithValue("@clientEnvironment", this._clientEnvironment); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@clientEnvironment", DBNull.Value);
            }


            // The client library name and version are independent text values.
            if (this._clientLibrary.Length > 0) 
            {
                cm.Parameters.AddWithValue("@clientLibrary", this._clientLibrary); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@clientLibrary", DBNull.Value);
            }


            if (this._clientLibraryVersion.Length > 0) 
            {
                cm.Parameters.AddWithValue("@clientLibraryVersion", this._clientLibraryVersion); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@clientLibraryVersion", DBNull.Value);
            }

            // The security library version text follows the same rule: empty becomes NULL and
            // anything else is sent.
            if (this._clientSecurityLibraryVersion.Length > 0) 
            {
                cm.Parameters.AddWithValue("@clientSecurityLibraryVersion", this._clientSecurityLibraryVersion); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@clientSecurityLibraryVersion", DBNull.Value);
            }


            // The comments are free text. No truncation or length limit is applied in this method,
            // and the whole value is passed to AddWithValue as held.
            if (this._comments.Length > 0) 
            {
                cm.Parameters.AddWithValue("@comments", this._comments); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@comments", DBNull.Value);
            }


            // The invoice number is text, so a number with leading zeros keeps them.
            if (this._invoiceNumber.Length > 0) 
            {
                cm.Parameters.AddWithValue("@invoiceNumber", this._invoiceNumber); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@invoiceNumber", DBNull.Value);
            }


            // The invoice date is tested by Length, so it is text here. It is sent as held without
            // date parsing, and only an empty date becomes NULL.
            if (this._invoiceDate.Length > 0) 
            {
                cm.Parameters.AddWithValue("@invoiceDate", this._invoiceDate); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@invoiceDate", DBNull.Value);
            }


            // The merchant descriptor and its contact are checked separately. Either can be NULL
            // while the other carries text.
            if (this._merchantDescriptor.Length > 0) 
            {
                cm.Parameters.AddWithValue("@merchantDescriptor", this._merchantDescriptor); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@merchantDescriptor", DBNull.Value);
            }


            if (this._merchantDescriptorContact.Length > 0) 
            {
                cm.Parameters.AddWithValue("@merchantDescriptorContact", this._merchantDescriptorContact); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@merchantDescriptorContact", DBNull.Value);
            }


            // The purchaser code and the purchaser order date are both text. The order date, like
            // the invoice date, is not parsed here.
            if (this._purchaserCode.Length > 0) 
            {
                cm.Parameters.AddWithValue("@purchaserCode", this._purchaserCode); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@purchaserCode", DBNull.Value);
            }


            if (this._purchaserOrderDate.Length > 0) 
            {
                cm.Parameters.AddWithValue("@purchaserOrderDate", this._purchaserOrderDate); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@purchaserOrderDate", DBNull.Value);
            }

            // The goods indicator is a text value; any non-empty content is sent.
            if (this._goodsIndicator.Length > 0) 
            {
                cm.Parameters.AddWithValue("@goodsIndicator", this._goodsIndicator); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@goodsIndicator", DBNull.Value);
            }


            // The customer PO is passed as held when non-empty and as NULL when empty.
            if (this._customerPO.Length > 0) 
            {
                cm.Parameters.AddWithValue("@customerPO", this._customerPO); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@customerPO", DBNull.Value);
            }

            // The product code standard and the language are independent text values with the
            // usual empty-to-NULL rule.
            if (this._productCodeStandard.Length > 0) 
            {
                cm.Parameters.AddWithValue("@productCodeStandard", this._productCodeStandard); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@productCodeStandard", DBNull.Value);
            }

            if (this._language.Length > 0) 
            {
                cm.Parameters.AddWithValue("@language", this._language); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@language", DBNull.Value);
            }


            // The format ID uses the zero test: 3 sends 3 and 0 sends NULL, so a format numbered 0
            // cannot be stored through this method.
            if (this._formatId != 0) 
            {
                cm.Parameters.AddWithValue("@formatId", this._formatId); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@formatId", DBNull.Value);
            }


            // Twenty numbered fields follow, each paired by hand with a parameter of the same
            // number. When a block is copied or edited, the field and the name string must change
            // together, or one field would be sent under another field's parameter.
            if (this._field1.Length > 0) 
            {
                cm.Parameters.AddWithValue("@field1", this._field1); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@field1", DBNull.Value);
            }

            // Numbered fields are never shifted to fill gaps. With field1 and field3 set and
            // field2 empty, the command gets NULL in @field2 and field3's text in @field3.
            if (this._field2.Length > 0) 
            {
                cm.Parameters.AddWithValue("@field2", this._field2); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@field2", DBNull.Value);
            }

            if (this._field3.Length > 0) 
            {
                cm.Parameters.AddWithValue("@field3", this._field3); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@field3", DBNull.Value);
            }

            if (this._field4.Length > 0) 
            {
                cm.Parameters.AddWithValue("@field4", this._field4); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@field4", DBNull.Value);
            }

            if (this._field5.Length > 0) 
            {
                cm.Parameters.AddWithValue("@field5", this._field5); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@field5", DBNull.Value);
            }

            // Each numbered field is tested on its own, so any pattern of filled and empty fields
            // among the twenty maps one to one onto values and NULLs.
            if (this._field6.Length > 0) 
            {
                cm.Parameters.AddWithValue("@field6", this._field6); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@field6", DBNull.Value);
            }

            if (this._field7.Length > 0) 
            {
                cm.Parameters.AddWithValue("@field7", this._field7); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@field7", DBNull.Value);
            }

            if (this._field8.Length > 0) 
            {
                cm.Parameters.AddWithValue("@field8", this._field8); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@field8", DBNull.Value);
            }

            if (this._field9.Length > 0) 
            {
                cm.Parameters.AddWithValue("@field9", this._field9); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@field9", DBNull.Value);
            }

            // From field10 on, the parameter names have two-digit suffixes. "@field10" is a
            // different name from "@field1", so the two never clash.
            if (this._field10.Length > 0) 
            {
                cm.Parameters.AddWithValue("@field10", this._field10); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@field10", DBNull.Value);
            }

            if (this._field11.Length > 0) 
            {
                cm.Parameters.AddWithValue("@field11", this._field11); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@field11", DBNull.Value);
            }

            if (this._field12.Length > 0) 
            {
                cm.Parameters.AddWithValue("@field12", this._field12); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@field12", DBNull.Value);
            }

            if (this._field13.Length > 0) 
            {
                cm.Parameters.AddWithValue("@field13", this._field13); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@field13", DBNull.Value);
            }

            if (this._field14.Length > 0) 
            {
                cm.Parameters.AddWithValue("@field14", this._field14); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@field14", DBNull.Value);
            }

            if (this._field15.Length > 0) 
            {
                cm.Parameters.AddWithValue("@field15", this._field15); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@field15", DBNull.Value);
            }

            // The same rule continues through the rest of the numbered fields.
            if (this._field16.Length > 0) 
            {
                cm.Parameters.AddWithValue("@field16", this._field16); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@field16", DBNull.Value);
            }

            if (this._field17.Length > 0) 
            {
                cm.Parameters.AddWithValue("@field17", this._field17); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@field17", DBNull.Value);
            }

            if (this._field18.Length > 0) 
            {
                cm.Parameters.AddWithValue("@field18", this._field18); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@field18", DBNull.Value);
            }

            if (this._field19.Length > 0) 
            {
                cm.Parameters.AddWithValue("@field19", this._field19); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@field19", DBNull.Value);
            }

            // field20 is the last of the numbered fields. _fields further down is a separate field
            // with its own parameter.
            if (this._field20.Length > 0) 
            {
                cm.Parameters.AddWithValue("@field20", this._field20); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@field20", DBNull.Value);
            }

            // The merchant reference code is text and is sent as held.
            if (this._merchantReferenceCode.Length > 0) 
            {
                cm.Parameters.AddWithValue("@merchantReferenceCode", this._merchantReferenceCode); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@merchantReferenceCode", DBNull.Value);
            }


            
            // The merchant batch ID is text, so a batch value of "0" is sent rather than turned
            // into NULL, unlike the numeric fields.
            if (this._merchantBatchId.Length > 0) 
            {
                cm.Parameters.AddWithValue("@merchantBatchId", this._merchantBatchId); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@merchantBatchId", DBNull.Value);
            }

            // The message service value follows the empty-to-NULL text rule.
            if (this._messageService.Length > 0) 
            {
                cm.Parameters.AddWithValue("@messageService", this._messageService); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@messageService", DBNull.Value);
            }

            // The order request ID and the order request token are checked independently; either
            // one can be stored as NULL while the other has a value.
            if (this._orderRequestId.Length > 0) 
            {
                cm.Parameters.AddWithValue("@orderRequestId", this._orderRequestId); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@orderRequestId", DBNull.Value);
            }

            if (this._orderRequestToken.Length > 0) 
            {
                cm.Parameters.AddWithValue("@orderRequestToken", this._orderRequestToken); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@orderRequestToken", DBNull.Value);
            }


			// The register number uses the zero test. Register 1 sends 1, while a register
			// numbered 0 would be stored as NULL, the same as an unset one.
			if (this._registerNumber != 0) 
            {
                cm.Parameters.AddWithValue("@registerNumber", this._registerNumber); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@registerNumber", DBNull.Value);
            }


			// The entry mode is text; only an empty value becomes NULL.
			if (this._entryMode.Length > 0) 
            {
                cm.Parameters.AddWithValue("@entryMode", this._entryMode); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@entryMode", DBNull.Value);
            }


			// The three track values are separate parameters and are not combined. Track 1 set
			// with track 2 empty sends a value and NULL.
			if (this._track1.Length > 0) 
            {
                cm.Parameters.AddWithValue("@track1", this._track1); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@track1", DBNull.Value);
            }


			if (this._track2.Length > 0) 
            {
                cm.Parameters.AddWithValue("@track2", this._track2); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@track2", DBNull.Value);
            }


			// Track 3 follows the same rule, independent of tracks 1 and 2.
			if (this._track3.Length > 0) 
            {
                cm.Parameters.AddWithValue("@track3", this._track3); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@track3", DBNull.Value);
            }


			// The track KSN is text and is checked separately from the PIN KSN above; each empty
			// one becomes NULL on its own.
			if (this._trackKsn.Length > 0) 
            {
                cm.Parameters.AddWithValue("@trackKsn", this._trackKsn); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@trackKsn", DBNull.Value);
            }


			// The sequence number uses the zero test: 1 sends 1, and 0 sends NULL. A sequence that
			// starts at zero therefore loses its first value to NULL.
			if (this._sequenceNumber != 0) 
            {
                cm.Parameters.AddWithValue("@sequenceNumber", this._sequenceNumber); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@sequenceNumber", DBNull.Value);
            }


			// _cardPresent is tested by Length, so it is text here. A value such as "false" is
			// sent as that text, and only empty maps to NULL.
			if (this._cardPresent.Length > 0) 
            {
                cm.Parameters.AddWithValue("@cardPresent", this._cardPresent); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@cardPresent", DBNull.Value);
            }


			// _track1e and _track2e are independent text values with the usual empty-to-NULL
			// mapping.
			if (this._track1e.Length > 0) 
            {
                cm.Parameters.AddWithValue("@track1e", this._track1e); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@track1e", DBNull.Value);
            }


			if (this._track2e.Length > 0) 
            {
                cm.Parameters.AddWithValue("@track2e", this._track2e); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@track2e", DBNull.Value);
            }


			// _track1len and _track2len use the Length test rather than a zero test. If they hold
			// the text "0", that has length 1 and is sent as "0" instead of NULL.
			if (this._track1len.Length > 0) 
            {
                cm.Parameters.AddWithValue("@track1len", this._track1len); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@track1len", DBNull.Value);
            }


			if (this._track2len.Length > 0) 
            {
                cm.Parameters.AddWithValue("@track2len", this._track2len); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@track2len", DBNull.Value);
            }


			// _tracke follows the text rule.
			if (this._tracke.Length > 0) 
            {
                cm.Parameters.AddWithValue("@tracke", this._tracke); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@tracke", DBNull.Value);
            }


			// The enc mode and the MSR type are separate text values; each is sent when non-empty.
			if (this._encMode.Length > 0) 
            {
                cm.Parameters.AddWithValue("@encMode", this._encMode); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@encMode", DBNull.Value);
            }


			if (this._msrType.Length > 0) 
            {
                cm.Parameters.AddWithValue("@msrType", this._msrType); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@msrType", DBNull.Value);
            }


			// _options uses the zero test, so an options value of 0 and an unset value both store
			// NULL. Any non-zero value, for example 4, is sent unchanged.
			if (this._options != 0) 
            {
                cm.Parameters.AddWithValue("@options", this._options); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@options", DBNull.Value);
            }


			// The action value is text and is sent as held.
			if (this._action.Length > 0) 
            {
                cm.Parameters.AddWithValue("@action", this._action); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@action", DBNull.Value);
            }


			// The scenario code, the program code and the quick promo value are each checked on
			// their own.
			if (this._scenarioCode.Length > 0) 
            {
                cm.Parameters.AddWithValue("@scenarioCode", this._scenarioCode); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@scenarioCode", DBNull.Value);
            }


			if (this._programCode.Length > 0) 
            {
                cm.Parameters.AddWithValue("@programCode", this._programCode); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@programCode", DBNull.Value);
            }


			if (this._quickPromo.Length > 0) 
            {
                cm.Parameters.AddWithValue("@quickPromo", this._quickPromo); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@quickPromo", DBNull.Value);
            }


			// The force code and the force message are independent. A message with no code sends
			// NULL for @forceCode and the message text for @forceMessage.
			if (this._forceCode.Length > 0) 
            {
                cm.Parameters.AddWithValue("@forceCode", this._forceCode); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@forceCode", DBNull.Value);
            }


			if (this._forceMessage.Length > 0) 
            {
                cm.Parameters.AddWithValue("@forceMessage", this._forceMessage); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@forceMessage", DBNull.Value);
            }


			// The currency is text. It is not checked against any list here, so any non-empty code
			// is sent.
			if (this._currency.Length > 0) 
            {
                cm.Parameters.AddWithValue("@currency", this._currency); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@currency", DBNull.Value);
            }


			// Discount, duty, freight, tax, tip and debit surcharge each use the zero test. Zero
			// becomes NULL, while a negative amount such as -5 is sent as -5, because only
			// equality with zero is checked.
			if (this._discountAmount != 0) 
            {
                cm.Parameters.AddWithValue("@discountAmount", this._discountAmount); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@discountAmount", DBNull.Value);
            }


			// The duty amount follows the same zero rule as the discount amount. A NULL here means
			// either that no duty was set or that the duty was exactly zero.
			if (this._dutyAmount != 0) 
            {
                cm.Parameters.AddWithValue("@dutyAmount", this._dutyAmount); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@dutyAmount", DBNull.Value);
            }


			// A freight amount of zero becomes NULL, and any non-zero freight amount is sent
			// unchanged.
			if (this._freightAmount != 0) 
            {
                cm.Parameters.AddWithValue("@freightAmount", this._freightAmount); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@freightAmount", DBNull.Value);
            }


			// For example, a tax amount of 0 sends NULL and a tax amount of 7 sends 7. No rounding
			// or scaling is done here.
			if (this._taxAmount != 0) 
            {
                cm.Parameters.AddWithValue("@taxAmount", this._taxAmount); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@taxAmount", DBNull.Value);
            }


			// The tip amount follows the same zero rule; a zero tip and an unset tip store the
			// same NULL.
			if (this._tipAmount != 0) 
            {
                cm.Parameters.AddWithValue("@tipAmount", this._tipAmount); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@tipAmount", DBNull.Value);
            }


			// The debit surcharge is the last of the zero-tested amounts before the grand total.
			if (this._debitSurcharge != 0) 
            {
                cm.Parameters.AddWithValue("@debitSurcharge", this._debitSurcharge); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@debitSurcharge", DBNull.Value);
            }


            // The grand total is added with no check. Unlike the amounts just above, a total of 0
            // is sent as 0 rather than NULL.
            cm.Parameters.AddWithValue("@grandTotalAmount", this._grandTotalAmount); 

			// The food and beverage subtotals are tested by Length, unlike the numeric amounts
			// above, so they are text here. A subtotal holding "0.00" is sent as that text, and
			// only an empty one becomes NULL.
			if (this._foodSubTotal.Length > 0) 
            {
                cm.Parameters.AddWithValue("@foodSubTotal", this._foodSubTotal); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@foodSubTotal", DBNull.Value);
            }


			// The beverage subtotal follows the same text rule; it is independent of the food
			// subtotal.
			if (this._beverageSubtotal.Length > 0) 
            {
                cm.Parameters.AddWithValue("@beverageSubtotal", this._beverageSubtotal); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@beverageSubtotal", DBNull.Value);
            }


			// The ship-from group mirrors the billing name and address fields, with a "@shipFrom"
			// prefix on each parameter name. Ship-from values are never filled from billing values
			// here, so an empty ship-from field sends NULL even when the billing field is set.
			if (this._shipFromcompany.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipFromcompany", this._shipFromcompany); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipFromcompany", DBNull.Value);
            }


			if (this._shipFromtitle.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipFromtitle", this._shipFromtitle); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipFromtitle", DBNull.Value);
            }


			// The ship-from name parts are each checked on their own, like the billing name parts.
			if (this._shipFromfirstName.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipFromfirstName", this._shipFromfirstName); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipFromfirstName", DBNull.Value);
            }


			if (this._shipFrommiddleName.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipFrommiddleName", this._shipFrommiddleName); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipFrommiddleName", DBNull.Value);
            }


			if (this._shipFromlastName.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipFromlastName", this._shipFromlastName); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipFromlastName", DBNull.Value);
            }


			if (this._shipFromsuffix.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipFromsuffix", this._shipFromsuffix); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipFromsuffix", DBNull.Value);
            }


			// The ship-from street lines are not compacted. An empty second line with a set third
			// line sends NULL and the third line's text in its own parameter.
			if (this._shipFromstreet1.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipFromstreet1", this._shipFromstreet1); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipFromstreet1", DBNull.Value);
            }


			if (this._shipFromstreet2.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipFromstreet2", this._shipFromstreet2); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipFromstreet2", DBNull.Value);
            }


			if (this._shipFromstreet3.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipFromstreet3", this._shipFromstreet3); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipFromstreet3", DBNull.Value);
            }


			if (this._shipFromstreet4.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipFromstreet4", this._shipFromstreet4); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipFromstreet4", DBNull.Value);
            }


			// The ship-from city, state, postal code and country follow the text rule. The postal
			// code keeps any leading zeros because it is not converted.
			if (this._shipFromcity.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipFromcity", this._shipFromcity); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipFromcity", DBNull.Value);
            }


			if (this._shipFromstate.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipFromstate", this._shipFromstate); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipFromstate", DBNull.Value);
            }


			if (this._shipFrompostalCode.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipFrompostalCode", this._shipFrompostalCode); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipFrompostalCode", DBNull.Value);
            }


			if (this._shipFromcountry.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipFromcountry", this._shipFromcountry); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipFromcountry", DBNull.Value);
            }


			// The ship-from phone, fax and email are passed without format checks.
			if (this._shipFromphoneNumber.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipFromphoneNumber", this._shipFromphoneNumber); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipFromphoneNumber", DBNull.Value);
            }


			if (this._shipFromfaxNumber.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipFromfaxNumber", this._shipFromfaxNumber); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipFromfaxNumber", DBNull.Value);
            }


			if (this._shipFromemail.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipFromemail", this._shipFromemail); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipFromemail", DBNull.Value);
            }


			// The ship-from SSN is text and follows the empty-to-NULL rule.
			if (this._shipFromssn.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipFromssn", this._shipFromssn); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipFromssn", DBNull.Value);
            }


			// The ship-to group mirrors the ship-from group with a "@shipTo" prefix. The two
			// groups are separate, so a set ship-to field next to an empty ship-from field sends a
			// value and NULL, with no copying between them.
			if (this._shipTocompany.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipTocompany", this._shipTocompany); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipTocompany", DBNull.Value);
            }


			if (this._shipTotitle.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipTotitle", this._shipTotitle); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipTotitle", DBNull.Value);
            }


			// The ship-to name parts are checked individually; gaps are kept as NULLs.
			if (this._shipTofirstName.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipTofirstName", this._shipTofirstName); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipTofirstName", DBNull.Value);
            }


			if (this._shipTomiddleName.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipTomiddleName", this._shipTomiddleName); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipTomiddleName", DBNull.Value);
            }


			if (this._shipTolastName.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipTolastName", this._shipTolastName); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipTolastName", DBNull.Value);
            }


			if (this._shipTosuffix.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipTosuffix", this._shipTosuffix); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipTosuffix", DBNull.Value);
            }


			// The ship-to street lines are kept in their own positions, as in the other address
			// groups.
			if (this._shipTostreet1.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipTostreet1", this._shipTostreet1); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipTostreet1", DBNull.Value);
            }


			if (this._shipTostreet2.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipTostreet2", this._shipTostreet2); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipTostreet2", DBNull.Value);
            }


			if (this._shipTostreet3.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipTostreet3", this._shipTostreet3); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipTostreet3", DBNull.Value);
            }


			if (this._shipTostreet4.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipTostreet4", this._shipTostreet4); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipTostreet4", DBNull.Value);
            }


			// The ship-to city, state, postal code and country are independent text values.
			if (this._shipTocity.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipTocity", this._shipTocity); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipTocity", DBNull.Value);
            }


			if (this._shipTostate.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipTostate", this._shipTostate); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipTostate", DBNull.Value);
            }


			if (this._shipTopostalCode.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipTopostalCode", this._shipTopostalCode); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipTopostalCode", DBNull.Value);
            }


			if (this._shipTocountry.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipTocountry", this._shipTocountry); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipTocountry", DBNull.Value);
            }


			// The ship-to phone, fax and email are sent as held when non-empty.
			if (this._shipTophoneNumber.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipTophoneNumber", this._shipTophoneNumber); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipTophoneNumber", DBNull.Value);
            }


			if (this._shipTofaxNumber.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipTofaxNumber", this._shipTofaxNumber); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipTofaxNumber", DBNull.Value);
            }


			if (this._shipToemail.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipToemail", this._shipToemail); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipToemail", DBNull.Value);
            }


			// The ship-to SSN follows the same text rule as the ship-from SSN.
			if (this._shipTossn.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipTossn", this._shipTossn); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipTossn", DBNull.Value);
            }


			// The shipping company, shipping method and tracking number appear only in the ship-to
			// group. Each is text, and each becomes NULL on its own when empty.
			if (this._shipToshippingCompany.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipToshippingCompany", this._shipToshippingCompany); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipToshippingCompany", DBNull.Value);
            }


			if (this._shipToshippingMethod.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipToshippingMethod", this._shipToshippingMethod); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipToshippingMethod", DBNull.Value);
            }


			// A tracking number is text, so leading zeros and letters are kept exactly as held.
			if (this._shipTotrackingNumber.Length > 0) 
            {
                cm.Parameters.AddWithValue("@shipTotrackingNumber", this._shipTotrackingNumber); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@shipTotrackingNumber", DBNull.Value);
            }


			// The verify mode is text; only an empty value turns into NULL.
			if (this._verifyMode.Length > 0) 
            {
                cm.Parameters.AddWithValue("@verifyMode", this._verifyMode); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@verifyMode", DBNull.Value);
            }


			// _fields is a separate value from field1 through field20 and has its own "@fields"
			// parameter. An empty _fields sends NULL regardless of the numbered fields.
			if (this._fields.Length > 0) 
            {
                cm.Parameters.AddWithValue("@fields", this._fields); 
            }
            else 
            {
                cm.Parameters.AddWithValue("@fields", DBNull.Value);
            }

            // The ten EMV parameters are added with no empty or zero test. Whatever each field
            // holds, including an empty or zero value, is handed to AddWithValue unchanged. The
            // parameter names start with uppercase "@EMV" while the fields start with _emv;
            // binding uses only the name strings.
            cm.Parameters.AddWithValue("@EMVApplicationName", this._emvApplicationName); 
			cm.Parameters.AddWithValue("@EMVCardHolderName", this._emvCardHolderName); 
			// The application PAN goes through unchanged like the rest of the EMV group. It is not
			// masked or checked in this method.
			cm.Parameters.AddWithValue("@EMVApplicationPAN", this._emvApplicationPAN); 
			// The EMV transaction total is unconditional, like the grand total, so a zero total is
			// sent as zero rather than NULL.
			cm.Parameters.AddWithValue("@EMVTransactionTotal", this._emvTransactionTotal); 
			// The EMV CVM value is passed as is; nothing here maps an empty value to NULL.
			cm.Parameters.AddWithValue("@EMVCVM", this._emvCVM); 
			cm.Parameters.AddWithValue("@EMVAID", this._emvAID); 
			cm.Parameters.AddWithValue("@EMVTVR", this._emvTVR); 
			cm.Parameters.AddWithValue("@EMVIAD", this._emvIAD); 
			cm.Parameters.AddWithValue("@EMVTSI", this._emvTSI); 
			// This is the last parameter added. Once the method returns, the command carries every
			// parameter above and is ready to run; nothing in this method executes it.
			cm.Parameters.AddWithValue("@EMVARC", this._emvARC); 

        }
			
    }
}
