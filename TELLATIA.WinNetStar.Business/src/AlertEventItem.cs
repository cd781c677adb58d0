/*
 * Holds one read-only alert event row together with descriptions of its alert, type, category and
 * variable, plus the delivery items that belong to it. AlertEventItems creates each instance
 * through GetAlertEventItem with a reader positioned on a row, and FetchObject copies every column
 * by name into private fields that only getters expose. Delivery items do not come from that row:
 * the list later calls LoadChild once per row of a second result set to append them to the child
 * list, which starts empty.
 */
using System;
using System.Text;
using Csla;
using Csla.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class AlertEventItem : ReadOnlyBase<AlertEventItem>
    {

        #region Business Properties and Methods

        /// <summary>
        /// Fields are set only by FetchObject; no property has a setter, so values never change
        /// after the object is built.
        /// </summary>
        private int _alertEventID = 0;
        /// <summary>
        /// Marks AlertEventID for data-bound components as the primary key and not an identity
        /// column, matching the value GetIdValue returns.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int AlertEventID
        {
            get { return _alertEventID; }
        }

        private int _alertID = 0;
        public int AlertID
        {
            get { return _alertID; }
        }

        private int _alertTypeID = 0;
        public int AlertTypeID
        {
            get { return _alertTypeID; }
        }

        private bool _alertInactive = false;
        public bool AlertInactive
        {
            get { return _alertInactive; }
        }

        private string _includedLocations = string.Empty;
        public string IncludedLocations
        {
            get { return _includedLocations; }
        }

        /// <summary>
        /// SmartDate(false) makes an empty date mean the maximum date rather than the minimum, and
        /// FetchObject passes that same choice on, so a null CreatedTime column gives CreatedTime
        /// equal to DateTime.MaxValue and an empty CreatedTimeString.
        /// </summary>
        private SmartDate _createdTime = new SmartDate(false);
        public DateTime CreatedTime
        {
            get { return _createdTime.Date; }
        }

        /// <summary>
        /// Date as SmartDate formats it as text; an empty string when the column was null.
        /// </summary>
        public string CreatedTimeString
        {
            get { return _createdTime.Text; }
        }

        private string _createdProcess = string.Empty;
        public string CreatedProcess
        {
            get { return _createdProcess; }
        }

        private string _userName = string.Empty;
        public string UserName
        {
            get { return _userName; }
        }

        private string _alertSystemMessage = string.Empty;
        public string AlertSystemMessage
        {
            get { return _alertSystemMessage; }
        }

        private string _alertCustomMessage = string.Empty;
        public string AlertCustomMessage
        {
            get { return _alertCustomMessage; }
        }

        private bool _alertRecurring = false;
        public bool AlertRecurring
        {
            get { return _alertRecurring; }
        }

        private string _eligibleParty = string.Empty;
        public string EligibleParty
        {
            get { return _eligibleParty; }
        }

        private int _eligiblePartyID = 0;
        public int EligiblePartyID
        {
            get { return _eligiblePartyID; }
        }

        private string _variableIDs = string.Empty;
        public string VariableIDs
        {
            get { return _variableIDs; }
        }

        private string _variableValues = string.Empty;
        public string VariableValues
        {
            get { return _variableValues; }
        }

        private string _limitType = string.Empty;
        public string LimitType
        {
            get { return _limitType; }
        }

        private string _limitValue = string.Empty;
        public string LimitValue
        {
            get { return _limitValue; }
        }

        private string _customMessage = string.Empty;
        public string CustomMessage
        {
            get { return _customMessage; }
        }

        private bool _temporaryHold = false;
        public bool TemporaryHold
        {
            get { return _temporaryHold; }
        }

        private string _contactMechanismID = string.Empty;
        public string ContactMechanismID
        {
            get { return _contactMechanismID; }
        }

        private bool _holdMessageForReview = false;
        public bool HoldMessageForReview
        {
            get { return _holdMessageForReview; }
        }

        private int _testFrequency = 0;
        public int TestFrequency
        {
            get { return _testFrequency; }
        }

        private string _testFrequencyDescription = string.Empty;
        public string TestFrequencyDescription
        {
            get { return _testFrequencyDescription; }
        }

        private string _alertTypeDescription = string.Empty;
        public string AlertTypeDescription
        {
            get { return _alertTypeDescription; }
        }

        private int _alertTypeCategory = 0;
        public int AlertTypeCategory
        {
            get { return _alertTypeCategory; }
        }

        private string _alertTypeCategoryDescription = string.Empty;
        public string AlertTypeCategoryDescription
        {
            get { return _alertTypeCategoryDescription; }
        }


        private int _variableType = 0;
        public int VariableType
        {
            get { return _variableType; }
        }

        private string _variableTypeDescription = string.Empty;
        public string VariableTypeDescription
        {
            get { return _variableTypeDescription; }
        }

        private string _systemMessage = string.Empty;
        public string SystemMessage
        {
            get { return _systemMessage; }
        }

        private string _allowUserToAdd = string.Empty;
        public string AllowUserToAdd
        {
            get { return _allowUserToAdd; }
        }

        private bool _needsTemporaryHold = false;
        public bool NeedsTemporaryHold
        {
            get { return _needsTemporaryHold; }
        }


        private int _companyID = 0;
        public int CompanyID
        {
            get { return _companyID; }
        }

        //Child
        private AlertEventDeliveryItems _alertEventDeliveryItems = AlertEventDeliveryItems.NewAlertEventDeliveryItems();
        /// <summary>
        /// Starts as an empty editable list and is filled only through LoadChild; the getter
        /// returns that same instance, so callers see every row appended to it.
        /// </summary>
        public AlertEventDeliveryItems AlertEventDeliveryItems
        {
            get { return _alertEventDeliveryItems; }
        }

        #endregion

        #region Factory Methods

        #endregion

        #region Common

        #endregion

        #region Data Access

        #region Shared Factory Methods

        /// <summary>
        /// The event id is the identity CSLA uses to identify and compare this object.
        /// </summary>
        protected override object GetIdValue()
        {
            return _alertEventID;
        }

        /// <summary>
        /// The reader must already be advanced to the row; the new instance reads the current row
        /// and never calls Read itself.
        /// </summary>
        internal static AlertEventItem GetAlertEventItem(SafeDataReader dr)
        {
            return new AlertEventItem(dr);
        }

        #endregion

        #region Constructors

        private AlertEventItem(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region DataPortal

        /// <summary>
        /// Row columns are copied first, then FetchChildren runs, which reads nothing; delivery
        /// items arrive separately through LoadChild.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }

        /// <summary>
        /// SafeDataReader turns database nulls into 0, false or an empty string, so a null column
        /// leaves the same value as the field initializer. Every column named here must exist in
        /// the result set, or the lookup by name throws.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _alertEventID = dr.GetInt32("AlertEventID");
            _alertID = dr.GetInt32("AlertID");
            _alertTypeID = dr.GetInt32("AlertTypeID");
            _alertInactive = dr.GetBoolean("AlertInactive");
            _includedLocations = dr.GetString("IncludedLocations");
            _createdTime = dr.GetSmartDate("CreatedTime", _createdTime.EmptyIsMin);
            _createdProcess = dr.GetString("CreatedProcess");
            _userName = dr.GetString("UserName");
            _alertSystemMessage = dr.GetString("AlertSystemMessage");
            _alertCustomMessage = dr.GetString("AlertCustomMessage");
            _alertRecurring = dr.GetBoolean("AlertRecurring");
            _eligibleParty = dr.GetString("EligibleParty");
            _eligiblePartyID = dr.GetInt32("EligiblePartyID");
            _variableIDs = dr.GetString("VariableIDs");
            _variableValues = dr.GetString("VariableValues");
            _limitType = dr.GetString("LimitType");
            _limitValue = dr.GetString("LimitValue");
            _customMessage = dr.GetString("CustomMessage");
            _temporaryHold = dr.GetBoolean("TemporaryHold");
            _contactMechanismID = dr.GetString("ContactMechanismID");
            _holdMessageForReview = dr.GetBoolean("HoldMessageForReview");
            _testFrequency = dr.GetInt32("TestFrequency");
            _testFrequencyDescription = dr.GetString("TestFrequencyDescription");
            _alertTypeDescription = dr.GetString("AlertTypeDescription");
            _alertTypeCategory = dr.GetInt32("AlertTypeCategory");
            _alertTypeCategoryDescription = dr.GetString("AlertTypeCategoryDescription");
            _variableType = dr.GetInt32("VariableType");
            _variableTypeDescription = dr.GetString("VariableTypeDescription");
            _systemMessage = dr.GetString("SystemMessage");
            _allowUserToAdd = dr.GetString("AllowUserToAdd");
            _needsTemporaryHold = dr.GetBoolean("NeedsTemporaryHold");
            _companyID = dr.GetInt32("CompanyID");
        }

        /// <summary>
        /// Delivery rows are not part of this reader row, so nothing is loaded here.
        /// </summary>
        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// Called by AlertEventItems for each second-result-set row whose AlertEventID matches this
        /// event; the row becomes a new delivery item at the end of the child list, so children
        /// keep their result-set order.
        /// </summary>
        internal void LoadChild(SafeDataReader dr)
        {
            _alertEventDeliveryItems.Add(AlertEventDeliveryItem.GetAlertEventDeliveryItem(dr));
        }



        #endregion

        #endregion

    }

}
