/*
 * Holds the editable child list of part numbers belonging to one ServiceComplaintCode. The list is
 * built from reader rows, and Update saves it with the parent's connection: removed items are
 * deleted first, then each remaining item is inserted if new or updated otherwise.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
namespace TELLATIA.WinNetStar.Business {
	[Serializable]
	public class ServiceComplaintPartNumbers : BusinessListBase<ServiceComplaintPartNumbers, ServiceComplaintPartNumber> {
		#region Business Methods
		/// <summary>
		/// Used by data binding to append a blank part number, which carries a temporary negative
		/// id.
		/// </summary>
		protected override object AddNewCore() {
			var item = ServiceComplaintPartNumber.NewServiceComplaintPartNumber();
			Add(item);
			return item;
		}
		#endregion
		#region Factory Methods
		internal static ServiceComplaintPartNumbers NewServiceComplaintPartNumbers() {
			return new ServiceComplaintPartNumbers();
		}
		internal static ServiceComplaintPartNumbers GetServiceComplaintPartNumbers(SafeDataReader dr) {
			return new ServiceComplaintPartNumbers(dr);
		}
		private ServiceComplaintPartNumbers() {
			MarkAsChild();
		}
		private ServiceComplaintPartNumbers(SafeDataReader dr) {
			MarkAsChild();
			Fetch(dr);
		}
		/// <summary>
		/// Adds one child from the reader's current row and leaves the reader where it is.
		/// </summary>
		internal void AddOnFetch(SafeDataReader dr) {
			Add(ServiceComplaintPartNumber.GetServiceComplaintPartNumber(dr));
		}
		/// <summary>
		/// Reads until the reader is exhausted, with list change events off during the load.
		/// </summary>
		private void Fetch(SafeDataReader dr) {
			RaiseListChangedEvents = false;
			while (dr.Read()) {
				Add(ServiceComplaintPartNumber.GetServiceComplaintPartNumber(dr));
			}
			RaiseListChangedEvents = true;
		}
		internal void Update(SqlConnection cn, ServiceComplaintCode parent) {
			RaiseListChangedEvents = false;
			// Removed parts are deleted first. Clearing the deleted list keeps a repeated Update
			// from deleting them again.
			foreach (var item in DeletedList)
				item.DeleteSelf(cn);
			DeletedList.Clear();
			foreach (var item in this) {
				if (item.IsNew) {
					item.Insert(cn, parent);
				} else {
					item.Update(cn, parent);
				}
			}
			RaiseListChangedEvents = true;
		}
		#endregion
	}
}
