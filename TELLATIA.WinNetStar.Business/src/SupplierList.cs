/*
 * Loads read-only lists of suppliers for one enterprise, company and location through CSLA's data
 * portal, running SQL Server stored procedures. Each static factory builds a FilterCriteria and
 * calls DataPortal.Fetch, which invokes DataPortal_Fetch. DataPortal_Fetch opens a connection and
 * unlocks the list, then ExecuteFetch picks one of three procedures from IsDynamic and SupplierID
 * and adds one Supplier per returned row. For the dynamic procedure, ReplaceSelect turns a
 * comma-separated list of attribute names into column expressions and ReplaceFrom turns it into
 * the joins they read. CleanParameter filters the RefID and Name text before it is sent. One
 * factory briefly unlocks the finished list to put an extra entry first.
 */
using System;
using System.Data.SqlClient;
using System.ComponentModel;
using Csla;
using Csla.Data;
using System.Text;
using System.Collections;
using System.Linq;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Serializable so the data portal can carry the fetched list across a process boundary when it
    /// runs remotely. ReadOnlyListBase blocks changes while IsReadOnly is true, so the fetch and
    /// the "all" factory switch it off around their inserts.
    /// </summary>
    [Serializable()]
    public class SupplierList : Csla.ReadOnlyListBase<SupplierList, TELLATIA.WinNetStar.Business.Supplier>
    {
        /// <summary>
        /// Compares each entry's PartyId with supplierid in turn and returns true at the first
        /// match. An empty list, or one with no match, returns false. On a list from
        /// GetSupplierPartiesAndAllOption the inserted first entry is compared too.
        /// </summary>
        public bool SupplierExists(int supplierid)
        {
            foreach (Supplier theSupplier in this)
            {
                if (theSupplier.PartyId == supplierid)
                {
                    return true;
                }
            }
            return false;
        }

        #region Factory Methods

        /// <summary>
        /// DataPortal.Fetch creates the instance through this non-public constructor and then calls
        /// DataPortal_Fetch on it, so the list is empty until that fetch fills it.
        /// </summary>
        private SupplierList()
        { /* require use of factory methods */ }

        /// <summary>
        /// Passes 0 as the supplier id, which ExecuteFetch reads as no single supplier, so it runs
        /// RetrieveListForSupplierWithUDF for the whole enterprise, company and location.
        /// </summary>
        public static SupplierList GetSupplierParties(int enterpriseid, int companyid, int locationid)
        {
            return DataPortal.Fetch<SupplierList>(new FilterCriteria(enterpriseid, companyid, locationid, 0));
        }

        public static SupplierList GetSupplierParties(int enterpriseid, int companyid, int locationid, int supplierid)
        {
            return DataPortal.Fetch<SupplierList>(new FilterCriteria(enterpriseid, companyid, locationid, supplierid));
        }

        public static SupplierList GetSupplierPartiesAndAllOption(int enterpriseid, int companyid, int locationid)
        {
            // Fetches exactly what GetSupplierParties(enterpriseid, companyid, locationid) would
            // return, before one entry is added.
            SupplierList list = DataPortal.Fetch<SupplierList>(new FilterCriteria(enterpriseid, companyid, locationid, 0));
            list.IsReadOnly = false; // Make writeable before inserting the "all" option
            // Index 0 puts the entry from Supplier.GetAllSupplierParty ahead of every fetched row,
            // so a fetch of n suppliers comes back with n + 1 entries and the extra one first.
            list.Insert(0, Supplier.GetAllSupplierParty());
            // Locks the list again so callers receive it read-only like the lists from the other
            // factories.
            list.IsReadOnly = true;
            return list;
        }

        /// <summary>
        /// Builds criteria with IsDynamic set, so ExecuteFetch runs GetDynamicSupplierList. select
        /// is a comma-separated list of attribute names that decides both the returned columns and
        /// the joins. id, id_like, refid and name become filter parameters for the procedure.
        /// </summary>
        public static SupplierList GetDynamicSupplierList(int enterpriseid, int companyid, int locationid, int id, string id_like, string refid, string name, string select)
        {
            return DataPortal.Fetch<SupplierList>(new FilterCriteria(enterpriseid, companyid, locationid, id, id_like, refid, name, select));
        }

        #endregion

        #region Data Access

        private string CleanParameter(string parameter)
        {
            int[] ascii = new int[] { 33, 34, 35, 36, 40, 41, 43, 47, 58, 59, 60, 61, 62, 63, 64, 91, 92, 93, 94, 95, 96, 123, 124, 125, 126, 127 };
            StringBuilder returnValue = new StringBuilder();
            // Each character is compared against every entry of the table, and a match on any
            // entry marks it. Only unmarked characters are appended, so the kept characters stay
            // in their original order.
            for (int i = 0; i < parameter.Length; i++)
            {
                bool isInvalidString = false;
                for (int j = 0; j < ascii.Length; j++)
                {
                    if (parameter[i] == ascii[j])
                    {
                        isInvalidString = true;
                    }
                }
                if (isInvalidString == false)
                {
                    returnValue.Append(parameter[i]);
                }
            }
            // The replacements run on the filtered text in this order: each single quote is
            // doubled, then "--" pairs are removed, then each "*" becomes "%". Replace makes one
            // left-to-right pass, so three hyphens reaching this step leave one behind.
            returnValue.Replace("'", "''");
            returnValue.Replace("--", "");
            returnValue.Replace("*", "%");
            return returnValue.ToString();
        }

        /// <summary>
        /// Builds the FROM text for the dynamic query: six inner joins always, then one optional
        /// join per attribute group found in select. Each join ends with a space so the next can be
        /// appended directly. Some checks use list.Contains, which needs an exact, case-sensitive
        /// entry; others use select.Contains, which matches any substring of the whole string.
        /// </summary>
        private string ReplaceFrom(string select)
        {
            StringBuilder returnValue = new StringBuilder();
            // Split on ',' does not trim, so an entry such as " HomeEmail" with a leading space
            // fails the exact checks below while still passing the substring checks.
            string[] array = select.Split(',');
            ArrayList list = new ArrayList();
            for (int i = 0; i < array.Length; i++)
            {
                list.Add(array[i]);
            }

            // These inner joins are unconditional, so a supplier lacking a matching row in any of
            // these tables drops out whatever attributes were asked for. The ecl alias is also
            // where the CBalance column reads its company id.
            returnValue.Append("from Supplier s ");
            returnValue.Append("inner join party p on p.Party_ID = s.Party_ID_To ");
            returnValue.Append("inner join EnterpriseCompanyLocationList ecl on ecl.Location_ID = s.Party_ID_From ");
            returnValue.Append("inner join SupplierEnterprise suppE on suppE.Party_ID_To = s.Party_ID_To ");
            returnValue.Append("inner join SupplierCompany suppC on suppC.Party_ID_To = s.Party_ID_To ");
            returnValue.Append("inner join SupplierLocation suppL on suppL.Party_ID_To = s.Party_ID_To ");
            // HomeLocation needs a second copy of EnterpriseCompanyLocationList, aliased ecl2 and
            // joined on the supplier's enterprise home location; ReplaceSelect reads its company
            // and location names from ecl2.
            if (list.Contains("HomeLocation"))
            {
                returnValue.Append("inner join EnterpriseCompanyLocationList ecl2 on ecl2.Location_ID = suppE.E_Home_Location ");
            }
            // The lookup tables are LEFT joined, so a supplier whose type, payment term or payment
            // method id has no match is kept, and the description column comes back null.
            if (list.Contains("CSupplierType"))
            {
                returnValue.Append("LEFT join SupplierType st on suppC.C_Supplier_Type_ID = st.Supplier_Type_ID ");
            }
            if (list.Contains("CPaymentTermType"))
            {
                returnValue.Append("LEFT join PaymentTermType pt on suppC.C_Payment_Term_Type_ID = pt.Payment_Terms_Type_ID ");
            }
            if (list.Contains("CPaymentMethodType"))
            {
                returnValue.Append("LEFT join PaymentMethodType pmt on suppC.C_Payment_Method_Type_ID = pmt.Payment_Method_Type_ID ");
            }
            // Substring match: any requested entry such as BusinessaddressCity or
            // BusinessaddressAddress1 adds the AddrA join that ReplaceSelect's columns read. Only
            // active rows with the given purpose and type join, and a supplier with two such rows
            // appears once per match.
            if (select.Contains("Businessaddress"))
            {
                returnValue.Append("LEFT JOIN ContactMechanism AddrA on AddrA.Party_ID = s.Party_ID_To and AddrA.Inactive = 0 and AddrA.ContactMechanismPurpose = 'Business' and AddrA.ContactMechanismType = 'Address' ");
            }
            if (select.Contains("Homeaddress"))
            {
                returnValue.Append("LEFT JOIN ContactMechanism AddrH on AddrH.Party_ID = s.Party_ID_To and AddrH.Inactive = 0 and AddrH.ContactMechanismPurpose = 'Home' and AddrH.ContactMechanismType = 'Address' ");
            }
            if (select.Contains("Billtoaddress"))
            {
                returnValue.Append("LEFT JOIN ContactMechanism AddrBT on AddrBT.Party_ID = s.Party_ID_To and AddrBT.Inactive = 0 and AddrBT.ContactMechanismPurpose = 'Bill To' and AddrBT.ContactMechanismType = 'Address' ");
            }
            if (select.Contains("Legaladdress"))
            {
                returnValue.Append("LEFT JOIN ContactMechanism AddrL on AddrL.Party_ID = s.Party_ID_To and AddrL.Inactive = 0 and AddrL.ContactMechanismPurpose = 'Legal' and AddrL.ContactMechanismType = 'Address' ");
            }
            if (select.Contains("Otheraddress"))
            {
                returnValue.Append("LEFT JOIN ContactMechanism AddrO on AddrO.Party_ID = s.Party_ID_To and AddrO.Inactive = 0 and AddrO.ContactMechanismPurpose = 'Other' and AddrO.ContactMechanismType = 'Address' ");
            }
            if (select.Contains("Postaladdress"))
            {
                returnValue.Append("LEFT JOIN ContactMechanism AddrP on AddrP.Party_ID = s.Party_ID_To and AddrP.Inactive = 0 and AddrP.ContactMechanismPurpose = 'Postal' and AddrP.ContactMechanismType = 'Address' ");
            }
            if (select.Contains("Warehouseaddress"))
            {
                returnValue.Append("LEFT JOIN ContactMechanism AddrW on AddrW.Party_ID = s.Party_ID_To and AddrW.Inactive = 0 and AddrW.ContactMechanismPurpose = 'Warehouse' and AddrW.ContactMechanismType = 'Address' ");
            }
            // The 1099 address joins on purpose '1099'; ReplaceSelect offers Attention for it
            // instead of County and Country.
            if (select.Contains("Form1099address"))
            {
                returnValue.Append("LEFT JOIN ContactMechanism Addr1099 on Addr1099.Party_ID = s.Party_ID_To and Addr1099.Inactive = 0 and Addr1099.ContactMechanismPurpose = '1099' and Addr1099.ContactMechanismType = 'Address' ");
            }
            // Any entry containing "Primarycontact", such as PrimarycontactName, adds this join.
            // Unlike the address joins it also requires IsPrimary = 1 and uses 'Contact' for both
            // purpose and type.
            if (select.Contains("Primarycontact"))
            {
                returnValue.Append("LEFT JOIN ContactMechanism ConP on ConP.Party_ID = s.Party_ID_To and ConP.Inactive = 0 and ConP.ContactMechanismPurpose = 'Contact' and ConP.ContactMechanismType = 'Contact' and ConP.IsPrimary = 1 ");
            }
            // Both spellings are tested. ShipToTaxGroup and ShipToAddressPhoneNumber also contain
            // "ShipTo", so asking for either adds this join, and the ShipTo alias that the later
            // tax-group join reads is present whenever that join is emitted.
            if (select.Contains("Shipto") || select.Contains("ShipTo"))
            {
                returnValue.Append("LEFT JOIN ContactMechanism ShipTo on ShipTo.Party_ID = s.Party_ID_To and ShipTo.Inactive = 0 and ShipTo.ContactMechanismPurpose = 'Ship To' and ShipTo.ContactMechanismType = 'ShipTo' and ShipTo.IsPrimary = 1 ");
                // Links the primary ship-to contact mechanism to its sales tax group row for the
                // supplier's own party, comparing the mechanism id after a cast to int.
                returnValue.Append("LEFT JOIN ContactMechanism_SalesTaxGroup cmstg ON cmstg.Contact_Mechanism_ID = Cast(ShipTo.Contact_Mechanism_ID as int) and cmstg.Party_ID = s.Party_ID_To ");
            }
            // The email, phone, fax and web page joins use exact entry matches. Each join is added
            // only for the same column name that ReplaceSelect tests before emitting the column
            // reading it.
            if (list.Contains("BusinessEmail"))
            {
                returnValue.Append("LEFT JOIN ContactMechanism ConEb on ConEb.Party_ID = s.Party_ID_To and ConEb.Inactive = 0 and ConEb.ContactMechanismPurpose = 'Business' and ConEb.ContactMechanismType = 'Email' ");
            }
            if (list.Contains("HomeEmail"))
            {
                returnValue.Append("LEFT JOIN ContactMechanism ConEh on ConEh.Party_ID = s.Party_ID_To and ConEh.Inactive = 0 and ConEh.ContactMechanismPurpose = 'Home' and ConEh.ContactMechanismType = 'Email' ");
            }
            if (list.Contains("OtherEmail"))
            {
                returnValue.Append("LEFT JOIN ContactMechanism ConEo on ConEo.Party_ID = s.Party_ID_To and ConEo.Inactive = 0 and ConEo.ContactMechanismPurpose = 'Other' and ConEo.ContactMechanismType = 'Email' ");
            }
            if (list.Contains("AssistantPhoneNumber"))
            {
                returnValue.Append("LEFT JOIN ContactMechanism PhoA on PhoA.Party_ID = s.Party_ID_To and PhoA.Inactive = 0 and PhoA.ContactMechanismPurpose = 'Assistant' and PhoA.ContactMechanismType = 'Phone' ");
            }
            // Each phone purpose has its own alias (PhoA, PhoB, PhoH, PhoM, PhoO), so several
            // numbers can come back as separate columns of one row.
            if (list.Contains("BusinessPhoneNumber"))
            {
                returnValue.Append("LEFT JOIN ContactMechanism PhoB on PhoB.Party_ID = s.Party_ID_To and PhoB.Inactive = 0 and PhoB.ContactMechanismPurpose = 'Business' and PhoB.ContactMechanismType = 'Phone' ");
            }
            if (list.Contains("HomePhoneNumber"))
            {
                returnValue.Append("LEFT JOIN ContactMechanism PhoH on PhoH.Party_ID = s.Party_ID_To and PhoH.Inactive = 0 and PhoH.ContactMechanismPurpose = 'Home' and PhoH.ContactMechanismType = 'Phone' ");
            }
            if (list.Contains("MobilePhoneNumber"))
            {
                returnValue.Append("LEFT JOIN ContactMechanism PhoM on PhoM.Party_ID = s.Party_ID_To and PhoM.Inactive = 0 and PhoM.ContactMechanismPurpose = 'Mobile' and PhoM.ContactMechanismType = 'Phone' ");
            }
            if (list.Contains("OtherPhoneNumber"))
            {
                returnValue.Append("LEFT JOIN ContactMechanism PhoO on PhoO.Party_ID = s.Party_ID_To and PhoO.Inactive = 0 and PhoO.ContactMechanismPurpose = 'Other' and PhoO.ContactMechanismType = 'Phone' ");
            }
            if (list.Contains("BusinessFaxNumber"))
            {
                returnValue.Append("LEFT JOIN ContactMechanism FaxB on FaxB.Party_ID = s.Party_ID_To and FaxB.Inactive = 0 and FaxB.ContactMechanismPurpose = 'Business' and FaxB.ContactMechanismType = 'Fax' ");
            }
            if (list.Contains("HomeFaxNumber"))
            {
                returnValue.Append("LEFT JOIN ContactMechanism FaxH on FaxH.Party_ID = s.Party_ID_To and FaxH.Inactive = 0 and FaxH.ContactMechanismType = 'Fax' and FaxH.ContactMechanismPurpose = 'Home' ");
            }
            if (list.Contains("OtherFaxNumber"))
            {
                returnValue.Append("LEFT JOIN ContactMechanism FaxO on FaxO.Party_ID = s.Party_ID_To and FaxO.Inactive = 0 and FaxO.ContactMechanismPurpose = 'Other' and FaxO.ContactMechanismType = 'Fax' ");
            }
            if (list.Contains("WebPage"))
            {
                returnValue.Append("LEFT JOIN ContactMechanism Intn on Intn.Party_ID = s.Party_ID_To and Intn.Inactive = 0 and Intn.ContactMechanismPurpose = 'Web Page' and Intn.ContactMechanismType = 'Internet' ");
            }
            if (list.Contains("ShipToTaxGroup"))
            {
                // This second tax-group join is keyed by @locationid instead of the supplier's
                // party. The SalesTaxGroup join after it supplies stg.Name, which ReplaceSelect
                // emits for ShipToTaxGroup.
                returnValue.Append("LEFT JOIN ContactMechanism_SalesTaxGroup cmstgl ON cmstgl.Contact_Mechanism_ID = Cast(ShipTo.Contact_Mechanism_ID as int) and cmstgl.Party_ID = @locationid ");
                returnValue.Append("LEFT JOIN SalesTaxGroup stg on cmstgl.Sales_Tax_Group_ID = stg.Sales_Tax_Group_ID ");
            }
            // Substring match on "UDF" covers UDF1 through UDF20 with one join to SUPPUDF, keyed
            // by the enterprise supplier's party id.
            if (select.Contains("UDF"))
            {
                returnValue.Append("LEFT JOIN SUPPUDF fv on fv.Party_ID = suppE.Party_ID_To ");
            }
            // When nothing optional matched, the text holds only the FROM and six base joins.
            return returnValue.ToString();
        }

        /// <summary>
        /// Builds the column list for the dynamic query. Each recognised attribute name adds one
        /// SQL expression, in the fixed order of the checks below rather than the caller's order,
        /// and the expressions are comma-joined. Unrecognised names add nothing, and if none are
        /// recognised the result is empty. Every alias used here depends on ReplaceFrom adding its
        /// join from the same select string.
        /// </summary>
        private string ReplaceSelect(string select)
        {
            // Matches below are exact and case-sensitive, so "organizationname" or "
            // OrganizationName" with a leading space adds no column.
            string[] array = select.Split(',');
            ArrayList attributesCalc = new ArrayList();
            for (int i = 0; i < array.Length; i++)
            {
                attributesCalc.Add(array[i]);
            }
            ArrayList selectCalc = new ArrayList();
            // Party type 1 returns the organization name. Any other type builds a name from the
            // person parts, each wrapped in IsNull so a missing part becomes empty instead of
            // nulling the whole value. First name A, no middle name, last name B and no suffix
            // give "A  B ", keeping the separating spaces.
            if (attributesCalc.Contains("OrganizationName"))
            {
                selectCalc.Add("CASE WHEN (p.Party_Type_ID = 1) THEN (p.Organization_Name) " +
                      "ELSE (IsNull(p.First_Name,'') + ' ' + IsNull(p.Middle_Name,'') + ' ' + ISNull(p.Last_Name,'') + ' ' + IsNull(p.Suffix,'')) END AS Organization_Name");
            }
            // Only party type 2 gets "Last, First Middle Suffix"; every other type returns an
            // empty string, not null.
            if (attributesCalc.Contains("PersonName"))
            {
                selectCalc.Add("CASE WHEN (p.Party_Type_ID = 2) THEN (IsNull(p.Last_Name,'') + ', ' + IsNull(p.First_Name,'') + ' ' + ISNull(p.Middle_Name,'') + ' ' + IsNull(p.Suffix,'')) " +
                    "ELSE '' END as Person_Name");
            }
            if (attributesCalc.Contains("EPreferredName"))
            {
                selectCalc.Add("suppE.E_Preferred_Name");
            }
            if (attributesCalc.Contains("FederalTaxId"))
            {
                selectCalc.Add("p.Federal_Tax_ID");
            }
            // Reads st, which exists because ReplaceFrom adds the SupplierType join for the same
            // exact entry. The same pairing holds for HomeLocation with ecl2 and for the payment
            // term and method descriptions.
            if (attributesCalc.Contains("CSupplierType"))
            {
                selectCalc.Add("st.Description as C_Supplier_Type");
            }
            if (attributesCalc.Contains("CReferenceId"))
            {
                selectCalc.Add("suppC.C_Reference_ID");
            }
            if (attributesCalc.Contains("HomeLocation"))
            {
                selectCalc.Add("ecl2.Company_Name + '/' + ecl2.Location_Name as HomeLocation");
            }
            // stg comes from the SalesTaxGroup join that ReplaceFrom adds for this same entry.
            if (attributesCalc.Contains("ShipToTaxGroup"))
            {
                selectCalc.Add("stg.Name as ShipToTaxGroup");
            }
            if (attributesCalc.Contains("CIs1099"))
            {
                selectCalc.Add("suppC.C_Is_1099");
            }
            if (attributesCalc.Contains("C1099Box"))
            {
                selectCalc.Add("suppC.C_1099Box");
            }
            if (attributesCalc.Contains("CCreditLimit"))
            {
                selectCalc.Add("suppC.C_Credit_Limit");
            }
            // Calls a database function per row with the supplier's party, the company from the
            // base ecl join and GETDATE(), so the balance is as of the moment the query runs.
            if (attributesCalc.Contains("CBalance"))
            {
                selectCalc.Add("dbo.CalcSupplierBalance(p.Party_ID, ecl.Company_ID, GETDATE()) as C_Balance");
            }
            if (attributesCalc.Contains("CPaymentTermType"))
            {
                selectCalc.Add("pt.Description as C_Payment_Term_Type");
            }
            if (attributesCalc.Contains("CPaymentMethodType"))
            {
                selectCalc.Add("pmt.Description as C_Payment_Method_Type");
            }
            // Either name adds the single C_Established_Date column, and asking for both still
            // adds it once because they share this check.
            if (attributesCalc.Contains("CEstablishedDate") || attributesCalc.Contains("CEstablishedDateString"))
            {
                selectCalc.Add("suppc.C_Established_Date");
            }
            // Address columns are aliased Group_Field. For example BilltoaddressCity becomes
            // AddrBT.City as BillToAddress_City, and the AddrBT join comes from ReplaceFrom's
            // "Billtoaddress" substring check.
            if (attributesCalc.Contains("BilltoaddressAddress1"))
            {
                selectCalc.Add("AddrBT.Address1 as BillToAddress_Address1");
            }
            if (attributesCalc.Contains("BilltoaddressAddress2"))
            {
                selectCalc.Add("AddrBT.Address2 as BillToAddress_Address2");
            }
            if (attributesCalc.Contains("BilltoaddressCity"))
            {
                selectCalc.Add("AddrBT.City as BillToAddress_City");
            }
            if (attributesCalc.Contains("BilltoaddressState"))
            {
                selectCalc.Add("AddrBT.State as BillToAddress_State");
            }
            if (attributesCalc.Contains("BilltoaddressPostalcode"))
            {
                selectCalc.Add("AddrBT.Postal_Code as BillToAddress_PostalCode");
            }
            if (attributesCalc.Contains("BilltoaddressCounty"))
            {
                selectCalc.Add("AddrBT.County as BillToAddress_County");
            }
            if (attributesCalc.Contains("BilltoaddressCountry"))
            {
                selectCalc.Add("AddrBT.Country as BillToAddress_Country");
            }
            if (attributesCalc.Contains("BusinessaddressAddress1"))
            {
                selectCalc.Add("AddrA.Address1 as BusinessAddress_Address1");
            }
            if (attributesCalc.Contains("BusinessaddressAddress2"))
            {
                selectCalc.Add("AddrA.Address2 as BusinessAddress_Address2");
            }
            if (attributesCalc.Contains("BusinessaddressCity"))
            {
                selectCalc.Add("AddrA.City as BusinessAddress_City");
            }
            if (attributesCalc.Contains("BusinessaddressState"))
            {
                selectCalc.Add("AddrA.State as BusinessAddress_State");
            }
            if (attributesCalc.Contains("BusinessaddressPostalcode"))
            {
                selectCalc.Add("AddrA.Postal_Code as BusinessAddress_PostalCode");
            }
            if (attributesCalc.Contains("BusinessaddressCounty"))
            {
                selectCalc.Add("AddrA.County as BusinessAddress_County");
            }
            if (attributesCalc.Contains("BusinessaddressCountry"))
            {
                selectCalc.Add("AddrA.Country as BusinessAddress_Country");
            }
            if (attributesCalc.Contains("HomeaddressAddress1"))
            {
                selectCalc.Add("AddrH.Address1 as HomeAddress_Address1");
            }
            if (attributesCalc.Contains("HomeaddressAddress2"))
            {
                selectCalc.Add("AddrH.Address2  as HomeAddress_Address2");
            }
            if (attributesCalc.Contains("HomeaddressCity"))
            {
                selectCalc.Add("AddrH.City  as HomeAddress_City");
            }
            if (attributesCalc.Contains("HomeaddressState"))
            {
                selectCalc.Add("AddrH.State  as HomeAddress_State");
            }
            if (attributesCalc.Contains("HomeaddressPostalcode"))
            {
                selectCalc.Add("AddrH.Postal_Code  as HomeAddress_PostalCode");
            }
            if (attributesCalc.Contains("HomeaddressCounty"))
            {
                selectCalc.Add("AddrH.County  as HomeAddress_County");
            }
            if (attributesCalc.Contains("HomeaddressCountry"))
            {
                selectCalc.Add("AddrH.Country  as HomeAddress_Country");
            }
            if (attributesCalc.Contains("LegaladdressAddress1"))
            {
                selectCalc.Add("AddrL.Address1 as LegalAddress_Address1");
            }
            if (attributesCalc.Contains("LegaladdressAddress2"))
            {
                selectCalc.Add("AddrL.Address2 as LegalAddress_Address2");
            }
            if (attributesCalc.Contains("LegaladdressCity"))
            {
                selectCalc.Add("AddrL.City as LegalAddress_City");
            }
            if (attributesCalc.Contains("LegaladdressState"))
            {
                selectCalc.Add("AddrL.State as LegalAddress_State");
            }
            if (attributesCalc.Contains("LegaladdressPostalcode"))
            {
                selectCalc.Add("AddrL.Postal_Code as LegalAddress_PostalCode");
            }
            if (attributesCalc.Contains("LegaladdressCounty"))
            {
                selectCalc.Add("AddrL.County as LegalAddress_County");
            }
            if (attributesCalc.Contains("LegaladdressCountry"))
            {
                selectCalc.Add("AddrL.Country as LegalAddress_Country");
            }
            if (attributesCalc.Contains("OtheraddressAddress1"))
            {
                selectCalc.Add("AddrO.Address1 as OtherAddress_Address1");
            }
            if (attributesCalc.Contains("OtheraddressAddress2"))
            {
                selectCalc.Add("AddrO.Address2 as OtherAddress_Address2");
            }
            if (attributesCalc.Contains("OtheraddressCity"))
            {
                selectCalc.Add("AddrO.City as OtherAddress_City");
            }
            if (attributesCalc.Contains("OtheraddressState"))
            {
                selectCalc.Add("AddrO.State as OtherAddress_State");
            }
            if (attributesCalc.Contains("OtheraddressPostalcode"))
            {
                selectCalc.Add("AddrO.Postal_Code as OtherAddress_PostalCode");
            }
            if (attributesCalc.Contains("OtheraddressCounty"))
            {
                selectCalc.Add("AddrO.County as OtherAddress_County");
            }
            if (attributesCalc.Contains("OtheraddressCountry"))
            {
                selectCalc.Add("AddrO.Country as OtherAddress_Country");
            }
            if (attributesCalc.Contains("PostaladdressAddress1"))
            {
                selectCalc.Add("Addrp.Address1 as PostalAddress_Address1");
            }
            if (attributesCalc.Contains("PostaladdressAddress2"))
            {
                selectCalc.Add("Addrp.Address2 as PostalAddress_Address2");
            }
            if (attributesCalc.Contains("PostaladdressCity"))
            {
                selectCalc.Add("Addrp.City as PostalAddress_City");
            }
            if (attributesCalc.Contains("PostaladdressState"))
            {
                selectCalc.Add("Addrp.State as PostalAddress_State");
            }
            if (attributesCalc.Contains("PostaladdressPostalcode"))
            {
                selectCalc.Add("Addrp.Postal_Code as PostalAddress_PostalCode");
            }
            if (attributesCalc.Contains("PostaladdressCounty"))
            {
                selectCalc.Add("Addrp.County as PostalAddress_County");
            }
            if (attributesCalc.Contains("PostaladdressCountry"))
            {
                selectCalc.Add("Addrp.Country as PostalAddress_Country");
            }
            if (attributesCalc.Contains("WarehouseaddressAddress1"))
            {
                selectCalc.Add("Addrw.Address1 as WarehouseAddress_Address1");
            }
            if (attributesCalc.Contains("WarehouseaddressAddress2"))
            {
                selectCalc.Add("Addrw.Address2 as WarehouseAddress_Address2");
            }
            if (attributesCalc.Contains("WarehouseaddressCity"))
            {
                selectCalc.Add("Addrw.City as WarehouseAddress_City");
            }
            if (attributesCalc.Contains("WarehouseaddressState"))
            {
                selectCalc.Add("Addrw.State as WarehouseAddress_State");
            }
            if (attributesCalc.Contains("WarehouseaddressPostalcode"))
            {
                selectCalc.Add("Addrw.Postal_Code as WarehouseAddress_PostalCode");
            }
            if (attributesCalc.Contains("WarehouseaddressCounty"))
            {
                selectCalc.Add("Addrw.County as WarehouseAddress_County");
            }
            if (attributesCalc.Contains("WarehouseaddressCountry"))
            {
                selectCalc.Add("Addrw.Country as WarehouseAddress_Country");
            }
            // The 1099 group has an Attention entry and no County or Country entries.
            if (attributesCalc.Contains("Form1099addressAddress1"))
            {
                selectCalc.Add("Addr1099.Address1 as Form1099Address_Address1");
            }
            if (attributesCalc.Contains("Form1099addressAddress2"))
            {
                selectCalc.Add("Addr1099.Address2 as Form1099Address_Address2");
            }
            if (attributesCalc.Contains("Form1099addressCity"))
            {
                selectCalc.Add("Addr1099.City as Form1099Address_City");
            }
            if (attributesCalc.Contains("Form1099addressState"))
            {
                selectCalc.Add("Addr1099.State as Form1099Address_State");
            }
            if (attributesCalc.Contains("Form1099addressPostalcode"))
            {
                selectCalc.Add("Addr1099.Postal_Code as Form1099Address_PostalCode");
            }
            if (attributesCalc.Contains("Form1099addressAttention"))
            {
                selectCalc.Add("Addr1099.Attention as Form1099Address_Attention");
            }
            if (attributesCalc.Contains("CPayByStatement"))
            {
                selectCalc.Add("suppC.C_PayByStatement");
            }
            if (attributesCalc.Contains("PrimarycontactTitle"))
            {
                selectCalc.Add("ConP.Title as PrimaryContact_Title");
            }
            if (attributesCalc.Contains("PrimarycontactName"))
            {
                // Last name, comma, first name, with IsNull on both parts, so a contact with
                // neither name still yields ", ".
                selectCalc.Add("ISNull(ConP.Last_Name,'') + ', ' + ISNull(ConP.First_Name,'') as PrimaryContact_Name");
            }
            if (attributesCalc.Contains("PrimarycontactPhonenumber"))
            {
                // Only the extension is wrapped in ISNull. Under SQL Server's default null
                // concatenation, a null area code or number makes the whole value null. Area code
                // 555, number 1234567 and no extension give "(555) 1234567 ".
                selectCalc.Add("'(' + ConP.Area_Code + ') ' + ConP.Phone_Number + ' ' + ISNull(ConP.Extension,'') as PrimaryContact_PhoneNumber");
            }
            if (attributesCalc.Contains("PrimarycontactMobilePhonenumber"))
            {
                selectCalc.Add("'(' + ConP.Mobile_Area_Code + ') ' + ConP.Mobile_Phone_Number as PrimaryContact_MobilePhoneNumber");
            }
            if (attributesCalc.Contains("PrimarycontactFaxnumber"))
            {
                selectCalc.Add("'(' + ConP.Fax_Area_Code + ') ' + ConP.Fax_Phone_Number as PrimaryContact_FaxNumber");
            }
            if (attributesCalc.Contains("PrimarycontactEmail"))
            {
                selectCalc.Add("ConP.Electronic_Address as PrimaryContact_Email");
            }
            // Email, fax, phone and web page columns need the exact entry that made ReplaceFrom
            // add their join.
            if (attributesCalc.Contains("BusinessEmail"))
            {
                selectCalc.Add("ConEb.Electronic_Address as BusinessEmail");
            }
            if (attributesCalc.Contains("HomeEmail"))
            {
                selectCalc.Add("ConEh.Electronic_Address as HomeEmail");
            }
            if (attributesCalc.Contains("OtherEmail"))
            {
                selectCalc.Add("ConEo.Electronic_Address as OtherEmail");
            }
            if (attributesCalc.Contains("BusinessFaxNumber"))
            {
                // Fax values have no extension part, so they end right after the number.
                selectCalc.Add("'(' + FaxB.Fax_Area_Code + ') ' + FaxB.Fax_Phone_Number as BusinessFaxNumber");
            }
            if (attributesCalc.Contains("HomeFaxNumber"))
            {
                selectCalc.Add("'(' + FaxH.Fax_Area_Code + ') ' + FaxH.Fax_Phone_Number as HomeFaxNumber");
            }
            if (attributesCalc.Contains("OtherFaxNumber"))
            {
                selectCalc.Add("'(' + FaxO.Fax_Area_Code + ') ' + FaxO.Fax_Phone_Number as OtherFaxNumber");
            }
            if (attributesCalc.Contains("BusinessPhoneNumber"))
            {
                selectCalc.Add("'(' + PhoB.Area_Code + ') ' + PhoB.Phone_Number + ' ' + ISNull(PhoB.Extension,'') as BusinessPhoneNumber");
            }
            if (attributesCalc.Contains("HomePhoneNumber"))
            {
                selectCalc.Add("'(' + PhoH.Area_Code + ') ' + PhoH.Phone_Number + ' ' + ISNull(PhoH.Extension,'') as HomePhoneNumber");
            }
            if (attributesCalc.Contains("OtherPhoneNumber"))
            {
                selectCalc.Add("'(' + PhoO.Area_Code + ') ' + PhoO.Phone_Number + ' ' + ISNull(PhoO.Extension,'') as OtherPhoneNumber");
            }
            if (attributesCalc.Contains("MobilePhoneNumber"))
            {
                selectCalc.Add("'(' + PhoM.Area_Code + ') ' + PhoM.Phone_Number + ' ' + ISNull(PhoM.Extension,'') as MobilePhoneNumber");
            }
            if (attributesCalc.Contains("AssistantPhoneNumber"))
            {
                selectCalc.Add("'(' + PhoA.Area_Code + ') ' + PhoA.Phone_Number + ' ' + ISNull(PhoA.Extension,'') as AssistantPhoneNumber");
            }
            if (attributesCalc.Contains("WebPage"))
            {
                selectCalc.Add("Intn.Web_Page as WebPage");
            }
            // Ship-to columns read the ShipTo join, which ReplaceFrom adds when select contains
            // "Shipto" or "ShipTo".
            if (attributesCalc.Contains("ShiptoaddressAttention"))
            {
                selectCalc.Add("ShipTo.Attention  as ShipToAddress_Attention");
            }
            if (attributesCalc.Contains("ShiptoaddressAddress1"))
            {
                selectCalc.Add("ShipTo.Address1  as ShipToAddress_Address1");
            }
            if (attributesCalc.Contains("ShiptoaddressAddress2"))
            {
                selectCalc.Add("ShipTo.Address2  as ShipToAddress_Address2");
            }
            if (attributesCalc.Contains("ShiptoaddressCity"))
            {
                selectCalc.Add("ShipTo.City  as ShipToAddress_City");
            }
            if (attributesCalc.Contains("ShiptoaddressState"))
            {
                selectCalc.Add("ShipTo.State  as ShipToAddress_State");
            }
            if (attributesCalc.Contains("ShiptoaddressPostalcode"))
            {
                selectCalc.Add("ShipTo.Postal_Code  as ShipToAddress_PostalCode");
            }
            if (attributesCalc.Contains("ShiptoaddressCounty"))
            {
                selectCalc.Add("ShipTo.County  as ShipToAddress_County");
            }
            if (attributesCalc.Contains("ShiptoaddressCountry"))
            {
                selectCalc.Add("ShipTo.Country  as ShipToAddress_Country");
            }
            // This key is spelled with "ShipTo" rather than "Shipto", and it still passes
            // ReplaceFrom's "ShipTo" substring check.
            if (attributesCalc.Contains("ShipToAddressPhoneNumber"))
            {
                selectCalc.Add("'(' + ShipTo.Area_Code + ') ' + ShipTo.Phone_Number as ShipToAddress_PhoneNumber");
            }
            // Each UDFn adds column UserDefinedFieldn from the SUPPUDF join; any one of them
            // passes ReplaceFrom's "UDF" check.
            if (attributesCalc.Contains("UDF1"))
            {
                selectCalc.Add("fv.[UserDefinedField1] as UserDefinedField1");
            }
            if (attributesCalc.Contains("UDF2"))
            {
                selectCalc.Add("fv.[UserDefinedField2] as UserDefinedField2");
            }
            if (attributesCalc.Contains("UDF3"))
            {
                selectCalc.Add("fv.[UserDefinedField3] as UserDefinedField3");
            }
            if (attributesCalc.Contains("UDF4"))
            {
                selectCalc.Add("fv.[UserDefinedField4] as UserDefinedField4");
            }
            if (attributesCalc.Contains("UDF5"))
            {
                selectCalc.Add("fv.[UserDefinedField5] as UserDefinedField5");
            }
            if (attributesCalc.Contains("UDF6"))
            {
                selectCalc.Add("fv.[UserDefinedField6] as UserDefinedField6");
            }
            if (attributesCalc.Contains("UDF7"))
            {
                selectCalc.Add("fv.[UserDefinedField7] as UserDefinedField7");
            }
            if (attributesCalc.Contains("UDF8"))
            {
                selectCalc.Add("fv.[UserDefinedField8] as UserDefinedField8");
            }
            if (attributesCalc.Contains("UDF9"))
            {
                selectCalc.Add("fv.[UserDefinedField9] as UserDefinedField9");
            }
            if (attributesCalc.Contains("UDF10"))
            {
                selectCalc.Add("fv.[UserDefinedField10] as UserDefinedField10");
            }
            if (attributesCalc.Contains("UDF11"))
            {
                selectCalc.Add("fv.[UserDefinedField11] as UserDefinedField11");
            }
            if (attributesCalc.Contains("UDF12"))
            {
                selectCalc.Add("fv.[UserDefinedField12] as UserDefinedField12");
            }
            if (attributesCalc.Contains("UDF13"))
            {
                selectCalc.Add("fv.[UserDefinedField13] as UserDefinedField13");
            }
            if (attributesCalc.Contains("UDF14"))
            {
                selectCalc.Add("fv.[UserDefinedField14] as UserDefinedField14");
            }
            if (attributesCalc.Contains("UDF15"))
            {
                selectCalc.Add("fv.[UserDefinedField15] as UserDefinedField15");
            }
            if (attributesCalc.Contains("UDF16"))
            {
                selectCalc.Add("fv.[UserDefinedField16] as UserDefinedField16");
            }
            if (attributesCalc.Contains("UDF17"))
            {
                selectCalc.Add("fv.[UserDefinedField17] as UserDefinedField17");
            }
            if (attributesCalc.Contains("UDF18"))
            {
                selectCalc.Add("fv.[UserDefinedField18] as UserDefinedField18");
            }
            if (attributesCalc.Contains("UDF19"))
            {
                selectCalc.Add("fv.[UserDefinedField19] as UserDefinedField19");
            }
            if (attributesCalc.Contains("UDF20"))
            {
                selectCalc.Add("fv.[UserDefinedField20] as UserDefinedField20");
            }
            // Joins the collected expressions. FederalTaxId and CReferenceId build
            // "p.Federal_Tax_ID,suppC.C_Reference_ID," and the Substring below drops the trailing
            // comma.
            StringBuilder returnValue = new StringBuilder();
            foreach (string row in selectCalc)
            {
                returnValue.Append(row + ",");
            }
            // With nothing collected the builder is empty, and Substring(0, -1) would throw
            // ArgumentOutOfRangeException, so the empty string is returned instead.
            if (returnValue.Length > 0)
            {
                return returnValue.ToString().Substring(0, returnValue.Length - 1);
            }
            return returnValue.ToString();
        }

        /// <summary>
        /// The data portal calls this for each Fetch, passing the criteria a factory built.
        /// ListChanged events are turned off so each row's Add does not notify bound controls.
        /// IsReadOnly is lifted so Add is allowed, and both are restored after the connection block
        /// ends.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;
            // The using block closes and disposes the connection when ExecuteFetch returns or
            // throws.
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Picks one of three stored procedures from the criteria, sets their parameters, and
        /// appends one Supplier per returned row in the reader's order.
        /// </summary>
        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // A CommandTimeout of 0 means ADO.NET waits without limit for the procedure to
                // finish.
                cm.CommandTimeout = 0;
                // Only the eight-argument FilterCriteria constructor sets IsDynamic, so only
                // GetDynamicSupplierList reaches this branch.
                if (criteria.IsDynamic)
                {
                    cm.CommandText = "GetDynamicSupplierList";
                    cm.Parameters.AddWithValue("@enterpriseid", criteria.enterpriseid);
                    cm.Parameters.AddWithValue("@companyid", criteria.companyid);
                    cm.Parameters.AddWithValue("@locationid", criteria.locationid);
                    cm.Parameters.AddWithValue("@ID", criteria.ID);
                    cm.Parameters.AddWithValue("@ID_LIKE", criteria.ID_LIKE);
                    // RefID and Name pass through CleanParameter, while ID_LIKE is sent unchanged;
                    // a null RefID or Name throws inside CleanParameter.
                    cm.Parameters.AddWithValue("@RefID", CleanParameter(criteria.RefID));
                    cm.Parameters.AddWithValue("@Name", CleanParameter(criteria.Name));
                    // Both fragments come from the same Select string, which keeps each column in
                    // the select text paired with the join in the from text that defines its
                    // alias.
                    cm.Parameters.AddWithValue("@selectparam", ReplaceSelect(criteria.Select));
                    cm.Parameters.AddWithValue("@fromparam", ReplaceFrom(criteria.Select));
                }
                else
                {
                    // SupplierID 0 is the factories' value for every supplier; any other value,
                    // including a negative one, goes to the single-supplier procedure.
                    if (criteria.SupplierID == 0)
                    {
                        cm.CommandText = "RetrieveListForSupplierWithUDF";
                        cm.Parameters.AddWithValue("@enterpriseid", criteria.enterpriseid);
                        cm.Parameters.AddWithValue("@companyid", criteria.companyid);
                        cm.Parameters.AddWithValue("@locationid", criteria.locationid);
                    }
                    else
                    {
                        cm.CommandText = "RetrieveListForSupplierID";
                        cm.Parameters.AddWithValue("@enterpriseid", criteria.enterpriseid);
                        cm.Parameters.AddWithValue("@companyid", criteria.companyid);
                        cm.Parameters.AddWithValue("@locationid", criteria.locationid);
                        cm.Parameters.AddWithValue("@supplierid", criteria.SupplierID);
                    }
                }
                // SafeDataReader wraps the command's reader, and Supplier.GetSupplierParty builds
                // each child from the current row. The reader is closed before the command is
                // disposed.
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(Supplier.GetSupplierParty(dr));
                    }
                }
            }
        }

        #endregion

        #region Nested Classes

        /// <summary>
        /// Criteria passed to DataPortal.Fetch, marked Serializable so it can travel with the call
        /// to a remote data portal. Fields a constructor does not set keep their defaults: 0 for
        /// the ints and string.Empty for the strings.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int enterpriseid;
            public int companyid;
            public int locationid;
            /// <summary>
            /// When true, ExecuteFetch uses the dynamic procedure; when false, SupplierID picks
            /// between the other two.
            /// </summary>
            public bool IsDynamic;
            public int SupplierID;
            public int ID;
            /// <summary>
            /// Comma-separated attribute names read by both ReplaceSelect and ReplaceFrom.
            /// </summary>
            public string Select = string.Empty;
            public string ID_LIKE = string.Empty;
            public string RefID = string.Empty;
            public string Name = string.Empty;

            /// <summary>
            /// Used by the non-dynamic factories; ID and the four strings keep their defaults.
            /// </summary>
            public FilterCriteria(int enterpriseid, int companyid, int locationid, int supplierid)
            {
                this.enterpriseid = enterpriseid;
                this.companyid = companyid;
                this.locationid = locationid;
                this.SupplierID = supplierid;
                this.IsDynamic = false;
            }

            /// <summary>
            /// Used only by GetDynamicSupplierList. SupplierID stays 0 and is not read on the
            /// dynamic path. The strings are stored as given, so a null reaches CleanParameter or
            /// Split unchanged.
            /// </summary>
            public FilterCriteria(int enterpriseid, int companyid, int locationid, int id, string id_like, string refid, string name, string select)
            {
                this.enterpriseid = enterpriseid;
                this.companyid = companyid;
                this.locationid = locationid;
                this.ID = id;
                this.ID_LIKE = id_like;
                this.RefID = refid;
                this.Name = name;
                this.IsDynamic = true;
                this.Select = select;
            }
        }

        #endregion
    }
}
