using System;
using System.Linq;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable]
  public class IRBillDetails : BusinessListBase<IRBillDetails, IRBillDetail>
  {
    #region Children Methods

    public IRBillDetail FindByID(int id)
    {
      foreach(var item in this)
        if (item.ID==id)
          return item;
      return null;
    }

    #region Add New Overrides

    protected override object AddNewCore()
    {
      IRBillDetail _new=IRBillDetail.NewIRBillDetail();
      Add(_new);
      return _new;
    }

    #endregion

    #endregion

    #region Factory Methods

    public static IRBillDetails NewIRBillDetails()
    {
      return new IRBillDetails();
    }

    internal static IRBillDetails GetIRBillDetails(SafeDataReader dr)
    {
      return new IRBillDetails(dr);
    }

    #endregion

    #region Constructor

    private IRBillDetails()
    {
      MarkAsChild();
    }

    #endregion

    #region Data Access

    private IRBillDetails(SafeDataReader dr)
    {
      MarkAsChild();
      Fetch(dr);
    }

    private void Fetch(SafeDataReader dr)
    {
      RaiseListChangedEvents=false;
      while(dr.Read())
        Add(IRBillDetail.GetIRBillDetail(dr));
      RaiseListChangedEvents=true;
    }

    internal void Update(System.Data.SqlClient.SqlTransaction tr, IRBill parent)
    {
      RaiseListChangedEvents=false;
      // update (thus deleting) any deleted child objects
      foreach(IRBillDetail obj in DeletedList)
        obj.DeleteSelf(tr);

      // now that they are deleted, remove them from memory too
      DeletedList.Clear();

      // add/update any current child objects
      foreach(IRBillDetail obj in this)
      {
        if(obj.IsNew)
          obj.Insert(tr, parent);
        else obj.Update(tr, parent);
      }
      RaiseListChangedEvents=true;
    }

    #endregion


  }
}
