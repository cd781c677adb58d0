using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// ReconDetails (editable child list).<br/>
	/// This is a generated <see cref="ReconDetails"/> business object.
	/// </summary>
	/// <remarks>
	/// This class contains one or more <see cref="ReconDetail"/> items.
	/// </remarks>
	[Serializable]
	public class ReconDetails : BusinessListBase<ReconDetails, ReconDetail>
	{

		#region Collection Business Methods

      /// <summary>
      /// Adds a new object to the collection.
      /// </summary>
       protected override object AddNewCore()
       {
           ReconDetail item = ReconDetail.NewReconDetail();
           Add(item);
           return item;
       }
		#endregion //Collection Business Methods

       #region Factory Methods

       /// <summary>
       /// Factory to create a new object.
       /// </summary>
       /// <returns></returns>
       internal static ReconDetails NewReconDetails()
       {
           return new ReconDetails();
       }
       /// <summary>
       /// Factory to fetch an existing object.
       /// </summary>
       /// <param name="dr">The dr.</param>
       /// <returns></returns>
       internal static ReconDetails GetReconDetails(SafeDataReader dr)
       {
           return new ReconDetails(dr);
       }
       #endregion

       #region Data Access

       /// <summary>
       /// Called when creating a new object to skip
       /// creation of other child objects in the hierarchy.
       /// </summary>
       private ReconDetails()
       {
           MarkAsChild();
       }

       /// <summary>
       /// Used by this object's parent object to set child properties
       /// and load child collections
       /// </summary>
       /// <param name="dr">A SafeDataReader object.</param> 
       private ReconDetails(SafeDataReader dr)
       {
           MarkAsChild();
           Fetch(dr);
       }
		#endregion //Data Access

       #region Data Access - Fetch

       /// <summary>
       /// Called by child parent to load data into the collection.
       /// </summary>
       /// <param name="dr">A SafeDataReader object.</param> 
       private void Fetch(SafeDataReader dr)
       {
           // List change events are switched off while rows are added, so bound controls are not
           // refreshed once for each row.
           RaiseListChangedEvents = false;
           // Reads up to the end of the current result set; an empty set leaves the list empty.
           while (dr.Read())
           {
               Add(ReconDetail.GetReconDetail(dr));
           }
           RaiseListChangedEvents = true;
       }
		#endregion

       #region Data Access - Update

       /// <summary>
       /// Called during Update process to update all child objects.
       /// </summary>
       /// <param name="tr">SqlTransaction to use to communicate with the database.</param>
       /// <param name="parent">The Reconciliation parent object to restrict updates/inserts/deletes.</param>
       internal void Update(SqlTransaction tr,Reconciliation parent)
       {
           // Deleted lines are removed first, then the rest are added or updated in list order,
           // all on the same transaction as the parent.
           RaiseListChangedEvents = false;
           // update (thus deleting) any deleted child objects
           foreach (ReconDetail item in DeletedList)
               item.DeleteSelf(tr);

           // now that they are deleted, remove them from memory too
           DeletedList.Clear();

           // add/update any current child objects
           foreach (ReconDetail item in this)
           {
               // New lines are inserted and existing ones updated, each given the parent so they
               // can use its key.
               if (item.IsNew)
               {
                   item.Insert(tr, parent);
               }
               else
               {
                   item.Update(tr, parent);
               }
           }
           // Events are switched back on only at the end; if a line's save throws an exception,
           // they stay off.
           RaiseListChangedEvents = true;
       }
		#endregion
	}
}
