/*
 * Holds one child record that ties a document detail and document type to a product, a core id and
 * a link Guid, and saves it through stored procedures inside a transaction supplied by the caller.
 * Items are built by the two internal factories: a blank new item, or one loaded from the current
 * row of a SafeDataReader. The owning list then calls Insert, Update or DeleteSelf. Each of these
 * first checks the CSLA dirty and new flags, so what runs depends on setters having called
 * PropertyHasChanged. Identity comes from the database id once the item is saved, and from a
 * per-instance Guid before that.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class ProductCoreTemp : BusinessBase<ProductCoreTemp>
    {
        #region sSurrogateKey
        /// <summary>
        /// Each instance gets its own random Guid. GetIdValue returns it while _databaseId is 0, so
        /// unsaved items in the same list still compare as distinct. The setter does not call
        /// PropertyHasChanged, so assigning it does not make the object dirty.
        /// </summary>
        private Guid _gSurrogateKey = Guid.NewGuid();
        public Guid gSurrogateKey
        {
            get { return _gSurrogateKey; }
            set { _gSurrogateKey = value; }
        }
        #endregion
        #region sSurrogateKeyCoreReturn
        /// <summary>
        /// A second per-instance random Guid, read and written directly with no permission check
        /// and no change tracking.
        /// </summary>
        private Guid _gSurrogateKeyCoreReturn = Guid.NewGuid();
        public Guid gSurrogateKeyCoreReturn
        {
            get { return _gSurrogateKeyCoreReturn; }
            set { _gSurrogateKeyCoreReturn = value; }
        }
        #endregion

        #region Business Properties

        /// <summary>
        /// Stored as an int in the DocumentType_ID column. FetchObject casts the stored int
        /// straight to this enum, so an unlisted number is kept as-is rather than rejected.
        /// </summary>
        public enum eDocumentType
        {
            eNA = 0,
            ePOS = 1,
            eWGPOS = 2,
            eService = 3,
        }

        private int _databaseId;
        private int _documentdetailId;
        private eDocumentType _documenttypeId;
        private int _productId;
        private bool _systemGenerated;
        private int _coreId;
        /// <summary>
        /// Stays Guid.Empty until a caller sets LinkID or a fetched row supplies Link_ID.
        /// </summary>
        private Guid _linkId = Guid.Empty;

        /// <summary>
        /// Read-only to callers. It is assigned only by FetchObject from Database_ID or by
        /// ExecuteInsert from the procedure's output parameter.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseId
        {
            get
            {
                CanReadProperty("DatabaseId", true);
                return _databaseId;
            }
        }

        /// <summary>
        /// Each setter here follows the same pattern: a write-permission check, then assign and
        /// call PropertyHasChanged only when the value actually differs. Writing the same value
        /// again leaves IsDirty unchanged, so Insert and Update would skip the object.
        /// </summary>
        public int DocumentdetailId 
        {
            get
            {
                CanReadProperty("DocumentdetailId", true);
                return _documentdetailId;
            }
            set 
            {
                CanWriteProperty("DocumentdetailId", true);
                if (!_documentdetailId.Equals(value))
                {
                    _documentdetailId = value;
                    PropertyHasChanged("DocumentdetailId");
                }
            }
        }

        public int ProductId 
        {
            get
            {
                CanReadProperty("ProductId", true);
                return _productId;
            }
            set 
            {
                CanWriteProperty("ProductId", true);
                if (!_productId.Equals(value))
                {
                    _productId = value;
                    PropertyHasChanged("ProductId");
                }
            }
        }

        public eDocumentType DocumenttypeId 
        {
            get
            {
                CanReadProperty("DocumenttypeId", true);
                return _documenttypeId;
            }
            set 
            {
                CanWriteProperty("DocumenttypeId", true);
                if (!_documenttypeId.Equals(value))
                {
                    _documenttypeId = value;
                    PropertyHasChanged("DocumenttypeId");
                }
            }
        }

        public bool SystemGenerated 
        {
            get
            {
                CanReadProperty("SystemGenerated", true);
                return _systemGenerated;
            }
            set 
            {
                CanWriteProperty("SystemGenerated", true);
                if (!_systemGenerated.Equals(value))
                {
                    _systemGenerated = value;
                    PropertyHasChanged("SystemGenerated");
                }
            }
        }

        public int CoreId 
        {
            get
            {
                CanReadProperty("CoreId", true);
                return _coreId;
            }
            set 
            {
                CanWriteProperty("CoreId", true);
                if (!_coreId.Equals(value))
                {
                    _coreId = value;
                    PropertyHasChanged("CoreId");
                }
            }
        }

        public Guid LinkID
        {
            get
            {
                CanReadProperty("LinkID", true);
                return _linkId;
            }
            set
            {
                CanWriteProperty("LinkID", true);
                if (!_linkId.Equals(value))
                {
                    _linkId = value;
                    PropertyHasChanged("LinkID");
                }
            }
        }

        protected override object GetIdValue()
        {
            if (_databaseId == 0)
                return _gSurrogateKey;
            return _databaseId;
        }

        #endregion

        #region Business Rules

        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
        }

        /// <summary>
        /// Both helpers are empty, so no validation rules are registered. The CheckRules calls in
        /// the constructor and in Fetch therefore find nothing to break.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Factory Methods

        protected override void AddAuthorizationRules()
        {
        }

        /// <summary>
        /// MarkNew sets IsNew and marks the object dirty. The next list Update therefore sends it
        /// through Insert and a fresh database id rather than through UpdateProductCoreTemp.
        /// </summary>
        public void MakeNew()
        {
                MarkNew();
        }

        /// <summary>
        /// Used by ProductCoreTemps.AddNewCore. The result is a new, dirty child with no database
        /// id yet.
        /// </summary>
        internal static ProductCoreTemp NewProductCoreTemp()
        {
            return new ProductCoreTemp();
        }

        internal static ProductCoreTemp GetProductCoreTemp(SafeDataReader dr)
        {
            return new ProductCoreTemp(dr);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// A new CSLA object starts as new and dirty. MarkAsChild means it is saved through its
        /// parent list rather than on its own.
        /// </summary>
        private ProductCoreTemp()
        {
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private ProductCoreTemp(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        /// <summary>
        /// Fields are assigned directly, not through the setters, so loading records no changes.
        /// MarkOld then clears the new and dirty flags, which lets a later Update skip an untouched
        /// row.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // Load the object's field values
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            // fetch child objects
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // Every named column must be present in the current reader row.
            _databaseId = dr.GetInt32("Database_ID");
            _documentdetailId = dr.GetInt32("DocumentDetail_ID");
            _documenttypeId = (eDocumentType)dr.GetInt32("DocumentType_ID");
            _systemGenerated = dr.GetBoolean("SystemGenerated");
            _coreId = dr.GetInt32("Core_ID");
            _linkId = dr.GetGuid("Link_ID");
            _productId = dr.GetInt32("Product_ID");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion

        #region Objects

        /// <summary>
        /// The dirty check normally passes for a new item, because new objects start dirty. MarkOld
        /// after the insert means a second list save will not insert the same row again.
        /// </summary>
        internal void Insert(SqlTransaction tr, ICoreContainer parent)
        {
            // only save if indeed dirty
            if (!IsDirty) return;

            // save the object to the database
            ExecuteInsert(tr, parent);
            // updates the object view this as unchanged
            MarkOld();
            // save all the dependents
            UpdateChildren(tr);
        }

        private void ExecuteInsert(SqlTransaction tr, ICoreContainer parent)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddProductCoreTemp";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // The cast to int needs the procedure to set @NewDatabase_ID. Once set, the value
                // becomes the object's identity through GetIdValue.
                _databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm, ICoreContainer parent)
        {
            // The parent's id and type overwrite any values set on this item, without
            // PropertyHasChanged. After an insert the item therefore holds the parent's document
            // detail and type.
            _documentdetailId = parent.CoreContainerParentId;
            _documenttypeId = parent.CoreContainerParentType;
            cm.Parameters.AddWithValue("@DocumentDetail_ID", _documentdetailId);
            cm.Parameters.AddWithValue("@DocumentType_ID", _documenttypeId);
            cm.Parameters.AddWithValue("@SystemGenerated", _systemGenerated);
            cm.Parameters.AddWithValue("@Core_ID", _coreId);
            cm.Parameters.AddWithValue("@Link_ID", _linkId);
            cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId);
            cm.Parameters.AddWithValue("@Product_ID", _productId);
            // The current _databaseId, normally 0, is only the initial value. Marking the
            // parameter as output lets ExecuteInsert read the new key back.
            cm.Parameters["@NewDatabase_ID"].Direction = ParameterDirection.Output;
        }

        /// <summary>
        /// Returns early when nothing changed. Otherwise the row is written and MarkOld clears the
        /// dirty flag.
        /// </summary>
        internal void Update(SqlTransaction tr, ICoreContainer parent)
        {
            // only save if indeed dirty
            if (!IsDirty) return;
            if (base.IsDirty)
            {
                // save the object to the database
                ExecuteUpdate(tr, parent);

                // mark the object as unchanged
                MarkOld();
            }
            // save all the dependents
            UpdateChildren(tr);
        }

        private void ExecuteUpdate(SqlTransaction tr, ICoreContainer parent)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateProductCoreTemp";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm, ICoreContainer parent)
        {
            cm.Parameters.AddWithValue("@Database_ID", _databaseId);
            cm.Parameters.AddWithValue("@DocumentDetail_ID", _documentdetailId);
            cm.Parameters.AddWithValue("@DocumentType_ID", _documenttypeId);
            cm.Parameters.AddWithValue("@SystemGenerated", _systemGenerated);
            cm.Parameters.AddWithValue("@Core_ID", _coreId);
            cm.Parameters.AddWithValue("@Link_ID", _linkId);
            cm.Parameters.AddWithValue("@Product_ID", _productId);
        }

        private void UpdateChildren(SqlTransaction tr)
        {
        }

        /// <summary>
        /// Items removed from a CSLA list are marked deleted, which also marks them dirty, so the
        /// first check passes for them. A never-saved item is skipped because no row exists for it.
        /// </summary>
        internal void DeleteSelf(SqlTransaction tr)
        {
            // if we're not dirty then don't update the database
            if (!IsDirty) return;

            // if we're new then don't update the database
            if (IsNew) return;

            // do the actual delete operation
            ExecuteDelete(tr);
            // tell the business object it is now new again
            MarkNew();
        }

        private void ExecuteDelete(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteProductCoreTemp";
                // Only the database id identifies the row to remove.
                cm.Parameters.AddWithValue("@Database_ID", _databaseId);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
