/*
 * Holds the editable list of PayrollStubItem children and moves them to and from the database.
 * GetPayrollStubItems goes through the CSLA data portal to DataPortal_Fetch, which loads every row
 * the GetPayrollStubItems procedure returns. Saving runs DataPortal_Update, which deletes removed
 * items first and then inserts or updates each remaining item over one shared connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable()]
	public class PayrollStubItems : BusinessListBase<PayrollStubItems, PayrollStubItem>
	{
            
		#region Business Methods
        /// <summary>
        /// A linear scan that returns the first item whose Entity, ItemID and ItemType all match,
        /// using case-sensitive string comparison, or null when none does.
        /// </summary>
        public PayrollStubItem Find(string entity, int itemid, string itemtype)
        {
            foreach (PayrollStubItem p in this)
                if (p.Entity == entity && p.ItemID == itemid && p.ItemType == itemtype)
                    return p;

            return null;
        }

		/// <summary>
		/// Called by data binding's AddNew; the item starts new, so the next save inserts it.
		/// </summary>
		protected override object AddNewCore()
		{
            PayrollStubItem item = PayrollStubItem.NewPayrollStubItem();
			Add(item);
			return item;
		}

		#endregion

		#region Constructor

		private PayrollStubItems()
		{ /* require use of factory method */ }

		#endregion
        
		#region Factory Methods

        public static PayrollStubItems NewPayrollStubItems()
		{
            return new PayrollStubItems();
		}

        public static PayrollStubItems GetPayrollStubItems()
		{
            // FilterCriteria carries no values; the data portal uses its type to pick
            // DataPortal_Fetch, so no filter reaches the procedure.
            return DataPortal.Fetch<PayrollStubItems>(new FilterCriteria());
		}
        
		#endregion

		#region Data Access

		[Serializable()]
		private class FilterCriteria 
		{
            

			public FilterCriteria() 
            {

            }
		}

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List-changed events are off while rows are added, so bound controls do not get one
            // event per row.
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
                cm.CommandText = "GetPayrollStubItems";
                // A timeout of 0 disables the client-side limit, so a slow procedure is waited on
                // with no end.
                cm.CommandTimeout = 0;

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                        Add(PayrollStubItem.GetPayrollStubItem(dr));
                }

            }
        }

		protected override void DataPortal_Update()
		{
			this.RaiseListChangedEvents = false;

			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();

				// Deletes run before inserts and updates, and DeletedList is then cleared so the
				// same items are not deleted again on the next save.
				foreach (PayrollStubItem deleted in DeletedList)
					deleted.DeleteSelf(cn);

				DeletedList.Clear();

				foreach (PayrollStubItem item in this)
				{
					if (item.IsNew)
						item.Insert(cn, this);
					else
						item.Update(cn, this);
				}

			}

			this.RaiseListChangedEvents = true;
        }

		#endregion
	}
}
