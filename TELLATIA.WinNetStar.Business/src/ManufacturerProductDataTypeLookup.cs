/*
 * Loads the whole list of manufacturer data types through the CSLA data portal. The factory passes
 * an empty criteria object, DataPortal_Fetch runs stored procedure
 * GetManufacturerProductDataTypes, and each row becomes one item. The list accepts additions only
 * while those rows are added, then becomes read-only again.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Read-only list of the kinds of manufacturer data a product can carry; a new product gets one
    /// data row per item.
    /// </summary>
    [Serializable()]
    public class ManufacturerProductDataTypeLookup :
      ReadOnlyListBase<ManufacturerProductDataTypeLookup, ManufacturerProductDataTypeItem>
    {
        #region Factory Methods

        public static ManufacturerProductDataTypeLookup GetManufacturerProductDataTypeLookup()
        {
            return DataPortal.Fetch<ManufacturerProductDataTypeLookup>(new Criteria());
        }

        private ManufacturerProductDataTypeLookup()
        { /* require use of factory methods */ }

        #endregion

        #region Data Access

        /// <summary>
        /// Carries no filter; it is needed only because the data portal picks the DataPortal_Fetch
        /// overload by the criteria type.
        /// </summary>
        [Serializable()]
        private class Criteria
        { }

        private void DataPortal_Fetch(Criteria criteria)
        {
            // Stops one ListChanged notification per added row during the load; notifications come
            // back on after the connection is closed.
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    // A CommandTimeout of 0 lets the procedure run with no time limit.
                    cm.CommandTimeout = 0;
                    cm.CommandText = "GetManufacturerProductDataTypes";
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // The read-only list refuses Add while IsReadOnly is true, so the flag is
                        // lifted for the load and set again after the last row; an empty result
                        // leaves the list empty and read-only.
                        IsReadOnly = false;
                        while (dr.Read())
                        {
                            this.Add(ManufacturerProductDataTypeItem.GetManufacturerProductDataTypeItem(dr));
                        }
                        IsReadOnly = true;
                    }
                }
            }
            this.RaiseListChangedEvents = true;
        }

        #endregion
    }
}
