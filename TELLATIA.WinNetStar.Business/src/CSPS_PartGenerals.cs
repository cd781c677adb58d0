/*
 * Defines a list of part-general records and the record type. A record carries a part's
 * descriptive, classification, hazard, tariff, block and kit attributes, plus two child lists: a
 * bill of materials and model PLs. Records are built through DataPortal.Create, whose local create
 * step marks the record as a child and runs rules, so a new record with an empty PartNumber starts
 * invalid. Setters turn null strings into empty ones and call PropertyHasChanged only on a real
 * change. IsValid and IsDirty are widened to include both child lists.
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
    /// CSPS_PartGeneral  List of  CSPS_PartGeneral Objects
    /// </summary>
    [Serializable()]
    public class CSPS_PartGenerals : BusinessListBase<CSPS_PartGenerals, CSPS_PartGeneral>
    {
        /// <summary>
        /// Used by AddNew from a binding source. It goes through the record factory, so the new
        /// record is already a child with rules checked, then appends and returns it.
        /// </summary>
        protected override object AddNewCore()
        {
            CSPS_PartGeneral item = CSPS_PartGeneral.NewCSPS_PartGeneral();
            base.Add(item);
            return item;
        }

        #region Factory methods
        /// <summary>
        /// Private, so lists come only from NewCSPS_PartGenerals; the constructor does no setup.
        /// </summary>
        private CSPS_PartGenerals()
        { /* Require use of factory method */ }

        /// <summary>
        /// Public factory that builds an empty list directly, without the data portal.
        /// </summary>
        public static CSPS_PartGenerals NewCSPS_PartGenerals()
        {
            return new CSPS_PartGenerals();
        }
        #endregion

        #region data access - none

        #endregion
    }

    #region CSPS_PartGeneral1

    /// <summary>
    /// CSPS_PartGeneral business object
    /// </summary>
    [Serializable()]
    public class CSPS_PartGeneral : BusinessBase<CSPS_PartGeneral>
    {
        #region Fields
        /// <summary>
        /// All string fields start empty, and their setters turn null into empty, so none of them
        /// is ever null.
        /// </summary>
        private string _partNumber = string.Empty;
        private string _partReturnCode = string.Empty;
        private string _partReturnDescription = string.Empty;
        private string _partDescription = string.Empty;
        private string _localPartType = string.Empty;
        private string _pCCCode = string.Empty;
        private string _pCCDescription = string.Empty;
        private string _mPCCode = string.Empty;
        private string _mPCDescription = string.Empty;
        /// <summary>
        /// Flags start false. The bool setters need no null step.
        /// </summary>
        private bool _ePAPart = false;
        private string _partStatus = string.Empty;
        private bool _hazardous = false;
        private string _hazardousCode = string.Empty;
        private bool _stockReturnAllowed = false;
        private bool _msds = false;
        private string _remanCode = string.Empty;
        private string _tariffSuffix = string.Empty;
        private string _hSTariffSuffix = string.Empty;
        private string _messageBlockPresent = string.Empty;
        private string _blockType = string.Empty;
        private bool _directFromSupplier = false;
        private bool _bigHeavyPart = false;
        private string _businessCode = string.Empty;
        private string _kitCode = string.Empty;

        #endregion

        #region Parent/Child Methods
        /// <summary>
        /// Created with the record by its field initializer and exposed read-only, so callers add
        /// rows to this existing list. It also feeds IsValid and IsDirty below.
        /// </summary>
        public CSPS_BillOfMaterials BOM
        {
            get { return _BOM; }
        }
        private CSPS_BillOfMaterials _BOM = CSPS_BillOfMaterials.NewCSPS_BillOfMaterials();

        /// <summary>
        /// Same pattern as BOM: one list for the record's lifetime, included in the validity and
        /// dirty checks.
        /// </summary>
        public CSPS_ModelPLs ModelPLs
        {
            get { return _ModelPLs; }
        }
        private CSPS_ModelPLs _ModelPLs = CSPS_ModelPLs.NewCSPS_ModelPLs();

        #endregion

        #region Business Properties and Methods

        /// <summary>
        /// Flags PartNumber as the primary key for data-source tooling, not as an identity column;
        /// GetIdValue also returns it.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public string PartNumber
        {
            get { return _partNumber; }
            set
            {
                // Null is turned into empty before comparing, so Equals always has a non-null
                // field to compare against and no null is ever stored.
                if (value == null) value = string.Empty;
                // Only a different value is stored. PropertyHasChanged then marks the record
                // dirty, re-checks the PartNumber rule and raises PropertyChanged, while assigning
                // the same value does nothing.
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

        public string LocalPartType
        {
            get { return _localPartType; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_localPartType.Equals(value))
                {
                    _localPartType = value;
                    PropertyHasChanged("LocalPartType");
                }
            }
        }

        /// <summary>
        /// Code and description pairs such as PCCCode and PCCDescription are stored separately;
        /// setting one does not update the other.
        /// </summary>
        public string PCCCode
        {
            get { return _pCCCode; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_pCCCode.Equals(value))
                {
                    _pCCCode = value;
                    PropertyHasChanged("PCCCode");
                }
            }
        }

        public string PCCDescription
        {
            get { return _pCCDescription; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_pCCDescription.Equals(value))
                {
                    _pCCDescription = value;
                    PropertyHasChanged("PCCDescription");
                }
            }
        }

        public string MPCCode
        {
            get { return _mPCCode; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_mPCCode.Equals(value))
                {
                    _mPCCode = value;
                    PropertyHasChanged("MPCCode");
                }
            }
        }

        public string MPCDescription
        {
            get { return _mPCDescription; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_mPCDescription.Equals(value))
                {
                    _mPCDescription = value;
                    PropertyHasChanged("MPCDescription");
                }
            }
        }

        /// <summary>
        /// The bool setters skip the null step but follow the same compare-then-notify pattern.
        /// </summary>
        public bool EPAPart
        {
            get { return _ePAPart; }
            set
            {
                if (!_ePAPart.Equals(value))
                {
                    _ePAPart = value;
                    PropertyHasChanged("EPAPart");
                }
            }
        }

        public string PartStatus
        {
            get { return _partStatus; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_partStatus.Equals(value))
                {
                    _partStatus = value;
                    PropertyHasChanged("PartStatus");
                }
            }
        }

        /// <summary>
        /// Set independently of HazardousCode; no rule links the two.
        /// </summary>
        public bool Hazardous
        {
            get { return _hazardous; }
            set
            {
                if (!_hazardous.Equals(value))
                {
                    _hazardous = value;
                    PropertyHasChanged("Hazardous");
                }
            }
        }

        public string HazardousCode
        {
            get { return _hazardousCode; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_hazardousCode.Equals(value))
                {
                    _hazardousCode = value;
                    PropertyHasChanged("HazardousCode");
                }
            }
        }

        public bool StockReturnAllowed
        {
            get { return _stockReturnAllowed; }
            set
            {
                if (!_stockReturnAllowed.Equals(value))
                {
                    _stockReturnAllowed = value;
                    PropertyHasChanged("StockReturnAllowed");
                }
            }
        }

        public bool Msds
        {
            get { return _msds; }
            set
            {
                if (!_msds.Equals(value))
                {
                    _msds = value;
                    PropertyHasChanged("Msds");
                }
            }
        }

        public string RemanCode
        {
            get { return _remanCode; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_remanCode.Equals(value))
                {
                    _remanCode = value;
                    PropertyHasChanged("RemanCode");
                }
            }
        }

        public bool DirectFromSupplier
        {
            get { return _directFromSupplier; }
            set
            {
                if (!_directFromSupplier.Equals(value))
                {
                    _directFromSupplier = value;
                    PropertyHasChanged("DirectFromSupplier");
                }
            }
        }

        public string TariffSuffix
        {
            get { return _tariffSuffix; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_tariffSuffix.Equals(value))
                {
                    _tariffSuffix = value;
                    PropertyHasChanged("TariffSuffix");
                }
            }
        }

        public string HSTariffSuffix
        {
            get { return _hSTariffSuffix; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_hSTariffSuffix.Equals(value))
                {
                    _hSTariffSuffix = value;
                    PropertyHasChanged("HSTariffSuffix");
                }
            }
        }

        /// <summary>
        /// Stored as text rather than bool, so any string is accepted and compared by exact,
        /// case-sensitive match.
        /// </summary>
        public string MessageBlockPresent
        {
            get { return _messageBlockPresent; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_messageBlockPresent.Equals(value))
                {
                    _messageBlockPresent = value;
                    PropertyHasChanged("MessageBlockPresent");
                }
            }
        }

        public string BlockType
        {
            get { return _blockType; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_blockType.Equals(value))
                {
                    _blockType = value;
                    PropertyHasChanged("BlockType");
                }
            }
        }

        public bool BigHeavyPart
        {
            get { return _bigHeavyPart; }
            set
            {
                if (!_bigHeavyPart.Equals(value))
                {
                    _bigHeavyPart = value;
                    PropertyHasChanged("BigHeavyPart");
                }
            }
        }

        public string BusinessCode
        {
            get { return _businessCode; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_businessCode.Equals(value))
                {
                    _businessCode = value;
                    PropertyHasChanged("BusinessCode");
                }
            }
        }

        public string KitCode
        {
            get { return _kitCode; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_kitCode.Equals(value))
                {
                    _kitCode = value;
                    PropertyHasChanged("KitCode");
                }
            }
        }

        /// <summary>
        /// Valid only if the record and every BOM and model PL row pass their rules; one BOM row
        /// with an empty PartNumber makes the whole record invalid.
        /// </summary>
        public override bool IsValid { get { return base.IsValid && BOM.IsValid && ModelPLs.IsValid; } }

        /// <summary>
        /// Dirty if the record or either child list changed, so one added BOM row reports the
        /// record as changed even when its own fields are untouched.
        /// </summary>
        public override bool IsDirty { get { return base.IsDirty || BOM.IsDirty || ModelPLs.IsDirty; } }

        #endregion

        #region Validation Rules

        /// <summary>
        /// CSLA equality uses this value, so two records with the same PartNumber compare equal.
        /// That includes two new records whose PartNumber is still empty.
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
            // StringRequired fails on empty text. Since setters store null as empty, a record
            // stays invalid until a non-empty PartNumber is set.
            ValidationRules.AddRule(new RuleHandler(CommonRules.StringRequired), new RuleArgs("PartNumber"));
        }

        protected override void AddBusinessRules()
        {
            // Common rules are added before custom ones, and the custom set adds none.
            AddCommonRules();
            AddCustomRules();
        }
        #endregion

        #region Factory Methods
        /// <summary>
        /// Private, so records come only from the factory, which ensures the child marking and the
        /// initial rule check.
        /// </summary>
        private CSPS_PartGeneral()
        {
            /* require use of factory methods */
        }

        public static CSPS_PartGeneral NewCSPS_PartGeneral()
        {
            // Goes through the data portal rather than new, so the create step below runs and the
            // record comes back already marked as a child with rules checked.
            return DataPortal.Create<CSPS_PartGeneral>();
        }

        /// <summary>
        /// RunLocal keeps the create step in the calling process; the data portal finds this
        /// private method by reflection.
        /// </summary>
        [Csla.RunLocal]
        private void DataPortal_Create()
        {
            // Marks the record as a child first, then runs every rule once, so a broken rule such
            // as the empty PartNumber is recorded before any property is set.
            MarkAsChild();
            ValidationRules.CheckRules();
        }

        #endregion
    }
    #endregion
}
