using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// CSPS_InvoiceListDetail (editable child object).<br/>
    /// This is a generated <see cref="CSPS_InvoiceListDetail"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="CSPS_InvoiceList"/> collection.
    /// </remarks>
    [Serializable]
    public class CSPS_InvoiceListDetail : BusinessBase<CSPS_InvoiceListDetail>
    {
        #region State Fields

        /// <summary>
        /// InvoiceNumber and InvoiceYear have no initializer, so they stay null until set, unlike
        /// the tracking detail strings.
        /// </summary>
        private int _id = default(int);
        private string _invoiceNumber;
        private string _invoiceYear;
        [NotUndoable]
        private Guid _tempId = Guid.NewGuid();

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
        /// Gets or sets the Invoice Number.
        /// </summary>
        /// <value>The Invoice Number.</value>
        public string InvoiceNumber
        {
            get { return _invoiceNumber; }
            set { _invoiceNumber = value; }
        }

        /// <summary>
        /// Gets or sets the Invoice Year.
        /// </summary>
        /// <value>The Invoice Year.</value>
        public string InvoiceYear
        {
            get { return _invoiceYear; }
            set { _invoiceYear = value; }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// The factory is internal, so items are created only from inside this assembly, for
        /// example by the list's AddNewCore.
        /// </summary>
        internal static CSPS_InvoiceListDetail NewCSPS_InvoiceListDetail()
        {
            return new CSPS_InvoiceListDetail();
        }

        /// <summary>
        /// CheckRules runs before MarkAsChild. Because no rules are added here, it leaves the
        /// object valid.
        /// </summary>
        private CSPS_InvoiceListDetail()
        {
            // Prevent direct creation
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        #endregion
        
        #region Overrides

        /// <summary>
        /// Returns the Id value.
        /// </summary>
        protected override object GetIdValue()
        {
            // The Id drives equality. An item whose Id is still 0 uses its own instance key, so
            // unsaved items stay distinct from one another.
            if (_id == default(int))
                return _tempId;
            return _id;
        }

        #endregion
    }
}
