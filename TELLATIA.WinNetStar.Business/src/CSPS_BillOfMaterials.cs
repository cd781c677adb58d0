/*
 * Defines a child list of bill-of-material rows and the row type. Both have private constructors
 * and internal factories that mark them as children, so they live inside a parent and CSLA refuses
 * to save them directly; CSPS_PartGeneral holds one list as BOM. Each row turns null strings into
 * empty ones and reports real changes through PropertyHasChanged, which marks it dirty and re-runs
 * rules. A row needs a non-empty PartNumber. Each row's identity is its own Guid, so two rows with
 * identical values still compare unequal.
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
    /// CSPS_BillOfMaterial List of child objects
    /// </summary>
    [Serializable()]
    public class CSPS_BillOfMaterials : BusinessListBase<CSPS_BillOfMaterials, CSPS_BillOfMaterial>
    {
        /// <summary>
        /// Called through AddNew, as a binding source does when a user adds a row. It builds the
        /// row through the row factory, so the row is already a child with rules checked, then
        /// appends it and returns it for editing.
        /// </summary>
        protected override object AddNewCore()
        {
            CSPS_BillOfMaterial item = CSPS_BillOfMaterial.NewCSPS_BillOfMaterial();
            base.Add(item);
            return item;
        }

        #region Factory methods
        internal static CSPS_BillOfMaterials NewCSPS_BillOfMaterials()
        {
            return new CSPS_BillOfMaterials();
        }

        private CSPS_BillOfMaterials()
        {
            // Marks the list as a child, so CSLA treats it as part of a parent object and refuses
            // a direct Save.
            MarkAsChild();
        }
        #endregion

        #region Data Access - none
        #endregion
    }

    #region CSPS_BillOfMaterial1

    /// <summary>
    /// CSPS_BillOfMaterial
    /// </summary>
    [Serializable()]
    public class CSPS_BillOfMaterial : BusinessBase<CSPS_BillOfMaterial>
    {
        #region Fields
        private string _partNumber = string.Empty;
        private int _kitNumber = 0;
        private string _kitPartType = string.Empty;
        private string _kitPartNumber = string.Empty;
        private string _kitPartDescription = string.Empty;
        private int _kitQuantity = 0;
        private string _kitNotes = string.Empty;
        /// <summary>
        /// A fresh Guid per instance, set at construction. It never changes and never depends on
        /// the editable values.
        /// </summary>
        private Guid _rowId = Guid.NewGuid();

        #endregion

        #region Business Properties and Methods

        /// <summary>
        /// Flags PartNumber as the primary key for data-source tooling, not as an identity column.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public string PartNumber
        {
            get { return _partNumber; }
            set
            {
                // Null becomes empty, so the string fields never hold null and the Equals call
                // below always has a non-null target.
                if (value == null) value = string.Empty;
                // Only a real change is stored. PropertyHasChanged then marks the row dirty and
                // re-checks the PartNumber rule, and assigning the same value does nothing.
                if (!_partNumber.Equals(value))
                {
                    _partNumber = value;
                    PropertyHasChanged("PartNumber");
                }
            }
        }
        
        public int KitNumber
        {
            get { return _kitNumber; }
            set
            {
                if (!_kitNumber.Equals(value))
                {
                    _kitNumber = value;
                    PropertyHasChanged("KitNumber");
                }
            }
        }

        public string KitPartType
        {
            get { return _kitPartType; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_kitPartType.Equals(value))
                {
                    _kitPartType = value;
                    PropertyHasChanged("KitPartType");
                }
            }
        }

        public string KitPartNumber
        {
            get { return _kitPartNumber; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_kitPartNumber.Equals(value))
                {
                    _kitPartNumber = value;
                    PropertyHasChanged("KitPartNumber");
                }
            }
        }

        public string KitPartDescription
        {
            get { return _kitPartDescription; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_kitPartDescription.Equals(value))
                {
                    _kitPartDescription = value;
                    PropertyHasChanged("KitPartDescription");
                }
            }
        }

        public int KitQuantity
        {
            get { return _kitQuantity; }
            set
            {
                if (!_kitQuantity.Equals(value))
                {
                    _kitQuantity = value;
                    PropertyHasChanged("KitQuantity");
                }
            }
        }

        public string KitNotes
        {
            get { return _kitNotes; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_kitNotes.Equals(value))
                {
                    _kitNotes = value;
                    PropertyHasChanged("KitNotes");
                }
            }
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// Identity is a per-row value, not PartNumber, KitNumber or KitPartNumber. Rows with the
        /// same PartNumber therefore keep distinct ids.
        /// </summary>
        protected override object GetIdValue()
        {
            return _rowId;
        }

        /// <summary>
        /// Adds no rules, so StringRequired on PartNumber is the only check on a row.
        /// </summary>
        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            // StringRequired fails on empty text. Because the setter stores null as empty,
            // assigning null also breaks this rule.
            ValidationRules.AddRule(new RuleHandler(CommonRules.StringRequired), new RuleArgs("PartNumber"));
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }
        #endregion

        #region Factory Methods
        internal static CSPS_BillOfMaterial NewCSPS_BillOfMaterial()
        {
            return new CSPS_BillOfMaterial();
        }

        private CSPS_BillOfMaterial()
        {
            // Rules run at once, so a new row with an empty PartNumber is invalid before any edit.
            // That broken rule also counts through BOM.IsValid on a CSPS_PartGeneral that holds
            // the row.
            ValidationRules.CheckRules();
            MarkAsChild();
        }
        #endregion
    }
    #endregion
}
