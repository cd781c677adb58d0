using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using System.Collections.Generic;
using System.Security.Principal;
using System.Windows.Forms;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Class list for FeesAndCharge class.
    /// </summary>
    [Serializable]
    public class FeesAndCharges : BusinessListBase<FeesAndCharges, FeesAndCharge>
    {
        /// <summary>
        /// Determine if the current itemnumber is set to capture cost on a Purchase Invoice.
        /// </summary>
        /// <param name="itemnumber">Number of the charge. For reference only (not within the program).</param>
        public bool IsCapturedCostCharge(string itemnumber)
        {
            foreach(FeesAndCharge fc in this)
            { 
                // Matches on Description, not on an id, so the caller must pass the text shown for
                // the charge; comparison is exact and case-sensitive, and the first match with
                // CaptureCost wins.
                if(fc.Description == itemnumber && fc.CaptureCost == true)
                {
                    return true;
                }
            }

            // An empty list, or no description match, reports false.
            return false;
        }

        /// <summary>
        /// Default Line Item, For Lookup Purposes Only.
        /// </summary>
        public void AddDefault_ForLookupOnly()
        {
            // The placeholder is created as a new child, so a later Save would try to insert it;
            // the list is meant for lookups only once it is added.
            FeesAndCharge fc = FeesAndCharge.NewFeesAndCharge();

            fc.Description = "None";
            fc.FeeType = 1;
            fc.Inactive = false;

            this.Add(fc);

        }

        public static bool FilterInactive(object item, object filtervalue)
        {
            if (((FeesAndCharge)item).Inactive == false)
            {
                return true;
            }
            else
            {
                // An inactive entry is kept only when its FeeChargeId equals the filter value, so
                // a record already pointing at a retired charge still shows it. The filter value
                // must be a boxed int, or the cast throws.
                if (((FeesAndCharge)item).FeeChargeId == (int)filtervalue)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        protected override object AddNewCore()
        {
            // Called by data binding when a grid adds a row; the new child is added before it is
            // returned so the grid edits the item already in the list.
            FeesAndCharge feesAndCharge = TELLATIA.WinNetStar.Business.FeesAndCharge.NewFeesAndCharge();
            this.Add(feesAndCharge);
            return feesAndCharge;
        }

        #region Factory Methods

        /// <summary>
        /// Return a value specifying if the current user is allowed to retrieve
        /// this object's data.
        /// </summary>
        /// 
        /// <remarks>
        /// This method is meant to provide a fast, preliminary check of whether
        /// the user is allowed to get this object. It provides the initial
        /// check with regards to roles, but the server may also perform
        /// authorization checks when the data is actually retrieved. If the
        /// user is not authorized to get the object, a SecurityException
        /// should be thrown.
        /// </remarks>
        public static bool CanGetObject()
        {
            return true;
        }

        /// <summary>
        /// Return a value specifying if the current user is allowed to add
        /// an object.
        /// </summary>
        /// 
        /// <remarks>
        /// This method is meant to provide a fast, preliminary check of whether
        /// the user is allowed to add this type of object. It does not provide
        /// any guarantee, since another user may change the user's roles or the
        /// system's security configuration just prior to invoking the add
        /// operation. If the user is not authorized to add an object of this
        /// type, a SecurityException should be thrown.
        /// </remarks>
        public static bool CanAddObject()
        {
            return true;
        }

        /// <summary>
        /// Return a value specifying if the current user is allowed to change
        /// this object's data.
        /// </summary>
        /// 
        /// <remarks>
        /// This method is meant to provide a fast, preliminary check of whether
        /// the user is allowed to save this object. This does not guarantee that
        /// the server will allow this action, but provides an initial check
        /// based on user roles. The server can also deny the action based on
        /// other security checks performed on the server when the data is
        /// updated. If the
        /// user is not authorized to save the object, a SecurityException should
        /// be thrown.
        /// </remarks>
        public static bool CanEditObject()
        {
            return true;
        }

        /// <summary>
        /// Return a value specifying if the current user is allowed to delete
        /// an object.
        /// </summary>
        /// 
        /// <remarks>
        /// This method is meant to provide a fast, preliminary check of whether
        /// the user is allowed to delete this type of object. It does not provide
        /// any guarantee, since another user may change the user's roles or the
        /// system's security configuration just prior to invoking the delete
        /// operation. If the user is not authorized to delete an object of this
        /// type, a SecurityException should be thrown.
        /// </remarks>
        public static bool CanDeleteObject()
        {
            return true;
        }

        #endregion // Factory Methods
        
        #region Constructors

        private FeesAndCharges()
        {
        }
		 

        /// <summary>
        /// Create a new object.
        /// </summary>
        /// <remarks>
        /// A new object is created by invoking the client-side new
        /// keyword. The client code must then set any property values
        /// required by the object and then call the Save method to
        /// insert the object in the database.
        /// </remarks>
        public static FeesAndCharges NewFeesAndCharges()
        {
            // The permission checks currently all return true, so this guard never throws.
            if (!FeesAndCharges.CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a FeesAndCharges");
            return new FeesAndCharges();
        }
        
        /// <summary>
        /// Create an object by querying the database.
        /// </summary>
        public static FeesAndCharges GetFeesAndCharges(int locationId)
        {
            // This location fetch does no permission check, unlike the other location fetches.
            return DataPortal.Fetch<FeesAndCharges>(new FilterCriteria(0, locationId, string.Empty));
        }

        /// <summary>
        /// Get a FeesAndCharges objects a specified kubota search text.
        /// </summary>
        /// <param name="locationId">LocationID</param>
        /// <param name="searchtext">Seach text the user is looking for within the Fee and Charges List Kubota.</param>
        /// <returns>A collection of FeesAndCharges kubota filtered by the search text.</returns>
        public static FeesAndCharges GetFeesAndChargesKubota(int locationId, string searchtext)
        {
            if (!FeesAndCharges.CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a FeesAndCharges");

            // Command 2 runs the text search limited to the given location.
            return DataPortal.Fetch<FeesAndCharges>(new FilterCriteria(2, locationId, searchtext));
            
        }

        /// <summary>
        /// Get a specific Point of sales list.
        ///  Filter by My_POS only
        /// </summary>
        public static FeesAndCharges GetFeesAndChargesPOS(int locationId)
        {            
            // This point-of-sale fetch, like the company POS fetch, does no permission check.
            FilterCriteria tempFC = new FilterCriteria(0, locationId, string.Empty);
            tempFC.bApplyToInvoice = true;
            tempFC.bApplyToWGInvoice = false;
            tempFC.bApplyToServiceInvoice = false;
            return DataPortal.Fetch<FeesAndCharges>(tempFC);
        }

        /// <summary>
        /// Get a specific warranty list.
        ///  Filter by WG
        /// </summary>
        public static FeesAndCharges GetFeesAndChargesWG(int locationId)
        {
            if (!FeesAndCharges.CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a FeesAndCharges");

            FilterCriteria tempFC = new FilterCriteria(0, locationId, string.Empty);
            tempFC.bApplyToInvoice = false;
            tempFC.bApplyToWGInvoice = true;
            tempFC.bApplyToServiceInvoice = false;
            return DataPortal.Fetch<FeesAndCharges>(tempFC);
        }

        /// <summary>
        /// Get a specific Service list.
        ///  Filter by My_SERVICE
        /// </summary>
        public static FeesAndCharges GetFeesAndChargesService(int locationId)
        {
            if (!FeesAndCharges.CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a FeesAndCharges");

            FilterCriteria tempFC = new FilterCriteria(0, locationId, string.Empty);
            tempFC.bApplyToInvoice = false;
            tempFC.bApplyToWGInvoice = false;
            tempFC.bApplyToServiceInvoice = true;
            return DataPortal.Fetch<FeesAndCharges>(tempFC);
        }


        /// <summary>
        /// Create an object by querying the database.
        /// </summary>
        public static FeesAndCharges GetFeesAndChargesByCompanyID(int companyID)
        {
            
            if (!FeesAndCharges.CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a FeesAndCharges");

            // Command 1 treats the id as a company id rather than a location id.
            return DataPortal.Fetch<FeesAndCharges>(new FilterCriteria(1, companyID, string.Empty));
            
        }

        /// <summary>
        /// Get a specific Point of sales list.
        ///  Filter by My_POS only
        /// </summary>
        public static FeesAndCharges GetFeesAndChargesByCompanyIDPOS(int companyID)
        {
            FilterCriteria tempFC = new FilterCriteria(1, companyID, string.Empty);
            tempFC.bApplyToInvoice = true;
            tempFC.bApplyToWGInvoice = false;
            tempFC.bApplyToServiceInvoice = false; 
            return DataPortal.Fetch<FeesAndCharges>(tempFC);
        }

        /// <summary>
        /// Get a specific warranty list.
        ///  Filter by WG
        /// </summary>
        public static FeesAndCharges GetFeesAndChargesByCompanyIDWG(int companyID)
        {
            if (!FeesAndCharges.CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a FeesAndCharges");

            FilterCriteria tempFC = new FilterCriteria(1, companyID, string.Empty);
            tempFC.bApplyToInvoice = false;
            tempFC.bApplyToWGInvoice = true;
            tempFC.bApplyToServiceInvoice = false;
            return DataPortal.Fetch<FeesAndCharges>(tempFC);
        }

        /// <summary>
        /// Get a specific Service list.
        ///  Filter by My_SERVICE
        /// </summary>
        public static FeesAndCharges GetFeesAndChargesByCompanyIDService(int companyID)
        {
            if (!FeesAndCharges.CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a FeesAndCharges");

            FilterCriteria tempFC = new FilterCriteria(1, companyID, string.Empty);
            tempFC.bApplyToInvoice = false;
            tempFC.bApplyToWGInvoice = false;
            tempFC.bApplyToServiceInvoice = true;
            return DataPortal.Fetch<FeesAndCharges>(tempFC);
        }


        /// <summary>
        /// Criteria
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int Id;
            public int CommandNumber;

            public bool bApplyToInvoice; //POS
            public bool bApplyToWGInvoice; //WG
            public bool bApplyToServiceInvoice; //SERVICE

            public string KubotaSearchText =string.Empty;

            public FilterCriteria(int commandnumber, int id, string kubotasearchtext)
            {
                this.Id = id;
                this.CommandNumber = commandnumber;

                // Every criteria starts with all three invoice-type flags set, so location and
                // company fetches that change nothing ask for every invoice type; the POS, WG and
                // Service factories clear the two they exclude after construction.
                bApplyToInvoice = true; //POS
                bApplyToWGInvoice = true; //WG
                bApplyToServiceInvoice = true; //SERVICE

                //For searching purposes only,pe.. searching for 00* will let us show all.
                this.KubotaSearchText = "%" + kubotasearchtext.Replace('*', '%') + "%";
            }
        }
        #endregion // Constructors

    		       

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List-changed events are muted while rows are added one by one, so bound controls
            // refresh once instead of per row. If the fetch throws, they stay muted.
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(TELLATIA.WinNetStar.Business.Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            this.RaiseListChangedEvents = true;
        }


        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // Zero removes the command time-out, so a slow query blocks the caller until it
                // finishes.
                cm.CommandTimeout = 0;

                // CommandNumber picks the stored procedure: 0 is by location, 1 by company, 2 is
                // the text search. Any other number leaves CommandText unset and ExecuteReader
                // fails.
                switch (criteria.CommandNumber)
                {
                    case 0: cm.CommandText = "GetFeesAndChargesByLocation_ID";
                        cm.Parameters.AddWithValue("@Location_ID", criteria.Id);
                        cm.Parameters.AddWithValue("@ApplyToInvoice", criteria.bApplyToInvoice);
                        cm.Parameters.AddWithValue("@ApplyToWGInvoice", criteria.bApplyToWGInvoice);
                        cm.Parameters.AddWithValue("@ApplyToServiceInvoice", criteria.bApplyToServiceInvoice);
                        break;
                    case 1: cm.CommandText = "GetFeesAndChargesByCompanyID";
                        cm.Parameters.AddWithValue("@CompanyID", criteria.Id);
                        cm.Parameters.AddWithValue("@ApplyToInvoice", criteria.bApplyToInvoice);
                        cm.Parameters.AddWithValue("@ApplyToWGInvoice", criteria.bApplyToWGInvoice);
                        cm.Parameters.AddWithValue("@ApplyToServiceInvoice", criteria.bApplyToServiceInvoice);
                        break;
                    case 2: cm.CommandText = "GetFeesAndChargesListKubota";
                        // The search procedure takes its location as @LocationID, unlike
                        // @Location_ID for the location fetch, and receives no invoice-type flags.
                        cm.Parameters.AddWithValue("@LocationID",criteria.Id);
                        cm.Parameters.AddWithValue("@SearchText",criteria.KubotaSearchText);
                        break;
                }

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each row becomes a child built from the reader; SafeDataReader gives
                        // default values in place of database nulls.
                        this.Add(FeesAndCharge.GetFeesAndCharge(dr));
                    }
                }
            }
        }

        // must be called from root to save changes properly
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            // Deletions run first on the shared connection, then inserts and updates. The data
            // portal runs this in a transaction scope, so a failure partway rolls back earlier rows.
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(TELLATIA.WinNetStar.Business.Database.WinNetStarAppConnection))
            {
                cn.Open();

                // update (thus deleting) any deleted child objects
                foreach (FeesAndCharge child in this.DeletedList)
                {
                    child.DeleteSelf(cn);
                }

                // now that they are deleted, remove them from memory too
                this.DeletedList.Clear();

                // add/update any current child objects
                foreach (FeesAndCharge child in this)
                {
                    // New children are inserted and the rest updated, so each child is written on
                    // every save whether it changed or not.
                    if (child.IsNew)
                    {
                        child.Insert(cn);
                    }
                    else
                    {
                        child.Update(cn);
                    }
                }
            }
            this.RaiseListChangedEvents = true;
        }

    }
}
