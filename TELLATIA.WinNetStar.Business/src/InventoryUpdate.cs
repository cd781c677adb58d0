/*
 * Runs two stored procedures that recompute inventory figures for one document: its average cost
 * and its inventory balances. Each internal static method builds a CSLA command object holding the
 * document id, sends it through DataPortal.Execute, and returns the flag the command set. The flag
 * is set only after ExecuteNonQuery returns. A call that completes therefore returns true, and a
 * database error surfaces as an exception instead.
 */
using System;

using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class InventoryUpdate
    {
        #region Business Properties and Methods
 
        #endregion

        #region Validation Rules
        #endregion

     
        #region Factory Methods

        /// <summary>
        /// DataPortal.Execute returns the command object after DataPortal_Execute has run, so the
        /// result is read from the returned instance, not from the one passed in.
        /// </summary>
        internal static bool UpdateInventoryAverageCost(int DocumentID)
        {
            UpdateInventoryAverageCostCommand result = Csla.DataPortal.Execute<UpdateInventoryAverageCostCommand>(new  UpdateInventoryAverageCostCommand(DocumentID));
            return result.UpdateInventoryAverageCost;
        }
        internal static bool UpdateInventoryBalancesForDocument(int DocumentID)
        {
            UpdateInventoryBalancesForDocumentCommand result = Csla.DataPortal.Execute< UpdateInventoryBalancesForDocumentCommand>(new UpdateInventoryBalancesForDocumentCommand(DocumentID));
            return result.UpdateInventoryBalancesForDocument;
        }
        #endregion

        #region Data Access


        /// <summary>
        /// Serializable so the command and its flag can travel through the data portal and back.
        /// </summary>
        [Serializable()]
        internal class UpdateInventoryAverageCostCommand : CommandBase
        {
            private int _DocumentID;
            internal bool _UpdateInventoryAverageCost;
            internal bool UpdateInventoryAverageCost
            {
                get { return _UpdateInventoryAverageCost; }
            }
            internal UpdateInventoryAverageCostCommand(int DocumentID)
            {
                this._DocumentID = DocumentID;
            }
         /// <summary>
         /// Opens its own connection with no command timeout. The flag is set only if the procedure
         /// completes without throwing.
         /// </summary>
         protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.StoredProcedure;
                        cm.CommandTimeout = 0;
                        cm.CommandText = "UpdateInventoryAverageCost";
                        cm.Parameters.AddWithValue("@DocumentID", _DocumentID);
                        cm.ExecuteNonQuery();
                        _UpdateInventoryAverageCost =true;

                    }
                }
            }
        }
        [Serializable()]
        internal class UpdateInventoryBalancesForDocumentCommand : CommandBase
        {
            private int _DocumentID;
            internal bool _UpdateInventoryBalancesForDocument;
            internal bool UpdateInventoryBalancesForDocument
            {
                get { return _UpdateInventoryBalancesForDocument; }
            }
            internal UpdateInventoryBalancesForDocumentCommand(int DocumentID)
            {
                this._DocumentID = DocumentID;
            }
            /// <summary>
            /// Same flow as the average-cost command, but calling
            /// UpdateInventoryBalancesForDocument for the given document.
            /// </summary>
            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.StoredProcedure;
                        cm.CommandTimeout = 0;
                        cm.CommandText = "UpdateInventoryBalancesForDocument";
                        cm.Parameters.AddWithValue("@DocumentID", _DocumentID);
                        cm.ExecuteNonQuery();
                        _UpdateInventoryBalancesForDocument = true;

                    }
                }
            }
         }
        #endregion
    }
}
