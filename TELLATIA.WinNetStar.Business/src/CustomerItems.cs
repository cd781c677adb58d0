/*
 * Loads lists of CustomerItem objects for one location by phone number or by name through two
 * stored procedures, and can pick out a lone active customer. The static factories wrap their
 * search in a FilterCriteria and go through DataPortal.Fetch, which calls DataPortal_Fetch to open
 * a connection and add one item per returned row.
 */
using System;
using Csla;
using Csla.DataPortalClient;
using Csla.Data;
using System.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable()]
	public class CustomerItems : BusinessListBase<CustomerItems,CustomerItem>
	{
		#region Factory Methods

		/// <summary>
		/// Returns the active item only when exactly one is active: of three items with two
		/// inactive it returns the third; with two active, none active, or an empty list it returns
		/// null.
		/// </summary>
		public CustomerItem FindSingleActiveMatch()
		{
			int foundCounter = 0;
			CustomerItem foundCustomer = null;
			foreach (CustomerItem customer in this)
			{
				if (!(customer.Inactive))
				{
					foundCounter++;
					foundCustomer = customer;
				}
			}
			if (foundCounter == 1)
				return foundCustomer;
			else
				return null;
		}
		
		private CustomerItems()
		{ /* require use of factory method */ }

		public static CustomerItems NewCustomerItems()
		{
			return new CustomerItems();
		}

		/// <summary>
		/// Each factory fills one search field and leaves the other empty; ExecuteFetch picks the
		/// procedure by which field is non-empty.
		/// </summary>
		public static CustomerItems GetCustomerItemsByPhoneNumber(string phoneNumber, int locationID)
		{
            return DataPortal.Fetch<CustomerItems>(new FilterCriteria(string.Empty, phoneNumber, locationID));
		}

        public static CustomerItems GetCustomerItemsByName(string name, int locationID)
        {
            return DataPortal.Fetch<CustomerItems>(new FilterCriteria(name, string.Empty, locationID));
        }
				
		#endregion

		#region Data Access

		// Fetch
		[Serializable()]
        private class FilterCriteria
        {
            public string Name = string.Empty;
            public string PhoneNumber = string.Empty;
            public int LocationID;

            public FilterCriteria(string name, string phoneNumber, int locationid)
            {
                Name = name;
                PhoneNumber = phoneNumber;
                LocationID = locationid;
            }
        }
		private void DataPortal_Fetch(FilterCriteria criteria)
		{
			// List change events are off while rows are added, so bound controls are not notified
			// once per row.
			this.RaiseListChangedEvents = false;
			using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				ExecuteFetch(cn, criteria);
			}
			this.RaiseListChangedEvents = true;
		}

		private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
		{
			using (var cmd = cn.CreateCommand())
			{
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // A non-empty phone number wins; otherwise the name procedure runs, even when the
                // name is empty.
                if (!string.IsNullOrEmpty(criteria.PhoneNumber))
				{
                    cmd.CommandText = "GetCustomerListByPhone";
                    cmd.Parameters.AddWithValue("@PhoneNumber", criteria.PhoneNumber);
                    cmd.Parameters.AddWithValue("@LocationID", criteria.LocationID);
				}
				else 
				{
                    cmd.CommandText = "GetCustomerListByName";
                    cmd.Parameters.AddWithValue("@Name", criteria.Name);
                    cmd.Parameters.AddWithValue("@LocationID", criteria.LocationID);
				}
                // A timeout of 0 lets the query run with no time limit.
                cmd.CommandTimeout = 0; 
                using (var dr = new SafeDataReader(cmd.ExecuteReader()))
				{
					while (dr.Read())
					{
						Add(CustomerItem.GetCustomerItem(dr));
					}
				}
			}
		}

		#endregion

	}
}
