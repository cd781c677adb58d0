/*
 * Loads and saves the list of sales tax types, each held as a child SalesTaxType. Four static
 * fetch factories cover all types, one type by id, active types, and one active type by id. Each
 * factory puts a tax id and a CommandNumber value into a FilterCriteria, and the data portal
 * passes that to DataPortal_Fetch. ExecuteFetch then switches on the number to choose the stored
 * procedure and to decide whether the id is sent. FindSalesTaxItemByID searches only the rows
 * already loaded. DataPortal_Update deletes removed items first, then inserts new items and
 * updates existing ones on one connection.
 */
using System;
using Csla;
using Csla.Data;
using System.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class SalesTaxTypes : BusinessListBase<SalesTaxTypes, SalesTaxType>
    {
        #region Existing Code

        /// <summary>
        /// Values are 0 to 3 in declaration order; they travel as plain ints in
        /// FilterCriteria.CommandNumber and are matched in ExecuteFetch.
        /// </summary>
        private enum CommandNumber
        {
            eGetTypesById,
            eGetTypes,
            eGetActiveTypesById,
            eGetActiveTypes
        }

        /// <summary>
        /// The tax type (sales tax item) with the given id, or null.
        /// </summary>
        public SalesTaxType FindSalesTaxItemByID(int id)
        {
            // Linear scan of the loaded items; the first item with a matching Id wins, and an
            // empty list or a missing id gives null.
            foreach (SalesTaxType item in this)
                if (item.Id == id)
                    return item;
            return null;
        }

        /// <summary>
        /// Creates the child through its own factory and adds it so the list tracks it for the next
        /// save.
        /// </summary>
        protected override object AddNewCore()
        {
            SalesTaxType item = SalesTaxType.NewSalesTaxType();
            Add(item);
            return item;
        }

        #endregion

        #region Factory Methods

        private SalesTaxTypes()
        { /* require use of factory methods */ }

        public static SalesTaxTypes NewSalesTaxTypes()
        {
            return new SalesTaxTypes();
        }
        public static SalesTaxTypes GetSalesTaxTypes()
        {
            // The id 0 is a placeholder; the eGetTypes case sends no parameter.
            return DataPortal.Fetch<SalesTaxTypes>(new FilterCriteria(0, (int)CommandNumber.eGetTypes));
        }
        public static SalesTaxTypes GetSalesTaxTypesbyID(int taxId)
        {
            return DataPortal.Fetch<SalesTaxTypes>(new FilterCriteria(taxId, (int)CommandNumber.eGetTypesById));
        }

        #endregion

        #region Data Access
        /// <summary>
        /// Serializable so it can cross the data portal; TaxID is sent only by the two by-id
        /// commands.
        /// </summary>
        [Serializable]
        private class FilterCriteria
        {
            public Int32 TaxID;
            public Int32 CommandNumber;

            public FilterCriteria(Int32 taxId, Int32 commandNum)
            {
                TaxID = taxId;
                CommandNumber = commandNum;
            }
        }
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List-changed events stay off while rows are added, so bound controls refresh once
            // rather than per row.
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            RaiseListChangedEvents = true;

        }

        /// <summary>
        /// Uses the same path as GetSalesTaxTypesbyID but selects the active-only procedure.
        /// </summary>
        public static SalesTaxTypes GetActiveSalesTaxTypesbyID(int taxId)
        {
            return DataPortal.Fetch<SalesTaxTypes>(new FilterCriteria(taxId, (int)CommandNumber.eGetActiveTypesById));
        }
        public static SalesTaxTypes GetActiveSalesTaxTypes()
        {
            return DataPortal.Fetch<SalesTaxTypes>(new FilterCriteria(0, (int)CommandNumber.eGetActiveTypes));
        }
        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;

                // Zero removes the command time limit.
                cm.CommandTimeout = 0;
                int command = criteria.CommandNumber;

                // Example: GetActiveSalesTaxTypesbyID(5) builds criteria (5, 2), which reaches the
                // eGetActiveTypesById case and runs GetActiveSalesTaxTypesbyID with
                // Sales_Tax_Type_ID = 5. The factories only ever pass one of the four enum values.
                switch (command)
                {
                    case (int)CommandNumber.eGetTypesById:
                        cm.CommandText = "GetSalesTaxTypesbyID";
                        cm.Parameters.AddWithValue("Sales_Tax_Type_ID", criteria.TaxID);
                        break;
                    case (int)CommandNumber.eGetTypes:
                        cm.CommandText = "GetSalesTaxTypes";
                        break;
                    case (int)CommandNumber.eGetActiveTypesById:
                        cm.CommandText = "GetActiveSalesTaxTypesbyID";
                        cm.Parameters.AddWithValue("Sales_Tax_Type_ID", criteria.TaxID);
                        break;
                    case (int)CommandNumber.eGetActiveTypes:
                        cm.CommandText = "GetActiveSalesTaxTypes";
                        break;
                }
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each row becomes one child SalesTaxType; if no rows come back, the list
                        // stays empty.
                        Add(SalesTaxType.GetSalesTaxType(dr));
                    }
                }
            }
        }
        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                // Items removed from the list are deleted before the remaining items are written,
                // all on this connection with no transaction.
                cn.Open();
                // process deletes first
                foreach (SalesTaxType item in DeletedList)
                    item.DeleteSelf(cn);
                // Clear out deleted items
                DeletedList.Clear();
                // process updates
                foreach (SalesTaxType item in this)
                {
                    // IsNew chooses between Insert, for an item with no row yet, and Update.
                    if (item.IsNew)
                        item.Insert(cn);
                    else
                        item.Update(cn);
                }
            }
            RaiseListChangedEvents = true;
        }
        #endregion


    }
}
