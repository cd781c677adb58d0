/*
 * One count line of a count inventory document. It is either created new or loaded from the
 * current reader row. Insert, Update and DeleteSelf each run a stored procedure inside the
 * caller's SqlTransaction and take the owning CountInventoryDocument as parent where needed. The
 * line's status uses CountInventoryMaster.eStatus and is stored as an int. Only eClosed makes a
 * line read-only and not voidable.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// One count line of a count inventory document: the product counted, its grouping and count
    /// team, and the first, second and final counts.
    /// </summary>
    [Serializable()]
    public class CountInventoryDocumentDetail : BusinessBase<CountInventoryDocumentDetail>
    {
        #region Business Methods

        private int _countinventorydetailId;
        private int _countinventoryId;
        private int _productdetailId;
        private int _grouping;
        private int _countTeam;
        private decimal _firstCount;
        private decimal _secondCount;
        private decimal _finalCount;
        /// <summary>
        /// A new line starts open, so it is voidable and editable until a loaded status says
        /// otherwise.
        /// </summary>
        private CountInventoryMaster.eStatus _status = CountInventoryMaster.eStatus.eOpen;

        [System.ComponentModel.DataObjectField(true, true)]
        public int CountinventorydetailId
        {
            get { return _countinventorydetailId; }
        }

        /// <summary>
        /// A closed line has had its variance posted and can no longer be voided.
        /// </summary>
        public bool Voidable
        {
            get { return _status != CountInventoryMaster.eStatus.eClosed; }
        }

        /// <summary>
        /// This is always the opposite of Voidable: only a closed line is read-only.
        /// </summary>
        public bool ReadOnly
        {
            get { return _status == CountInventoryMaster.eStatus.eClosed; }
        }

        protected override object GetIdValue()
        {
            return _countinventorydetailId;
        }

        #endregion

        #region Factory Methods

        internal static CountInventoryDocumentDetail NewCountInventoryDocumentDetail()
        {
            return new CountInventoryDocumentDetail();
        }

        internal static CountInventoryDocumentDetail GetCountInventoryDocumentDetail(SafeDataReader dr)
        {
            return new CountInventoryDocumentDetail(dr);
        }

        private CountInventoryDocumentDetail()
        {
            MarkAsChild();
        }

        private CountInventoryDocumentDetail(SafeDataReader dr)
        {
            MarkAsChild();
            _countinventorydetailId = dr.GetInt32("CountInventoryDetail_ID");
            _countinventoryId = dr.GetInt32("CountInventory_ID");
            _productdetailId = dr.GetInt32("ProductDetail_ID");
            _grouping = dr.GetInt32("Grouping");
            _countTeam = dr.GetInt32("CountTeam");
            _firstCount = dr.GetDecimal("FirstCount");
            _secondCount = dr.GetDecimal("SecondCount");
            _finalCount = dr.GetDecimal("FinalCount");
            // The stored int is cast directly to the enum. Any value other than eClosed's number
            // counts as not closed.
            _status = (CountInventoryMaster.eStatus)dr.GetInt32("Status");
            MarkOld();
        }

        #endregion

        #region Data Access

        internal void Insert(SqlTransaction tr, CountInventoryDocument parent)
        {
            // A clean line is skipped. A line made by the factory is new and therefore dirty, so
            // it is written on its first save.
            if (!IsDirty) return;
            // The header id is taken at save time because a new header only gets its id inside its
            // own Insert, just before the lines are saved.
            _countinventoryId = parent.CountinventoryId;
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddCountInventoryDetail";
                AddParameters(cm);
                // The output parameter is seeded with the current id, normally 0. The procedure's
                // output then becomes the line's id.
                cm.Parameters.AddWithValue("@NewCountInventoryDetail_ID", _countinventorydetailId).Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                _countinventorydetailId = (int)cm.Parameters["@NewCountInventoryDetail_ID"].Value;
            }
            // After MarkOld the line counts as saved and clean, so the next save goes through
            // Update instead of Insert.
            MarkOld();
        }

        internal void Update(SqlTransaction tr, CountInventoryDocument parent)
        {
            // Unchanged lines send no command.
            if (!IsDirty) return;
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateCountInventoryDetail";
                cm.Parameters.AddWithValue("@CountInventoryDetail_ID", _countinventorydetailId);
                AddParameters(cm);
                cm.ExecuteNonQuery();
            }
            MarkOld();
        }

        private void AddParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@CountInventory_ID", _countinventoryId);
            cm.Parameters.AddWithValue("@ProductDetail_ID", _productdetailId);
            cm.Parameters.AddWithValue("@Grouping", _grouping);
            cm.Parameters.AddWithValue("@CountTeam", _countTeam);
            cm.Parameters.AddWithValue("@FirstCount", _firstCount);
            cm.Parameters.AddWithValue("@SecondCount", _secondCount);
            cm.Parameters.AddWithValue("@FinalCount", _finalCount);
            // The status goes to the database as its int value, the same form the loading
            // constructor casts back.
            cm.Parameters.AddWithValue("@Status", (int)_status);
        }

        /// <summary>
        /// A line that was never saved has no row to remove.
        /// </summary>
        internal void DeleteSelf(SqlTransaction tr)
        {
            if (IsNew) return;
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteCountInventoryDetail";
                cm.Parameters.AddWithValue("@CountInventoryDetail_ID", _countinventorydetailId);
                cm.ExecuteNonQuery();
            }
            // After the delete the object is new again, so if it is saved later it is inserted
            // rather than updated against a row that no longer exists.
            MarkNew();
        }

        #endregion
    }
}
