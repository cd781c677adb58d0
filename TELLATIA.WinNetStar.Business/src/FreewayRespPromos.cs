using System;
using System.Data.SqlClient;
using System.Linq;
using Csla;
using Csla.Data;
using Newtonsoft.Json;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// FreewayRespPromos (editable child list).
  /// </summary>
  /// <remarks>
  /// This class contains one or more of <see cref="FreewayRespPromo"/> objects.
  /// </remarks>
  [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix")]
  [Serializable]
  public class FreewayRespPromos : BusinessListBase<FreewayRespPromos, FreewayRespPromo>
  {

    #region Business Methods

    /// <summary>
    /// Called when data binding adds a row. The new promotion joins the list and is returned for
    /// editing.
    /// </summary>
    protected override object AddNewCore()
    {
      FreewayRespPromo item = FreewayRespPromo.NewFreewayRespPromo();
      Add(item);
      return item;
    }

    #endregion

    #region Factory Methods

    /// <summary>
    /// Factory method. Creates a new <see cref="FreewayRespPromos"/> collection.
    /// </summary>
    /// <returns>A reference to the created <see cref="FreewayRespPromos"/> collection.</returns>
    internal static FreewayRespPromos NewFreewayRespPromos()
    {
      return new FreewayRespPromos();
    }

    /// <summary>
    /// Factory method. Loads a <see cref="FreewayRespPromos"/> object, based on given parameters.
    /// </summary>
    /// <param name="dr">The SafeDataReader to use.</param>
    /// <returns>A reference to the fetched <see cref="FreewayRespPromos"/> collection.</returns>
    internal static FreewayRespPromos GetFreewayRespPromos(SafeDataReader dr)
    {
      return new FreewayRespPromos(dr);
    }

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="FreewayRespPromos"/> class.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    private FreewayRespPromos()
    {
      // Marked as a child, so the list is saved only as part of its parent response.
      MarkAsChild();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="FreewayRespPromos"/> class.
    /// </summary>
    /// <param name="dr">A SafeDataReader object.</param>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    private FreewayRespPromos(SafeDataReader dr)
    {
      MarkAsChild();
      Fetch(dr);
    }

    #endregion

    #region Data Access

    /// <summary>
    /// Loads all <see cref="FreewayRespPromos"/> collection items from the given SafeDataReader.
    /// </summary>
    /// <param name="dr">The SafeDataReader to use.</param>
    private void Fetch(SafeDataReader dr)
    {
      // List-changed events stay off during loading, so bound controls are not told about each
      // row. They come back on once every row is read.
      RaiseListChangedEvents = false;
      while (dr.Read())
      {
        // Each row read becomes one loaded promotion. An empty reader leaves the list empty.
        Add(FreewayRespPromo.GetFreewayRespPromo(dr));
      }
      RaiseListChangedEvents = true;
    }

    /// <summary>
    /// Saves the deleted, new and changed items of the collection.
    /// </summary>
    internal void Update(SqlConnection cn, FreewayResponse parent)
    {
      RaiseListChangedEvents = false;
      // Deletions run before inserts and updates, all on the connection the parent passes in.
      foreach (FreewayRespPromo deletedChild in DeletedList)
      {
        deletedChild.DeleteSelf(cn);
      }
      // Cleared so the same rows are not deleted again on a later save.
      DeletedList.Clear();

      foreach (FreewayRespPromo child in this)
      {
        // New promotions are inserted and loaded ones updated. Each returns early when nothing
        // changed.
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
