using System;
using System.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Builds the empty tables the Kubota web-service wrappers fill with their results. Column
    /// names match the service fields; captions are the headers a bound grid shows.
    /// </summary>
    public static class DataDefinitions
    {
        private static void AddColumn(DataTable dt, string columnName, Type dataType, string caption)
        {
            DataColumn column = new DataColumn();
            column.DataType = dataType;
            column.ColumnName = columnName;
            column.Caption = caption;
            dt.Columns.Add(column);
        }

        private static void AddMessageColumns(DataTable dt)
        {
            AddColumn(dt, "msgCode", typeof(string), "Msg Code");
            AddColumn(dt, "msgSrc", typeof(string), "Msg Src");
            AddColumn(dt, "msgText", typeof(string), "Msg Text");
            AddColumn(dt, "msgType", typeof(string), "Msg Type");
        }

        private static void AddInquiryKeyColumns(DataTable dt)
        {
            AddColumn(dt, "origPartNumber", typeof(string), "Requested Part Number");
            AddColumn(dt, "partNumber", typeof(string), "Part Number");
            AddColumn(dt, "lineID", typeof(int), "Line ID");
        }

        /// <summary>
        /// One row per part found by a parts inquiry, keyed by requested part, part and line.
        /// </summary>
        public static DataTable PartResults(string tableName)
        {
            DataTable dt = new DataTable(tableName);
            AddInquiryKeyColumns(dt);
            AddColumn(dt, "packageQuantity", typeof(int), "Package Qty");
            AddColumn(dt, "partDescription", typeof(string), "Part Description");
            AddColumn(dt, "unitCost", typeof(double), "Unit Cost");
            AddMessageColumns(dt);
            return dt;
        }

        /// <summary>
        /// The part results with one quantity column per Kubota warehouse.
        /// </summary>
        public static DataTable PartResultsTabular(string tableName)
        {
            DataTable dt = PartResults(tableName);
            AddColumn(dt, "TX_quantity", typeof(int), "TX");
            AddColumn(dt, "GA_quantity", typeof(int), "GA");
            AddColumn(dt, "OH_quantity", typeof(int), "OH");
            AddColumn(dt, "CA_quantity", typeof(int), "CA");
            AddColumn(dt, "KS_quantity", typeof(int), "KS");
            AddColumn(dt, "ON_quantity", typeof(int), "ON");
            AddColumn(dt, "KS-NEW_quantity", typeof(int), "KS-NEW");
            return dt;
        }

        /// <summary>
        /// Warehouse quantities. byPosition keys the rows by order line position (parts orders);
        /// otherwise they are keyed like the inquiry part results.
        /// </summary>
        public static DataTable AvailabilityResults(string tableName, bool byPosition)
        {
            DataTable dt = new DataTable(tableName);
            if (byPosition)
                AddColumn(dt, "positionNumber", typeof(int), "Position Number");
            else
                AddInquiryKeyColumns(dt);
            AddColumn(dt, "warehouseCd", typeof(string), "Warehouse Code");
            AddColumn(dt, "warehouseName", typeof(string), "Warehouse Name");
            AddColumn(dt, "quantity", typeof(int), "Quantity");
            return dt;
        }

        /// <summary>
        /// Stock of a part at other dealers.
        /// </summary>
        public static DataTable DealerInventory(string tableName)
        {
            DataTable dt = new DataTable(tableName);
            AddInquiryKeyColumns(dt);
            AddColumn(dt, "dealerNumber", typeof(string), "Dealer Number");
            AddColumn(dt, "msgText", typeof(string), "Msg Text");
            AddColumn(dt, "partCondCd", typeof(string), "Condition");
            AddColumn(dt, "partInvQty", typeof(int), "Quantity");
            AddColumn(dt, "partClassCd", typeof(string), "Class");
            AddColumn(dt, "partUpdTmStmp", typeof(string), "Updated");
            AddColumn(dt, "dealerDistance", typeof(decimal), "Distance");
            AddColumn(dt, "dealerName", typeof(string), "Dealer Name");
            AddColumn(dt, "dealerStreetAddress", typeof(string), "Street Address");
            AddColumn(dt, "dealerCity", typeof(string), "City");
            AddColumn(dt, "dealerState", typeof(string), "State");
            AddColumn(dt, "dealerZipCode", typeof(string), "Zip Code");
            AddColumn(dt, "dealerPhoneNumber", typeof(string), "Phone Number");
            return dt;
        }

        /// <summary>
        /// One row per line of a validated parts order.
        /// </summary>
        public static DataTable PartsOrderLines(string tableName)
        {
            DataTable dt = new DataTable(tableName);
            AddColumn(dt, "partNumber", typeof(string), "Part Number");
            AddColumn(dt, "partDescription", typeof(string), "Part Description");
            AddColumn(dt, "positionNumber", typeof(int), "Position Number");
            AddColumn(dt, "quantity", typeof(int), "Quantity");
            AddColumn(dt, "msrp", typeof(double), "MSRP");
            AddColumn(dt, "boQuantity", typeof(int), "Backorder Qty");
            AddColumn(dt, "dealerNetPrice", typeof(double), "Dealer Net Price");
            AddColumn(dt, "binLocation", typeof(string), "Bin Location");
            AddMessageColumns(dt);
            AddColumn(dt, "shipFrom", typeof(string), "Ship From");
            return dt;
        }
    }
}
