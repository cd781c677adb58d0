using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  /// Child list of quote equipment lines. It is loaded from and saved through the parent quote's
  /// connection; each line saves its own items and incentives.
  /// </summary>
  [Serializable()]
  public class KubotaQuoteEquipments : BusinessListBase<KubotaQuoteEquipments, KubotaQuoteEquipment>
  {
    protected override object AddNewCore()
    {
      KubotaQuoteEquipment item = KubotaQuoteEquipment.NewKubotaQuoteEquipment();
      this.Add(item);
      return item;
    }

    /// <summary>
    /// Returns the equipment line with the given id, or null when none is loaded.
    /// </summary>
    public KubotaQuoteEquipment FindById(int id)
    {
      foreach (KubotaQuoteEquipment item in this)
      {
        if (item.Id == id)
          return item;
      }
      return null;
    }

    #region Factory Methods

    internal static KubotaQuoteEquipments NewKubotaQuoteEquipments()
    {
      return new KubotaQuoteEquipments();
    }

    internal static KubotaQuoteEquipments GetKubotaQuoteEquipments(SafeDataReader dr)
    {
      return new KubotaQuoteEquipments(dr);
    }

    private KubotaQuoteEquipments()
    {
      // Use factory methods and do not use direct creation.
      MarkAsChild();
    }

    private KubotaQuoteEquipments(SafeDataReader dr)
    {
      // Use factory methods and do not use direct creation.
      MarkAsChild();
      Fetch(dr);
    }

    private void Fetch(SafeDataReader dr)
    {
      RaiseListChangedEvents = false;
      while (dr.Read())
        this.Add(KubotaQuoteEquipment.GetKubotaQuoteEquipment(dr));
      RaiseListChangedEvents = true;
    }

    internal void Update(SqlConnection cn, KubotaQuote parent)
    {
      RaiseListChangedEvents = false;
      // update (thus deleting) any deleted child objects
      foreach (KubotaQuoteEquipment obj in DeletedList)
        obj.DeleteSelf(cn);
      // clear the list of deleted objects because they are truly gone now
      DeletedList.Clear();
      // add/update any current child objects
      foreach (KubotaQuoteEquipment item in this)
      {
        if (item.IsNew)
          item.Insert(cn, parent);
        else
          item.Update(cn, parent);
      }
      RaiseListChangedEvents = true;
    }

    #endregion
  }
}
