/*
 * Loads a location's print preference rows through the GetCompanyPrefsPrints stored procedure and
 * saves them back in one transaction. GetCompanyPrefsPrints passes a FilterCriteria through the
 * CSLA data portal, which calls DataPortal_Fetch. That method adds one CompanyPrefsPrint per
 * returned row. NewCompanyPrefsPrints starts an empty list instead.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// Editable root list of a location's CompanyPrefsPrint rows; saving deletes removed rows first,
	/// then inserts or updates the rest in one transaction.
	/// </summary>
	[Serializable()]
	public class CompanyPrefsPrints : BusinessListBase<CompanyPrefsPrints, CompanyPrefsPrint>
	{
		#region Factory Methods

		protected override object AddNewCore()
		{
			CompanyPrefsPrint item = CompanyPrefsPrint.NewCompanyPrefsPrint();
			this.Add(item);
			return item;
		}

		private CompanyPrefsPrints()
		{ /* require use of factory methods */ }

		public static CompanyPrefsPrints NewCompanyPrefsPrints()
		{
			return new CompanyPrefsPrints();
		}

		/// <summary>
		/// DataPortal.Fetch creates the list and routes the criteria to the private
		/// DataPortal_Fetch that takes a FilterCriteria.
		/// </summary>
		public static CompanyPrefsPrints GetCompanyPrefsPrints(int locationid)
		{
			return DataPortal.Fetch<CompanyPrefsPrints>(new FilterCriteria(locationid));
		}

		#endregion

		#region Data Access

		private void DataPortal_Fetch(FilterCriteria criteria)
		{
			// Events are off while rows are added, so bound controls get no event for each Add.
			this.RaiseListChangedEvents = false;
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				using (SqlCommand cm = cn.CreateCommand())
				{
					cm.CommandType = CommandType.StoredProcedure;
					// A timeout of 0 means the command waits as long as the procedure takes.
					cm.CommandTimeout = 0;
					cm.CommandText = "GetCompanyPrefsPrints";
					cm.Parameters.AddWithValue("@Location_ID", criteria.LocationID);
					using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
					{
						// A location with no rows yields an empty list.
						while (dr.Read())
						{
							this.Add(CompanyPrefsPrint.GetCompanyPrefsPrint(dr));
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
					foreach (CompanyPrefsPrint item in DeletedList)
					{
						// Each removed child deletes its own row inside the shared transaction.
						item.DeleteSelf(tr);
					}
					DeletedList.Clear();

					foreach (CompanyPrefsPrint item in this)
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
					// On any failure, all deletes, inserts and updates from this save are undone
					// and the exception is rethrown.
					tr.Rollback();
					throw;
				}
			}
			this.RaiseListChangedEvents = true;
		}

		#endregion

		#region Criteria

		/// <summary>
		/// The criteria object crosses the data portal, so it must be serializable.
		/// </summary>
		[Serializable()]
		private class FilterCriteria
		{
			public int LocationID;

			public FilterCriteria(int locationid)
			{
				LocationID = locationid;
			}
		}

		#endregion
	}
}
