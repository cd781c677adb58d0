/*
 * Holds one cost-variance row as a CSLA child object, filled from a SafeDataReader row that
 * ProductCostVarianceList reads from the GetProductCostVariancesByIRBillID procedure. The reader
 * constructor marks the object as a child, copies every column into private fields through
 * FetchObject, and then marks it old, so a loaded row is not treated as a pending insert. Every
 * property is read-only except Selected. The parameterless constructor, used by the list's
 * AddNewCore, gives an empty child with empty strings and zero amounts.
 */
using System;
using System.Data.SqlClient;
using System.ComponentModel;
using Csla;
using Csla.Validation;
using Csla.Data;


namespace TELLATIA.WinNetStar.Business
{

    [Serializable()]
    public class ProductCostVariance : BusinessBase<ProductCostVariance>
    {
        #region Business Properties and Methods
        #region Properties

        /// <summary>
        /// Id returned by GetIdValue; DataObjectField(true, true) marks it for data binding as a
        /// primary key and an identity column.
        /// </summary>
        private int _iRBillDetailID;
        private int _productdetailId;
        private bool _selected;
        private decimal _costTotal;
        private decimal _unitCost;
        private decimal _costDifference;

        [System.ComponentModel.DataObjectField(true, true)]
        public int IRBillDetailID
        {
            get
            {
                CanReadProperty("IRBillDetailID", true);
                return _iRBillDetailID;
            }     
        }

        public int ProductdetailId
        {
            get
            {
                CanReadProperty("ProductdetailId", true);
                return _productdetailId;
            }   
        }

        /// <summary>
        /// Selected is the one settable property, and its setter stores the value directly without
        /// any permission check.
        /// </summary>
        public bool Selected
        {
            get
            {
                CanReadProperty("Selected", true);
                return _selected;
            }
            set
            {
                _selected = value;
            }     
        }

        public string Code
        {
            get
            {
                CanReadProperty("Code", true);
                return _code;
            }
        }

        public string PartNumber
        {
            get
            {
                CanReadProperty("PartNumber", true);
                return _partNumber;
            }
        }

        public string Description
        {
            get
            {
                CanReadProperty("Description", true);
                return _description;
            }
        }
 

        public decimal CostTotal
        {
            get
            {
                CanReadProperty("CostTotal", true);
                return _costTotal;
            }

        }

        public decimal UnitCost
        {
            get
            {
                CanReadProperty("UnitCost", true);
                return _unitCost;
            }
        }
        public decimal CostDifference
        {
            get
            {
                CanReadProperty("CostDifference", true);
                return _costDifference;
            }
        }

        #endregion

        protected override object GetIdValue()
        {
            return _iRBillDetailID;
        }

        protected override void AddAuthorizationRules()
        {
        }

        internal static ProductCostVariance GetProductCostVariance(SafeDataReader dr)
        {
            return new ProductCostVariance(dr);
        }

        /// <summary>
        /// The string fields start as empty strings, so Code, PartNumber and Description never
        /// return null on a new, unfetched object.
        /// </summary>
        private string _code = string.Empty;

        private string _partNumber = string.Empty;

        private string _description = string.Empty;
        #endregion

        #region Factory Methods

        /// <summary>
        /// Rules are checked before MarkAsChild here, while the reader constructor marks the object
        /// as a child first.
        /// </summary>
        public ProductCostVariance()
        {
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        /// <summary>
        /// MarkAsChild must run before Fetch so that the object is already a child when MarkOld
        /// clears its new state.
        /// </summary>
        public ProductCostVariance(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // MarkOld clears IsNew and IsDirty, so a freshly loaded row counts as existing and
            // unchanged.
            MarkOld();
            // load child objects
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }
        private void FetchObject(SafeDataReader dr)
        {
            // Columns are read by name, so their order in the result set does not matter, but each
            // name must match a column the procedure returns.
            _iRBillDetailID = dr.GetInt32("IRBillDetailID");
            _productdetailId = dr.GetInt32("ProductDetail_ID");
            _selected = dr.GetBoolean("Selected");
            _code = dr.GetString("Code");
            _partNumber = dr.GetString("Part_Number");
            _description = dr.GetString("Description");
            _costTotal = dr.GetDecimal("CostTotal");
            _unitCost = dr.GetDecimal("UnitCost");
            _costDifference = dr.GetDecimal("CostDifference");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion
    }
}
