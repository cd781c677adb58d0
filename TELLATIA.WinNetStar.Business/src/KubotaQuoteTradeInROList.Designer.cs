using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class KubotaQuoteTradeInROList : ReadOnlyListBase<KubotaQuoteTradeInROList, KubotaQuoteTradeInROItem>
  {
    #region Factory Methods

    public static KubotaQuoteTradeInROList NewKubotaQuoteTradeInROList()
    {
      return new KubotaQuoteTradeInROList();
    }
    private KubotaQuoteTradeInROList() { }

    internal static KubotaQuoteTradeInROList GetKubotaQuoteTradeInROList(SafeDataReader dr)
    {
      return new KubotaQuoteTradeInROList(dr);
    }
    private KubotaQuoteTradeInROList(SafeDataReader dr)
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
        this.Add(KubotaQuoteTradeInROItem.GetKubotaQuoteTradeInROItem(dr));
      }

      IsReadOnly = true;
      this.RaiseListChangedEvents = true;
    }

    #endregion
  }
}
