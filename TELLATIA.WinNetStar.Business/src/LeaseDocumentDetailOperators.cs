namespace TELLATIA.WinNetStar.Business
{
#region Using Directives

using System;
using System.Xml.Serialization;
using System.Linq;
using System.Linq.Expressions;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Forms;
using Csla;
using TELLATIA.WinNetStar.Business;
using Csla.Security;
using Csla.Data;
using Csla.Validation;
using Csla.Core;
using Csla.Serialization;

#endregion

/// <summary> 
/// This class is a collection of LeaseDocumentDetailOperator for detail operator usage 
/// </summary>
  [Serializable()]
  public class LeaseDocumentDetailOperators : BusinessListBase<LeaseDocumentDetailOperators, LeaseDocumentDetailOperator> 
  { 

#region Business Methods

    /// <summary>
    /// Adds a new operator to the list.
    /// </summary>
    protected override object AddNewCore()
    {
      LeaseDocumentDetailOperator item = LeaseDocumentDetailOperator.NewLeaseDocumentDetailOperator();
      Add(item);
      return item;
    }
#endregion 
 
 
#region Factory Methods

    /// <summary>
    /// Create new instance.
    /// </summary>
    internal static LeaseDocumentDetailOperators NewLeaseDocumentDetailOperators()
    {
      return new LeaseDocumentDetailOperators();
    }

    /// <summary>
    /// Load the list from a data reader.
    /// </summary>
    /// <param name="dr">The data reader holding the operator rows.</param>
    /// <returns>The loaded list.</returns>
    internal static LeaseDocumentDetailOperators GetLeaseDocumentDetailOperators(SafeDataReader dr)
    {
      return new LeaseDocumentDetailOperators(dr);
    }

    /// <summary>
    /// Create a new child object.
    /// </summary>
    private LeaseDocumentDetailOperators()
    {
      MarkAsChild(); 
    }

    /// <summary>
    /// Create an object from an existing SafeDataReader
    /// </summary>
    private LeaseDocumentDetailOperators(SafeDataReader dr)
    {
      MarkAsChild();
      Fetch(dr);
    }

    /// <summary>
    /// Adds an object to the list on a fetch operation
    /// </summary>
    /// <param name="dr"></param>
    internal void AddOnFetch(SafeDataReader dr)
    {
      // Unlike Fetch, this does not advance the reader; the caller must already have it placed on
      // the row.
      Add(LeaseDocumentDetailOperator.GetLeaseDocumentDetailOperator(dr));
    }

    /// <summary> 
    /// Get LeaseDocumentDetailOperators. 
    /// </summary> 
    private void Fetch(SafeDataReader dr)
    {
      // Suppresses a ListChanged event for each row during the bulk load; the reader must be
      // placed before its first row, since each Read moves it forward.
      RaiseListChangedEvents = false;      
      while (dr.Read())
      {
        Add(LeaseDocumentDetailOperator.GetLeaseDocumentDetailOperator(dr));
      }
      RaiseListChangedEvents = true;
    }
#endregion 
 
 
#region Insert/Update/Delete

    /// <summary>
    /// Update in database.
    /// </summary>
    internal void Update(SqlTransaction tr, LeaseDocumentDetail parent)
    {
      // Events are turned off so bound grids are not redrawn for every child save; they are turned
      // back on at the end, but an exception on the way leaves them off.
      RaiseListChangedEvents = false;

      // update (thus deleting) any deleted child objects
      foreach (LeaseDocumentDetailOperator obj in DeletedList)
        obj.DeleteSelf(tr);

      // now that they are deleted, remove them from memory too
      DeletedList.Clear();

      // add/update any current child objects
      foreach (LeaseDocumentDetailOperator obj in this)
      {
        // New rows are inserted and existing ones updated; deleted rows were handled first, so a
        // replaced operator key is freed before any insert runs.
        if (obj.IsNew)
          obj.Insert(tr, parent);
        else
          obj.Update(tr, parent);
      }

      RaiseListChangedEvents = true;
    }
#endregion 
  }
}
