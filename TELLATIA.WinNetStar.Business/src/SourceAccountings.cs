/*
 * Loads, looks up and saves a list of sources. Static factories build a FilterCriteria whose type
 * code selects one of four stored procedures. The data portal then calls DataPortal_Fetch, and
 * each returned row becomes a child record. Saving opens one connection, deletes removed records,
 * then inserts or updates the rest. Helper members find the default or an item by ID, and filter
 * out inactive entries except a chosen one.
 */
using System;
using System.Security;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business {
	[Serializable()]
	public class SourceAccountings : BusinessListBase<SourceAccountings, SourceAccounting> {

		#region object methods
		/// <summary>
		/// Keeps active sources, and an inactive one only when its ID equals filtervalue: with
		/// filtervalue 7, inactive source 7 stays and inactive source 8 is dropped. filtervalue
		/// must be a boxed int for the cast.
		/// </summary>
		public static bool FilterInactive(object item, object filtervalue)
		{
			if (((SourceAccounting)item).Inactive)
			{
				if (((SourceAccounting)item).DatabaseID == (int)filtervalue)
				{
					return true;
				}
			}
			else 
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns the first default in list order, or null when none is flagged.
		/// </summary>
		public SourceAccounting Default {
			get {
				foreach (SourceAccounting obj in this) {
					if (obj.IsDefault) {
						return obj;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Linear search by ID; unsaved records have negative IDs, and in a lookup list GetItem(0)
		/// finds the blank entry.
		/// </summary>
		public SourceAccounting GetItem(int id) {
			foreach (SourceAccounting obj in this) {
				if (obj.DatabaseID == id) {
					return obj;
				}
			}
			return null;
		}

		protected override object AddNewCore()
		{
			SourceAccounting item = SourceAccounting.NewSourceAccounting();
			Add(item);
			return item;
		}
		
		/// <summary>
		/// Type picks the query: 0 location, 1 source ID, 2 company ID, 3 item with LocID as its
		/// location. Serializable so the data portal can carry it.
		/// </summary>
		[Serializable()]
		private class FilterCriteria
		{
			public int type;
			public int ID;
			public int LocID;

			public FilterCriteria(int t, int i)
			{
				this.type = t;
				this.ID = i;
			}

			public FilterCriteria(int t, int i, int l)
			{
				this.type = t;
				this.ID = i;
				this.LocID = l;
			}
		}
		#endregion

		#region " Authorization Rules "

		/// <summary>
		/// These return true unconditionally, so the checks in the factories never throw.
		/// </summary>
		public static bool CanGetObject() {
			return true;
		}

		public static bool CanAddObject() {
			return true;
		}

		public static bool CanEditObject() {
			return true;
		}

		public static bool CanDeleteObject() {
			return true;
		}
		#endregion

		#region " Factory Methods "

		private SourceAccountings () {
			/* require use of factory methods */
		}

		public static SourceAccountings NewSourceAccountings() {
			if (!CanAddObject())
				throw new System.Security.SecurityException("User not authorized to add a SourceAccountings");
			return new SourceAccountings();
		}
		
		public static SourceAccountings GetSourceAccountingsByLocation(int locationID) {
			if (!CanGetObject())
				throw new System.Security.SecurityException("User not authorized to view a SourceAccountings");
			return DataPortal.Fetch<SourceAccountings>(new FilterCriteria(0, locationID));
		}

		/// <summary>
		/// Adds a blank entry with ID 0 and empty text at index 0, which LookupDescription shows as
		/// an empty string, so a lookup can offer no selection.
		/// </summary>
		public static SourceAccountings GetSourceAccountingsByLocation_ForLookup(int locationID) {
			SourceAccountings retVal = DataPortal.Fetch<SourceAccountings>(new FilterCriteria(0, locationID));
			retVal.Insert(0, SourceAccounting.GetSourceAccounting_ForLookupOnly(0, "", ""));
			return retVal;
		}

		public static SourceAccountings GetSourceAccountingsByID(int sourceID) {
			if (!CanGetObject())
				throw new System.Security.SecurityException("User not authorized to view a SourceAccountings");
			return DataPortal.Fetch<SourceAccountings>(new FilterCriteria(1, sourceID));
		}

		public static SourceAccountings GetSourceAccountingsByCompanyID(int companyID) {
			if (!CanGetObject())
				throw new System.Security.SecurityException("User not authorized to view a SourceAccountings");
			return DataPortal.Fetch<SourceAccountings>(new FilterCriteria(2, companyID));
		}

		public static SourceAccountings GetSourceAccountingsByItemID(int itemID, int locationID) {
			if (!CanGetObject())
				throw new System.Security.SecurityException("User not authorized to view a SourceAccountings");
			return DataPortal.Fetch<SourceAccountings>(new FilterCriteria(3, itemID, locationID));
		}

		#endregion

		#region " Data Access "

		private void DataPortal_Fetch(FilterCriteria criteria) {
			// Events are off while the rows load so bound controls are not notified once per row.
			RaiseListChangedEvents = false;
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection)) {
				cn.Open();
				ExecuteFetch(cn, criteria);
			}
			RaiseListChangedEvents = true;
		}

		private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria) {
			using (SqlCommand cm = cn.CreateCommand()) {
				cm.CommandTimeout = 0;
				switch (criteria.type)
				{
					case 0:
						cm.CommandType = CommandType.StoredProcedure;
						cm.CommandText = "GetSourceAccountingsByLocationID";
						cm.Parameters.AddWithValue("@LocationID", criteria.ID);
						break;
					case 1:
						cm.CommandType = CommandType.StoredProcedure;
						cm.CommandText = "GetSourceAccountingsBySourceID";
						cm.Parameters.AddWithValue("@SourceID", criteria.ID);
						break;
					case 2:
						cm.CommandType = CommandType.StoredProcedure;
						cm.CommandText = "GetSourceAccountingsByCompanyID";
						cm.Parameters.AddWithValue("@CompanyID", criteria.ID);
						break;
					case 3:
						cm.CommandType = CommandType.StoredProcedure;
						cm.CommandText = "GetSourceAccountingsByItemID";
						cm.Parameters.AddWithValue("@ItemID", criteria.ID);
						cm.Parameters.AddWithValue("@LocationID", criteria.LocID);
						break;
				}

				using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader())) {
					while (dr.Read()) {
						// Each row becomes a fetched child, already marked stored and clean.
						this.Add(SourceAccounting.GetSourceAccounting(dr));
					}
				}
			}
		}

		/// <summary>
		/// All child saves share this one open connection. Deletes run first, and DeletedList is
		/// cleared so they are not repeated on a later save; then IsNew decides between insert and
		/// update.
		/// </summary>
		protected override void DataPortal_Update() {
			RaiseListChangedEvents = false;
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection)) {
				cn.Open();
				// update (thus deleting) any deleted child objects
				foreach (SourceAccounting obj in DeletedList) {
					obj.DeleteSelf(cn);
				}
				// now that they are deleted, remove them from memory too
				DeletedList.Clear();
				// add/update any current child objects
				foreach (SourceAccounting obj in this) {
					if (obj.IsNew) {
						obj.Insert(cn);
					} else {
						obj.Update(cn);
					}
				}
				
			}
			RaiseListChangedEvents = true;
		}
		#endregion
	}
}
