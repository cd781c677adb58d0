/*
 * Keeps a list of header messages, each with an order number and a code, text and type. AddNewCore
 * builds entries through the item factory, which marks each as a child before it joins the list.
 * Item setters assign directly, so edits are not tracked as dirty, trigger no rules, and keep null
 * as given.
 */
using System;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>CSPS_HeaderMessages</summary>
    [Serializable()]
    public class CSPS_HeaderMessages : BusinessListBase<CSPS_HeaderMessages, CSPS_HeaderMessage>
    {
        #region Factory Methods
        /// <summary>
        /// Runs when a bound list calls AddNew, so rows added that way are children from the start.
        /// </summary>
        protected override object AddNewCore()
        {
            CSPS_HeaderMessage item = CSPS_HeaderMessage.NewCSPS_HeaderMessage();
            base.Add(item);
            return item;
        }

        internal static CSPS_HeaderMessages NewCSPS_HeaderMessages()
        {
            return new CSPS_HeaderMessages();
        }
        #endregion
    }

    /// <summary>CSPS_HeaderMessage</summary>
    [Serializable()]
    public class CSPS_HeaderMessage : BusinessBase<CSPS_HeaderMessage>
    {
        #region Properties
        public string CustomerOrderNumber
        {
            get { return _customerOrderNumber; }
            set
            {
                _customerOrderNumber = value;
            }
        }
        private string _customerOrderNumber = string.Empty;

        public string HeaderMessageCode
        {
            get { return _headerMessageCode; }
            set
            {
                _headerMessageCode = value;
            }
        }
        private string _headerMessageCode = string.Empty;

        public string HeaderMessageText
        {
            get { return _headerMessageText; }
            set
            {
                _headerMessageText = value;
            }
        }
        private string _headerMessageText = string.Empty;

        /// <summary>
        /// The type is free text; nothing here limits it to a set of values.
        /// </summary>
        public string HeaderMessageType
        {
            get { return _headerMessageType; }
            set
            {
                _headerMessageType = value;
            }
        }
        private string _headerMessageType = string.Empty;
        #endregion

        #region Factory Methods
        /// <summary>
        /// The implicit constructor leaves the item standalone; this factory marks it as a child.
        /// </summary>
        internal static CSPS_HeaderMessage NewCSPS_HeaderMessage()
        {
            CSPS_HeaderMessage item = new CSPS_HeaderMessage();
            item.MarkAsChild();
            return item;
        }
        #endregion
    }
}
