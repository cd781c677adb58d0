using System;
using Csla;
using Csla.Data;
#if !SILVERLIGHT
using System.Data.SqlClient;
#else
using Csla.DataPortalClient;
#endif
#if !SILVERLIGHT && !NETFX_CORE
using VBPrint = Microsoft.VisualBasic;
#endif

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// JournalEntryDetails (editable child list).<br/>
  /// This is a generated base class of <see cref="JournalEntryDetails"/> business object.
  /// </summary>
  /// <remarks>
  /// This class is child of <see cref="JournalEntry"/> editable root object.<br/>
  /// The items of the collection are <see cref="JournalEntryDetail"/> objects.
  /// </remarks>
  [Serializable()]
  public partial class JournalEntryDetails : BusinessListBase<JournalEntryDetails, JournalEntryDetail>
  {
      public bool ReadOnly
      {
          get
          {
              foreach (JournalEntryDetail pl in this)
              {
                  if (pl.ReadOnly)
                      return true;
              }
              return false;
          }
      }
    #region Collection Business Methods

    /// <summary>
    /// Creates a new object in the list.
    /// </summary>
    protected override object AddNewCore()
    {
      JournalEntryDetail item = JournalEntryDetail.NewJournalEntryDetail();
      Add(item);
      return item;
    }

    #endregion

    #region Factory Methods

    /// <summary>
    /// Factory method. Creates a new <see cref="JournalEntryDetails"/> collection.
    /// </summary>
    /// <returns>A reference to the created <see cref="JournalEntryDetails"/> collection.</returns>
    internal static JournalEntryDetails NewJournalEntryDetails()
    {
      return new JournalEntryDetails();
    }

    /// <summary>
    /// Factory method. Loads a <see cref="JournalEntryDetails"/> object from the given SafeDataReader.
    /// </summary>
    /// <param name="dr">The SafeDataReader to use.</param>
    /// <returns>A reference to the fetched <see cref="JournalEntryDetails"/> object.</returns>
    internal static JournalEntryDetails GetJournalEntryDetails(SafeDataReader dr)
    {
      return new JournalEntryDetails(dr);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="JournalEntryDetails"/> class.
    /// </summary>
    /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
    private JournalEntryDetails()
    {
      MarkAsChild();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="JournalEntryDetails"/> class.
    /// </summary>
    /// <param name="dr">The SafeDataReader to copy from.</param>
    private JournalEntryDetails(SafeDataReader dr)
    {
      MarkAsChild();
      Fetch(dr);
    }

    #endregion

    #region Data Access

    /// <summary>
    /// Loads all <see cref="JournalEntryDetails"/> collection items from the given SafeDataReader.
    /// </summary>
    /// <param name="dr">The SafeDataReader to use.</param>
    private void Fetch(SafeDataReader dr)
    {
      RaiseListChangedEvents = false;
      while (dr.Read())
        Add(JournalEntryDetail.GetJournalEntryDetail(dr));

      RaiseListChangedEvents = true;
    }

#if !SILVERLIGHT
    /// <summary>
    /// Updates in the database all changes made to the <see cref="JournalEntryDetails"/> collection.
    /// </summary>
    /// <param name="tr">The SqlTransaction to use.</param>
    internal void Update(SqlTransaction tr, JournalEntry parent)
    {
      RaiseListChangedEvents = false;

      // update (thus deleting) any deleted child objects
      foreach (JournalEntryDetail obj in DeletedList)
        obj.DeleteSelf(tr);

      // now that they are deleted, remove them from memory too
      DeletedList.Clear();

      // add/update any current child objects
      foreach (JournalEntryDetail obj in this)
      {
        if (obj.IsNew)
          obj.Insert(tr, parent);
        else
          obj.Update(tr, parent);
      }
      RaiseListChangedEvents = true;

    }
#endif
    #endregion

  }
}
