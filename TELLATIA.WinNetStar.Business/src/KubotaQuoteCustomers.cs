/*
 * Holds an editable list of KubotaQuoteCustomer child objects, loaded and saved through the data
 * portal. A fetch runs a stored procedure filtered on enterprise, company and location IDs and
 * adds one child for each row. A save deletes the removed items first, then inserts new items and
 * updates the existing ones. Fetch and save each open one connection, pass it to every child, and
 * turn list-changed events off while they work. Two filter predicates split the rows by whether
 * DBSCustomerID is zero.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable]
	public class KubotaQuoteCustomers : BusinessListBase<KubotaQuoteCustomers, KubotaQuoteCustomer>
	{
		#region Filters
		/// <summary>
		/// Filter predicate. spt must be a KubotaQuoteCustomer and target must be a string or null,
		/// or the casts throw. It returns true only when the row's DBSCustomerID is 0.
		/// </summary>
		public bool ExistingCustomers(object spt, object target)
		{
			KubotaQuoteCustomer listRow = (KubotaQuoteCustomer)spt;
			string criteria = (string)target;

			if (listRow.DBSCustomerID == 0) return true;

			return false;
		}

		/// <summary>
		/// Mirror of ExistingCustomers: true only for a nonzero DBSCustomerID, so every row passes
		/// exactly one of the two predicates.
		/// </summary>
		public bool NewCustomers(object spt, object target)
		{
			KubotaQuoteCustomer listRow = (KubotaQuoteCustomer)spt;
			string criteria = (string)target;

			if (listRow.DBSCustomerID != 0) return true;

			return false;
		}
		#endregion

		#region Authorization Rules

		/// <summary>
		/// Backs data binding's add-new: the item comes from the child factory, so it is marked as
		/// a child and is owned by this list.
		/// </summary>
		protected override object AddNewCore()
		{
			KubotaQuoteCustomer item = KubotaQuoteCustomer.NewKubotaQuoteCustomer();
			Add(item);
			return item;
		}

		/// <summary>
		/// All four checks return true, so the factories below never throw SecurityException.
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
		#endregion

		#region Constructors

		private KubotaQuoteCustomers() { }

		#endregion

		#region Factory Methods

		public static KubotaQuoteCustomers NewKubotaQuoteCustomers()
		{
			if (!CanAddObject())
				throw new System.Security.SecurityException("User not authorized to add a KubotaQuoteCustomers");
			return new KubotaQuoteCustomers();
		}

		public static KubotaQuoteCustomers GetKubotaQuoteCustomers(int enterpriseid, int companyid, int locationid)
		{
			if (!CanGetObject())
				throw new System.Security.SecurityException("User not authorized to view a KubotaQuoteCustomers");

			// The data portal routes the FilterCriteria instance to
			// DataPortal_Fetch(FilterCriteria).
			return DataPortal.Fetch<KubotaQuoteCustomers>(new FilterCriteria(enterpriseid, companyid, locationid));
		}
		#endregion

		#region Data Access

		[Transactional(TransactionalTypes.TransactionScope)]
		private void DataPortal_Fetch(FilterCriteria criteria)
		{
			// Suppresses a ListChanged event for each row added during the load.
			this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(TELLATIA.WinNetStar.Business.Database.WinNetStarAppConnection))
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
                cm.CommandType = System.Data.CommandType.StoredProcedure;
				cm.CommandText = "GetKubotaQuoteCustomers";
				cm.Parameters.AddWithValue("@EnterpriseID", criteria.EnterpriseID);
				cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
				cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);

				using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
				{
					while (dr.Read())
					{
						// Each reader row becomes one child, in the order the procedure returns
						// them.
						Add(KubotaQuoteCustomer.GetKubotaQuoteCustomer(dr));
					}
				}
			}
		}

		[Transactional(TransactionalTypes.TransactionScope)]
		protected override void DataPortal_Update()
		{
			this.RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(TELLATIA.WinNetStar.Business.Database.WinNetStarAppConnection))
			{
				cn.Open();

				// Deletes run first, on the same connection and inside the TransactionScope, so a
				// later failure rolls them back with the rest.
				foreach (KubotaQuoteCustomer customerObject in this.DeletedList)
				{
					customerObject.DeleteSelf(cn);
				}
				this.DeletedList.Clear();

				foreach (KubotaQuoteCustomer customerObject in this)
				{
					// IsNew picks insert or update for each child; each child method takes only
					// the open connection.
					if (customerObject.IsNew)
					{
						customerObject.Insert(cn);
					}
					else
					{
						customerObject.Update(cn);
					}
				}
			}
			this.RaiseListChangedEvents = true;
		}
		#endregion

		#region Nested Classes
		[Serializable()]
		private class FilterCriteria
		{
			public int EnterpriseID;
			public int CompanyID;
			public int LocationID;

			public FilterCriteria(int enterpriseid, int companyid, int locationid)
			{
				this.EnterpriseID = enterpriseid;
				this.CompanyID = companyid;
				this.LocationID = locationid;
			}
		}
		#endregion
	}
}
