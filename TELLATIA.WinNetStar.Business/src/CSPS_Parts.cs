/*
 * Defines a list of parts and the part type. A part holds a part number, return code and
 * description, part description, quantity, warehouse-availability flag and message, plus a child
 * list of warehouse rows. Parts are created through DataPortal.Create, whose local create step
 * marks them as children and runs rules, so a part with an empty PartNumber starts invalid.
 * IsValid and IsDirty include the warehouse list, so a change or broken rule on any warehouse row
 * shows on the part.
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
    /// CSPS_Part  List of  CSPS_Part Objects
    /// </summary>
    [Serializable()]
    public class CSPS_Parts : BusinessListBase<CSPS_Parts, CSPS_Part>
    {
        /// <summary>
        /// Binding-driven adds go through the part factory, so each new part is a child with its
        /// rules already checked.
        /// </summary>
        protected override object AddNewCore()
        {
            CSPS_Part item = CSPS_Part.NewCSPS_Part();
            base.Add(item);
            return item;
        }

        #region Factory methods
        /// <summary>
        /// Private, so the list is obtained only from the public factory; the constructor does no
        /// setup.
        /// </summary>
        private CSPS_Parts()
        { /* Require use of factory method */ }

        public static CSPS_Parts NewCSPS_Parts()
        {
            return new CSPS_Parts();
        }
        #endregion

        #region data access - none

        #endregion
    }

    #region CSPS_Part1

    /// <summary>
    /// CSPS_Part business object
    /// </summary>
    [Serializable()]
    public class CSPS_Part : BusinessBase<CSPS_Part>
    {
        #region Fields
        private string _partNumber = string.Empty;
        private string _partReturnCode = string.Empty;
        private string _partReturnDescription = string.Empty;
        private string _partDescription = string.Empty;
        private int _partQuantity = 0;
        private bool _wHAvailabilityIndicator = false;
        private string _availabilityMsg = string.Empty;
        #endregion

        #region Parent/Child Methods
        /// <summary>
        /// Created with the part and never replaced. IsValid and IsDirty below also reflect the
        /// warehouse rows.
        /// </summary>
        public CSPS_Warehouses Warehouses
        {
            get { return wareHouses; }
        }
        private CSPS_Warehouses wareHouses = CSPS_Warehouses.NewCSPS_Warehouses();

        /// <summary>
        /// One warehouse row with an empty PartNumber makes the part invalid, even when the part's
        /// own fields pass.
        /// </summary>
        public override bool IsValid { get { return base.IsValid && wareHouses.IsValid; } }

        /// <summary>
        /// Adding, removing or editing one warehouse row is enough for the part to report itself
        /// dirty.
        /// </summary>
        public override bool IsDirty { get { return base.IsDirty || wareHouses.IsDirty; } }
        #endregion

        #region Business Properties and Methods

        /// <summary>
        /// Flags PartNumber for data-source tooling as both primary key and identity column.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public string PartNumber
        {
            get { return _partNumber; }
            set
            {
                // Null is stored as empty, which gives Equals a non-null value to compare and
                // makes a null assignment break the required rule.
                if (value == null) value = string.Empty;
                if (!_partNumber.Equals(value))
                {
                    _partNumber = value;
                    PropertyHasChanged("PartNumber");
                }
            }
        }

        public string PartReturnCode
        {
            get { return _partReturnCode; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_partReturnCode.Equals(value))
                {
                    _partReturnCode = value;
                    PropertyHasChanged("PartReturnCode");
                }
            }
        }

        public string PartReturnDescription
        {
            get { return _partReturnDescription; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_partReturnDescription.Equals(value))
                {
                    _partReturnDescription = value;
                    PropertyHasChanged("PartReturnDescription");
                }
            }
        }

        public string PartDescription
        {
            get { return _partDescription; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_partDescription.Equals(value))
                {
                    _partDescription = value;
                    PropertyHasChanged("PartDescription");
                }
            }
        }

        /// <summary>
        /// Any int is accepted; no rule limits the quantity.
        /// </summary>
        public int PartQuantity
        {
            get { return _partQuantity; }
            set
            {
                // Change-only update: assigning the current value leaves the part clean.
                if (!_partQuantity.Equals(value))
                {
                    _partQuantity = value;
                    PropertyHasChanged("PartQuantity");
                }
            }
        }

        public bool WHAvailabilityIndicator
        {
            get { return _wHAvailabilityIndicator; }
            set
            {
                if (!_wHAvailabilityIndicator.Equals(value))
                {
                    _wHAvailabilityIndicator = value;
                    PropertyHasChanged("WHAvailabilityIndicator");
                }
            }
        }

        public string AvailabilityMsg
        {
            get { return _availabilityMsg; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_availabilityMsg.Equals(value))
                {
                    _availabilityMsg = value;
                    PropertyHasChanged("AvailabilityMsg");
                }
            }
        }
        #endregion

        #region Validation Rules

        /// <summary>
        /// CSLA identity is the part number, so equality between parts follows PartNumber; two
        /// parts whose PartNumber is still empty compare equal.
        /// </summary>
        protected override object GetIdValue()
        {
            return _partNumber;
        }

        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            // Requires a non-empty PartNumber, the only rule on a part.
            ValidationRules.AddRule(new RuleHandler(CommonRules.StringRequired), new RuleArgs("PartNumber"));
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }
        #endregion

        #region Factory Methods
        private CSPS_Part()
        {
            /* require use of factory methods */
        }

        public static CSPS_Part NewCSPS_Part()
        {
            // Uses the data portal, so the RunLocal create step below marks the part as a child
            // and checks rules before the part is returned.
            return DataPortal.Create<CSPS_Part>();
        }

        [Csla.RunLocal]
        protected override void DataPortal_Create()
        {
            MarkAsChild();
            // Rules run after MarkAsChild and record the empty-PartNumber break at once, so
            // IsValid is false from the start.
            ValidationRules.CheckRules();
        }

        #endregion
    }
    #endregion
}
