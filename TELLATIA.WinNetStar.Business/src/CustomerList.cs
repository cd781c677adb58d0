/*
 * Loads lists of customers for an enterprise, company and location through the CSLA data portal,
 * choosing one of several stored procedures from the criteria a factory method builds. Each static
 * factory packs its arguments into a private FilterCriteria object and hands it to
 * Csla.DataPortal.Fetch, which runs DataPortal_Fetch; ExecuteFetch then picks the procedure from
 * the criteria flags, adds its parameters and passes every returned row to Customer.GetCustomer
 * before adding the result. For the dynamic search, ReplaceSelect and ReplaceFrom turn one
 * comma-separated token list into a SQL column list and a FROM clause whose joins supply every
 * alias those columns name, and both strings go to the procedure as parameters. ReplaceWhere, with
 * its helper ReplaceCompare, rewrites bracketed tokens in a condition string into the same
 * aliases, and CleanParameter reshapes free-text search values into wildcard patterns.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Text;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Marked Serializable so the data portal can move the list between client and server. The
    /// items are Customer objects; the fetch path in this class fills the list by calling Add once
    /// per row the chosen stored procedure returns.
    /// </summary>
    [Serializable()]
    public class CustomerList : Csla.BusinessListBase<CustomerList, Customer>
    {

        public bool OnDemandContacts;

        /// <summary>
        /// Gives back an empty list straight from the private constructor, with no data portal call
        /// and no database access, so nothing is fetched until one of the Get factories is used
        /// instead.
        /// </summary>
        public static CustomerList NewCustomerList()
        {
            return new CustomerList();
        }

        /// <summary>
        /// Because the constructor is private, callers outside the class cannot build a list
        /// directly; the factories below and the data portal, which constructs the object itself
        /// before calling DataPortal_Fetch, are the ways in.
        /// </summary>
        private CustomerList() { /* Require use of factory methods */ }

        /// <summary>
        /// Carries the search inputs across the data portal to DataPortal_Fetch, so it too must be
        /// Serializable. Which constructor built it decides the flags, and ExecuteFetch tests
        /// IsDynamic, IsKubota, IsCondensed, customerid and IsCustomerRef in a fixed order to
        /// choose the stored procedure; the fields no constructor sets keep their defaults (false,
        /// 0 or string.Empty).
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int enterpriseid;
            public int companyid;
            public int locationid;
            /// <summary>
            /// Set from the partyid argument. Outside the dynamic search it also steers the plain
            /// fetch: 0 asks for the whole list, -1 for the cash customer and any other value for
            /// one party, as ExecuteFetch tests in that order. Constructors that do not set it
            /// leave it at 0.
            /// </summary>
            public int customerid;
            /// <summary>
            /// True only for criteria built by the two dynamic constructors; ExecuteFetch checks it
            /// before every other flag, so a dynamic search never falls into the customerid
            /// branches.
            /// </summary>
            public bool IsDynamic;
			public int ID;
            public bool IsKubota;
            /// <summary>
            /// Set by the condensed constructor; ExecuteFetch tests it after IsKubota, and the two
            /// constructors that set these flags never set both.
            /// </summary>
            public bool IsCondensed;
            /// <summary>
            /// Distinguishes the reference lookup from the whole-list fetch, since both leave
            /// customerid at 0; without it ExecuteFetch would send reference criteria to the
            /// whole-list procedure.
            /// </summary>
            public bool IsCustomerRef;

			/// <summary>
			/// Comma-separated list of column tokens; ExecuteFetch feeds the same string to
			/// ReplaceSelect and ReplaceFrom so that the generated columns and joins agree. Tokens
			/// are matched without trimming, so spaces after commas stop exact matches.
			/// </summary>
			public string Select = string.Empty;
			/// <summary>
			/// Passed through CleanParameter before it reaches the procedure, so the default empty
			/// string becomes the pattern "%".
			/// </summary>
			public string ID_LIKE = string.Empty;
			public string RefID = string.Empty;
			public string Name = string.Empty;
            /// <summary>
            /// Handled differently per search: the Kubota constructor wraps it in % and
            /// ExecuteFetch also cleans it, the condensed constructor keeps it as given and sends
            /// it raw, and the dynamic search sends it raw as well; the shorter dynamic constructor
            /// leaves it empty.
            /// </summary>
            public string PhoneEmail = string.Empty;
            public string Address = string.Empty;
            public string KubotaID = string.Empty;
            public string customerref = string.Empty;

            public FilterCriteria(int enterpriseid, int companyid, int locationid, int partyid)
            {
                this.enterpriseid = enterpriseid;
                this.companyid = companyid;
                this.locationid = locationid;
                this.customerid = partyid;
                IsDynamic = false;
            }

			/// <summary>
			/// Builds dynamic criteria without a phone or email filter: PhoneEmail keeps
			/// string.Empty and ID_LIKE is set to empty, which CleanParameter later turns into "%".
			/// The select string is kept as given and parsed during the fetch.
			/// </summary>
			public FilterCriteria(int enterpriseid, int companyid, int locationid, int id, string refid, string name, int partyid, string select)
			{
                this.enterpriseid = enterpriseid;
                this.companyid = companyid;
                this.locationid = locationid;
				this.customerid = partyid;
				ID = id;
				ID_LIKE = "";
				RefID = refid;
				Name = name;
				IsDynamic = true;
				Select = select;
			}

			/// <summary>
			/// Builds dynamic criteria like the shorter overload but also keeps an ID pattern and a
			/// phone or email value. id_like is cleaned later, while phoneemail is stored and later
			/// sent exactly as given.
			/// </summary>
			public FilterCriteria(int enterpriseid, int companyid, int locationid, int id, string id_like, string refid, string name, int partyid, string select, string phoneemail)
			{
                this.enterpriseid = enterpriseid;
                this.companyid = companyid;
                this.locationid = locationid;
				this.customerid = partyid;
				ID = id;
				ID_LIKE = id_like;
				RefID = refid;
				Name = name;
				IsDynamic = true;
				Select = select;
                PhoneEmail = phoneemail;
            }

            /// <summary>
            /// Builds criteria for the Kubota procedure. Name, address and phone or email are each
            /// wrapped in % so a value can match anywhere in the column, and CleanParameter adds
            /// one more % during the fetch. Example: name "Ann" is stored as "%Ann%" and, if its
            /// characters pass the table, sent as "%Ann%%". customerid stays 0, but ExecuteFetch
            /// tests IsKubota first.
            /// </summary>
            public FilterCriteria(int enterpriseid, int companyid, int locationid, string name, string address, string phoneemail)
            {
                this.enterpriseid = enterpriseid;
                this.companyid = companyid;
                this.locationid = locationid;
                // String concatenation treats a null argument as empty, so a null name is stored
                // as "%%" rather than throwing here.
                this.Name = "%" + name + "%";
                this.PhoneEmail = "%" + phoneemail + "%";
                this.Address = "%" + address + "%";

                IsKubota = true;
            }

            /// <summary>
            /// Builds criteria for the condensed procedure. The bool parameter only separates this
            /// overload from the Kubota one, which has the same other parameters; IsCondensed is
            /// set true whatever value is passed.
            /// </summary>
            public FilterCriteria(int enterpriseid, int companyid, int locationid, string name, string address, string phoneemail, bool isCondensed)
            {
                this.enterpriseid = enterpriseid;
                this.companyid = companyid;
                this.locationid = locationid;
                this.Name = "%" + name + "%";
                // Unlike name and address, the phone or email value gets no wildcards here, and
                // ExecuteFetch also sends it without CleanParameter, so it reaches the procedure
                // exactly as the caller gave it.
                this.PhoneEmail = phoneemail;
                this.Address = "%" + address + "%";

                // Setting IsKubota false explicitly keeps this criteria out of the Kubota branch,
                // which ExecuteFetch tests before IsCondensed.
                IsKubota = false;
                IsCondensed = true;
            }

            /// <summary>
            /// Builds criteria for a lookup by customer reference. customerid stays 0, so
            /// IsCustomerRef is what keeps ExecuteFetch from taking the whole-list branch and sends
            /// it to RetrieveListForCustomerRef instead.
            /// </summary>
            public FilterCriteria(int enterpriseid, int companyid, int locationid, string customerref)
            {
                this.enterpriseid = enterpriseid;
                this.companyid = companyid;
                this.locationid = locationid;
                this.customerref = customerref;

                IsDynamic = false;
                IsCustomerRef = true;
            }
        }

        /// <summary>
        /// Same as the four-argument overload with partyid 0: ExecuteFetch sees customerid 0 with
        /// no other flag set and calls RetrieveListForCustomerWithUDF with the three location ids.
        /// </summary>
        public static CustomerList GetCustomerList(int enterpriseid, int companyid, int locationid)
        {
            FilterCriteria criteria = new FilterCriteria(enterpriseid, companyid, locationid, 0);
            return Csla.DataPortal.Fetch<CustomerList>(criteria);
        }

		/// <summary>
		/// The partyid value picks the procedure: 0 behaves like the three-argument overload, -1
		/// like GetCashCustomer, and any other value fetches through RetrieveListForCustomerID with
		/// that id.
		/// </summary>
		public static CustomerList GetCustomerList(int enterpriseid, int companyid, int locationid, int partyid)
		{
			FilterCriteria criteria = new FilterCriteria(enterpriseid, companyid, locationid, partyid);
			return Csla.DataPortal.Fetch<CustomerList>(criteria);
		}

		/// <summary>
		/// Uses -1 as the party id, which ExecuteFetch maps to RetrieveListForCustomerCash; no
		/// party id is sent to that procedure.
		/// </summary>
		public static CustomerList GetCashCustomer(int enterpriseid, int companyid, int locationid)
		{
			FilterCriteria criteria = new FilterCriteria(enterpriseid, companyid, locationid, -1);
			return Csla.DataPortal.Fetch<CustomerList>(criteria);
		}

		/// <summary>
		/// Runs the dynamic search: refid and name are cleaned into patterns, select becomes the
		/// column list and FROM clause, and the ID pattern and phone or email parameters are sent
		/// as "%" and an empty string.
		/// </summary>
		public static CustomerList GetDynamicCustomerList(int enterpriseid, int companyid, int locationid, int id, string refid, string name, int partyid, string select)
		{
			FilterCriteria criteria = new FilterCriteria(enterpriseid, companyid, locationid, id, refid, name, partyid, select);
			return Csla.DataPortal.Fetch<CustomerList>(criteria);
		}

        /// <summary>
        /// Runs the dynamic search with every filter. Example: id_like "12" becomes "12%" after
        /// cleaning, if its characters pass the table, while phoneemail is passed unchanged.
        /// </summary>
        public static CustomerList GetDynamicCustomerList(int enterpriseid, int companyid, int locationid, int id, string id_like, string refid, string name, int partyid, string select, string phoneemail)
        {
            FilterCriteria criteria = new FilterCriteria(enterpriseid, companyid, locationid, id, id_like, refid, name, partyid, select, phoneemail);
            return Csla.DataPortal.Fetch<CustomerList>(criteria);
        }

        /// <summary>
        /// Runs the Kubota search; all three text values get a % on each side in the constructor
        /// and a further trailing % from CleanParameter during the fetch.
        /// </summary>
        public static CustomerList GetCustomerListKubota(int enterpriseid, int companyid, int locationid, string name, string address, string phoneemail)
        {
            FilterCriteria criteria = new FilterCriteria(enterpriseid, companyid, locationid, name, address, phoneemail);
            return Csla.DataPortal.Fetch<CustomerList>(criteria);
        }

        public static CustomerList GetCustomerListByRef(int enterpriseid, int companyid, int locationid, string customerref)
        {
            FilterCriteria criteria = new FilterCriteria(enterpriseid, companyid, locationid, customerref);
            return Csla.DataPortal.Fetch<CustomerList>(criteria);
        }

        /// <summary>
        /// Runs the condensed search. Name and address are wrapped in % and cleaned, and the phone
        /// or email value is passed through untouched.
        /// </summary>
        public static CustomerList GetCustomerListCondensed(int enterpriseid, int companyid, int locationid, string name, string address, string phoneemail)
        {
            FilterCriteria criteria = new FilterCriteria(enterpriseid, companyid, locationid, name, address, phoneemail, true);
            return Csla.DataPortal.Fetch<CustomerList>(criteria);
        }

        /// <summary>
        /// Turns a search value into a wildcard pattern. Characters whose codes appear in
        /// InvalidChars are dropped, single quotes are doubled, double hyphens are removed,
        /// asterisks become %, and a % is always added at the end. Example: if every character of
        /// "Sm*th" passes the table, the result is "Sm%th%"; an empty string gives "%", which
        /// matches any value in a LIKE test. A null argument throws when Length is read.
        /// </summary>
        public String CleanParameter(String parameter)
        {
            // Each character of the input is compared by code against every entry; a character
            // equal to any entry is left out of the result. The check is a nested loop, so the
            // work grows with the input length times the table size.
            int[] InvalidChars = { 34, 40, 41, 58, 59, 60, 62, 91, 92, 93, 127 };
            StringBuilder newPara = new StringBuilder();

            // Kept characters are appended in their original order, so the surviving text is a
            // subsequence of the input.
            for (int i = 0; i < parameter.Length; i++)
            {
                // Reset for every character, so one rejected character does not affect the ones
                // after it.
                bool badChar = false;

                for (int j = 0; j < InvalidChars.Length; j++)
                {
                    if (parameter[i] == InvalidChars[j])
                        badChar = true;
                }

                if (!badChar)
                    newPara.Append(parameter[i]);
            }

            // Runs after the filtering, so only quotes that survived are doubled, and it makes a
            // single pass: a quote pair "''" in the input becomes four quotes.
            newPara.Replace("\'", "''");
            // A single left-to-right pass that does not rescan its output: "---" leaves one hyphen
            // and "----" leaves nothing.
            newPara.Replace("--", "");
            // Lets callers type * as a wildcard; together with the next step, "a*b" ends as
            // "a%b%".
            newPara.Replace("*", "%");

            // Appended unconditionally, so in a LIKE comparison the value acts as a starts-with
            // pattern; values that already end in % end with two, which matches the same rows.
            newPara.Append("%");

            Console.WriteLine("This is what was cleaned: " + newPara.ToString());

            return newPara.ToString();
        }

        /// <summary>
        /// Builds the FROM clause for the dynamic fetch from the same token list ReplaceSelect
        /// reads, so each alias a generated column names has a join here. The joins for c, p, ecl,
        /// custE, custC, custL, consol, PhoB, ConEb and ConP are always added; the rest depend on
        /// the tokens. Some tests need an exact token in removefrom, others only a substring of the
        /// raw string, so a token such as "BusinessaddressCity" alone pulls in the AddrA join.
        /// </summary>
        public string ReplaceFrom(string select)
        {
            StringBuilder TempString = new StringBuilder();

            // Split on commas with no trimming, so " HomeEmail" after a comma and space does not
            // equal "HomeEmail" in the exact checks below, though the substring checks still find
            // it.
            string[] selectColumns = select.Split(',');
            // Copying the tokens into an ArrayList gives exact, case-sensitive membership tests
            // through Contains, which compares whole elements.
            ArrayList removefrom = new ArrayList();
            for (int i = 0; i < selectColumns.Length; i++)
            {
                removefrom.Add(selectColumns[i]);
            }

            // The clause starts with "from " and each appended piece ends with a space, so the
            // pieces concatenate without separators and the result can follow a column list
            // directly.
            TempString.Append("from Customer c ");
            TempString.Append("inner join party p on p.Party_ID = c.Party_ID_To ");
            // An inner join, so a customer whose Party_ID_From has no matching row here is left
            // out of the result; ecl.Company_ID is also what the balance expressions in
            // ReplaceSelect pass to their functions.
            TempString.Append("inner join EnterpriseCompanyLocationList ecl on ecl.Location_ID = c.Party_ID_From ");
            // These three inner joins attach the enterprise, company and location records; the
            // custC alias also anchors the consolidation join on the next line and the
            // customer-type, tax-status and override lookups added later.
            TempString.Append("inner join CustomerEnterprise custE on custE.Party_ID_To = c.Party_ID_To ");
            TempString.Append("inner join customercompany custC on custC.Party_ID_To = c.Party_ID_To ");
            TempString.Append("inner join CustomerLocation custL on custL.Party_ID_To = c.Party_ID_To ");

            // Always joined, even when CGroupID is not requested, so the consol.MasterID column
            // never needs its own condition. As a LEFT JOIN it keeps customers that have no
            // consolidation row.
            TempString.Append("LEFT JOIN CustomerStatementConsolidation consol on consol.SubAccountID = c.Party_ID_To and consol.CompanyID = custC.Party_ID_From ");

            // The business phone, business email and primary contact joins are always present,
            // which is why ReplaceSelect can emit BusinessPhoneNumber, BusinessEmail and every
            // Primarycontact column without a matching check here. The contact join also requires
            // IsPrimary = 1.
            TempString.Append("LEFT JOIN ContactMechanism PhoB on PhoB.Party_ID = c.Party_ID_To and PhoB.Inactive = 0 and PhoB.ContactMechanismType = 'Phone' and PhoB.ContactMechanismPurpose = 'Business' ");
            TempString.Append("LEFT JOIN ContactMechanism ConEb on ConEb.Party_ID = c.Party_ID_To and ConEb.Inactive = 0 and ConEb.ContactMechanismType = 'Email' and ConEb.ContactMechanismPurpose = 'Business' ");
            TempString.Append("LEFT JOIN ContactMechanism ConP on ConP.Party_ID = c.Party_ID_To and ConP.Inactive = 0 and ConP.ContactMechanismPurpose = 'Contact' and ConP.ContactMechanismType = 'Contact' and ConP.IsPrimary = 1 ");

            // Either token adds both the ecl2 and cr joins. Because ecl2 is an inner join,
            // requesting either column drops customers whose custE.E_Home_Location matches no row
            // in that view.
            if (removefrom.Contains("EHomeLocation") || removefrom.Contains("ECreditRating"))
            {
                TempString.Append("inner join EnterpriseCompanyLocationList ecl2 on ecl2.Location_ID = custE.E_Home_Location ");
                TempString.Append("LEFT join CreditRatingType cr on custE.E_Credit_Rating = cr.Credit_Rating_Type_ID ");
            }

            // A substring test on the raw string, so any token beginning with this prefix, such as
            // "BusinessaddressState", brings in the AddrA join that all seven business address
            // columns need.
            if (select.Contains("Businessaddress"))
            {
                TempString.Append("LEFT JOIN ContactMechanism AddrA on AddrA.Party_ID = c.Party_ID_To and AddrA.Inactive = 0 and AddrA.ContactMechanismPurpose = 'Business' and AddrA.ContactMechanismType = 'Address' ");
            }

            // The address prefix checks in this run use the same prefixes as the address token
            // groups in ReplaceSelect; changing a prefix in one method without the other leaves
            // columns without their join.
            if (select.Contains("Homeaddress"))
            {
                TempString.Append("LEFT JOIN ContactMechanism AddrH on AddrH.Party_ID = c.Party_ID_To and AddrH.Inactive = 0 and AddrH.ContactMechanismPurpose = 'Home' and AddrH.ContactMechanismType = 'Address' ");
            }

            if (select.Contains("Billtoaddress"))
            {
                TempString.Append("LEFT JOIN ContactMechanism AddrBT on AddrBT.Party_ID = c.Party_ID_To and AddrBT.Inactive = 0 and AddrBT.ContactMechanismPurpose = 'Bill To' and AddrBT.ContactMechanismType = 'Address' ");
            }

            if (select.Contains("Legaladdress"))
            {
                TempString.Append("LEFT JOIN ContactMechanism AddrL on AddrL.Party_ID = c.Party_ID_To and AddrL.Inactive = 0 and AddrL.ContactMechanismPurpose = 'Legal' and AddrL.ContactMechanismType = 'Address' ");
            }

            if (select.Contains("Otheraddress"))
            {
                TempString.Append("LEFT JOIN ContactMechanism AddrO on AddrO.Party_ID = c.Party_ID_To and AddrO.Inactive = 0 and AddrO.ContactMechanismPurpose = 'Other' and AddrO.ContactMechanismType = 'Address' ");
            }
            
            if (select.Contains("Postaladdress"))
            {
                TempString.Append("LEFT JOIN ContactMechanism AddrP on AddrP.Party_ID = c.Party_ID_To and AddrP.Inactive = 0 and AddrP.ContactMechanismPurpose = 'Postal' and AddrP.ContactMechanismType = 'Address' ");
            }
			
			if(select.Contains("Warehouseaddress"))
			{
				TempString.Append("LEFT JOIN ContactMechanism AddrW on AddrW.Party_ID = c.Party_ID_To and AddrW.Inactive = 0 and AddrW.ContactMechanismPurpose = 'Warehouse' and AddrW.ContactMechanismType = 'Address' ");
			}

            // Both spellings are tested because ReplaceSelect uses "Shipto..." for the address
            // parts and "ShipTo..." for ShipToAddressPhoneNumber, ShipToTaxGroup and
            // ShipToContactMechId; any of them brings in all three joins.
            if(select.Contains("Shipto") || select.Contains("ShipTo"))
            {
                TempString.Append("LEFT JOIN ContactMechanism ShipTo on ShipTo.Party_ID = c.Party_ID_To and ShipTo.Inactive = 0 and ShipTo.ContactMechanismPurpose = 'Ship To' and ShipTo.ContactMechanismType = 'ShipTo' and ShipTo.IsPrimary = 1 ");
                // Must follow the ShipTo join because it refers to that alias; it matches
                // tax-group links for the ship-to mechanism and the customer's Party_ID_From, and
                // stg on the next line in turn depends on cmstg.
                TempString.Append("LEFT JOIN ContactMechanism_SalesTaxGroup cmstg ON cmstg.Contact_Mechanism_ID = Cast(ShipTo.Contact_Mechanism_ID as int) and cmstg.Party_ID = c.Party_ID_From ");
                TempString.Append("LEFT JOIN SalesTaxGroup stg on cmstg.Sales_Tax_Group_ID = stg.Sales_Tax_Group_ID ");
            }

            // From here the optional contact joins use exact token matches, mirroring the exact
            // checks ReplaceSelect makes for the same columns.
            if (removefrom.Contains("HomeEmail"))
            {
                TempString.Append("LEFT JOIN ContactMechanism ConEh on ConEh.Party_ID = c.Party_ID_To and ConEh.Inactive = 0 and ConEh.ContactMechanismType = 'Email' and ConEh.ContactMechanismPurpose = 'Home' ");
            }
            if (removefrom.Contains("OtherEmail"))
            {
                TempString.Append("LEFT JOIN ContactMechanism ConEo on ConEo.Party_ID = c.Party_ID_To and ConEo.Inactive = 0 and ConEo.ContactMechanismType = 'Email' and ConEo.ContactMechanismPurpose = 'Other' ");
            }
            
            if (removefrom.Contains("AssistantPhoneNumber"))
            {
                TempString.Append("LEFT JOIN ContactMechanism PhoA on PhoA.Party_ID = c.Party_ID_To and PhoA.Inactive = 0 and PhoA.ContactMechanismType = 'Phone' and PhoA.ContactMechanismPurpose = 'Assistant' ");
            }

            if (removefrom.Contains("HomePhoneNumber"))
            {
                TempString.Append("LEFT JOIN ContactMechanism PhoH on PhoH.Party_ID = c.Party_ID_To and PhoH.Inactive = 0 and PhoH.ContactMechanismType = 'Phone' and PhoH.ContactMechanismPurpose = 'Home' ");
            }
            
            if (removefrom.Contains("MobilePhoneNumber"))
            {
                TempString.Append("LEFT JOIN ContactMechanism PhoM on PhoM.Party_ID = c.Party_ID_To and PhoM.Inactive = 0 and PhoM.ContactMechanismType = 'Phone' and PhoM.ContactMechanismPurpose = 'Mobile' ");
            }
            
            if (removefrom.Contains("OtherPhoneNumber"))
            {
                TempString.Append("LEFT JOIN ContactMechanism PhoO on PhoO.Party_ID = c.Party_ID_To and PhoO.Inactive = 0 and PhoO.ContactMechanismType = 'Phone' and PhoO.ContactMechanismPurpose = 'Other' ");
            }
            
            if (removefrom.Contains("BusinessFaxNumber"))
            {
                TempString.Append("LEFT JOIN ContactMechanism FaxB on FaxB.Party_ID = c.Party_ID_To and FaxB.Inactive = 0 and FaxB.ContactMechanismType = 'Fax' and FaxB.ContactMechanismPurpose = 'Business' ");
            }

            if (removefrom.Contains("HomeFaxNumber"))
            {
                TempString.Append("LEFT JOIN ContactMechanism FaxH on FaxH.Party_ID = c.Party_ID_To and FaxH.Inactive = 0 and FaxH.ContactMechanismType = 'Fax' and FaxH.ContactMechanismPurpose = 'Home' ");
            }

            if (removefrom.Contains("OtherFaxNumber"))
            {
                TempString.Append("LEFT JOIN ContactMechanism FaxO on FaxO.Party_ID = c.Party_ID_To and FaxO.Inactive = 0 and FaxO.ContactMechanismType = 'Fax' and FaxO.ContactMechanismPurpose = 'Other' ");
            }

            if (removefrom.Contains("WebPage"))
            {
                TempString.Append("LEFT JOIN ContactMechanism Intn on Intn.Party_ID = c.Party_ID_To and Intn.Inactive = 0 and Intn.ContactMechanismType = 'Internet' and Intn.ContactMechanismPurpose = 'Web Page' ");
            }

            // An inner join, so asking for CCustomerType removes customers whose type id has no
            // CustomerType row. The token CCustomerTypeId alone does not add this join, since
            // ReplaceSelect reads that id straight from custC.
            if (removefrom.Contains("CCustomerType"))
            {
                TempString.Append("inner join CustomerType ct on custC.C_Customer_Type_ID = ct.Customer_Type_ID ");
            }

            // The lookups from here on are LEFT JOINs, so a missing tax status, payment term,
            // price level, override group or salesperson yields NULL descriptions rather than
            // removing the customer.
            if (removefrom.Contains("CTaxStatus"))
            {
                TempString.Append("LEFT join TaxStatusType ts on custC.C_Tax_Status_ID = ts.Tax_Status_ID ");
            }

            if (removefrom.Contains("LPaymentTermsType"))
            {
                TempString.Append("LEFT join PaymentTermType pt on custL.L_Payment_Terms_Type_ID = pt.Payment_Terms_Type_ID ");
            }

            if (removefrom.Contains("LPriceLevel"))
            {
                TempString.Append("LEFT join PriceLevelType pl on custL.L_Price_Level_ID = pl.Price_Level_Type_ID ");
            }

            if (removefrom.Contains("TaxGroupOverrideName"))
            {
                TempString.Append("LEFT join SalesTaxGroup stgOR on custL.L_TaxGroupOverrideID = stgOR.Sales_Tax_Group_ID ");
            }

            // The salesperson name is read from a second Party row under the alias salesP; the
            // token LSalespersonId needs no join because its column comes from custL.
            if (removefrom.Contains("LSalesperson"))
            {
                TempString.Append("LEFT join Party salesP on custL.L_Salesperson_ID = salesP.Party_ID ");
            }

            // A substring test, so any token containing "UDF", from UDF1 to UDF100, adds the
            // single fv join that all user-defined columns read from.
            if (select.Contains("UDF"))
            {
                TempString.Append("LEFT JOIN CUSTUDF fv on fv.Party_ID = custE.Party_ID_To ");
            }

            return TempString.ToString();
        }

        /// <summary>
        /// Maps each known token in the comma-separated list to a SQL column expression using the
        /// aliases ReplaceFrom joins, and joins them with commas. Output order follows the order of
        /// the checks below, not the input order; unknown tokens are skipped and a repeated token
        /// yields one column. Example: "LastName,FirstName,UDF2" gives
        /// "p.First_Name,p.Last_Name,fv.[UserDefinedField2] as UserDefinedField2". A list with no
        /// known token gives an empty string.
        /// </summary>
        public string ReplaceSelect(string select)
        {
            string[] selectColumns = select.Split(',');
            // ArrayList.Contains compares whole elements with Equals, so most checks below need
            // the token exactly, with matching case and no surrounding spaces.
            ArrayList alSelect = new ArrayList();

            for (int i = 0; i < selectColumns.Length; i++)
            {
                alSelect.Add(selectColumns[i]);
            }

			// Collects the expressions in check order; it is joined into one string at the end.
			ArrayList aSelect = new ArrayList();

			if (alSelect.Contains("FirstName"))
			{
				aSelect.Add("p.First_Name");
			}
			if (alSelect.Contains("LastName"))
			{
				aSelect.Add("p.Last_Name");
			}
			if (alSelect.Contains("CEmailStatement"))
			{
				aSelect.Add("custC.C_EmailStatement");
			}
			if (alSelect.Contains("CStatementEmailAddress"))
			{
				aSelect.Add("custC.C_StatementEmailAddress");
			}
			// This check and the next few invoice-address checks look for a substring of the raw
			// string rather than an exact token, so they also match when the name is embedded in a
			// longer token or carries surrounding spaces.
			if (select.Contains("CNoteStatementEmailAddress"))
			{
				aSelect.Add("custC.C_NoteStatementEmailAddress");
			}
			if (select.Contains("LPOSInvoiceEmailAddress"))
			{
				aSelect.Add("custL.L_POSInvoiceEmailAddress");
			}
			if (select.Contains("LWGInvoiceEmailAddress"))
			{
				aSelect.Add("custL.L_WGInvoiceEmailAddress");
			}
			if (select.Contains("LServiceInvoiceEmailAddress"))
			{
				aSelect.Add("custL.L_ServiceInvoiceEmailAddress");
			}
			if (select.Contains("LLeaseInvoiceEmailAddress"))
			{
				aSelect.Add("custL.L_LeaseInvoiceEmailAddress");
			}
			if (select.Contains("LRentalInvoiceEmailAddress"))
			{
				aSelect.Add("custL.L_RentalInvoiceEmailAddress");
			}
			// The "as" aliases give the result set column names that differ from the database
			// columns, e.g. LastPOSTransaction for E_LastPOSTransactionDate.
			if (alSelect.Contains("LastPOSTransaction"))
			{
				aSelect.Add("custE.E_LastPOSTransactionDate as LastPOSTransaction");
			}
			if (alSelect.Contains("CreatedDate"))
			{
				aSelect.Add("custE.CreatedDate as CreatedDate");
			}
			if (alSelect.Contains("CMasterStatement"))
			{
				aSelect.Add("custC.C_MasterStatement");
			}
			// Reads from consol, which ReplaceFrom always joins, so this column needs no matching
			// join condition.
			if (alSelect.Contains("CGroupID"))
			{
				aSelect.Add("consol.MasterID as C_GroupID");
			}
			if (alSelect.Contains("CreatedBy"))
			{
				aSelect.Add("custE.CreatedBy as CreatedBy");
			}

			if (alSelect.Contains("OrganizationName"))
			{
				aSelect.Add("p.Organization_Name");
			}
			if (alSelect.Contains("EProspect"))
			{
				aSelect.Add("custE.E_Prospect");
			}
			if (alSelect.Contains("EPoRequired"))
			{
				aSelect.Add("custE.E_PO_Required");
			}
			if (alSelect.Contains("ECreditLimit"))
			{
				aSelect.Add("custE.E_Credit_Limit");
			}
			// Needs the cr join, which ReplaceFrom adds when the token list contains ECreditRating
			// or EHomeLocation.
			if (alSelect.Contains("ECreditRating"))
			{
				aSelect.Add("cr.Description as E_Credit_Rating");
			}
			if (alSelect.Contains("CResellerNumber"))
			{
				aSelect.Add("custC.C_Reseller_Number");
			}
			if (alSelect.Contains("CTaxExemptExpiration"))
			{
				aSelect.Add("custC.C_TaxExemptExpiration");
			}
			// Built by string concatenation in SQL, giving "Company/Location"; it reads ecl2,
			// joined only when EHomeLocation or ECreditRating is requested.
			if (alSelect.Contains("EHomeLocation"))
			{
				aSelect.Add("ecl2.Company_Name + '/' + ecl2.Location_Name as E_Home_Location");
			}
			if (alSelect.Contains("CCreditLimit"))
			{
				aSelect.Add("custC.C_Credit_Limit");
			}
			if (alSelect.Contains("CCustomerType"))
			{
				aSelect.Add("ct.Description as C_Customer_Type");
			}
			if (alSelect.Contains("CCustomerTypeId"))
			{
				aSelect.Add("custC.C_Customer_Type_ID");
			}
			if (alSelect.Contains("CReferenceId"))
			{
				aSelect.Add("custC.C_Reference_ID");
			}
			// The three balance expressions call database functions per row with GETDATE(), so the
			// value is computed at query time for the row's party and the company of its location;
			// nothing is cached here.
			if (alSelect.Contains("CBalance"))
			{
				aSelect.Add("dbo.CalcCustomerBalance(p.Party_ID, ecl.Company_ID, GETDATE()) as C_Balance");
			}
			if (alSelect.Contains("CRemainingBalanceAmount"))
			{
				aSelect.Add("dbo.CalcCustomerRemainingBalanceAmount(p.Party_ID, ecl.Company_ID, GETDATE()) as C_RemainingBalanceAmount");
			}
			if (alSelect.Contains("CRemainingBalancePercent"))
			{
				aSelect.Add("dbo.CalcCustomerRemainingBalancePercent(p.Party_ID, ecl.Company_ID, GETDATE()) as C_RemainingBalancePercent");
			}
			// Either token selects the same column, so a list holding both still adds it only
			// once.
			if (alSelect.Contains("CCustomerSince") || alSelect.Contains("CCustomerSinceString"))
			{
				aSelect.Add("custC.C_Customer_Since");
			}
			if (alSelect.Contains("CFinanceChargeOverride"))
			{
				aSelect.Add("custC.C_Finance_Charge_Override");
			}
			if (alSelect.Contains("CTaxStatus"))
			{
					aSelect.Add("ts.Description as C_Tax_Status");
			}
			if (alSelect.Contains("CTaxStatusId"))
			{
				aSelect.Add("custC.C_Tax_Status_ID");
			}
			if (alSelect.Contains("CPrimaryInsurance_ID"))
			{
				aSelect.Add("custC.C_PrimaryInsurance_ID");
			}
			if (alSelect.Contains("CSecondaryInsurance_ID"))
			{
				aSelect.Add("custC.C_SecondaryInsurance_ID");
			}
			// The salesperson name needs the salesP join from ReplaceFrom; LSalespersonId reads
			// the raw id from custL with no extra join.
			if (alSelect.Contains("LSalesperson"))
			{
				aSelect.Add("salesP.Organization_Name as L_Salesperson");
			}
			if (alSelect.Contains("LSalespersonId"))
			{
				aSelect.Add("custL.L_Salesperson_ID");
			}
			if (alSelect.Contains("LIgnoreSalesHistory"))
			{
				aSelect.Add("custL.L_IgnoreSalesHistory");
			}
			if (alSelect.Contains("LPriceLevel"))
			{
				aSelect.Add("pl.Description as L_Price_Level");
			}
			// This token has no L prefix, unlike LPriceLevel; the two are matched independently,
			// and only LPriceLevel needs the pl join.
			if (alSelect.Contains("PriceLevelId"))
			{
				aSelect.Add("custL.L_Price_Level_ID");
			}
			if (alSelect.Contains("LPaymentTermsType"))
			{
					aSelect.Add("pt.Description as L_Payment_Terms_Type");
			}
			if (alSelect.Contains("PaymentTermTypeId"))
			{
					aSelect.Add("custL.L_Payment_Terms_Type_ID");
			}
			if (alSelect.Contains("LDiscountPartsCounter"))
			{
				aSelect.Add("custL.L_Discount_Parts_Counter");
			}
			if (alSelect.Contains("LDiscountPartsRepairOrder"))
			{
				aSelect.Add("custL.L_Discount_Parts_Repair_Order");
			}
			if (alSelect.Contains("LDiscountLaborRepairOrder"))
			{
				aSelect.Add("custL.L_Discount_Labor_Repair_Order");
			}
			if (alSelect.Contains("LRateCodeOverride"))
			{
				aSelect.Add("custL.L_RateCodeOverride");
			}

			// Each address group reads from the alias ReplaceFrom joins when any token in the list
			// contains the group's prefix, and renames the columns so every group has distinct
			// names such as BillToAddress_City.
			if (alSelect.Contains("BilltoaddressAddress1"))
			{
				aSelect.Add("AddrBT.Address1 as BillToAddress_Address1");
			}
			if (alSelect.Contains("BilltoaddressAddress2"))
			{
				aSelect.Add("AddrBT.Address2 as BillToAddress_Address2");
			}
			if (alSelect.Contains("BilltoaddressCity"))
			{
				aSelect.Add("AddrBT.City as BillToAddress_City");
			}
			if (alSelect.Contains("BilltoaddressState"))
			{
				aSelect.Add("AddrBT.State as BillToAddress_State");
			}
			if (alSelect.Contains("BilltoaddressPostalcode"))
			{
				aSelect.Add("AddrBT.Postal_Code as BillToAddress_PostalCode");
			}
			if (alSelect.Contains("BilltoaddressCounty"))
			{
				aSelect.Add("AddrBT.County as BillToAddress_County");
			}
			if (alSelect.Contains("BilltoaddressCountry"))
			{
				aSelect.Add("AddrBT.Country as BillToAddress_Country");
			}

			if (alSelect.Contains("BusinessaddressAddress1"))
			{
				aSelect.Add("AddrA.Address1 as BusinessAddress_Address1");
			}
			if (alSelect.Contains("BusinessaddressAddress2"))
			{
				aSelect.Add("AddrA.Address2 as BusinessAddress_Address2");
			}
			if (alSelect.Contains("BusinessaddressCity"))
			{
				aSelect.Add("AddrA.City as BusinessAddress_City");
			}
			if (alSelect.Contains("BusinessaddressState"))
			{
				aSelect.Add("AddrA.State as BusinessAddress_State");
			}
			if (alSelect.Contains("BusinessaddressPostalcode"))
			{
				aSelect.Add("AddrA.Postal_Code as BusinessAddress_PostalCode");
			}
			if (alSelect.Contains("BusinessaddressCounty"))
			{
				aSelect.Add("AddrA.County as BusinessAddress_County");
			}
			if (alSelect.Contains("BusinessaddressCountry"))
			{
				aSelect.Add("AddrA.Country as BusinessAddress_Country");
			}

			if (alSelect.Contains("HomeaddressAddress1"))
			{
				aSelect.Add("AddrH.Address1 as HomeAddress_Address1");
			}
			if (alSelect.Contains("HomeaddressAddress2"))
			{
				// The extra space before "as" has no effect on the SQL.
				aSelect.Add("AddrH.Address2  as HomeAddress_Address2");
			}
			if (alSelect.Contains("HomeaddressCity"))
			{
				aSelect.Add("AddrH.City  as HomeAddress_City");
			}
			if (alSelect.Contains("HomeaddressState"))
			{
				aSelect.Add("AddrH.State  as HomeAddress_State");
			}
			if (alSelect.Contains("HomeaddressPostalcode"))
			{
				aSelect.Add("AddrH.Postal_Code  as HomeAddress_PostalCode");
			}
			if (alSelect.Contains("HomeaddressCounty"))
			{
				aSelect.Add("AddrH.County  as HomeAddress_County");
			}
			if (alSelect.Contains("HomeaddressCountry"))
			{
				aSelect.Add("AddrH.Country  as HomeAddress_Country");
			}

			if (alSelect.Contains("LegaladdressAddress1"))
			{
				aSelect.Add("AddrL.Address1 as LegalAddress_Address1");
			}
			if (alSelect.Contains("LegaladdressAddress2"))
			{
				aSelect.Add("AddrL.Address2 as LegalAddress_Address2");
			}
			if (alSelect.Contains("LegaladdressCity"))
			{
				aSelect.Add("AddrL.City as LegalAddress_City");
			}
			if (alSelect.Contains("LegaladdressState"))
			{
				aSelect.Add("AddrL.State as LegalAddress_State");
			}
			if (alSelect.Contains("LegaladdressPostalcode"))
			{
				aSelect.Add("AddrL.Postal_Code as LegalAddress_PostalCode");
			}
			if (alSelect.Contains("LegaladdressCounty"))
			{
				aSelect.Add("AddrL.County as LegalAddress_County");
			}
			if (alSelect.Contains("LegaladdressCountry"))
			{
				aSelect.Add("AddrL.Country as LegalAddress_Country");
			}

			if (alSelect.Contains("OtheraddressAddress1"))
			{
				aSelect.Add("AddrO.Address1 as OtherAddress_Address1");
			}
			if (alSelect.Contains("OtheraddressAddress2"))
			{
				aSelect.Add("AddrO.Address2 as OtherAddress_Address2");
			}
			if (alSelect.Contains("OtheraddressCity"))
			{
				aSelect.Add("AddrO.City as OtherAddress_City");
			}
			if (alSelect.Contains("OtheraddressState"))
			{
				aSelect.Add("AddrO.State as OtherAddress_State");
			}
			if (alSelect.Contains("OtheraddressPostalcode"))
			{
				aSelect.Add("AddrO.Postal_Code as OtherAddress_PostalCode");
			}
			if (alSelect.Contains("OtheraddressCounty"))
			{
				aSelect.Add("AddrO.County as OtherAddress_County");
			}
			if (alSelect.Contains("OtheraddressCountry"))
			{
				aSelect.Add("AddrO.Country as OtherAddress_Country");
			}

			// The Postal and Warehouse groups address their joins as Addrp and Addrw, while
			// ReplaceFrom declares them as AddrP and AddrW; the rest of each group follows the
			// same pattern as the other addresses.
			if (alSelect.Contains("PostaladdressAddress1"))
			{
				aSelect.Add("Addrp.Address1 as PostalAddress_Address1");
			}
			if (alSelect.Contains("PostaladdressAddress2"))
			{
				aSelect.Add("Addrp.Address2 as PostalAddress_Address2");
			}
			if (alSelect.Contains("PostaladdressCity"))
			{
				aSelect.Add("Addrp.City as PostalAddress_City");
			}
			if (alSelect.Contains("PostaladdressState"))
			{
				aSelect.Add("Addrp.State as PostalAddress_State");
			}
			if (alSelect.Contains("PostaladdressPostalcode"))
			{
				aSelect.Add("Addrp.Postal_Code as PostalAddress_PostalCode");
			}
			if (alSelect.Contains("PostaladdressCounty"))
			{
				aSelect.Add("Addrp.County as PostalAddress_County");
			}
			if (alSelect.Contains("PostaladdressCountry"))
			{
				aSelect.Add("Addrp.Country as PostalAddress_Country");
			}

			if (alSelect.Contains("WarehouseaddressAddress1"))
			{
				aSelect.Add("Addrw.Address1 as WarehouseAddress_Address1");
			}
			if (alSelect.Contains("WarehouseaddressAddress2"))
			{
				aSelect.Add("Addrw.Address2 as WarehouseAddress_Address2");
			}
			if (alSelect.Contains("WarehouseaddressCity"))
			{
				aSelect.Add("Addrw.City as WarehouseAddress_City");
			}
			if (alSelect.Contains("WarehouseaddressState"))
			{
				aSelect.Add("Addrw.State as WarehouseAddress_State");
			}
			if (alSelect.Contains("WarehouseaddressPostalcode"))
			{
				aSelect.Add("Addrw.Postal_Code as WarehouseAddress_PostalCode");
			}
			if (alSelect.Contains("WarehouseaddressCounty"))
			{
				aSelect.Add("Addrw.County as WarehouseAddress_County");
			}
			if (alSelect.Contains("WarehouseaddressCountry"))
			{
				aSelect.Add("Addrw.Country as WarehouseAddress_Country");
			}

			// The primary-contact columns read ConP, which ReplaceFrom always joins, matching only
			// a contact marked IsPrimary = 1.
			if (alSelect.Contains("PrimarycontactTitle"))
			{
				aSelect.Add("ConP.Title as PrimaryContact_Title");
			}
			if (alSelect.Contains("PrimarycontactName"))
			{
				// ISNull turns a missing part into an empty string so the whole name is not NULL:
				// last name "Doe" and first name "Jane" give "Doe, Jane", and both missing give ",
				// ".
				aSelect.Add("ISNull(ConP.Last_Name,'') + ', ' + ISNull(ConP.First_Name,'') as PrimaryContact_Name");
			}
			if (alSelect.Contains("PrimarycontactPhonenumber"))
			{
				// Only the extension is wrapped in ISNull; with SQL Server's default concatenation
				// a NULL area code or number makes the whole value NULL, and an empty extension
				// leaves a trailing space after the number.
				aSelect.Add("'(' + ConP.Area_Code + ') ' + ConP.Phone_Number + ' ' + ISNull(ConP.Extension,'') as PrimaryContact_PhoneNumber");
			}
			if (alSelect.Contains("PrimarycontactMobilePhonenumber"))
			{
				// No ISNull here, so a missing mobile area code or number makes the column NULL
				// instead of a partial number.
				aSelect.Add("'(' + ConP.Mobile_Area_Code + ') ' + ConP.Mobile_Phone_Number as PrimaryContact_MobilePhoneNumber");
			}
			if (alSelect.Contains("PrimarycontactFaxnumber"))
			{
				aSelect.Add("'(' + ConP.Fax_Area_Code + ') ' + ConP.Fax_Phone_Number as PrimaryContact_FaxNumber");
			}
			if (alSelect.Contains("PrimarycontactEmail"))
			{
				aSelect.Add("ConP.Electronic_Address as PrimaryContact_Email");
			}
			// BusinessEmail reads the always-joined ConEb; the home and other email columns below
			// need the ConEh and ConEo joins that ReplaceFrom adds for the same exact tokens.
			if (alSelect.Contains("BusinessEmail"))
			{
				aSelect.Add("ConEb.Electronic_Address as BusinessEmail");
			}
			if (alSelect.Contains("HomeEmail"))
			{
				aSelect.Add("ConEh.Electronic_Address as HomeEmail");
			}
			if (alSelect.Contains("OtherEmail"))
			{
				aSelect.Add("ConEo.Electronic_Address as OtherEmail");
			}
			// Each fax and phone column reads an alias ReplaceFrom joins only for the same exact
			// token, except BusinessPhoneNumber, whose PhoB join is always present.
			if (alSelect.Contains("BusinessFaxNumber"))
			{
				aSelect.Add("'(' + FaxB.Fax_Area_Code + ') ' + FaxB.Fax_Phone_Number as BusinessFaxNumber");
			}
			if (alSelect.Contains("HomeFaxNumber"))
			{
				aSelect.Add("'(' + FaxH.Fax_Area_Code + ') ' + FaxH.Fax_Phone_Number as HomeFaxNumber");
			}
			if (alSelect.Contains("OtherFaxNumber"))
			{
				aSelect.Add("'(' + FaxO.Fax_Area_Code + ') ' + FaxO.Fax_Phone_Number as OtherFaxNumber");
			}
			if (alSelect.Contains("BusinessPhoneNumber"))
			{
				aSelect.Add("'(' + PhoB.Area_Code + ') ' + PhoB.Phone_Number + ' ' + ISNull(PhoB.Extension,'') as BusinessPhoneNumber");
			}
			if (alSelect.Contains("HomePhoneNumber"))
			{
				aSelect.Add("'(' + PhoH.Area_Code + ') ' + PhoH.Phone_Number + ' ' + ISNull(PhoH.Extension,'') as HomePhoneNumber");
			}
			if (alSelect.Contains("OtherPhoneNumber"))
			{
				aSelect.Add("'(' + PhoO.Area_Code + ') ' + PhoO.Phone_Number + ' ' + ISNull(PhoO.Extension,'') as OtherPhoneNumber");
			}
			if (alSelect.Contains("MobilePhoneNumber"))
			{
				aSelect.Add("'(' + PhoM.Area_Code + ') ' + PhoM.Phone_Number + ' ' + ISNull(PhoM.Extension,'') as MobilePhoneNumber");
			}
			if (alSelect.Contains("AssistantPhoneNumber"))
			{
				aSelect.Add("'(' + PhoA.Area_Code + ') ' + PhoA.Phone_Number + ' ' + ISNull(PhoA.Extension,'') as AssistantPhoneNumber");
			}
			if (alSelect.Contains("WebPage"))
			{
				aSelect.Add("Intn.Web_Page as WebPage");
			}

			// The ship-to columns read the ShipTo join, which ReplaceFrom adds when the token list
			// contains "Shipto" or "ShipTo" anywhere.
			if (alSelect.Contains("ShiptoaddressAttention"))
			{
				aSelect.Add("ShipTo.Attention  as ShipToAddress_Attention");
			}
			if (alSelect.Contains("ShiptoaddressAddress1"))
			{
				aSelect.Add("ShipTo.Address1  as ShipToAddress_Address1");
			}
			if (alSelect.Contains("ShiptoaddressAddress2"))
			{
				aSelect.Add("ShipTo.Address2  as ShipToAddress_Address2");
			}
			if (alSelect.Contains("ShiptoaddressCity"))
			{
				aSelect.Add("ShipTo.City  as ShipToAddress_City");
			}
			if (alSelect.Contains("ShiptoaddressState"))
			{
				aSelect.Add("ShipTo.State  as ShipToAddress_State");
			}
			if (alSelect.Contains("ShiptoaddressPostalcode"))
			{
				aSelect.Add("ShipTo.Postal_Code  as ShipToAddress_PostalCode");
			}
			if (alSelect.Contains("ShiptoaddressCounty"))
			{
				aSelect.Add("ShipTo.County  as ShipToAddress_County");
			}
			if (alSelect.Contains("ShiptoaddressCountry"))
			{
				aSelect.Add("ShipTo.Country  as ShipToAddress_Country");
			}
            // Spelled with a capital T, unlike the address parts above; ReplaceFrom's "ShipTo"
            // substring test is what brings in its join.
            if (alSelect.Contains("ShipToAddressPhoneNumber"))
            {
                aSelect.Add("'(' + ShipTo.Area_Code + ') ' + ShipTo.Phone_Number as ShipToAddress_PhoneNumber");
            }

            // Reads stg, reached through the cmstg link that ReplaceFrom chains from the ShipTo
            // join.
            if (alSelect.Contains("ShipToTaxGroup"))
				aSelect.Add("stg.Name as ShipToTaxGroup");

            if (alSelect.Contains("ShipToContactMechId"))
				aSelect.Add("ShipTo.Contact_Mechanism_ID as ShipToContactMech_ID");

			// The override id comes straight from custL, while TaxGroupOverrideName below needs
			// the stgOR join that ReplaceFrom adds for that exact token.
			if (alSelect.Contains("LTaxGroupOverrideID"))
				aSelect.Add("custL.L_TaxGroupOverrideID");

			if (alSelect.Contains("ExcludeFromFinChg"))
				aSelect.Add("custC.C_ExcludeFromFinChg");

			if (alSelect.Contains("TaxGroupOverrideName"))
				aSelect.Add("stgOR.Name AS TaxGroupOverrideName");

			//UDF fields
			if (alSelect.Contains("UDF1"))
				aSelect.Add("fv.[UserDefinedField1] as UserDefinedField1");

			// Each UDF column needs its exact token, so "UDF12" selects only field 12 and never
			// field 1 or 2. The field name is bracketed, and ReplaceFrom adds the fv join for any
			// token containing "UDF".
			if (alSelect.Contains("UDF2"))
				aSelect.Add("fv.[UserDefinedField2] as UserDefinedField2");

			if (alSelect.Contains("UDF3"))
				aSelect.Add("fv.[UserDefinedField3] as UserDefinedField3");

			if (alSelect.Contains("UDF4"))
				aSelect.Add("fv.[UserDefinedField4] as UserDefinedField4");

			if (alSelect.Contains("UDF5"))
				aSelect.Add("fv.[UserDefinedField5] as UserDefinedField5");

			if (alSelect.Contains("UDF6"))
				aSelect.Add("fv.[UserDefinedField6] as UserDefinedField6");

			if (alSelect.Contains("UDF7"))
				aSelect.Add("fv.[UserDefinedField7] as UserDefinedField7");

			if (alSelect.Contains("UDF8"))
				aSelect.Add("fv.[UserDefinedField8] as UserDefinedField8");

			if (alSelect.Contains("UDF9"))
				aSelect.Add("fv.[UserDefinedField9] as UserDefinedField9");

			if (alSelect.Contains("UDF10"))
				aSelect.Add("fv.[UserDefinedField10] as UserDefinedField10");

			if (alSelect.Contains("UDF11"))
				aSelect.Add("fv.[UserDefinedField11] as UserDefinedField11");

			if (alSelect.Contains("UDF12"))
				aSelect.Add("fv.[UserDefinedField12] as UserDefinedField12");

			if (alSelect.Contains("UDF13"))
				aSelect.Add("fv.[UserDefinedField13] as UserDefinedField13");

			if (alSelect.Contains("UDF14"))
				aSelect.Add("fv.[UserDefinedField14] as UserDefinedField14");

			if (alSelect.Contains("UDF15"))
				aSelect.Add("fv.[UserDefinedField15] as UserDefinedField15");

			if (alSelect.Contains("UDF16"))
				aSelect.Add("fv.[UserDefinedField16] as UserDefinedField16");

			if (alSelect.Contains("UDF17"))
				aSelect.Add("fv.[UserDefinedField17] as UserDefinedField17");

			if (alSelect.Contains("UDF18"))
				aSelect.Add("fv.[UserDefinedField18] as UserDefinedField18");

			if (alSelect.Contains("UDF19"))
				aSelect.Add("fv.[UserDefinedField19] as UserDefinedField19");

			if (alSelect.Contains("UDF20"))
				aSelect.Add("fv.[UserDefinedField20] as UserDefinedField20");

			if (alSelect.Contains("UDF21"))
				aSelect.Add("fv.[UserDefinedField21] as UserDefinedField21");

			if (alSelect.Contains("UDF22"))
				aSelect.Add("fv.[UserDefinedField22] as UserDefinedField22");

			if (alSelect.Contains("UDF23"))
				aSelect.Add("fv.[UserDefinedField23] as UserDefinedField23");

			if (alSelect.Contains("UDF24"))
				aSelect.Add("fv.[UserDefinedField24] as UserDefinedField24");

			if (alSelect.Contains("UDF25"))
				aSelect.Add("fv.[UserDefinedField25] as UserDefinedField25");

			if (alSelect.Contains("UDF26"))
				aSelect.Add("fv.[UserDefinedField26] as UserDefinedField26");

			if (alSelect.Contains("UDF27"))
				aSelect.Add("fv.[UserDefinedField27] as UserDefinedField27");

			if (alSelect.Contains("UDF28"))
				aSelect.Add("fv.[UserDefinedField28] as UserDefinedField28");

			if (alSelect.Contains("UDF29"))
				aSelect.Add("fv.[UserDefinedField29] as UserDefinedField29");

			if (alSelect.Contains("UDF30"))
				aSelect.Add("fv.[UserDefinedField30] as UserDefinedField30");

			if (alSelect.Contains("UDF31"))
				aSelect.Add("fv.[UserDefinedField31] as UserDefinedField31");

			if (alSelect.Contains("UDF32"))
				aSelect.Add("fv.[UserDefinedField32] as UserDefinedField32");

			if (alSelect.Contains("UDF33"))
				aSelect.Add("fv.[UserDefinedField33] as UserDefinedField33");

			if (alSelect.Contains("UDF34"))
				aSelect.Add("fv.[UserDefinedField34] as UserDefinedField34");

			if (alSelect.Contains("UDF35"))
				aSelect.Add("fv.[UserDefinedField35] as UserDefinedField35");

			if (alSelect.Contains("UDF36"))
				aSelect.Add("fv.[UserDefinedField36] as UserDefinedField36");

			if (alSelect.Contains("UDF37"))
				aSelect.Add("fv.[UserDefinedField37] as UserDefinedField37");

			if (alSelect.Contains("UDF38"))
				aSelect.Add("fv.[UserDefinedField38] as UserDefinedField38");

			if (alSelect.Contains("UDF39"))
				aSelect.Add("fv.[UserDefinedField39] as UserDefinedField39");

			if (alSelect.Contains("UDF40"))
				aSelect.Add("fv.[UserDefinedField40] as UserDefinedField40");

			if (alSelect.Contains("UDF41"))
				aSelect.Add("fv.[UserDefinedField41] as UserDefinedField41");

			if (alSelect.Contains("UDF42"))
				aSelect.Add("fv.[UserDefinedField42] as UserDefinedField42");

			if (alSelect.Contains("UDF43"))
				aSelect.Add("fv.[UserDefinedField43] as UserDefinedField43");

			if (alSelect.Contains("UDF44"))
				aSelect.Add("fv.[UserDefinedField44] as UserDefinedField44");

			if (alSelect.Contains("UDF45"))
				aSelect.Add("fv.[UserDefinedField45] as UserDefinedField45");

			if (alSelect.Contains("UDF46"))
				aSelect.Add("fv.[UserDefinedField46] as UserDefinedField46");

			if (alSelect.Contains("UDF47"))
				aSelect.Add("fv.[UserDefinedField47] as UserDefinedField47");

			if (alSelect.Contains("UDF48"))
				aSelect.Add("fv.[UserDefinedField48] as UserDefinedField48");

			if (alSelect.Contains("UDF49"))
				aSelect.Add("fv.[UserDefinedField49] as UserDefinedField49");

			// The numbering is contiguous, so field n is selected by token "UDFn" and aliased as
			// UserDefinedFieldn.
			if (alSelect.Contains("UDF50"))
				aSelect.Add("fv.[UserDefinedField50] as UserDefinedField50");

			if (alSelect.Contains("UDF51"))
				aSelect.Add("fv.[UserDefinedField51] as UserDefinedField51");

			if (alSelect.Contains("UDF52"))
				aSelect.Add("fv.[UserDefinedField52] as UserDefinedField52");

			if (alSelect.Contains("UDF53"))
				aSelect.Add("fv.[UserDefinedField53] as UserDefinedField53");

			if (alSelect.Contains("UDF54"))
				aSelect.Add("fv.[UserDefinedField54] as UserDefinedField54");

			if (alSelect.Contains("UDF55"))
				aSelect.Add("fv.[UserDefinedField55] as UserDefinedField55");

			if (alSelect.Contains("UDF56"))
				aSelect.Add("fv.[UserDefinedField56] as UserDefinedField56");

			if (alSelect.Contains("UDF57"))
				aSelect.Add("fv.[UserDefinedField57] as UserDefinedField57");

			if (alSelect.Contains("UDF58"))
				aSelect.Add("fv.[UserDefinedField58] as UserDefinedField58");

			if (alSelect.Contains("UDF59"))
				aSelect.Add("fv.[UserDefinedField59] as UserDefinedField59");

			if (alSelect.Contains("UDF60"))
				aSelect.Add("fv.[UserDefinedField60] as UserDefinedField60");

			if (alSelect.Contains("UDF61"))
				aSelect.Add("fv.[UserDefinedField61] as UserDefinedField61");

			if (alSelect.Contains("UDF62"))
				aSelect.Add("fv.[UserDefinedField62] as UserDefinedField62");

			if (alSelect.Contains("UDF63"))
				aSelect.Add("fv.[UserDefinedField63] as UserDefinedField63");

			if (alSelect.Contains("UDF64"))
				aSelect.Add("fv.[UserDefinedField64] as UserDefinedField64");

			if (alSelect.Contains("UDF65"))
				aSelect.Add("fv.[UserDefinedField65] as UserDefinedField65");

			if (alSelect.Contains("UDF66"))
				aSelect.Add("fv.[UserDefinedField66] as UserDefinedField66");

			if (alSelect.Contains("UDF67"))
				aSelect.Add("fv.[UserDefinedField67] as UserDefinedField67");

			if (alSelect.Contains("UDF68"))
				aSelect.Add("fv.[UserDefinedField68] as UserDefinedField68");

			if (alSelect.Contains("UDF69"))
				aSelect.Add("fv.[UserDefinedField69] as UserDefinedField69");

			if (alSelect.Contains("UDF70"))
				aSelect.Add("fv.[UserDefinedField70] as UserDefinedField70");

			if (alSelect.Contains("UDF71"))
				aSelect.Add("fv.[UserDefinedField71] as UserDefinedField71");

			if (alSelect.Contains("UDF72"))
				aSelect.Add("fv.[UserDefinedField72] as UserDefinedField72");

			if (alSelect.Contains("UDF73"))
				aSelect.Add("fv.[UserDefinedField73] as UserDefinedField73");

			if (alSelect.Contains("UDF74"))
				aSelect.Add("fv.[UserDefinedField74] as UserDefinedField74");

			if (alSelect.Contains("UDF75"))
				aSelect.Add("fv.[UserDefinedField75] as UserDefinedField75");

			if (alSelect.Contains("UDF76"))
				aSelect.Add("fv.[UserDefinedField76] as UserDefinedField76");

			if (alSelect.Contains("UDF77"))
				aSelect.Add("fv.[UserDefinedField77] as UserDefinedField77");

			if (alSelect.Contains("UDF78"))
				aSelect.Add("fv.[UserDefinedField78] as UserDefinedField78");

			if (alSelect.Contains("UDF79"))
				aSelect.Add("fv.[UserDefinedField79] as UserDefinedField79");

			if (alSelect.Contains("UDF80"))
				aSelect.Add("fv.[UserDefinedField80] as UserDefinedField80");

			if (alSelect.Contains("UDF81"))
				aSelect.Add("fv.[UserDefinedField81] as UserDefinedField81");

			if (alSelect.Contains("UDF82"))
				aSelect.Add("fv.[UserDefinedField82] as UserDefinedField82");

			if (alSelect.Contains("UDF83"))
				aSelect.Add("fv.[UserDefinedField83] as UserDefinedField83");

			if (alSelect.Contains("UDF84"))
				aSelect.Add("fv.[UserDefinedField84] as UserDefinedField84");

			if (alSelect.Contains("UDF85"))
				aSelect.Add("fv.[UserDefinedField85] as UserDefinedField85");

			if (alSelect.Contains("UDF86"))
				aSelect.Add("fv.[UserDefinedField86] as UserDefinedField86");

			if (alSelect.Contains("UDF87"))
				aSelect.Add("fv.[UserDefinedField87] as UserDefinedField87");

			if (alSelect.Contains("UDF88"))
				aSelect.Add("fv.[UserDefinedField88] as UserDefinedField88");

			if (alSelect.Contains("UDF89"))
				aSelect.Add("fv.[UserDefinedField89] as UserDefinedField89");

			if (alSelect.Contains("UDF90"))
				aSelect.Add("fv.[UserDefinedField90] as UserDefinedField90");

			if (alSelect.Contains("UDF91"))
				aSelect.Add("fv.[UserDefinedField91] as UserDefinedField91");

			if (alSelect.Contains("UDF92"))
				aSelect.Add("fv.[UserDefinedField92] as UserDefinedField92");

			if (alSelect.Contains("UDF93"))
				aSelect.Add("fv.[UserDefinedField93] as UserDefinedField93");

			if (alSelect.Contains("UDF94"))
				aSelect.Add("fv.[UserDefinedField94] as UserDefinedField94");

			if (alSelect.Contains("UDF95"))
				aSelect.Add("fv.[UserDefinedField95] as UserDefinedField95");

			if (alSelect.Contains("UDF96"))
				aSelect.Add("fv.[UserDefinedField96] as UserDefinedField96");

			if (alSelect.Contains("UDF97"))
				aSelect.Add("fv.[UserDefinedField97] as UserDefinedField97");

			if (alSelect.Contains("UDF98"))
				aSelect.Add("fv.[UserDefinedField98] as UserDefinedField98");

			if (alSelect.Contains("UDF99"))
				aSelect.Add("fv.[UserDefinedField99] as UserDefinedField99");

			// Highest field handled; a token such as "UDF101" matches no check and is dropped,
			// although its substring still makes ReplaceFrom add the fv join.
			if (alSelect.Contains("UDF100"))
				aSelect.Add("fv.[UserDefinedField100] as UserDefinedField100");

			// Each expression is followed by a comma, and the trailing one is removed below.
			StringBuilder sb = new StringBuilder();

			foreach (String s in aSelect)
			{
				sb.Append(s + ",");
			}

			// Cutting the last character removes the trailing comma; when no token matched, the
			// builder is empty and an empty string is returned.
			if (sb.Length > 0)
				return sb.ToString().Substring(0, sb.Length - 1);
			else
				return sb.ToString();
        }

        /// <summary>
        /// Rewrites a condition string in which each column token sits in square brackets into SQL
        /// using the dynamic query's aliases. Example: "[CCreditLimit] &gt; 100 and [UDF3] = 'x'"
        /// first becomes "[custC.C_Credit_Limit] &gt; 100 and [fv.[UserDefinedField3]] = 'x'", then
        /// all brackets are stripped, then brackets are put back around the user-defined field,
        /// giving "custC.C_Credit_Limit &gt; 100 and fv.[UserDefinedField3] = 'x'".
        /// </summary>
        public string ReplaceWhere(string stringselect)
        {
            // Start and end positions are collected in separate lists and paired by index, so the
            // i-th '[' is taken to close at the i-th ']'. This assumes no nesting and equal
            // counts; with fewer ']' than '[' the pairing loop reads past the end list and throws.
            ArrayList alStartIndexes = new ArrayList();
            ArrayList alEndIndexes = new ArrayList();
            // alText and alScrambleText are parallel: entry i of each holds the same bracketed
            // item before and after mapping.
            ArrayList alText = new ArrayList();
            ArrayList alScrambleText = new ArrayList();

            //figure out where the where clause items start.
            int searchFrom = 0;
            int foundAt = 0;

            // Records every '[' position; the loop stops when IndexOf returns -1 or the search
            // passes the end of the string.
            while (searchFrom < stringselect.Length && foundAt > -1)
            {
                foundAt = stringselect.IndexOf('[', searchFrom);

                if (foundAt == -1)
                {
                    break;
                }
                alStartIndexes.Add(foundAt);

                searchFrom = foundAt + 1;
            }

            //figure out where the where clause items end.
            searchFrom = 0;
            foundAt = 0;

            // Same scan for ']' positions, restarted from the beginning of the string.
            while (searchFrom < stringselect.Length && foundAt > -1)
            {
                foundAt = stringselect.IndexOf(']', searchFrom);

                if (foundAt == -1)
                {
                    break;
                }
                alEndIndexes.Add(foundAt);

                searchFrom = foundAt + 1;
            }

            //add the text to the arraylist
            for (int i = 0; i < alStartIndexes.Count; i++)
            {
                // Takes the item with both brackets, so "[CCreditLimit]" is start to end
                // inclusive, a length of end minus start plus one.
                String Text = stringselect.Substring((int) alStartIndexes[i],
                                (int) alEndIndexes[i] - (int) alStartIndexes[i] + 1);
                
                alText.Add(Text);
                // ReplaceCompare receives the bracketed text and replaces only the name inside it,
                // so its result keeps the brackets, e.g. "[custC.C_Credit_Limit]"; a name it does
                // not know yields an empty string.
                alScrambleText.Add(ReplaceCompare(Text));
            }

            String TempScramble = stringselect;

            //Replace the criteria with the actual table name
            for (int i = 0; i < alText.Count; i++)
            {
                // String.Replace swaps every occurrence, so an item repeated in the condition is
                // fully rewritten on its first pass and later passes find nothing left to change.
                TempScramble = TempScramble.Replace((String)alText[i],
                                        (String)alScrambleText[i]);
            }

            // Removes every bracket in the string, including those ReplaceCompare placed around
            // UserDefinedField names and any inside literal values.
            String result = TempScramble.Replace("[", "").Replace("]", "");

            //This puts a [ in before the field name.
            searchFrom = 0;
            foundAt = 0;

            // Puts a '[' after each "fv." so the user-defined field names are bracketed again;
            // every occurrence of "fv." is treated this way, wherever it appears.
            while (searchFrom < result.Length && foundAt > -1)
            {
                foundAt = result.IndexOf("fv.", searchFrom);

                if (foundAt == -1)
                {
                    break;
                }
                // Inserting shifts the rest of the string right by one, so the next search starts
                // past "fv.[" at foundAt + 4 and does not find the same reference again.
                result = result.Insert(foundAt + 3, "[");
                
                searchFrom = foundAt + 4;
            }

            //This puts a ] in after the field name
            searchFrom = 0;
            foundAt = 0;
			
            while (searchFrom < result.Length && foundAt > -1)
            {
                // Closes each reopened field name; the bracket goes just before the next space
                // after the name.
                foundAt = result.IndexOf("fv.[UserDefinedField", searchFrom);

                if (foundAt == -1)
                {
                    break;
                }
                // Searching from foundAt + 4 skips "fv.[". If no space follows the field name, for
                // example when it ends the string, no ']' is inserted and the scan stops.
                int fieldEnd = result.IndexOf(" ", foundAt + 4);

                if (fieldEnd == -1)
                {
                    break;
                }

                result = result.Insert(fieldEnd, "]");

                // Continue after the space that follows the newly inserted bracket, since the
                // insert moved that space one place right.
                searchFrom = fieldEnd + 1;

            }
			
			return result;
        }

        /// <summary>
        /// Maps one bracketed token to the SQL expression it stands for. Every rule tests and
        /// replaces on the original input and overwrites ReturnString, so only the last matching
        /// rule's output is returned. The rule order breaks ties: a name containing a shorter one
        /// is tested later so its mapping wins. Example: "[CCustomerTypeId]" first matches
        /// CCustomerType, giving "[ct.DescriptionId]", then CCustomerTypeId, giving
        /// "[custC.C_Customer_Type_ID]", which is returned. With no match the result is
        /// String.Empty.
        /// </summary>
        private string ReplaceCompare(string select)
        {
            String ReturnString = String.Empty;

            // The tests are ordinal and case-sensitive substring checks, so the token must match a
            // rule's name exactly in case, though other text around it is carried through
            // unchanged.
            if (select.Contains("Inactive"))
            {
                ReturnString = select.Replace("Inactive",
                                        "custl.L_Inactive");
            }

            if (select.Contains("PartyId"))
            {
                ReturnString = select.Replace("PartyId",
                                        "p.Party_ID");
            }

            if (select.Contains("EPoRequired"))
            {
                ReturnString = select.Replace("EPoRequired",
                                        "custE.E_PO_Required");
            }

            if (select.Contains("ECreditLimit"))
            {
                ReturnString = select.Replace("ECreditLimit",
                                        "custE.E_Credit_Limit");
            }

            if (select.Contains("EProspect"))
            {
                ReturnString = select.Replace("EProspect",
                                        "custE.E_Prospect");
            }

            if (select.Contains("ECreditRating"))
            {
                ReturnString = select.Replace("ECreditRating",
                                        "cr.Description");
            }

            if (select.Contains("CResellerNumber"))
            {
                ReturnString = select.Replace("CResellerNumber",
                                        "custC.C_Reseller_Number");
            }

            if (select.Contains("CTaxExemptExpiration"))
            {
                ReturnString = select.Replace("CTaxExemptExpiration",
                                        "custC.C_TaxExemptExpiration");
            }

            if (select.Contains("CCreditLimit"))
            {
                ReturnString = select.Replace("CCreditLimit",
                                        "custC.C_Credit_Limit");
            }

            // This rule and the CCustomerTypeId rule after it rely on their order; moving this one
            // below would return "ct.DescriptionId" for the longer token.
            if (select.Contains("CCustomerType"))
            {
                ReturnString = select.Replace("CCustomerType",
                                        "ct.Description");
            }

            if (select.Contains("CCustomerTypeId"))
            {
                ReturnString = select.Replace("CCustomerTypeId",
                                        "custC.C_Customer_Type_ID");
            }

            if (select.Contains("CReferenceId"))
            {
                ReturnString = select.Replace("CReferenceId",
                                        "custC.C_Reference_ID");
            }

            // The three balance rules put the function call inline, so a condition on the balance
            // evaluates it per row at query time with the row's party and company.
            if (select.Contains("CBalance"))
            {
                ReturnString = select.Replace("CBalance",
                                        "dbo.CalcCustomerBalance(p.Party_ID, ecl.Company_ID, GETDATE())");
            }

            // "CRemainingBalanceAmount" and "CRemainingBalancePercent" do not contain "CBalance",
            // so these rules never collide with the one above.
            if (select.Contains("CRemainingBalanceAmount"))
            {
                ReturnString = select.Replace("CRemainingBalanceAmount",
                                        "dbo.CalcCustomerRemainingBalanceAmount(p.Party_ID, ecl.Company_ID, GETDATE())");
            }

            if (select.Contains("CRemainingBalancePercent"))
            {
                ReturnString = select.Replace("CRemainingBalancePercent",
                                        "dbo.CalcCustomerRemainingBalancePercent(p.Party_ID, ecl.Company_ID, GETDATE())");
            }

            if (select.Contains("LRateCodeOverride"))
            {
                ReturnString = select.Replace("LRateCodeOverride",
                                        "custL.L_RateCodeOverride");
            }

            if (select.Contains("CEmailStatement"))
            {
                ReturnString = select.Replace("CEmailStatement",
                                        "custC.C_EmailStatement");
            }

            if (select.Contains("CStatementEmailAddress"))
            {
                ReturnString = select.Replace("CStatementEmailAddress",
                                        "custC.C_StatementEmailAddress");
            }

            if (select.Contains("CNoteStatementEmailAddress"))
            {
                ReturnString = select.Replace("CNoteStatementEmailAddress",
                                        "custC.C_NoteStatementEmailAddress");
            }

            if (select.Contains("LPOSInvoiceEmailAddress"))
            {
                ReturnString = select.Replace("LPOSInvoiceEmailAddress",
                                        "custL.L_POSInvoiceEmailAddress");
            }

            if (select.Contains("LWGInvoiceEmailAddress"))
            {
                ReturnString = select.Replace("LWGInvoiceEmailAddress",
                                        "custL.L_WGInvoiceEmailAddress");
            }

            if (select.Contains("LServiceInvoiceEmailAddress"))
            {
                ReturnString = select.Replace("LServiceInvoiceEmailAddress",
                                        "custL.L_ServiceInvoiceEmailAddress");
            }

            if (select.Contains("LLeaseInvoiceEmailAddress"))
            {
                ReturnString = select.Replace("LLeaseInvoiceEmailAddress",
                                        "custL.L_LeaseInvoiceEmailAddress");
            }

            if (select.Contains("LRentalInvoiceEmailAddress"))
            {
                ReturnString = select.Replace("LRentalInvoiceEmailAddress",
                                        "custL.L_RentalInvoiceEmailAddress");
            }

            if (select.Contains("LastPOSTransaction"))
            {
                ReturnString = select.Replace("LastPOSTransaction",
                                        "custE.E_LastPOSTransactionDate");
            }

            if (select.Contains("CMasterStatement"))
            {
                ReturnString = select.Replace("CMasterStatement",
                                        "custC.C_MasterStatement");
            }

            if (select.Contains("CGroupID"))
            {
                ReturnString = select.Replace("CGroupID",
                                        "consol.MasterID");
            }

            // The CCustomerSinceString rule after this one also matches its token; both map to the
            // same column, so the result is the same either way.
            if (select.Contains("CCustomerSince"))
            {
                ReturnString = select.Replace("CCustomerSince",
                                        "custC.C_Customer_Since");
            }

            if (select.Contains("CCustomerSinceString"))
            {
                ReturnString = select.Replace("CCustomerSinceString",
                                        "custC.C_Customer_Since");
            }

            if (select.Contains("CFinanceChargeOverride"))
            {
                ReturnString = select.Replace("CFinanceChargeOverride",
                                        "custC.C_Finance_Charge_Override");
            }

            // Placed before the CTaxStatusId rule so that, for the longer token, the id mapping
            // overwrites the description mapping.
            if (select.Contains("CTaxStatus"))
            {
                ReturnString = select.Replace("CTaxStatus",
                                        "ts.Description");
            }

            if (select.Contains("CTaxStatusId"))
            {
                ReturnString = select.Replace("CTaxStatusId",
                                        "custC.C_Tax_Status_ID");
            }

            if (select.Contains("CPrimaryInsurance_ID"))
            {
                ReturnString = select.Replace("CPrimaryInsurance_ID",
                                        "custC.C_PrimaryInsurance_ID");
            }

            if (select.Contains("CSecondaryInsurance_ID"))
            {
                ReturnString = select.Replace("CSecondaryInsurance_ID",
                                        "custC.C_SecondaryInsurance_ID");
            }

            // Same ordering as the tax status pair: the LSalespersonId rule below wins for the
            // longer token.
            if (select.Contains("LSalesperson"))
            {
                ReturnString = select.Replace("LSalesperson",
                                        "salesP.Organization_Name");
            }

            if (select.Contains("LSalespersonId"))
            {
                ReturnString = select.Replace("LSalespersonId",
                                        "custL.L_Salesperson_ID");
            }

            // LPriceLevel and PriceLevelId do not contain each other, so these two rules are
            // independent of their order.
            if (select.Contains("LPriceLevel"))
            {
                ReturnString = select.Replace("LPriceLevel",
                                        "pl.Description");
            }

            if (select.Contains("PriceLevelId"))
            {
                ReturnString = select.Replace("PriceLevelId",
                                        "custL.L_Price_Level_ID");
            }

            if (select.Contains("LPaymentTermsType"))
            {
                ReturnString = select.Replace("LPaymentTermsType",
                                        "pt.Description");
            }

            if (select.Contains("PaymentTermTypeId"))
            {
                ReturnString = select.Replace("PaymentTermTypeId",
                                        "custL.L_Payment_Terms_Type_ID");
            }

            if (select.Contains("LDiscountPartsCounter"))
            {
                ReturnString = select.Replace("LDiscountPartsCounter",
                                        "custL.L_Discount_Parts_Counter");
            }

            if (select.Contains("LDiscountPartsRepairOrder"))
            {
                ReturnString = select.Replace("LDiscountPartsRepairOrder",
                                        "custL.L_Discount_Parts_Repair_Order");
            }

            if (select.Contains("LDiscountLaborRepairOrder"))
            {
                ReturnString = select.Replace("LDiscountLaborRepairOrder",
                                        "custL.L_Discount_Labor_Repair_Order");
            }

            if (select.Contains("LTaxGroupOverrideID"))
            {
                ReturnString = select.Replace("LTaxGroupOverrideID",
                                        "custL.L_TaxGroupOverrideID");
            }

            if (select.Contains("ExcludeFromFinChg"))
            {
                ReturnString = select.Replace("ExcludeFromFinChg",
                                        "custC.C_ExcludeFromFinChg");
            }

            if (select.Contains("TaxGroupOverrideName"))
            {
                ReturnString = select.Replace("TaxGroupOverrideName",
                                        "stgOR.Name");
            }

            if (select.Contains("ShipToTaxGroup"))
            {
                ReturnString = select.Replace("ShipToTaxGroup",
                                        "stg.Name");
            }

            //UDF fields
            if (select.Contains("UDF1"))
            {
                // The UDF rules run in ascending order and shorter numbers are substrings of
                // longer ones. Example: "[UDF12]" first matches UDF1, giving
                // "[fv.[UserDefinedField1]2]", then matches UDF12, whose output
                // "[fv.[UserDefinedField12]]" replaces it and is returned.
                ReturnString = select.Replace("UDF1",
                                        "fv.[UserDefinedField1]");
            }

            if (select.Contains("UDF2"))
            {
                ReturnString = select.Replace("UDF2",
                                        "fv.[UserDefinedField2]");
            }

            if (select.Contains("UDF3"))
            {
                ReturnString = select.Replace("UDF3",
                                        "fv.[UserDefinedField3]");
            }

            if (select.Contains("UDF4"))
            {
                ReturnString = select.Replace("UDF4",
                                        "fv.[UserDefinedField4]");
            }

            if (select.Contains("UDF5"))
            {
                ReturnString = select.Replace("UDF5",
                                        "fv.[UserDefinedField5]");
            }

            if (select.Contains("UDF6"))
            {
                ReturnString = select.Replace("UDF6",
                                        "fv.[UserDefinedField6]");
            }

            if (select.Contains("UDF7"))
            {
                ReturnString = select.Replace("UDF7",
                                        "fv.[UserDefinedField7]");
            }

            if (select.Contains("UDF8"))
            {
                ReturnString = select.Replace("UDF8",
                                        "fv.[UserDefinedField8]");
            }

            if (select.Contains("UDF9"))
            {
                ReturnString = select.Replace("UDF9",
                                        "fv.[UserDefinedField9]");
            }

            // UDF10 overwrites the result of the UDF1 rule for its own token, and is itself
            // overwritten by UDF100 for that longer token.
            if (select.Contains("UDF10"))
            {
                ReturnString = select.Replace("UDF10",
                                        "fv.[UserDefinedField10]");
            }

            if (select.Contains("UDF11"))
            {
                ReturnString = select.Replace("UDF11",
                                        "fv.[UserDefinedField11]");
            }

            if (select.Contains("UDF12"))
            {
                ReturnString = select.Replace("UDF12",
                                        "fv.[UserDefinedField12]");
            }

            if (select.Contains("UDF13"))
            {
                ReturnString = select.Replace("UDF13",
                                        "fv.[UserDefinedField13]");
            }

            if (select.Contains("UDF14"))
            {
                ReturnString = select.Replace("UDF14",
                                        "fv.[UserDefinedField14]");
            }

            if (select.Contains("UDF15"))
            {
                ReturnString = select.Replace("UDF15",
                                        "fv.[UserDefinedField15]");
            }

            if (select.Contains("UDF16"))
            {
                ReturnString = select.Replace("UDF16",
                                        "fv.[UserDefinedField16]");
            }

            if (select.Contains("UDF17"))
            {
                ReturnString = select.Replace("UDF17",
                                        "fv.[UserDefinedField17]");
            }

            if (select.Contains("UDF18"))
            {
                ReturnString = select.Replace("UDF18",
                                        "fv.[UserDefinedField18]");
            }

            if (select.Contains("UDF19"))
            {
                ReturnString = select.Replace("UDF19",
                                        "fv.[UserDefinedField19]");
            }

            if (select.Contains("UDF20"))
            {
                ReturnString = select.Replace("UDF20",
                                        "fv.[UserDefinedField20]");
            }

            if (select.Contains("UDF21"))
            {
                ReturnString = select.Replace("UDF21",
                                        "fv.[UserDefinedField21]");
            }

            if (select.Contains("UDF22"))
            {
                ReturnString = select.Replace("UDF22",
                                        "fv.[UserDefinedField22]");
            }

            if (select.Contains("UDF23"))
            {
                ReturnString = select.Replace("UDF23",
                                        "fv.[UserDefinedField23]");
            }

            if (select.Contains("UDF24"))
            {
                ReturnString = select.Replace("UDF24",
                                        "fv.[UserDefinedField24]");
            }

            if (select.Contains("UDF25"))
            {
                ReturnString = select.Replace("UDF25",
                                        "fv.[UserDefinedField25]");
            }

            if (select.Contains("UDF26"))
            {
                ReturnString = select.Replace("UDF26",
                                        "fv.[UserDefinedField26]");
            }

            if (select.Contains("UDF27"))
            {
                ReturnString = select.Replace("UDF27",
                                        "fv.[UserDefinedField27]");
            }

            if (select.Contains("UDF28"))
            {
                ReturnString = select.Replace("UDF28",
                                        "fv.[UserDefinedField28]");
            }

            if (select.Contains("UDF29"))
            {
                ReturnString = select.Replace("UDF29",
                                        "fv.[UserDefinedField29]");
            }

            if (select.Contains("UDF30"))
            {
                ReturnString = select.Replace("UDF30",
                                        "fv.[UserDefinedField30]");
            }

            if (select.Contains("UDF31"))
            {
                ReturnString = select.Replace("UDF31",
                                        "fv.[UserDefinedField31]");
            }

            if (select.Contains("UDF32"))
            {
                ReturnString = select.Replace("UDF32",
                                        "fv.[UserDefinedField32]");
            }

            if (select.Contains("UDF33"))
            {
                ReturnString = select.Replace("UDF33",
                                        "fv.[UserDefinedField33]");
            }

            if (select.Contains("UDF34"))
            {
                ReturnString = select.Replace("UDF34",
                                        "fv.[UserDefinedField34]");
            }

            if (select.Contains("UDF35"))
            {
                ReturnString = select.Replace("UDF35",
                                        "fv.[UserDefinedField35]");
            }

            if (select.Contains("UDF36"))
            {
                ReturnString = select.Replace("UDF36",
                                        "fv.[UserDefinedField36]");
            }

            if (select.Contains("UDF37"))
            {
                ReturnString = select.Replace("UDF37",
                                        "fv.[UserDefinedField37]");
            }

            if (select.Contains("UDF38"))
            {
                ReturnString = select.Replace("UDF38",
                                        "fv.[UserDefinedField38]");
            }

            if (select.Contains("UDF39"))
            {
                ReturnString = select.Replace("UDF39",
                                        "fv.[UserDefinedField39]");
            }

            if (select.Contains("UDF40"))
            {
                // The pattern continues to 100: for any token "UDFn", the last rule that matches
                // is the one for n itself, because every shorter prefix is tested earlier.
                ReturnString = select.Replace("UDF40",
                                        "fv.[UserDefinedField40]");
            }

            if (select.Contains("UDF41"))
            {
                ReturnString = select.Replace("UDF41",
                                        "fv.[UserDefinedField41]");
            }

            if (select.Contains("UDF42"))
            {
                ReturnString = select.Replace("UDF42",
                                        "fv.[UserDefinedField42]");
            }

            if (select.Contains("UDF43"))
            {
                ReturnString = select.Replace("UDF43",
                                        "fv.[UserDefinedField43]");
            }

            if (select.Contains("UDF44"))
            {
                ReturnString = select.Replace("UDF44",
                                        "fv.[UserDefinedField44]");
            }

            if (select.Contains("UDF45"))
            {
                ReturnString = select.Replace("UDF45",
                                        "fv.[UserDefinedField45]");
            }

            if (select.Contains("UDF46"))
            {
                ReturnString = select.Replace("UDF46",
                                        "fv.[UserDefinedField46]");
            }

            if (select.Contains("UDF47"))
            {
                ReturnString = select.Replace("UDF47",
                                        "fv.[UserDefinedField47]");
            }

            if (select.Contains("UDF48"))
            {
                ReturnString = select.Replace("UDF48",
                                        "fv.[UserDefinedField48]");
            }

            if (select.Contains("UDF49"))
            {
                ReturnString = select.Replace("UDF49",
                                        "fv.[UserDefinedField49]");
            }

            if (select.Contains("UDF50"))
            {
                ReturnString = select.Replace("UDF50",
                                        "fv.[UserDefinedField50]");
            }

            if (select.Contains("UDF51"))
            {
                ReturnString = select.Replace("UDF51",
                                        "fv.[UserDefinedField51]");
            }

            if (select.Contains("UDF52"))
            {
                ReturnString = select.Replace("UDF52",
                                        "fv.[UserDefinedField52]");
            }

            if (select.Contains("UDF53"))
            {
                ReturnString = select.Replace("UDF53",
                                        "fv.[UserDefinedField53]");
            }

            if (select.Contains("UDF54"))
            {
                ReturnString = select.Replace("UDF54",
                                        "fv.[UserDefinedField54]");
            }

            if (select.Contains("UDF55"))
            {
                ReturnString = select.Replace("UDF55",
                                        "fv.[UserDefinedField55]");
            }

            if (select.Contains("UDF56"))
            {
                ReturnString = select.Replace("UDF56",
                                        "fv.[UserDefinedField56]");
            }

            if (select.Contains("UDF57"))
            {
                ReturnString = select.Replace("UDF57",
                                        "fv.[UserDefinedField57]");
            }

            if (select.Contains("UDF58"))
            {
                ReturnString = select.Replace("UDF58",
                                        "fv.[UserDefinedField58]");
            }

            if (select.Contains("UDF59"))
            {
                ReturnString = select.Replace("UDF59",
                                        "fv.[UserDefinedField59]");
            }

            if (select.Contains("UDF60"))
            {
                ReturnString = select.Replace("UDF60",
                                        "fv.[UserDefinedField60]");
            }

            if (select.Contains("UDF61"))
            {
                ReturnString = select.Replace("UDF61",
                                        "fv.[UserDefinedField61]");
            }

            if (select.Contains("UDF62"))
            {
                ReturnString = select.Replace("UDF62",
                                        "fv.[UserDefinedField62]");
            }

            if (select.Contains("UDF63"))
            {
                ReturnString = select.Replace("UDF63",
                                        "fv.[UserDefinedField63]");
            }

            if (select.Contains("UDF64"))
            {
                ReturnString = select.Replace("UDF64",
                                        "fv.[UserDefinedField64]");
            }

            if (select.Contains("UDF65"))
            {
                ReturnString = select.Replace("UDF65",
                                        "fv.[UserDefinedField65]");
            }

            if (select.Contains("UDF66"))
            {
                ReturnString = select.Replace("UDF66",
                                        "fv.[UserDefinedField66]");
            }

            if (select.Contains("UDF67"))
            {
                ReturnString = select.Replace("UDF67",
                                        "fv.[UserDefinedField67]");
            }

            if (select.Contains("UDF68"))
            {
                ReturnString = select.Replace("UDF68",
                                        "fv.[UserDefinedField68]");
            }

            if (select.Contains("UDF69"))
            {
                ReturnString = select.Replace("UDF69",
                                        "fv.[UserDefinedField69]");
            }

            if (select.Contains("UDF70"))
            {
                ReturnString = select.Replace("UDF70",
                                        "fv.[UserDefinedField70]");
            }

            if (select.Contains("UDF71"))
            {
                ReturnString = select.Replace("UDF71",
                                        "fv.[UserDefinedField71]");
            }

            if (select.Contains("UDF72"))
            {
                ReturnString = select.Replace("UDF72",
                                        "fv.[UserDefinedField72]");
            }

            if (select.Contains("UDF73"))
            {
                ReturnString = select.Replace("UDF73",
                                        "fv.[UserDefinedField73]");
            }

            if (select.Contains("UDF74"))
            {
                ReturnString = select.Replace("UDF74",
                                        "fv.[UserDefinedField74]");
            }

            if (select.Contains("UDF75"))
            {
                ReturnString = select.Replace("UDF75",
                                        "fv.[UserDefinedField75]");
            }

            if (select.Contains("UDF76"))
            {
                ReturnString = select.Replace("UDF76",
                                        "fv.[UserDefinedField76]");
            }

            if (select.Contains("UDF77"))
            {
                ReturnString = select.Replace("UDF77",
                                        "fv.[UserDefinedField77]");
            }

            if (select.Contains("UDF78"))
            {
                ReturnString = select.Replace("UDF78",
                                        "fv.[UserDefinedField78]");
            }

            if (select.Contains("UDF79"))
            {
                ReturnString = select.Replace("UDF79",
                                        "fv.[UserDefinedField79]");
            }

            if (select.Contains("UDF80"))
            {
                ReturnString = select.Replace("UDF80",
                                        "fv.[UserDefinedField80]");
            }

            if (select.Contains("UDF81"))
            {
                ReturnString = select.Replace("UDF81",
                                        "fv.[UserDefinedField81]");
            }

            if (select.Contains("UDF82"))
            {
                ReturnString = select.Replace("UDF82",
                                        "fv.[UserDefinedField82]");
            }

            if (select.Contains("UDF83"))
            {
                ReturnString = select.Replace("UDF83",
                                        "fv.[UserDefinedField83]");
            }

            if (select.Contains("UDF84"))
            {
                ReturnString = select.Replace("UDF84",
                                        "fv.[UserDefinedField84]");
            }

            if (select.Contains("UDF85"))
            {
                ReturnString = select.Replace("UDF85",
                                        "fv.[UserDefinedField85]");
            }

            if (select.Contains("UDF86"))
            {
                ReturnString = select.Replace("UDF86",
                                        "fv.[UserDefinedField86]");
            }

            if (select.Contains("UDF87"))
            {
                ReturnString = select.Replace("UDF87",
                                        "fv.[UserDefinedField87]");
            }

            if (select.Contains("UDF88"))
            {
                ReturnString = select.Replace("UDF88",
                                        "fv.[UserDefinedField88]");
            }

            if (select.Contains("UDF89"))
            {
                ReturnString = select.Replace("UDF89",
                                        "fv.[UserDefinedField89]");
            }

            if (select.Contains("UDF90"))
            {
                ReturnString = select.Replace("UDF90",
                                        "fv.[UserDefinedField90]");
            }

            if (select.Contains("UDF91"))
            {
                ReturnString = select.Replace("UDF91",
                                        "fv.[UserDefinedField91]");
            }

            if (select.Contains("UDF92"))
            {
                ReturnString = select.Replace("UDF92",
                                        "fv.[UserDefinedField92]");
            }

            if (select.Contains("UDF93"))
            {
                ReturnString = select.Replace("UDF93",
                                        "fv.[UserDefinedField93]");
            }

            if (select.Contains("UDF94"))
            {
                ReturnString = select.Replace("UDF94",
                                        "fv.[UserDefinedField94]");
            }

            if (select.Contains("UDF95"))
            {
                ReturnString = select.Replace("UDF95",
                                        "fv.[UserDefinedField95]");
            }

            if (select.Contains("UDF96"))
            {
                ReturnString = select.Replace("UDF96",
                                        "fv.[UserDefinedField96]");
            }

            if (select.Contains("UDF97"))
            {
                ReturnString = select.Replace("UDF97",
                                        "fv.[UserDefinedField97]");
            }

            if (select.Contains("UDF98"))
            {
                ReturnString = select.Replace("UDF98",
                                        "fv.[UserDefinedField98]");
            }

            if (select.Contains("UDF99"))
            {
                ReturnString = select.Replace("UDF99",
                                        "fv.[UserDefinedField99]");
            }

            if (select.Contains("UDF100"))
            {
                // Last of the UDF rules, so it wins over UDF1 and UDF10 for the token "UDF100".
                ReturnString = select.Replace("UDF100",
                                        "fv.[UserDefinedField100]");
            }

            //Customer address
            if (select.Contains("BilltoaddressAddress1"))
            {
                // The address rules use the same aliases as ReplaceSelect's address columns. Their
                // names share no substrings with each other or with earlier rules, so their order
                // does not matter.
                ReturnString = select.Replace("BilltoaddressAddress1",
                                        "AddrBT.Address1");
            }

            if (select.Contains("BilltoaddressAddress2"))
            {
                ReturnString = select.Replace("BilltoaddressAddress2",
                                        "AddrBT.Address2");
            }

            if (select.Contains("BilltoaddressCity"))
            {
                ReturnString = select.Replace("BilltoaddressCity",
                                        "AddrBT.City");
            }

            if (select.Contains("BilltoaddressState"))
            {
                ReturnString = select.Replace("BilltoaddressState",
                                        "AddrBT.State");
            }

            if (select.Contains("BilltoaddressPostalcode"))
            {
                ReturnString = select.Replace("BilltoaddressPostalcode",
                                        "AddrBT.Postal_Code");
            }

            if (select.Contains("BilltoaddressCounty"))
            {
                ReturnString = select.Replace("BilltoaddressCounty",
                                        "AddrBT.County");
            }

            if (select.Contains("BilltoaddressCountry"))
            {
                ReturnString = select.Replace("BilltoaddressCountry",
                                        "AddrBT.Country");
            }

            if (select.Contains("BusinessaddressAddress1"))
            {
                ReturnString = select.Replace("BusinessaddressAddress1",
                                        "AddrA.Address1");
            }

            if (select.Contains("BusinessaddressAddress2"))
            {
                ReturnString = select.Replace("BusinessaddressAddress2",
                                        "AddrA.Address2");
            }

            if (select.Contains("BusinessaddressCity"))
            {
                ReturnString = select.Replace("BusinessaddressCity",
                                        "AddrA.City");
            }

            if (select.Contains("BusinessaddressState"))
            {
                ReturnString = select.Replace("BusinessaddressState",
                                        "AddrA.State");
            }

            if (select.Contains("BusinessaddressPostalcode"))
            {
                ReturnString = select.Replace("BusinessaddressPostalcode",
                                        "AddrA.Postal_Code");
            }

            if (select.Contains("BusinessaddressCounty"))
            {
                ReturnString = select.Replace("BusinessaddressCounty",
                                        "AddrA.County");
            }

            if (select.Contains("BusinessaddressCountry"))
            {
                ReturnString = select.Replace("BusinessaddressCountry",
                                        "AddrA.Country");
            }

            if (select.Contains("HomeaddressAddress1"))
            {
                ReturnString = select.Replace("HomeaddressAddress1",
                                        "AddrH.Address1");
            }

            if (select.Contains("HomeaddressAddress2"))
            {
                ReturnString = select.Replace("HomeaddressAddress2",
                                        "AddrH.Address2");
            }

            if (select.Contains("HomeaddressCity"))
            {
                ReturnString = select.Replace("HomeaddressCity",
                                        "AddrH.City");
            }

            if (select.Contains("HomeaddressState"))
            {
                ReturnString = select.Replace("HomeaddressState",
                                        "AddrH.State");
            }

            if (select.Contains("HomeaddressPostalcode"))
            {
                ReturnString = select.Replace("HomeaddressPostalcode",
                                        "AddrH.Postal_Code");
            }

            if (select.Contains("HomeaddressCounty"))
            {
                ReturnString = select.Replace("HomeaddressCounty",
                                        "AddrH.County");
            }

            if (select.Contains("HomeaddressCountry"))
            {
                ReturnString = select.Replace("HomeaddressCountry",
                                        "AddrH.Country");
            }

            if (select.Contains("LegaladdressAddress1"))
            {
                ReturnString = select.Replace("LegaladdressAddress1",
                                        "AddrL.Address1");
            }

            if (select.Contains("LegaladdressAddress2"))
            {
                ReturnString = select.Replace("LegaladdressAddress2",
                                        "AddrL.Address2");
            }

            if (select.Contains("LegaladdressCity"))
            {
                ReturnString = select.Replace("LegaladdressCity",
                                        "AddrL.City");
            }

            if (select.Contains("LegaladdressState"))
            {
                ReturnString = select.Replace("LegaladdressState",
                                        "AddrL.State");
            }

            if (select.Contains("LegaladdressPostalcode"))
            {
                ReturnString = select.Replace("LegaladdressPostalcode",
                                        "AddrL.Postal_Code");
            }

            if (select.Contains("LegaladdressCounty"))
            {
                ReturnString = select.Replace("LegaladdressCounty",
                                        "AddrL.County");
            }

            if (select.Contains("LegaladdressCountry"))
            {
                ReturnString = select.Replace("LegaladdressCountry",
                                        "AddrL.Country");
            }

            if (select.Contains("OtheraddressAddress1"))
            {
                ReturnString = select.Replace("OtheraddressAddress1",
                                        "AddrO.Address1");
            }

            if (select.Contains("OtheraddressAddress2"))
            {
                ReturnString = select.Replace("OtheraddressAddress2",
                                        "AddrO.Address2");
            }

            if (select.Contains("OtheraddressCity"))
            {
                ReturnString = select.Replace("OtheraddressCity",
                                        "AddrO.City");
            }

            if (select.Contains("OtheraddressState"))
            {
                ReturnString = select.Replace("OtheraddressState",
                                        "AddrO.State");
            }

            if (select.Contains("OtheraddressPostalcode"))
            {
                ReturnString = select.Replace("OtheraddressPostalcode",
                                        "AddrO.Postal_Code");
            }

            if (select.Contains("OtheraddressCounty"))
            {
                ReturnString = select.Replace("OtheraddressCounty",
                                        "AddrO.County");
            }

            if (select.Contains("OtheraddressCountry"))
            {
                ReturnString = select.Replace("OtheraddressCountry",
                                        "AddrO.Country");
            }

            if (select.Contains("PostaladdressAddress1"))
            {
                ReturnString = select.Replace("PostaladdressAddress1",
                                        "Addrp.Address1");
            }

            if (select.Contains("PostaladdressAddress2"))
            {
                ReturnString = select.Replace("PostaladdressAddress2",
                                        "Addrp.Address2");
            }

            if (select.Contains("PostaladdressCity"))
            {
                ReturnString = select.Replace("PostaladdressCity",
                                        "Addrp.City");
            }

            if (select.Contains("PostaladdressState"))
            {
                ReturnString = select.Replace("PostaladdressState",
                                        "Addrp.State");
            }

            if (select.Contains("PostaladdressPostalcode"))
            {
                ReturnString = select.Replace("PostaladdressPostalcode",
                                        "Addrp.Postal_Code");
            }

            if (select.Contains("PostaladdressCounty"))
            {
                ReturnString = select.Replace("PostaladdressCounty",
                                        "Addrp.County");
            }

            if (select.Contains("PostaladdressCountry"))
            {
                ReturnString = select.Replace("PostaladdressCountry",
                                        "Addrp.Country");
            }

            if (select.Contains("WarehouseaddressAddress1"))
            {
                ReturnString = select.Replace("WarehouseaddressAddress1",
                                        "Addrw.Address1");
            }

            if (select.Contains("WarehouseaddressAddress2"))
            {
                ReturnString = select.Replace("WarehouseaddressAddress2",
                                        "Addrw.Address2");
            }

            if (select.Contains("WarehouseaddressCity"))
            {
                ReturnString = select.Replace("WarehouseaddressCity",
                                        "Addrw.City");
            }

            if (select.Contains("WarehouseaddressState"))
            {
                ReturnString = select.Replace("WarehouseaddressState",
                                        "Addrw.State");
            }

            if (select.Contains("WarehouseaddressPostalcode"))
            {
                ReturnString = select.Replace("WarehouseaddressPostalcode",
                                        "Addrw.Postal_Code");
            }

            if (select.Contains("WarehouseaddressCounty"))
            {
                ReturnString = select.Replace("WarehouseaddressCounty",
                                        "Addrw.County");
            }

            if (select.Contains("WarehouseaddressCountry"))
            {
                ReturnString = select.Replace("WarehouseaddressCountry",
                                        "Addrw.Country");
            }

            // Of the primary-contact tokens, only PrimarycontactTitle has a rule here; other
            // contact, phone and email tokens fall through to the empty result.
            if (select.Contains("PrimarycontactTitle"))
            {
                ReturnString = select.Replace("PrimarycontactTitle",
                                        "ConP.Title");
            }

            if (select.Contains("ShiptoaddressAddress1"))
            {
                ReturnString = select.Replace("ShiptoaddressAddress1",
                                        "ShipTo.Address1");
            }

            if (select.Contains("ShiptoaddressAddress2"))
            {
                ReturnString = select.Replace("ShiptoaddressAddress2",
                                        "ShipTo.Address2");
            }

            if (select.Contains("ShiptoaddressCity"))
            {
                ReturnString = select.Replace("ShiptoaddressCity",
                                        "ShipTo.City");
            }

            if (select.Contains("ShiptoaddressState"))
            {
                ReturnString = select.Replace("ShiptoaddressState",
                                        "ShipTo.State");
            }

            if (select.Contains("ShiptoaddressPostalcode"))
            {
                ReturnString = select.Replace("ShiptoaddressPostalcode",
                                        "ShipTo.Postal_Code");
            }

            if (select.Contains("ShiptoaddressCounty"))
            {
                ReturnString = select.Replace("ShiptoaddressCounty",
                                        "ShipTo.County");
            }

            if (select.Contains("ShiptoaddressCountry"))
            {
                ReturnString = select.Replace("ShiptoaddressCountry",
                                        "ShipTo.Country");
            }

            // Holds the last matching rule's output, or String.Empty when no rule matched.
            return ReturnString;
        }

        #region Server-side code

        /// <summary>
        /// Reached through Csla.DataPortal.Fetch with the criteria object a factory built.
        /// List-changed events are switched off while rows are added, so binding does not react to
        /// every Add, and switched back on after the connection is closed.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            this.RaiseListChangedEvents = false;
            // The using block closes and disposes the connection once ExecuteFetch returns or
            // throws.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Chooses one stored procedure from the criteria and loads its rows. The test order
        /// matters: IsDynamic first, then IsKubota and IsCondensed, whose criteria also have
        /// customerid 0, then customerid 0 without IsCustomerRef, then -1, then the reference
        /// lookup, and any other id last. Moving the customerid 0 test above the Kubota or
        /// condensed test would send those searches to the whole-list procedure.
        /// </summary>
        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using(SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // A timeout of 0 makes ADO.NET wait with no limit for the procedure to finish.
                cm.CommandTimeout = 0;
                if (criteria.IsDynamic)
                {
                    cm.CommandText = "GetDynamicCustomerList";
                    cm.Parameters.AddWithValue("@enterpriseid", criteria.enterpriseid);
                    cm.Parameters.AddWithValue("@companyid", criteria.companyid);
                    cm.Parameters.AddWithValue("@locationid", criteria.locationid);
                    // In the dynamic search the party id goes in as @customerid, alongside the @ID
                    // value.
                    cm.Parameters.AddWithValue("@customerid", criteria.customerid);
                    cm.Parameters.AddWithValue("@ID", criteria.ID);
                    // The text filters are cleaned into patterns, so empty values arrive as "%",
                    // while @PhoneEmail below is sent as given.
                    cm.Parameters.AddWithValue("@ID_LIKE", CleanParameter(criteria.ID_LIKE));
                    cm.Parameters.AddWithValue("@RefID", CleanParameter(criteria.RefID));
                    cm.Parameters.AddWithValue("@Name", CleanParameter(criteria.Name));
                    // Both parameters come from the same Select string, which keeps the generated
                    // columns and the joins for their aliases in step.
                    cm.Parameters.AddWithValue("@selectparam", this.ReplaceSelect(criteria.Select));
                    cm.Parameters.AddWithValue("@fromparam", this.ReplaceFrom(criteria.Select));
                    cm.Parameters.AddWithValue("@PhoneEmail", criteria.PhoneEmail);
                }
                else if (criteria.IsKubota)
                {
                    cm.CommandText = "GetCustomerListKubota";
                    cm.Parameters.AddWithValue("@enterpriseid", criteria.enterpriseid);
                    cm.Parameters.AddWithValue("@companyid", criteria.companyid);
                    cm.Parameters.AddWithValue("@locationid", criteria.locationid);
                    cm.Parameters.AddWithValue("@name", CleanParameter(criteria.Name));
                    cm.Parameters.AddWithValue("@address", CleanParameter(criteria.Address));
                    // Cleaning adds a further % to the already wrapped value, e.g. "%Ann%" becomes
                    // "%Ann%%".
                    cm.Parameters.AddWithValue("@PhoneEmail", CleanParameter(criteria.PhoneEmail));
                }
                else if (criteria.IsCondensed)
                {
                    cm.CommandText = "GetCustomerListCondensed";
                    cm.Parameters.AddWithValue("@enterpriseid", criteria.enterpriseid);
                    cm.Parameters.AddWithValue("@companyid", criteria.companyid);
                    cm.Parameters.AddWithValue("@locationid", criteria.locationid);
                    cm.Parameters.AddWithValue("@name", CleanParameter(criteria.Name));
                    cm.Parameters.AddWithValue("@address", CleanParameter(criteria.Address));
                    // This branch sends the phone or email value without cleaning or wildcards.
                    cm.Parameters.AddWithValue("@PhoneEmail", criteria.PhoneEmail);
                }
                else if (criteria.customerid == 0 && !criteria.IsCustomerRef) 
                {
                    // Reached by GetCustomerList with party id 0; the IsCustomerRef test keeps
                    // reference lookups, which also carry 0, out of this branch.
                    cm.CommandText = "RetrieveListForCustomerWithUDF";
                    cm.Parameters.AddWithValue("@enterpriseid", criteria.enterpriseid);
                    cm.Parameters.AddWithValue("@companyid", criteria.companyid);
                    cm.Parameters.AddWithValue("@locationid", criteria.locationid);
                } 
                else if (criteria.customerid == -1)
                {
                    // The cash customer branch sends only the three location ids.
                    cm.CommandText = "RetrieveListForCustomerCash";
                    cm.Parameters.AddWithValue("@enterpriseid", criteria.enterpriseid);
                    cm.Parameters.AddWithValue("@companyid", criteria.companyid);
                    cm.Parameters.AddWithValue("@locationid", criteria.locationid);
                }
                else if (criteria.IsCustomerRef)
                {
                    cm.CommandText = "RetrieveListForCustomerRef";
                    cm.Parameters.AddWithValue("@enterpriseid", criteria.enterpriseid);
                    cm.Parameters.AddWithValue("@companyid", criteria.companyid);
                    cm.Parameters.AddWithValue("@locationid", criteria.locationid);
                    cm.Parameters.AddWithValue("@CustomerRef", criteria.customerref);
                }
                else
                {
                    // Any other party id falls through to this single-party lookup.
                    cm.CommandText = "RetrieveListForCustomerID";
                    cm.Parameters.AddWithValue("@enterpriseid", criteria.enterpriseid);
                    cm.Parameters.AddWithValue("@companyid", criteria.companyid);
                    cm.Parameters.AddWithValue("@locationid", criteria.locationid);
                    cm.Parameters.AddWithValue("@customerid", criteria.customerid);
                }
                // Csla's SafeDataReader wraps the reader so that Customer.GetCustomer receives
                // default values instead of database nulls; the reader is disposed before the
                // command.
                using(SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while(dr.Read())
                    {
                        // One Customer is built from each row and added in the order the procedure
                        // returns them.
                        Add(Customer.GetCustomer(dr));
                    }
                }
            }
        }
        #endregion
    }
}
