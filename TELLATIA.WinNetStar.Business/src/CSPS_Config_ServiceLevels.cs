/*
 * Loads and saves one customer's list of service-level settings. The factory sends the customer
 * code through the CSLA data portal. The fetch then runs a stored procedure and adds each row as a
 * child. Saving runs through the removed items and then through the current ones, all on one
 * connection.
 */
using System;
using System.Data;
using Csla;
using Csla.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable()]
	public class CSPS_Config_ServiceLevels : BusinessListBase<CSPS_Config_ServiceLevels, CSPS_Config_ServiceLevel>
	{
		#region Business Methods

		/// <summary>
		/// Creates the row through the child's factory, so grid and AddNew rows start as children.
		/// </summary>
		protected override object AddNewCore()
		{
			CSPS_Config_ServiceLevel item = CSPS_Config_ServiceLevel.NewCSPS_Config_ServiceLevel();
			Add(item);
			return item;
		}


		#endregion

		#region Factory Methods
		private CSPS_Config_ServiceLevels()
		{
			//require use of factory methods
		}

		public static CSPS_Config_ServiceLevels NewCSPS_Config_ServiceLevels()
		{
			return new CSPS_Config_ServiceLevels();
		}

		/// <summary>
		/// DataPortal.Fetch calls the DataPortal_Fetch that takes this FilterCriteria type.
		/// </summary>
		public static CSPS_Config_ServiceLevels GetCSPS_Config_ServiceLevels(string customerCode)
		{   
			return DataPortal.Fetch<CSPS_Config_ServiceLevels>(new FilterCriteria (customerCode));
		}





		#endregion

		#region Private Classes

		[Serializable()]
		private class FilterCriteria
		{
			public string CustomerCode;

			public FilterCriteria(string customercode)
			{
				CustomerCode = customercode;
			}
		}

		#endregion

		#region Data Access

		private void DataPortal_Fetch(FilterCriteria criteria)
		{
			// Change events are off during loading so each Add raises no ListChanged event; they
			// are turned back on once the connection closes.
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
				cm.CommandTimeout = 0;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "GetCSPSConfig_ServiceLevels";
				cm.Parameters.AddWithValue("@CustomerCode", criteria.CustomerCode); 
				// SafeDataReader turns database nulls into defaults before each row is handed to
				// the child factory.
				using (var dr = new SafeDataReader(cm.ExecuteReader()))
				{
					while (dr.Read())
					{
						this.Add(CSPS_Config_ServiceLevel.GetCSPS_Config_ServiceLevel(dr));
					}
				}
			}

		}

		/// <summary>
		/// New children are inserted and existing ones updated, all on one connection with no
		/// transaction. Removed items are deleted first.
		/// </summary>
		protected override void DataPortal_Update()
		{
			this.RaiseListChangedEvents = false;
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				foreach (CSPS_Config_ServiceLevel obj in DeletedList)
				{
					obj.DeleteSelf(cn);
				}
				// Cleared so that the next save does not delete these rows again.
				DeletedList.Clear();
				foreach (CSPS_Config_ServiceLevel obj in this)
				{
					// New children are inserted and the rest updated; each child returns at once
					// when it is not dirty.
					if (obj.IsNew)
					{
						obj.Insert(cn, this);
					}
					else
					{
						obj.Update(cn, this);
					}
				}
			}
			this.RaiseListChangedEvents = true;
		}
		#endregion
	}
}
