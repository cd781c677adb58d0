/*
 * Loads a read-only list of employees from SQL Server, filtered by enterprise, company and
 * location. Factory methods build a private criteria object and hand it to the CSLA data portal,
 * which calls DataPortal_Fetch; ExecuteFetch then picks a stored procedure and a set of parameters
 * from the criteria and turns each returned row into an Employee. For the dynamic query, one
 * comma-separated field list is turned into both a SELECT column list (ReplaceSelect) and a FROM
 * clause with joins (ReplaceFrom), and free-text filters pass through CleanParameter first. After
 * loading, the list can still be searched by party id or reference id, filtered to active
 * employees, or given extra lookup-only entries.
 */
using Csla;
using Csla.Data;
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Read-only collection of Employee children; IsReadOnly is lifted only inside the fetch and in
    /// Add_ForLookupOnly, so outside code cannot add or remove items.
    /// </summary>
    [Serializable()]
    public class EmployeeList : ReadOnlyListBase <EmployeeList, Employee >
	{
        /// <summary>
        /// Carries the filter values through the data portal; it is serializable because CSLA may
        /// send criteria across a process boundary. Which constructor was used decides which fields
        /// are set, and ExecuteFetch reads those fields to choose the query.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int enterpriseid = 0;
            public int companyid = 0;
            public int locationid = 0;
            /// <summary>
            /// True only when the seven-argument constructor was used; ExecuteFetch checks it
            /// before anything else, so a dynamic query ignores employeeid and partyID.
            /// </summary>
            public bool IsDynamic = false;
            
            //For dynamic filter
            public int ID = 0;
            /// <summary>
            /// Comma-separated list of field names read by both ReplaceSelect and ReplaceFrom; the
            /// same string drives the columns and the joins, so they stay in step.
            /// </summary>
            public string Select = string.Empty;
            /// <summary>
            /// Free-text filter; it passes through CleanParameter before it reaches the stored
            /// procedure.
            /// </summary>
            public string RefID = string.Empty;
            /// <summary>
            /// Free-text filter, cleaned the same way as RefID.
            /// </summary>
            public string Name = string.Empty;
            //for specific employeeid
            public string employeeid = string.Empty;
            /// <summary>
            /// A non-zero value takes precedence over employeeid when choosing the query in
            /// ExecuteFetch; zero means "not set".
            /// </summary>
            public int partyID = 0;

            /// <summary>
            /// Criteria for the plain list: only the three scope ids are set, so ExecuteFetch falls
            /// through to its last branch.
            /// </summary>
            public FilterCriteria(int enterpriseid, int companyid, int locationid)
            {
                this.enterpriseid = enterpriseid;
                this.companyid = companyid;
                this.locationid = locationid;
                this.IsDynamic = false;
            }

            /// <summary>
            /// Adds an employee id filter; an empty or null employeeid makes the fetch behave as if
            /// this constructor had not been used.
            /// </summary>
            public FilterCriteria(int enterpriseid, int companyid, int locationid, string employeeid)
            {
                this.enterpriseid = enterpriseid;
                this.companyid = companyid;
                this.locationid = locationid;
                this.employeeid = employeeid;
                this.IsDynamic = false;
            }
             /// <summary>
             /// Sets both employeeid and partyid; ExecuteFetch sends both only when partyid is
             /// non-zero, otherwise it falls back to the employeeid-only branch.
             /// </summary>
             public FilterCriteria(int enterpriseid, int companyid, int locationid, string employeeid,int partyid)
            {
                this.enterpriseid = enterpriseid;
                this.companyid = companyid;
                this.locationid = locationid;
                this.employeeid = employeeid;
                this.partyID = partyid;
                this.IsDynamic = false;
            }

            /// <summary>
            /// The only constructor that sets IsDynamic, so it alone leads to the generated
            /// SELECT/FROM query.
            /// </summary>
            public FilterCriteria(int enterpriseid, int companyid, int locationid, int id, string refid, string name,string select)
            {
                this.enterpriseid = enterpriseid;
                this.companyid = companyid;
                this.locationid = locationid;
                this.ID = id;
                this.RefID = refid;
                this.Name = name;
                this.IsDynamic = true;
                this.Select = select;
            }
        }

        /// <summary>
        /// Predicate that keeps every active employee plus the one whose PartyId equals
        /// filtervalue, so a currently assigned inactive employee stays visible. Both arguments are
        /// cast without checks: item must be an Employee and filtervalue must be a boxed int, or
        /// the cast throws InvalidCastException.
        /// </summary>
        public static bool FilterInactive(Object item, Object filtervalue)
        {
            // Active employees always pass, whatever the filter value.
            if ((((Employee)item).Inactive == false))
                return true;
            // An inactive employee passes only when it is the exact party passed in; e.g. with
            // filtervalue 42, an inactive employee with PartyId 42 passes and one with PartyId 7
            // does not.
            if (((Employee)item).PartyId == (int) filtervalue)
                return true;
            return false;
        }
        /// <summary>
        /// Appends one entry built by Employee.GetEmployee_ForLookupOnly from just a party id and a
        /// display string; no database read takes place here.
        /// </summary>
        public void Add_ForLookupOnly(int partyid, string employee)
        {
            // Add is refused while the list is read-only, so the flag is lifted for this single
            // add and set again right after.
            this.IsReadOnly = false;
            this.Add(Employee.GetEmployee_ForLookupOnly(partyid,employee));
            this.IsReadOnly = true;
        }

        /// <summary>
        /// Linear scan that returns the first employee whose PartyId matches, or null when none
        /// does; callers must handle null.
        /// </summary>
        public Employee FindByID(int partyid)
        {
            foreach (Employee obj in this)
                if (partyid == obj.PartyId)
                    return obj;
            return null;
        }

        /// <summary>
        /// Same linear search on ReferenceID; the == comparison is exact, so "a12" does not match
        /// "A12". Returns null when nothing matches.
        /// </summary>
        public Employee FindByRefID(string refid)
        {
            foreach (Employee obj in this)
                if (refid == obj.ReferenceID )
                    return obj;
            return null;
        }
		/// <summary>
		/// Private so that lists are made only through the factory methods below, which go through
		/// the data portal.
		/// </summary>
		private EmployeeList()
		{ /* Require use of factory method */ }

        #region Factory Methods
        /// <summary>
        /// Plain list for one enterprise/company/location scope; DataPortal.Fetch creates the
        /// object and calls DataPortal_Fetch with these criteria.
        /// </summary>
        public static EmployeeList GetEmployeeList(int enterpriseid, int companyid, int locationid)
        {
            return DataPortal.Fetch<EmployeeList>(new FilterCriteria(enterpriseid, companyid, locationid));
        }

        public static EmployeeList GetEmployeeList(int enterpriseid, int companyid, int locationid, string employeeid)
        {
            return DataPortal.Fetch<EmployeeList>(new FilterCriteria(enterpriseid, companyid, locationid,employeeid));
        }

        /// <summary>
        /// Same scope, with both employee id and party id; passing partyid 0 gives the same result
        /// as the overload without it.
        /// </summary>
        public static EmployeeList GetEmployeeList(int enterpriseid, int companyid, int locationid, string employeeid, int partyid)
        {
            return DataPortal.Fetch<EmployeeList>(new FilterCriteria(enterpriseid, companyid, locationid, employeeid, partyid));
        }

		/// <summary>
		/// Generated query: select names the fields to return, while id, refid and name become
		/// filter parameters of GetDynamicEmployeeList.
		/// </summary>
		public static EmployeeList GetDynamicEmployeeList(int enterpriseid, int companyid, int locationid, int id, string refid, string name,string select)
		{
			return DataPortal.Fetch<EmployeeList>(new FilterCriteria(enterpriseid, companyid, locationid, id, refid, name, select));
		}
		#endregion

		#region Private Operations
		/// <summary>
		/// Removes every character whose code is in the table below, keeping the rest in order,
		/// then applies text replacements to what is left. A null parameter throws on Length; an
		/// empty one returns an empty string.
		/// </summary>
		private string CleanParameter(string parameter)
		{
			// Character codes to drop; a character is compared by its numeric value against each
			// entry.
			int[] unsafeCharacters = { 32, 33, 34, 35, 36, 40, 41, 43, 47, 58, 59, 60, 61, 62, 63, 64, 91, 92, 93, 94, 95, 96, 123, 124, 125, 126, 127 };

			StringBuilder clean = new StringBuilder();

			// Each character is checked against the whole table; the local flag becomes true when
			// the character is listed, and only unlisted characters are appended.
			for (int i = 0; i < parameter.Length; i++)
			{
				bool validChar = false;
				for (int j = 0; j < unsafeCharacters.Length; j++)
				{
					if (parameter[i] == unsafeCharacters[j])
					{
						validChar = true;
					}
				}
				if (!validChar)
				{
					clean.Append(parameter[i]);
				}
			}

			// The replacements run after filtering, so they act only on characters the table let
			// through; single quotes are doubled here.
			clean.Replace("'", "''");

			//To remain backwards compatable for scripts..we replace star with % as wildcard..just in case
			//remove comments just in case, should not be passed though
			clean.Replace("--", "");
			clean.Replace("*", "%");

			// The order matters: doubling quotes first and then removing "--" and mapping "*"
			// means each replacement sees the result of the one before.
			return clean.ToString();
		}

		/// <summary>
		/// Builds the FROM clause for the dynamic query, starting from Employee and its fixed inner
		/// joins and adding an optional LEFT JOIN for each group of requested fields. Some joins
		/// are triggered by an exact field name in the split list and some by a substring of the
		/// raw select string. Example: "ReferenceID,BusinessaddressCity,HomeEmail" adds the AddrA
		/// join (substring "Businessaddress") and the ConEh join (exact "HomeEmail").
		/// </summary>
		private string ReplaceFrom(string select)
		{
			//replace fields with actual dbname
			StringBuilder from = new StringBuilder();
			// Split does not trim, so " HomeEmail" with a leading space does not match the
			// exact-name checks below; matching is also case-sensitive.
			string[] parameters = select.Split(',');
			ArrayList result = new ArrayList();
			for (int i = 0; i < parameters.Length; i++)
			{
				result.Add(parameters[i]);
			}

			//always base originating table on Employee
			from.Append("from Employee e ");
			//The inner joins will always satisfy given we will always return a value for these statements.
			from.Append("inner join party p on p.Party_ID = e.Party_ID_To ");
            from.Append("inner join EmployeeEnterprise empE on empE.Party_ID_To = e.Party_ID_To ");
            from.Append("inner join EmployeeCompany empC on empC.Party_ID_To = e.Party_ID_To ");
            from.Append("inner join EmployeeLocation empL on empL.Party_ID_To = e.Party_ID_To ");
            // Home location names come from the enterprise-level home location, not from the
            // company or location filters.
            from.Append("inner join EnterpriseCompanyLocationList ecl on ecl.Location_ID = empE.E_Home_Location ");
            // Exact-name match: only the field "Picture1" adds the picture join that
            // ReplaceSelect's pic alias needs.
            if (result.Contains("Picture1"))
            {
                from.Append("LEFT JOIN dbo.GetEmpPictureAttachments() pic ON pic.EmpPicture_ID = e.Party_ID_To ");
            }
            if (result.Contains("JobTitle"))
			{
				from.Append("LEFT join JobTitleType jt on empC.C_JobTitleType_ID = jt.Job_Title_Type_ID ");
			}
			// Substring match on the raw string, so any field beginning "Businessaddress"
			// (Address1, City and so on) brings in this one join; the address checks below work
			// the same way.
			if (select.Contains("Businessaddress"))
			{
                from.Append("LEFT JOIN ContactMechanism AddrA on AddrA.Party_ID = e.Party_ID_To and AddrA.Inactive = 0 and AddrA.ContactMechanismPurpose = 'Business' and AddrA.ContactMechanismType = 'Address' ");
			}
			if (select.Contains("Homeaddress"))
			{
				from.Append("LEFT JOIN ContactMechanism AddrH on AddrH.Party_ID = e.Party_ID_To and AddrH.Inactive = 0 and AddrH.ContactMechanismPurpose = 'Home' and AddrH.ContactMechanismType = 'Address' ");
			}
			if (select.Contains("Billtoaddress"))
			{
				from.Append("LEFT JOIN ContactMechanism AddrBT on AddrBT.Party_ID = e.Party_ID_To and AddrBT.Inactive = 0 and AddrBT.ContactMechanismPurpose = 'Bill To' and AddrBT.ContactMechanismType = 'Address' ");
			}
			if (select.Contains("Legaladdress"))
			{
				from.Append("LEFT JOIN ContactMechanism AddrL on AddrL.Party_ID = e.Party_ID_To and AddrL.Inactive = 0 and AddrL.ContactMechanismPurpose = 'Legal' and AddrL.ContactMechanismType = 'Address' ");
			}
			if (select.Contains("Otheraddress"))
			{
				from.Append("LEFT JOIN ContactMechanism AddrO on AddrO.Party_ID = e.Party_ID_To and AddrO.Inactive = 0 and AddrO.ContactMechanismPurpose = 'Other' and AddrO.ContactMechanismType = 'Address' ");
			}
			if (select.Contains("Postaladdress"))
			{
				from.Append("LEFT JOIN ContactMechanism AddrP on AddrP.Party_ID = e.Party_ID_To and AddrP.Inactive = 0 and AddrP.ContactMechanismPurpose = 'Postal' and AddrP.ContactMechanismType = 'Address' ");
			}
			if (select.Contains("Warehouseaddress"))
			{
				from.Append("LEFT JOIN ContactMechanism AddrW on AddrW.Party_ID = e.Party_ID_To and AddrW.Inactive = 0 and AddrW.ContactMechanismPurpose = 'Warehouse' and AddrW.ContactMechanismType = 'Address' ");
			}
			if (select.Contains("Primarycontact"))
			{
				from.Append("LEFT JOIN ContactMechanism ConP on ConP.Party_ID = e.Party_ID_To and ConP.Inactive = 0 and ConP.ContactMechanismPurpose = 'Contact' and ConP.ContactMechanismType = 'Contact' and ConP.IsPrimary = 1 ");
			}
            // Both spellings are checked because ReplaceSelect uses "Shiptoaddress..." as well as
            // "ShipToTaxGroup" and similar names; either one adds the ship-to join and the two
            // tax-group joins.
            if (select.Contains("Shipto") || select.Contains("ShipTo"))
			{
				from.Append("LEFT JOIN ContactMechanism ShipTo on ShipTo.Party_ID = e.Party_ID_To and ShipTo.Inactive = 0 and ShipTo.ContactMechanismPurpose = 'Ship To' and ShipTo.ContactMechanismType = 'ShipTo' and ShipTo.IsPrimary = 1 ");
                // The tax group is joined through the ship-to contact mechanism, so ShipToTaxGroup
                // can only have a value when a matching ship-to row exists.
                from.Append("LEFT JOIN ContactMechanism_SalesTaxGroup cmstg ON cmstg.Contact_Mechanism_ID = Cast(ShipTo.Contact_Mechanism_ID as int) and cmstg.Party_ID = e.Party_ID_To ");
                from.Append("LEFT JOIN SalesTaxGroup stg on cmstg.Sales_Tax_Group_ID = stg.Sales_Tax_Group_ID ");
			}
			// Email, phone, fax and web page joins use exact names, matching the names
			// ReplaceSelect checks for those columns.
			if (result.Contains("BusinessEmail"))
			{
                from.Append("LEFT JOIN ContactMechanism ConEb on ConEb.Party_ID = e.Party_ID_To and ConEb.Inactive = 0 and ConEb.ContactMechanismPurpose = 'Business' and ConEb.ContactMechanismType = 'Email' ");
			}
			if (result.Contains("HomeEmail"))
			{
                from.Append("LEFT JOIN ContactMechanism ConEh on ConEh.Party_ID = e.Party_ID_To and ConEh.Inactive = 0 and ConEh.ContactMechanismPurpose = 'Home' and ConEh.ContactMechanismType = 'Email' ");
			}
			if (result.Contains("OtherEmail"))
			{
				from.Append("LEFT JOIN ContactMechanism ConEo on ConEo.Party_ID = e.Party_ID_To and ConEo.Inactive = 0 and ConEo.ContactMechanismPurpose = 'Other' and ConEo.ContactMechanismType = 'Email' ");
			}
            if (result.Contains("AssistantPhoneNumber"))
			{
                from.Append("LEFT JOIN ContactMechanism PhoA on PhoA.Party_ID = e.Party_ID_To and PhoA.Inactive = 0 and PhoA.ContactMechanismPurpose = 'Assistant' and PhoA.ContactMechanismType = 'Phone' ");
			}
			if (result.Contains("BusinessPhoneNumber"))
			{
                from.Append("LEFT JOIN ContactMechanism PhoB on PhoB.Party_ID = e.Party_ID_To and PhoB.Inactive = 0 and PhoB.ContactMechanismPurpose = 'Business' and PhoB.ContactMechanismType = 'Phone' ");
			}
			if (result.Contains("HomePhoneNumber"))
			{
                from.Append("LEFT JOIN ContactMechanism PhoH on PhoH.Party_ID = e.Party_ID_To and PhoH.Inactive = 0 and PhoH.ContactMechanismPurpose = 'Home' and PhoH.ContactMechanismType = 'Phone' ");
			}
			if (result.Contains("MobilePhoneNumber"))
			{
                from.Append("LEFT JOIN ContactMechanism PhoM on PhoM.Party_ID = e.Party_ID_To and PhoM.Inactive = 0 and PhoM.ContactMechanismPurpose = 'Mobile' and PhoM.ContactMechanismType = 'Phone' ");
			}
			if (result.Contains("OtherPhoneNumber"))
			{
                from.Append("LEFT JOIN ContactMechanism PhoO on PhoO.Party_ID = e.Party_ID_To and PhoO.Inactive = 0 and PhoO.ContactMechanismPurpose = 'Other' and PhoO.ContactMechanismType = 'Phone' ");
			}
			if (result.Contains("BusinessFaxNumber"))
			{
                from.Append("LEFT JOIN ContactMechanism FaxB on FaxB.Party_ID = e.Party_ID_To and FaxB.Inactive = 0 and FaxB.ContactMechanismPurpose = 'Business' and FaxB.ContactMechanismType = 'Fax' ");
			}
			if (result.Contains("HomeFaxNumber"))
			{
                from.Append("LEFT JOIN ContactMechanism FaxH on FaxH.Party_ID = e.Party_ID_To and FaxH.Inactive = 0 and FaxH.ContactMechanismType = 'Fax' and FaxH.ContactMechanismPurpose = 'Home' ");
			}
			if (result.Contains("OtherFaxNumber"))
			{
				from.Append("LEFT JOIN ContactMechanism FaxO on FaxO.Party_ID = e.Party_ID_To and FaxO.Inactive = 0 and FaxO.ContactMechanismPurpose = 'Other' and FaxO.ContactMechanismType = 'Fax' ");
			}
			if (result.Contains("WebPage"))
			{
				from.Append("LEFT JOIN ContactMechanism Intn on Intn.Party_ID = e.Party_ID_To and Intn.Inactive = 0 and Intn.ContactMechanismPurpose = 'Web Page' and Intn.ContactMechanismType = 'Internet' ");
			}
            // Any one of these payroll field names adds the single PayrollEmployee join that every
            // pe column in ReplaceSelect reads.
            if (result.Contains("IncludeInPayroll") || result.Contains("PayPeriodsPerYear") || result.Contains("FirstPayPeriodEndDate")
                || result.Contains("EmployeeLevel") || result.Contains("RegularHoursPerWeek") || result.Contains("PaidByDirectDeposit")
                || result.Contains("DirectDepositAcctType") || result.Contains("W4FilingStatus") || result.Contains("StateTaxes"))
            {
                from.Append("LEFT JOIN PayrollEmployee pe ON pe.CompanyID = empC.Party_ID_From AND pe.Party_ID = empC.Party_ID_To ");
            }

            // Substring match, so any of UDF1 to UDF50 adds the user-defined field join once.
            if (select.Contains("UDF"))
            {
                from.Append("LEFT JOIN EMPUDF fv on fv.Party_ID = empE.Party_ID_To ");
            }

			// Holds the base joins even when no optional field was named; an empty select still
			// yields a valid FROM clause.
			return from.ToString();
		}

		/// <summary>
		/// Maps each known field name to a SQL column expression with an alias, and joins them with
		/// commas. The output follows the order of the checks below, not the order of the input,
		/// and unknown names are dropped. Example: "ReferenceID,Gender" gives "empE.E_Gender as
		/// Gender,empC.C_Reference_ID as ReferenceID". Every table alias used here has to be joined
		/// by ReplaceFrom from the same select string.
		/// </summary>
		private string ReplaceSelect(string select)
		{
			//replace fields with actual dbname
			string[] fields = select.Split(',');
			ArrayList fieldList = new ArrayList();
			for (int i = 0; i < fields.Length; i++)
			{
				fieldList.Add(fields[i]);
			}
			ArrayList result = new ArrayList();

			// Exact, case-sensitive matches against the split list; a name listed twice still
			// produces one column because each check runs once.
			if (fieldList.Contains("OrganizationName"))
			{
				// Party type 1 takes the organization name; any other type gets a "Last, First
				// Middle" string built with ISNull so missing parts become empty.
				result.Add("CASE WHEN (p.Party_Type_ID = 1) THEN (p.Organization_Name) ELSE ISNull(p.Last_Name,'') + ', ' + (IsNull(p.First_Name,'') + ' ' + IsNull(p.Middle_Name,'') + ' ' + " + " + IsNull(p.Suffix,'')) END AS Organization_Name");
			}
			if (fieldList.Contains("PersonName"))
			{
				result.Add("CASE WHEN (p.Party_Type_ID = 2) THEN (ISNull(p.Last_Name,'') + ', ' + IsNull(p.First_Name,'') + ' ' + IsNull(p.Middle_Name,'') + ' ' + " + "+ IsNull(p.Suffix,'')) ELSE '' END as Person_Name");
			}
			if (fieldList.Contains("DateOfBirth"))
			{
				result.Add("p.Birth_Date as DateOfBirth");
			}
			if (fieldList.Contains("SocialSecurityNumber"))
			{
				result.Add("empE.E_Social_Security_Number as SocialSecurityNumber");
			}
			if (fieldList.Contains("Gender"))
			{
				result.Add("empE.E_Gender as Gender");
			}
			if (fieldList.Contains("Salaried"))
			{
				result.Add("CASE WHEN(empC.C_Salaried = 0) THEN 'Hourly' ELSE 'Annual Salary' END as Salaried");
			}
            if (fieldList.Contains("HomeLocation"))
			{
				result.Add("ecl.Company_Name + '/' + ecl.Location_Name as HomeLocation");
			}
			// Either the raw or the String-suffixed name yields the single HireDate column; the
			// date fields below follow the same pattern.
			if (fieldList.Contains("HireDate") || fieldList.Contains("HireDateString"))
			{
				result.Add("empC.C_Hire_Date as HireDate");
			}
			if (fieldList.Contains("ReferenceID"))
			{
				result.Add("empC.C_Reference_ID as ReferenceID");
			}
			if (fieldList.Contains("JobTitle"))
			{
				result.Add("jt.Description as JobTitle");
			}
			if (fieldList.Contains("LastReviewDate") || fieldList.Contains("LastReviewDateString"))
			{
				result.Add("empC.C_Last_Review_Date as LastReviewDate");
			}
			if (fieldList.Contains("ReleaseDate") || fieldList.Contains("ReleaseDateString"))
			{
				result.Add("empC.C_Release_Date as ReleaseDate");
			}
			if (fieldList.Contains("LastRaiseDate") || fieldList.Contains("LastRaiseDateString"))
			{
				result.Add("empC.C_Last_Raise_Date as LastRaiseDate");
			}
			if (fieldList.Contains("BillingOverride"))
			{
				result.Add("empC.C_Billing_Override as BillingOverride");
			}
			if (fieldList.Contains("PayRate"))
			{
				result.Add("empC.C_Pay_Rate as PayRate");
			}
			if (fieldList.Contains("EstHourlyCost"))
			{
				result.Add("empC.C_Est_Hourly_Cost as EstHourlyCost");
			}
			if (fieldList.Contains("EmployeeType"))
			{
				result.Add("empC.C_Employee_Type as EmployeeType");
			}
			// Address columns read the aliases that ReplaceFrom adds on a substring match of the
			// address prefix, so requesting any one of them brings the join in.
			if (fieldList.Contains("BilltoaddressAddress1"))
			{
				result.Add("AddrBT.Address1 as BillToAddress_Address1");
			}
			if (fieldList.Contains("BilltoaddressAddress2"))
			{
				result.Add("AddrBT.Address2 as BillToAddress_Address2");
			}
			if (fieldList.Contains("BilltoaddressCity"))
			{
				result.Add("AddrBT.City as BillToAddress_City");
			}
			if (fieldList.Contains("BilltoaddressState"))
			{
				result.Add("AddrBT.State as BillToAddress_State");
			}
			if (fieldList.Contains("BilltoaddressPostalcode"))
			{
				result.Add("AddrBT.Postal_Code as BillToAddress_PostalCode");
			}
			if (fieldList.Contains("BilltoaddressCounty"))
			{
				result.Add("AddrBT.County as BillToAddress_County");
			}
			if (fieldList.Contains("BilltoaddressCountry"))
			{
				result.Add("AddrBT.Country as BillToAddress_Country");
			}
			if (fieldList.Contains("BusinessaddressAddress1"))
			{
				result.Add("AddrA.Address1 as BusinessAddress_Address1");
			}
			if (fieldList.Contains("BusinessaddressAddress2"))
			{
				result.Add("AddrA.Address2 as BusinessAddress_Address2");
			}
			if (fieldList.Contains("BusinessaddressCity"))
			{
				result.Add("AddrA.City as BusinessAddress_City");
			}
			if (fieldList.Contains("BusinessaddressState"))
			{
				result.Add("AddrA.State as BusinessAddress_State");
			}
			if (fieldList.Contains("BusinessaddressPostalcode"))
			{
				result.Add("AddrA.Postal_Code as BusinessAddress_PostalCode");
			}
			if (fieldList.Contains("BusinessaddressCounty"))
			{
				result.Add("AddrA.County as BusinessAddress_County");
			}
			if (fieldList.Contains("BusinessaddressCountry"))
			{
				result.Add("AddrA.Country as BusinessAddress_Country");
			}
			if (fieldList.Contains("HomeaddressAddress1"))
			{
				result.Add("AddrH.Address1 as HomeAddress_Address1");
			}
			if (fieldList.Contains("HomeaddressAddress2"))
			{
				result.Add("AddrH.Address2  as HomeAddress_Address2");
			}
			if (fieldList.Contains("HomeaddressCity"))
			{
				result.Add("AddrH.City  as HomeAddress_City");
			}
			if (fieldList.Contains("HomeaddressState"))
			{
				result.Add("AddrH.State  as HomeAddress_State");
			}
			if (fieldList.Contains("HomeaddressPostalcode"))
			{
				result.Add("AddrH.Postal_Code  as HomeAddress_PostalCode");
			}
			if (fieldList.Contains("HomeaddressCounty"))
			{
				result.Add("AddrH.County  as HomeAddress_County");
			}
			if (fieldList.Contains("HomeaddressCountry"))
			{
				result.Add("AddrH.Country  as HomeAddress_Country");
			}
			if (fieldList.Contains("LegaladdressAddress1"))
			{
				result.Add("AddrL.Address1 as LegalAddress_Address1");
			}
			if (fieldList.Contains("LegaladdressAddress2"))
			{
				result.Add("AddrL.Address2 as LegalAddress_Address2");
			}
			if (fieldList.Contains("LegaladdressCity"))
			{
				result.Add("AddrL.City as LegalAddress_City");
			}
			if (fieldList.Contains("LegaladdressState"))
			{
				result.Add("AddrL.State as LegalAddress_State");
			}
			if (fieldList.Contains("LegaladdressPostalcode"))
			{
				result.Add("AddrL.Postal_Code as LegalAddress_PostalCode");
			}
			if (fieldList.Contains("LegaladdressCounty"))
			{
				result.Add("AddrL.County as LegalAddress_County");
			}
			if (fieldList.Contains("LegaladdressCountry"))
			{
				result.Add("AddrL.Country as LegalAddress_Country");
			}
			if (fieldList.Contains("OtheraddressAddress1"))
			{
				result.Add("AddrO.Address1 as OtherAddress_Address1");
			}
			if (fieldList.Contains("OtheraddressAddress2"))
			{
				result.Add("AddrO.Address2 as OtherAddress_Address2");
			}
			if (fieldList.Contains("OtheraddressCity"))
			{
				result.Add("AddrO.City as OtherAddress_City");
			}
			if (fieldList.Contains("OtheraddressState"))
			{
				result.Add("AddrO.State as OtherAddress_State");
			}
			if (fieldList.Contains("OtheraddressPostalcode"))
			{
				result.Add("AddrO.Postal_Code as OtherAddress_PostalCode");
			}
			if (fieldList.Contains("OtheraddressCounty"))
			{
				result.Add("AddrO.County as OtherAddress_County");
			}
			if (fieldList.Contains("OtheraddressCountry"))
			{
				result.Add("AddrO.Country as OtherAddress_Country");
			}
			if (fieldList.Contains("PostaladdressAddress1"))
			{
				result.Add("Addrp.Address1 as PostalAddress_Address1");
			}
			if (fieldList.Contains("PostaladdressAddress2"))
			{
				result.Add("Addrp.Address2 as PostalAddress_Address2");
			}
			if (fieldList.Contains("PostaladdressCity"))
			{
				result.Add("Addrp.City as PostalAddress_City");
			}
			if (fieldList.Contains("PostaladdressState"))
			{
				result.Add("Addrp.State as PostalAddress_State");
			}
			if (fieldList.Contains("PostaladdressPostalcode"))
			{
				result.Add("Addrp.Postal_Code as PostalAddress_PostalCode");
			}
			if (fieldList.Contains("PostaladdressCounty"))
			{
				result.Add("Addrp.County as PostalAddress_County");
			}
			if (fieldList.Contains("PostaladdressCountry"))
			{
				result.Add("Addrp.Country as PostalAddress_Country");
			}
			if (fieldList.Contains("WarehouseaddressAddress1"))
			{
				result.Add("Addrw.Address1 as WarehouseAddress_Address1");
			}
			if (fieldList.Contains("WarehouseaddressAddress2"))
			{
				result.Add("Addrw.Address2 as WarehouseAddress_Address2");
			}
			if (fieldList.Contains("WarehouseaddressCity"))
			{
				result.Add("Addrw.City as WarehouseAddress_City");
			}
			if (fieldList.Contains("WarehouseaddressState"))
			{
				result.Add("Addrw.State as WarehouseAddress_State");
			}
			if (fieldList.Contains("WarehouseaddressPostalcode"))
			{
				result.Add("Addrw.Postal_Code as WarehouseAddress_PostalCode");
			}
			if (fieldList.Contains("WarehouseaddressCounty"))
			{
				result.Add("Addrw.County as WarehouseAddress_County");
			}
			if (fieldList.Contains("WarehouseaddressCountry"))
			{
				result.Add("Addrw.Country as WarehouseAddress_Country");
			}
			if (fieldList.Contains("PrimarycontactTitle"))
			{
				result.Add("ConP.Title as PrimaryContact_Title");
			}
			if (fieldList.Contains("PrimarycontactName"))
			{
				result.Add("ISNull(ConP.Last_Name,'') + ', ' + ISNull(ConP.First_Name,'') as PrimaryContact_Name");
			}
			// Formats as "(area) number extension"; with area code 312, number 5550100 and no
			// extension this gives "(312) 5550100 ". ISNull covers only the extension, so under
			// SQL Server's default null handling a NULL area code or number makes the whole value
			// NULL.
			if (fieldList.Contains("PrimarycontactPhonenumber"))
			{
				result.Add("'(' + ConP.Area_Code + ') ' + ConP.Phone_Number + ' ' + ISNull(ConP.Extension,'') as PrimaryContact_PhoneNumber");
			}
			if (fieldList.Contains("PrimarycontactMobilePhonenumber"))
			{
				result.Add("'(' + ConP.Mobile_Area_Code + ') ' + ConP.Mobile_Phone_Number as PrimaryContact_MobilePhoneNumber");
			}
			if (fieldList.Contains("PrimarycontactFaxnumber"))
			{
				result.Add("'(' + ConP.Fax_Area_Code + ') ' + ConP.Fax_Phone_Number as PrimaryContact_FaxNumber");
			}
			if (fieldList.Contains("PrimarycontactEmail"))
			{
				result.Add("ConP.Electronic_Address as PrimaryContact_Email");
			}
			if (fieldList.Contains("BusinessEmail"))
			{
                result.Add("ConEb.Electronic_Address as BusinessEmail");
			}
			if (fieldList.Contains("HomeEmail"))
			{
				result.Add("ConEh.Electronic_Address as HomeEmail");
			}
			if (fieldList.Contains("OtherEmail"))
			{
				result.Add("ConEo.Electronic_Address as OtherEmail");
			}
			if (fieldList.Contains("BusinessFaxNumber"))
			{
				result.Add("'(' + FaxB.Fax_Area_Code + ') ' + FaxB.Fax_Phone_Number as BusinessFaxNumber");
			}
			if (fieldList.Contains("HomeFaxNumber"))
			{
				result.Add("'(' + FaxH.Fax_Area_Code + ') ' + FaxH.Fax_Phone_Number as HomeFaxNumber");
			}
			if (fieldList.Contains("OtherFaxNumber"))
			{
				result.Add("'(' + FaxO.Fax_Area_Code + ') ' + FaxO.Fax_Phone_Number as OtherFaxNumber");
			}
			if (fieldList.Contains("BusinessPhoneNumber"))
			{
				result.Add("'(' + PhoB.Area_Code + ') ' + PhoB.Phone_Number + ' ' + ISNull(PhoB.Extension,'') as BusinessPhoneNumber");
			}
			if (fieldList.Contains("HomePhoneNumber"))
			{
				result.Add("'(' + PhoH.Area_Code + ') ' + PhoH.Phone_Number + ' ' + ISNull(PhoH.Extension,'') as HomePhoneNumber");
			}
			if (fieldList.Contains("OtherPhoneNumber"))
			{
				result.Add("'(' + PhoO.Area_Code + ') ' + PhoO.Phone_Number + ' ' + ISNull(PhoO.Extension,'') as OtherPhoneNumber");
			}
			if (fieldList.Contains("MobilePhoneNumber"))
			{
				result.Add("'(' + PhoM.Area_Code + ') ' + PhoM.Phone_Number + ' ' + ISNull(PhoM.Extension,'') as MobilePhoneNumber");
			}
            if (fieldList.Contains("AssistantPhoneNumber"))
            {
                result.Add("'(' + PhoA.Area_Code + ') ' + PhoA.Phone_Number + ' ' + ISNull(PhoA.Extension,'') as AssistantPhoneNumber");
            }
			if (fieldList.Contains("WebPage"))
			{
				result.Add("Intn.Web_Page as WebPage");
			}
            // Ship-to columns all read the single ShipTo join, which ReplaceFrom adds for any
            // field containing "Shipto" or "ShipTo".
            if (fieldList.Contains("ShiptoaddressAttention"))
			{
				result.Add("ShipTo.Attention  as ShipToAddress_Attention");
			}
			if (fieldList.Contains("ShiptoaddressAddress1"))
			{
				result.Add("ShipTo.Address1  as ShipToAddress_Address1");
			}
			if (fieldList.Contains("ShiptoaddressAddress2"))
			{
				result.Add("ShipTo.Address2  as ShipToAddress_Address2");
			}
			if (fieldList.Contains("ShiptoaddressCity"))
			{
				result.Add("ShipTo.City  as ShipToAddress_City");
			}
			if (fieldList.Contains("ShiptoaddressState"))
			{
				result.Add("ShipTo.State  as ShipToAddress_State");
			}
			if (fieldList.Contains("ShiptoaddressPostalcode"))
			{
				result.Add("ShipTo.Postal_Code  as ShipToAddress_PostalCode");
			}
			if (fieldList.Contains("ShiptoaddressCounty"))
			{
				result.Add("ShipTo.County  as ShipToAddress_County");
			}
			if (fieldList.Contains("ShiptoaddressCountry"))
			{
				result.Add("ShipTo.Country  as ShipToAddress_Country");
			}
			// No extension is appended here, unlike the other phone columns.
			if (fieldList.Contains("ShipToAddressPhoneNumber"))
			{
				result.Add("'(' + ShipTo.Area_Code + ') ' + ShipTo.Phone_Number as ShipToAddress_PhoneNumber");
			}
			if (fieldList.Contains("ShipToTaxGroup"))
			{
				result.Add("stg.Name as ShipToTaxGroup");
			}
			if (fieldList.Contains("ShipToContactMechId"))
			{
				result.Add("ShipTo.Contact_Mechanism_ID as ShipToContactMech_ID");
			}
			if (fieldList.Contains("ServiceTechnician"))
			{
				result.Add("empC.C_ServiceTech as ServiceTechnician");
			}
			if (fieldList.Contains("EServiceWriter"))
			{
				result.Add("empC.E_ServiceWriter as EServiceWriter");
			}
            // ISNULL turns a missing payroll row into 0, so this column is never NULL, while the
            // other pe columns stay NULL when no PayrollEmployee row exists.
            if (fieldList.Contains("IncludeInPayroll"))
            {
                result.Add("ISNULL(pe.IncludeInPayroll,0) as IncludeInPayroll");
            }
            // No alias is given, so the result column takes the source column's own name.
            if (fieldList.Contains("PayPeriodsPerYear"))
            {
                result.Add("pe.PayPeriodsPerYear");
            }
            if (fieldList.Contains("FirstPayPeriodEndDate"))
            {
                result.Add("pe.FirstPayPeriodEndDate");
            }
            if (fieldList.Contains("EmployeeLevel"))
            {
                result.Add("pe.EmployeeLevel");
            }
            if (fieldList.Contains("RegularHoursPerWeek"))
            {
                result.Add("pe.RegularHoursPerWeek");
            }
            if (fieldList.Contains("PaidByDirectDeposit"))
            {
                result.Add("pe.PaidByDirectDeposit");
            }
            if (fieldList.Contains("DirectDepositAcctType"))
            {
                result.Add("pe.DirectDepositAcctType");
            }
            if (fieldList.Contains("Citizenship"))
            {
                result.Add("empE.E_Citizenship as Citizenship");
            }
            if (fieldList.Contains("Ethnicity"))
            {
                result.Add("empE.E_Ethnicity as Ethnicity");
            }
            if (fieldList.Contains("EEOJobCategory"))
            {
                result.Add("empE.E_EEOJobCategory as EEOJobCategory");
            }
            if (fieldList.Contains("W4FilingStatus"))
            {
                result.Add("pe.W4FilingStatus");
            }
            if (fieldList.Contains("StateTaxes"))
            {
                result.Add("pe.StateTaxes");
            }
            // Needs the pic join, which ReplaceFrom adds only for the exact name "Picture1".
            if (fieldList.Contains("Picture1"))
			{
				result.Add("pic.Picture1 as Picture1");
			}
			// Each UDFn maps to UserDefinedFieldn from the fv join; ReplaceFrom adds that join
			// whenever "UDF" appears anywhere in the select string.
			if (fieldList.Contains("UDF1"))
			{
                result.Add("fv.[UserDefinedField1] as UserDefinedField1");
			}
			if (fieldList.Contains("UDF2"))
			{
				result.Add("fv.[UserDefinedField2] as UserDefinedField2");
			}
			if (fieldList.Contains("UDF3"))
			{
				result.Add("fv.[UserDefinedField3] as UserDefinedField3");
			}
			if (fieldList.Contains("UDF4"))
			{
				result.Add("fv.[UserDefinedField4] as UserDefinedField4");
			}
			if (fieldList.Contains("UDF5"))
			{
				result.Add("fv.[UserDefinedField5] as UserDefinedField5");
			}
			if (fieldList.Contains("UDF6"))
			{
				result.Add("fv.[UserDefinedField6] as UserDefinedField6");
			}
			if (fieldList.Contains("UDF7"))
			{
				result.Add("fv.[UserDefinedField7] as UserDefinedField7");
			}
			if (fieldList.Contains("UDF8"))
			{
				result.Add("fv.[UserDefinedField8] as UserDefinedField8");
			}
			if (fieldList.Contains("UDF9"))
			{
				result.Add("fv.[UserDefinedField9] as UserDefinedField9");
			}
			if (fieldList.Contains("UDF10"))
			{
				result.Add("fv.[UserDefinedField10] as UserDefinedField10");
			}
			if (fieldList.Contains("UDF11"))
			{
				result.Add("fv.[UserDefinedField11] as UserDefinedField11");
			}
			if (fieldList.Contains("UDF12"))
			{
				result.Add("fv.[UserDefinedField12] as UserDefinedField12");
			}
			if (fieldList.Contains("UDF13"))
			{
				result.Add("fv.[UserDefinedField13] as UserDefinedField13");
			}
			if (fieldList.Contains("UDF14"))
			{
				result.Add("fv.[UserDefinedField14] as UserDefinedField14");
			}
			if (fieldList.Contains("UDF15"))
			{
				result.Add("fv.[UserDefinedField15] as UserDefinedField15");
			}
			if (fieldList.Contains("UDF16"))
			{
				result.Add("fv.[UserDefinedField16] as UserDefinedField16");
			}
			if (fieldList.Contains("UDF17"))
			{
				result.Add("fv.[UserDefinedField17] as UserDefinedField17");
			}
			if (fieldList.Contains("UDF18"))
			{
				result.Add("fv.[UserDefinedField18] as UserDefinedField18");
			}
			if (fieldList.Contains("UDF19"))
			{
				result.Add("fv.[UserDefinedField19] as UserDefinedField19");
			}
			if (fieldList.Contains("UDF20"))
			{
				result.Add("fv.[UserDefinedField20] as UserDefinedField20");
			}
			if (fieldList.Contains("UDF21"))
			{
				result.Add("fv.[UserDefinedField21] as UserDefinedField21");
			}
			if (fieldList.Contains("UDF22"))
			{
				result.Add("fv.[UserDefinedField22] as UserDefinedField22");
			}
			if (fieldList.Contains("UDF23"))
			{
				result.Add("fv.[UserDefinedField23] as UserDefinedField23");
			}
			if (fieldList.Contains("UDF24"))
			{
				result.Add("fv.[UserDefinedField24] as UserDefinedField24");
			}
			if (fieldList.Contains("UDF25"))
			{
				result.Add("fv.[UserDefinedField25] as UserDefinedField25");
			}
			if (fieldList.Contains("UDF26"))
			{
				result.Add("fv.[UserDefinedField26] as UserDefinedField26");
			}
			if (fieldList.Contains("UDF27"))
			{
				result.Add("fv.[UserDefinedField27] as UserDefinedField27");
			}
			if (fieldList.Contains("UDF28"))
			{
				result.Add("fv.[UserDefinedField28] as UserDefinedField28");
			}
			if (fieldList.Contains("UDF29"))
			{
				result.Add("fv.[UserDefinedField29] as UserDefinedField29");
			}
			if (fieldList.Contains("UDF30"))
			{
				result.Add("fv.[UserDefinedField30] as UserDefinedField30");
			}
			if (fieldList.Contains("UDF31"))
			{
				result.Add("fv.[UserDefinedField31] as UserDefinedField31");
			}
			if (fieldList.Contains("UDF32"))
			{
				result.Add("fv.[UserDefinedField32] as UserDefinedField32");
			}
			if (fieldList.Contains("UDF33"))
			{
				result.Add("fv.[UserDefinedField33] as UserDefinedField33");
			}
			if (fieldList.Contains("UDF34"))
			{
				result.Add("fv.[UserDefinedField34] as UserDefinedField34");
			}
			if (fieldList.Contains("UDF35"))
			{
				result.Add("fv.[UserDefinedField35] as UserDefinedField35");
			}
			if (fieldList.Contains("UDF36"))
			{
				result.Add("fv.[UserDefinedField36] as UserDefinedField36");
			}
			if (fieldList.Contains("UDF37"))
			{
				result.Add("fv.[UserDefinedField37] as UserDefinedField37");
			}
			if (fieldList.Contains("UDF38"))
			{
				result.Add("fv.[UserDefinedField38] as UserDefinedField38");
			}
			if (fieldList.Contains("UDF39"))
			{
				result.Add("fv.[UserDefinedField39] as UserDefinedField39");
			}
			if (fieldList.Contains("UDF40"))
			{
				result.Add("fv.[UserDefinedField40] as UserDefinedField40");
			}
			if (fieldList.Contains("UDF41"))
			{
				result.Add("fv.[UserDefinedField41] as UserDefinedField41");
			}
			if (fieldList.Contains("UDF42"))
			{
				result.Add("fv.[UserDefinedField42] as UserDefinedField42");
			}
			if (fieldList.Contains("UDF43"))
			{
				result.Add("fv.[UserDefinedField43] as UserDefinedField43");
			}
			if (fieldList.Contains("UDF44"))
			{
				result.Add("fv.[UserDefinedField44] as UserDefinedField44");
			}
			if (fieldList.Contains("UDF45"))
			{
				result.Add("fv.[UserDefinedField45] as UserDefinedField45");
			}
			if (fieldList.Contains("UDF46"))
			{
				result.Add("fv.[UserDefinedField46] as UserDefinedField46");
			}
			if (fieldList.Contains("UDF47"))
			{
				result.Add("fv.[UserDefinedField47] as UserDefinedField47");
			}
			if (fieldList.Contains("UDF48"))
			{
				result.Add("fv.[UserDefinedField48] as UserDefinedField48");
			}
			if (fieldList.Contains("UDF49"))
			{
				result.Add("fv.[UserDefinedField49] as UserDefinedField49");
			}
			if (fieldList.Contains("UDF50"))
			{
				result.Add("fv.[UserDefinedField50] as UserDefinedField50");
			}

			// Every expression is appended with a trailing comma, and the last comma is cut off
			// below.
			StringBuilder selectresult = new StringBuilder();
			foreach (string d in result)
			{
				selectresult.Append(d + ",");
			}
			// Removes the final comma; e.g. "a,b," becomes "a,b".
			if (selectresult.Length > 0)
			{
				return selectresult.ToString(0, selectresult.Length - 1);
			}
			// Reached only when no field matched, so the empty string is passed on as the select
			// parameter.
			return selectresult.ToString();
		}
		#endregion

		#region Data Access

		/// <summary>
		/// Entry point the CSLA data portal calls for every factory method. List-change
		/// notifications are turned off and the list is made writable while rows load, then both
		/// are restored.
		/// </summary>
		private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Stops a ListChanged event firing for each added employee during the load.
            RaiseListChangedEvents = false;
            // Add fails on a read-only list, so writing is allowed only for the duration of the
            // fetch.
            IsReadOnly = false;
            // The using block closes and disposes the connection when the fetch finishes or
            // throws.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            // Restored only after every row has been added, so callers never see a writable list.
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Chooses one of two stored procedures and a parameter set from the criteria, runs it, and
        /// adds one Employee per returned row in row order. The checks run in a fixed order:
        /// IsDynamic first, then a non-zero partyID, then a non-empty employeeid, then the plain
        /// scope.
        /// </summary>
        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using(SqlCommand cm = cn.CreateCommand())
            {
                // Only stored procedures are called; the generated SQL fragments travel as
                // parameter values, not as command text.
                cm.CommandType = CommandType.StoredProcedure;
                // A timeout of 0 lets ADO.NET wait without a time limit for the procedure to
                // finish.
                cm.CommandTimeout = 0;
                // The dynamic branch wins even if employeeid or partyID were also set.
                if (criteria.IsDynamic)
                {
                    cm.CommandText = "GetDynamicEmployeeList";
                    cm.Parameters.AddWithValue("@enterpriseid", criteria.enterpriseid);
                    cm.Parameters.AddWithValue("@companyid", criteria.companyid);
                    cm.Parameters.AddWithValue("@locationid", criteria.locationid);
                    cm.Parameters.AddWithValue("@ID", criteria.ID);
                    // RefID and Name are cleaned before sending; ID is an int and goes as is.
                    cm.Parameters.AddWithValue("@RefID", this.CleanParameter(criteria.RefID));
                    cm.Parameters.AddWithValue("@Name", this.CleanParameter(criteria.Name));
                    // Both fragments come from the same Select string, so every alias in the
                    // column list has its join in the FROM fragment.
                    cm.Parameters.AddWithValue("@selectparam", this.ReplaceSelect(criteria.Select));
                    cm.Parameters.AddWithValue("@fromparam", this.ReplaceFrom(criteria.Select));
                }
                else if (criteria.partyID != 0)
                {
                    // Party id with employee id: all five parameters are sent to the same
                    // procedure the other non-dynamic branches use.
                    cm.CommandText = "RetrieveListForEmployee";
                    cm.Parameters.AddWithValue("@enterpriseid", criteria.enterpriseid);
                    cm.Parameters.AddWithValue("@companyid", criteria.companyid);
                    cm.Parameters.AddWithValue("@locationid", criteria.locationid);
                    cm.Parameters.AddWithValue("@employeeid", criteria.employeeid);
                    cm.Parameters.AddWithValue("@partyid", criteria.partyID);
                }
                else if (!string.IsNullOrEmpty(criteria.employeeid))
                {
                    // Employee id without a party id: the @partyid parameter is left out entirely.
                    cm.CommandText = "RetrieveListForEmployee";
                    cm.Parameters.AddWithValue("@enterpriseid", criteria.enterpriseid);
                    cm.Parameters.AddWithValue("@companyid", criteria.companyid);
                    cm.Parameters.AddWithValue("@locationid", criteria.locationid);
                    cm.Parameters.AddWithValue("@employeeid", criteria.employeeid);
                }
                else
                {
                    // Neither filter set: only the three scope ids are sent.
                    cm.CommandText = "RetrieveListForEmployee";
                    cm.Parameters.AddWithValue("@enterpriseid", criteria.enterpriseid);
                    cm.Parameters.AddWithValue("@companyid", criteria.companyid);
                    cm.Parameters.AddWithValue("@locationid", criteria.locationid);
                }
                // SafeDataReader from Csla.Data wraps the reader so that Employee.GetEmployee
                // reads default values instead of DBNull for null columns.
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each row becomes one child through Employee.GetEmployee, which reads the
                        // current row; an empty result leaves the list empty.
                        this.Add(Employee.GetEmployee(dr));
                    }
                }
            }
        }
		#endregion
    }
}
