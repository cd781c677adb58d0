using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Security;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// SupplierItems (editable root list).<br/>
    /// This is a generated base class of <see cref="SupplierItems"/> business object.
    /// </summary>
    /// <remarks>
    /// This is a collection of <see cref="SupplierItem"/> objects.
    /// </remarks>
    [Serializable()]
    public class SupplierItems : BusinessListBase<SupplierItems, SupplierItem>
    {
        #region Methods

        /// <summary>
        /// Returns the only active supplier in the list. Returns null when there are none or when
        /// there are two or more, so ambiguous matches are never picked. Example: with three items,
        /// two of them active, the result is null.
        /// </summary>
        public SupplierItem FindSingleActiveMatch()
        {
            int matchCount = 0;
            SupplierItem result = default(SupplierItem);
            foreach (SupplierItem item in this)
            {
                if ((!item.Inactive))
                {
                    matchCount = (matchCount + 1);
                    result = item;
                }
            }
            // Checking the count after the loop, rather than returning on the first hit, is what
            // makes duplicate active suppliers give null.
            if ((matchCount == 1))
            {
                return result;
            }
            return null;
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SupplierItems"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private SupplierItems()
        {
            /* require use of factory methods */ }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="SupplierItems"/> collection.
        /// </summary>
        /// <returns>A reference to the created <see cref="SupplierItems"/> collection.</returns>
        public static SupplierItems NewSupplierItems()
        {
            return new SupplierItems();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="SupplierItems"/> collection, based on given parameters.
        /// </summary>
        /// <param name="phoneNumber">The PhoneNumber parameter of the SupplierItems to fetch.</param>
        /// <returns>A reference to the fetched <see cref="SupplierItems"/> collection.</returns>
        public static SupplierItems GetSupplierItemsByPhoneNumber(string phoneNumber, int locationID)
        {
            // A phone search takes priority over a name search: ExecuteFetch picks the phone
            // procedure whenever the phone number is not empty.
            return DataPortal.Fetch<SupplierItems>(new FilterCriteria(string.Empty, phoneNumber, locationID));
        }

        /// <summary>
        /// Factory method. Loads a <see cref="SupplierItems"/> collection, based on given parameters.
        /// </summary>
        /// <param name="name">The Name parameter of the SupplierItems to fetch.</param>
        /// <returns>A reference to the fetched <see cref="SupplierItems"/> collection.</returns>
        public static SupplierItems GetSupplierItemsByName(string name, int locationID)
        {
            // The phone number is left empty here so that ExecuteFetch falls through to the name
            // procedure.
            return DataPortal.Fetch<SupplierItems>(new FilterCriteria(name, string.Empty, locationID));
        }

        #endregion

        #region Data Access

        #region Data Access - Fetch

        /// <summary>
        /// Load a <see cref="SupplierItems"/> collection from the database.
        /// </summary>
        /// <param name="criteria">Filter Criteria for this select.</param>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List change events are suppressed during the bulk load so bound controls do not
            // refresh once per row.
            this.RaiseListChangedEvents = false;

            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                this.ExecuteFetch(cn, criteria);
            }

            // This is not in a finally block, so if the fetch throws, events stay off on this
            // instance. The data portal discards that instance anyway.
            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Loads all <see cref="SupplierItems"/> collection items from the given SafeDataReader.
        /// </summary>
        /// <param name="cn">The SqlConnection to use.</param>
        /// <param name="criteria">Filter Criteria for this select.</param>
        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cmd = cn.CreateCommand())
            {
                
                cmd.CommandType = CommandType.StoredProcedure;
                // A null or empty phone number selects the name search. In that case Name is
                // passed even when it is empty.
                if (!string.IsNullOrEmpty(criteria.PhoneNumber))
                {
                    cmd.CommandText = "GetSupplierListByPhone";
                    cmd.Parameters.AddWithValue("@PhoneNumber", criteria.PhoneNumber);
                    cmd.Parameters.AddWithValue("@LocationID", criteria.LocationID);
                }
                else
                {
                    cmd.CommandText = "GetSupplierListByName";
                    cmd.Parameters.AddWithValue("@Name", criteria.Name);
                    cmd.Parameters.AddWithValue("@LocationID", criteria.LocationID);
                }
                // Zero means no client timeout, so a slow search waits indefinitely.
                cmd.CommandTimeout = 0;
                                
                using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each row becomes a child item, and the rows keep the order the procedure
                        // returned them in.
                        this.Add(SupplierItem.GetSupplierItem(dr));
                    }
                }
            }
        }

        #endregion

        #region CriteriaBase
        /// <summary>
        /// Used to automatically define what a SupplierItems object
        /// looks like as a Criteria object.
        /// </summary>
        [Serializable]
        private class FilterCriteria
        {
            public int LocationID;

            public string Name = string.Empty;

            public string PhoneNumber = string.Empty;

            public FilterCriteria(string name, string phoneNumber, int locationid)
            {
                Name = name;
                PhoneNumber = phoneNumber;
                LocationID = locationid;
            }
        }

        #endregion

        #endregion

    }
}
