/*
 * Holds the id, description and allowed and actual hours of one labor operation of a STAR warranty
 * claim as a plain mutable object; each property simply reads or writes its field.
 */
using System;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// One labor operation of a STAR warranty claim.
    /// </summary>
    public class STARLaborItem
    {
        #region Data Members
        /// <summary>
        /// Nothing is checked or derived: the two strings start null and both hour values zero
        /// until set.
        /// </summary>
        string _operationID;
        string _operationDescription;
        decimal _allowedHours;
        decimal _actualHours;
        #endregion
        #region Properties
        public string OperationID
        {
            get { return _operationID; }
            set { _operationID = value; }
        }
        public string OperationDescription
        {
            get { return _operationDescription; }
            set { _operationDescription = value; }
        }
        public decimal AllowedHours
        {
            get { return _allowedHours; }
            set { _allowedHours = value; }
        }
        public decimal ActualHours
        {
            get { return _actualHours; }
            set { _actualHours = value; }
        }
        #endregion
    }
}
