/*
 * Defines a list of line-message rows and the row type. Each row carries a customer order number,
 * part number, message type, code and text, and a detail line id. Row setters are plain field
 * assignments without PropertyHasChanged, so setting one neither marks the row dirty nor runs
 * rules, and a null is stored as given. The internal factory marks each row it creates as a child.
 */
using System;
using Csla;
using System.Xml.Serialization;
using Csla.Validation;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>CSPS_LineMessageSet</summary>
    [Serializable()]
    public class CSPS_LineMessages : BusinessListBase<CSPS_LineMessages, CSPS_LineMessage>
    {
        #region Factory Methods
        /// <summary>
        /// Used by AddNew from a binding source. It builds the row through the factory, so the row
        /// is already a child, then appends it and returns it for editing.
        /// </summary>
        protected override object AddNewCore()
        {
            CSPS_LineMessage item = CSPS_LineMessage.NewCSPS_LineMessage();
            base.Add(item);
            return item;
        }

        internal static CSPS_LineMessages NewCSPS_LineMessages()
        {
            return new CSPS_LineMessages();
        }
        #endregion
    }

    /// <summary>CSPS_LineMessage</summary>
    [Serializable()]
    public class CSPS_LineMessage : BusinessBase<CSPS_LineMessage>
    {
        #region Foud Properties
        public string CustomerOrderNumber
        {
            get { return _customerOrderNumber; }
            set
            {
                // Stores the value as is, with no change tracking and no null handling, unlike the
                // PropertyHasChanged setters on the part and warehouse objects.
                _customerOrderNumber = value;
            }
        }
        private string _customerOrderNumber = string.Empty;

        public string PartNumber
        {
            get { return _partNumber; }
            set
            {
                _partNumber = value;
            }
        }
        private string _partNumber = string.Empty;

        public string LineMessageType
        {
            get { return _lineMessageType; }
            set
            {
                _lineMessageType = value;
            }
        }
        private string _lineMessageType = string.Empty;

        public string LineMessageCode
        {
            get { return _lineMessageCode; }
            set
            {
                _lineMessageCode = value;
            }
        }
        private string _lineMessageCode = string.Empty;

        public string LineMessageText
        {
            get { return _lineMessageText; }
            set
            {
                _lineMessageText = value;
            }
        }
        private string _lineMessageText = string.Empty;

        public int CustomerOrderDetailLineID
        {
            get { return _customerOrderDetailLineID; }
            set
            {
                _customerOrderDetailLineID = value;
            }
        }
        private int _customerOrderDetailLineID;
        #endregion

        #region Factory Methods
        internal static CSPS_LineMessage NewCSPS_LineMessage()
        {
            // MarkAsChild runs right after construction, so every row built here belongs to a
            // parent list and cannot be saved alone.
            CSPS_LineMessage item = new CSPS_LineMessage();
            item.MarkAsChild();
            return item;
        }
        #endregion

    }
}
