/*
 * Holds the PaymentDueType list, loaded in one pass with no filter. The list is saved over one
 * connection: deletions first, then inserts for new items and updates for the rest. GetItem looks
 * up a loaded entry by id without another database call.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Serialization;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable]
	public class PaymentDueTypes : BusinessListBase<PaymentDueTypes, PaymentDueType>
	{
		public PaymentDueType GetItem(int id)
		{
			// This is a linear scan that returns the first item with a matching id, or null when
			// none matches.
			foreach (PaymentDueType item in this)
			{
				if (item.Id == id)
				{
					return item;
				}
			}
			return null;
		}

		#region Factory Methods

		private PaymentDueTypes() 
		{ /* require use of factory methods */ }

        public static PaymentDueTypes NewPaymentDueTypes()
        {
            return new PaymentDueTypes();
        }

        public static PaymentDueTypes GetPaymentDueTypes()
		{
			// The criteria carries no data; it only gives DataPortal.Fetch an object whose type
			// matches the DataPortal_Fetch overload below.
			return DataPortal.Fetch<PaymentDueTypes>(new FilterCriteria());
		}

		private void DataPortal_Fetch(FilterCriteria criteria)
		{
			// Change notifications are paused while rows load so bindings refresh once at the end.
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
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetPaymentDueTypes";
                cm.CommandTimeout = 0;  // no timeout

                // Execute the stored procedure
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        Add(PaymentDueType.GetPaymentDueType(dr));
                    }
                }
            }
        }

		#region Update

		protected override void DataPortal_Update()
		{
			this.RaiseListChangedEvents = false;

			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();

				// Removed items are deleted before new or changed ones are written. The cleared
				// DeletedList keeps them from being sent again.
				foreach (PaymentDueType item in DeletedList)
				{
					item.DeleteSelf(cn);
				}
				DeletedList.Clear();
				foreach (PaymentDueType item in this)
				{
					// New items are inserted and existing ones updated; a child with no changes
					// writes nothing.
					if (item.IsNew)
					{
						item.Insert(cn);
					}
					else
					{
						item.Update(cn);
					}
				}
			}
			this.RaiseListChangedEvents = true;
		}

		#endregion

		#endregion

		#region Criteria Classes

		[Serializable]
		private class FilterCriteria
		{
			public FilterCriteria()
			{
			}
		}

		#endregion
	}
}
