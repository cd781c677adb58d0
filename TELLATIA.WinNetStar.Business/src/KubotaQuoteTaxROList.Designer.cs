using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class KubotaQuoteTaxROList : ReadOnlyListBase<KubotaQuoteTaxROList, KubotaQuoteTaxROItem>
  {
    #region Factory Methods

    public static KubotaQuoteTaxROList NewKubotaQuoteTaxROList()
    {
      return new KubotaQuoteTaxROList();
    }
    private KubotaQuoteTaxROList() { }

    internal static KubotaQuoteTaxROList GetKubotaQuoteTaxROList(SafeDataReader dr)
    {
      return new KubotaQuoteTaxROList(dr);
    }
    private KubotaQuoteTaxROList(SafeDataReader dr)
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
        this.Add(KubotaQuoteTaxROItem.GetKubotaQuoteTaxROItem(dr));
      }

      IsReadOnly = true;
      this.RaiseListChangedEvents = true;
    }

    #endregion
  }
}
