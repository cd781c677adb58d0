using System;
using System.Security.Principal;
using System.Data;
using Csla;
using Csla.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// PastDueAmounts (editable root collection).<br/>
	/// This is a generated base class of <see cref="PastDueAmounts"/> business object.
	/// </summary> 
	/// <remarks> 
	///<br/>This class is a collection of<see cref="PastDueAmount"/> objects.<br/>
	/// </remarks>
	[Serializable()]
    public class PastDueAmounts : BusinessListBase<PastDueAmounts, PastDueAmount>
	{

		#region Factory Methods
		
		/// <summary>
		/// Determines whether the current user can retrieve or get an existing <see cref="PastDueAmounts"/> object.
		/// </summary>
		/// <returns>true, if the object can be fetched; otherwise, false.</returns>
		public static bool CanGetObject()
		{
			// Like the other Can... checks here, this always returns true, so the factory methods
			// never throw.
			return true;
		}

		/// <summary>
		/// Determines whether the current user can create a new <see cref="PastDueAmounts"/> object.
		/// </summary>
		/// <returns>true, if it is possible to create new objects of this type; otherwise, false.</returns>
		public static bool CanAddObject()
		{
			return true;
		}
		
		/// <summary>
		/// Determines whether the current user can edit or change an existing <see cref="PastDueAmounts"/> object.
		/// </summary>
		/// <returns>true, if the object can be edited; otherwise, false.</returns>
		public static bool CanEditObject()
		{
			return true;
		}
		
		/// <summary>
		/// Determines whether the current user can delete an existing <see cref="PastDueAmounts"/> object.
		/// </summary>
		/// <returns>true, if the object can be deleted; otherwise, false.</returns>
		public static bool CanDeleteObject()
		{
			return true;
		}

		/// <summary>
		/// Creates a new object.
		/// </summary>
		/// <returns>A reference to the created <see cref="PastDueAmounts"/> collection.</returns>
		public static PastDueAmounts NewPastDueAmounts()
		{
			if (!CanAddObject())
				throw new System.Security.SecurityException("User not authorized to add a PastDueAmounts");
			return new PastDueAmounts();
		}

		/// <summary>
		/// Factory method. Loads a <see cref="PastDueAmounts"/> collection.
		/// </summary>
		/// <param name="CompanyID">The CompanyID.</param>
		/// <param name="ThroughDate">The ThroughDate.</param>
		/// <returns>A reference to the fetched <see cref="PastDueAmounts"/> collection.</returns>
		public static PastDueAmounts GetPastDueAmounts(int CompanyID, DateTime ThroughDate)
		{
			if (!CanGetObject())
				throw new System.Security.SecurityException("User not authorized to view a PastDueAmounts");
			
			return DataPortal.Fetch<PastDueAmounts>(new FilterCriteria(CompanyID, ThroughDate));
		}

        /// <summary>
		/// Consolidates the given amounts into one entry per customer and adds the customers' unapplied credits.
		/// </summary>
		/// <param name="sent">The amounts to consolidate.</param>
		/// <param name="CompanyID">The CompanyID.</param>
        public static PastDueAmounts CreateConsolidatedList(PastDueAmounts sent, int CompanyID)
		{
			PastDueAmounts r = PastDueAmounts.NewPastDueAmounts();
			foreach (PastDueAmount p in sent) 
			{
				// The search is linear, so consolidation takes time in proportion to the input
				// count times the number of distinct customers.
				PastDueAmount target = r.FindByCustomerID(p.CustomerId);

				if (target == null )
				{
					// Cloning the first row for each customer keeps the list passed in from being
					// changed by the sums below.
					target = p.Clone();
					r.Add(target);
				}
				else
				{
					// Only the two unapplied amounts are added up; every other field keeps the
					// value from the customer's first row.
					target.AmountCreditUnapplied += p.AmountCreditUnapplied;
					target.AmountDebitUnapplied += p.AmountDebitUnapplied;
				}
			}

			//get unapplied credits

			foreach (PastDueAmount p in r) 
			{
				// Runs one fetch per distinct customer, and the credits come on top of the amounts
				// already summed. For example, 100 summed plus remaining credits of 20 and 5 gives
				// AmountCreditUnapplied 125.
				UnappliedCredits ucs = UnappliedCredits.GetUnappliedCredits(p.CustomerId, CompanyID);

				foreach( UnappliedCredit uc in ucs)
				{
					p.AmountCreditUnapplied += uc.AmountRemaining;
				}
			}

			return r;
		}

		/// <summary>
		/// Finds the amount of the given customer.
		/// </summary>
		/// <param name="CustomerID">The CustomerID.</param>
		public PastDueAmount FindByCustomerID(int CustomerID)
		{
			// Returns the first match; the result is null when the customer is not in the list.
			foreach ( PastDueAmount a in this)
			{
				if (a.CustomerId == CustomerID)
				{
					return a;
				}
			}
			
			return null;
		}
		
		#endregion


		#region Constructor

		private PastDueAmounts()
		{ /* Require use of factory methods */ }

		#endregion


		#region Data Access Methods
		
		[Serializable()]
		private class FilterCriteria
		{
			public int CompanyID;
			public DateTime ThroughDate;

			public FilterCriteria(int c, DateTime t)
			{
				CompanyID  = c;
				ThroughDate = t;
			}
		}

		private void DataPortal_Fetch(FilterCriteria criteria)
		{
			// List change events are held back during the load. If the fetch throws, they are not
			// turned back on.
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
                cm.CommandText = "GetPastDueDebits";
				cm.CommandTimeout = 0;
               		cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                cm.Parameters.AddWithValue("@ThroughDate", criteria.ThroughDate);

				using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
				{
					while (dr.Read())
					{
					Add(PastDueAmount.GetPastDueAmount(dr));
					}
				}
			}
	
        }
		/// <summary>
		/// Updates in the database all changes made to the <see cref="PastDueAmounts"/>.
		/// </summary>
		protected override void DataPortal_Update()
		{
			this.RaiseListChangedEvents = false;
			// The children get only the open connection and no transaction, so a failure partway
			// leaves the earlier deletes, inserts and updates in place.
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				// handle deleted objects first
				foreach (PastDueAmount item in base.DeletedList)
					item.DeleteSelf(cn);
				// now clear the deleted list since all are deleted
				DeletedList.Clear();
				// now loop through all other child objects
				foreach (PastDueAmount item in this)
				{
					// The child decides whether to insert or update from its own IsNew flag.
					if (item.IsNew)
						item.Insert(cn);
					else
						item.Update(cn);
				}
			}
			this.RaiseListChangedEvents = true;
		}

		#endregion
	}
}
