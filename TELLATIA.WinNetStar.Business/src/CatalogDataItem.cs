/*
 * Read-only CSLA item holding one data-type id and its text value, both read from the current row
 * of a SafeDataReader. CatalogDataLookup creates one of these for each row as it steps through its
 * result set.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
  /// <summary>
  ///  (CatalogLookup::CatalogDataItem)
  /// </summary>
  [Serializable()]
  public class CatalogDataItem : ReadOnlyBase<CatalogDataItem>
  {
    #region Business Methods
    private int _manufacturerproductdatatypeId;
    public int ManufacturerproductdatatypeId
    {
      get { return _manufacturerproductdatatypeId; }
    }

    private string _dataValue = string.Empty;
    public string DataValue
    {
      get { return _dataValue; }
    }

    /// <summary>
    /// CSLA compares read-only objects by this value, so two rows with the same data-type id count
    /// as equal even when their DataValue differs.
    /// </summary>
    protected override object GetIdValue()
    {
      return _manufacturerproductdatatypeId;
    }
    #endregion

    #region Constructor
    private CatalogDataItem(SafeDataReader dr)
    {
      Fetch(dr);
    }
    #endregion

    #region Data Access
    internal static CatalogDataItem GetCatalogDataItem(SafeDataReader dr)
    {
      return new CatalogDataItem(dr);
    }

    private void Fetch(SafeDataReader dr)
    {
      _manufacturerproductdatatypeId = dr.GetInt32("ManufacturerProductDataType_ID");
      // SafeDataReader turns a NULL DataValue into an empty string.
      _dataValue = dr.GetString("DataValue");
    }
    #endregion
  }
}
