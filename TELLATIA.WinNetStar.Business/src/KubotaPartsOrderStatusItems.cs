/*
 * An editable CSLA list of order status lines for one location and download date. The static fetch
 * factory goes through the data portal, which opens a connection inside a transaction scope, runs
 * a stored procedure and adds one child per returned row. Saving runs DataPortal_Update, which
 * first deletes removed children and then inserts new ones or updates the rest on one shared
 * connection. List-changed events are turned off while rows load or save.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
namespace TELLATIA.WinNetStar.Business {
	[Serializable]
	public class KubotaPartsOrderStatusItems : BusinessListBase<KubotaPartsOrderStatusItems, KubotaPartsOrderStatusItem> {
		#region Factory Methods
		/// <summary>
		/// Runs when a bound control or AddNew asks for a row; the child comes from its own factory
		/// and is appended, so the next save inserts it.
		/// </summary>
		protected override object AddNewCore() {
			KubotaPartsOrderStatusItem item = KubotaPartsOrderStatusItem.NewKubotaPartsOrderStatusItem();
			this.Add(item);
			return item;
		}
		/// <summary>
		/// Private, so instances come only from the static factories or the data portal.
		/// </summary>
		private KubotaPartsOrderStatusItems() {
		}
		public static KubotaPartsOrderStatusItems NewKubotaPartsOrderStatusItems() {
			return new KubotaPartsOrderStatusItems();
		}
		public static KubotaPartsOrderStatusItems GetKubotaPartsOrderStatusItems(Int32 locationID, DateTime dateTime) {
			return DataPortal.Fetch<KubotaPartsOrderStatusItems>(new FilterCriteria(locationID , dateTime ));
		}
		[Transactional(TransactionalTypes.TransactionScope)] private void DataPortal_Fetch(FilterCriteria criteria) {
			// Off so that each added row does not raise its own change notification.
			this.RaiseListChangedEvents = false;
			using (var cn = new SqlConnection(Database.WinNetStarAppConnection)) {
				cn.Open();
				this.ExecuteFetch(cn, criteria);
			}
			this.RaiseListChangedEvents = true;
		}
		private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria) {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // Zero removes the timeout, so a slow procedure is waited on without limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "GetKubotaPartsOrderStatusLinesByLocationIDandDownloadDate";
				cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
				cm.Parameters.AddWithValue("@DownloadDate", criteria.dateTime);
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // SafeDataReader turns database nulls into default values as each child reads
                    // its row.
                    while (dr.Read())
                        this.Add(KubotaPartsOrderStatusItem.GetKubotaPartsOrderStatusItem(dr));
                }
            }
        }
        /// <summary>
        /// DeletedList holds children removed from the list; they are deleted, then cleared so that
        /// a later save does not delete them again.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)] protected override void DataPortal_Update() {
			RaiseListChangedEvents = false;
			using (var cn = new SqlConnection(Database.WinNetStarAppConnection)) {
				cn.Open();
				// delete any deleted child objects
				foreach (KubotaPartsOrderStatusItem obj in this.DeletedList)
					obj.DeleteSelf(cn);
				// now that they are deleted, remove them from memory too
				this.DeletedList.Clear();
				// add/update any current child objects
				foreach (var obj in this) {
					if (obj.IsNew) {
						obj.Insert(cn, this);
					} else {
						obj.Update(cn, this);
					}
				}
			}
			RaiseListChangedEvents = true;
		}
        #endregion
        /// <summary>
        /// Serializable so the criteria can travel through the data portal.
        /// </summary>
        [Serializable]
		private class FilterCriteria {
			public Int32 LocationID;
			public DateTime dateTime;
			
			public FilterCriteria(Int32 locationID, DateTime dateTime) {
				LocationID = locationID;
				this.dateTime = dateTime;
			}
        }
    }
}
