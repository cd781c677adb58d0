/*
 * Loads and saves the SourcePriceLevel rows of one source as a list, the same way as the matrix
 * list. GetSourcePriceLevels sends a FilterCriteria through the CSLA data portal to
 * DataPortal_Fetch, which reads rows with a stored procedure and builds one child per row.
 * DataPortal_Update first deletes removed children, then inserts new children and updates the
 * others over a single open connection.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	#region SourcePriceLevels
	[Serializable()]
	public class SourcePriceLevels : BusinessListBase<SourcePriceLevels, SourcePriceLevel>
	{
		/// <summary>
		/// Called by data binding to create a new child and append it to the list.
		/// </summary>
		protected override object AddNewCore()
		{
			SourcePriceLevel child = SourcePriceLevel.NewSourcePriceLevel();
			this.Add(child);
			return child;
		}
		/// <summary>
		/// These always return true, so the factory guards never throw.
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
		private SourcePriceLevels()
		{ /* require use of factory method */ }
		public static SourcePriceLevels NewSourcePriceLevels()
		{
			if (!CanAddObject())
				throw new System.Security.SecurityException("User not authorized to add a SourcePriceLevels");
			return new SourcePriceLevels();
		}
		public static SourcePriceLevels GetSourcePriceLevels(int sourceID)
		{
			if (!CanGetObject())
				throw new System.Security.SecurityException("User not authorized to view a SourcePriceLevels");
			var result = DataPortal.Fetch<SourcePriceLevels>(new FilterCriteria(sourceID));
			return result;
		}
		/// <summary>
		/// Serializable so it can cross the data portal; its type routes the call to the
		/// DataPortal_Fetch below.
		/// </summary>
		[Serializable()]
		private class FilterCriteria
		{
			public int SourceID;
			public FilterCriteria(int sourceID)
			{
				SourceID = sourceID;
			}
		}
		private void DataPortal_Fetch(FilterCriteria criteria)
		{
			// Events are suspended during the bulk add so bound controls get no notification for
			// each row.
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
			using (var cm = cn.CreateCommand())
			{
				cm.CommandType = System.Data.CommandType.StoredProcedure;
				// 0 means the command has no timeout.
				cm.CommandTimeout = 0;
				cm.CommandText = "GetSourcePriceLevelsBySourceID";
				cm.Parameters.AddWithValue("@SourceID", criteria.SourceID);
				using (var dr = new SafeDataReader(cm.ExecuteReader()))
				{
					while (dr.Read())
					{
						this.Add(SourcePriceLevel.GetSourcePriceLevel(dr));
					}
				}
			}
		}
		protected override void DataPortal_Update()
		{
			this.RaiseListChangedEvents = false;
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				// Removed children are deleted before anything else, and the list is then cleared
				// so they are not sent again.
				foreach (SourcePriceLevel obj in DeletedList)
				{
					obj.DeleteSelf(cn);
				}
				DeletedList.Clear();
				foreach (SourcePriceLevel obj in this)
				{
					// New children are inserted and loaded ones updated, all over the same open
					// connection.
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
	}
	#endregion
}
