/*
 * Represents one manufacturer data value for a part as a child object, loaded from a reader row
 * and written back with stored procedures on a connection the parent supplies. Loading fills the
 * fields and marks the object old. Insert and Update skip clean objects, run
 * AddManufacturerProductData or UpdateManufacturerProductData with the field parameters from
 * AddParameters, and then mark the object old. DeleteSelf runs DeleteManufacturerProductData only
 * for saved objects and then marks the object new.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business {

  /// <summary>
  /// ManufacturerProductDataItems (editable child object).<br/>
  /// One manufacturer data value of a part, an item of the <see cref="ManufacturerProductData"/> collection.
  /// </summary>
  [Serializable]
  public class ManufacturerProductDataItems : BusinessBase<ManufacturerProductDataItems>
  {

    #region  Business Properties and Methods 

    /// <summary>
    /// Database key, and the object's identity through GetIdValue. It is zero for a new item until
    /// Insert reads the generated ID back from the output parameter.
    /// </summary>
    private int _manufacturerProductDataId;
    private int _manufacturerProductDataTypeId;
    /// <summary>
    /// The text fields start empty rather than null, so a new item sends empty strings to the
    /// procedures.
    /// </summary>
    private string _partNumber = string.Empty;
    private string _pricebook = string.Empty;
    private string _oemVendorDivision = string.Empty;
    private string _oemVendorNumber = string.Empty;
    private string _dataValue = string.Empty;

    protected override object GetIdValue()
    {
      return _manufacturerProductDataId;
    }

    #endregion

    #region  Factory Methods 

    /// <summary>
    /// Factory method. Creates a new <see cref="ManufacturerProductDataItems"/> object.
    /// </summary>
    internal static ManufacturerProductDataItems NewManufacturerProductDataItems()
    {
      return new ManufacturerProductDataItems();
    }

    /// <summary>
    /// Factory method. Loads a <see cref="ManufacturerProductDataItems"/> object from the given SafeDataReader.
    /// </summary>
    internal static ManufacturerProductDataItems GetManufacturerProductDataItems(SafeDataReader dr)
    {
      return new ManufacturerProductDataItems(dr);
    }

    #endregion

    #region  Constructors 

    private ManufacturerProductDataItems()
    {
      // Marking the object as a child means it is saved through its parent collection rather than
      // on its own.
      MarkAsChild();
    }

    private ManufacturerProductDataItems(SafeDataReader dr)
    {
      MarkAsChild();
      Fetch(dr);
    }

    #endregion

    #region  Data Access 

    private void Fetch(SafeDataReader dr)
    {
      _manufacturerProductDataId = dr.GetInt32("ManufacturerProductData_ID");
      _manufacturerProductDataTypeId = dr.GetInt32("ManufacturerProductDataType_ID");
      _partNumber = dr.GetString("PartNumber");
      _pricebook = dr.GetString("Pricebook");
      _oemVendorDivision = dr.GetString("OEMVendorDivision");
      _oemVendorNumber = dr.GetString("OEMVendorNumber");
      _dataValue = dr.GetString("DataValue");
      // Marks the loaded object as clean and not new, so Update skips it for as long as it stays
      // unchanged.
      MarkOld();
    }

    internal void Insert(SqlConnection cn)
    {
      if (!IsDirty) return;
      using (var cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "AddManufacturerProductData";
        AddParameters(cm);
        // The output parameter is seeded with the current ID, which gives it an int type; after
        // the procedure runs, its value is cast to int and becomes the object's ID.
        cm.Parameters.AddWithValue("@NewManufacturerProductData_ID", _manufacturerProductDataId).Direction = ParameterDirection.Output;
        cm.ExecuteNonQuery();
        _manufacturerProductDataId = (int)cm.Parameters["@NewManufacturerProductData_ID"].Value;
      }
      MarkOld();
    }

    internal void Update(SqlConnection cn)
    {
      if (!IsDirty) return;
      using (var cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "UpdateManufacturerProductData";
        cm.Parameters.AddWithValue("@ManufacturerProductData_ID", _manufacturerProductDataId);
        AddParameters(cm);
        cm.ExecuteNonQuery();
      }
      MarkOld();
    }

    private void AddParameters(SqlCommand cm)
    {
      cm.Parameters.AddWithValue("@ManufacturerProductDataType_ID", _manufacturerProductDataTypeId);
      cm.Parameters.AddWithValue("@PartNumber", _partNumber);
      cm.Parameters.AddWithValue("@Pricebook", _pricebook);
      cm.Parameters.AddWithValue("@OEMVendorDivision", _oemVendorDivision);
      cm.Parameters.AddWithValue("@OEMVendorNumber", _oemVendorNumber);
      cm.Parameters.AddWithValue("@DataValue", _dataValue);
    }

    internal void DeleteSelf(SqlConnection cn)
    {
      // An object that was never saved has no row to delete, so no command is sent.
      if (IsNew) return;
      using (var cm = cn.CreateCommand())
      {
        cm.CommandType = CommandType.StoredProcedure;
        cm.CommandTimeout = 0;
        cm.CommandText = "DeleteManufacturerProductData";
        cm.Parameters.AddWithValue("@ManufacturerProductData_ID", _manufacturerProductDataId);
        cm.ExecuteNonQuery();
      }
      // Once the row is gone the object is marked new, so saving it again inserts it instead of
      // updating a row that no longer exists.
      MarkNew();
    }

    #endregion
  }

}
