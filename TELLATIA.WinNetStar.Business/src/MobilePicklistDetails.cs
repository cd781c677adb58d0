using System;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
	#region Business Properties and Methods

		[Serializable()]
		public class MobilePicklistDetails : BusinessListBase<MobilePicklistDetails, MobilePicklistDetail>
		{

			#region Business Methods

				/// <summary>
				/// This override lets data binding add a new line. The item is created through its
				/// factory so it starts as a new child object, and it is then inserted when the
				/// parent is saved.
				/// </summary>
				protected override object AddNewCore()//override the base method for AddNew method call
				{
					MobilePicklistDetail item = MobilePicklistDetail.NewMobilePicklistDetail();
					this.Add(item);

					return item;
				}

			#endregion

			#region Factory Methods

				/// <summary>
				/// Factory method to create a new instance of the collection object.
				/// </summary>
				/// <returns>A mew instance of the collection object.</returns>
				internal static MobilePicklistDetails NewMobilePicklistDetails()
				{
					return new MobilePicklistDetails();
				}

				/// <summary>
				/// Factory method to create an instance of the collection object from a datasource.
				/// </summary>
				/// <param name="dr"></param>
				/// <returns></returns>
				internal static MobilePicklistDetails GetMobilePicklistDetails(SafeDataReader dr)
				{
					return new MobilePicklistDetails(dr);
				}

				// require use of factory methods
				private MobilePicklistDetails()
				{
					MarkAsChild();
				}

				private MobilePicklistDetails(SafeDataReader dr)
				{
					MarkAsChild();
					Fetch(dr);
				}

			#endregion

			#region Data Access

				/// <summary>
				/// Fill the object using a data stream.
				/// </summary>
				/// <param name="dr">Open data stream</param>
				private void Fetch(SafeDataReader dr)
				{
					// List events are suppressed while loading, so bound controls are not
					// refreshed once for every row.
					RaiseListChangedEvents = false;
					while (dr.Read())
					{
						this.Add(MobilePicklistDetail.GetMobilePicklistDetail(dr));
					}
					RaiseListChangedEvents = true;
				}


				/// <summary>
				/// Update the object to the database.
				/// </summary>
				/// <param name="cn">Active open connection object.</param>
				/// <param name="parent">Parent object, if any.</param>
				internal void Update(SqlConnection cn, MobilePicklist parent)
				{
					// turn off list events
					RaiseListChangedEvents = false;

					// delete any deleted child objects
					foreach (MobilePicklistDetail item in DeletedList)
					item.DeleteSelf(cn);
					
					// The deleted list is cleared after the deletes run, so a later save does not
					// try to delete the same lines again.
					DeletedList.Clear();

					foreach (MobilePicklistDetail item in this)
					{
						// determine whether to insert, update, or ignore item
						if (item.IsNew)
							item.Insert(cn, parent);
						else
							item.Update(cn, parent);
					}

					// turn on list events
					RaiseListChangedEvents = true;
				}

			#endregion

		}

	#endregion

}
