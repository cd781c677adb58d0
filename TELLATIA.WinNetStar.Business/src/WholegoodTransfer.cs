/*
 * Records, for one unit on a transfer document, four account groups (inventory, liability, revenue
 * and COGS), each with a source account, a transfer account, both descriptions and an amount. An
 * item is created blank by its parent or loaded from a data reader row, and of the shown members
 * only DocumentId can change it. The parent saves it inside the document's transaction: Insert
 * runs AddWholegoodTransfer and reads back the new row id, and Update rewrites every column of an
 * existing row by that id. AddParameters serves both calls, so a new column belongs there and in
 * the reader constructor.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Moves a unit's balances from its inventory, liability, revenue and COGS accounts to the
    /// transfer accounts; saved with its WholegoodTransferDocument.
    /// </summary>
    [Serializable()]
    public class WholegoodTransfer : BusinessBase<WholegoodTransfer>
    {
        #region Business Properties and Methods

        /// <summary>
        /// Row id; 0 for an item made by NewWholegoodTransfer until Insert reads back the id the
        /// procedure assigns.
        /// </summary>
        private int _wholegoodTransferId;
        private int _documentId;
        private int _wholegoodId;
        private string _stockNumber = string.Empty;
        /// <summary>
        /// Each of the four groups below holds the account the amount sits in, the account it moves
        /// to, both descriptions and the amount. The descriptions are sent and stored with the row,
        /// so they keep the text they had when it was written.
        /// </summary>
        private int _inventoryAccountId;
        private string _inventoryAccountDescription = string.Empty;
        private int _transferInventoryAccountId;
        private string _transferInventoryAccountDescription = string.Empty;
        private decimal _inventoryAmount;
        private int _liabilityAccountId;
        private string _liabilityAccountDescription = string.Empty;
        private int _transferLiabilityAccountId;
        private string _transferLiabilityAccountDescription = string.Empty;
        private decimal _liabilityAmount;
        private int _revenueAccountId;
        private string _revenueAccountDescription = string.Empty;
        private int _transferRevenueAccountId;
        private string _transferRevenueAccountDescription = string.Empty;
        private decimal _revenueAmount;
        private int _cOGSAccountId;
        private string _cOGSAccountDescription = string.Empty;
        private int _transferCOGSAccountId;
        private string _transferCOGSAccountDescription = string.Empty;
        private decimal _cOGSAmount;

        [System.ComponentModel.DataObjectField(true, true)]
        public int WholegoodTransferId
        {
            get { return _wholegoodTransferId; }
        }

        public int DocumentId
        {
            get { return _documentId; }
            set
            {
                // Only a real change calls PropertyHasChanged, which marks the item dirty so the
                // next save writes it.
                if (!_documentId.Equals(value))
                {
                    _documentId = value;
                    PropertyHasChanged("DocumentId");
                }
            }
        }

        public int WholegoodId
        {
            get { return _wholegoodId; }
        }

        public string StockNumber
        {
            get { return _stockNumber; }
        }

        public int InventoryAccountId
        {
            get { return _inventoryAccountId; }
        }

        public string InventoryAccountDescription
        {
            get { return _inventoryAccountDescription; }
        }

        public int TransferInventoryAccountId
        {
            get { return _transferInventoryAccountId; }
        }

        public string TransferInventoryAccountDescription
        {
            get { return _transferInventoryAccountDescription; }
        }

        public decimal InventoryAmount
        {
            get { return _inventoryAmount; }
        }

        public int LiabilityAccountId
        {
            get { return _liabilityAccountId; }
        }

        public string LiabilityAccountDescription
        {
            get { return _liabilityAccountDescription; }
        }

        public int TransferLiabilityAccountId
        {
            get { return _transferLiabilityAccountId; }
        }

        public string TransferLiabilityAccountDescription
        {
            get { return _transferLiabilityAccountDescription; }
        }

        public decimal LiabilityAmount
        {
            get { return _liabilityAmount; }
        }

        public int RevenueAccountId
        {
            get { return _revenueAccountId; }
        }

        public string RevenueAccountDescription
        {
            get { return _revenueAccountDescription; }
        }

        public int TransferRevenueAccountId
        {
            get { return _transferRevenueAccountId; }
        }

        public string TransferRevenueAccountDescription
        {
            get { return _transferRevenueAccountDescription; }
        }

        public decimal RevenueAmount
        {
            get { return _revenueAmount; }
        }

        public int COGSAccountId
        {
            get { return _cOGSAccountId; }
        }

        public string COGSAccountDescription
        {
            get { return _cOGSAccountDescription; }
        }

        public int TransferCOGSAccountId
        {
            get { return _transferCOGSAccountId; }
        }

        public string TransferCOGSAccountDescription
        {
            get { return _transferCOGSAccountDescription; }
        }

        public decimal COGSAmount
        {
            get { return _cOGSAmount; }
        }

        /// <summary>
        /// A transfer holds no lock of its own; its document and transaction decide.
        /// </summary>
        public bool ReadOnly
        {
            get { return false; }
        }

        public string BrokenRules
        {
            get
            {
                // Each broken rule's description ends with Environment.NewLine: with no broken
                // rules the result is an empty string, and with rules A and B it is A, a newline,
                // B, a newline.
                StringBuilder sb = new StringBuilder();
                foreach (BrokenRule rule in BrokenRulesCollection)
                    sb.Append(rule.Description + Environment.NewLine);
                return sb.ToString();
            }
        }

        protected override object GetIdValue()
        {
            // The row id serves as the object's id value, so every unsaved item reports 0.
            return _wholegoodTransferId;
        }

        #endregion

        #region Factory Methods

        internal static WholegoodTransfer NewWholegoodTransfer()
        {
            // Gives a child item whose ids and amounts are 0 and whose strings are empty.
            return new WholegoodTransfer();
        }

        internal static WholegoodTransfer GetWholegoodTransfer(SafeDataReader dr)
        {
            return new WholegoodTransfer(dr);
        }

        private WholegoodTransfer()
        {
            // As a child it is saved only through its parent, not by calling Save on it.
            MarkAsChild();
        }

        private WholegoodTransfer(SafeDataReader dr)
        {
            // Column names must match what the fetch returns; SafeDataReader yields 0 or an empty
            // string where a column is NULL.
            MarkAsChild();
            _wholegoodTransferId = dr.GetInt32("WholegoodTransfer_ID");
            _documentId = dr.GetInt32("Document_ID");
            _wholegoodId = dr.GetInt32("Wholegood_ID");
            _stockNumber = dr.GetString("StockNumber");
            _inventoryAccountId = dr.GetInt32("InventoryAccountID");
            _inventoryAccountDescription = dr.GetString("InventoryAccountDescription");
            _transferInventoryAccountId = dr.GetInt32("TransferInventoryAccountID");
            _transferInventoryAccountDescription = dr.GetString("TransferInventoryAccountDescription");
            _inventoryAmount = dr.GetDecimal("InventoryAmount");
            _liabilityAccountId = dr.GetInt32("LiabilityAccountID");
            _liabilityAccountDescription = dr.GetString("LiabilityAccountDescription");
            _transferLiabilityAccountId = dr.GetInt32("TransferLiabilityAccountID");
            _transferLiabilityAccountDescription = dr.GetString("TransferLiabilityAccountDescription");
            _liabilityAmount = dr.GetDecimal("LiabilityAmount");
            _revenueAccountId = dr.GetInt32("RevenueAccountID");
            _revenueAccountDescription = dr.GetString("RevenueAccountDescription");
            _transferRevenueAccountId = dr.GetInt32("TransferRevenueAccountID");
            _transferRevenueAccountDescription = dr.GetString("TransferRevenueAccountDescription");
            _revenueAmount = dr.GetDecimal("RevenueAmount");
            _cOGSAccountId = dr.GetInt32("COGSAccountID");
            _cOGSAccountDescription = dr.GetString("COGSAccountDescription");
            _transferCOGSAccountId = dr.GetInt32("TransferCOGSAccountID");
            _transferCOGSAccountDescription = dr.GetString("TransferCOGSAccountDescription");
            _cOGSAmount = dr.GetDecimal("COGSAmount");
            // Marks the loaded item as neither new nor dirty, so Update skips it until DocumentId
            // changes.
            MarkOld();
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Sends every stored field, descriptions included; Insert and Update each add the row id
        /// themselves, as an output for Insert and an input for Update.
        /// </summary>
        private void AddParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Document_ID", _documentId);
            cm.Parameters.AddWithValue("@Wholegood_ID", _wholegoodId);
            cm.Parameters.AddWithValue("@StockNumber", _stockNumber);
            cm.Parameters.AddWithValue("@InventoryAccountID", _inventoryAccountId);
            cm.Parameters.AddWithValue("@InventoryAccountDescription", _inventoryAccountDescription);
            cm.Parameters.AddWithValue("@TransferInventoryAccountID", _transferInventoryAccountId);
            cm.Parameters.AddWithValue("@TransferInventoryAccountDescription", _transferInventoryAccountDescription);
            cm.Parameters.AddWithValue("@InventoryAmount", _inventoryAmount);
            cm.Parameters.AddWithValue("@LiabilityAccountID", _liabilityAccountId);
            cm.Parameters.AddWithValue("@LiabilityAccountDescription", _liabilityAccountDescription);
            cm.Parameters.AddWithValue("@TransferLiabilityAccountID", _transferLiabilityAccountId);
            cm.Parameters.AddWithValue("@TransferLiabilityAccountDescription", _transferLiabilityAccountDescription);
            cm.Parameters.AddWithValue("@LiabilityAmount", _liabilityAmount);
            cm.Parameters.AddWithValue("@RevenueAccountID", _revenueAccountId);
            cm.Parameters.AddWithValue("@RevenueAccountDescription", _revenueAccountDescription);
            cm.Parameters.AddWithValue("@TransferRevenueAccountID", _transferRevenueAccountId);
            cm.Parameters.AddWithValue("@TransferRevenueAccountDescription", _transferRevenueAccountDescription);
            cm.Parameters.AddWithValue("@RevenueAmount", _revenueAmount);
            cm.Parameters.AddWithValue("@COGSAccountID", _cOGSAccountId);
            cm.Parameters.AddWithValue("@COGSAccountDescription", _cOGSAccountDescription);
            cm.Parameters.AddWithValue("@TransferCOGSAccountID", _transferCOGSAccountId);
            cm.Parameters.AddWithValue("@TransferCOGSAccountDescription", _transferCOGSAccountDescription);
            cm.Parameters.AddWithValue("@COGSAmount", _cOGSAmount);
        }

        internal void Insert(SqlTransaction tr, IMasterDocument parent)
        {
            // Skips the call for an item with no unsaved changes.
            if (!IsDirty)
                return;
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                // The command has to carry the document's transaction, since ADO.NET refuses to
                // run a command without it on a connection with a pending transaction. A timeout
                // of 0 lets the call run as long as it takes.
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "AddWholegoodTransfer";
                AddParameters(cm);
                cm.Parameters.AddWithValue("@NewWholegoodTransfer_ID", _wholegoodTransferId).Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                // The cast relies on the procedure setting the output; a NULL would make it throw.
                _wholegoodTransferId = (int)cm.Parameters["@NewWholegoodTransfer_ID"].Value;
            }
            // Clears new and dirty, so saving the document again updates this row rather than
            // inserting another.
            MarkOld();
        }

        internal void Update(SqlTransaction tr, IMasterDocument parent)
        {
            if (!IsDirty)
                return;
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateWholegoodTransfer";
                // Identifies the row to rewrite; all other columns are sent again, even when only
                // DocumentId has changed.
                cm.Parameters.AddWithValue("@WholegoodTransfer_ID", _wholegoodTransferId);
                AddParameters(cm);
                cm.ExecuteNonQuery();
            }
            // Clears dirty, so an unchanged item is skipped on the next save.
            MarkOld();
        }

        #endregion
    }
}
