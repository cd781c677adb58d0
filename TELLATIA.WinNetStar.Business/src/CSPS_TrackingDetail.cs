using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// CSPS_TrackingDetail (editable child object).<br/>
    /// This is a generated <see cref="CSPS_TrackingDetail"/> business object.
    /// </summary>
    [Serializable]
    public class CSPS_TrackingDetail : BusinessBase<CSPS_TrackingDetail>
    {
        #region State Fields

        /// <summary>
        /// The Id is returned by GetIdValue, so it is the identity that CSLA uses for Equals and
        /// for hash-based lookups of this object.
        /// </summary>
        private int _id = default(int);
        private string _carrierCode = string.Empty;
        private string _carrierName = string.Empty;
        private string _destination = string.Empty;
        /// <summary>
        /// Date fields start at DateTime.MinValue rather than null, so an unset date cannot be told
        /// apart from a real value of that day.
        /// </summary>
        private DateTime _expectedDeliveryDate = default(DateTime);
        private DateTime _lastScanDate = default(DateTime);
        private string _lastScanLocation = string.Empty;
        private DateTime _shipDate = default(DateTime);
        private string _status = string.Empty;
        private string _trackingNumber = string.Empty;

        #endregion

        #region Business Properties

        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        /// <value>The Id.</value>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Gets or sets the Carrier Code.
        /// </summary>
        /// <value>The Carrier Code.</value>
        public string CarrierCode
        {
            get { return _carrierCode; }
            set { _carrierCode = value; }
        }

        /// <summary>
        /// Gets or sets the Carrier Name.
        /// </summary>
        /// <value>The Carrier Name.</value>
        public string CarrierName
        {
            get { return _carrierName; }
            set { _carrierName = value; }
        }

        /// <summary>
        /// Gets or sets the Destination.
        /// </summary>
        /// <value>The Destination.</value>
        public string Destination
        {
            get { return _destination; }
            set { _destination = value; }
        }

        /// <summary>
        /// Gets or sets the Expected Delivery Date.
        /// </summary>
        /// <value>The Expected Delivery Date.</value>
        public DateTime ExpectedDeliveryDate
        {
            get { return _expectedDeliveryDate; }
            set { _expectedDeliveryDate = value; }
        }

        /// <summary>
        /// Gets or sets the Last Scan Date.
        /// </summary>
        /// <value>The Last Scan Date.</value>
        public DateTime LastScanDate
        {
            get { return _lastScanDate; }
            set { _lastScanDate = value; }
        }

        /// <summary>
        /// Gets or sets the Last Scan Location.
        /// </summary>
        /// <value>The Last Scan Location.</value>
        public string LastScanLocation
        {
            get { return _lastScanLocation; }
            set { _lastScanLocation = value; }
        }

        /// <summary>
        /// Gets or sets the Ship Date.
        /// </summary>
        /// <value>The Ship Date.</value>
        public DateTime ShipDate
        {
            get { return _shipDate; }
            set { _shipDate = value; }
        }

        /// <summary>
        /// Gets or sets the Status.
        /// </summary>
        /// <value>The Status.</value>
        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// Gets or sets the Tracking Number.
        /// </summary>
        /// <value>The Tracking Number.</value>
        public string TrackingNumber
        {
            get { return _trackingNumber; }
            set { _trackingNumber = value; }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// The factory is internal, so only code in this assembly can create instances; the extra C
        /// in the name must be kept as it is when calling it.
        /// </summary>
        internal static CSPS_TrackingDetail NewCCSPS_TrackingDetail()
        {
            return new CSPS_TrackingDetail();
        }

        /// <summary>
        /// The private constructor forces creation through the factory. Rules are checked before
        /// MarkAsChild, so the new object starts out with its validation state already set.
        /// </summary>
        private CSPS_TrackingDetail()
        {
            // Prevent direct creation
            ValidationRules.CheckRules();
            // Marking the object as a child means it is saved through its parent, not on its own,
            // and it cannot be saved directly through the data portal.
            MarkAsChild();
        }

        #endregion
        
        #region Overrides

        /// <summary>
        /// Returns the Id value.
        /// </summary>
        protected override object GetIdValue()
        {
            // Two instances with the same Id compare as equal. New objects all carry 0 until an Id
            // is assigned.
            return _id;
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
        /// Common rules are added before custom rules, so custom rules come later in the rule list.
        /// Both are empty, so no validation runs.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

    }
}
