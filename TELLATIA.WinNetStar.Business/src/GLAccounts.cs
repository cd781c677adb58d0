/*
 * Holds an editable list of GL accounts that is fetched through the CSLA data portal and saved
 * back item by item. Each static factory packs a FilterCriteria whose CommandNumber picks one of
 * nine stored procedures in ExecuteFetch, and each returned row becomes a GLAccount via
 * GLAccount.GetGLAccount. Saving runs DataPortal_Update, which deletes removed items and then
 * inserts or updates the rest over one shared connection. The list also offers linear lookups by
 * id or description, and two methods that forward balance work to GLAccountBalances without
 * reading the list.
 */
using System;
using System.Security;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class GLAccounts : BusinessListBase<GLAccounts, GLAccount>
    {
        #region Business Methods




        /// <summary>
        /// Scans the list in order and returns the first account whose DatabaseId matches, or null
        /// when none does.
        /// </summary>
        public GLAccount GetItem(int id)
        {

            foreach (GLAccount glAccount in this)
            {
                if (glAccount.DatabaseId == id)
                    return glAccount;

            }

            return null;

        }



        /// <summary>
        /// Matching uses string ==, which is an exact, case-sensitive comparison, so "Cash" does
        /// not find "cash"; the first match wins and null means no match.
        /// </summary>
        public GLAccount FindItemByDescription(string desc)
        {
            foreach (GLAccount  glAccount in this)
            {
                if (glAccount.AccountDescription == desc)
                    return glAccount;
            }
            return null;
        }




        /// <summary>
        /// BindingList calls this when a bound grid or a caller adds a row through AddNew; the new
        /// item is appended to the list and returned to the caller.
        /// </summary>
        protected override object AddNewCore()
        {
            GLAccount item = GLAccount.NewGLAccount();
            Add(item);
            return item;
        }

        [Serializable()]
        private class FilterCriteria
        {
            /// <summary>
            /// Only the fields that the chosen CommandNumber reads are used; the others are passed
            /// as 0 and ignored by ExecuteFetch.
            /// </summary>
            public int LocationId;
            public int DataId;
            public int CommandNumber;
            public int CompanyId;
            public DateTime AsOfDate;

            public FilterCriteria(int locationId, int dataId, int commandNum, int companyId)
            {
                LocationId = locationId;
                DataId = dataId;
                CommandNumber = commandNum;
                CompanyId = companyId;
                // Defaults to today's local date at midnight; only commands 4 and 8 send AsOfDate
                // to the database.
                AsOfDate = DateTime.Today;
            }
            public FilterCriteria(int locationId, int dataId, int commandNum, int companyId,DateTime asofdate)
            {
                LocationId = locationId;
                DataId = dataId;
                CommandNumber = commandNum;
                CompanyId = companyId;
                AsOfDate = asofdate;
            }
        }

        #endregion

        #region Factory Methods
        /// <summary>
        /// All four permission checks return true, so the SecurityException guards in the factories
        /// below do not throw as the code stands.
        /// </summary>
        public static bool CanGetObject()
        {
            return true;
        }

        public static bool CanAddObject()
        {
            return true;
        }

        public static bool CanEditObject()
        {
            return true;
        }
        public static bool CanDeleteObject()
        {
            return true;
        }

        private GLAccounts()
        { /* Require use of factory methods */ }

        /// <summary>
        /// Creates an empty list directly, without a data portal call or any database access.
        /// </summary>
        public static GLAccounts NewGLAccounts()
        {
            return new GLAccounts();
        }
        #endregion

        /// <summary>
        /// Forwards to GLAccountBalances; the list's own items are neither read nor changed.
        /// </summary>
        public void WriteGLAccountBalances(int CompanyID, int AccountingPeriod, DateTime DateStart, DateTime DateEnd)
        {

            GLAccountBalances.WriteGLAccountBalances(CompanyID, AccountingPeriod, DateStart, DateEnd);

        }

        public void SetDocumentReadOnlyStatus(int CompanyID)
        {
            GLAccountBalances.SetDocumentReadOnlyStatus(CompanyID);
        }

        /// <summary>
        /// Command 8 with today's date; unlike most factories here, it skips the CanGetObject
        /// check.
        /// </summary>
        public static GLAccounts GetGLAccountsCompanyForPaymentDocument(int companyId)
        {
            return DataPortal.Fetch<GLAccounts>(
                new FilterCriteria(0, 0, 8, companyId,DateTime.Today));



        }

        public static GLAccounts GetGLAccountsCompany(int companyId)
        {

            if (!GLAccounts.CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a GLAccounts");
            return DataPortal.Fetch<GLAccounts>(
                new FilterCriteria(0, 0, 7, companyId));



        }


        /// <summary>
        /// Returns the GLAccounts of a company with an "All" option at the top
        /// </summary>
        public static GLAccounts GetGLAccountsCompanyForLookup(int companyId)
        {

            // Command 7 is the same request GetGLAccountsCompany makes, but this factory also
            // skips the CanGetObject check.
            GLAccounts list = DataPortal.Fetch<GLAccounts>(
                new FilterCriteria(0, 0, 7, companyId));

            // The lookup item with id 0 and text "All" is placed at index 0, ahead of every
            // fetched account, so a selection of 0 can mean no filter.
            list.Insert(0, GLAccount.GetGLAccount_ForLookupOnly(0, "All", ""));

            return list;



        }


        public static GLAccounts GetGLAccounts(int locationId)
        {

            if (!GLAccounts.CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a GLAccounts");
            return DataPortal.Fetch<GLAccounts>(
                new FilterCriteria(locationId, 0, 0, 0));



        }
        public static GLAccounts GetGLAccountsID(int dataId)
        {

            if (!GLAccounts.CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a GLAccounts");
            // GetDatabaseId below builds the same criteria, so both return the same list.
            return DataPortal.Fetch<GLAccounts>(
                new FilterCriteria(0, dataId, 1, 0));



        }


        public static GLAccounts GetGLControlAccounts(int locationId)
        {

            if (!GLAccounts.CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a GLAccounts");
            return DataPortal.Fetch<GLAccounts>(
                new FilterCriteria(locationId, 0, 2, 0));
        }

        public static GLAccounts GetGLNonControlAccounts(int locationId)
        {

            if (!GLAccounts.CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a GLAccounts");
            return DataPortal.Fetch<GLAccounts>(
                new FilterCriteria(locationId, 0, 5, 0));

        }

        public static GLAccounts GetGLCOGsAccounts(int locationId)
        {

            if (!GLAccounts.CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a GLAccounts");
            return DataPortal.Fetch<GLAccounts>(
                new FilterCriteria(locationId, 0, 3, 0));
        }

        public static GLAccounts GetGLBankAccounts(int companyId)
        {

            if (!GLAccounts.CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a GLAccounts");
            return DataPortal.Fetch<GLAccounts>(
                new FilterCriteria(0, 0, 6, companyId));

        }


        public static GLAccounts GetDatabaseId(int databaseid)
        {

            if (!GLAccounts.CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a GLAccounts");
            return DataPortal.Fetch<GLAccounts>(
                new FilterCriteria(0, databaseid, 1, 0));
        }

        public static GLAccounts GetCOA(int companyId)
        {

            if (!GLAccounts.CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a GLAccounts");
            // Equivalent to calling GetCOA(companyId, DateTime.Today).
            return DataPortal.Fetch<GLAccounts>(
                new FilterCriteria(0, 0, 4, companyId,DateTime.Today));
        }

        public static GLAccounts GetCOA(int companyId,DateTime asofdate)
        {

            if (!GLAccounts.CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a GLAccounts");
            return DataPortal.Fetch<GLAccounts>(
                new FilterCriteria(0, 0, 4, companyId,asofdate));
        }
        #region DataAccess

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Unlike the read-only class list, this list is never locked, so callers may edit,
            // insert into and save the result.
            RaiseListChangedEvents = false;

            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn,criteria);
            }

            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;

                // Every factory passes a number from 0 to 8; a value outside that range would
                // leave CommandText unset, and ADO.NET then throws on ExecuteReader.
                switch (criteria.CommandNumber)
                {
                    case 0:
                        cm.CommandText = "GetGLAccounts";
                        cm.Parameters.AddWithValue("@Location_ID", criteria.LocationId);
                        break;
                    case 1:
                        cm.CommandText = "GetGLAccountsByDatabaseID";
                        cm.Parameters.AddWithValue("@Database_ID", criteria.DataId);
                        break;
                    case 2:
                        cm.CommandText = "GetGLControlAccounts";
                        cm.Parameters.AddWithValue("@Location_ID", criteria.LocationId);
                        break;
                    case 3:
                        cm.CommandText = "GetGLCOGSAccounts";
                        cm.Parameters.AddWithValue("@Location_ID", criteria.LocationId);
                        break;
                    // Commands 4 and 8 are the only ones that send the as-of date alongside the
                    // company id.
                    case 4:
                        cm.CommandText = "RetrieveCOABalances";
                        cm.Parameters.AddWithValue("@Company_ID", criteria.CompanyId);
                        cm.Parameters.AddWithValue("@AsOfDate", criteria.AsOfDate);
                        break;
                    case 5:
                        cm.CommandText = "GetGLNonControlAccounts";
                        cm.Parameters.AddWithValue("@Location_ID", criteria.LocationId);
                        break;
                    case 6:
                        cm.CommandText = "GetGLBankAccounts";
                        cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyId);
                        break;
                    case 7:
                        cm.CommandText = "GetGLAccountsByCompany";
                        cm.Parameters.AddWithValue("@Company_ID", criteria.CompanyId);
                        break;
                    case 8:
                        cm.CommandText = "RetrieveCOABalancesForPaymentDocument";
                        cm.Parameters.AddWithValue("@Company_ID", criteria.CompanyId);
                        cm.Parameters.AddWithValue("@AsOfDate", criteria.AsOfDate);
                        break;


                }


                // Rows are appended in the order the procedure returns them, and GetItem and
                // FindItemByDescription rely on that order to pick the first match.
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                        Add(GLAccount.GetGLAccount(dr));

                }
            }

        }


        protected override void DataPortal_Update()
        {
            // Each item's DeleteSelf, Insert and Update receives the connection opened here, so
            // all saved work shares one open connection.
            RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                
                // Delete Records one at a time
                foreach (GLAccount del in DeletedList)
                    del.DeleteSelf(cn);
                // Cleared after the deletes so that saving the same list again does not try to
                // delete those items a second time.
                DeletedList.Clear();

                // Update Records
                foreach (GLAccount obj in this)
                {
                    // IsNew decides between Insert and Update; an item that was just inserted is
                    // still passed to Insert on a later save unless GLAccount.Insert clears its
                    // IsNew flag.
                    if (obj.IsNew)
                        obj.Insert(cn);
                    else
                        obj.Update(cn);
                }

            }

            RaiseListChangedEvents = true;
        }
       

        #endregion
    }
}
