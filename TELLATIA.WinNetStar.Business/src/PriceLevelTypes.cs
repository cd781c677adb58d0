/*
 * Holds the list of price levels, either fetched as a root through the data portal with
 * active-only or all rows, or loaded as a child from a reader that a parent supplies. It offers
 * lookup by id, a filter predicate that hides inactive items, and lookup-only items. Saving runs
 * in DataPortal_Update on one connection: removed items are deleted first and the deleted list is
 * cleared, then each remaining item is inserted or updated.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Principal;
using System.Security.Cryptography;

using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable()]
	public class PriceLevelTypes : BusinessListBase<PriceLevelTypes, PriceLevelType>
	{
		#region Business Methods
		/// <summary>
		/// Linear search that returns the first match; an unknown id yields an empty string rather
		/// than null.
		/// </summary>
		public string GetPriceLevelTypeDescription(int TypeID)
		{
			foreach (PriceLevelType priceLevelType in this)
			{
				if (priceLevelType.Id == TypeID)
				{
					return priceLevelType.Description;
				}
			}
			return string.Empty;
		}
		/// <summary>
		/// Active items always pass; an inactive one passes only when its Id equals filtervalue,
		/// which must be a boxed int. With filter 4, inactive Id 4 is kept and inactive Id 5 is
		/// dropped.
		/// </summary>
		public static bool FilterInactive(object item, object filtervalue)
		{
			if (((PriceLevelType)item).Inactive != true)
			{
				return true;
			}
			else
			{
				if((int)filtervalue == ((PriceLevelType)item).Id)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}
		public void Add_ForLookupOnly(int id, string type)
		{
			this.Add(PriceLevelType.GetPriceLevelType_ForLookupOnly(id, type));
		}
		#endregion

		#region Factory Methods
		/// <summary>
		/// Called by data binding to create a blank row; the new item is added before it is
		/// returned, so it joins the list at once.
		/// </summary>
		protected override object AddNewCore()
		{
			PriceLevelType item = PriceLevelType.NewPriceLevelType();
			Add(item);
			return item;
		}

		#region Constructors
		private PriceLevelTypes()
		{ /* require use of factory methods */ }
		#endregion

		public static PriceLevelTypes NewPriceLevelTypes()
		{
			return new PriceLevelTypes();
		}

		[Serializable()]
		private class FilterCriteria
		{
			public CustomFilterCriteria.SearchTypesEnum SearchType;

			public FilterCriteria(CustomFilterCriteria.SearchTypesEnum SearchType)
			{
				this.SearchType = SearchType;
			}
		}

		public static PriceLevelTypes GetPriceLevelTypes(CustomFilterCriteria.SearchTypesEnum SearchType)
		{
			return DataPortal.Fetch<PriceLevelTypes>(new FilterCriteria(SearchType));
		}

		internal static PriceLevelTypes GetPriceLevelTypes(SafeDataReader dr)
		{
			return new PriceLevelTypes(dr);
		}
		
		#region Constructors
		private PriceLevelTypes(SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
		}
		#endregion
		#region DataAccess
		private void Fetch(SafeDataReader dr)
		{
			// List-changed events are off while rows load, so bound controls are not notified once
			// per row.
			this.RaiseListChangedEvents = false;
			while (dr.Read())
			{
				Add(PriceLevelType.GetPriceLevelType(dr));
			}
			this.RaiseListChangedEvents = true;
		}

		private void DataPortal_Fetch(FilterCriteria criteria)
		{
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
				// A timeout of 0 makes the command wait without limit.
				cm.CommandTimeout = 0;
				// Only GetActive and GetAll pick a procedure.
				switch (criteria.SearchType)
				{
					case CustomFilterCriteria.SearchTypesEnum.GetActive:
						cm.CommandType = CommandType.StoredProcedure;
						cm.CommandText = "GetPriceLevelTypes_Active";
						break;
					case CustomFilterCriteria.SearchTypesEnum.GetAll:
						cm.CommandType = CommandType.StoredProcedure;
						cm.CommandText = "GetPriceLevelTypes";
						break;
				}
				using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
				{
					while (dr.Read())
					{
						this.Add(PriceLevelType.GetPriceLevelType(dr));
					}
				}
			}
		}
		#endregion

		protected override void DataPortal_Update()
		{
			this.RaiseListChangedEvents = false;
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				// Deletes run before inserts and updates, and DeletedList is then cleared, so a
				// repeated save does not try to delete the same rows again.
				foreach (PriceLevelType obj in DeletedList)
				{
					obj.DeleteSelf(cn);
				}
				this.DeletedList.Clear();

				foreach (PriceLevelType obj in this)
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
