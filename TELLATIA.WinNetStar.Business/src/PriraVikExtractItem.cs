/*
 * Holds one row of a service extract as a read-only CSLA business object. The list calls the
 * internal factory with a SafeDataReader already positioned on a row, and the private constructor
 * copies every column into fields through FetchObject. After that the values can only be read.
 * Each getter first calls CanReadProperty with throwing enabled, and AddAuthorizationRules adds no
 * rules. GetIdValue hands CSLA the Id column as the object's identity.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Serializable so CSLA's data portal can copy the object across an app domain or process
    /// boundary.
    /// </summary>
    [Serializable()]
    public class PriraVikExtractItem : ReadOnlyBase<PriraVikExtractItem>
    {
        #region Business Properties

        /// <summary>
        /// The zero and empty defaults last only until FetchObject runs, which assigns every field
        /// from the current row.
        /// </summary>
        private int _id = 0;
        /// <summary>
        /// Marks Id as primary key and identity for data-bound designers.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get 
            {
                CanReadProperty("Id", true);
                return _id; 
            }
        }

        private int _documentID = 0;
        public int DocumentID
        {
            get
            {
                CanReadProperty("DocumentID", true);
                return _documentID;
            }
        }
        /// <summary>
        /// Filled from the ServiceDocument_ID column.
        /// </summary>
        private int _serviceDocumentID = 0;
        public int ServiceDocumentID
        {
            get
            {
                CanReadProperty("ServiceDocumentID", true);
                return _serviceDocumentID;
            }
        }
        private int _repairOrderNumber = 0;
        public int RepairOrderNumber
        {
            get
            {
                CanReadProperty("RepairOrderNumber", true);
                return _repairOrderNumber;
            }
        }
        private string _createdBy = string.Empty;
        public string CreatedBy
        {
            get
            {
                CanReadProperty("CreatedBy", true);
                return _createdBy;
            }
        }
        /// <summary>
        /// Dates here are text copied with GetString, so the procedure must return them as
        /// character columns; SafeDataReader turns a NULL into an empty string.
        /// </summary>
        private string _openedDate = string.Empty;
        public string OpenedDate
        {
            get
            {
                CanReadProperty("OpenedDate", true);
                return _openedDate;
            }
        }
        private decimal _total = 0;
        public decimal Total
        {
            get
            {
                CanReadProperty("Total", true);
                return _total;
            }
        }

        private string _unitID = string.Empty;

        public string UnitID
        {
            get
            {
                CanReadProperty("UnitID", true);
                return _unitID;
            }
        }

        private string _customerPO = string.Empty;

        public string CustomerPO
        {
            get
            {
                CanReadProperty("CustomerPO", true);
                return _customerPO;
            }
        }

        /// <summary>
        /// Read from the column named Reading.
        /// </summary>
        private decimal _mileageReading = 0M;
        public decimal MileageReading
        {
            get
            {
                CanReadProperty("MileageReading", true);
                return _mileageReading;
            }
        }

        /// <summary>
        /// Fed by the Closed and Modified columns; a NULL gives an empty string rather than null.
        /// </summary>
        private string _closedDate = string.Empty;
        public string ClosedDate
        {
            get
            {
                CanReadProperty("ClosedDate", true);
                return _closedDate;
            }
        }

        private string _modifiedDate = string.Empty;
        public string ModifiedDate
        {
            get
            {
                CanReadProperty("ModifiedDate", true);
                return _modifiedDate;
            }
        }

        private string _modifiedBy = string.Empty;
        public string ModifiedBy
        {
            get
            {
                CanReadProperty("ModifiedBy", true);
                return _modifiedBy;
            }
        }

        private string _componentCodeKey = string.Empty;
        public string ComponentCodeKey
        {
            get
            {
                CanReadProperty("ComponentCodeKey", true);
                return _componentCodeKey;
            }
        }

        private string _componentCode = string.Empty;
        public string ComponentCode
        {
            get
            {
                CanReadProperty("ComponentCode", true);
                return _componentCode;
            }
        }

        private string _symptom = string.Empty;
        public string Sysmptom
        {
            get
            {
                CanReadProperty("Symptom", true);
                return _symptom;
            }
        }

        private string _reason = string.Empty;
        public string Reason
        {
            get
            {
                CanReadProperty("Reason", true);
                return _reason;
            }
        }
        private string _correction = string.Empty;
        public string Correction
        {
            get
            {
                CanReadProperty("Correction", true);
                return _correction;
            }
        }
        /// <summary>
        /// Read from the PartID column.
        /// </summary>
        private string _partNumber = string.Empty;
        public string PartNumber
        {
            get
            {
                CanReadProperty("PartNumber", true);
                return _partNumber;
            }
        }
        private int _complaintNumber = 0;
        public int ComplaintNumber
        {
            get
            {
                CanReadProperty("ComplaintNumber", true);
                return _complaintNumber;
            }
        }
        /// <summary>
        /// Comes from the Description column; ItemDescription has its own column.
        /// </summary>
        private string _complaintDescription = string.Empty;
        public string ComplaintDescription
        {
            get
            {
                CanReadProperty("ComplaintDescription", true);
                return _complaintDescription;
            }
        }

        private string _itemDescription = string.Empty;
        public string ItemDescription
        {
            get
            {
                CanReadProperty("ItemDescription", true);
                return _itemDescription;
            }
        }

        /// <summary>
        /// Read from ChargeAmt.
        /// </summary>
        private decimal _chargeAmount = 0;
        public decimal ChargeAmount
        {
            get
            {
                CanReadProperty("ChargeAmount", true);
                return _chargeAmount;
            }
        }

        /// <summary>
        /// Quantity and BilledHours are decimals, so fractional values from the procedure are kept.
        /// </summary>
        private decimal _quantity = 0;
        public decimal Quantity
        {
            get
            {
                CanReadProperty("Quantity", true);
                return _quantity;
            }
        }

        private decimal _billedHours = 0;
        public decimal BilledHours
        {
            get
            {
                CanReadProperty("BilledHours", true);
                return _billedHours;
            }
        }

        /// <summary>
        /// Backs ServiceLineTypeID and is filled from ServiceLineType_ID; LineType holds the text
        /// column of the same row.
        /// </summary>
        private int _serviceLineType = 0;
        public int ServiceLineTypeID
        {
            get
            {
                CanReadProperty("ServiceLineTypeID", true);
                return _serviceLineType;
            }
        }
        private string _lineType = string.Empty;
        public string LineType
        {
            get
            {
                CanReadProperty("LineType", true);
                return _lineType;
            }
        }

        /// <summary>
        /// LineTotal and LineTax are read from their own columns; neither is computed here from
        /// Quantity or ChargeAmount.
        /// </summary>
        private decimal _lineTotal = 0M;
        public decimal LineTotal
        {
            get
            {
                CanReadProperty("LineTotal", true);
                return _lineTotal;
            }
        }
        private decimal _lineTax = 0M;
        public decimal LineTax
        {
            get
            {
                CanReadProperty("LineTax", true);
                return _lineTax;
            }
        }

        /// <summary>
        /// CSLA compares objects by this value, so two rows with the same Id count as the same
        /// object.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }
        #endregion
        #region Factory Methods

        /// <summary>
        /// Called by PriraVikExtractItems for each row it reads. The reader must already be on a
        /// row, because the constructor reads columns immediately and does not advance it.
        /// </summary>
        internal static PriraVikExtractItem GetPriraVikExtractItem(SafeDataReader dr)
        {
            return new PriraVikExtractItem(dr);
        }

        /// <summary>
        /// Do not use, use factory methods
        /// </summary>
        private PriraVikExtractItem(SafeDataReader dr)
        {
            // Reading happens in the constructor, so a missing column or a type mismatch throws
            // here and no item is built.
            Fetch(dr);
        }

        #endregion
        #region Authorization Rules
        /// <summary>
        /// With no rules added, CanReadProperty in each getter allows every read.
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }
        #endregion
        #region DataAccess

        /// <summary>
        /// Fetches a PriraVikExtractItem.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // This row's column values are copied before FetchChildren runs.
            FetchObject(dr);
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // Each getter looks up its column by name, so a name absent from the procedure's
            // result set throws IndexOutOfRangeException. The column's SQL type must also match
            // the getter, for example an int column for GetInt32.
            _id = dr.GetInt32("Id");
            _documentID = dr.GetInt32("DocumentID");
            _serviceDocumentID = dr.GetInt32("ServiceDocument_ID");
            _repairOrderNumber = dr.GetInt32("RepairOrderNumber");
            _createdBy = dr.GetString("CreatedBy");
            _openedDate = dr.GetString("OpenedDate");
            _total = dr.GetDecimal("Total");
            _unitID = dr.GetString("UnitID");
            _customerPO = dr.GetString("CustomerPO");
            _mileageReading = dr.GetDecimal("Reading");
            _closedDate = dr.GetString("Closed");
            _modifiedDate = dr.GetString("Modified");
            _modifiedBy = dr.GetString("ModifiedBy");
            _componentCodeKey = dr.GetString("ComponentCodeKey");
            _componentCode = dr.GetString("ComponentCode");
            _symptom = dr.GetString("Symptom");
            _reason = dr.GetString("Reason");
            _correction = dr.GetString("Correction");
            _partNumber = dr.GetString("PartID");
            _complaintNumber = dr.GetInt32("ComplaintNumber");
            _complaintDescription = dr.GetString("Description");
            _itemDescription = dr.GetString("ItemDescription");
            _chargeAmount = dr.GetDecimal("ChargeAmt");
            _quantity = dr.GetDecimal("Quantity");
            _billedHours = dr.GetDecimal("BilledHours");
            _serviceLineType = dr.GetInt32("ServiceLineType_ID");
            _lineType = dr.GetString("LineType");
            _lineTotal = dr.GetDecimal("LineTotal");
            _lineTax = dr.GetDecimal("LineTax");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion
    }
}
