/*
 * Loads a read-only list of count inventory items for one location through a stored procedure. A
 * static factory builds a FilterCriteria, and DataPortal.Fetch routes it to DataPortal_Fetch.
 * DataPortal_Fetch opens a connection and hands it to ExecuteFetch, which runs
 * GetCountInventoryLookup and adds one CountInventoryItem per returned row. The list is unlocked
 * while rows are added and locked again once the connection has closed.
 */
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Serialization;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable]
	public class CountInventoryLookup : ReadOnlyListBase<CountInventoryLookup, CountInventoryItem>
	{
		#region CheckRules
		/// <summary>
		/// Returns true unconditionally, so the authorization check in both factories does not
		/// throw as written.
		/// </summary>
		public static bool CanGetObject()
		{
			return true;
		}
		#endregion

		#region Factory Methods
		private CountInventoryLookup()
		{ }

		/// <summary>
		/// Location-only lookup; the one-argument criteria fill the other filters with
		/// match-everything values.
		/// </summary>
		public static CountInventoryLookup GetCountInventoryLookup(int locationid)
		{
			if (!CanGetObject())
				throw new System.Security.SecurityException("User not authorized to view a CountInventoryLookup");
			return DataPortal.Fetch<CountInventoryLookup>(new FilterCriteria(locationid));
		}

        public static CountInventoryLookup GetCountInventoryLookup(int locationid, DateTime from_date, DateTime to_date, int doc_num, string name, bool exclude_inactive)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a CountInventoryLookup");
            return DataPortal.Fetch<CountInventoryLookup>(new FilterCriteria(locationid, from_date, to_date, doc_num, name, exclude_inactive));
            
        }
		#endregion

		#region Data Access
		/// <summary>
		/// Loads a collection of CountInventoryItem objects based on the input selection criteria.
		/// </summary>
		private void DataPortal_Fetch(FilterCriteria criteria)
		{
			// Change notifications are muted and the read-only lock lifted so Add can fill the
			// list; both are restored after the connection closes.
			RaiseListChangedEvents = false;
			IsReadOnly = false;
			using (SqlConnection connection = new SqlConnection(Database.WinNetStarAppConnection))
			{
				connection.Open();
				ExecuteFetch(connection, criteria);
			}
			IsReadOnly = true;
			RaiseListChangedEvents = true;
		}

		private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = System.Data.CommandType.StoredProcedure;
				cm.CommandText = "GetCountInventoryLookup";
				// A timeout of 0 lets the procedure run with no ADO.NET time limit.
				cm.CommandTimeout = 0;
				cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
				cm.Parameters.AddWithValue("@DocumentReferenceID", criteria.DocumentReferenceID);
				cm.Parameters.AddWithValue("@CountInventory_Name_LIKE", criteria.CountInventory_Name_LIKE);
				cm.Parameters.AddWithValue("@Begin_Date", criteria.Begin_Date);
                cm.Parameters.AddWithValue("@End_Date", criteria.End_Date);
                cm.Parameters.AddWithValue("@ExcludeInactive", criteria.ExcludeInactive);
                // Each row is turned into an item from the reader's current position; an empty
                // result leaves an empty list.
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
				{
					while (dr.Read())
					{
						Add(CountInventoryItem.GetCountInventoryItem(dr));
					}
				}
			}
		}
		/// <summary>
		/// Criteria object that DataPortal.Fetch matches to DataPortal_Fetch by type; it is
		/// Serializable so it can travel to a remote data portal.
		/// </summary>
		[Serializable()]
		private class FilterCriteria
		{
			public int LocationID;
			public int DocumentReferenceID;
			public string CountInventory_Name_LIKE;
			public DateTime Begin_Date;
			public DateTime End_Date;
            public bool ExcludeInactive;

			/// <summary>
			/// Location-only criteria: reference 0, name pattern "%", and the full SQL datetime range,
			/// with inactive documents included. The procedure decides what a reference of 0
			/// matches.
			/// </summary>
			public FilterCriteria(int locationid)
			{
				this.LocationID = locationid;
				this.DocumentReferenceID = 0;
				this.CountInventory_Name_LIKE = "%";
				// The SqlDateTime bounds are used because DateTime.MinValue lies outside the SQL
				// datetime range and could not be sent as a parameter.
				this.Begin_Date = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
                this.End_Date = System.Data.SqlTypes.SqlDateTime.MaxValue.Value;
                this.ExcludeInactive = false;
			}

            public FilterCriteria(int locationid, DateTime from_date, DateTime to_date, int doc_reference, string name, bool exclude_inactive)
            {
                this.LocationID = locationid;
                this.DocumentReferenceID = doc_reference;
                this.CountInventory_Name_LIKE = name;
                this.Begin_Date = from_date;
                this.End_Date = to_date;
                this.ExcludeInactive = exclude_inactive;
            }
		}
		#endregion
	}
}
