using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// PricebookLocationItem (editable child object).<br/>
    /// This is a generated base class of <see cref="PricebookLocationItem"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is a child of <see cref="PricebookLocationItems"/> collection.
    /// </remarks>
    [Serializable()]
    public class PricebookLocationItem : BusinessBase<PricebookLocationItem>
    {
        #region Business Properties

        /// <summary>
        /// Maintains metadata about <see cref="LocationName"/> property.
        /// </summary>
        [NotUndoable]
        private string _locationName = string.Empty;

        /// <summary>
        /// Maintains metadata about <see cref="SupplierName"/> property.
        /// </summary>
        [NotUndoable]
        private string _supplierName = string.Empty;

        /// <summary>
        /// Maintains metadata about <see cref="SupplierSSO"/> property.
        /// </summary>
        [NotUndoable]
        private string _supplierSSO = string.Empty;

        /// <summary>
        /// Gets the Location.
        /// </summary>
        /// <value>The Location.</value>
        public string LocationName
        {
            get { return _locationName; }
        }

        /// <summary>
        /// Gets or sets the Supplier.
        /// </summary>
        /// <value>The SupplierName.</value>
        public string SupplierName
        {
            get { return _supplierName; }
            // Setting this does not call PropertyHasChanged, so the item is not marked dirty and
            // the value is never written by Update.
            set { _supplierName = value; }
        }

        /// <summary>
        /// Gets the Supplier SSO.
        /// </summary>
        /// <value>The Supplier SSO.</value>
        public string SupplierSSO
        {
            get { return _supplierSSO; }
        }

        /// <summary>
        /// Maintains metadata about <see cref="PricebooklocationId"/> property.
        /// </summary>
        [NotUndoable]
        private int _pricebooklocationId = default(int);

        /// <summary>
        /// Gets the Pricebooklocation ID.
        /// </summary>
        /// <value>The Pricebooklocation ID.</value>
        [System.ComponentModel.DataObjectField(true, true)]
        public int PricebooklocationId
        {
            get { return _pricebooklocationId; }
        }

        /// <summary>
        /// Maintains metadata about <see cref="PricebookId"/> property.
        /// </summary>
        [NotUndoable]
        private int _pricebookId = default(int);

        /// <summary>
        /// Gets or sets the Pricebook ID.
        /// </summary>
        /// <value>The Pricebook ID.</value>
        public int PricebookId
        {
            get { return _pricebookId; }
            set
            {
                // The equality check keeps an assignment of the same value from marking the item
                // dirty and causing a needless update.
                if (!_pricebookId.Equals(value))
                {
                    _pricebookId = value;
                    PropertyHasChanged("PricebookId");
                }
            }
        }

        /// <summary>
        /// Maintains metadata about <see cref="LocationId"/> property.
        /// </summary>
        [NotUndoable]
        private int _locationId = default(int);

        /// <summary>
        /// Gets or sets the Location ID.
        /// </summary>
        /// <value>The Location ID.</value>
        public int LocationId
        {
            get { return _locationId; }
            set
            {
                if (!_locationId.Equals(value))
                {
                    _locationId = value;
                    PropertyHasChanged("LocationId");
                }
            }
        }

        /// <summary>
        /// Maintains metadata about <see cref="LocationsupplierId"/> property.
        /// </summary>
        [NotUndoable]
        private int _locationsupplierId = default(int);

        /// <summary>
        /// Gets or sets the Locationsupplier ID.
        /// </summary>
        /// <value>The Locationsupplier ID.</value>
        public int LocationsupplierId
        {
            get { return _locationsupplierId; }
            set
            {
                if (!_locationsupplierId.Equals(value))
                {
                    _locationsupplierId = value;
                    PropertyHasChanged("LocationsupplierId");
                }
            }
        }

        #endregion

        #region Business Methods

        /// <summary>
        /// Returns the identity value of the current object.
        /// </summary>
        protected override object GetIdValue()
        {
            // New items have no key until Insert reads back the generated key, so unsaved items
            // report their own temporary identity.
            if (_pricebooklocationId == 0)
                return _temporaryId;
            return _pricebooklocationId;
        }

        /// <summary>
        /// Identity used before the generated key is known.
        /// </summary>
        [NotUndoable]
        private Guid _temporaryId = Guid.NewGuid();

        /// <summary>
        /// Allows the set up of custom rules to be run on properties.
        /// </summary>
        private void AddCustomRules()
        {
        }

        /// <summary>
        /// Adds common rules for the business object.
        /// </summary>
        private void AddCommonRules()
        {
        }

        /// <summary>
        /// Overrides the AddBusinessRules method to add all custom and common rules for the business object.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="PricebookLocationItem"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="PricebookLocationItem"/> object.</returns>
        internal static PricebookLocationItem NewPricebookLocationItem()
        {
            return new PricebookLocationItem();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="PricebookLocationItem"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <returns>A reference to the fetched <see cref="PricebookLocationItem"/> object.</returns>
        internal static PricebookLocationItem GetPricebookLocationItem(SafeDataReader dr)
        {
            return new PricebookLocationItem(dr);
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Prevents a default instance of the <see cref="PricebookLocationItem"/> class from being created.
        /// </summary>
        private PricebookLocationItem()
        {
            // Marking the item as a child means it can be saved only through its parent list,
            // never on its own.
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PricebookLocationItem"/> class.
        /// </summary>
        /// <param name="dr">The SafeDataReader to initialize from.</param>
        private PricebookLocationItem(SafeDataReader dr)
        {
            // MarkAsChild runs before Fetch so the child state is set before MarkOld and the rule
            // check run.
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Loads a <see cref="PricebookLocationItem"/> object from the database.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // Marks the loaded row as existing and not dirty. It then goes down the update path,
            // and only if a setter changes it afterwards.
            MarkOld();
            // run business rules
            ValidationRules.CheckRules();
            // load child objects
            FetchChildren(dr);
        }

        /// <summary>
        /// Loads a  <see cref="PricebookLocationItem"/> object from the data source.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchObject(SafeDataReader dr)
        {
            // Value properties
            _pricebooklocationId = dr.GetInt32("PricebookLocation_ID");
            // These four columns are required. Location_Name and Supplier_Name are read-only here
            // and are never sent back by insert or update.
            _pricebookId = dr.GetInt32("Pricebook_ID");
            _locationId = dr.GetInt32("Location_ID");
            _locationsupplierId = dr.GetInt32("LocationSupplier_ID");
            _locationName = dr.GetString("Location_Name");
            _supplierName = dr.GetString("Supplier_Name");

            // Supplier_SSO is present only in some result sets. When it is absent, SupplierSSO
            // stays an empty string.
            try
            {
                _supplierSSO = dr.GetString("Supplier_SSO");
            }
            catch
            {
                // Do Nothing this is due to differences in source table
            }
        }

        /// <summary>
        /// Loads child <see cref="PricebookLocationItem"/> objects.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// Inserts a new <see cref="PricebookLocationItem"/> object in the database.
        /// </summary>
        /// <param name="cn">The SqlConnection to use.</param>
        /// <param name="parent">The parent <see cref="PricebookLocationItems"/> collection.</param>
        internal void Insert(SqlConnection cn, PricebookLocationItems parent)
        {
            // if we're not dirty then don't update the database
            if (!IsDirty)
                return;

            // do the actual insert
            ExecuteInsert(cn, parent);

            // mark ourselves as old
            MarkOld();
            // update child objects
            UpdateChildren(cn);
        }

        /// <summary>
        /// Executes the insert.
        /// </summary>
        /// <param name="cn">The connection to use.</param>
        /// <param name="parent">The parent <see cref="PricebookLocationItems"/> collection.</param>
        private void ExecuteInsert(SqlConnection cn, PricebookLocationItems parent)
        {
            // Runs on the caller's open connection. This method neither opens nor closes it.
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddPricebookLocationItem";

                AddInsertParameters(cm, parent);

                cm.ExecuteNonQuery();
                // The output value can be read only after ExecuteNonQuery. The cast assumes the
                // procedure always sets a non-null int.
                _pricebooklocationId = (int)cm.Parameters["@NewPricebookLocation_ID"].Value;
            }
        }

        /// <summary>
        /// Add insert parameters.
        /// </summary>
        /// <param name="cm">SqlCommand.</param>
        /// <param name="parent">The parent <see cref="PricebookLocationItems"/> collection.</param>
        private void AddInsertParameters(SqlCommand cm, PricebookLocationItems parent)
        {
            cm.Parameters.AddWithValue("@Pricebook_ID", _pricebookId);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@LocationSupplier_ID", _locationsupplierId);
            // Adding the current value (0 for a new item) gives the output parameter an int type
            // before it is marked Output.
            cm.Parameters.AddWithValue("@NewPricebookLocation_ID", _pricebooklocationId).Direction = ParameterDirection.Output;
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="PricebookLocationItem"/> object.
        /// </summary>
        /// <param name="cn">The SqlConnection to use.</param>
        /// <param name="parent">The parent <see cref="PricebookLocationItems"/> collection.</param>
        internal void Update(SqlConnection cn, PricebookLocationItems parent)
        {
            // if we're not dirty then don't update the database
            if (!IsDirty)
            {
                return;
            }

            // Only dirty items reach ExecuteUpdate. MarkOld then clears dirtiness, so saving twice
            // writes once.
            if (IsDirty)
            {
                // do the actual update
                ExecuteUpdate(cn, parent);
                MarkOld();
            }

            UpdateChildren(cn);
        }

        /// <summary>
        /// Executes the update.
        /// </summary>
        /// <param name="cn">The connection to use.</param>
        /// <param name="parent">The parent <see cref="PricebookLocationItems"/> collection.</param>
        private void ExecuteUpdate(SqlConnection cn, PricebookLocationItems parent)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdatePricebookLocationItem";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Adds the update parameters.
        /// </summary>
        /// <param name="cm">SqlCommand.</param>
        /// <param name="parent">The parent <see cref="PricebookLocationItems"/> collection.</param>
        private void AddUpdateParameters(SqlCommand cm, PricebookLocationItems parent)
        {
            cm.Parameters.AddWithValue("@PricebookLocation_ID", _pricebooklocationId);
            cm.Parameters.AddWithValue("@Pricebook_ID", _pricebookId);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);
            cm.Parameters.AddWithValue("@LocationSupplier_ID", _locationsupplierId);
        }

        /// <summary>
        /// Updates the children.
        /// </summary>
        /// <param name="cn">The connection to use.</param>
        private void UpdateChildren(SqlConnection cn)
        {
        }

        /// <summary>
        /// Self deletion.
        /// </summary>
        /// <param name="cn">The connection to use.</param>
        internal void DeleteSelf(SqlConnection cn)
        {
            // if we're not dirty then don't update the database
            if (!IsDirty)
                return;

            // if we're new then don't update the database
            if (IsNew)
                return;

            // Only items that already exist and are dirty reach the database. New items removed
            // before any save are dropped without a call.
            ExecuteDelete(cn);
            // After deletion the object counts as new again, so if it is re-added to a list, the
            // next save inserts it.
            MarkNew();
        }

        /// <summary>
        /// Executes the delete.
        /// </summary>
        /// <param name="cn">The connection to use.</param>
        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeletePricebookLocationItem";
                // Deletion is by the generated key alone, so the other fields do not affect which
                // row is removed.
                cm.Parameters.AddWithValue("@PricebookLocation_ID", _pricebooklocationId);
                cm.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
