/*
 * Holds one row of the CRM report as a read-only CSLA object. An internal factory passes a
 * SafeDataReader that is already on a row to the private constructor, which runs Fetch, and
 * FetchObject then copies every column into a private field by column name. Nothing writes to the
 * fields after construction, and each public property is a getter over one field; the date
 * properties expose either the DateTime or the Text of a SmartDate. Database nulls never reach
 * callers as null because SafeDataReader turns them into empty strings, zeros, false or empty
 * SmartDates. How an empty date reads back depends on the EmptyIsMin flag set in each SmartDate
 * field initializer, which FetchObject passes back into GetSmartDate.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// CRMReportLine (read only object).<br />
    /// One line of the CRM report, loaded from a <see cref="SafeDataReader"/>.
    /// </summary>
    [Serializable]
    public class CRMReportLine : ReadOnlyBase<CRMReportLine>
    {
        #region Business Methods

        /// <summary>
        /// Returns the identifier of this line.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        { 
            // The DataObjectField attribute marks this property as primary key and identity for
            // data-binding designers. The value comes from the ID column read first in
            // FetchObject, and it is the same field GetIdValue returns, so the property and the
            // identity must stay on one field.
            get
            {
                return _id;
            }
        }

        /// <summary>
        /// Read with GetInt32 from the OpportunityID column; SafeDataReader turns a database null
        /// into 0, so a null column and a stored 0 look the same to callers.
        /// </summary>
        public int OpportunityID
        { 
            get
            {
                return _opportunityID;
            }
        }

        /// <summary>
        /// Like every string property in this class, never null after a fetch: a null
        /// OpportunityLocation column becomes String.Empty through SafeDataReader.GetString, so
        /// callers can use string methods without a null check.
        /// </summary>
        public string OpportunityLocation
        { 
            get
            {
                return _opportunityLocation;
            }
        }

        /// <summary>
        /// Comes from the OpportunityName column unchanged; no trimming or formatting is applied on
        /// the way in or out.
        /// </summary>
        public string OpportunityName
        { 
            get
            {
                return _opportunityName;
            }
        }

        /// <summary>
        /// Returns the DateTime held by the SmartDate. The field starts as SmartDate(false), and
        /// that flag is carried into the fetched value, so a null OpportunityCreatedDate column
        /// reads back as DateTime.MaxValue, not as null and not as an exception. Sorting or
        /// comparing these dates puts empty ones after every real date.
        /// </summary>
        public DateTime OpportunityCreatedDate
        { 
            get
            {
                return _opportunityCreatedDate.Date;
            }
        }

        /// <summary>
        /// Text form of the same SmartDate that OpportunityCreatedDate reads. For an empty date it
        /// is an empty string, so a grid bound to this property shows a blank cell where the
        /// DateTime property would show DateTime.MaxValue.
        /// </summary>
        public string OpportunityCreatedDateString
        { 
            get
            {
                return _opportunityCreatedDate.Text;
            }
        }

        /// <summary>
        /// Comes from the OpportunityOwner column as a plain string; nothing here links it to the
        /// Salesman or LSalesperson values.
        /// </summary>
        public string OpportunityOwner
        { 
            get
            {
                return _opportunityOwner;
            }
        }

        /// <summary>
        /// Read from the OpportunityLeadSource column; an absent value arrives as an empty string
        /// rather than null.
        /// </summary>
        public string OpportunityLeadSource
        { 
            get
            {
                return _opportunityLeadSource;
            }
        }

        /// <summary>
        /// Read from the OpportunityCategory column as text; no lookup or code translation is done
        /// in this class.
        /// </summary>
        public string OpportunityCategory
        { 
            get
            {
                return _opportunityCategory;
            }
        }

        /// <summary>
        /// Read from the OpportunityTypeDescription column as text, empty when the column is null.
        /// </summary>
        public string OpportunityTypeDescription
        { 
            get
            {
                return _opportunityTypeDescription;
            }
        }

        /// <summary>
        /// Read with GetDecimal, so a null amount comes back as 0 and cannot be told apart from a
        /// stored zero. The value is returned exactly as the column holds it, with no rounding.
        /// </summary>
        public decimal OpportunityEstimatedAmount
        { 
            get
            {
                return _opportunityEstimatedAmount;
            }
        }

        /// <summary>
        /// Same empty-date rule as OpportunityCreatedDate: the field is built with
        /// SmartDate(false), so a missing close date reads back as DateTime.MaxValue. A filter such
        /// as "close date before today" therefore never matches a line that has no close date.
        /// </summary>
        public DateTime OpportunityEstimatedCloseDate
        { 
            get
            {
                return _opportunityEstimatedCloseDate.Date;
            }
        }

        /// <summary>
        /// Text of the close date SmartDate; an empty date gives an empty string, while a set date
        /// gives the SmartDate's own text form of that date.
        /// </summary>
        public string OpportunityEstimatedCloseDateString
        { 
            get
            {
                return _opportunityEstimatedCloseDate.Text;
            }
        }

        /// <summary>
        /// Read from the OpportunityStage column as text; an empty string means the column was null
        /// or empty.
        /// </summary>
        public string OpportunityStage
        { 
            get
            {
                return _opportunityStage;
            }
        }

        /// <summary>
        /// Returned as the decimal stored in OpportunityProbability, with no scaling or range check
        /// in this class; a null column reads as 0.
        /// </summary>
        public decimal OpportunityProbability
        { 
            get
            {
                return _opportunityProbability;
            }
        }

        /// <summary>
        /// Read from the OpportunityNote column; the whole text is kept as one string.
        /// </summary>
        public string OpportunityNote
        { 
            get
            {
                return _opportunityNote;
            }
        }

        /// <summary>
        /// OpportunityUDF1 through OpportunityUDF15 each map one-to-one to the column of the same
        /// name. Adding another one needs a field, a getter and a GetString line in FetchObject,
        /// and the column must then be present in every reader passed in, or the lookup by name
        /// fails and the line is not built.
        /// </summary>
        public string OpportunityUDF1
        { 
            get
            {
                return _opportunityUDF1;
            }
        }

        /// <summary>
        /// Same pattern as OpportunityUDF1: a read-only string from the matching column, empty when
        /// that column is null.
        /// </summary>
        public string OpportunityUDF2
        { 
            get
            {
                return _opportunityUDF2;
            }
        }

        public string OpportunityUDF3
        { 
            get
            {
                return _opportunityUDF3;
            }
        }

        public string OpportunityUDF4
        { 
            get
            {
                return _opportunityUDF4;
            }
        }

        public string OpportunityUDF5
        { 
            get
            {
                return _opportunityUDF5;
            }
        }

        public string OpportunityUDF6
        { 
            get
            {
                return _opportunityUDF6;
            }
        }

        public string OpportunityUDF7
        { 
            get
            {
                return _opportunityUDF7;
            }
        }

        public string OpportunityUDF8
        { 
            get
            {
                return _opportunityUDF8;
            }
        }

        public string OpportunityUDF9
        { 
            get
            {
                return _opportunityUDF9;
            }
        }

        public string OpportunityUDF10
        { 
            get
            {
                return _opportunityUDF10;
            }
        }

        public string OpportunityUDF11
        { 
            get
            {
                return _opportunityUDF11;
            }
        }

        public string OpportunityUDF12
        { 
            get
            {
                return _opportunityUDF12;
            }
        }

        public string OpportunityUDF13
        { 
            get
            {
                return _opportunityUDF13;
            }
        }

        public string OpportunityUDF14
        { 
            get
            {
                return _opportunityUDF14;
            }
        }

        public string OpportunityUDF15
        { 
            get
            {
                return _opportunityUDF15;
            }
        }

        /// <summary>
        /// Read with GetInt32 from EventID; a null column reads as 0, the same as a stored 0.
        /// </summary>
        public int EventID
        { 
            get
            {
                return _eventID;
            }
        }

        /// <summary>
        /// Read with GetInt32 from EventDocumentID; a null column reads as 0.
        /// </summary>
        public int EventDocumentID
        { 
            get
            {
                return _eventDocumentID;
            }
        }

        /// <summary>
        /// Read from the CustomerName column; this text is kept apart from the CustomerUDF values
        /// and from the address and contact properties.
        /// </summary>
        public string CustomerName
        { 
            get
            {
                return _customerName;
            }
        }

        /// <summary>
        /// Read from the Salesman column. It is a separate value from LSalesperson, which comes
        /// from L_Salesperson, and FetchObject does not compare or merge the two.
        /// </summary>
        public string Salesman
        { 
            get
            {
                return _salesman;
            }
        }

        /// <summary>
        /// The event date field also starts as SmartDate(false), so a null EventDate column reads
        /// back here as DateTime.MaxValue, the latest value a DateTime can hold.
        /// </summary>
        public DateTime EventDate
        { 
            get
            {
                return _eventDate.Date;
            }
        }

        /// <summary>
        /// Text of the event date; blank for an empty date, which is the form to bind when a blank
        /// should be shown instead of DateTime.MaxValue.
        /// </summary>
        public string EventDateString
        { 
            get
            {
                return _eventDate.Text;
            }
        }

        /// <summary>
        /// Read from the EventMemo column as text, empty when null.
        /// </summary>
        public string EventMemo
        { 
            get
            {
                return _eventMemo;
            }
        }

        /// <summary>
        /// Read from EventCustomerPO as a string, so values with leading zeros or letters are kept
        /// exactly as stored.
        /// </summary>
        public string EventCustomerPO
        { 
            get
            {
                return _eventCustomerPO;
            }
        }

        /// <summary>
        /// Read from EventType as text; no mapping to a code or enum is done here.
        /// </summary>
        public string EventType
        { 
            get
            {
                return _eventType;
            }
        }

        /// <summary>
        /// Read from the EventNote column; separate from EventMemo, and each comes from its own
        /// column.
        /// </summary>
        public string EventNote
        { 
            get
            {
                return _eventNote;
            }
        }

        /// <summary>
        /// Returned as one string exactly as the EventContacts column holds it; this class does not
        /// split it into separate contacts.
        /// </summary>
        public string EventContacts
        { 
            get
            {
                return _eventContacts;
            }
        }

        /// <summary>
        /// EventUDF1 through EventUDF15 follow the same one-field, one-column pattern as the
        /// opportunity values, each read with GetString from the column of the same name.
        /// </summary>
        public string EventUDF1
        { 
            get
            {
                return _eventUDF1;
            }
        }

        public string EventUDF2
        { 
            get
            {
                return _eventUDF2;
            }
        }

        public string EventUDF3
        { 
            get
            {
                return _eventUDF3;
            }
        }

        public string EventUDF4
        { 
            get
            {
                return _eventUDF4;
            }
        }

        public string EventUDF5
        { 
            get
            {
                return _eventUDF5;
            }
        }

        public string EventUDF6
        { 
            get
            {
                return _eventUDF6;
            }
        }

        public string EventUDF7
        { 
            get
            {
                return _eventUDF7;
            }
        }

        public string EventUDF8
        { 
            get
            {
                return _eventUDF8;
            }
        }

        public string EventUDF9
        { 
            get
            {
                return _eventUDF9;
            }
        }

        public string EventUDF10
        { 
            get
            {
                return _eventUDF10;
            }
        }

        public string EventUDF11
        { 
            get
            {
                return _eventUDF11;
            }
        }

        public string EventUDF12
        { 
            get
            {
                return _eventUDF12;
            }
        }

        public string EventUDF13
        { 
            get
            {
                return _eventUDF13;
            }
        }

        public string EventUDF14
        { 
            get
            {
                return _eventUDF14;
            }
        }

        public string EventUDF15
        { 
            get
            {
                return _eventUDF15;
            }
        }

        /// <summary>
        /// CustomerUDF1 through CustomerUDF100 each read one column of the same name with
        /// GetString; all hundred columns must exist in the reader for a line to load, even where a
        /// report leaves most of them empty.
        /// </summary>
        public string CustomerUDF1
        { 
            get
            {
                return _customerUDF1;
            }
        }

        /// <summary>
        /// Same pattern as CustomerUDF1: never null, empty string when the column is null.
        /// </summary>
        public string CustomerUDF2
        { 
            get
            {
                return _customerUDF2;
            }
        }

        public string CustomerUDF3
        { 
            get
            {
                return _customerUDF3;
            }
        }

        public string CustomerUDF4
        { 
            get
            {
                return _customerUDF4;
            }
        }

        public string CustomerUDF5
        { 
            get
            {
                return _customerUDF5;
            }
        }

        public string CustomerUDF6
        { 
            get
            {
                return _customerUDF6;
            }
        }

        public string CustomerUDF7
        { 
            get
            {
                return _customerUDF7;
            }
        }

        public string CustomerUDF8
        { 
            get
            {
                return _customerUDF8;
            }
        }

        public string CustomerUDF9
        { 
            get
            {
                return _customerUDF9;
            }
        }

        public string CustomerUDF10
        { 
            get
            {
                return _customerUDF10;
            }
        }

        public string CustomerUDF11
        { 
            get
            {
                return _customerUDF11;
            }
        }

        public string CustomerUDF12
        { 
            get
            {
                return _customerUDF12;
            }
        }

        public string CustomerUDF13
        { 
            get
            {
                return _customerUDF13;
            }
        }

        public string CustomerUDF14
        { 
            get
            {
                return _customerUDF14;
            }
        }

        public string CustomerUDF15
        { 
            get
            {
                return _customerUDF15;
            }
        }

        public string CustomerUDF16
        { 
            get
            {
                return _customerUDF16;
            }
        }

        public string CustomerUDF17
        { 
            get
            {
                return _customerUDF17;
            }
        }

        public string CustomerUDF18
        { 
            get
            {
                return _customerUDF18;
            }
        }

        public string CustomerUDF19
        { 
            get
            {
                return _customerUDF19;
            }
        }

        public string CustomerUDF20
        { 
            get
            {
                return _customerUDF20;
            }
        }

        public string CustomerUDF21
        { 
            get
            {
                return _customerUDF21;
            }
        }

        public string CustomerUDF22
        { 
            get
            {
                return _customerUDF22;
            }
        }

        public string CustomerUDF23
        { 
            get
            {
                return _customerUDF23;
            }
        }

        public string CustomerUDF24
        { 
            get
            {
                return _customerUDF24;
            }
        }

        public string CustomerUDF25
        { 
            get
            {
                return _customerUDF25;
            }
        }

        public string CustomerUDF26
        { 
            get
            {
                return _customerUDF26;
            }
        }

        public string CustomerUDF27
        { 
            get
            {
                return _customerUDF27;
            }
        }

        public string CustomerUDF28
        { 
            get
            {
                return _customerUDF28;
            }
        }

        public string CustomerUDF29
        { 
            get
            {
                return _customerUDF29;
            }
        }

        public string CustomerUDF30
        { 
            get
            {
                return _customerUDF30;
            }
        }

        public string CustomerUDF31
        { 
            get
            {
                return _customerUDF31;
            }
        }

        public string CustomerUDF32
        { 
            get
            {
                return _customerUDF32;
            }
        }

        public string CustomerUDF33
        { 
            get
            {
                return _customerUDF33;
            }
        }

        public string CustomerUDF34
        { 
            get
            {
                return _customerUDF34;
            }
        }

        public string CustomerUDF35
        { 
            get
            {
                return _customerUDF35;
            }
        }

        public string CustomerUDF36
        { 
            get
            {
                return _customerUDF36;
            }
        }

        public string CustomerUDF37
        { 
            get
            {
                return _customerUDF37;
            }
        }

        public string CustomerUDF38
        { 
            get
            {
                return _customerUDF38;
            }
        }

        public string CustomerUDF39
        { 
            get
            {
                return _customerUDF39;
            }
        }

        public string CustomerUDF40
        { 
            get
            {
                return _customerUDF40;
            }
        }

        public string CustomerUDF41
        { 
            get
            {
                return _customerUDF41;
            }
        }

        public string CustomerUDF42
        { 
            get
            {
                return _customerUDF42;
            }
        }

        public string CustomerUDF43
        { 
            get
            {
                return _customerUDF43;
            }
        }

        public string CustomerUDF44
        { 
            get
            {
                return _customerUDF44;
            }
        }

        public string CustomerUDF45
        { 
            get
            {
                return _customerUDF45;
            }
        }

        public string CustomerUDF46
        { 
            get
            {
                return _customerUDF46;
            }
        }

        public string CustomerUDF47
        { 
            get
            {
                return _customerUDF47;
            }
        }

        public string CustomerUDF48
        { 
            get
            {
                return _customerUDF48;
            }
        }

        public string CustomerUDF49
        { 
            get
            {
                return _customerUDF49;
            }
        }

        public string CustomerUDF50
        { 
            get
            {
                return _customerUDF50;
            }
        }

        public string CustomerUDF51
        { 
            get
            {
                return _customerUDF51;
            }
        }

        public string CustomerUDF52
        { 
            get
            {
                return _customerUDF52;
            }
        }

        public string CustomerUDF53
        { 
            get
            {
                return _customerUDF53;
            }
        }

        public string CustomerUDF54
        { 
            get
            {
                return _customerUDF54;
            }
        }

        public string CustomerUDF55
        { 
            get
            {
                return _customerUDF55;
            }
        }

        public string CustomerUDF56
        { 
            get
            {
                return _customerUDF56;
            }
        }

        public string CustomerUDF57
        { 
            get
            {
                return _customerUDF57;
            }
        }

        public string CustomerUDF58
        { 
            get
            {
                return _customerUDF58;
            }
        }

        public string CustomerUDF59
        { 
            get
            {
                return _customerUDF59;
            }
        }

        public string CustomerUDF60
        { 
            get
            {
                return _customerUDF60;
            }
        }

        public string CustomerUDF61
        { 
            get
            {
                return _customerUDF61;
            }
        }

        public string CustomerUDF62
        { 
            get
            {
                return _customerUDF62;
            }
        }

        public string CustomerUDF63
        { 
            get
            {
                return _customerUDF63;
            }
        }

        public string CustomerUDF64
        { 
            get
            {
                return _customerUDF64;
            }
        }

        public string CustomerUDF65
        { 
            get
            {
                return _customerUDF65;
            }
        }

        public string CustomerUDF66
        { 
            get
            {
                return _customerUDF66;
            }
        }

        public string CustomerUDF67
        { 
            get
            {
                return _customerUDF67;
            }
        }

        public string CustomerUDF68
        { 
            get
            {
                return _customerUDF68;
            }
        }

        public string CustomerUDF69
        { 
            get
            {
                return _customerUDF69;
            }
        }

        public string CustomerUDF70
        { 
            get
            {
                return _customerUDF70;
            }
        }

        public string CustomerUDF71
        { 
            get
            {
                return _customerUDF71;
            }
        }

        public string CustomerUDF72
        { 
            get
            {
                return _customerUDF72;
            }
        }

        public string CustomerUDF73
        { 
            get
            {
                return _customerUDF73;
            }
        }

        public string CustomerUDF74
        { 
            get
            {
                return _customerUDF74;
            }
        }

        public string CustomerUDF75
        { 
            get
            {
                return _customerUDF75;
            }
        }

        public string CustomerUDF76
        { 
            get
            {
                return _customerUDF76;
            }
        }

        public string CustomerUDF77
        { 
            get
            {
                return _customerUDF77;
            }
        }

        public string CustomerUDF78
        { 
            get
            {
                return _customerUDF78;
            }
        }

        public string CustomerUDF79
        { 
            get
            {
                return _customerUDF79;
            }
        }

        public string CustomerUDF80
        { 
            get
            {
                return _customerUDF80;
            }
        }

        public string CustomerUDF81
        { 
            get
            {
                return _customerUDF81;
            }
        }

        public string CustomerUDF82
        { 
            get
            {
                return _customerUDF82;
            }
        }

        public string CustomerUDF83
        { 
            get
            {
                return _customerUDF83;
            }
        }

        public string CustomerUDF84
        { 
            get
            {
                return _customerUDF84;
            }
        }

        public string CustomerUDF85
        { 
            get
            {
                return _customerUDF85;
            }
        }

        public string CustomerUDF86
        { 
            get
            {
                return _customerUDF86;
            }
        }

        public string CustomerUDF87
        { 
            get
            {
                return _customerUDF87;
            }
        }

        public string CustomerUDF88
        { 
            get
            {
                return _customerUDF88;
            }
        }

        public string CustomerUDF89
        { 
            get
            {
                return _customerUDF89;
            }
        }

        public string CustomerUDF90
        { 
            get
            {
                return _customerUDF90;
            }
        }

        public string CustomerUDF91
        { 
            get
            {
                return _customerUDF91;
            }
        }

        public string CustomerUDF92
        { 
            get
            {
                return _customerUDF92;
            }
        }

        public string CustomerUDF93
        { 
            get
            {
                return _customerUDF93;
            }
        }

        public string CustomerUDF94
        { 
            get
            {
                return _customerUDF94;
            }
        }

        public string CustomerUDF95
        { 
            get
            {
                return _customerUDF95;
            }
        }

        public string CustomerUDF96
        { 
            get
            {
                return _customerUDF96;
            }
        }

        public string CustomerUDF97
        { 
            get
            {
                return _customerUDF97;
            }
        }

        public string CustomerUDF98
        { 
            get
            {
                return _customerUDF98;
            }
        }

        public string CustomerUDF99
        { 
            get
            {
                return _customerUDF99;
            }
        }

        public string CustomerUDF100
        { 
            get
            {
                return _customerUDF100;
            }
        }

        /// <summary>
        /// Read with GetBoolean from the E_PO_Required column; a null column reads as false, so
        /// "not set" and "not required" look the same here.
        /// </summary>
        public bool EPoRequired
        { 
            get
            {
                return _ePoRequired;
            }
        }

        /// <summary>
        /// Read from the E_Credit_Rating column as text; the property name drops the underscores
        /// that the column name has.
        /// </summary>
        public string ECreditRating
        { 
            get
            {
                return _eCreditRating;
            }
        }

        /// <summary>
        /// Read from C_Reseller_Number as a string, so the value is kept exactly as stored.
        /// </summary>
        public string CResellerNumber
        { 
            get
            {
                return _cResellerNumber;
            }
        }

        /// <summary>
        /// Unlike the opportunity and event dates, this field starts as SmartDate(true), so an
        /// empty C_TaxExemptExpiration reads back as DateTime.MinValue. A test such as "expiration
        /// earlier than today" is therefore true for a line with no expiration date.
        /// </summary>
        public DateTime CTaxExemptExpiration
        { 
            get
            {
                return _cTaxExemptExpiration.Date;
            }
        }

        /// <summary>
        /// Text of the tax-exempt expiration SmartDate; an empty date gives an empty string,
        /// whatever the EmptyIsMin flag.
        /// </summary>
        public string CTaxExemptExpirationString
        { 
            get
            {
                return _cTaxExemptExpiration.Text;
            }
        }

        /// <summary>
        /// Read from the E_Home_Location column as text.
        /// </summary>
        public string EHomeLocation
        { 
            get
            {
                return _eHomeLocation;
            }
        }

        /// <summary>
        /// Read with GetDecimal from C_Credit_Limit; a null limit reads as 0, which callers cannot
        /// tell apart from a limit of zero.
        /// </summary>
        public decimal CCreditLimit
        { 
            get
            {
                return _cCreditLimit;
            }
        }

        /// <summary>
        /// Read from C_Customer_Type; the matching numeric value is CCustomerTypeId from a separate
        /// column, and nothing here checks that the two agree.
        /// </summary>
        public string CCustomerType
        { 
            get
            {
                return _cCustomerType;
            }
        }

        /// <summary>
        /// Read with GetInt32 from C_Customer_Type_ID; 0 when the column is null.
        /// </summary>
        public int CCustomerTypeId
        { 
            get
            {
                return _cCustomerTypeId;
            }
        }

        /// <summary>
        /// A string, not a number, even though the name ends in Id: it is read with GetString from
        /// C_Reference_ID.
        /// </summary>
        public string CReferenceId
        { 
            get
            {
                return _cReferenceId;
            }
        }

        /// <summary>
        /// Read with GetDecimal from C_Balance and returned unchanged; a null balance reads as 0.
        /// </summary>
        public decimal CBalance
        { 
            get
            {
                return _cBalance;
            }
        }

        /// <summary>
        /// Built with SmartDate(true) like the tax-exempt expiration, so an empty C_Customer_Since
        /// reads back as DateTime.MinValue. Sorting by this property puts lines with no date first.
        /// </summary>
        public DateTime CCustomerSince
        { 
            get
            {
                return _cCustomerSince.Date;
            }
        }

        /// <summary>
        /// Text of the customer-since date, blank when the date is empty.
        /// </summary>
        public string CCustomerSinceString
        { 
            get
            {
                return _cCustomerSince.Text;
            }
        }

        /// <summary>
        /// Read with GetDecimal from C_Finance_Charge_Override; a null column and an override of 0
        /// both come back as 0.
        /// </summary>
        public decimal CFinanceChargeOverride
        { 
            get
            {
                return _cFinanceChargeOverride;
            }
        }

        /// <summary>
        /// Read from C_Tax_Status as text; CTaxStatusId comes from its own column and is not
        /// derived from this value.
        /// </summary>
        public string CTaxStatus
        { 
            get
            {
                return _cTaxStatus;
            }
        }

        /// <summary>
        /// Read with GetInt32 from C_Tax_Status_ID; 0 when null.
        /// </summary>
        public int CTaxStatusId
        { 
            get
            {
                return _cTaxStatusId;
            }
        }

        /// <summary>
        /// Read from L_Salesperson; LSalespersonId is read from a separate column in the same
        /// fetch.
        /// </summary>
        public string LSalesperson
        { 
            get
            {
                return _lSalesperson;
            }
        }

        /// <summary>
        /// Read with GetInt32 from L_Salesperson_ID; 0 when null.
        /// </summary>
        public int LSalespersonId
        { 
            get
            {
                return _lSalespersonId;
            }
        }

        /// <summary>
        /// Read from L_Price_Level as text, not as a number.
        /// </summary>
        public string LPriceLevel
        { 
            get
            {
                return _lPriceLevel;
            }
        }

        /// <summary>
        /// Read from L_Payment_Terms_Type as text.
        /// </summary>
        public string LPaymentTermsType
        { 
            get
            {
                return _lPaymentTermsType;
            }
        }

        /// <summary>
        /// The three discount properties are decimals read with GetDecimal and returned as stored,
        /// with no scaling; a null column reads as 0.
        /// </summary>
        public decimal LDiscountPartsCounter
        { 
            get
            {
                return _lDiscountPartsCounter;
            }
        }

        public decimal LDiscountPartsRepairOrder
        { 
            get
            {
                return _lDiscountPartsRepairOrder;
            }
        }

        public decimal LDiscountLaborRepairOrder
        { 
            get
            {
                return _lDiscountLaborRepairOrder;
            }
        }

        /// <summary>
        /// Each address kind has five properties read from columns named after the kind and the
        /// part, for example BillToAddress_Address1 or BillToAddress_PostalCode. The property
        /// casing, such as Billtoaddress, follows the field names and not the column names.
        /// </summary>
        public string BilltoaddressAddress1
        { 
            get
            {
                return _billtoaddressAddress1;
            }
        }

        public string BilltoaddressAddress2
        { 
            get
            {
                return _billtoaddressAddress2;
            }
        }

        public string BilltoaddressCity
        { 
            get
            {
                return _billtoaddressCity;
            }
        }

        public string BilltoaddressState
        { 
            get
            {
                return _billtoaddressState;
            }
        }

        /// <summary>
        /// The postal code is kept as a string, so leading zeros and letters stay as stored.
        /// </summary>
        public string BilltoaddressPostalcode
        { 
            get
            {
                return _billtoaddressPostalcode;
            }
        }

        /// <summary>
        /// Business address, five parts read from the BusinessAddress_ columns.
        /// </summary>
        public string BusinessaddressAddress1
        { 
            get
            {
                return _businessaddressAddress1;
            }
        }

        public string BusinessaddressAddress2
        { 
            get
            {
                return _businessaddressAddress2;
            }
        }

        public string BusinessaddressCity
        { 
            get
            {
                return _businessaddressCity;
            }
        }

        public string BusinessaddressState
        { 
            get
            {
                return _businessaddressState;
            }
        }

        public string BusinessaddressPostalcode
        { 
            get
            {
                return _businessaddressPostalcode;
            }
        }

        /// <summary>
        /// Home address, five parts read from the HomeAddress_ columns.
        /// </summary>
        public string HomeaddressAddress1
        { 
            get
            {
                return _homeaddressAddress1;
            }
        }

        public string HomeaddressAddress2
        { 
            get
            {
                return _homeaddressAddress2;
            }
        }

        public string HomeaddressCity
        { 
            get
            {
                return _homeaddressCity;
            }
        }

        public string HomeaddressState
        { 
            get
            {
                return _homeaddressState;
            }
        }

        public string HomeaddressPostalcode
        { 
            get
            {
                return _homeaddressPostalcode;
            }
        }

        /// <summary>
        /// Legal address, five parts read from the LegalAddress_ columns.
        /// </summary>
        public string LegaladdressAddress1
        { 
            get
            {
                return _legaladdressAddress1;
            }
        }

        public string LegaladdressAddress2
        { 
            get
            {
                return _legaladdressAddress2;
            }
        }

        public string LegaladdressCity
        { 
            get
            {
                return _legaladdressCity;
            }
        }

        public string LegaladdressState
        { 
            get
            {
                return _legaladdressState;
            }
        }

        public string LegaladdressPostalcode
        { 
            get
            {
                return _legaladdressPostalcode;
            }
        }

        /// <summary>
        /// Other address, five parts read from the OtherAddress_ columns.
        /// </summary>
        public string OtheraddressAddress1
        { 
            get
            {
                return _otheraddressAddress1;
            }
        }

        public string OtheraddressAddress2
        { 
            get
            {
                return _otheraddressAddress2;
            }
        }

        public string OtheraddressCity
        { 
            get
            {
                return _otheraddressCity;
            }
        }

        public string OtheraddressState
        { 
            get
            {
                return _otheraddressState;
            }
        }

        public string OtheraddressPostalcode
        { 
            get
            {
                return _otheraddressPostalcode;
            }
        }

        /// <summary>
        /// Postal address, five parts read from the PostalAddress_ columns.
        /// </summary>
        public string PostaladdressAddress1
        { 
            get
            {
                return _postaladdressAddress1;
            }
        }

        public string PostaladdressAddress2
        { 
            get
            {
                return _postaladdressAddress2;
            }
        }

        public string PostaladdressCity
        { 
            get
            {
                return _postaladdressCity;
            }
        }

        public string PostaladdressState
        { 
            get
            {
                return _postaladdressState;
            }
        }

        public string PostaladdressPostalcode
        { 
            get
            {
                return _postaladdressPostalcode;
            }
        }

        /// <summary>
        /// Warehouse address, five parts read from the WarehouseAddress_ columns.
        /// </summary>
        public string WarehouseaddressAddress1
        { 
            get
            {
                return _warehouseaddressAddress1;
            }
        }

        public string WarehouseaddressAddress2
        { 
            get
            {
                return _warehouseaddressAddress2;
            }
        }

        public string WarehouseaddressCity
        { 
            get
            {
                return _warehouseaddressCity;
            }
        }

        public string WarehouseaddressState
        { 
            get
            {
                return _warehouseaddressState;
            }
        }

        public string WarehouseaddressPostalcode
        { 
            get
            {
                return _warehouseaddressPostalcode;
            }
        }

        /// <summary>
        /// Primary contact values come from five PrimaryContact_ columns; this class does not
        /// compare them with the business, home or other phone, fax and email values.
        /// </summary>
        public string PrimarycontactTitle
        { 
            get
            {
                return _primarycontactTitle;
            }
        }

        public string PrimarycontactName
        { 
            get
            {
                return _primarycontactName;
            }
        }

        /// <summary>
        /// Phone and fax numbers are plain strings with no formatting or validation applied.
        /// </summary>
        public string PrimarycontactPhonenumber
        { 
            get
            {
                return _primarycontactPhonenumber;
            }
        }

        public string PrimarycontactFaxnumber
        { 
            get
            {
                return _primarycontactFaxnumber;
            }
        }

        public string PrimarycontactEmail
        { 
            get
            {
                return _primarycontactEmail;
            }
        }

        /// <summary>
        /// Read from the BusinessEmail column; separate from PrimarycontactEmail.
        /// </summary>
        public string BusinessEmail
        { 
            get
            {
                return _businessEmail;
            }
        }

        public string HomeEmail
        { 
            get
            {
                return _homeEmail;
            }
        }

        public string OtherEmail
        { 
            get
            {
                return _otherEmail;
            }
        }

        /// <summary>
        /// Fax numbers for business, home and other each come from their own column.
        /// </summary>
        public string BusinessFaxNumber
        { 
            get
            {
                return _businessFaxNumber;
            }
        }

        public string HomeFaxNumber
        { 
            get
            {
                return _homeFaxNumber;
            }
        }

        public string OtherFaxNumber
        { 
            get
            {
                return _otherFaxNumber;
            }
        }

        /// <summary>
        /// Phone numbers for business, home, other, mobile and assistant each come from their own
        /// column as strings.
        /// </summary>
        public string BusinessPhoneNumber
        { 
            get
            {
                return _businessPhoneNumber;
            }
        }

        public string HomePhoneNumber
        { 
            get
            {
                return _homePhoneNumber;
            }
        }

        public string OtherPhoneNumber
        { 
            get
            {
                return _otherPhoneNumber;
            }
        }

        public string MobilePhoneNumber
        { 
            get
            {
                return _mobilePhoneNumber;
            }
        }

        public string AssistantPhoneNumber
        { 
            get
            {
                return _assistantPhoneNumber;
            }
        }

        /// <summary>
        /// Read from the WebPage column and returned as text.
        /// </summary>
        public string WebPage
        { 
            get
            {
                return _webPage;
            }
        }

        /// <summary>
        /// Ship-to values add an Attention line to the usual five address parts, all read from
        /// ShipToAddress_ columns.
        /// </summary>
        public string ShiptoaddressAttention
        { 
            get
            {
                return _shiptoaddressAttention;
            }
        }

        public string ShiptoaddressAddress1
        { 
            get
            {
                return _shiptoaddressAddress1;
            }
        }

        public string ShiptoaddressAddress2
        { 
            get
            {
                return _shiptoaddressAddress2;
            }
        }

        public string ShiptoaddressCity
        { 
            get
            {
                return _shiptoaddressCity;
            }
        }

        public string ShiptoaddressState
        { 
            get
            {
                return _shiptoaddressState;
            }
        }

        public string ShiptoaddressPostalcode
        { 
            get
            {
                return _shiptoaddressPostalcode;
            }
        }

        /// <summary>
        /// Only the DateTime form is exposed for this date. The field starts as SmartDate(false),
        /// so a line with no LastPOSTransaction value returns DateTime.MaxValue.
        /// </summary>
        public DateTime LastPOSTransaction
        { 
            get
            {
                return _lastPOSTransaction.Date;
            }
        }

        /// <summary>
        /// Returns the object id value.
        /// </summary>
        protected override object GetIdValue()
        {
            // ReadOnlyBase asks for this value when it needs the object's id, so two lines are
            // told apart by the ID column. The value is the same field that the Id property
            // returns.
            return _id;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Internal, so only code in this assembly can create lines. It expects the reader to be on
        /// the row to load: it neither calls Read nor closes the reader, so the caller keeps
        /// ownership and advances it between lines.
        /// </summary>
        internal static CRMReportLine GetCRMReportLine(SafeDataReader dr)
        {
            // Any failure while reading columns propagates out of the constructor, so no partly
            // filled line is returned.
            return new CRMReportLine(dr);
        }

        #endregion

        #region Data Access

        #region Attributes

        /// <summary>
        /// FetchObject assigns every field, so the initial values of the strings and numbers are
        /// never seen by callers; they only fix the state before the fetch finishes.
        /// </summary>
        private int _id = default(int);
        private int _opportunityID = default(int);
        private string _opportunityLocation = String.Empty;
        private string _opportunityName = String.Empty;
        /// <summary>
        /// For SmartDate fields the initializer matters: FetchObject reads EmptyIsMin from this
        /// instance and passes it to GetSmartDate. With false, an empty date reads back as
        /// DateTime.MaxValue.
        /// </summary>
        private SmartDate _opportunityCreatedDate = new SmartDate(false);
        private string _opportunityOwner = String.Empty;
        private string _opportunityLeadSource = String.Empty;
        private string _opportunityCategory = String.Empty;
        private string _opportunityTypeDescription = String.Empty;
        private decimal _opportunityEstimatedAmount = default(decimal);
        private SmartDate _opportunityEstimatedCloseDate = new SmartDate(false);
        private string _opportunityStage = String.Empty;
        private decimal _opportunityProbability = default(decimal);
        private string _opportunityNote = String.Empty;
        private string _opportunityUDF1 = String.Empty;
        private string _opportunityUDF2 = String.Empty;
        private string _opportunityUDF3 = String.Empty;
        private string _opportunityUDF4 = String.Empty;
        private string _opportunityUDF5 = String.Empty;
        private string _opportunityUDF6 = String.Empty;
        private string _opportunityUDF7 = String.Empty;
        private string _opportunityUDF8 = String.Empty;
        private string _opportunityUDF9 = String.Empty;
        private string _opportunityUDF10 = String.Empty;
        private string _opportunityUDF11 = String.Empty;
        private string _opportunityUDF12 = String.Empty;
        private string _opportunityUDF13 = String.Empty;
        private string _opportunityUDF14 = String.Empty;
        private string _opportunityUDF15 = String.Empty;
        private int _eventID = default(int);
        private int _eventDocumentID = default(int);
        private string _customerName = String.Empty;
        private string _salesman = String.Empty;
        private SmartDate _eventDate = new SmartDate(false);
        private string _eventMemo = String.Empty;
        private string _eventCustomerPO = String.Empty;
        private string _eventType = String.Empty;
        private string _eventNote = String.Empty;
        private string _eventContacts = String.Empty;
        private string _eventUDF1 = String.Empty;
        private string _eventUDF2 = String.Empty;
        private string _eventUDF3 = String.Empty;
        private string _eventUDF4 = String.Empty;
        private string _eventUDF5 = String.Empty;
        private string _eventUDF6 = String.Empty;
        private string _eventUDF7 = String.Empty;
        private string _eventUDF8 = String.Empty;
        private string _eventUDF9 = String.Empty;
        private string _eventUDF10 = String.Empty;
        private string _eventUDF11 = String.Empty;
        private string _eventUDF12 = String.Empty;
        private string _eventUDF13 = String.Empty;
        private string _eventUDF14 = String.Empty;
        private string _eventUDF15 = String.Empty;
        private string _customerUDF1 = String.Empty;
        private string _customerUDF2 = String.Empty;
        private string _customerUDF3 = String.Empty;
        private string _customerUDF4 = String.Empty;
        private string _customerUDF5 = String.Empty;
        private string _customerUDF6 = String.Empty;
        private string _customerUDF7 = String.Empty;
        private string _customerUDF8 = String.Empty;
        private string _customerUDF9 = String.Empty;
        private string _customerUDF10 = String.Empty;
        private string _customerUDF11 = String.Empty;
        private string _customerUDF12 = String.Empty;
        private string _customerUDF13 = String.Empty;
        private string _customerUDF14 = String.Empty;
        private string _customerUDF15 = String.Empty;
        private string _customerUDF16 = String.Empty;
        private string _customerUDF17 = String.Empty;
        private string _customerUDF18 = String.Empty;
        private string _customerUDF19 = String.Empty;
        private string _customerUDF20 = String.Empty;
        private string _customerUDF21 = String.Empty;
        private string _customerUDF22 = String.Empty;
        private string _customerUDF23 = String.Empty;
        private string _customerUDF24 = String.Empty;
        private string _customerUDF25 = String.Empty;
        private string _customerUDF26 = String.Empty;
        private string _customerUDF27 = String.Empty;
        private string _customerUDF28 = String.Empty;
        private string _customerUDF29 = String.Empty;
        private string _customerUDF30 = String.Empty;
        private string _customerUDF31 = String.Empty;
        private string _customerUDF32 = String.Empty;
        private string _customerUDF33 = String.Empty;
        private string _customerUDF34 = String.Empty;
        private string _customerUDF35 = String.Empty;
        private string _customerUDF36 = String.Empty;
        private string _customerUDF37 = String.Empty;
        private string _customerUDF38 = String.Empty;
        private string _customerUDF39 = String.Empty;
        private string _customerUDF40 = String.Empty;
        private string _customerUDF41 = String.Empty;
        private string _customerUDF42 = String.Empty;
        private string _customerUDF43 = String.Empty;
        private string _customerUDF44 = String.Empty;
        private string _customerUDF45 = String.Empty;
        private string _customerUDF46 = String.Empty;
        private string _customerUDF47 = String.Empty;
        private string _customerUDF48 = String.Empty;
        private string _customerUDF49 = String.Empty;
        private string _customerUDF50 = String.Empty;
        private string _customerUDF51 = String.Empty;
        private string _customerUDF52 = String.Empty;
        private string _customerUDF53 = String.Empty;
        private string _customerUDF54 = String.Empty;
        private string _customerUDF55 = String.Empty;
        private string _customerUDF56 = String.Empty;
        private string _customerUDF57 = String.Empty;
        private string _customerUDF58 = String.Empty;
        private string _customerUDF59 = String.Empty;
        private string _customerUDF60 = String.Empty;
        private string _customerUDF61 = String.Empty;
        private string _customerUDF62 = String.Empty;
        private string _customerUDF63 = String.Empty;
        private string _customerUDF64 = String.Empty;
        private string _customerUDF65 = String.Empty;
        private string _customerUDF66 = String.Empty;
        private string _customerUDF67 = String.Empty;
        private string _customerUDF68 = String.Empty;
        private string _customerUDF69 = String.Empty;
        private string _customerUDF70 = String.Empty;
        private string _customerUDF71 = String.Empty;
        private string _customerUDF72 = String.Empty;
        private string _customerUDF73 = String.Empty;
        private string _customerUDF74 = String.Empty;
        private string _customerUDF75 = String.Empty;
        private string _customerUDF76 = String.Empty;
        private string _customerUDF77 = String.Empty;
        private string _customerUDF78 = String.Empty;
        private string _customerUDF79 = String.Empty;
        private string _customerUDF80 = String.Empty;
        private string _customerUDF81 = String.Empty;
        private string _customerUDF82 = String.Empty;
        private string _customerUDF83 = String.Empty;
        private string _customerUDF84 = String.Empty;
        private string _customerUDF85 = String.Empty;
        private string _customerUDF86 = String.Empty;
        private string _customerUDF87 = String.Empty;
        private string _customerUDF88 = String.Empty;
        private string _customerUDF89 = String.Empty;
        private string _customerUDF90 = String.Empty;
        private string _customerUDF91 = String.Empty;
        private string _customerUDF92 = String.Empty;
        private string _customerUDF93 = String.Empty;
        private string _customerUDF94 = String.Empty;
        private string _customerUDF95 = String.Empty;
        private string _customerUDF96 = String.Empty;
        private string _customerUDF97 = String.Empty;
        private string _customerUDF98 = String.Empty;
        private string _customerUDF99 = String.Empty;
        private string _customerUDF100 = String.Empty;
        private bool _ePoRequired = default(bool);
        private string _eCreditRating = String.Empty;
        private string _cResellerNumber = String.Empty;
        /// <summary>
        /// Initialized with true, so an empty tax-exempt expiration reads back as
        /// DateTime.MinValue. Changing this flag reverses how empty dates sort and compare.
        /// </summary>
        private SmartDate _cTaxExemptExpiration = new SmartDate(true);
        private string _eHomeLocation = String.Empty;
        private decimal _cCreditLimit = default(decimal);
        private string _cCustomerType = String.Empty;
        private int _cCustomerTypeId = default(int);
        private string _cReferenceId = String.Empty;
        private decimal _cBalance = default(decimal);
        /// <summary>
        /// Also true, so an empty customer-since date reads back as DateTime.MinValue.
        /// </summary>
        private SmartDate _cCustomerSince = new SmartDate(true);
        private decimal _cFinanceChargeOverride = default(decimal);
        private string _cTaxStatus = String.Empty;
        private int _cTaxStatusId = default(int);
        private string _lSalesperson = String.Empty;
        private int _lSalespersonId = default(int);
        private string _lPriceLevel = String.Empty;
        private string _lPaymentTermsType = String.Empty;
        private decimal _lDiscountPartsCounter = default(decimal);
        private decimal _lDiscountPartsRepairOrder = default(decimal);
        private decimal _lDiscountLaborRepairOrder = default(decimal);
        private string _billtoaddressAddress1 = String.Empty;
        private string _billtoaddressAddress2 = String.Empty;
        private string _billtoaddressCity = String.Empty;
        private string _billtoaddressState = String.Empty;
        private string _billtoaddressPostalcode = String.Empty;
        private string _businessaddressAddress1 = String.Empty;
        private string _businessaddressAddress2 = String.Empty;
        private string _businessaddressCity = String.Empty;
        private string _businessaddressState = String.Empty;
        private string _businessaddressPostalcode = String.Empty;
        private string _homeaddressAddress1 = String.Empty;
        private string _homeaddressAddress2 = String.Empty;
        private string _homeaddressCity = String.Empty;
        private string _homeaddressState = String.Empty;
        private string _homeaddressPostalcode = String.Empty;
        private string _legaladdressAddress1 = String.Empty;
        private string _legaladdressAddress2 = String.Empty;
        private string _legaladdressCity = String.Empty;
        private string _legaladdressState = String.Empty;
        private string _legaladdressPostalcode = String.Empty;
        private string _otheraddressAddress1 = String.Empty;
        private string _otheraddressAddress2 = String.Empty;
        private string _otheraddressCity = String.Empty;
        private string _otheraddressState = String.Empty;
        private string _otheraddressPostalcode = String.Empty;
        private string _postaladdressAddress1 = String.Empty;
        private string _postaladdressAddress2 = String.Empty;
        private string _postaladdressCity = String.Empty;
        private string _postaladdressState = String.Empty;
        private string _postaladdressPostalcode = String.Empty;
        private string _warehouseaddressAddress1 = String.Empty;
        private string _warehouseaddressAddress2 = String.Empty;
        private string _warehouseaddressCity = String.Empty;
        private string _warehouseaddressState = String.Empty;
        private string _warehouseaddressPostalcode = String.Empty;
        private string _primarycontactTitle = String.Empty;
        private string _primarycontactName = String.Empty;
        private string _primarycontactPhonenumber = String.Empty;
        private string _primarycontactFaxnumber = String.Empty;
        private string _primarycontactEmail = String.Empty;
        private string _businessEmail = String.Empty;
        private string _homeEmail = String.Empty;
        private string _otherEmail = String.Empty;
        private string _businessFaxNumber = String.Empty;
        private string _homeFaxNumber = String.Empty;
        private string _otherFaxNumber = String.Empty;
        private string _businessPhoneNumber = String.Empty;
        private string _homePhoneNumber = String.Empty;
        private string _otherPhoneNumber = String.Empty;
        private string _mobilePhoneNumber = String.Empty;
        private string _assistantPhoneNumber = String.Empty;
        private string _webPage = String.Empty;
        private string _shiptoaddressAttention = String.Empty;
        private string _shiptoaddressAddress1 = String.Empty;
        private string _shiptoaddressAddress2 = String.Empty;
        private string _shiptoaddressCity = String.Empty;
        private string _shiptoaddressState = String.Empty;
        private string _shiptoaddressPostalcode = String.Empty;
        private string _shiptoaddressPhoneNumber = String.Empty;
        /// <summary>
        /// False, so an empty last transaction date reads back as DateTime.MaxValue.
        /// </summary>
        private SmartDate _lastPOSTransaction = new SmartDate(false);

        #endregion

        #region Constructor

        /// <summary>
        /// Private, so the factory is the only way to get an instance, and every instance is filled
        /// from a reader row before anyone can use it.
        /// </summary>
        private CRMReportLine(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Loads a <see cref="CRMReportLine"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {

            // Value properties
            FetchObject(dr);

            // Runs after FetchObject has read all value columns. Its body reads nothing, so the
            // reader is left on the same row when the constructor returns.
            FetchChildren(dr);

        }

        /// <summary>
        /// Loads the values of a <see cref="CRMReportLine"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchObject(SafeDataReader dr)
        {

            // Value properties
            _id = dr.GetInt32("ID");
            // Each column is found by name, so column order in the query does not matter. A name
            // missing from the result set makes the lookup throw, which stops the whole line from
            // loading.
            _opportunityID = dr.GetInt32("OpportunityID");
            _opportunityLocation = dr.GetString("OpportunityLocation");
            _opportunityName = dr.GetString("OpportunityName");
            // The right side is evaluated before the assignment, so GetSmartDate receives the
            // EmptyIsMin flag from the field initializer, and the new SmartDate keeps that flag.
            _opportunityCreatedDate = dr.GetSmartDate("OpportunityCreatedDate", _opportunityCreatedDate.EmptyIsMin);
            _opportunityOwner = dr.GetString("OpportunityOwner");
            _opportunityLeadSource = dr.GetString("OpportunityLeadSource");
            _opportunityCategory = dr.GetString("OpportunityCategory");
            _opportunityTypeDescription = dr.GetString("OpportunityTypeDescription");
            // GetDecimal gives 0 for a null column, and GetInt32 gives 0 the same way in the
            // integer reads.
            _opportunityEstimatedAmount = dr.GetDecimal("OpportunityEstimatedAmount");
            _opportunityEstimatedCloseDate = dr.GetSmartDate("OpportunityEstimatedCloseDate", _opportunityEstimatedCloseDate.EmptyIsMin);
            _opportunityStage = dr.GetString("OpportunityStage");
            _opportunityProbability = dr.GetDecimal("OpportunityProbability");
            _opportunityNote = dr.GetString("OpportunityNote");
            // One GetString per opportunity column; each returns String.Empty for a null, which is
            // why none of the string properties can return null.
            _opportunityUDF1 = dr.GetString("OpportunityUDF1");
            _opportunityUDF2 = dr.GetString("OpportunityUDF2");
            _opportunityUDF3 = dr.GetString("OpportunityUDF3");
            _opportunityUDF4 = dr.GetString("OpportunityUDF4");
            _opportunityUDF5 = dr.GetString("OpportunityUDF5");
            _opportunityUDF6 = dr.GetString("OpportunityUDF6");
            _opportunityUDF7 = dr.GetString("OpportunityUDF7");
            _opportunityUDF8 = dr.GetString("OpportunityUDF8");
            _opportunityUDF9 = dr.GetString("OpportunityUDF9");
            _opportunityUDF10 = dr.GetString("OpportunityUDF10");
            _opportunityUDF11 = dr.GetString("OpportunityUDF11");
            _opportunityUDF12 = dr.GetString("OpportunityUDF12");
            _opportunityUDF13 = dr.GetString("OpportunityUDF13");
            _opportunityUDF14 = dr.GetString("OpportunityUDF14");
            _opportunityUDF15 = dr.GetString("OpportunityUDF15");
            // Event values follow, read the same way as the opportunity values above.
            _eventID = dr.GetInt32("EventID");
            _eventDocumentID = dr.GetInt32("EventDocumentID");
            _customerName = dr.GetString("CustomerName");
            _salesman = dr.GetString("Salesman");
            _eventDate = dr.GetSmartDate("EventDate", _eventDate.EmptyIsMin);
            _eventMemo = dr.GetString("EventMemo");
            _eventCustomerPO = dr.GetString("EventCustomerPO");
            _eventType = dr.GetString("EventType");
            _eventNote = dr.GetString("EventNote");
            _eventContacts = dr.GetString("EventContacts");
            _eventUDF1 = dr.GetString("EventUDF1");
            _eventUDF2 = dr.GetString("EventUDF2");
            _eventUDF3 = dr.GetString("EventUDF3");
            _eventUDF4 = dr.GetString("EventUDF4");
            _eventUDF5 = dr.GetString("EventUDF5");
            _eventUDF6 = dr.GetString("EventUDF6");
            _eventUDF7 = dr.GetString("EventUDF7");
            _eventUDF8 = dr.GetString("EventUDF8");
            _eventUDF9 = dr.GetString("EventUDF9");
            _eventUDF10 = dr.GetString("EventUDF10");
            _eventUDF11 = dr.GetString("EventUDF11");
            _eventUDF12 = dr.GetString("EventUDF12");
            _eventUDF13 = dr.GetString("EventUDF13");
            _eventUDF14 = dr.GetString("EventUDF14");
            _eventUDF15 = dr.GetString("EventUDF15");
            // The hundred customer columns are read in numeric order; each one must exist in the
            // result set.
            _customerUDF1 = dr.GetString("CustomerUDF1");
            _customerUDF2 = dr.GetString("CustomerUDF2");
            _customerUDF3 = dr.GetString("CustomerUDF3");
            _customerUDF4 = dr.GetString("CustomerUDF4");
            _customerUDF5 = dr.GetString("CustomerUDF5");
            _customerUDF6 = dr.GetString("CustomerUDF6");
            _customerUDF7 = dr.GetString("CustomerUDF7");
            _customerUDF8 = dr.GetString("CustomerUDF8");
            _customerUDF9 = dr.GetString("CustomerUDF9");
            _customerUDF10 = dr.GetString("CustomerUDF10");
            _customerUDF11 = dr.GetString("CustomerUDF11");
            _customerUDF12 = dr.GetString("CustomerUDF12");
            _customerUDF13 = dr.GetString("CustomerUDF13");
            _customerUDF14 = dr.GetString("CustomerUDF14");
            _customerUDF15 = dr.GetString("CustomerUDF15");
            _customerUDF16 = dr.GetString("CustomerUDF16");
            _customerUDF17 = dr.GetString("CustomerUDF17");
            _customerUDF18 = dr.GetString("CustomerUDF18");
            _customerUDF19 = dr.GetString("CustomerUDF19");
            _customerUDF20 = dr.GetString("CustomerUDF20");
            _customerUDF21 = dr.GetString("CustomerUDF21");
            _customerUDF22 = dr.GetString("CustomerUDF22");
            _customerUDF23 = dr.GetString("CustomerUDF23");
            _customerUDF24 = dr.GetString("CustomerUDF24");
            _customerUDF25 = dr.GetString("CustomerUDF25");
            _customerUDF26 = dr.GetString("CustomerUDF26");
            _customerUDF27 = dr.GetString("CustomerUDF27");
            _customerUDF28 = dr.GetString("CustomerUDF28");
            _customerUDF29 = dr.GetString("CustomerUDF29");
            _customerUDF30 = dr.GetString("CustomerUDF30");
            _customerUDF31 = dr.GetString("CustomerUDF31");
            _customerUDF32 = dr.GetString("CustomerUDF32");
            _customerUDF33 = dr.GetString("CustomerUDF33");
            _customerUDF34 = dr.GetString("CustomerUDF34");
            _customerUDF35 = dr.GetString("CustomerUDF35");
            _customerUDF36 = dr.GetString("CustomerUDF36");
            _customerUDF37 = dr.GetString("CustomerUDF37");
            _customerUDF38 = dr.GetString("CustomerUDF38");
            _customerUDF39 = dr.GetString("CustomerUDF39");
            _customerUDF40 = dr.GetString("CustomerUDF40");
            _customerUDF41 = dr.GetString("CustomerUDF41");
            _customerUDF42 = dr.GetString("CustomerUDF42");
            _customerUDF43 = dr.GetString("CustomerUDF43");
            _customerUDF44 = dr.GetString("CustomerUDF44");
            _customerUDF45 = dr.GetString("CustomerUDF45");
            _customerUDF46 = dr.GetString("CustomerUDF46");
            _customerUDF47 = dr.GetString("CustomerUDF47");
            _customerUDF48 = dr.GetString("CustomerUDF48");
            _customerUDF49 = dr.GetString("CustomerUDF49");
            _customerUDF50 = dr.GetString("CustomerUDF50");
            _customerUDF51 = dr.GetString("CustomerUDF51");
            _customerUDF52 = dr.GetString("CustomerUDF52");
            _customerUDF53 = dr.GetString("CustomerUDF53");
            _customerUDF54 = dr.GetString("CustomerUDF54");
            _customerUDF55 = dr.GetString("CustomerUDF55");
            _customerUDF56 = dr.GetString("CustomerUDF56");
            _customerUDF57 = dr.GetString("CustomerUDF57");
            _customerUDF58 = dr.GetString("CustomerUDF58");
            _customerUDF59 = dr.GetString("CustomerUDF59");
            _customerUDF60 = dr.GetString("CustomerUDF60");
            _customerUDF61 = dr.GetString("CustomerUDF61");
            _customerUDF62 = dr.GetString("CustomerUDF62");
            _customerUDF63 = dr.GetString("CustomerUDF63");
            _customerUDF64 = dr.GetString("CustomerUDF64");
            _customerUDF65 = dr.GetString("CustomerUDF65");
            _customerUDF66 = dr.GetString("CustomerUDF66");
            _customerUDF67 = dr.GetString("CustomerUDF67");
            _customerUDF68 = dr.GetString("CustomerUDF68");
            _customerUDF69 = dr.GetString("CustomerUDF69");
            _customerUDF70 = dr.GetString("CustomerUDF70");
            _customerUDF71 = dr.GetString("CustomerUDF71");
            _customerUDF72 = dr.GetString("CustomerUDF72");
            _customerUDF73 = dr.GetString("CustomerUDF73");
            _customerUDF74 = dr.GetString("CustomerUDF74");
            _customerUDF75 = dr.GetString("CustomerUDF75");
            _customerUDF76 = dr.GetString("CustomerUDF76");
            _customerUDF77 = dr.GetString("CustomerUDF77");
            _customerUDF78 = dr.GetString("CustomerUDF78");
            _customerUDF79 = dr.GetString("CustomerUDF79");
            _customerUDF80 = dr.GetString("CustomerUDF80");
            _customerUDF81 = dr.GetString("CustomerUDF81");
            _customerUDF82 = dr.GetString("CustomerUDF82");
            _customerUDF83 = dr.GetString("CustomerUDF83");
            _customerUDF84 = dr.GetString("CustomerUDF84");
            _customerUDF85 = dr.GetString("CustomerUDF85");
            _customerUDF86 = dr.GetString("CustomerUDF86");
            _customerUDF87 = dr.GetString("CustomerUDF87");
            _customerUDF88 = dr.GetString("CustomerUDF88");
            _customerUDF89 = dr.GetString("CustomerUDF89");
            _customerUDF90 = dr.GetString("CustomerUDF90");
            _customerUDF91 = dr.GetString("CustomerUDF91");
            _customerUDF92 = dr.GetString("CustomerUDF92");
            _customerUDF93 = dr.GetString("CustomerUDF93");
            _customerUDF94 = dr.GetString("CustomerUDF94");
            _customerUDF95 = dr.GetString("CustomerUDF95");
            _customerUDF96 = dr.GetString("CustomerUDF96");
            _customerUDF97 = dr.GetString("CustomerUDF97");
            _customerUDF98 = dr.GetString("CustomerUDF98");
            _customerUDF99 = dr.GetString("CustomerUDF99");
            _customerUDF100 = dr.GetString("CustomerUDF100");
            // From here the column names use underscores and prefixes while the fields drop them,
            // for example E_PO_Required into _ePoRequired; renaming either side needs both to
            // change together.
            _ePoRequired = dr.GetBoolean("E_PO_Required");
            _eCreditRating = dr.GetString("E_Credit_Rating");
            _cResellerNumber = dr.GetString("C_Reseller_Number");
            // Passes true, taken from the field initializer, so an empty value becomes
            // DateTime.MinValue when read through the Date property.
            _cTaxExemptExpiration = dr.GetSmartDate("C_TaxExemptExpiration", _cTaxExemptExpiration.EmptyIsMin);
            _eHomeLocation = dr.GetString("E_Home_Location");
            _cCreditLimit = dr.GetDecimal("C_Credit_Limit");
            _cCustomerType = dr.GetString("C_Customer_Type");
            _cCustomerTypeId = dr.GetInt32("C_Customer_Type_ID");
            _cReferenceId = dr.GetString("C_Reference_ID");
            _cBalance = dr.GetDecimal("C_Balance");
            // Same rule as the tax-exempt expiration: the initializer flag true carries into the
            // fetched SmartDate.
            _cCustomerSince = dr.GetSmartDate("C_Customer_Since", _cCustomerSince.EmptyIsMin);
            _cFinanceChargeOverride = dr.GetDecimal("C_Finance_Charge_Override");
            _cTaxStatus = dr.GetString("C_Tax_Status");
            _cTaxStatusId = dr.GetInt32("C_Tax_Status_ID");
            _lSalesperson = dr.GetString("L_Salesperson");
            _lSalespersonId = dr.GetInt32("L_Salesperson_ID");
            _lPriceLevel = dr.GetString("L_Price_Level");
            _lPaymentTermsType = dr.GetString("L_Payment_Terms_Type");
            _lDiscountPartsCounter = dr.GetDecimal("L_Discount_Parts_Counter");
            _lDiscountPartsRepairOrder = dr.GetDecimal("L_Discount_Parts_Repair_Order");
            _lDiscountLaborRepairOrder = dr.GetDecimal("L_Discount_Labor_Repair_Order");
            // Address columns follow the Kind_Part pattern; each of the seven address kinds is
            // read in the same five-part order.
            _billtoaddressAddress1 = dr.GetString("BillToAddress_Address1");
            _billtoaddressAddress2 = dr.GetString("BillToAddress_Address2");
            _billtoaddressCity = dr.GetString("BillToAddress_City");
            _billtoaddressState = dr.GetString("BillToAddress_State");
            _billtoaddressPostalcode = dr.GetString("BillToAddress_PostalCode");
            _businessaddressAddress1 = dr.GetString("BusinessAddress_Address1");
            _businessaddressAddress2 = dr.GetString("BusinessAddress_Address2");
            _businessaddressCity = dr.GetString("BusinessAddress_City");
            _businessaddressState = dr.GetString("BusinessAddress_State");
            _businessaddressPostalcode = dr.GetString("BusinessAddress_PostalCode");
            _homeaddressAddress1 = dr.GetString("HomeAddress_Address1");
            _homeaddressAddress2 = dr.GetString("HomeAddress_Address2");
            _homeaddressCity = dr.GetString("HomeAddress_City");
            _homeaddressState = dr.GetString("HomeAddress_State");
            _homeaddressPostalcode = dr.GetString("HomeAddress_PostalCode");
            _legaladdressAddress1 = dr.GetString("LegalAddress_Address1");
            _legaladdressAddress2 = dr.GetString("LegalAddress_Address2");
            _legaladdressCity = dr.GetString("LegalAddress_City");
            _legaladdressState = dr.GetString("LegalAddress_State");
            _legaladdressPostalcode = dr.GetString("LegalAddress_PostalCode");
            _otheraddressAddress1 = dr.GetString("OtherAddress_Address1");
            _otheraddressAddress2 = dr.GetString("OtherAddress_Address2");
            _otheraddressCity = dr.GetString("OtherAddress_City");
            _otheraddressState = dr.GetString("OtherAddress_State");
            _otheraddressPostalcode = dr.GetString("OtherAddress_PostalCode");
            _postaladdressAddress1 = dr.GetString("PostalAddress_Address1");
            _postaladdressAddress2 = dr.GetString("PostalAddress_Address2");
            _postaladdressCity = dr.GetString("PostalAddress_City");
            _postaladdressState = dr.GetString("PostalAddress_State");
            _postaladdressPostalcode = dr.GetString("PostalAddress_PostalCode");
            _warehouseaddressAddress1 = dr.GetString("WarehouseAddress_Address1");
            _warehouseaddressAddress2 = dr.GetString("WarehouseAddress_Address2");
            _warehouseaddressCity = dr.GetString("WarehouseAddress_City");
            _warehouseaddressState = dr.GetString("WarehouseAddress_State");
            _warehouseaddressPostalcode = dr.GetString("WarehouseAddress_PostalCode");
            // Contact, email, fax and phone columns are plain strings read one by one.
            _primarycontactTitle = dr.GetString("PrimaryContact_Title");
            _primarycontactName = dr.GetString("PrimaryContact_Name");
            _primarycontactPhonenumber = dr.GetString("PrimaryContact_PhoneNumber");
            _primarycontactFaxnumber = dr.GetString("PrimaryContact_FaxNumber");
            _primarycontactEmail = dr.GetString("PrimaryContact_Email");
            _businessEmail = dr.GetString("BusinessEmail");
            _homeEmail = dr.GetString("HomeEmail");
            _otherEmail = dr.GetString("OtherEmail");
            _businessFaxNumber = dr.GetString("BusinessFaxNumber");
            _homeFaxNumber = dr.GetString("HomeFaxNumber");
            _otherFaxNumber = dr.GetString("OtherFaxNumber");
            _businessPhoneNumber = dr.GetString("BusinessPhoneNumber");
            _homePhoneNumber = dr.GetString("HomePhoneNumber");
            _otherPhoneNumber = dr.GetString("OtherPhoneNumber");
            _mobilePhoneNumber = dr.GetString("MobilePhoneNumber");
            _assistantPhoneNumber = dr.GetString("AssistantPhoneNumber");
            _webPage = dr.GetString("WebPage");
            // Ship-to columns are read last among the strings, before the final date.
            _shiptoaddressAttention = dr.GetString("ShipToAddress_Attention");
            _shiptoaddressAddress1 = dr.GetString("ShipToAddress_Address1");
            _shiptoaddressAddress2 = dr.GetString("ShipToAddress_Address2");
            _shiptoaddressCity = dr.GetString("ShipToAddress_City");
            _shiptoaddressState = dr.GetString("ShipToAddress_State");
            _shiptoaddressPostalcode = dr.GetString("ShipToAddress_PostalCode");
            _shiptoaddressPhoneNumber = dr.GetString("ShipToAddress_PhoneNumber");
            // Carries the false flag from the field initializer, so a null column gives an empty
            // SmartDate whose Date is DateTime.MaxValue.
            _lastPOSTransaction = dr.GetSmartDate("LastPOSTransaction", _lastPOSTransaction.EmptyIsMin);
        }
        /// <summary>
        /// Loads item's children.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion

        #endregion
    }
}
