using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class KubotaQuoteEventROList : ReadOnlyListBase<KubotaQuoteEventROList, KubotaQuoteEventROItem>
  {
    #region Factory Methods

    public static KubotaQuoteEventROList NewKubotaQuoteEventROList()
    {
      return new KubotaQuoteEventROList();
    }
    private KubotaQuoteEventROList() { }

    internal static KubotaQuoteEventROList GetKubotaQuoteEventROList(SafeDataReader dr)
    {
      return new KubotaQuoteEventROList(dr);
    }
    private KubotaQuoteEventROList(SafeDataReader dr)
    {
      Fetch(dr);
    }
    public void PrepareForInsert(bool inserting)
    {
      IsReadOnly = !inserting;
    }

    #endregion

    #region Data Access

    private void Fetch(SafeDataReader dr)
    {
      this.RaiseListChangedEvents = false;
      IsReadOnly = false;

      while (dr.Read())
      {
        this.Add(KubotaQuoteEventROItem.GetKubotaQuoteEventROItem(dr));
      }

      IsReadOnly = true;
      this.RaiseListChangedEvents = true;
    }

    #endregion
  }
}
