/*
 * Holds the values of a direct-post payment request and its reply as public string fields, along
 * with string constants for transaction types, reply codes and CVV results. It has no methods;
 * every field starts null and is read and written directly.
 */
namespace TELLATIA.WinNetStar.Business
{
    public class NMIDirectPost
    {
        /// <summary>
        /// Candidate values for the type field, stored as lowercase strings.
        /// </summary>
        public const string Sale = "sale";
        public const string Authorization = "auth";
        public const string Capture = "capture";
        public const string Void = "void";
        public const string Refund = "refund";
        public const string Credit = "credit";
        public const string Update = "update";

        /// <summary>
        /// Every request field is a string, including amount, tax and shipping, so numbers must be
        /// formatted as text before they are assigned; a field left unassigned stays null.
        /// </summary>
        public string type;
        public string username;
        public string password;
        public string ccnumber;
        public string ccexp;
        public string checkname;
        public string checkaccount;
        public string account_holder_type;
        public string account_type;
        public string sec_code;
        public string amount;
        public string cvv;
        public string payment;
        public string processor_id;
        public string dup_seconds;
        public string descriptor;
        public string descriptor_phone;
        public string billing_method;
        public string orderdescription;
        public string orderid;
        public string ipaddress;
        public string tax;
        public string shipping;
        public string ponumber;
        public string firstname;
        public string lastname;
        public string company;
        public string address1;
        public string address2;
        public string city;
        public string state;
        public string zip;
        public string country;
        public string phone;
        public string fax;
        public string email;
        public string validation;
        public string shipping_firstname;
        public string shipping_lastname;
        public string shipping_company;
        public string shipping_address1;
        public string shipping_address2;
        public string shipping_city;
        public string shipping_state;
        public string shipping_zip;
        public string shipping_country;
        public string shpping_email;
        /// <summary>
        /// The resp_trx constants below are the strings "1", "2" and "3", so comparisons against
        /// response must use string equality.
        /// </summary>
        public string response;

        //response types
        public const string resp_trx_approved = "1";
        public const string resp_trx_declined = "2";
        public const string resp_trx_error = "3";

        public string responsetext;
        public string authcode;
        public string transactionid;
        public string avsresponse;
        /// <summary>
        /// Its one-letter cvv_ constants follow and are also compared as strings.
        /// </summary>
        public string cvvresponse;
        //cvv types
        public const string cvv_match = "M";
        public const string cvv_nomatch = "N";
        public const string cvv_notprocessed = "P";
        public const string cvv_notpresent = "S";
        public const string cvv_notcertified = "U";

        /// <summary>
        /// The code_ constants are three-digit strings, so matching them against response_code is
        /// string equality, not a numeric range test.
        /// </summary>
        public string response_code;
        //code types
        public const string code_approved = "100";
        public const string code_declined = "200";
        public const string code_incorrectpaymentdata = "220";
        public const string code_callforinfo = "240";
        public const string code_pickupcard = "250";
        public const string code_declinedextra = "260";
        public const string code_rejected = "300";
        public const string code_trxerrorprocessor = "400";
        public const string code_invalidmerchantconfig = "410";
        public const string code_commoerror = "420";
        public const string code_duptrxprocessor = "430";
        public const string code_processorformaterr = "440";
        public const string code_featurenotavail = "460";

        /// <summary>
        /// Three more string fields that, like the rest, stay null until assigned.
        /// </summary>
        public string track_1;
        public string track_2;
        public string track_3;
    }
}
