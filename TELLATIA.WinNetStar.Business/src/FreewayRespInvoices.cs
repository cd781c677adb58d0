using System;
using System.Data.SqlClient;
using System.Linq;
using Csla;
using Csla.Data;
using Newtonsoft.Json;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// FreewayRespInvoices (editable child list).
  /// </summary>
  /// <remarks>
  /// This class contains one or more of <see cref="FreewayRespInvoice"/> objects.
  /// </remarks>
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix")]
  [Serializable]
  public class FreewayRespInvoices : BusinessListBase<FreewayRespInvoices, FreewayRespInvoice>
  {

    #region Business Methods

    /// <summary>
    /// Called when data binding adds a row. The new invoice joins the list and is returned for
    /// editing.
    /// </summary>
    protected override object AddNewCore()
    {
      FreewayRespInvoice item = FreewayRespInvoice.NewFreewayRespInvoice();
      Add(item);
      return item;
    }

    #endregion

    #region Factory Methods

    /// <summary>
    /// Factory method. Creates a new <see cref="FreewayRespInvoices"/> collection.
    /// </summary>
    /// <returns>A reference to the created <see cref="FreewayRespInvoices"/> collection.</returns>
    internal static FreewayRespInvoices NewFreewayRespInvoices()
    {
      return new FreewayRespInvoices();
    }

    /// <summary>
    /// Factory method. Loads a <see cref="FreewayRespInvoices"/> object, based on given parameters.
    /// </summary>
    /// <param name="dr">The SafeDataReader to use.</param>
    /// <returns>A reference to the fetched <see cref="FreewayRespInvoices"/> collection.</returns>
    internal static FreewayRespInvoices GetFreewayRespInvoices(SafeDataReader dr)
    {
      return new FreewayRespInvoices(dr);
    }

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="FreewayRespInvoices"/> class.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    private FreewayRespInvoices()
    {
      // Marked as a child, so the list is saved only as part of its parent response.
      MarkAsChild();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="FreewayRespInvoices"/> class.
    /// </summary>
    /// <param name="dr">A SafeDataReader object.</param>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    private FreewayRespInvoices(SafeDataReader dr)
    {
      MarkAsChild();
      Fetch(dr);
    }

    #endregion

    #region Data Access

    /// <summary>
    /// Loads all <see cref="FreewayRespInvoices"/> collection items from the given SafeDataReader.
    /// </summary>
    /// <param name="dr">The SafeDataReader to use.</param>
    private void Fetch(SafeDataReader dr)
    {
      // List-changed events stay off while rows load, so bound controls are not told about each
      // row. They are turned back on after the last row.
      RaiseListChangedEvents = false;
      while (dr.Read())
      {
        // Each row read becomes one loaded invoice. An empty reader gives an empty list.
        Add(FreewayRespInvoice.GetFreewayRespInvoice(dr));
      }
      RaiseListChangedEvents = true;
    }

    /// <summary>
    /// Saves the deleted, new and changed items of the collection.
    /// </summary>
    internal void Update(SqlConnection cn, FreewayResponse parent)
    {
      RaiseListChangedEvents = false;
      // Deletions run first, then inserts and updates, all on the connection the parent passes in.
      foreach (FreewayRespInvoice deletedChild in DeletedList)
      {
        deletedChild.DeleteSelf(cn);
      }
      // Cleared so a second save does not try to delete the same rows again.
      DeletedList.Clear();

      foreach (FreewayRespInvoice child in this)
      {
        // New invoices are inserted and loaded ones updated. Each returns early when unchanged.
        if (child.IsNew)
          child.Insert(cn, parent);
        else
          child.Update(cn, parent);
      }
      RaiseListChangedEvents = true;
    }
    #endregion


  }
}
