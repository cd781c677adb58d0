/*
 * Represents one print record for a document as a child object of PrintHistory: who printed it, on
 * which workstation and printer, and when. Property access is gated by CSLA read and write
 * authorization, and validation caps string lengths. The parent list calls Insert, Update or
 * DeleteSelf on an open connection to run the matching stored procedure. Empty strings are sent as
 * NULL, and the key generated by an insert is read back so later updates and deletes can target
 * the row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class PrintHistoryLine : BusinessBase<PrintHistoryLine>
    {

        #region Business Properties and Methods


        private int _databaseId = 0;
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseId
        {
            get
            {
                // With true as the second argument, a caller without read permission gets an
                // exception rather than a false result.
                CanReadProperty("DatabaseId", true);
                return _databaseId;
            }
        }

        private int _documentId = 0;
        public int DocumentId
        {
            get
            {
                CanReadProperty("DocumentId", true);
                return _documentId;
            }
            set
            {
                // Write permission is checked before the value is compared, so an unauthorized
                // caller fails even when assigning the current value.
                CanWriteProperty("DocumentId", true);
                if (!_documentId.Equals(value))
                {
                    _documentId = value;
                    PropertyHasChanged("DocumentId");
                }
            }
        }

        private string _workstationName = string.Empty;
        public string WorkstationName
        {
            get
            {
                CanReadProperty("WorkstationName", true);
                return _workstationName;
            }
            set
            {
                CanWriteProperty("WorkstationName", true);
                // Null becomes an empty string, which the save then sends as NULL.
                if (value == null) value = string.Empty;
                if (!_workstationName.Equals(value))
                {
                    _workstationName = value;
                    PropertyHasChanged("WorkstationName");
                }
            }
        }

        private string _printerName = string.Empty;
        public string PrinterName
        {
            get
            {
                CanReadProperty("PrinterName", true);
                return _printerName;
            }
            set
            {
                CanWriteProperty("PrinterName", true);
                if (value == null) value = string.Empty;
                if (!_printerName.Equals(value))
                {
                    _printerName = value;
                    PropertyHasChanged("PrinterName");
                }
            }
        }

        private string _printedBy = string.Empty;
        public string PrintedBy
        {
            get
            {
                CanReadProperty("PrintedBy", true);
                return _printedBy;
            }
            set
            {
                CanWriteProperty("PrintedBy", true);
                if (value == null) value = string.Empty;
                if (!_printedBy.Equals(value))
                {
                    _printedBy = value;
                    PropertyHasChanged("PrintedBy");
                }
            }
        }

        /// <summary>
        /// Starts as an empty date. Passing false selects the empty-is-max convention, so an empty
        /// date compares after real dates and PrintedDatetime returns the maximum DateTime until a
        /// time is set.
        /// </summary>
        private SmartDate _printedDatetime = new SmartDate(false);
        public DateTime PrintedDatetime
        {
            get
            {
                CanReadProperty("PrintedDatetime", true);
                return _printedDatetime.Date;
            }
        }

        /// <summary>
        /// Text form used for editing. An empty string keeps the date empty, and any other text is
        /// parsed into a date.
        /// </summary>
        public string PrintedDatetimeString
        {
            get
            {
                CanReadProperty("PrintedDatetimeString", true);
                return _printedDatetime.Text;
            }
            set
            {
                CanWriteProperty("PrintedDatetimeString", true);
                if (value == null) value = string.Empty;
                if (!_printedDatetime.Equals(value))
                {
                    _printedDatetime.Text = value;
                    PropertyHasChanged("PrintedDatetimeString");
                }
            }
        }

        /// <summary>
        /// Used as the object's identity, so every unsaved line reports 0.
        /// </summary>
        protected override object GetIdValue()
        {
            return _databaseId;
        }

        private void AddCustomRules()
        {

        }

        /// <summary>
        /// Only length caps apply: 255 characters for the workstation and printer names and 50 for
        /// PrintedBy. No field is required, so blank values are valid and are stored as NULL.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(new RuleHandler(CommonRules.StringMaxLength), new CommonRules.MaxLengthRuleArgs("WorkstationName", 255));
            ValidationRules.AddRule(new RuleHandler(CommonRules.StringMaxLength), new CommonRules.MaxLengthRuleArgs("PrinterName", 255));
            ValidationRules.AddRule(new RuleHandler(CommonRules.StringMaxLength), new CommonRules.MaxLengthRuleArgs("PrintedBy", 50));
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion


        #region Factory Methods

        internal static PrintHistoryLine NewPrintHistoryLine()
        {
            return new PrintHistoryLine();
        }

        internal static PrintHistoryLine GetPrintHistoryLine(SafeDataReader dr)
        {
            return new PrintHistoryLine(dr);
        }

        /// <summary>
        /// Rules are checked at once, so a new line shows its validity before any edit. MarkAsChild
        /// means it is saved through the parent list.
        /// </summary>
        private PrintHistoryLine()
        {
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private PrintHistoryLine(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        /// <summary>
        /// MarkOld comes before the rule check, so a fetched line starts neither new nor dirty. The
        /// check then flags any stored values that exceed their limits.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            _databaseId = dr.GetInt32("Database_ID");
            _documentId = dr.GetInt32("Document_ID");
            _workstationName = dr.GetString("Workstation_Name");
            _printerName = dr.GetString("Printer_Name");
            _printedBy = dr.GetString("Printed_By");
            // Carries the field's empty-date convention into the fetched value, so a NULL column
            // yields an empty date with the same ordering.
            _printedDatetime = dr.GetSmartDate("Printed_DateTime", _printedDatetime.EmptyIsMin);
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// A new line with no edits is not written, so calling Insert on an untouched row adds
        /// nothing.
        /// </summary>
        internal void Insert(SqlConnection cn)
        {
            if (!IsDirty) { return; }
            ExecuteInsert(cn);
            MarkOld();
            UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddPrintHistoryLine";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                // Later updates and deletes send this key as @Database_ID.
                _databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Document_ID", _documentId);
            // Each empty text column is sent as NULL. For example, a line with only DocumentId and
            // PrintedBy set sends NULL for both the workstation and the printer name.
            if (_workstationName.Length > 0)
                cm.Parameters.AddWithValue("@Workstation_Name", _workstationName);
            else
                cm.Parameters.AddWithValue("@Workstation_Name", DBNull.Value);
            if (_printerName.Length > 0)
                cm.Parameters.AddWithValue("@Printer_Name", _printerName);
            else
                cm.Parameters.AddWithValue("@Printer_Name", DBNull.Value);
            if (_printedBy.Length > 0)
                cm.Parameters.AddWithValue("@Printed_By", _printedBy);
            else
                cm.Parameters.AddWithValue("@Printed_By", DBNull.Value);
            // DBValue gives DBNull for an empty date, so an unset print time is stored as NULL.
            cm.Parameters.AddWithValue("@Printed_DateTime", _printedDatetime.DBValue);
            // The current id only fills the parameter to create it; the output direction lets the
            // procedure's generated key replace it.
            cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId);
            cm.Parameters["@NewDatabase_ID"].Direction = ParameterDirection.Output;
        }

        internal void Update(SqlConnection cn)
        {
            // Clean lines are skipped. A dirty line writes every column and is marked old, so
            // repeated saves without edits do nothing.
            if (!IsDirty) { return; }
            if (base.IsDirty)
            {
                ExecuteUpdate(cn);
                MarkOld();
            }
            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdatePrintHistoryLine";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            // @Database_ID selects the row to change; the NULL handling matches the insert.
            cm.Parameters.AddWithValue("@Database_ID", _databaseId);
            cm.Parameters.AddWithValue("@Document_ID", _documentId);
            if (_workstationName.Length > 0)
                cm.Parameters.AddWithValue("@Workstation_Name", _workstationName);
            else
                cm.Parameters.AddWithValue("@Workstation_Name", DBNull.Value);
            if (_printerName.Length > 0)
                cm.Parameters.AddWithValue("@Printer_Name", _printerName);
            else
                cm.Parameters.AddWithValue("@Printer_Name", DBNull.Value);
            if (_printedBy.Length > 0)
                cm.Parameters.AddWithValue("@Printed_By", _printedBy);
            else
                cm.Parameters.AddWithValue("@Printed_By", DBNull.Value);
            cm.Parameters.AddWithValue("@Printed_DateTime", _printedDatetime.DBValue);
        }

        private void UpdateChildren(SqlConnection cn)
        {
        }

        internal void DeleteSelf(SqlConnection cn)
        {
            // Only a stored line runs the delete procedure, since a new line has no row. MarkNew
            // afterwards means that saving the line again would insert it.
            if (!IsDirty) { return; }
            if (this.IsNew) { return; }
            ExecuteDelete(cn);
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeletePrintHistoryLine";
                cm.Parameters.AddWithValue("@Database_ID", _databaseId);
                cm.ExecuteNonQuery();
            }
        }

        #endregion

    }

}
