/*
 * Holds one read-only invoice line: PO text, invoice, material, description, net price and an
 * integer PO number, copied from the reader's current row. KubotaUnitCostLines advances the reader
 * and calls GetKubotaUnitCostLine once per row.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public class KubotaUnitCostLine : ReadOnlyBase<KubotaUnitCostLine>
  {
    #region Business Methods

    private string _dealerPoNo = string.Empty;
    public string DealerPoNo
    {
      get { return _dealerPoNo; }
    }

    private string _invoiceNo = string.Empty;
    public string InvoiceNo
    {
      get { return _invoiceNo; }
    }

    private string _materialNo = string.Empty;
    public string MaterialNo
    {
      get { return _materialNo; }
    }

    private string _description = string.Empty;
    public string Description
    {
      get { return _description; }
    }

    private decimal _dealerNetPrice;
    public decimal DealerNetPrice
    {
      get { return _dealerNetPrice; }
    }

    private int _PONumber;
    public int PONumber
    {
      get { return _PONumber; }
    }
    #endregion

    #region Factory Methods

    /// <summary>
    /// Reads only the row the reader is already on and never calls Read itself.
    /// </summary>
    internal static KubotaUnitCostLine GetKubotaUnitCostLine(SafeDataReader dr)
    {
      return new KubotaUnitCostLine(dr);
    }

    private KubotaUnitCostLine(SafeDataReader dr)
    {
      Fetch(dr);
    }

    /// <summary>
    /// FetchChildren has no body, so a line carries no nested data.
    /// </summary>
    private void Fetch(SafeDataReader dr)
    {
      FetchObject(dr);
      FetchChildren(dr);
    }

    private void FetchObject(SafeDataReader dr)
    {
      _dealerPoNo = dr.GetString("Dealer_PO_No");
      _invoiceNo = dr.GetString("Invoice_No");
      _materialNo = dr.GetString("Material_No");
      _description = dr.GetString("Description");
      _dealerNetPrice = dr.GetDecimal("Dealer_Net_Price");
      // Dealer_PO_No is kept as text, while PONumber is a separate integer column.
      // KubotaUnitCostLines.Find matches on the integer.
      _PONumber = dr.GetInt32("PONumber");
    }

    private void FetchChildren(SafeDataReader dr)
    {
    }
    #endregion
  }
}
