/*
 * Holds the schedules for one location as an editable list and saves them through a shared open
 * connection. Fetch reads them by location ID through a stored procedure. Update first deletes the
 * removed items, then inserts new items and updates existing ones. Both run inside a
 * TransactionScope.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Csla;
using Csla.Data;


namespace TELLATIA.WinNetStar.Business
{
	[Serializable]
	public class Schedules : BusinessListBase<Schedules, Schedule>
	{
		#region Constructor
		/// <summary>
		/// Lets data binding add a row by creating a new schedule and adding it to the list.
		/// </summary>
		protected override object AddNewCore()
		{
			Schedule retval = Schedule.NewSchedule();
			this.Add(retval);
			return retval;
		}
		#endregion

		#region Factory Methods
		private Schedules() { /* require use of factory methods */ }

		public static Schedules NewSchedules()
		{
			return new Schedules();
		}

		public static Schedules GetSchedules(int LocationID)
		{
			return DataPortal.Fetch<Schedules>(new FilterCriteria(LocationID));
		}

		#endregion

		#region Data Access

		[Serializable()]
		private class FilterCriteria
		{

			#region Constructors
			public FilterCriteria(int LocationID)
			{
				this.LocationID = LocationID;
			}
			#endregion

			#region Properties
			public int LocationID;
			#endregion
		}

		[Transactional (TransactionalTypes.TransactionScope)]
		private void DataPortal_Fetch(FilterCriteria criteria)
		{
			// Stops change notifications during the bulk load so bound controls do not refresh
			// once per row.
			this.RaiseListChangedEvents = false;
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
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
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "GetSchedulesByLocationID";
				cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
				using (var dr = new SafeDataReader(cm.ExecuteReader()))
				{
					while (dr.Read())
					{
						this.Add(Schedule.GetSchedule(dr));
					}
				}
			}
		}

		[Transactional (TransactionalTypes.TransactionScope)]
		protected override void DataPortal_Update()
		{
			this.RaiseListChangedEvents = false;
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				// Update/Insert any Child objects
				// Loop through DeletedList
				foreach (Schedule obj in DeletedList)
					obj.DeleteSelf(cn);

				// Now that they are deleted, remove them from memory too
				DeletedList.Clear();

				// New items are inserted and all others updated; the list does not check IsDirty,
				// so unchanged items are written too.
				foreach (Schedule obj in this)
				{
					if (obj.IsNew)
					{
						obj.Insert(cn);
					}
					else
					{
						obj.Update(cn);
					}
				}
			}
			this.RaiseListChangedEvents = true;
		}
		#endregion
	}
}
