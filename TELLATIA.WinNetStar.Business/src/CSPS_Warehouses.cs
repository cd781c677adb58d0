/*
 * Defines a child list of warehouse rows and the row type. Each row has a warehouse code, part
 * number, description and available quantity. An internal factory creates the list and marks it as
 * a child; CSPS_Part holds one and folds its validity and dirty state into its own. Rows are built
 * directly with new, check their rules in the constructor and then mark themselves as children.
 */
using System;
using System.Collections.Generic;
using Csla;
using System.Xml.Serialization;
using Csla.Validation;
using System.ComponentModel;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// CSPS_Warehouse List of child objects
    /// </summary>
    [Serializable()]
    public class CSPS_Warehouses : BusinessListBase<CSPS_Warehouses, CSPS_Warehouse>
    {
        /// <summary>
        /// Binding-driven adds get a row from the factory, already checked and marked as a child,
        /// which is then appended and returned.
        /// </summary>
        protected override object AddNewCore()
        {
            CSPS_Warehouse item = CSPS_Warehouse.NewCSPS_Warehouse();
            base.Add(item);
            return item;
        }

        #region Factory methods
        internal static CSPS_Warehouses NewCSPS_Warehouses()
        {
            return new CSPS_Warehouses();
        }

        private CSPS_Warehouses()
        {
            MarkAsChild();
        }
        #endregion

        #region Data Access - none
        #endregion
    }

    #region CSPS_Warehouse1

    /// <summary>
    /// CSPS_Warehouse
    /// </summary>
    [Serializable()]
    public class CSPS_Warehouse : BusinessBase<CSPS_Warehouse>
    {
        #region Fields
        private int _wHCode;
        private string _partNumber = string.Empty;
        private string _wHDescription = string.Empty;
        private int _availableQty;

        #endregion

        #region Business Properties and Methods

        /// <summary>
        /// WHCode is flagged as primary key and identity for data-source tooling, and GetIdValue
        /// also returns it.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int WHCode
        {
            get { return _wHCode; }
            set
            {
                if (!_wHCode.Equals(value))
                {
                    _wHCode = value;
                    PropertyHasChanged("WHCode");
                }
            }
        }

        public string PartNumber
        {
            get { return _partNumber; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_partNumber.Equals(value))
                {
                    _partNumber = value;
                    PropertyHasChanged("PartNumber");
                }
            }
        }

        public string WHDescription
        {
            get { return _wHDescription; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_wHDescription.Equals(value))
                {
                    _wHDescription = value;
                    PropertyHasChanged("WHDescription");
                }
            }
        }

        public int AvailableQty
        {
            get { return _availableQty; }
            set
            {
                // Any int is accepted. Because the update is change-only, assigning the same
                // quantity does not mark the row dirty.
                if (!_availableQty.Equals(value))
                {
                    _availableQty = value;
                    PropertyHasChanged("AvailableQty");
                }
            }
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// Equality follows the warehouse code, so rows with the same code compare equal; a new row
        /// has code 0 until one is set.
        /// </summary>
        protected override object GetIdValue()
        {
            return _wHCode;
        }

        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            // The only rule requires PartNumber, not WHCode, so a row stays invalid until a
            // non-empty part number is set.
            ValidationRules.AddRule(new RuleHandler(CommonRules.StringRequired), new RuleArgs("PartNumber"));
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }
        #endregion

        #region Factory Methods
        internal static CSPS_Warehouse NewCSPS_Warehouse()
        {
            return new CSPS_Warehouse();
        }

        private CSPS_Warehouse()
        {
            // Rules run in the constructor, so a new row is already invalid for its empty
            // PartNumber, which also makes any CSPS_Part holding it invalid.
            ValidationRules.CheckRules();
            MarkAsChild();
        }
        #endregion
    }
    #endregion
}
