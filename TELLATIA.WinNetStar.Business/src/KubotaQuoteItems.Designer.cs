using System;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
  [global::System.Serializable()]
  public class KubotaQuoteItems : global::Csla.BusinessListBase<KubotaQuoteItems, KubotaQuoteItem>
  {

#region Collection Business Methods

    protected override object AddNewCore()
    {
      KubotaQuoteItem item = KubotaQuoteItem.NewKubotaQuoteItem();
      this.Add(item);
      return item;
    }

#endregion

#region Factory Methods

    internal static KubotaQuoteItems NewKubotaQuoteItems()
    {
      return new KubotaQuoteItems();
    }

    internal static KubotaQuoteItems GetKubotaQuoteItems(Csla.Data.SafeDataReader dr)
    {
      return new KubotaQuoteItems(dr);
    }

    private KubotaQuoteItems()
    {
      //set IsChild property
      MarkAsChild();
    }

    private KubotaQuoteItems(Csla.Data.SafeDataReader dr)
    {
      //set IsChild property
      MarkAsChild();
      //Fetch data
      Fetch(dr);
    }

    internal void AddOnFetch(Csla.Data.SafeDataReader dr)
    {
      this.Add(KubotaQuoteItem.GetKubotaQuoteItem(dr));
    }
    private void Fetch(Csla.Data.SafeDataReader dr)
    {
        //suppress list changed events while creating the list
        RaiseListChangedEvents = false;
        while (dr.Read())
            this.Add(KubotaQuoteItem.GetKubotaQuoteItem(dr));
        RaiseListChangedEvents = true;
    }
     

#endregion
    
#region Data Access Partial

    internal void Update(SqlConnection cn, KubotaQuoteEquipment parent)
    {
      //suppress list changed events while updating the list
      RaiseListChangedEvents = false;
      
      //delete every deleted object
      foreach (KubotaQuoteItem obj in DeletedList)
        obj.DeleteSelf(cn);
      //now that they are deleted, remove them from memory too
      DeletedList.Clear();

      //add/update any current child objects
      foreach (KubotaQuoteItem obj in this)
      {
        if (obj.IsNew)
          obj.Insert(cn, parent);
        else
          obj.Update(cn, parent);
      }
  
      //restore listchanged events
      RaiseListChangedEvents = true;
    }
#endregion

  }
}
