/*
 * Carries a BOAT result: a return code and description, order number, line, sub-line, date and
 * type, a part with its description, a quantity and a message. It also holds a child list of BOAT
 * lines, which its field initializer creates once and which is exposed only through a getter.
 */
using System;
using Csla;
using System.Xml.Serialization;
using Csla.Validation;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>CSPS_BOATInformation</summary>
    [Serializable()]
    public class CSPS_BOATInformation : BusinessBase<CSPS_BOATInformation>
    {
        #region Parent/Child Methods
        public CSPS_OpenOrderDetailBOATLines BOATLines
        {
            get { return _boatLines; }
        }
        private CSPS_OpenOrderDetailBOATLines _boatLines = CSPS_OpenOrderDetailBOATLines.NewCSPS_OpenOrderDetailBOATLines();
        #endregion

        #region Foud Properties
        /// <summary>
        /// These auto-properties bypass PropertyHasChanged, so setting one neither marks the object
        /// dirty nor runs any rule.
        /// </summary>
        public string ReturnCode { get; set; } = string.Empty;

        public string ReturnDescrpition { get; set; } = string.Empty;

        public string OrderNumber { get; set; } = string.Empty;

        public int OrderLine { get; set; }

        public int SubLineNumber { get; set; }

        public DateTime OrderDate { get; set; }

        public int OrderType { get; set; }

        public string OrderTypeDescription { get; set; } = string.Empty;

        public string Part { get; set; } = string.Empty;

        public string PartDescription { get; set; } = string.Empty;

        public int BoatQuantity { get; set; }

        public string BoatMessage { get; set; } = string.Empty;

        #endregion

    }
}
