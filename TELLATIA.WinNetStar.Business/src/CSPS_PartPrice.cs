/*
 * Groups a part's descriptive fields with a child list of price order types. It combines the
 * list's dirty and valid state with its own, so a caller gets one answer for the whole tree.
 * Creation goes through the data portal, but RunLocal keeps DataPortal_Create on the calling
 * machine.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Csla;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Child object for one part's price data; created only through NewCSPS_PartPrice and has no
    /// fetch or save of its own, so its values and order types are filled in by the caller.
    /// </summary>
    [Serializable]
    public class CSPS_PartPrice : BusinessBase<CSPS_PartPrice>
    {
        #region " Child Collections "
        public CSPS_PartPriceOrderTypes OrderTypes
        {
            get
            {
                return orderTypes;
            }
        }

        public override bool IsDirty
        {
            // Edits inside the order type list count as changes to the part even when no part
            // field changed.
            get { return base.IsDirty || orderTypes.IsDirty; }
        }

        public override bool IsValid
        {
            // The part is valid only when PartNumber is set and every order type in the list is
            // valid.
            get { return base.IsValid && orderTypes.IsValid; }
        }

        #endregion
        
        #region " Properties "

        /// <summary>
        /// Marks PartNumber as the key and identity column for data-binding designers.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public string PartNumber
        {
            get
            {
                return _partNumber;
            }
            set
            {
                // Null becomes an empty string. Unlike the config rows, the value is stored
                // untrimmed, so "A1 " and "A1" are different values.
                if (value == null) { value = string.Empty; }
                if (!_partNumber.Equals(value))
                {
                    _partNumber = value;
                    PropertyHasChanged("PartNumber");
                }
            }
        }

        public string PartReturnCode
        {
            get
            {
                return _partReturnCode;
            }
            set
            {
                if (value == null) { value = string.Empty; }
                if (!_partReturnCode.Equals(value))
                {
                    _partReturnCode = value;
                    PropertyHasChanged("PartReturnCode");
                }
            }
        }
        public string PartReturnDescription
        {
            get
            {
                return _partReturnDescription;
            }
            set
            {
                if (value == null) { value = string.Empty; }
                if (!_partReturnDescription.Equals(value))
                {
                    _partReturnDescription = value;
                    PropertyHasChanged("PartReturnDescription");
                }
            }
        }
        public string PartDescription
        {
            get
            {
                return _partDescription;
            }
            set
            {
                if (value == null) { value = string.Empty; }
                if (!_partDescription.Equals(value))
                {
                    _partDescription = value;
                    PropertyHasChanged("PartDescription");
                }
            }
        }
        #endregion
        
        #region " Business Methods "
        protected override object GetIdValue()
        {
            // The id is the current PartNumber, which is empty until it is set.
            return _partNumber;
        }

        private string _partNumber = string.Empty;
        private string _partReturnCode = string.Empty;
        private string _partReturnDescription = string.Empty;
        private string _partDescription = string.Empty;
        /// <summary>
        /// The list is created together with the part, so OrderTypes is never null; it starts
        /// empty.
        /// </summary>
        private CSPS_PartPriceOrderTypes orderTypes = CSPS_PartPriceOrderTypes.NewCSPS_PartPriceOrderTypes();
        
        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            // PartNumber is the only rule; the other text fields may be empty.
            ValidationRules.AddRule(CommonRules.StringRequired, "PartNumber");
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }
        #endregion

        #region " Factory Methods "

        private CSPS_PartPrice()
        { /* require use of factory method */ }

        public static CSPS_PartPrice NewCSPS_PartPrice()
        {
            // The data portal builds the object through the private constructor and then calls
            // DataPortal_Create.
            return DataPortal.Create<CSPS_PartPrice>();
        }

        #endregion
        
        #region " Data Access "

        /// <summary>
        /// RunLocal keeps creation on the client, with no trip to an application server.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            MarkAsChild();
            // Rules run once here, so a new part reports its empty PartNumber as broken until a
            // value is assigned.
            ValidationRules.CheckRules();
        }
        #endregion
    }
}
