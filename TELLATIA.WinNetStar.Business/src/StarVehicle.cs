/*
 * Holds the identity, model text, fleet id, two distance readings and warranty start date of a
 * STAR repair-order vehicle as plain get/set properties.
 */
using System;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// The vehicle of a STAR repair order.
    /// </summary>
    public class StarVehicle
    {
        #region Data Members
        string _vehicleID;
        string _modelDescription;
        string _fleetID;
        /// <summary>
        /// The distances are decimals, so fractional readings are kept; no unit is attached to them
        /// here.
        /// </summary>
        decimal _deliveryDistanceMesaure;
        decimal _inDistanceMeasure;
        /// <summary>
        /// A vehicle whose warranty start date is never set keeps default(DateTime), which is
        /// DateTime.MinValue, and not a null or empty date.
        /// </summary>
        DateTime _warrantyStartDate;
        #endregion
        #region Properties
        public string VehicleID
        {
            get { return _vehicleID; }
            set { _vehicleID = value; }
        }
        public string ModelDescription
        {
            get { return _modelDescription; }
            set { _modelDescription = value; }
        }
        public string FleetID
        {
            get { return _fleetID; }
            set { _fleetID = value; }
        }
        public decimal DeliveryDistanceMesaure
        {
            get { return _deliveryDistanceMesaure; }
            set { _deliveryDistanceMesaure = value; }
        }
        public decimal InDistanceMeasure
        {
            get { return _inDistanceMeasure; }
            set { _inDistanceMeasure = value; }
        }
        public DateTime WarrantyStartDate
        {
            get { return _warrantyStartDate; }
            set { _warrantyStartDate = value; }
        }
        #endregion
    }
}
