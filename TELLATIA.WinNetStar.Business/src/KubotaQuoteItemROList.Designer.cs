using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class KubotaQuoteItemROList : ReadOnlyListBase<KubotaQuoteItemROList, KubotaQuoteItemROItem>
  {
    #region Factory Methods

    public static KubotaQuoteItemROList NewKubotaQuoteItemROList()
    {
      return new KubotaQuoteItemROList();
    }
    private KubotaQuoteItemROList() { }

    internal static KubotaQuoteItemROList GetKubotaQuoteItemROList(SafeDataReader dr)
    {
      return new KubotaQuoteItemROList(dr);
    }
    private KubotaQuoteItemROList(SafeDataReader dr)
    {
      Fetch(dr);
    }
    public void PrepareForInsert(bool inserting)
    {
      IsReadOnly = !inserting;
    }

    #endregion

    #region Data Access

    internal void AddOnFetch(SafeDataReader dr)
    {
      this.Add(KubotaQuoteItemROItem.GetKubotaQuoteItemROItem(dr));
    }

    private void Fetch(SafeDataReader dr)
    {
      this.RaiseListChangedEvents = false;
      IsReadOnly = false;

      while (dr.Read())
      {
        this.Add(KubotaQuoteItemROItem.GetKubotaQuoteItemROItem(dr));
      }

      IsReadOnly = true;
      this.RaiseListChangedEvents = true;
    }

    #endregion
  }
}
