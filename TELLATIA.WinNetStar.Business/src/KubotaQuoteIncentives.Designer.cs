using System;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
  [global::System.Serializable()]
  public class KubotaQuoteIncentives : global::Csla.BusinessListBase<KubotaQuoteIncentives, KubotaQuoteIncentive>
  {

#region Collection Business Methods

    protected override object AddNewCore()
    {
      KubotaQuoteIncentive item = KubotaQuoteIncentive.NewKubotaQuoteIncentive();
      this.Add(item);
      return item;
    }

#endregion

#region Factory Methods

    internal static KubotaQuoteIncentives NewKubotaQuoteIncentives()
    {
      return new KubotaQuoteIncentives();
    }

    internal static KubotaQuoteIncentives GetKubotaQuoteIncentives(Csla.Data.SafeDataReader dr)
    {
      return new KubotaQuoteIncentives(dr);
    }

    private KubotaQuoteIncentives()
    {
      //set IsChild property
      MarkAsChild();
    }

    private KubotaQuoteIncentives(Csla.Data.SafeDataReader dr)
    {
      //set IsChild property
      MarkAsChild();
      //Fetch data
      Fetch(dr);
    }

    internal void AddOnFetch(Csla.Data.SafeDataReader dr)
    {
      this.Add(KubotaQuoteIncentive.GetKubotaQuoteIncentive(dr));
    }
    private void Fetch(Csla.Data.SafeDataReader dr)
    {
        //suppress list changed events while creating the list
        RaiseListChangedEvents = false;
        while (dr.Read())
            this.Add(KubotaQuoteIncentive.GetKubotaQuoteIncentive(dr));
        RaiseListChangedEvents = true;
    }
     

#endregion
    
#region Data Access Partial

    internal void Update(SqlConnection cn, KubotaQuoteEquipment parent)
    {
      //suppress list changed events while updating the list
      RaiseListChangedEvents = false;
      
      //delete every deleted object
      foreach (KubotaQuoteIncentive obj in DeletedList)
        obj.DeleteSelf(cn);
      //now that they are deleted, remove them from memory too
      DeletedList.Clear();

      //add/update any current child objects
      foreach (KubotaQuoteIncentive obj in this)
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
