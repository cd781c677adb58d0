using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// AlertEventDeliveryItem Business Object (<see cref="BusinessBase"/>)
    /// </summary>
    [Serializable()]
    public class AlertEventDeliveryItem : BusinessBase<AlertEventDeliveryItem>
    {
        #region Fields declaration region:

        private int _alertEventID;
        private int _alertCommunicationEventID;
        /// <summary>
        /// Constructed with emptyIsMin false, so an empty date reads as the maximum DateTime rather
        /// than the minimum; the fetch reuses this flag, keeping the rule after a load.
        /// </summary>
        private SmartDate _deliveryDateTime = new SmartDate(false);
        private string _contactMechanismName = string.Empty;
        private string _deliveryAddress = string.Empty;
        private bool _holdMessageForReview;

        #endregion
        #region Properties declaration region:

        /// <summary>
        /// Gets and sets the AlertEventID property.
        /// </summary>
        /// <value>
        /// The value of the AlertEventID property.
        /// </value>
        public int AlertEventID
        {
            // A new item keeps AlertEventID at 0 until the setter runs, and 0 is written to the
            // database as NULL.
            get
            {
                return _alertEventID;
            }
            set
            {
                //if value to be assigned is different from existing value
                if (!_alertEventID.Equals(value))
                {
                    //assign value to property field
                    _alertEventID = value;
                    //flag property as changed
                    PropertyHasChanged("AlertEventID");
                }
            } // Set
        } // AlertEventID

        /// <summary>
        /// Gets the AlertCommunicationEventID property.
        /// </summary>
        /// <value>
        /// The value of the AlertCommunicationEventID property.
        /// </value>
        [DataObjectField(true, false)]
        public int AlertCommunicationEventID
        {
            // This is the identity used by GetIdValue and the only key sent to the delete
            // procedure; it is fixed in the constructor or on fetch and has no setter.
            get
            {
                return _alertCommunicationEventID;
            }
        } // AlertCommunicationEventID

        /// <summary>
        /// Gets the DeliveryDateTime property.
        /// </summary>
        /// <value>
        /// The value of the DeliveryDateTime property.
        /// </value>
        public DateTime DeliveryDateTime
        {
            // For an empty SmartDate this returns DateTime.MaxValue, not a null, because the field
            // treats empty as the maximum.
            get
            {
                return _deliveryDateTime.Date;
            }
        } // DeliveryDateTime
        /// <summary>
        /// Gets and sets the DeliveryDateTime as a string property.
        /// </summary>
        /// <value>
        /// The value of the DeliveryDateTime as a string property.
        /// </value>
        public string DeliveryDateTimeString
        {
            // Blank text means an empty date; any other text must parse as a date or SmartDate
            // throws when it is assigned.
            get
            {
                return _deliveryDateTime.Text;
            }
            // Null becomes an empty string, so clearing the property empties the date instead of
            // throwing.
            set
            {
                // The comparison is SmartDate against string; when the text matches, no change is
                // flagged and IsDirty stays unchanged.
                if (value == null) value = string.Empty;
                //if value to be assigned is different from existing value
                if (!_deliveryDateTime.Equals(value))
                {
                    //assign value to property field
                    _deliveryDateTime.Text = value;
                    //flag property as changed
                    PropertyHasChanged("DeliveryDateTimeString");
                }
            } // Set
        } // DeliveryDateTimeString

        /// <summary>
        /// Gets and sets the ContactMechanismName property.
        /// </summary>
        /// <value>
        /// The value of the ContactMechanismName property.
        /// </value>
        public string ContactMechanismName
        {
            // Never null: both the setter and the field initializer turn a missing value into an
            // empty string, which is saved as NULL.
            get
            {
                return _contactMechanismName;
            }
            set
            {
                // Null is turned into an empty string so that Equals and the Length checks in the
                // parameter builders never meet a null.
                if (value == null) value = string.Empty;
                //if value to be assigned is different from existing value
                if (!_contactMechanismName.Equals(value))
                {
                    //assign value to property field
                    _contactMechanismName = value;
                    //flag property as changed
                    PropertyHasChanged("ContactMechanismName");
                }
            } // Set
        } // ContactMechanismName

        /// <summary>
        /// Gets and sets the DeliveryAddress property.
        /// </summary>
        /// <value>
        /// The value of the DeliveryAddress property.
        /// </value>
        public string DeliveryAddress
        {
            // An empty address is sent to the database as NULL, not as an empty string.
            get
            {
                return _deliveryAddress;
            }
            set
            {
                // Null is turned into an empty string so that the Length checks that pick DBNull
                // stay safe.
                if (value == null) value = string.Empty;
                //if value to be assigned is different from existing value
                if (!_deliveryAddress.Equals(value))
                {
                    //assign value to property field
                    _deliveryAddress = value;
                    //flag property as changed
                    PropertyHasChanged("DeliveryAddress");
                }
            } // Set
        } // DeliveryAddress

        /// <summary>
        /// Gets the HoldMessageForReview property.
        /// </summary>
        /// <value>
        /// The value of the HoldMessageForReview property.
        /// </value>
        public bool HoldMessageForReview
        {
            // Loaded from the reader only; it is never sent by insert or update, so any value here
            // is not written back by this object.
            get
            {
                return _holdMessageForReview;
            }
        } // HoldMessageForReview

        #endregion
        #region Factory methods region:

        /// <summary>
        /// Factory method. Creates a new <see cref="AlertEventDeliveryItem"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="AlertEventDeliveryItem"/> object.</returns>
        internal static AlertEventDeliveryItem NewAlertEventDeliveryItem(int alertCommunicationEventID)
        {
            // Internal, so only this assembly's parent list creates items; the caller supplies the
            // key because the insert procedure receives it rather than producing one.
            return new AlertEventDeliveryItem(alertCommunicationEventID);
        } // NewAlertEventDeliveryItem

        /// <summary>
        /// Factory method. Loads a <see cref="AlertEventDeliveryItem"/> object from a data reader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <returns>A reference to the fetched <see cref="AlertEventDeliveryItem"/> object.</returns>
        internal static AlertEventDeliveryItem GetAlertEventDeliveryItem(SafeDataReader dr)
        {
            // Reads the current row only; the caller owns the reader and advances it.
            return new AlertEventDeliveryItem(dr);
        } // GetAlertEventDeliveryItem

        #endregion
        #region Constructor(s) region:

        /// <summary>
        /// Initializes a new instance of the <see cref="AlertEventDeliveryItem"/> class.
        /// <remarks> This is a default constructor. </remarks>
        /// </summary>
        private AlertEventDeliveryItem(int alertCommunicationEventID)
        {
            // The key is set before CheckRules so the rules run against a fully initialised
            // object.
            _alertCommunicationEventID = alertCommunicationEventID;

            ValidationRules.CheckRules();
            // MarkAsChild stops direct saves through the data portal; the parent collection must
            // persist the item.
            MarkAsChild();
        } // AlertEventDeliveryItem

        /// <summary>
        /// Initializes a new instance of the <see cref="AlertEventDeliveryItem"/> class from a data reader.
        /// <remarks> This constructor is private, always use the Factory methods to create/get new objects. </remarks>
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private AlertEventDeliveryItem(SafeDataReader dr)
        {
            // MarkAsChild runs before Fetch so that the MarkOld inside Fetch acts on an object
            // already flagged as a child.
            MarkAsChild();
            Fetch(dr);
        } // AlertEventDeliveryItem

        #endregion
        #region Data Access region:

        #region Data Access - Fetch region:

        /// <summary>
        /// Loads a <see cref="AlertEventDeliveryItem"/> object from the given data reader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            // Field order is not significant, but every named column must be in the result set or
            // the reader throws.
            FetchObject(dr);
            // MarkOld clears IsNew and IsDirty, so a freshly loaded item is not re-saved unless it
            // is edited.
            MarkOld();
            // Rules run after loading, so an over-length value from the database shows up as a
            // broken rule.
            ValidationRules.CheckRules();
            FetchChildren(dr);
        } // Fetch

        /// <summary>
        /// Loads this <see cref="AlertEventDeliveryItem"/> object data.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchObject(SafeDataReader dr)
        {
            // Value properties
            _alertEventID = dr.GetInt32("AlertEventID");
            _alertCommunicationEventID = dr.GetInt32("AlertCommunicationEventID");
            // Passing the existing EmptyIsMin keeps a NULL column reading as MaxValue, the same as
            // a new item.
            _deliveryDateTime = dr.GetSmartDate("DeliveryDateTime", _deliveryDateTime.EmptyIsMin);
            _contactMechanismName = dr.GetString("ContactMechanismName");
            _deliveryAddress = dr.GetString("DeliveryAddress");
            _holdMessageForReview = dr.GetBoolean("HoldMessageForReview");
        } // FetchObject

        /// <summary>
        /// Loads the <see cref="AlertEventDeliveryItem"/> object's child objects.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchChildren(SafeDataReader dr)
        {
        } // FetchChildren

        #endregion
        #region Data Access - Insert region:

        /// <summary>
        /// Inserts a new <see cref="AlertEventDeliveryItem"/> object in the database.
        /// </summary>
        internal void Insert(SqlConnection cn, AlertEventDeliveryItems parent)
        {
            // A clean new item is skipped, so no row is written for an untouched child.
            if (!IsDirty)
                return;

            ExecuteInsert(cn, parent);
            // MarkOld comes after the procedure succeeds; if ExecuteNonQuery throws, the item
            // stays new and dirty so it can be retried.
            MarkOld();
            UpdateChildren(cn);
        } // Insert

        /// <summary>
        /// Executes Insert
        /// </summary>
        /// <param name="cn">The SqlConnection to use.</param>
        private void ExecuteInsert(SqlConnection cn, AlertEventDeliveryItems parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddAlertEventDeliveryItem";
			    // The parent is passed along but no parameter here reads it.
			    AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        } // ExecuteInsert

        /// <summary>
        /// Adds the parameters used to insert a new <see cref="AlertEventDeliveryItem"/> object in the database.
        /// </summary>
        /// <param name="cm">The SqlCommand to use.</param>
        private void AddInsertParameters(SqlCommand cm, AlertEventDeliveryItems parent)
        {
            // 0 maps to NULL, matching the AlertEventID rule.
            if (_alertEventID != 0)
                cm.Parameters.AddWithValue("@AlertEventID", _alertEventID);
            else
                cm.Parameters.AddWithValue("@AlertEventID", DBNull.Value);

            cm.Parameters.AddWithValue("@AlertCommunicationEventID", _alertCommunicationEventID);
            // DBValue yields DBNull for an empty date, so an unset delivery time is stored as
            // NULL.
            cm.Parameters.AddWithValue("@DeliveryDateTime", _deliveryDateTime.DBValue);

            // Empty strings go to the database as NULL, never as ''.
            if (_contactMechanismName.Length > 0)
                cm.Parameters.AddWithValue("@ContactMechanismName", _contactMechanismName);
            else
                cm.Parameters.AddWithValue("@ContactMechanismName", DBNull.Value);

            if (_deliveryAddress.Length > 0)
                cm.Parameters.AddWithValue("@DeliveryAddress", _deliveryAddress);
            else
                cm.Parameters.AddWithValue("@DeliveryAddress", DBNull.Value);
        } // AddInsertParameters

        #endregion
        #region Data Access - Update region:

        /// <summary>
        /// Updates in the database all changes made to the <see cref="AlertEventDeliveryItem"/> object.
        /// </summary>
        internal void Update(SqlConnection cn, AlertEventDeliveryItems parent)
        {
            // IsDirty also covers children; base.IsDirty below checks only this object's own
            // fields.
            if (!IsDirty)
                return;

            // Only this object's own changes cause a stored procedure call; child changes alone
            // still reach UpdateChildren.
            if (base.IsDirty)
            {
                ExecuteUpdate(cn, parent);
                MarkOld();
            }
            UpdateChildren(cn);
        } // Update

        /// <summary>
        /// Executes Update
        /// </summary>
        /// <param name="cn">The SqlConnection to use.</param>
        private void ExecuteUpdate(SqlConnection cn, AlertEventDeliveryItems parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateAlertEventDeliveryItem";
			    AddUpdateParameters(cm, parent); 
                cm.ExecuteNonQuery();
            }
        } // ExecuteUpdate

        /// <summary>
        /// Adds the parameters used to update the <see cref="AlertEventDeliveryItem"/> object in the database.
        /// </summary>
        /// <param name="cm">The SqlCommand to use.</param>
        private void AddUpdateParameters(SqlCommand cm, AlertEventDeliveryItems parent)
        {
            // These parameters match the insert exactly, so the update procedure must take the
            // same signature.
            if (_alertEventID != 0)
                cm.Parameters.AddWithValue("@AlertEventID", _alertEventID);
            else
                cm.Parameters.AddWithValue("@AlertEventID", DBNull.Value);

            cm.Parameters.AddWithValue("@AlertCommunicationEventID", _alertCommunicationEventID);
            cm.Parameters.AddWithValue("@DeliveryDateTime", _deliveryDateTime.DBValue);

            if (_contactMechanismName.Length > 0)
                cm.Parameters.AddWithValue("@ContactMechanismName", _contactMechanismName);
            else
                cm.Parameters.AddWithValue("@ContactMechanismName", DBNull.Value);

            if (_deliveryAddress.Length > 0)
                cm.Parameters.AddWithValue("@DeliveryAddress", _deliveryAddress);
            else
                cm.Parameters.AddWithValue("@DeliveryAddress", DBNull.Value);
        } // AddUpdateParameters

        /// <summary>
        /// Updates in the database all changes made to the <see cref="AlertEventDeliveryItem"/> object's child objects.
        /// </summary>
        private void UpdateChildren(SqlConnection cn)
        {
        } // UpdateChildren

        #endregion
        #region Data Access - Delete region:

        /// <summary>
        /// Self deletes the <see cref="AlertEventDeliveryItem"/> object from database.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            // if we're not dirty then don't update the database
            if (!IsDirty)
                return;

            // if we're new then don't update the database
            if (IsNew)
                return;

            // The row is matched on AlertCommunicationEventID alone.
            ExecuteDelete(cn);
            // MarkNew after deleting lets the same object be inserted again if it is re-added.
            MarkNew();
        } // DeleteSelf

        /// <summary>
        /// Executes Delete
        /// </summary>
        /// <param name="cn">The SqlConnection to use.</param>
        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteAlertEventDeliveryItem";
                cm.Parameters.AddWithValue("@AlertCommunicationEventID", _alertCommunicationEventID);
                cm.ExecuteNonQuery();
            }
        } // ExecuteDelete

        #endregion

        #endregion
        #region Validation and Business Rules region:

        /// <summary>
        /// Adds custom validation rules for the business object.
        /// </summary>
        private void AddCustomRules()
        {
        } // AddCustomRules

        /// <summary>
        /// Adds the maximum length rules for the string properties.
        /// </summary>
        private void AddCommonRules()
        {
            // Both limits are 255 characters and are checked on every property change and after
            // fetch, not at the database.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ContactMechanismName", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DeliveryAddress", 255));
        } // AddCommonRules

        /// <summary>
        /// Allows the set up of validation rules for this
        /// business object.
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Add "all objects rules" and "derived type specific rules"
            AddCommonRules();
            // Common rules go in first, so a custom rule added later runs after the length checks
            // for the same property.
            AddCustomRules();
        } // AddBusinessRules

        #endregion

        protected override object GetIdValue()
        {
            // Equality and list lookup in CSLA use this key, so two new items with the same ID
            // count as equal.
            return _alertCommunicationEventID;
        }
    } // AlertEventDeliveryItem
}
