/*
 * Represents one to-be-ordered record that ties a POS document detail line to a purchase order and
 * an IR bill, with an open, ordered or closed status. It is always a child object.
 * NewWGToBeOrdered creates a blank one, and GetWGToBeOrdered builds one from the reader's current
 * row. It is saved only through Insert, Update or DeleteSelf, which WGToBeOrderedList calls with a
 * shared SqlTransaction and the owning WholegoodPOSDocumentDetail. Insert copies the document and
 * detail ids from that parent, runs AddToBeOrdered and reads the new id from an output parameter.
 * Zero purchase order or bill ids are written as database nulls.
 */
using System;
using System.ComponentModel;
using Csla;
using Csla.Validation;
using Csla.Data;
using Csla.Core;
using Csla.Serialization;
using System.Data.SqlClient;



namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class WGToBeOrdered : BusinessBase<WGToBeOrdered>
    {
        #region "Enum"
        /// <summary>
        /// Stored as its int value in the Status column and cast back on fetch; new objects start
        /// at eOpen.
        /// </summary>
        public enum OrderStatus
        {
            eNA = 0,
            eOpen = 1,
            eOrdered = 2,
            eClosed = 3
        }  
        #endregion
        #region "Attributes/Properties"

        private int _tobeorderedId;
        private int _posdocumentId;
        private int _posdocumentdetailId;
        private int _purchaseorderId;
        private int _irbillId;
        private OrderStatus _status = OrderStatus.eOpen;

        /// <summary>
        /// Marks the id as primary key and identity for data-binding tools. There is no setter, so
        /// only FetchObject or the insert output parameter ever set it.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int TobeorderedId
        {
            get
            {
                // With true as the second argument, a denied read throws instead of returning
                // false; the other properties follow the same pattern.
                CanReadProperty("TobeorderedId", true);
                return _tobeorderedId;
            }
        }
        public int PosdocumentId
        {
            get
            {
                CanReadProperty("PosdocumentId", true);
                return _posdocumentId;
            }
            set
            {
                CanWriteProperty("PosdocumentId", true);
                // Only a real change updates the field and calls PropertyHasChanged, so assigning
                // the same value does not make the object dirty.
                if (!_posdocumentId.Equals(value))
                {
                    _posdocumentId = value;
                    PropertyHasChanged("PosdocumentId");
                }

            }
        }
        public int PosdocumentdetailId
        {
            get
            {
                CanReadProperty("PosdocumentdetailId", true);
                return _posdocumentdetailId;
            }
            set
            {
                CanWriteProperty("PosdocumentdetailId", true);
                if (!_posdocumentdetailId.Equals(value))
                {
                    _posdocumentdetailId = value;
                    PropertyHasChanged("PosdocumentdetailId");
                }

            }
        }
        public int PurchaseorderId
        {
            get
            {
                CanReadProperty("PurchaseorderId", true);
                return _purchaseorderId;
            }
            set
            {
                CanWriteProperty("PurchaseorderId", true);
                if (!_purchaseorderId.Equals(value))
                {
                    _purchaseorderId = value;
                    PropertyHasChanged("PurchaseorderId");
                }

            }
        }
        public int IrbillId
        {
            get
            {
                CanReadProperty("IrbillId", true);
                return _irbillId;
            }
            set
            {
                CanWriteProperty("IrbillId", true);
                if (!_irbillId.Equals(value))
                {
                    _irbillId = value;
                    PropertyHasChanged("IrbillId");
                }

            }
        }
        public OrderStatus Status
        {
            get
            {
                CanReadProperty("Status", true);
                return _status;
            }
            set
            {
                CanWriteProperty("Status", true);
                if (!_status.Equals(value))
                {
                    _status = value;
                    PropertyHasChanged("Status");
                }
            }
        }
        #endregion
        #region "Business Methods"
        /// <summary>
        /// CSLA uses this for equality, so each unsaved item uses its own temporary ID until the
        /// insert returns its real ID.
        /// </summary>
        protected override object GetIdValue()
        {
            // Example: two unsaved items both have id 0 but different Guids, so they do not
            // compare equal.
            if (_tobeorderedId == 0)
                return _tempId;
            return _tobeorderedId;
        }

        /// <summary>
        /// A new Guid is made for each instance when it is constructed.
        /// </summary>
        private Guid _tempId = Guid.NewGuid();

        private void AddCustomRules()
        {
        }
        private void AddCommonRules()
        {
        }
        /// <summary>
        /// Both helpers are empty, so no validation rules are registered and the CheckRules calls
        /// find nothing broken.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }
        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region "Factory Methods"

        /// <summary>
        /// Internal so only code in this assembly, such as WGToBeOrderedList.AddNewCore, creates
        /// new items.
        /// </summary>
        internal static WGToBeOrdered NewWGToBeOrdered()
        {
            return new WGToBeOrdered();
        }

        internal static WGToBeOrdered GetWGToBeOrdered(SafeDataReader dr)
        {
            return new WGToBeOrdered(dr);
        }

        private WGToBeOrdered()
        {
            ValidationRules.CheckRules();
            MarkAsChild();
        }
        private WGToBeOrdered(SafeDataReader dr)
        {
            // The reader must already be on a row; this constructor reads the current row and
            // never calls Read itself.
            MarkAsChild();
            Fetch(dr);
        }
        #endregion

        #region "Data Access"

        private void Fetch(SafeDataReader dr)
        {
            // Fields are loaded first, then MarkOld clears the new and dirty flags so a fetched
            // item counts as an unchanged existing row.
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // SafeDataReader gives 0 for a null column, so a null purchase order or bill id reads
            // back as 0, the same value the save methods write as DBNull.
            _tobeorderedId = dr.GetInt32("ToBeOrdered_ID");
            _posdocumentId = dr.GetInt32("POSDocument_ID");
            _posdocumentdetailId = dr.GetInt32("POSDocumentDetail_ID");
            _purchaseorderId = dr.GetInt32("PurchaseOrder_ID");
            _irbillId = dr.GetInt32("IRBill_ID");
            // The cast has no range check, so a stored number outside 0 to 3 becomes an undeclared
            // OrderStatus value.
            _status = (OrderStatus)dr.GetInt32("Status");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }




        internal void Insert(SqlTransaction tr, WholegoodPOSDocumentDetail parent)
        {
            // A clean item is skipped; a freshly created item counts as dirty, so it is normally
            // inserted.
            if (!IsDirty) return;
            ExecuteInsert(tr, parent);
            // Once inserted, MarkOld makes the item old, so later saves from the list route it to
            // Update instead of inserting it again.
            MarkOld();
            UpdateChildren(tr);
        }


        private void ExecuteInsert(SqlTransaction tr, WholegoodPOSDocumentDetail parent)
        {
            // The command must carry the transaction, because SqlClient rejects commands on a
            // connection with a pending local transaction unless that transaction is set.
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "AddToBeOrdered";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // Read after ExecuteNonQuery, when the procedure has filled the output parameter;
                // the cast throws if the value comes back as DBNull.
                _tobeorderedId = (int)cm.Parameters["@NewToBeOrdered_ID"].Value;
            }
        }



        private void AddInsertParameters(SqlCommand cm, WholegoodPOSDocumentDetail parent)
        {

            // The parent's ids overwrite any values set through the properties before the insert.
            // These direct field writes do not raise property-changed.
            _posdocumentId = parent.PosdocumentId; 
            _posdocumentdetailId = parent.PosdocumentdetailId;

            cm.Parameters.AddWithValue("@POSDocument_ID", _posdocumentId);
            cm.Parameters.AddWithValue("@POSDocumentDetail_ID", _posdocumentdetailId);
            // Zero means no purchase order, so the column gets a database null; the bill id below
            // follows the same rule.
            if (_purchaseorderId != 0)
                cm.Parameters.AddWithValue("@PurchaseOrder_ID", _purchaseorderId);
            else
                cm.Parameters.AddWithValue("@PurchaseOrder_ID", System.DBNull.Value);
            if (_irbillId != 0)
                cm.Parameters.AddWithValue("@IRBill_ID", _irbillId);
            else
                cm.Parameters.AddWithValue("@IRBill_ID", System.DBNull.Value);
            cm.Parameters.AddWithValue("@Status", _status);
            // The parameter is given the current id (0 for a new item) and then switched to output
            // so the procedure can return the generated id.
            cm.Parameters.AddWithValue("@NewToBeOrdered_ID", _tobeorderedId);
            cm.Parameters["@NewToBeOrdered_ID"].Direction = System.Data.ParameterDirection.Output;
        }


        internal void Update(SqlTransaction tr, WholegoodPOSDocumentDetail parent)
        {
            // A clean item makes no database call at all.
            if (!IsDirty) return;
            if (base.IsDirty)
            {
                ExecuteUpdate(tr, parent);
                MarkOld();
            }
            UpdateChildren(tr);
        }

        private void ExecuteUpdate(SqlTransaction tr, WholegoodPOSDocumentDetail parent)
        {

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateToBeOrdered";

                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }
        private void AddUpdateParameters(SqlCommand cm, WholegoodPOSDocumentDetail parent)
        {
            // Unlike insert, update sends the document and detail ids already stored on the item
            // rather than reading them from the parent.
            cm.Parameters.AddWithValue("@ToBeOrdered_ID", _tobeorderedId);
            cm.Parameters.AddWithValue("@POSDocument_ID", _posdocumentId);
            cm.Parameters.AddWithValue("@POSDocumentDetail_ID", _posdocumentdetailId);
            if (_purchaseorderId != 0)
                cm.Parameters.AddWithValue("@PurchaseOrder_ID", _purchaseorderId);
            else
                cm.Parameters.AddWithValue("@PurchaseOrder_ID", System.DBNull.Value);
            
            if (_irbillId != 0)
                cm.Parameters.AddWithValue("@IRBill_ID", _irbillId);
            else
                cm.Parameters.AddWithValue("@IRBill_ID", System.DBNull.Value);
            cm.Parameters.AddWithValue("@Status", _status);
        }
        private void UpdateChildren(SqlTransaction tr)
        {
        }

        internal void DeleteSelf(SqlTransaction tr)
        {
            // Nothing is deleted for a clean item or for one that was never saved, because a new
            // item has no row. Removing a child from a CSLA list marks it deleted, which also
            // makes it dirty.
            if (!IsDirty) return;
            if (IsNew) return;
            ExecuteDelete(tr);
            // After the row is removed, MarkNew makes the object read as new again.
            MarkNew();
        }

        private void ExecuteDelete(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteToBeOrdered";
                // The row is matched only by its own id.
                cm.Parameters.AddWithValue("@ToBeOrdered_ID", _tobeorderedId);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
