/*
 * Holds the editable child list of miscellaneous charges belonging to one ServiceComplaintCode.
 * The list is filled from data reader rows, and Update saves it on the caller's connection:
 * removed items are deleted first, then each remaining item is inserted if new or updated if not.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
namespace TELLATIA.WinNetStar.Business {
	[Serializable]
	public class ServiceComplaintMiscCharges : BusinessListBase<ServiceComplaintMiscCharges, ServiceComplaintMiscCharge> {
		#region Business Methods
		/// <summary>
		/// Lets data binding add a row by creating a new child, which carries its temporary
		/// negative id.
		/// </summary>
		protected override object AddNewCore() {
			var item = ServiceComplaintMiscCharge.NewServiceComplaintMiscCharge();
			Add(item);
			return item;
		}
		#endregion
		#region Factory Methods
		internal static ServiceComplaintMiscCharges NewServiceComplaintMiscCharges() {
			return new ServiceComplaintMiscCharges();
		}
		internal static ServiceComplaintMiscCharges GetServiceComplaintMiscCharges(SafeDataReader dr) {
			return new ServiceComplaintMiscCharges(dr);
		}
		private ServiceComplaintMiscCharges() {
			MarkAsChild();
		}
		private ServiceComplaintMiscCharges(SafeDataReader dr) {
			MarkAsChild();
			Fetch(dr);
		}
		/// <summary>
		/// Adds a child for the reader's current row without advancing the reader, unlike Fetch,
		/// which reads to the end.
		/// </summary>
		internal void AddOnFetch(SafeDataReader dr) {
			Add(ServiceComplaintMiscCharge.GetServiceComplaintMiscCharge(dr));
		}
		private void Fetch(SafeDataReader dr) {
			RaiseListChangedEvents = false;
			while (dr.Read()) {
				Add(ServiceComplaintMiscCharge.GetServiceComplaintMiscCharge(dr));
			}
			RaiseListChangedEvents = true;
		}
		internal void Update(SqlConnection cn, ServiceComplaintCode parent) {
			RaiseListChangedEvents = false;
			// Deletes run before inserts and updates. The deleted list is then cleared, so a
			// second Update does not repeat them.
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
