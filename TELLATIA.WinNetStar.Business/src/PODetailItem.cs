/*
 * Holds one read-only purchase order detail row, combining header values (company, location,
 * supplier, approval, memos) with line values (quantity, costs, part classification, ten part
 * user-defined fields). Callers build it only through GetPODetailItem, passing a SafeDataReader
 * already positioned on a row. The private constructor runs Fetch, and FetchObject copies each
 * column into a field. Columns after DetailMemo are read inside try blocks, so an absent column
 * leaves a default value instead of failing the load.
 */
using System;
using System.Data;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
	public class PODetailItem : ReadOnlyBase<PODetailItem>
	{
        #region Properties and Methods

        /// <summary>
        /// Strings start as String.Empty, so a column that an optional block below cannot read
        /// leaves an empty string rather than null.
        /// </summary>
        string _companyName = String.Empty;
        string _locationName = String.Empty;
        string _supplierName = String.Empty;
        string _docStatus = String.Empty;
        string _pOApprovalStatus = String.Empty;
        string _approvedBy = String.Empty;
        string _shipTo = String.Empty;
        string _headerMemo = String.Empty;
        string _lineType = String.Empty;
        string _numName = String.Empty;
        string _description = String.Empty;
        string _orderType = String.Empty;
        string _reference = String.Empty;
        string _status = String.Empty;
        string _detailMemo = String.Empty;
        string _sourceDocType = String.Empty;
        string _priceBook = String.Empty;
        string _category = String.Empty;
        string _group = String.Empty;
        string _class = String.Empty;
        string _stockClassDesc = String.Empty;
        string _supplierPONumber = String.Empty;

        private int _id = 0;
        private int _companyID = 0;
        private int _locationID = 0;
        private int _documentID = 0;
        private int _pONumber = 0;
        /// <summary>
        /// Each SmartDate field backs two properties: a DateTime taken from .Date and a display
        /// string taken from .Text.
        /// </summary>
        private SmartDate _documentDate;
        private SmartDate _approvedDate;
        private decimal _qty = 0;
        private decimal _unitCost = 0;
        private decimal _total = 0;
        private decimal _qtyRecd = 0;
        private int _sourceDocNumber = 0;
        private SmartDate _poExpectedDeliveryDate;
        /// <summary>
        /// Part user-defined fields hold whatever the reader indexer returns, with no type
        /// conversion, and stay null if their block fails before reaching them.
        /// </summary>
        private object _pudf1;
        private object _pudf2;
        private object _pudf3;
        private object _pudf4;
        private object _pudf5;
        private object _pudf6;
        private object _pudf7;
        private object _pudf8;
        private object _pudf9;
        private object _pudf10;
        private bool _readOnly;
        private bool _isVoided;
        private decimal _averageCost;
        private SmartDate _exportDate;
        
        /// <summary>
        /// Marks Id as the key and identity column for data-binding tools. GetIdValue returns the
        /// same value as the object's CSLA identity.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        public int CompanyID
        {
            get { return _companyID; }
        }

        public string CompanyName
        {
            get { return _companyName; }
        }

        public string LocationName
        {
            get { return _locationName; }
        }

        public int LocationID
        {
            get { return _locationID; }
        }

        public int DocumentID
        {
            get { return _documentID; }
        }

        public int PONumber
        {
            get { return _pONumber; }
        }

        public DateTime DocumentDate
        {
            get { return _documentDate.Date; }
        }

        public string DocumentDateString
        {
            get { return _documentDate.Text; }
        }

        public string SupplierName
        {
            get { return _supplierName; }
        }

        public string DocStatus
        {
            get { return _docStatus; }
        }

        public string POApprovalStatus
        {
            get { return _pOApprovalStatus; }
        }

        public string ApprovedBy
        {
            get { return _approvedBy; }
        }

        public DateTime ApprovedDate
        {
            get { return _approvedDate.Date; }
        }

        public string ApprovedDateString
        {
            get { return _approvedDate.Text; }
        }

        public string ShipTo
        {
            get { return _shipTo; }
        }

        public string HeaderMemo
        {
            get { return _headerMemo; }
        }

        public string LineType
        {
            get { return _lineType; }
        }

        public string NumName
        {
            get { return _numName; }
        }

        public string Description
        {
            get { return _description; }
        }

        public string OrderType
        {
            get { return _orderType; }
        }

        public string Reference
        {
            get { return _reference; }
        }

        public decimal Qty
        {
            get { return _qty; }
        }

        public decimal UnitCost
        {
            get { return _unitCost; }
        }

        public decimal Total
        {
            get { return _total; }
        }

        public decimal QtyRecd
        {
            get { return _qtyRecd; }
        }

        public string Status
        {
            get { return _status; }
        }

        public string DetailMemo
        {
            get { return _detailMemo; }
        }

        public string SourceDocType
        {
            get { return _sourceDocType; }
        }

        public int SourceDocNumber
        {
            get { return _sourceDocNumber; }
        }

        public DateTime POExpectedDeliveryDate
        {
            get { return _poExpectedDeliveryDate.Date; }
        }

        public string POExpectedDeliveryDateString
        {
            get { return _poExpectedDeliveryDate.Text; }
        }

        public string PriceBook
        {
            get { return _priceBook; }
        }

        public string Category
        {
            get { return _category; }
        }

        public string Group
        {
            get { return _group; }
        }

        public string Class
        {
            get { return _class; }
        }

        public object PUDF1
        {
            get { return _pudf1; }
        }

        public object PUDF2
        {
            get { return _pudf2; }
        }

        public object PUDF3
        {
            get { return _pudf3; }
        }

        public object PUDF4
        {
            get { return _pudf4; }
        }

        public object PUDF5
        {
            get { return _pudf5; }
        }

        public object PUDF6
        {
            get { return _pudf6; }
        }

        public object PUDF7
        {
            get { return _pudf7; }
        }

        public object PUDF8
        {
            get { return _pudf8; }
        }

        public object PUDF9
        {
            get { return _pudf9; }
        }

        public object PUDF10
        {
            get { return _pudf10; }
        }

        public decimal AverageCost
        {
            get { return _averageCost; }
        }

        public string StockClassDesc
        {
            get { return _stockClassDesc; }
        }

        public string SupplierPONumber
        {
            get { return _supplierPONumber; }
        }

        /// <summary>
        /// Unlike the other date properties, this one returns the SmartDate field itself converted
        /// to DateTime, and it has no string companion.
        /// </summary>
        public DateTime ExportDate
        {
            get { return _exportDate; }
        }

        public bool ReadOnly
        {
            get { return _readOnly; }
        }

        public bool IsVoided
        {
            get { return _isVoided; }
        }

        protected override object GetIdValue()
        {
            return _id;
        }

        /// <summary>
        /// Only way to build an item. The caller must already have called Read on dr; the reader is
        /// not advanced here.
        /// </summary>
        internal static PODetailItem GetPODetailItem(Csla.Data.SafeDataReader dr)
        {
            return new PODetailItem(dr);
        }

		
		#endregion

		#region Constructor

		private PODetailItem(Csla.Data.SafeDataReader dr)
        {
            Fetch(dr);
		}

		#endregion

		#region Data Access



        /// <summary>
        /// Copies the current row, then calls FetchChildren, which loads nothing.
        /// </summary>
        private void Fetch(Csla.Data.SafeDataReader dr)
        {
			FetchObject(dr);
            FetchChildren(dr);
        }

        private void FetchObject(Csla.Data.SafeDataReader dr)
        {
			// SafeDataReader turns database nulls into empty strings and zeros, so these columns
			// yield defaults on null. They still throw if the column is absent from the result
			// set.
			_id = dr.GetInt32("ID");
			_companyID = dr.GetInt32("CompanyID");
			_companyName = dr.GetString("CompanyName");
			_locationName = dr.GetString("LocationName");
			_locationID = dr.GetInt32("LocationID");
			_documentID = dr.GetInt32("DocumentID");
			_pONumber = dr.GetInt32("PONumber");
			// DocumentDate passes the current field's EmptyIsMin flag. The other dates use the
			// reader's default handling of empty values.
			_documentDate = dr.GetSmartDate("DocumentDate", _documentDate.EmptyIsMin);
			_supplierName = dr.GetString("SupplierName");
			_docStatus = dr.GetString("DocStatus");
			_pOApprovalStatus = dr.GetString("POApprovalStatus");
			_approvedBy = dr.GetString("ApprovedBy");
            _approvedDate = dr.GetSmartDate("ApprovedDate");
			_shipTo = dr.GetString("ShipTo");
			_headerMemo = dr.GetString("HeaderMemo");
			_lineType = dr.GetString("LineType");
			_numName = dr.GetString("NumName");
			_description = dr.GetString("Description");
			_orderType = dr.GetString("OrderType");
			_reference = dr.GetString("Reference");
			_qty = dr.GetDecimal("Qty");
			_unitCost = dr.GetDecimal("UnitCost");
			_total = dr.GetDecimal("Total");
			_qtyRecd = dr.GetDecimal("QtyRecd");
			_status = dr.GetString("Status");
			_detailMemo = dr.GetString("DetailMemo");
            // Both source-document values are reset together, so if OrigDocNumber is missing after
            // OrigDocType was read, the type is cleared as well. The columns are named OrigDoc*
            // while the properties use SourceDoc*.
            try
            {
                _sourceDocType = dr.GetString("OrigDocType");
                _sourceDocNumber = dr.GetInt32("OrigDocNumber");
            }
            catch
            {
                _sourceDocType = string.Empty;
                _sourceDocNumber = 0;
            }
            try
            {
                _poExpectedDeliveryDate = dr.GetSmartDate("POExpectedDeliveryDate");
            }
            catch
            {
                // A fresh SmartDate is used when the column is absent.
                _poExpectedDeliveryDate = new SmartDate();
            }

            // No reset on failure: fields read before the failing column keep their values and the
            // rest keep their defaults. For example, if Group is absent, PriceBook and Category
            // are set while Class and all ten user-defined fields remain empty or null.
            try
            {
                _priceBook = dr.GetString("PriceBook");
                _category = dr.GetString("Category");
                _group = dr.GetString("Group");
                _class = dr.GetString("Class");
                _pudf1 = dr["PartUserDefinedField1"];
                _pudf2 = dr["PartUserDefinedField2"];
                _pudf3 = dr["PartUserDefinedField3"];
                _pudf4 = dr["PartUserDefinedField4"];
                _pudf5 = dr["PartUserDefinedField5"];
                _pudf6 = dr["PartUserDefinedField6"];
                _pudf7 = dr["PartUserDefinedField7"];
                _pudf8 = dr["PartUserDefinedField8"];
                _pudf9 = dr["PartUserDefinedField9"];
                _pudf10 = dr["PartUserDefinedField10"];
            }
            catch
            {
            }

            // If ReadOnly is absent, both flags stay false. If only IsVoided is missing, ReadOnly
            // is still set.
            try
            {
                _readOnly = dr.GetBoolean("ReadOnly");
                _isVoided = dr.GetBoolean("IsVoided");
            }
            catch { }
            
            // AverageCost stays 0 when the column is absent.
            try
            {
                _averageCost = dr.GetDecimal("AverageCost");
            }
            catch
            {
            }
            
            // On failure only ExportDate is reset. StockClassDesc and SupplierPONumber keep
            // whatever was read before the failing column.
            try
            {
                _stockClassDesc = dr.GetString("StockClassDesc");
                _supplierPONumber = dr.GetString("SupplierPONumber");
                _exportDate = dr.GetSmartDate("ExportDate");
            }
            catch
            {
                _exportDate = new SmartDate();
            }
		}

        /// <summary>
        /// The item has no child objects, but Fetch still calls this after FetchObject.
        /// </summary>
        private void FetchChildren(Csla.Data.SafeDataReader dr)
        {
        }

		#endregion
	}
}
