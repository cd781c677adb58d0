/*
 * Loads the count teams of one location as a read-only list. GetCountInventoryTeams wraps the
 * location id in a FilterCriteria, and DataPortal.Fetch routes it to DataPortal_Fetch.
 * ExecuteFetch then runs the GetCountInventoryTeams procedure and adds one CountInventoryTeam per
 * row.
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
	public class CountInventoryTeams : ReadOnlyListBase<CountInventoryTeams, CountInventoryTeam>
	{
		#region  Business Methods
		#endregion

		#region  Authorization Rules
		#endregion

		#region  Factory Methods

		private CountInventoryTeams()
		{
		}

		public static CountInventoryTeams GetCountInventoryTeams(int locationID)
		{
			return DataPortal.Fetch<CountInventoryTeams>(new FilterCriteria(locationID));
		}

		#endregion


		#region  Data Access

		/// <summary>
		/// returns a fetched collection of CountInventoryTeam objects based on the 
		/// input selection criteria.
		/// </summary>
		private void DataPortal_Fetch(FilterCriteria criteria)
		{
			// The list is unlocked and its notifications muted while rows are added, then both are
			// restored.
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
				// No CommandTimeout is set, so the ADO.NET default applies here, unlike the
				// lookup, which removes the limit.
				cm.CommandText = "GetCountInventoryTeams";
				cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
				using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
				{
					while (dr.Read())
					{
						Add(CountInventoryTeam.GetCountInventoryTeam(dr));
					}
				}
			}
		}
		[Serializable()]
		private class FilterCriteria
		{
			public int LocationID;
			public FilterCriteria(int locationID)
			{
				this.LocationID = locationID;
			}
		}
		#endregion
	}
}
