/*
 * Defines a list of line-substitution rows and the row type. Each row holds a customer order
 * number, a part number and an integer substitution type, plus its own child list of proposed
 * parts. The data therefore forms a two-level tree: substitutions, each with their substitution
 * parts. Setters only assign fields, and the internal factory marks each row it creates as a
 * child.
 */
using System;
using Csla;
using System.Xml.Serialization;
using Csla.Validation;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>CSPS_LineSubstitutionSet</summary>
    [Serializable()]
    public class CSPS_LineSubstitutions : BusinessListBase<CSPS_LineSubstitutions, CSPS_LineSubstitution>
    {
        #region Factory Methods
        /// <summary>
        /// Binding-driven adds get a child row from the factory, and each new row comes with its
        /// own empty parts list.
        /// </summary>
        protected override object AddNewCore()
        {
            CSPS_LineSubstitution item = CSPS_LineSubstitution.NewCSPS_LineSubstitution();
            base.Add(item);
            return item;
        }

        internal static CSPS_LineSubstitutions NewCSPS_LineSubstitutions()
        {
            return new CSPS_LineSubstitutions();
        }
        #endregion
    }

    /// <summary>CSPS_LineSubstitution</summary>
    [Serializable()]
    public class CSPS_LineSubstitution : BusinessBase<CSPS_LineSubstitution>
    {
        #region Parent/Child Methods
        /// <summary>
        /// Read-only: the list is created with the row and cannot be swapped, so callers fill it in
        /// place.
        /// </summary>
        public CSPS_LineSubstitutionParts LineSubstitutionParts
        {
            get { return _substitutionParts; }
        }
        private CSPS_LineSubstitutionParts _substitutionParts = CSPS_LineSubstitutionParts.NewCSPS_LineSubstitutionParts();
        #endregion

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
        /// Any int is stored as given; no value is checked or mapped here.
        /// </summary>
        public int SubstitutionType
        {
            get { return _substitutionType; }
            set
            {
                _substitutionType = value;
            }
        }
        private int _substitutionType;
        #endregion

        #region Factory Methods
        /// <summary>
        /// Bypasses the data portal. Field initializers, including the parts list, and marking the
        /// item as a child are the only setup.
        /// </summary>
        internal static CSPS_LineSubstitution NewCSPS_LineSubstitution()
        {
            CSPS_LineSubstitution item = new CSPS_LineSubstitution();
            item.MarkAsChild();
            return item;
        }
        #endregion

    }
}
