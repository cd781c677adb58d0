/*
 * Defines a list of substitution-part rows and the row type. Each row pairs a customer order
 * number and part number with a proposed part, its description, extra information and a quantity.
 * Setters only assign fields, so edits do not mark a row dirty, run rules or replace null. The
 * internal factory marks each row as a child, and CSPS_LineSubstitution holds one such list per
 * substitution row.
 */
using System;
using Csla;
using System.Xml.Serialization;
using Csla.Validation;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>CSPS_LineSubstitutionPartSet</summary>
    [Serializable()]
    public class CSPS_LineSubstitutionParts : BusinessListBase<CSPS_LineSubstitutionParts, CSPS_LineSubstitutionPart>
    {
        #region Factory Methods
        /// <summary>
        /// Used by AddNew from a binding source. It builds the row through the factory so the row
        /// is a child, appends it and returns it for editing.
        /// </summary>
        protected override object AddNewCore()
        {
            CSPS_LineSubstitutionPart item = CSPS_LineSubstitutionPart.NewCSPS_LineSubstitutionPart();
            base.Add(item);
            return item;
        }

        internal static CSPS_LineSubstitutionParts NewCSPS_LineSubstitutionParts()
        {
            return new CSPS_LineSubstitutionParts();
        }
        #endregion
    }

    /// <summary>CSPS_LineSubstitutionPart</summary>
    [Serializable()]
    public class CSPS_LineSubstitutionPart : BusinessBase<CSPS_LineSubstitutionPart>
    {
        #region Foud Properties
        public string CustomerOrderNumber
        {
            get { return _customerOrderNumber; }
            set
            {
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

        /// <summary>
        /// Backed by _proposedPart; the field name differs from the property name but they hold the
        /// same value.
        /// </summary>
        public string ProposedPartNumber
        {
            get { return _proposedPart; }
            set
            {
                _proposedPart = value;
            }
        }
        private string _proposedPart = string.Empty;

        public string ProposedPartDescription
        {
            get { return _proposedPartDescription; }
            set
            {
                _proposedPartDescription = value;
            }
        }
        private string _proposedPartDescription = string.Empty;

        public string ProposedPartAdditionalInfo
        {
            get { return _proposedPartAdditionalInfo; }
            set
            {
                _proposedPartAdditionalInfo = value;
            }
        }
        private string _proposedPartAdditionalInfo = string.Empty;

        /// <summary>
        /// Any int is stored as given, including zero or negative values; nothing here validates
        /// the quantity.
        /// </summary>
        public int ProposedPartQuantity
        {
            get { return _proposedPartQuantity; }
            set
            {
                _proposedPartQuantity = value;
            }
        }
        private int _proposedPartQuantity;

        #endregion

        #region Factory Methods
        internal static CSPS_LineSubstitutionPart NewCSPS_LineSubstitutionPart()
        {
            // Built with new rather than the data portal. Field initializers leave the strings
            // empty and the quantity zero, and MarkAsChild then ties the row to a parent list.
            CSPS_LineSubstitutionPart item = new CSPS_LineSubstitutionPart();
            item.MarkAsChild();
            return item;
        }
        #endregion

    }
}
