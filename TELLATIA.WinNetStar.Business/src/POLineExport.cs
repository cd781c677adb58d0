/*
 * Loads the lines of one purchase order for export as a read-only list. GetPOLineExportItems sends
 * a FilterCriteria through the CSLA data portal, which calls DataPortal_Fetch. That method opens a
 * connection, runs the GetPurchaseOrderLinesForExport stored procedure and turns each returned row
 * into a POLineExportItem. Each item copies its row once and exposes the values only through
 * getters.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Csla;
using Csla.Data;


namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
	public class POLineExportItems : ReadOnlyListBase<POLineExportItems, POLineExportItem>
	{
        /// <summary>
        /// Private, so the list is created only through the static factory and the data portal.
        /// </summary>
        private POLineExportItems() { }

        public static POLineExportItems GetPOLineExportItems(int purchaseorderid)
        {
			return DataPortal.Fetch<POLineExportItems>(new FilterCriteria(purchaseorderid));
		}

		#region Data Access

		/// <summary>
		/// Marked serializable so it can travel with the data portal call. DataPortal_Fetch is
		/// matched to this parameter type.
		/// </summary>
		[Serializable()]
		private class FilterCriteria
		{
			public int PurchaseOrderID;
			public FilterCriteria(int purchaseorderid)
			{ PurchaseOrderID = purchaseorderid; }
		}

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // While rows load, change notifications are silenced and the list is opened for Add.
            // Both settings are restored afterwards, so bound controls get no per-row events and
            // callers receive a locked list.
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetPurchaseOrderLinesForExport";
                // Zero means no command timeout, so a long-running procedure is waited out.
                cm.CommandTimeout = 0;
                cm.Parameters.AddWithValue("@PurchaseOrderID", criteria.PurchaseOrderID);
                
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // A procedure that returns no rows leaves the list empty.
                    while (dr.Read())
                    {
                        Add(POLineExportItem.GetPOLineExportItem(dr));
                    }
                }
            }
        }
		#endregion
	}

    [Serializable]
    public class POLineExportItem : ReadOnlyBase<POLineExportItem>
    {
        private int _id = 0;
		private int _pONumber = 0;
		private decimal _unitCost = 0;
		private decimal _quantity = 0;

        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        public int PONumber
        {
            get { return _pONumber; }
        }

        public string SupplierName
        {
            get { return _supplierName; }
        }

        public string SupplierPONumber
        {
            get { return _supplierPONumber; }
        }
        
        public string PODate
        {
            get { return _pODate; }
        }

        public string PartNumber
        {
            get { return _partNumber; }
        }

        public string PartDescription
        {
            get { return _partDescription; }
        }

        public string Bin
        {
            get { return _bin; }
        }

        public decimal UnitCost
        {
            get { return _unitCost; }
        }

        public decimal Quantity
        {
            get { return _quantity; }
        }

        protected override object GetIdValue()
        {
            return _id;
        }

        internal static POLineExportItem GetPOLineExportItem(Csla.Data.SafeDataReader dr)
        {
            return new POLineExportItem(dr);
        }
        
		
		#region textreaders
        string _supplierName = String.Empty;
        string _supplierPONumber = String.Empty;
        /// <summary>
        /// PODate is kept as the string the procedure returns; no date parsing happens here.
        /// </summary>
        string _pODate = String.Empty;
        string _partNumber = String.Empty;
        string _partDescription = String.Empty;
        string _bin = String.Empty;

		#endregion

		private POLineExportItem(Csla.Data.SafeDataReader dr)
        {
            Fetch(dr);
        }

        private void Fetch(Csla.Data.SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }

		private void FetchObject(Csla.Data.SafeDataReader dr)
        {
			// Each of these columns must be present; a missing one throws from the reader and
			// fails the whole fetch.
			_id = dr.GetInt32("ID");
			_pONumber = dr.GetInt32("PONumber");
		    _supplierName = dr.GetString("SupplierName");
		    _supplierPONumber = dr.GetString("SupplierPONumber");
			_pODate = dr.GetString("PODate");
			_partNumber = dr.GetString("PartNumber");
		    _partDescription = dr.GetString("PartDescription");
		    _bin = dr.GetString("Bin");
			_unitCost = dr.GetDecimal("UnitCost");
			_quantity = dr.GetDecimal("Quantity");
        }

        /// <summary>
        /// Empty, because the item has no children.
        /// </summary>
        private void FetchChildren(Csla.Data.SafeDataReader dr)
        {
        }
    }
}
