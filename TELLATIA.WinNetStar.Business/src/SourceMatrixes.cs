/*
 * Holds the SourceMatrix rows for one source and saves them together. GetSourceMatrixes passes a
 * FilterCriteria through the CSLA data portal to DataPortal_Fetch, which reads rows with a stored
 * procedure and adds one child per row. Saving runs DataPortal_Update: it deletes removed
 * children, then inserts new ones and updates the rest over one open connection.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	#region SourceMatrixes
	[Serializable()]
	public class SourceMatrixes : BusinessListBase<SourceMatrixes, SourceMatrix>
	{
		/// <summary>
		/// Data binding calls this to add a row; the child keeps a temporary negative ID until it
		/// is inserted.
		/// </summary>
		protected override object AddNewCore()
		{
			SourceMatrix child = SourceMatrix.NewSourceMatrix();
			this.Add(child);
			return child;
		}
		/// <summary>
		/// As written, these checks always return true, so the factory guards below never throw.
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
		private SourceMatrixes()
		{ /* require use of factory method */ }
		public static SourceMatrixes NewSourceMatrixes()
		{
			if (!CanAddObject())
				throw new System.Security.SecurityException("User not authorized to add a SourceMatrixes");
			return new SourceMatrixes();
		}
		public static SourceMatrixes GetSourceMatrixes(int sourceID)
		{
			if (!CanGetObject())
				throw new System.Security.SecurityException("User not authorized to view a SourceMatrixes");
			var result = DataPortal.Fetch<SourceMatrixes>(new FilterCriteria(sourceID));
			return result;
		}
		/// <summary>
		/// Serializable so the criteria can travel through the data portal; its type also selects
		/// the DataPortal_Fetch overload.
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
			// List-changed events stay off while rows are added, so bound controls are not
			// notified once per row.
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
				cm.CommandText = "GetSourceMatrixesBySourceID";
				cm.Parameters.AddWithValue("@SourceID", criteria.SourceID);
				using (var dr = new SafeDataReader(cm.ExecuteReader()))
				{
					while (dr.Read())
					{
						this.Add(SourceMatrix.GetSourceMatrix(dr));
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
				// Deletions run first, and DeletedList is cleared afterwards so the same rows are
				// not deleted again on the next save.
				foreach (SourceMatrix obj in DeletedList)
				{
					obj.DeleteSelf(cn);
				}
				DeletedList.Clear();
				foreach (SourceMatrix obj in this)
				{
					// IsNew picks Insert or Update, and each child skips itself if it is
					// unchanged.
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
