using System;
using System.ComponentModel;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// AlertListItem (<see cref="ReadOnlyBase"/>)
    /// </summary>
    [Serializable()]
    public class AlertListItem : ReadOnlyBase<AlertListItem>
    {
        #region Fields declaration region:

        /// <summary>
        /// The ID is read from the AlertID column, and GetIdValue uses it for equality.
        /// </summary>
        private int _id;
        private int _typeID;
        private string _typeDescription = string.Empty;
        /// <summary>
        /// No column is read into this field, so it always stays an empty string.
        /// </summary>
        private string _alertCategoryDescription = string.Empty;
        private int _companyID;
        private bool _inactive;
        private string _includedLocations = string.Empty;
        private bool _recurring;
        private string _eligibleParty = string.Empty;
        private int _eligiblePartyID;
        private int _variableType;
        private string _variableTypeDescription = string.Empty;
        private string _variableIDs = string.Empty;
        private string _variableValues = string.Empty;
        private string _limitType = string.Empty;
        private string _limitValue = string.Empty;
        private string _systemMessage = string.Empty;
        private string _customMessage = string.Empty;
        private bool _temporaryHold;
        /// <summary>
        /// The ID is stored as a string here but as an int in AlertEmailAddress; converting between
        /// them needs parsing.
        /// </summary>
        private string _contactMechanismID = string.Empty;
        private string _communicationValue = string.Empty;
        private bool _holdMessageForReview;
        private int _testFrequency;
        private string _testFrequencyDescription = string.Empty;

        #endregion

        #region Properties declaration region:

        /// <summary>
        /// Gets the ID property.
        /// </summary>
        /// <value>The value of the ID property.</value>
        [DataObjectField(true, true)]
        public int ID
        {
            get
            {
                return _id;
            }
        } // ID

        /// <summary>
        /// Gets the TypeID property.
        /// </summary>
        /// <value>The value of the TypeID property.</value>
        public int TypeID
        {
            get
            {
                return _typeID;
            }
        } // TypeID

        /// <summary>
        /// Gets the TypeDescription property.
        /// </summary>
        /// <value>The value of the TypeDescription property.</value>
        public string AlertTypeDescription
        {
            get
            {
                return _typeDescription;
            }
        } // AlertTypeDescription

        /// <summary>
        /// Gets the AlertCategoryDescription property.
        /// </summary>
        /// <value>The value of the AlertCategoryDescription property.</value>
        public string AlertCategoryDescription
        {
            get
            {
                return _alertCategoryDescription;
            }
        } // AlertCategoryDescription

        /// <summary>
        /// Gets the CompanyID property.
        /// </summary>
        /// <value>The value of the CompanyID property.</value>
        public int CompanyID
        {
            get
            {
                return _companyID;
            }
        } // CompanyID

        /// <summary>
        /// Gets the Inactive property.
        /// </summary>
        /// <value>The value of the Inactive property.</value>
        public bool Inactive
        {
            get
            {
                return _inactive;
            }
        } // Inactive

        /// <summary>
        /// Gets the IncludedLocations property.
        /// </summary>
        /// <value>The value of the IncludedLocations property.</value>
        public string IncludedLocations
        {
            get
            {
                return _includedLocations;
            }
        } // IncludedLocations

        /// <summary>
        /// Gets the Recurring property.
        /// </summary>
        /// <value>The value of the Recurring property.</value>
        public bool Recurring
        {
            get
            {
                return _recurring;
            }
        } // Recurring

        /// <summary>
        /// Gets the EligibleParty property.
        /// </summary>
        /// <value>The value of the EligibleParty property.</value>
        public string EligibleParty
        {
            get
            {
                return _eligibleParty;
            }
        } // EligibleParty

        /// <summary>
        /// Gets the EligiblePartyID property.
        /// </summary>
        /// <value>The value of the EligiblePartyID property.</value>
        public int EligiblePartyID
        {
            get
            {
                return _eligiblePartyID;
            }
        } // EligiblePartyID

        /// <summary>
        /// Gets the VariableType property.
        /// </summary>
        /// <value>The value of the VariableType property.</value>
        public int VariableType
        {
            get
            {
                return _variableType;
            }
        } // VariableType

        /// <summary>
        /// Gets the VariableTypeDescription property.
        /// </summary>
        /// <value>The value of the VariableTypeDescription property.</value>
        public string VariableTypeDescription
        {
            get
            {
                return _variableTypeDescription;
            }
        } // VariableTypeDescription

        /// <summary>
        /// Gets the VariableIDs property.
        /// </summary>
        /// <value>The value of the VariableIDs property.</value>
        public string VariableIDs
        {
            get
            {
                return _variableIDs;
            }
        } // VariableIDs

        /// <summary>
        /// Gets the VariableValues property.
        /// </summary>
        /// <value>The value of the VariableValues property.</value>
        public string VariableValues
        {
            get
            {
                return _variableValues;
            }
        } // VariableValues

        /// <summary>
        /// Gets the LimitType property.
        /// </summary>
        /// <value>The value of the LimitType property.</value>
        public string LimitType
        {
            get
            {
                return _limitType;
            }
        } // LimitType

        /// <summary>
        /// Gets the LimitValue property.
        /// </summary>
        /// <value>The value of the LimitValue property.</value>
        public string LimitValue
        {
            get
            {
                return _limitValue;
            }
        } // LimitValue

        /// <summary>
        /// Gets the SystemMessage property.
        /// </summary>
        /// <value>The value of the SystemMessage property.</value>
        public string SystemMessage
        {
            get
            {
                return _systemMessage;
            }
        } // SystemMessage

        /// <summary>
        /// Gets the CustomMessage property.
        /// </summary>
        /// <value>The value of the CustomMessage property.</value>
        public string CustomMessage
        {
            get
            {
                return _customMessage;
            }
        } // CustomMessage

        /// <summary>
        /// Gets the TemporaryHold property.
        /// </summary>
        /// <value>The value of the TemporaryHold property.</value>
        public bool TemporaryHold
        {
            get
            {
                return _temporaryHold;
            }
        } // TemporaryHold

        /// <summary>
        /// Gets the ContactMechanismID property.
        /// </summary>
        /// <value>The value of the ContactMechanismID property.</value>
        public string ContactMechanismID
        {
            get
            {
                return _contactMechanismID;
            }
        } // ContactMechanismID

        /// <summary>
        /// Gets the CommunicationValue property.
        /// </summary>
        /// <value>The value of the CommunicationValue property.</value>
        public string CommunicationValue
        {
            get
            {
                return _communicationValue;
            }
        } // CommunicationValue

        /// <summary>
        /// Gets the HoldMessageForReview property.
        /// </summary>
        /// <value>
        /// The value of the HoldMessageForReview property.
        /// </value>
        public bool HoldMessageForReview
        {
            get
            {
                return _holdMessageForReview;
            }
        } // HoldMessageForReview

        /// <summary>
        /// Gets the TestFrequency property.
        /// </summary>
        /// <value>The value of the TestFrequency property.</value>
        public int TestFrequency
        {
            get
            {
                return _testFrequency;
            }
        } // TestFrequency

        /// <summary>
        /// Gets the TestFrequencyDescription property.
        /// </summary>
        /// <value>The value of the TestFrequencyDescription property.</value>
        public string TestFrequencyDescription
        {
            get
            {
                return _testFrequencyDescription;
            }
        } // TestFrequencyDescription

        #endregion

        #region Data Access region:

        #region Data Access - Fetch region:

        /// <summary>
        /// Loads a <see cref="AlertListItem"/> object from the given data reader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        } // Fetch

        /// <summary>
        /// Loads this <see cref="AlertListItem"/> object data.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchObject(SafeDataReader dr)
        {
            // Value properties
            _id = dr.GetInt32("AlertID");
            _typeID = dr.GetInt32("AlertTypeID");
            _typeDescription = dr.GetString("AlertTypeDescription");
            _companyID = dr.GetInt32("CompanyID");
            // The column names differ from the property names (AlertInactive, AlertRecurring);
            // renaming a column in the procedure breaks this mapping.
            _inactive = dr.GetBoolean("AlertInactive");
            _includedLocations = dr.GetString("IncludedLocations");
            _recurring = dr.GetBoolean("AlertRecurring");
            _eligibleParty = dr.GetString("EligibleParty");
            _eligiblePartyID = dr.GetInt32("EligiblePartyID");
            _variableType = dr.GetInt32("VariableType");
            _variableTypeDescription = dr.GetString("VariableTypeDescription");
            _variableIDs = dr.GetString("VariableIDs");
            _variableValues = dr.GetString("VariableValues");
            _limitType = dr.GetString("LimitType");
            _limitValue = dr.GetString("LimitValue");
            _systemMessage = dr.GetString("SystemMessage");
            _customMessage = dr.GetString("CustomMessage");
            _temporaryHold = dr.GetBoolean("TemporaryHold");
            // GetString is used, so the procedure must return this column as text; a numeric
            // column would throw an InvalidCastException.
            _contactMechanismID = dr.GetString("ContactMechanismID");
            _communicationValue = dr.GetString("CommunicationValue");
            _testFrequency = dr.GetInt32("TestFrequency");
            _testFrequencyDescription = dr.GetString("TestFrequencyDescription");
            _holdMessageForReview = dr.GetBoolean("HoldMessageForReview");
        } // FetchObject

        /// <summary>
        /// Loads the <see cref="AlertListItem"/> object's child objects.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchChildren(SafeDataReader dr)
        {
        } // FetchChildren

        #endregion

        #endregion

        #region Factory methods region:

        /// <summary>
        /// Factory method. Loads a <see cref="AlertListItem"/> object from a data reader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <returns>A reference to the fetched <see cref="AlertListItem"/> object.</returns>
        internal static AlertListItem GetAlertListItem(SafeDataReader dr)
        {
            return new AlertListItem(dr);
        } // GetAlertListItem

        #endregion

        protected override object GetIdValue()
        {
            return _id;
        }

        #region Constructor(s) region:

        /// <summary>
        /// Initializes a new instance of the <see cref="AlertListItem"/> class from a data reader.
        /// <remarks> This constructor is private, always use the Factory methods to create/get new objects. </remarks>
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private AlertListItem(SafeDataReader dr)
        {
            // Only reads the current row; the list's loop advances the reader.
            Fetch(dr);
        } // AlertListItem

        #endregion
    } // AlertListItem
}
