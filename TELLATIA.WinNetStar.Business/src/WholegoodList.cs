/*
 * Loads a read-only, filtered list of wholegood records from SQL Server through the CSLA data
 * portal. Each public factory packs its arguments into a FilterCriteria and calls
 * DataPortal.Fetch, which runs DataPortal_Fetch; that opens a connection and hands off to
 * ExecuteFetch. ExecuteFetch picks one of three stored procedures from the criteria's flags. For
 * the general dynamic search, ReplaceSelect and ReplaceFrom turn the caller's comma-separated
 * column list into SQL select and join fragments that share table aliases, while CleanParameter
 * and the criteria's where-properties prepare the text filters. Each returned row becomes a
 * WholegoodItem, and the list is unlocked only while it loads.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections;
using System.Text;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// Serializable so the list can move through the CSLA data portal between client and server.
	/// </summary>
	[Serializable]

    public class WholegoodList : ReadOnlyListBase<WholegoodList, WholegoodItem>
    {
        #region Factory Methods

        /// <summary>
        /// General dynamic search with no rental status filter and no customer filter: rentalstatus
        /// and customerid reach FilterCriteria as 0. The parameter order here differs from the
        /// FilterCriteria constructor order (accountid is first here but sixteenth there), so a
        /// change to either list has to be matched position by position.
        /// </summary>
        public static WholegoodList GetWholegoodList(
            int accountid,
            string wgdescription,
            int wgcategory,
            int wggroup,
            int wgclass,
            string wgowner,
            string wgserial,
            int wgstatus,
            int wgmake,
            int wgmodel,
            int wgyear,
            string wgnewused,
            int location,
            int company,
            int id,
            string idstring,
            string stockstring,
            string wgtype,
            string select,
            int currentcompanyid)
        {
            // idstring becomes SearchItems and stockstring becomes SearchStockItems, which
            // FilterCriteria later expands into id and stock/fleet number conditions.
            return DataPortal.Fetch<WholegoodList>(new FilterCriteria(
                        wgdescription,
                        wgcategory,
                        wggroup,
                        wgclass,
                        wgowner,
                        wgserial,
                        wgstatus,
                        0,
                        wgmake,
                        wgmodel,
                        wgyear,
                        wgnewused,
                        location,
                        company,
                        0,
                        accountid,
                        id,
                        idstring,
                        stockstring,
                        wgtype,
                        select,
                        currentcompanyid));
        }

        /// <summary>
        /// Same dynamic search as the overload above, except that the caller's rentalstatus is
        /// passed through instead of 0; customerid is still 0.
        /// </summary>
        public static WholegoodList GetWholegoodList(
            int accountid,
            string wgdescription,
            int wgcategory,
            int wggroup,
            int wgclass,
            string wgowner,
            string wgserial,
            int wgstatus,
            int rentalstatus,
            int wgmake,
            int wgmodel,
            int wgyear,
            string wgnewused,
            int location,
            int company,
            int id,
            string idstring,
            string stockstring,
            string wgtype,
            string select,
            int currentcompanyid)
        {
            return DataPortal.Fetch<WholegoodList>(new FilterCriteria(
            wgdescription,
            wgcategory,
            wggroup,
            wgclass,
            wgowner,
            wgserial,
            wgstatus,
            rentalstatus,
            wgmake,
            wgmodel,
            wgyear,
            wgnewused,
            location,
            company,
            0,
            accountid,
            id,
            idstring,
            stockstring,
            wgtype,
            select,
            currentcompanyid));
        }

        /// <summary>
        /// Dynamic search keyed on a customer rather than an account: customerid fills the
        /// CustomerId slot and accountid is passed as 0. With AccountId at 0, ReplaceFrom adds the
        /// accounting joins only when an accounting column is in the select list.
        /// </summary>
        public static WholegoodList GetWholegoodListByCustomer(
            int customerid,
            string wgdescription,
            int wgcategory,
            int wggroup,
            int wgclass,
            string wgowner,
            string wgserial,
            int wgstatus,
            int rentalstatus,
            int wgmake,
            int wgmodel,
            int wgyear,
            string wgnewused,
            int location,
            int company,
            int id,
            string idstring,
            string stockstring,
            string wgtype,
            string select,
            int currentcompanyid)
        {
            // The fifteenth argument is CustomerId and the sixteenth AccountId; swapping them
            // would run an account search with a customer number.
            return DataPortal.Fetch<WholegoodList>(new FilterCriteria(
                        wgdescription,
                        wgcategory,
                        wggroup,
                        wgclass,
                        wgowner,
                        wgserial,
                        wgstatus,
                        rentalstatus,
                        wgmake,
                        wgmodel,
                        wgyear,
                        wgnewused,
                        location,
                        company,
                        customerid,
                        0,
                        id,
                        idstring,
                        stockstring,
                        wgtype,
                        select,
                        currentcompanyid));
        }

        /// <summary>
        /// Sends only company, location and a free-text pattern, to the GetWholegoodListKubota
        /// procedure.
        /// </summary>
        public static WholegoodList GetWholegoodListKubota(int companyid, int locationid, string searchtext)
        {
            // The three-argument FilterCriteria constructor sets KubotaSearch, which ExecuteFetch
            // checks before any other branch. Select stays null and CurrentCompanyID stays 0, and
            // both are still handed to WholegoodItem for each row.
            return DataPortal.Fetch<WholegoodList>(new FilterCriteria(companyid, locationid, searchtext));
        }

        /// <summary>
        /// Sent to GetWholegoodListCondensed, with each filter passed as its own typed parameter
        /// rather than as SQL fragments.
        /// </summary>
        public static WholegoodList GetWholegoodListCondensed(
            int locationid,
            int wholegoodid,
            string stocknumber,
            string description,
            string serialnumber,
            string newused,
            int wgcategoryid,
            int wggroupid,
            int wgclassid,
            int salesstatusid,
            int rentalstatusid,
            int makeid,
            int modelid,
            int currentOwnerCustomerID)
        {
            // The fourteen-argument constructor sets CondensedSearch; stocknumber is stored in
            // SearchStockItems but sent unchanged as @StockNumber, not expanded through
            // SearchStockItemWhere.
            return DataPortal.Fetch<WholegoodList>(new FilterCriteria(
            locationid,
            wholegoodid,
            stocknumber,
            description,
            serialnumber,
            newused,
            wgcategoryid,
            wggroupid,
            wgclassid,
            salesstatusid,
            rentalstatusid,
            makeid,
            modelid,
            currentOwnerCustomerID));
        }
        #endregion

        #region Constructor

        /// <summary>
        /// CSLA's data portal can still call this private constructor when it creates the instance
        /// to fetch into.
        /// </summary>
        private WholegoodList()
        {
            // prevent direct creation
        }

        #endregion

        #region Data Access Portal

    	/// <summary>
    	/// Called by the CSLA data portal with the FilterCriteria from a factory method. One
    	/// connection serves the whole fetch and is closed when the using block ends, including
    	/// when ExecuteFetch throws.
    	/// </summary>
    	private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Change notifications are off while rows are added, so bound controls are not told
            // about each row separately.
            this.RaiseListChangedEvents = false;
            // ReadOnlyListBase rejects Add while IsReadOnly is true, so the list has to be
            // unlocked before ExecuteFetch adds items.
            IsReadOnly = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // The open connection is passed in; ExecuteFetch creates and disposes its own
                // command on it.
                this.ExecuteFetch(cn, criteria);
            }

            // The list is locked again once loading completes, so callers get a list they cannot
            // modify; notifications come back on last.
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Strips every character whose code appears in badchars, then doubles single quotes,
        /// deletes double dashes and turns asterisks into % wildcards. Only the owner, description
        /// and serial texts of the dynamic search pass through here.
        /// </summary>
        private string CleanParameter(string parameter)
        {
            // Character codes compared directly against each char of the input; the order of the
            // table does not matter.
            int[] badchars = {32,33,34,35,36,40,41,43,47,58,59,60,61,62,63,64,91,92,93,94,95,96,123,124,125,126,127};

            System.Text.StringBuilder temp = new StringBuilder();
            // Walks the input once and keeps each character that matches no entry in the table, so
            // the kept characters stay in their original order.
            for (int i=0;i<parameter.Length;i++)
            {
                bool found = false;
                // The inner loop scans the whole table even after a match; found only records
                // whether any entry matched.
                for (int j=0;j<badchars.Length;j++)
                {
                    if (parameter[i]==badchars[j])
                    {
                        found = true;
                    }
                }
                if (!found)
                {
                    temp.Append(parameter[i]);
                }
            }

            // Quote doubling runs after the filter, so it applies to whatever quotes the table let
            // through; a single ' becomes ''.
            temp.Replace("'","''");
            // Double dashes are removed after filtering, pair by pair from the left, so "---"
            // keeps one dash.
            temp.Replace("--","");
            // Any asterisk still present becomes SQL's % wildcard.
            temp.Replace("*","%");

            return temp.ToString();
        }

        /// <summary>
        /// Builds the join clauses for GetDynamicWholegoodList from the caller's column list. Each
        /// join introduces an alias (wconsol, pic, fa, udf, billcust, psoc, gla, wgcategory and so
        /// on) that the matching expression from ReplaceSelect refers to, so a column added to one
        /// method needs its join or expression added to the other.
        /// </summary>
        private string ReplaceFrom(string select, FilterCriteria criteria)
        {
            System.Text.StringBuilder from = new StringBuilder(); 
            // Split on commas only; items keep any surrounding spaces, so "WGMake, WGModel" yields
            // " WGModel", which does not match the exact-item checks below.
            string[] selectitems = select.Split(',');
            
            // Copied into an ArrayList so Contains tests whole items; the first group of checks
            // instead calls string.Contains on the raw select text, which matches substrings.
            ArrayList selectlist = new ArrayList();
            for (int i=0;i<selectitems.Length;i++)
            {
                selectlist.Add(selectitems[i]);
            }
            // Substring match: any item containing "WholegoodGroupID" anywhere in the select
            // string brings in this join.
            if (select.Contains("WholegoodGroupID"))
            {
                from.Append("LEFT JOIN dbo.WholegoodConsolidation wconsol ON wconsol.SubAccountID = wg.Wholegood_ID ");
            }
            // Also a substring test, so any column name that includes "Picture" brings in the
            // picture attachment function.
            if (select.Contains("Picture"))
            {
                from.Append("LEFT JOIN dbo.GetWGPictureAttachments() pic ON wg.Wholegood_ID = pic.WGPicture_ID ");
            }
            if (select.Contains("FAMasterLink"))
            {
                from.Append("LEFT JOIN dbo.FixedAsset fa ON fa.WGMasterLinkID = wg.Wholegood_ID ");
            }
            if (select.Contains("UserDefinedField"))
            {
                from.Append("LEFT JOIN WGUDF udf on wg.Wholegood_ID = udf.Party_ID ");
            }
            if (select.Contains("CurrentBillingCustomer"))
            {
                from.Append("LEFT JOIN WholegoodCustomer wcust ON wg.Wholegood_ID = wcust.Wholegood_ID AND wcust.IsBilling = 1 AND wcust.ToDate is null ");
                from.Append("LEFT JOIN Party billcust ON wcust.PartyId = billcust.Party_Id ");
            }
            if (select.Contains("SalesOrderCustomer"))
            {
                from.Append("LEFT JOIN Party psoc ON psoc.Party_ID = dbo.WholegoodSalesOrderCustomerID(wg.Wholegood_ID) ");
            }
            // Matched as a substring, so any item containing this word applies the component
            // pivot.
            if (select.Contains("Component"))
            {
                from.Append("OUTER APPLY dbo.pivotComponent(wg.Wholegood_ID) AS componentpivot ");
            }
            if (select.Contains("CompDescription"))
            {
                from.Append("OUTER APPLY dbo.pivotSerial(wg.Wholegood_ID) AS componentdescriptionpivot ");
            }
            // These two joins are always added because ReplaceSelect may append
            // CurrentOwnerCustomer and CurrentOwnerLocation expressions that use p and ecl even
            // when the caller listed only Owner.
            from.Append("LEFT JOIN EnterpriseCompanyLocationList ecl on wg.CurrentOwnerLocation_ID = ecl.Location_ID ");
            from.Append("LEFT JOIN Party p on wg.CurrentOwnerCustomer_ID = p.Party_ID ");

            // The accounting joins come in for any accounting column and also whenever an account
            // filter is set, so the aliases exist when AccountId is nonzero even if no accounting
            // column is selected.
            if (selectlist.Contains("AccountingCode") || selectlist.Contains("InventoryAccount_ID") ||
                selectlist.Contains("RevenueAccount_ID") || selectlist.Contains("LiabilityAccount_ID") ||
                selectlist.Contains("COGSAccount_ID") || selectlist.Contains("InventoryAccount") ||
                selectlist.Contains("RevenueAccount") || selectlist.Contains("LiabilityAccount") ||
                selectlist.Contains("COGSAccount") || criteria.AccountId != 0)
            {
                // All five accounting aliases are joined as one block; the account expressions in
                // ReplaceSelect each need one of them.
                from.Append("LEFT JOIN WGAccountingCode wgac on wg.AccountCodeID = wgac.Database_ID ");
                from.Append("LEFT JOIN GeneralLedgerAccount gla on wg.RevenueAccountID = gla.Database_ID ");
                from.Append("LEFT JOIN GeneralLedgerAccount gl on wg.InventoryAccountID = gl.Database_ID ");
                from.Append("LEFT JOIN GeneralLedgerAccount gllia on wg.LiabilityAccountID = gllia.Database_ID ");
                // glcogs is reached through the revenue account's Linked_To, so it depends on gla
                // being joined just above.
                from.Append("LEFT JOIN GeneralLedgerAccount glcogs on gla.Linked_To = glcogs.Database_ID ");
            }
            // Each lookup join is added either to display its column or because the matching
            // filter id is nonzero; with filter 0 and no column, the join is left out.
            if (selectlist.Contains("WGCategory") || criteria.WGCategory != 0)
            {
                from.Append("LEFT JOIN GenericLookup wgcategory ON wg.CategoryID = wgcategory.Database_ID ");
            }
            if (selectlist.Contains("WGGroup") || criteria.WGGroup != 0)
            {
                from.Append("LEFT JOIN GenericLookup wggroup ON wg.GroupID = wggroup.Database_ID ");
            }
            if (selectlist.Contains("WGClass") || criteria.WGClass != 0)
            {
                from.Append("LEFT JOIN GenericLookup wgclass ON wg.ClassID = wgclass.Database_ID ");
            }
            if (selectlist.Contains("WGMake") || criteria.WGMake != 0)
            {
                from.Append("LEFT JOIN GenericLookup wgmake on wg.MakeID = wgmake.Database_ID ");
            }
            if (selectlist.Contains("WGModel") || criteria.WGModel != 0)
            {
                from.Append("LEFT JOIN WGModel wgmodel on wg.ModelID = wgmodel.Database_ID ");
            }
            // Condition, tax status and user status are joined only when their column is
            // requested, since the criteria hold no filter for them.
            if (selectlist.Contains("WGCondition"))
            {
                from.Append("LEFT JOIN GenericLookup wgcondition ON wg.ConditionID = wgcondition.Database_ID ");
            }
            if (selectlist.Contains("TaxableStatus"))
            {
                from.Append("LEFT JOIN ItemTaxStatusType wgtax ON wg.TaxableStatusID = wgtax.Tax_status_ID ");
            }
            if (selectlist.Contains("WGUserStatus"))
            {
                from.Append("LEFT JOIN GenericLookup wguserstatus ON wg.UserStatusID = wguserstatus.Database_ID ");
            }
            // Phone and address use separate ContactMechanism aliases (cmbillphone and cmbill)
            // filtered by type and purpose, so requesting both joins that table twice.
            if (selectlist.Contains("BusinessPhone"))
            {
                from.Append("LEFT JOIN ContactMechanism cmbillphone on wg.CurrentOwnerCustomer_ID = cmbillphone.Party_ID and cmbillphone.ContactMechanismType = 'Phone' and cmbillphone.ContactMechanismPurpose = 'Business' ");
            }
            if (selectlist.Contains("BusinessAddress1") || selectlist.Contains("BusinessAddress2") ||
                selectlist.Contains("BusinessCity") || selectlist.Contains("BusinessState") ||
                selectlist.Contains("BusinessZip") || selectlist.Contains("BusinessCounty"))
            {
                from.Append("LEFT JOIN ContactMechanism cmbill on wg.CurrentOwnerCustomer_ID = cmbill.Party_ID and cmbill.ContactMechanismType = 'Address' and cmbill.ContactMechanismPurpose = 'Business' ");
            }
            // The ship-to join also requires IsPrimary = 1, unlike the business joins.
            if (selectlist.Contains("ShipAddress1") || selectlist.Contains("ShipAddress2") ||
                selectlist.Contains("ShipCity") || selectlist.Contains("ShipState") ||
                selectlist.Contains("ShipZip") || selectlist.Contains("ShipPhone") ||
                selectlist.Contains("ShipCounty") || selectlist.Contains("ShipAttention"))
            {
                from.Append("LEFT JOIN ContactMechanism cmship on wg.CurrentOwnerCustomer_ID = cmship.Party_ID and cmship.ContactMechanismType = 'ShipTo' and cmship.ContactMechanismPurpose = 'Ship To' and cmship.IsPrimary = 1 ");
            }

            // Each fragment ends with a space so they run together into one clause; the result is
            // never empty because of the two joins that are always added.
            return from.ToString();
        }

        private string ReplaceSelect(string select, FilterCriteria criteria)
        {
            string[] selectitems = select.Split(',');
            // Held as an ArrayList so items can be replaced in place, removed or appended while
            // the caller's order is kept.
            ArrayList selectlist = new ArrayList();
            for (int i = 0; i < selectitems.Length; i++)
            {
                selectlist.Add(selectitems[i]);
            }

            // IndexOf finds only the first exact match, so each rewrite touches one occurrence of
            // a name; a second copy of the same name stays as given.
            int index = -1;

            // Prefixed with the wg alias so the value is read from the wholegood table rather than
            // from a joined table.
            index = selectlist.IndexOf("MultiStateTaxProfileID");
            if (index > -1)
                selectlist[index] = "wg.MultiStateTaxProfileID";

            index = -1;
            index = selectlist.IndexOf("MultiStateTaxProfileIDRental");
            if (index > -1)
                selectlist[index] = "wg.MultiStateTaxProfileIDRental";

            index = -1;
            index = selectlist.IndexOf("SalesTaxCode");
            if (index > -1)
                selectlist[index] = "wg.SalesTaxCode";

            index = -1;
            index = selectlist.IndexOf("RentalSalesTaxCode");
            if (index > -1)
                selectlist[index] = "wg.RentalSalesTaxCode";

            index = -1;
            // Inactive is removed, so no column by that name reaches the procedure.
            index = selectlist.IndexOf("Inactive");
            if (index > -1)
                selectlist.RemoveAt(index);

            index = -1;
            // The string-formatted date name maps to the raw wg.SoldDate column.
            index = selectlist.IndexOf("SoldDateString");
            if (index > -1)
                selectlist[index] = "wg.SoldDate";

            index = -1;
            index = selectlist.IndexOf("LastModifiedBy");
            if (index > -1)
                selectlist[index] = "wg.Last_Modified_By";

            index = -1;
            index = selectlist.IndexOf("LastModifiedDate");
            if (index > -1)
                selectlist[index] = "wg.Last_Modified_Date";

            index = -1;
            index = selectlist.IndexOf("CreatedBy");
            if (index > -1)
                selectlist[index] = "wg.CreatedBy";

            index = -1;
            index = selectlist.IndexOf("CreatedDate");
            if (index > -1)
                selectlist[index] = "wg.CreatedDate";

            index = -1;
            // Description needs the wg prefix because several joined lookup tables (wgcategory,
            // wggroup, wgmake and others) also have a Description column.
            index = selectlist.IndexOf("Description");
            if (index > -1)
                selectlist[index] = "wg.Description";

            index = selectlist.IndexOf("FAMasterLink");
            // Shows the linked fixed asset as "(id) reference", with a null reference shown as an
            // empty string.
            if (index > -1)
                selectlist[index] = "'(' + CONVERT(varchar(50),fa.Database_ID) + ') ' + ISNULL(fa.Reference_ID,'') as FAMasterLink";


            index = selectlist.IndexOf("SalesOrderCustomer");
            // Same display format as the owner columns: organisation name for party type 1,
            // otherwise "Last, First Middle", followed by the party id in parentheses.
            if (index > -1)
                selectlist[index] = "CASE WHEN (psoc.Party_Type_ID = 1) THEN (psoc.Organization_Name) ELSE (IsNull(psoc.Last_Name,'') + ', ' + IsNull(psoc.First_Name,'') + ' ' + IsNull(psoc.Middle_Name,'')) END + ' (' + CONVERT(varchar(255),psoc.Party_ID) + ')' as SalesOrderCustomer";

            index = -1;
            index = selectlist.IndexOf("WGSalesPrice");
            if (index > -1)
                selectlist[index] = "dbo.WholegoodSalesPrice(wg.Wholegood_ID) AS WGSalesPrice";

            // Owner stands for both owner columns. If any of Owner, CurrentOwnerCustomer or
            // CurrentOwnerLocation is listed, Owner is removed and both owner expressions are made
            // present.
            index = -1;
            index = selectlist.IndexOf("Owner");
            int ownerIndex = selectlist.IndexOf("CurrentOwnerCustomer");
            int locationIndex = selectlist.IndexOf("CurrentOwnerLocation");
            if (ownerIndex > -1 || locationIndex > -1 || index > -1)
            {
                if (index > -1)
                {
                    selectlist.RemoveAt(index);
                    // RemoveAt shifts every later item down by one, so both positions are looked
                    // up again; an index found before the removal could overwrite the wrong item.
                    ownerIndex = selectlist.IndexOf("CurrentOwnerCustomer");
                    locationIndex = selectlist.IndexOf("CurrentOwnerLocation");
                }
                // Example: "Owner,StockNumber" becomes "StockNumber" after the removal, neither
                // owner name is found, and the customer and then the location expressions are
                // appended at the end, giving three columns.
                if (ownerIndex > -1)
                    selectlist[ownerIndex] = "CASE WHEN (p.Party_Type_ID = 1) THEN (p.Organization_Name) ELSE (IsNull(p.Last_Name,'') + ', ' + IsNull(p.First_Name,'') + ' ' + IsNull(p.Middle_Name,'')) END + ' (' + CONVERT(varchar(255),p.Party_ID) + ')' as CurrentOwnerCustomer";
                else
                {
                    selectlist.Add("CASE WHEN (p.Party_Type_ID = 1) THEN (p.Organization_Name) ELSE (IsNull(p.Last_Name,'') + ', ' + IsNull(p.First_Name,'') + ' ' + IsNull(p.Middle_Name,'')) END + ' (' + CONVERT(varchar(255),p.Party_ID) + ')' as CurrentOwnerCustomer");
                }
                // Location is shown as "LocationName/CompanyName" from the ecl join that
                // ReplaceFrom always adds.
                if (locationIndex > -1)
                    selectlist[locationIndex] = "ecl.Location_Name  + '/' + ecl.Company_Name  as CurrentOwnerLocation";
                else
                {
                    selectlist.Add("ecl.Location_Name + '/' + ecl.Company_Name as CurrentOwnerLocation");
                }
            }

            index = -1;
            index = selectlist.IndexOf("CurrentBillingCustomer");
            // billcust comes from the billing-customer join, which ReplaceFrom adds only when
            // CurrentBillingCustomer appears in the select text.
            if (index > -1)
                selectlist[index] = "CASE WHEN (billcust.Party_Type_ID = 1) THEN (billcust.Organization_Name) ELSE (IsNull(billcust.Last_Name,'') + ', ' + IsNull(billcust.First_Name,'') + ' ' + IsNull(billcust.Middle_Name,'')) END + ' (' + CONVERT(varchar(255),billcust.Party_ID) + ')' as CurrentBillingCustomer";

            index = selectlist.IndexOf("AccountingCode");
            if (index > -1)
                selectlist[index] = "wgac.Code as AccountingCode";

            index = selectlist.IndexOf("WGCategory");
            if (index > -1)
                selectlist[index] = "wgcategory.Description as WGCategory";

            index = selectlist.IndexOf("WGGroup");
            if (index > -1)
                selectlist[index] = "wggroup.Description as WGGroup";

            index = selectlist.IndexOf("WGClass");
            if (index > -1)
                selectlist[index] = "wgclass.Description as WGClass";

            index = selectlist.IndexOf("WGMake");
            if (index > -1)
                selectlist[index] = "wgmake.Description as WGMake";

            index = selectlist.IndexOf("WGModel");
            if (index > -1)
                selectlist[index] = "wgmodel.Description as WGModel";

            index = selectlist.IndexOf("WGCondition");
            if (index > -1)
                selectlist[index] = "wgcondition.Description as WGCondition";

            index = selectlist.IndexOf("WholegoodGroupID");
            if (index > -1)
                selectlist[index] = "wconsol.MasterID as WholegoodGroupID";

            index = selectlist.IndexOf("TaxableStatus");
            if (index > -1)
                selectlist[index] = "wgtax.Description as TaxableStatus";

            index = selectlist.IndexOf("WGUserStatus");
            if (index > -1)
                selectlist[index] = "wguserstatus.Description as WGUserStatus";

            index = selectlist.IndexOf("InventoryAccount_ID");
            if (index > -1)
                selectlist[index] = "wg.InventoryAccountID as InventoryAccount_ID";

            index = selectlist.IndexOf("RevenueAccount_ID");
            if (index > -1)
                selectlist[index] = "wg.RevenueAccountID as RevenueAccount_ID";

            index = selectlist.IndexOf("LiabilityAccount_ID");
            if (index > -1)
                selectlist[index] = "wg.LiabilityAccountID as LiabilityAccount_ID";

            index = selectlist.IndexOf("COGSAccount_ID");
            // The COGS account id comes from glcogs, reached through the revenue account's link,
            // not from a column on the wholegood.
            if (index > -1)
                selectlist[index] = "glcogs.Database_ID as COGSAccount_ID";

            index = selectlist.IndexOf("Cost");
            // Cost adds two function calls, one for inventory-class and one for fixed-asset-class
            // transactions, both limited to the current company. The company id is an int written
            // into the SQL text, so with CurrentCompanyID 3 each call ends in ",3)".
            if (index > -1)
                selectlist[index] = "dbo.TransactionReferencedAmountByClassTypeCompany(wg.Wholegood_ID,'Wholegood','WHOLEGOODS INVENTORY'," + criteria.CurrentCompanyID.ToString() + ") + dbo.TransactionReferencedAmountByClassTypeCompany(wg.Wholegood_ID,'Wholegood','FIXED ASSET'," + criteria.CurrentCompanyID.ToString() + ") as Cost";

            index = selectlist.IndexOf("InventoryAccount");
            if (index > -1)
                selectlist[index] = "gl.Complete_Account_Number + ' (' + gl.Account_Description + ')' as InventoryAccount";

            index = selectlist.IndexOf("RevenueAccount");
            if (index > -1)
                selectlist[index] = "gla.Complete_Account_Number + ' (' + gla.Account_Description + ')' as RevenueAccount";

            index = selectlist.IndexOf("LiabilityAccount");
            if (index > -1)
                selectlist[index] = "gllia.Complete_Account_Number + ' (' + gllia.Account_Description + ')' as LiabilityAccount";

            index = selectlist.IndexOf("COGSAccount");
            if (index > -1)
                selectlist[index] = "glcogs.Complete_Account_Number + ' (' + glcogs.Account_Description + ')' as COGSAccount";

            // Computed for each row by a database function taking the wholegood id.
            index = selectlist.IndexOf("HasNotes");
            if (index > -1)
                selectlist[index] = "dbo.GenericHasNotes(wg.Wholegood_ID,1) as HasNotes";

            index = selectlist.IndexOf("Liability");
            // Liability, Revenue and COGS call the same function with class numbers 2, 4 and 5 and
            // the current company id.
            if (index > -1)
                selectlist[index] = "dbo.TransactionReferencedAmountByClassnumberWGCOGSCompany(wg.Wholegood_ID,'Wholegood',2," + criteria.CurrentCompanyID.ToString() + ") as Liability";

            index = selectlist.IndexOf("Revenue");
            if (index > -1)
                selectlist[index] = "dbo.TransactionReferencedAmountByClassnumberWGCOGSCompany(wg.Wholegood_ID,'Wholegood',4," + criteria.CurrentCompanyID.ToString() + ") as Revenue";

            index = selectlist.IndexOf("COGS");
            if (index > -1)
                selectlist[index] = "dbo.TransactionReferencedAmountByClassnumberWGCOGSCompany(wg.Wholegood_ID,'Wholegood',5," + criteria.CurrentCompanyID.ToString() + ") as COGS";


            // The display name Type maps to the WholegoodType column.
            index = selectlist.IndexOf("Type");
            if (index > -1)
                selectlist[index] = "wg.WholegoodType";

            // WGSalesStatus is dropped from the select rather than mapped.
            index = selectlist.IndexOf("WGSalesStatus");
            if (index > -1)
                selectlist.RemoveAt(index);

            index = selectlist.IndexOf("BusinessAddress1");
            if (index > -1)
                selectlist[index] = "cmbill.Address1 as BusinessAddress1";

            index = -1;
            index = selectlist.IndexOf("BusinessAddress2");
            if (index > -1)
                selectlist[index] = "cmbill.Address2 as BusinessAddress2";

            index = -1;
            index = selectlist.IndexOf("BusinessCity");
            if (index > -1)
                selectlist[index] = "cmbill.City as BusinessCity";

            index = -1;
            index = selectlist.IndexOf("BusinessState");
            if (index > -1)
                selectlist[index] = "cmbill.State as BusinessState";

            index = -1;
            index = selectlist.IndexOf("BusinessZip");
            if (index > -1)
                selectlist[index] = "cmbill.Postal_Code as BusinessZip";

            index = -1;
            index = selectlist.IndexOf("BusinessPhone");
            // Phone is built as "(area)number", with null parts shown empty; area 20 and number
            // 7000 give "(20)7000".
            if (index > -1)
                selectlist[index] = "'(' + ISNULL(cmbillphone.Area_Code,'') + ')' + ISNULL(cmbillphone.Phone_Number,'') as BusinessPhone";

            index = -1;
            index = selectlist.IndexOf("BusinessCounty");
            if (index > -1)
                selectlist[index] = "cmbill.County as BusinessCounty";

            index = -1;
            index = selectlist.IndexOf("ShipAddress1");
            if (index > -1)
                selectlist[index] = "cmship.Address1 as ShipAddress1";

            index = -1;
            index = selectlist.IndexOf("ShipAddress2");
            if (index > -1)
                selectlist[index] = "cmship.Address2 as ShipAddress2";

            index = -1;
            index = selectlist.IndexOf("ShipCity");
            if (index > -1)
                selectlist[index] = "cmship.City as ShipCity";

            index = -1;
            index = selectlist.IndexOf("ShipState");
            if (index > -1)
                selectlist[index] = "cmship.State as ShipState";

            index = -1;
            index = selectlist.IndexOf("ShipZip");
            if (index > -1)
                selectlist[index] = "cmship.Postal_Code as ShipZip";

            index = -1;
            index = selectlist.IndexOf("ShipPhone");
            if (index > -1)
                selectlist[index] = "'(' + ISNULL(cmship.Area_Code,'') + ')' + ISNULL(cmship.Phone_Number,'') as ShipPhone";

            index = -1;
            index = selectlist.IndexOf("ShipCounty");
            if (index > -1)
                selectlist[index] = "cmship.County as ShipCounty";

            index = -1;
            index = selectlist.IndexOf("ShipAttention");
            if (index > -1)
                selectlist[index] = "cmship.Attention as ShipAttention";

            index = -1;
            index = selectlist.IndexOf("FleetNumber");
            if (index > -1)
                selectlist[index] = "wg.FleetNumber";

            index = -1;
            // RentalstatusId has no SQL column in this list and is removed.
            index = selectlist.IndexOf("RentalstatusId");
            if (index > -1)
                selectlist.RemoveAt(index);

            index = -1;
            index = selectlist.IndexOf("RentalstatusId");
            if (index > -1)
                selectlist.RemoveAt(index);

            index = -1;
            // This and the POS and rental columns that follow are each computed per row by a
            // scalar function taking the wholegood id.
            index = selectlist.IndexOf("POSSalesman");
            if (index > -1)
                selectlist[index] = "dbo.WholegoodListSalesman(wg.Wholegood_ID) as POSSalesman";

            index = -1;
            index = selectlist.IndexOf("POSDocumentDateString");
            // The output alias is POSDocumentDate, not the requested POSDocumentDateString.
            if (index > -1)
                selectlist[index] = "dbo.WholegoodListDocumentDate(wg.Wholegood_ID) as POSDocumentDate";

            index = -1;
            index = selectlist.IndexOf("POSDocumentNumber");
            if (index > -1)
                selectlist[index] = "dbo.WholegoodListDocumentNumber(wg.Wholegood_ID) as POSDocumentNumber";

            index = -1;
            index = selectlist.IndexOf("RevenueFromAccountingCode");
            // Revenue posted to the wholegood's own revenue account, limited to the current
            // company id written into the SQL text.
            if (index > -1)
                selectlist[index] = "dbo.TransactionReferencedAmountByAccountIDCompany(wg.Wholegood_ID,'Wholegood',wg.RevenueAccountID," + criteria.CurrentCompanyID.ToString() + ") as RevenueFromAccountingCode";

            index = -1;
            index = selectlist.IndexOf("RentalPeriod");
            if (index > -1)
                selectlist[index] = "dbo.WholegoodListRentalPeriod(wg.Wholegood_ID) as RentalPeriod";

            index = -1;
            index = selectlist.IndexOf("RentalPeriodStartDate");
            if (index > -1)
                selectlist[index] = "dbo.WholegoodListRentalPeriodStartDate(wg.Wholegood_ID) as RentalPeriodStartDate";

            index = -1;
            index = selectlist.IndexOf("RentalPeriodDueDate");
            if (index > -1)
                selectlist[index] = "dbo.WholegoodListRentalPeriodDueDate(wg.Wholegood_ID) as RentalPeriodDueDate";

            index = -1;
            index = selectlist.IndexOf("RentalLastInvoiceDate");
            if (index > -1)
                selectlist[index] = "dbo.WholegoodListRentalLastInvoiceDate(wg.Wholegood_ID) as RentalLastInvoiceDate";

            index = -1;
            index = selectlist.IndexOf("RentalLastInvoiceNumber");
            if (index > -1)
                selectlist[index] = "dbo.WholegoodListRentalLastInvoiceNumber(wg.Wholegood_ID) as RentalLastInvoiceNumber";

            index = -1;
            index = selectlist.IndexOf("RentalLastInvoiceContractNumber");
            if (index > -1)
                selectlist[index] = "dbo.WholegoodListRentalLastInvoiceContractNumber(wg.Wholegood_ID) as RentalLastInvoiceContractNumber";

            index = -1;
            index = selectlist.IndexOf("RentalRate");
            if (index > -1)
                selectlist[index] = "dbo.WholegoodListRentalRate(wg.Wholegood_ID) as RentalRate";

            index = -1;
            // The template ids are removed from the select.
            index = selectlist.IndexOf("RentalAcctTemplateId");
            if (index > -1)
                selectlist.RemoveAt(index);

            index = -1;
            index = selectlist.IndexOf("RentalRateTemplateId");
            if (index > -1)
                selectlist.RemoveAt(index);

            index = -1;
            index = selectlist.IndexOf("LeaseRentalAddDateString");
            if (index > -1)
                selectlist[index] = "wg.LeaseRentalAddDate";

            index = -1;
            index = selectlist.IndexOf("LeaseRentalRemoveDateString");
            if (index > -1)
                selectlist[index] = "wg.LeaseRentalRemoveDate";

            index = -1;
            index = selectlist.IndexOf("RentalLastInvoiceCustomerName");
            if (index > -1)
                selectlist[index] = "dbo.WholegoodListRentalLastInvoiceCustomerName(wg.Wholegood_ID) as RentalLastInvoiceCustomerName";

            index = -1;
            index = selectlist.IndexOf("RentalLastInvoiceTotal");
            if (index > -1)
                selectlist[index] = "dbo.WholegoodListRentalLastInvoiceTotal(wg.Wholegood_ID) as RentalLastInvoiceTotal";

            index = -1;
            index = selectlist.IndexOf("CustomerName");
            // CustomerName is filled only when SalesStatus is 4: a person's name for party type 2,
            // the organisation name otherwise; any other status gives NULL because the CASE has no
            // ELSE.
            if (index > -1)
                selectlist[index] = "CASE WHEN (wg.SalesStatus = 4 AND p.Party_Type_ID = 2) THEN (IsNull(p.Last_Name,'') + ', ' + IsNull(p.First_Name,'') + ' ' + IsNull(p.Middle_Name,'')) WHEN (wg.SalesStatus = 4 AND p.Party_Type_ID != 2) THEN (p.Organization_Name) END as CustomerName";

            index = -1;
            index = selectlist.IndexOf("WGAge");
            // WGAge is served by the unqualified ArrivalDate column.
            if (index > -1)
                selectlist[index] = "ArrivalDate";

            index = -1;
            index = selectlist.IndexOf("TradeIn_Salesman");
            if (index > -1)
                selectlist[index] = "dbo.WholegoodTradeInSalesmanName(wg.Wholegood_ID) AS TradeIn_Salesman";

            index = -1;
            index = selectlist.IndexOf("WashOutId");
            // WashOutId maps to the WashOut_ID column name.
            if (index > -1)
                selectlist[index] = "WashOut_ID";

            System.Text.StringBuilder newselect = new StringBuilder();
            // Every item gets a trailing comma, so "a,b" is rebuilt as "a,b," and the last comma
            // is cut below.
            foreach (string item in selectlist)
                newselect.Append(item + ",");

            Console.WriteLine("ReplaceSelect: " + newselect.ToString());
            // An empty select string splits into one empty item, produces ",", and comes back as
            // an empty string.
            if (newselect.Length > 0)
            {
                return newselect.ToString().Substring(0, newselect.Length - 1);
            }
            else
            {
                return newselect.ToString();
            }
        }

        /// <summary>
        /// Fills the list from one stored procedure call on the open connection. The Kubota flag is
        /// checked first, then the condensed flag; otherwise the dynamic procedure receives the
        /// filter values plus SQL fragments built from the criteria.
        /// </summary>
        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // ADO.NET treats a timeout of 0 as no limit, so a long search waits until the
                // procedure returns.
                cm.CommandTimeout = 0;
                if (criteria.KubotaSearch)
                {
                    cm.CommandText = "GetWholegoodListKubota";
                    cm.Parameters.AddWithValue("@CompanyID", criteria.Company);
                    cm.Parameters.AddWithValue("@LocationID", criteria.Location);
                    // KubotaSearchText already carries % at both ends from the FilterCriteria
                    // constructor.
                    cm.Parameters.AddWithValue("@SearchText", criteria.KubotaSearchText);
                }
                else if (criteria.CondensedSearch)
                {
                    // Description, serial and new/used are passed as given here, without
                    // CleanParameter.
                    cm.CommandText = "GetWholegoodListCondensed";
                    cm.Parameters.AddWithValue("@LocationID", criteria.Location);
                    cm.Parameters.AddWithValue("@WholegoodID", criteria.Id);
                    // The stock number string itself is sent, not the condition built by
                    // SearchStockItemWhere.
                    cm.Parameters.AddWithValue("@StockNumber", criteria.SearchStockItems);
                    cm.Parameters.AddWithValue("@Description", criteria.WGDescription);
                    cm.Parameters.AddWithValue("@WGCategory", criteria.WGCategory);
                    cm.Parameters.AddWithValue("@WGGroup", criteria.WGGroup);
                    cm.Parameters.AddWithValue("@WGClass", criteria.WGClass);
                    cm.Parameters.AddWithValue("@SerialNumber", criteria.WGSerial);
                    cm.Parameters.AddWithValue("@SalesStatus", criteria.WGStatus);
                    cm.Parameters.AddWithValue("@Make", criteria.WGMake);
                    cm.Parameters.AddWithValue("@Model", criteria.WGModel);
                    cm.Parameters.AddWithValue("@RentalStatus", criteria.RentalStatus);
                    cm.Parameters.AddWithValue("@NewUsed", criteria.WGNewUsed);
                    cm.Parameters.AddWithValue("@CurrentOwnerCustomerID", criteria.CurrentOwnerCustomerID);
                }
                else
                {
                    cm.CommandText = "GetDynamicWholegoodList";
                    // @IDWhere and @StockWhere carry OR-joined condition text, or an empty string
                    // when no ids or stock numbers were given.
                    cm.Parameters.AddWithValue("@IDWhere", criteria.SearchItemWhere);
                    cm.Parameters.AddWithValue("@StockWhere", criteria.SearchStockItemWhere);
                    cm.Parameters.AddWithValue("@LocationID", criteria.Location);
                    cm.Parameters.AddWithValue("@CompanyID", criteria.Company);
                    cm.Parameters.AddWithValue("@WGCategory", criteria.WGCategory);
                    cm.Parameters.AddWithValue("@WGClass", criteria.WGClass);
                    cm.Parameters.AddWithValue("@WGGroup", criteria.WGGroup);
                    cm.Parameters.AddWithValue("@WGMake", criteria.WGMake);
                    cm.Parameters.AddWithValue("@WGModel", criteria.WGModel);
                    // Only owner, description and serial go through CleanParameter; the other
                    // values are ints or are passed as given.
                    cm.Parameters.AddWithValue("@WGOwner", CleanParameter(criteria.WGOwner));
                    cm.Parameters.AddWithValue("@WGDescription", CleanParameter(criteria.WGDescription));
                    cm.Parameters.AddWithValue("@WGSerial", CleanParameter(criteria.WGSerial));
                    cm.Parameters.AddWithValue("@WGYear", criteria.WGYear);
                    cm.Parameters.AddWithValue("@WGStatus", criteria.WGStatus);
                    cm.Parameters.AddWithValue("@RentalStatus", criteria.RentalStatus);
                    cm.Parameters.AddWithValue("@WGNewUsed", criteria.WGNewUsed);

                    // At least one of CustomerId and AccountId is 0, depending on which factory
                    // built the criteria.
                    cm.Parameters.AddWithValue("@CustomerID", criteria.CustomerId);
                    cm.Parameters.AddWithValue("@AccountID", criteria.AccountId);

                    // ReplaceSelect and ReplaceFrom both read the same criteria.Select, which
                    // keeps the column expressions and the joins they need in step.
                    cm.Parameters.AddWithValue("@SelectParam", ReplaceSelect(criteria.Select, criteria));
                    cm.Parameters.AddWithValue("@FromParam", ReplaceFrom(criteria.Select, criteria));
                    cm.Parameters.AddWithValue("@WGType", criteria.WGType);
                }
                // SafeDataReader is CSLA's reader wrapper that returns default values in place of
                // DBNull.
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each row becomes an item built with the caller's original Select list,
                        // not the rewritten one, plus the current company id.
                        this.Add(WholegoodItem.GetWholegoodItem(dr, criteria.Select, criteria.CurrentCompanyID));
                    }
                }
            }

        }

        #endregion
        #region Filter

        /// <summary>
        /// Carries every search setting from a factory to DataPortal_Fetch and is serializable
        /// because it travels through the data portal. Three constructors set different subsets,
        /// and the KubotaSearch and CondensedSearch flags record which one was used.
        /// </summary>
        [Serializable]
        private class FilterCriteria
        {
            /// <summary>
            /// Unset int filters stay 0, which ReplaceFrom reads as no filter; unset strings stay
            /// null except the three set to string.Empty below.
            /// </summary>
            public string WGDescription;
            public int WGCategory = 0;
            public int WGGroup = 0;
            public int WGClass = 0;
            public string WGOwner;
            public string WGSerial;
            public int WGStatus = 0;
            public int WGMake = 0;
            public int WGModel = 0;
            public int WGYear = 0;
            public string WGNewUsed;
            public int Location = 0;
            public int Company = 0;
            /// <summary>
            /// CustomerId and AccountId are filled by different factories; ReplaceFrom adds the
            /// accounting joins when AccountId is nonzero.
            /// </summary>
            public int CustomerId = 0;
            public int AccountId = 0;
            public int Id = 0;
            /// <summary>
            /// Comma-separated column names from the caller; null for Kubota and condensed
            /// searches.
            /// </summary>
            public string Select;
            public int RentalStatus = 0;
            public string WGType;
            public int CurrentCompanyID = 0;
            public bool KubotaSearch = false;
            public bool CondensedSearch = false;
            public int CurrentOwnerCustomerID = 0;

            /// <summary>
            /// Comma-separated wholegood ids, expanded by SearchItemWhere.
            /// </summary>
            public string SearchItems = string.Empty;
            /// <summary>
            /// Comma-separated stock or fleet number prefixes, expanded by SearchStockItemWhere;
            /// the condensed search sends it as given.
            /// </summary>
            public string SearchStockItems = string.Empty;
            public string KubotaSearchText = string.Empty;

            /// <summary>
            /// Used by the three dynamic factory methods; it sets neither flag, so ExecuteFetch
            /// takes the GetDynamicWholegoodList branch.
            /// </summary>
            public FilterCriteria(
                string wgdescription,
                int wgcategory,
                int wggroup,
                int wgclass,
                string wgowner,
                string wgserial,
                int wgstatus,
                int rentalstatus,
                int wgmake,
                int wgmodel,
                int wgyear,
                string wgnewused,
                int location,
                int company,
                int customerid,
                int accountid,
                int id,
                string searchitems,
                string searchstockitems,
                string wgtype,
                string select,
                int currentcompanyid)
            {
                this.WGDescription = wgdescription;
                this.WGCategory = wgcategory;
                this.WGGroup = wggroup;
                this.WGClass = wgclass;
                this.WGOwner = wgowner;
                this.WGSerial = wgserial;
                this.WGStatus = wgstatus;
                this.WGMake = wgmake;
                this.WGModel = wgmodel;
                this.WGYear = wgyear;
                this.WGNewUsed = wgnewused;
                this.Location = location;
                this.Company = company;
                this.CustomerId = customerid;
                this.AccountId = accountid;
                this.Id = id;
                this.Select = select;
                this.RentalStatus = rentalstatus;
                // Strings are stored as given; a null here replaces the string.Empty default.
                this.SearchItems = searchitems;
                this.SearchStockItems = searchstockitems;
                this.WGType = wgtype;
                this.CurrentCompanyID = currentcompanyid;
            }

            /// <summary>
            /// Only company, location and search text are set; everything else keeps its default.
            /// </summary>
            public FilterCriteria(int companyid, int locationid, string searchtext)
            {
                this.Location = locationid;
                this.Company = companyid;
                // Wraps the text in % and turns each * into %, so "L3*01" becomes "%L3%01%", a
                // pattern that matches the text anywhere.
                this.KubotaSearchText = "%" + searchtext.Replace('*', '%') + "%";

                this.KubotaSearch = true;
            }

            /// <summary>
            /// CustomerId, AccountId, Company, Select and WGOwner keep their defaults here.
            /// </summary>
            public FilterCriteria( 
                int locationid,
                int wholegoodid,
                string stocknumber,
                string description,
                string serialnumber,
                string newused,
                int wgcategoryid,
                int wggroupid,
                int wgclassid,
                int salesstatusid,
                int rentalstatusid,
                int makeid,
                int modelid,
                int currentOwnerCustomerID)
            {
                this.Location = locationid;
                this.Id = wholegoodid;
                // The stock number is kept as given; no prefix pattern is built for this search.
                this.SearchStockItems = stocknumber;
                this.WGDescription = description;
                this.WGSerial = serialnumber;
                this.WGNewUsed = newused;
                this.WGCategory = wgcategoryid;
                this.WGGroup = wggroupid;
                this.WGClass = wgclassid;
                this.WGStatus = salesstatusid;
                this.RentalStatus = rentalstatusid;
                this.WGMake = makeid;
                this.WGModel = modelid;
                this.CurrentOwnerCustomerID = currentOwnerCustomerID;

                this.CondensedSearch = true;
            }

            public string SearchStockItemWhere
            {
                get
                {
                    // With nothing to match, an empty fragment is returned.
                    if (this.SearchStockItems == string.Empty)
                    {
                        return "";
                    }
                    System.Text.StringBuilder searchwhere = new StringBuilder("");

                    string[] items = this.SearchStockItems.Split(',');
                    foreach (string item in items)
                    {
                        // Empty entries, as from "A1,,B2" or a trailing comma, are skipped.
                        if (item != "")
                        {
                            // Quotes are doubled, * becomes % and a % is appended, so "A*7" gives
                            // "(wg.StockNumber LIKE 'A%7%') OR ". Entries are not trimmed, so a
                            // leading space stays in the pattern.
                            searchwhere.Append("(wg.StockNumber LIKE '" + item.Replace("'", "''").Replace('*', '%') + "%') OR ");
                            searchwhere.Append("(wg.FleetNumber LIKE '" + item.Replace("'", "''").Replace('*', '%') + "%') OR ");
                        }
                    }

                    // True whenever at least one clause was appended, since each clause is far
                    // longer than two characters.
                    if (searchwhere.Length > 2)
                    {
                        // Removes three characters starting four from the end; the text ends in ")
                        // OR ", so " OR" goes and ") " remains. Example: "A1" yields
                        // "(wg.StockNumber LIKE 'A1%') OR (wg.FleetNumber LIKE 'A1%') ".
                        searchwhere.Remove(searchwhere.Length - 4, 3);

                        return searchwhere.ToString();
                    }

                    return "";
                }
            }

            public string SearchItemWhere
            {
                get
                {
                    if (this.SearchItems == string.Empty)
                    {
                        return "";
                    }
                    StringBuilder searchwhere = new StringBuilder("");

                    string[] items = this.SearchItems.Split(',');
                    Int32 itemid = 0;
                    foreach (string item in items)
                    {
                        // Only entries that parse as Int32 are used, so ids enter the SQL text as
                        // digits only. Example: "12,abc,0,7" gives "(wg.Wholegood_ID = 12) OR
                        // (wg.Wholegood_ID = 7) ".
                        if (Int32.TryParse(item, out itemid))
                        {
                            // Zero and negative ids are skipped.
                            if (itemid > 0)
                            {
                                searchwhere.Append("(wg.Wholegood_ID = " + itemid.ToString() + ") OR ");
                            }
                        }
                    }

                    if (searchwhere.Length > 2)
                    {
                        searchwhere.Remove(searchwhere.Length - 4, 3);

                        return searchwhere.ToString();
                    }
                    // No valid id at all gives an empty fragment, the same as an empty
                    // SearchItems.
                    return "";
                }
            }
        }
        #endregion
    }
}
