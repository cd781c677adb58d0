#region Using Directives

using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

#endregion

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// EntityFilterItems editable root list: the saved filters of one entity type at a location.
	/// Saving deletes removed items first and then inserts or updates the rest in one transaction.
	/// </summary>
	[Serializable()]
	public class EntityFilterItems : BusinessListBase<EntityFilterItems, EntityFilterItem>
	{
		/// <summary>
		/// The entity a filter selects; its name is the FilterType text stored with each filter.
		/// </summary>
		public enum EntityFilterType
		{
			Customer
		}

		#region Business Methods

		/// <summary>
		/// Has the database build the filter data of the given entity type for the location.
		/// </summary>
		public static void GenerateFilterData(int locationid, EntityFilterType filterType, int entityid)
		{
			GenerateFilterCommands.GenerateData(locationid, filterType, entityid);
		}

		#endregion

		#region Factory Methods

		protected override object AddNewCore()
		{
			EntityFilterItem item = EntityFilterItem.NewEntityFilterItem();
			this.Add(item);
			return item;
		}

		private EntityFilterItems()
		{ /* require use of factory methods */ }

		public static EntityFilterItems GetEntityFilterItems(int locationid, EntityFilterType filterType)
		{
			return DataPortal.Fetch<EntityFilterItems>(new FilterCriteria(locationid, filterType));
		}

		#endregion

		#region Data Access

		private void DataPortal_Fetch(FilterCriteria criteria)
		{
			this.RaiseListChangedEvents = false;
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				using (SqlCommand cm = cn.CreateCommand())
				{
					cm.CommandType = CommandType.StoredProcedure;
					cm.CommandTimeout = 0;
					cm.CommandText = "GetEntityFilters";
					cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
					cm.Parameters.AddWithValue("@FilterType", criteria.FilterType.ToString());
					using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
					{
						while (dr.Read())
						{
							this.Add(EntityFilterItem.GetEntityFilterItem(dr));
						}
					}
				}
			}
			this.RaiseListChangedEvents = true;
		}

		protected override void DataPortal_Update()
		{
			this.RaiseListChangedEvents = false;
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				SqlTransaction tr = cn.BeginTransaction();
				try
				{
					foreach (EntityFilterItem item in DeletedList)
					{
						item.DeleteSelf(tr);
					}
					DeletedList.Clear();

					foreach (EntityFilterItem item in this)
					{
						if (item.IsNew)
						{
							item.Insert(tr, this);
						}
						else
						{
							item.Update(tr, this);
						}
					}
					tr.Commit();
				}
				catch
				{
					tr.Rollback();
					throw;
				}
			}
			this.RaiseListChangedEvents = true;
		}

		#endregion

		#region Criteria

		[Serializable()]
		private class FilterCriteria
		{
			public int LocationID;
			public EntityFilterType FilterType;

			public FilterCriteria(int locationid, EntityFilterType filterType)
			{
				LocationID = locationid;
				FilterType = filterType;
			}
		}

		#endregion
	}
}
