/*
 * Read-only list of TechROItem rows for one technician between two dates. GetTechROLookup checks
 * CanGetObject, then DataPortal.Fetch passes a FilterCriteria to DataPortal_Fetch.
 * DataPortal_Fetch opens a connection and adds one item for each row the GetTechROLookup procedure
 * returns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Microsoft.VisualBasic;
using System.Security;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// TechROLookup (read only list).<br/>
	/// This is a generated <see cref="TechROLookup"/> business object.
	/// </summary>
	/// <remarks>
	/// This class is a collection of <see cref="TechROItem"/> objects.
	/// </remarks>
	[Serializable]
	public class TechROLookup : ReadOnlyListBase<TechROLookup, TechROItem>
	{
		#region Authorization Rules

		/// <summary>
		/// Returns true for every caller, so the factory's SecurityException is never thrown.
		/// </summary>
		public static bool CanGetObject()
		{
			return true;
		}

		#endregion

		#region Factory Methods

		private TechROLookup()
		{ /* Require use of factory methods */ }

		public static TechROLookup GetTechROLookup(Int32 technicianid, DateTime startdate, DateTime enddate)
		{
			if (!CanGetObject())
				throw new System.Security.SecurityException("User not authorized to view a TechROLookup");

			return DataPortal.Fetch<TechROLookup>(new FilterCriteria(technicianid, startdate, enddate));
		}

		#endregion

		#region Data Access

		[Serializable()]
		private class FilterCriteria
		{
			public Int32 TechnicianID;
			public DateTime StartDate;
			public DateTime EndDate;

			public FilterCriteria(Int32 technicianid, DateTime startdate, DateTime enddate)
			{
				TechnicianID = technicianid;
				StartDate = startdate;
				EndDate = enddate;
			}
		}

		private void DataPortal_Fetch(FilterCriteria criteria)
		{
			// Unlocks the read-only list and silences change events while items are added, then
			// restores both.
			this.RaiseListChangedEvents = false;
			IsReadOnly = false;
			using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				this.ExecuteFetch(cn, criteria);
			}
			IsReadOnly = true;
			this.RaiseListChangedEvents = true;
		}

		private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
		{
			using (var cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "GetTechROLookup";
				// Zero disables the command timeout.
				cm.CommandTimeout = 0;

				cm.Parameters.AddWithValue("@TechnicianId", criteria.TechnicianID);
				cm.Parameters.AddWithValue("@StartDate", criteria.StartDate);
				cm.Parameters.AddWithValue("@EndDate", criteria.EndDate);
				
				using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
				{
					while (dr.Read())
					{
						this.Add(TechROItem.GetTechROItem(dr));
					}
				}
			}
		}

		#endregion
	}
}
