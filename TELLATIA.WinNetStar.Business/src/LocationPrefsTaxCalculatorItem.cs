/*
 * Holds one editable row of per-location, per-state tax calculator settings as a CSLA child object
 * that is saved through its parent collection. Rows come from a SafeDataReader via
 * GetLocationPrefsTaxCalculatorItem, are marked old and validated, and are written back by the
 * parent calling Insert or Update with an already open connection. Property setters normalize
 * nulls and call PropertyHasChanged only on a real change, which drives the dirty flag that Insert
 * and Update check before touching the database. Validation requires both calculator names and
 * caps three strings at 50 characters.
 */
using System;
using System.Linq;
using System.Text;
using Csla;
using Csla.Data;
using System.Data.SqlClient;
using Csla.Validation;
using System.ComponentModel;


namespace TELLATIA.WinNetStar.Business
{
    #region  LocationPrefsTaxCalculatorItem 

    /// <summary>
    /// LocationPrefsTaxCalculatorItem (editable child object).<br/>
    /// This is a generated base class of <see cref="LocationPrefsTaxCalculatorItem"/> business object.
    /// </summary>
    [global::System.Serializable]
    public class LocationPrefsTaxCalculatorItem : BusinessBase<LocationPrefsTaxCalculatorItem>
    {
       #region Data

        /// <summary>
        /// Database key of the row: loaded by FetchObject or filled from the insert procedure's
        /// output parameter, and 0 on an item not yet inserted.
        /// </summary>
        private int _databaseID;
        private int _locationID;
        /// <summary>
        /// String fields start as empty strings so the Equals calls in the setters never run on
        /// null.
        /// </summary>
        private string _stateAbbreviation = string.Empty;
        private string _nonShipToSalesTaxCalculator = string.Empty;
        private bool _nonShipToSalesUseTELLATIATaxableStatus;
        private string _shipToSalesTaxCalculator = string.Empty;
        private bool _shipToSalesUseTELLATIATaxableStatus;

        #endregion

        #region Extended Properties
        /// <summary>
        /// State is read only: it is filled only by FetchObject from the State column and is never
        /// sent back by insert or update.
        /// </summary>
        private string _state = string.Empty;
        public string State
        {
            get { return _state; }
        }
        #endregion
        #region Properties

        /// <summary>
        /// Marks DatabaseID for data binding as the key and as an identity value set by the
        /// database, so it has no setter.
        /// </summary>
        [DataObjectField(true, true)]
        public int DatabaseID
        {
            get { return _databaseID; }
        }
        public int LocationID
        {
            get { return _locationID; }
            set
            {
                // Assigning the same value does nothing; a different value goes through
                // PropertyHasChanged, which marks the object dirty and rechecks its rules so
                // Insert or Update will save it.
                if (!_locationID.Equals(value))
                {
                    _locationID = value;
                    PropertyHasChanged("LocationID");
                }
            }
        }

        public string StateAbbreviation
        {
            get { return _stateAbbreviation; }
            set
            {
                // Null is stored as an empty string, so StringRequired and the comparison below
                // see the same value for null and empty.
                if (value == null) value = string.Empty;
                if (!_stateAbbreviation.Equals(value))
                {
                    _stateAbbreviation = value;
                    PropertyHasChanged("StateAbbreviation");
                }
            }
        }
        public string NonShipToSalesTaxCalculator
        {
            get { return _nonShipToSalesTaxCalculator; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_nonShipToSalesTaxCalculator.Equals(value))
                {
                    _nonShipToSalesTaxCalculator = value;
                    PropertyHasChanged("NonShipToSalesTaxCalculator");
                }
            }
        }
        public bool NonShipToSalesUseTELLATIATaxableStatus
        {
            get { return _nonShipToSalesUseTELLATIATaxableStatus; }
            set
            {
                if (!_nonShipToSalesUseTELLATIATaxableStatus.Equals(value))
                {
                    _nonShipToSalesUseTELLATIATaxableStatus = value;
                    PropertyHasChanged("NonShipToSalesUseTELLATIATaxableStatus");
                }
            }
        }
        public string ShipToSalesTaxCalculator
        {
            get { return _shipToSalesTaxCalculator; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_shipToSalesTaxCalculator.Equals(value))
                {
                    _shipToSalesTaxCalculator = value;
                    PropertyHasChanged("ShipToSalesTaxCalculator");
                }
            }
        }
        public bool ShipToSalesUseTELLATIATaxableStatus
        {
            get { return _shipToSalesUseTELLATIATaxableStatus; }
            set
            {
                if (!_shipToSalesUseTELLATIATaxableStatus.Equals(value))
                {
                    _shipToSalesUseTELLATIATaxableStatus = value;
                    PropertyHasChanged("ShipToSalesUseTELLATIATaxableStatus");
                }
            }
        }
        #endregion


        #region  Business Rules

        /// <summary>
        /// Returns override value of the ID property.
        /// </summary>
        protected override object GetIdValue()
        {
            // The database key serves as the object's identity value, so items not yet inserted
            // all report 0.
            return _databaseID;
        }

        /// <summary>
        /// Adds the business rules.
        /// </summary>
        void AddCustomRules()
        {
        }

        void AddCommonRules()
        {
            // StateAbbreviation has only a length limit and may stay empty, while both calculator
            // names are required and limited to 50 characters; for example, a 51-character ship-to
            // calculator name breaks a rule and makes the item invalid.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("StateAbbreviation", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "NonShipToSalesTaxCalculator");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("NonShipToSalesTaxCalculator", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "ShipToSalesTaxCalculator");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ShipToSalesTaxCalculator", 50));
        }

        /// <summary>
        /// Allows the set the properties of the rule.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }
        #endregion


        #region  Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LocationPrefsTaxCalculatorItem"/> class.
        /// </summary>
        /// <remarks> Use factory methods and DataPortal.Create() to create a new instance of this type.</remarks>
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        private LocationPrefsTaxCalculatorItem()
        {
            // Rules run at once on a new item, so with both calculator names still empty it starts
            // invalid until both are set.
            ValidationRules.CheckRules();
            // As a child, the item is saved only through its parent collection and cannot be saved
            // on its own.
            MarkAsChild();
        }

        #endregion


        #region  Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="LocationPrefsTaxCalculatorItem"/> object, initialized with default values.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static LocationPrefsTaxCalculatorItem NewLocationPrefsTaxCalculatorItem()
        {
            return new LocationPrefsTaxCalculatorItem();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="LocationPrefsTaxCalculatorItem"/> object, based on given parameters.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        internal static LocationPrefsTaxCalculatorItem GetLocationPrefsTaxCalculatorItem(SafeDataReader dr)
        {
            return new LocationPrefsTaxCalculatorItem(dr);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LocationPrefsTaxCalculatorItem"/> class.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        private LocationPrefsTaxCalculatorItem(SafeDataReader dr)
        {
            // Prevent direct creation
            MarkAsChild();
            // Loading goes through Fetch, which marks the item old, so a row just read from the
            // database is not treated as new.
            Fetch(dr);
        }

        #endregion


         
        #region  Common Data Access

        /// <summary>
        /// Loads <see cref="LocationPrefsTaxCalculatorItem"/> object from the given safedatareader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // MarkOld comes before CheckRules so the loaded values count as saved, while rule
            // results still reflect the stored data, such as a stored empty calculator name.
            MarkOld();
            ValidationRules.CheckRules();

            // child Objects
            FetchChildren(dr);

        }

        /// <summary>
        /// Loads object data from the database.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            // Column names must match the result set; SafeDataReader returns 0, empty string or
            // false for database nulls instead of throwing.
            _databaseID = dr.GetInt32("DatabaseID");
            _locationID = dr.GetInt32("LocationID");
            _stateAbbreviation = dr.GetString("StateAbbreviation");
            _state = dr.GetString("State");
            _nonShipToSalesTaxCalculator = dr.GetString("NonShipToSalesTaxCalculator");
            _nonShipToSalesUseTELLATIATaxableStatus = dr.GetBoolean("NonShipToSalesUseTELLATIATaxableStatus");
            _shipToSalesTaxCalculator = dr.GetString("ShipToSalesTaxCalculator");
            _shipToSalesUseTELLATIATaxableStatus = dr.GetBoolean("ShipToSalesUseTELLATIATaxableStatus");
        }

        /// <summary>
        /// Loads the object with the children data .
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
		}
        #endregion


        #region  DataPortal methods and child methods

        #region  Insert

        /// <summary>
        /// Inserts the current <see cref="LocationPrefsTaxCalculatorItem"/> object in the database.
        /// </summary>
        internal void Insert(SqlConnection cn, LocationPrefsTaxCalculatorItems parent)
        {
            // A clean item is skipped, and no insert command runs for it.
            if (!IsDirty) return;
            ExecuteInsert(cn, parent);
            // After the insert the item is marked old, so the parent's next save routes it to
            // Update instead of inserting it again.
            MarkOld();
            UpdateChildren(cn);
        }

        /// <summary>
        /// Insert the current <see cref="LocationPrefsTaxCalculatorItem"/> object in the database.
        /// </summary>
        private void ExecuteInsert(SqlConnection cn, LocationPrefsTaxCalculatorItems parent)
        {
            // The connection belongs to the caller, who opens and disposes it; only the command is
            // disposed here.
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddLocationPrefsTaxCalculatorItem";

                AddInsertParameters(cm, parent);

                cm.ExecuteNonQuery();
                // The output parameter is read after execution; the cast expects the procedure to
                // have set an int, and a null value would throw here.
                _databaseID = (int)cm.Parameters["@NewDatabaseID"].Value;

            }
        }

        private void AddInsertParameters(SqlCommand cm, LocationPrefsTaxCalculatorItems parent)
        {
            cm.Parameters.AddWithValue("@LocationID", _locationID);
            cm.Parameters.AddWithValue("@StateAbbreviation", _stateAbbreviation);
            cm.Parameters.AddWithValue("@NonShipToSalesTaxCalculator", _nonShipToSalesTaxCalculator);
            cm.Parameters.AddWithValue("@NonShipToSalesUseTELLATIATaxableStatus", _nonShipToSalesUseTELLATIATaxableStatus);
            cm.Parameters.AddWithValue("@ShipToSalesTaxCalculator", _shipToSalesTaxCalculator);
            cm.Parameters.AddWithValue("@ShipToSalesUseTELLATIATaxableStatus", _shipToSalesUseTELLATIATaxableStatus);
            // Adding the parameter with the int field gives it an int type; the next line turns it
            // into an output so the new key can be read after the call.
            cm.Parameters.AddWithValue("@NewDatabaseID", _databaseID);
            cm.Parameters["@NewDatabaseID"].Direction = System.Data.ParameterDirection.Output;
        }
        #endregion
        #region  Update

        /// <summary>
        /// Updates in the database all changes made to the <see cref="LocationPrefsTaxCalculatorItem"/> object.
        /// </summary>
        internal void Update(SqlConnection cn, LocationPrefsTaxCalculatorItems parent)
        {
            if (!IsDirty) return;

            if (IsDirty)
            {
                // ExecuteUpdate writes all editable fields, and MarkOld then clears the dirty flag
                // so an unchanged item is skipped on the next save.
                ExecuteUpdate(cn, parent);
                MarkOld();
            }
            UpdateChildren(cn);
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="LocationPrefsTaxCalculatorItem"/> object.
        /// </summary>
        private void ExecuteUpdate(SqlConnection cn, LocationPrefsTaxCalculatorItems parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateLocationPrefsTaxCalculation";

                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm, LocationPrefsTaxCalculatorItems parent)
        {
            // The row to update is found by DatabaseID, which this call sends and does not change.
            cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
            cm.Parameters.AddWithValue("@LocationID", _locationID);
            cm.Parameters.AddWithValue("@StateAbbreviation", _stateAbbreviation);
            cm.Parameters.AddWithValue("@NonShipToSalesTaxCalculator", _nonShipToSalesTaxCalculator);
            cm.Parameters.AddWithValue("@NonShipToSalesUseTELLATIATaxableStatus", _nonShipToSalesUseTELLATIATaxableStatus);
            cm.Parameters.AddWithValue("@ShipToSalesTaxCalculator", _shipToSalesTaxCalculator);
            cm.Parameters.AddWithValue("@ShipToSalesUseTELLATIATaxableStatus", _shipToSalesUseTELLATIATaxableStatus);
        }
        #endregion

        /// <summary>
        /// Updates all child objects in the database.
        /// </summary>
        /// <param name="cn">The connection to use.</param>
        private void UpdateChildren(SqlConnection cn)
        {
        }

        #endregion

      }

    #endregion
}
