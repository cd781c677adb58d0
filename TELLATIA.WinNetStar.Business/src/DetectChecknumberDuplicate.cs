using Csla;
using System;
using Csla.Data;
#if !NETCORE && !NETSTANDARD2
using System.Data.SqlClient;
#endif

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class DetectChecknumberDuplicate : Csla.ReadOnlyBase<DetectChecknumberDuplicate>
  {
    private int _paymentID;
    private string _paymentReference = string.Empty;

    public int PaymentID
    {
      get { return _paymentID; }
    }
    public string PaymentReference
    {
      get { return _paymentReference; }
    }

    /// <summary>
    /// Returns the Id value built from the payment ID and payment reference
    /// </summary>
    /// <returns>_paymentID:_paymentReference</returns>
    protected override object GetIdValue()
    {
      return string.Format("{0}:{1}", _paymentID, _paymentReference);
    }

    #region Factory Methods

    internal static DetectChecknumberDuplicate GetDetectDuplicate(SafeDataReader dr)
    {
      return new DetectChecknumberDuplicate(dr);
    }

    private DetectChecknumberDuplicate(SafeDataReader dr)
    {
      Fetch(dr);
    }

    private void Fetch(SafeDataReader dr)
    {
      // Value properties
      FetchObject(dr);
      // child objects
      FetchChildren(dr);
    }

    private void FetchObject(SafeDataReader dr)
    {
      _paymentID = dr.GetInt32("PaymentID");
      _paymentReference = dr.GetString("PaymentReference");
    }

    private void FetchChildren(SafeDataReader dr)
    {
    }
    #endregion

  }
}
