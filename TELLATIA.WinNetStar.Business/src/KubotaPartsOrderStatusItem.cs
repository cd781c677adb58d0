using System;
using System.Data;
using System.ComponentModel.DataAnnotations;

using System.Data.SqlClient;

using Csla;
using Csla.Validation;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// KubotaPartsOrderStatusItem (editable child object).<br/>
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="KubotaPartsOrderStatusItems"/> collection.
    /// </remarks>
    [Serializable]
	public partial class KubotaPartsOrderStatusItem : BusinessBase<KubotaPartsOrderStatusItem>
	{

		#region State Fields

		private int _id = 0;
		/// <summary>
		/// SmartDate(false) makes an empty date sort as the latest possible date rather than the
		/// earliest. DownloadDate returns DateTime.MaxValue until a date is set.
		/// </summary>
		private SmartDate _downloadDate = new SmartDate(false);
		private int _locationID = 0;
		private string _dealerNumber = string.Empty;
		private string _dealerPO = string.Empty;
		private string _invoiceID = string.Empty;
		private SmartDate _orderDate = new SmartDate(false);
		private string _orderID = string.Empty;
		private int _orderLineNbr = 0;
		private string _orderType = string.Empty;
		private string _partDesc = string.Empty;
		private string _partNumber = string.Empty;
		private int _qty = 0;
		private SmartDate _shipDate = new SmartDate(false);
		private string _shipVia = string.Empty;
		private string _status = string.Empty;
		private string _trackNbr = string.Empty;
		private string _wh = string.Empty;
		private bool _processed = false;

		#endregion

		#region Properties
		
		/// <summary>
		/// Gets the Id.
		/// </summary>
		/// <value>The Id.</value>
		[System.ComponentModel.DataObjectField(true, true)]
		public int Id
		{
			get
			{
				return _id;
			}
		}
			
		/// <summary>
		/// Gets the Download Date.
		/// </summary>
		/// <value>The Download Date.</value>
		public DateTime DownloadDate
		{
			get
			{
				return _downloadDate.Date;
			}
		}

		/// <summary>
		/// Gets or sets the Download Date string value.
		/// </summary>
		/// <value>The DownloadDate.</value>
		public string DownloadDateString
		{
			get
			{
				return _downloadDate.Text;
			}
			set
			{
                // Null is turned into empty so the string fields never hold null and the Length
                // checks in the parameter builders cannot fail.
                if (value == null) value = string.Empty;
				// The date text is compared before assigning so that setting the same value does
				// not raise PropertyHasChanged and mark the item dirty.
				if (!_downloadDate.Equals(value))
				{
					_downloadDate.Text = value;
					// PropertyHasChanged marks the object dirty and reruns the rules for this
					// property, so a too-long value is flagged right away.
					PropertyHasChanged("DownloadDateString");
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the LocationID.
		/// </summary>
		/// <value>The LocationID.</value>
		public int LocationID
		{
			get
			{
				return _locationID;
			}
			set
			{
				if (!_locationID.Equals(value))
				{
					_locationID = value;
					PropertyHasChanged("LocationID");
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the Dealer Number.
		/// </summary>
		/// <value>The Dealer Number.</value>
		public string DealerNumber
		{
			get
			{
				return _dealerNumber;
			}
			set
			{
                if (value == null) value = string.Empty;
				if (!_dealerNumber.Equals(value))
				{
					_dealerNumber = value;
					PropertyHasChanged("DealerNumber");
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the Dealer PO.
		/// </summary>
		/// <value>The Dealer PO.</value>
		public string DealerPO
		{
			get
			{
				return _dealerPO;
			}
			set
			{
                if (value == null) value = string.Empty;
				if (!_dealerPO.Equals(value))
				{
					_dealerPO = value;
					PropertyHasChanged("DealerPO");
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the Invoice ID.
		/// </summary>
		/// <value>The Invoice ID.</value>
		public string InvoiceID
		{
			get
			{
				return _invoiceID;
			}
			set
			{
                if (value == null) value = string.Empty;
				if (!_invoiceID.Equals(value))
				{
					_invoiceID = value;
					PropertyHasChanged("InvoiceID");
				}
			}
		}
		
		/// <summary>
		/// Gets the Order Date.
		/// </summary>
		/// <value>The Order Date.</value>
		public DateTime OrderDate
		{
			get
			{
				return _orderDate.Date;
			}
		}

		/// <summary>
		/// Gets or sets the Order Date string value.
		/// </summary>
		/// <value>The OrderDate.</value>
		public string OrderDateString
		{
			get
			{
				return _orderDate.Text;
			}
			set
			{
                if (value == null) value = string.Empty;
				if (!_orderDate.Equals(value))
				{
					_orderDate.Text = value;
					PropertyHasChanged("OrderDateString");
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the Order ID.
		/// </summary>
		/// <value>The Order ID.</value>
		public string OrderID
		{
			get
			{
				return _orderID;
			}
			set
			{
                if (value == null) value = string.Empty;
				if (!_orderID.Equals(value))
				{
					_orderID = value;
					PropertyHasChanged("OrderID");
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the Order Line Nbr.
		/// </summary>
		/// <value>The Order Line Nbr.</value>
		public int OrderLineNbr
		{
			get
			{
				return _orderLineNbr;
			}
			set
			{
				if (!_orderLineNbr.Equals(value))
				{
					_orderLineNbr = value;
					PropertyHasChanged("OrderLineNbr");
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the Order Type.
		/// </summary>
		/// <value>The Order Type.</value>
		public string OrderType
		{
			get
			{
				return _orderType;
			}
			set
			{
                if (value == null) value = string.Empty;
				if (!_orderType.Equals(value))
				{
					_orderType = value;
					PropertyHasChanged("OrderType");
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the Part Desc.
		/// </summary>
		/// <value>The Part Desc.</value>
		public string PartDesc
		{
			get
			{
				return _partDesc;
			}
			set
			{
                if (value == null) value = string.Empty;
				if (!_partDesc.Equals(value))
				{
					_partDesc = value;
					PropertyHasChanged("PartDesc");
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the Part Number.
		/// </summary>
		/// <value>The Part Number.</value>
		public string PartNumber
		{
			get
			{
				return _partNumber;
			}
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
		
		/// <summary>
		/// Gets or sets the Qty.
		/// </summary>
		/// <value>The Qty.</value>
		public int Qty
		{
			get
			{
				return _qty;
			}
			set
			{
				if (!_qty.Equals(value))
				{
					_qty = value;
					PropertyHasChanged("Qty");
				}
			}
		}
		
		/// <summary>
		/// Gets the Ship Date.
		/// </summary>
		/// <value>The Ship Date.</value>
		public DateTime ShipDate
		{
			get
			{
				return _shipDate.Date;
			}
		}

		/// <summary>
		/// Gets or sets the Ship Date string value.
		/// </summary>
		/// <value>The ShipDate.</value>
		public string ShipDateString
		{
			get
			{
				return _shipDate.Text;
			}
			set
			{
                if (value == null) value = string.Empty;
				if (!_shipDate.Equals(value))
				{
					_shipDate.Text = value;
					PropertyHasChanged("ShipDateString");
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the Ship Via.
		/// </summary>
		/// <value>The Ship Via.</value>
		public string ShipVia
		{
			get
			{
				return _shipVia;
			}
			set
			{
                if (value == null) value = string.Empty;
				if (!_shipVia.Equals(value))
				{
					_shipVia = value;
					PropertyHasChanged("ShipVia");
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the Status.
		/// </summary>
		/// <value>The Status.</value>
		public string Status
		{
			get
			{
				return _status;
			}
			set
			{
                if (value == null) value = string.Empty;
				if (!_status.Equals(value))
				{
					_status = value;
					PropertyHasChanged("Status");
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the Track Nbr.
		/// </summary>
		/// <value>The Track Nbr.</value>
		public string TrackNbr
		{
			get
			{
				return _trackNbr;
			}
			set
			{
                if (value == null) value = string.Empty;
				if (!_trackNbr.Equals(value))
				{
					_trackNbr = value;
					PropertyHasChanged("TrackNbr");
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the Wh.
		/// </summary>
		/// <value>The Wh.</value>
		public string Wh
		{
			get
			{
				return _wh;
			}
			set
			{
                if (value == null) value = string.Empty;
				if (!_wh.Equals(value))
				{
					_wh = value;
					PropertyHasChanged("Wh");
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the Processed.
		/// </summary>
		/// <value>The Processed.</value>
		public bool Processed
		{
			get
			{
				return _processed;
			}
			set
			{
				if (!_processed.Equals(value))
				{
					_processed = value;
					PropertyHasChanged("Processed");
				}
			}
		}
		
		#endregion
		
		#region System.Object Overrides

		/// <summary>
		/// Returns the identity value of the object.
		/// </summary>
		protected override object GetIdValue()
		{
			// The database ID is the identity used for equality. All new, unsaved items share 0
			// until the insert assigns one.
			return _id;
		}

		#endregion

		#region Validation Rules

		private void AddCustomRules()
		{
		}

		private void AddCommonRules()
		{
			// The maximum lengths are meant to match the database column sizes. A longer value
			// makes the object invalid instead of failing at the stored procedure. Example: an
			// 11-character DealerNumber breaks the 10-character rule.
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DealerNumber", 10));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("DealerPO", 50));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("InvoiceID", 50));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("OrderID", 50));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("OrderType", 10));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PartDesc", 100));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PartNumber", 50));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("ShipVia", 50));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Status", 10));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("TrackNbr", 50));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Wh", 50));
		}

		/// <summary>
		/// Adds the validation rules of the object.
		/// </summary>
		protected override void AddBusinessRules()
		{
			// Common rules are registered before the custom hook, so both sets run on every
			// CheckRules call.
			AddCommonRules();
			AddCustomRules();
		}

		#endregion

		#region Factory Methods

		/// <summary>
		/// Factory method. Creates a new <see cref="KubotaPartsOrderStatusItem"/> object.
		/// </summary>
		/// <returns>A reference to the created <see cref="KubotaPartsOrderStatusItem"/> object.</returns>
		internal static KubotaPartsOrderStatusItem NewKubotaPartsOrderStatusItem()
		{
			return new KubotaPartsOrderStatusItem();
		}

		/// <summary>
		/// Factory method. Loads a <see cref="KubotaPartsOrderStatusItem"/> object, based on given parameters.
		/// </summary>
		/// <param name="dr">The SafeDataReader to use.</param>
		/// <returns>A reference to the fetched <see cref="KubotaPartsOrderStatusItem"/> object.</returns>
		internal static KubotaPartsOrderStatusItem GetKubotaPartsOrderStatusItem(SafeDataReader dr)
		{
			return new KubotaPartsOrderStatusItem(dr);
		}
		
		#endregion
		
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="KubotaPartsOrderStatusItem"/> class.
		/// </summary>
		/// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
		private KubotaPartsOrderStatusItem()
		{
			/* Use factory methods and do not use direct creation. */

			ValidationRules.CheckRules();
			// show the framework that this is a child object
			MarkAsChild();
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="KubotaPartsOrderStatusItem"/> class.
        /// </summary>
        /// <param name="dr">The SafeDataReader to load data from.</param>
		/// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
		private KubotaPartsOrderStatusItem(SafeDataReader dr)
		{
			/* Use factory methods and do not use direct creation. */

			// show the framework that this is a child object
			MarkAsChild();
			// MarkAsChild comes before Fetch, so the loaded object is already a child when it is
			// marked old.
			Fetch(dr);
		}

		#endregion

		#region Data Access - Fetch

		private void Fetch(SafeDataReader dr)
		{
			// Value properties
			FetchObject(dr);
            // MarkOld is called before CheckRules, so a row read from the database counts as
            // existing and clean. Any length violations found afterwards show as broken rules but
            // do not make it dirty.
            MarkOld();
			// check all object rules and property rules
			ValidationRules.CheckRules();
			// get child objects
			FetchChildren(dr);
		}
		
		private void FetchObject(SafeDataReader dr)
		{
			// Column names must match the result set of the fetch procedure. SafeDataReader turns
			// NULL columns into 0, empty string or false, so the fields never hold null.
			_id = dr.GetInt32("ID");
			// Passing the field's own EmptyIsMin keeps the empty-date handling chosen at
			// declaration (false, so empty means the maximum date) when a NULL column is read.
			_downloadDate = dr.GetSmartDate("DownloadDate", _downloadDate.EmptyIsMin);
			_locationID = dr.GetInt32("LocationID");
			_dealerNumber = dr.GetString("DealerNumber");
			_dealerPO = dr.GetString("DealerPO");
			_invoiceID = dr.GetString("InvoiceID");
			_orderDate = dr.GetSmartDate("OrderDate", _orderDate.EmptyIsMin);
			_orderID = dr.GetString("OrderID");
			_orderLineNbr = dr.GetInt32("OrderLineNbr");
			_orderType = dr.GetString("OrderType");
			_partDesc = dr.GetString("PartDesc");
			_partNumber = dr.GetString("PartNumber");
			_qty = dr.GetInt32("Qty");
			_shipDate = dr.GetSmartDate("ShipDate", _shipDate.EmptyIsMin);
			_shipVia = dr.GetString("ShipVia");
			_status = dr.GetString("Status");
			_trackNbr = dr.GetString("TrackNbr");
			// The column is read as "WH" while the property is Wh. The parameter name below uses
			// the same upper-case form.
			_wh = dr.GetString("WH");
			_processed = dr.GetBoolean("Processed");
		}
		
		private void FetchChildren(SafeDataReader dr)
		{
		}
		
		#endregion

		#region Data Access - Insert

		/// <summary>
		/// Inserts a new <see cref="KubotaPartsOrderStatusItem"/> object in the database.
		/// </summary>
		/// <param name="cn">The SqlConnection to use.</param>
		/// <param name="parent">The parent <see cref="KubotaPartsOrderStatusItems"/> collection object.</param>
		internal void Insert(SqlConnection cn, KubotaPartsOrderStatusItems parent)
		{
			// A clean new item is skipped. Nothing is written for a line that was created and
			// never edited.
			if (!IsDirty) return;
			ExecuteInsert(cn, parent);
			// After the insert the item is no longer new, so the next save runs Update instead of
			// inserting a duplicate row.
			MarkOld();
			UpdateChildren(cn);
		}
		
		private void ExecuteInsert(SqlConnection cn, KubotaPartsOrderStatusItems parent)
		{
			using (var cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "AddKubotaPartsOrderStatusLine";
				AddInsertParameters(cm, parent);
				cm.ExecuteNonQuery();
				// The stored procedure fills the @NewID output parameter. Reading it back gives
				// this object the database identity that later updates and deletes pass as @ID.
				_id = (int) cm.Parameters["@NewID"].Value;
			}
		}

		private void AddInsertParameters(SqlCommand cm, KubotaPartsOrderStatusItems parent)
		{
			// SmartDate.DBValue supplies DBNull for an empty date. Unset download, order and ship
			// dates are stored as NULL without a length check.
			cm.Parameters.AddWithValue("@DownloadDate", _downloadDate.DBValue);
			// Zero is treated as "not set" and stored as NULL. A real value of 0 cannot be saved
			// through this path.
			if (_locationID != 0) cm.Parameters.AddWithValue("@LocationID", _locationID);
			else cm.Parameters.AddWithValue("@LocationID", DBNull.Value);
			// Empty text is sent as NULL rather than an empty string. Because the setters turn
			// null into empty, a round trip reads NULL back as empty.
			if (_dealerNumber.Length > 0 ) cm.Parameters.AddWithValue("@DealerNumber", _dealerNumber);
			else cm.Parameters.AddWithValue("@DealerNumber", DBNull.Value);
			if (_dealerPO.Length > 0 ) cm.Parameters.AddWithValue("@DealerPO", _dealerPO);
			else cm.Parameters.AddWithValue("@DealerPO", DBNull.Value);
			// Each nullable text column follows the same rule: non-empty value or NULL.
			if (_invoiceID.Length > 0 ) cm.Parameters.AddWithValue("@InvoiceID", _invoiceID);
			else cm.Parameters.AddWithValue("@InvoiceID", DBNull.Value);
			cm.Parameters.AddWithValue("@OrderDate", _orderDate.DBValue);
			if (_orderID.Length > 0 ) cm.Parameters.AddWithValue("@OrderID", _orderID);
			else cm.Parameters.AddWithValue("@OrderID", DBNull.Value);
			if (_orderLineNbr != 0) cm.Parameters.AddWithValue("@OrderLineNbr", _orderLineNbr);
			else cm.Parameters.AddWithValue("@OrderLineNbr", DBNull.Value);

            if (_orderType.Length > 0) cm.Parameters.AddWithValue("@OrderType", _orderType);
            else cm.Parameters.AddWithValue("@OrderType", DBNull.Value);

            if (_partDesc.Length > 0 ) cm.Parameters.AddWithValue("@PartDesc", _partDesc);
			else cm.Parameters.AddWithValue("@PartDesc", DBNull.Value);
			if (_partNumber.Length > 0 ) cm.Parameters.AddWithValue("@PartNumber", _partNumber);
			else cm.Parameters.AddWithValue("@PartNumber", DBNull.Value);
			// A quantity of 0 is written as NULL, the same rule as the other integer fields.
			if (_qty != 0) cm.Parameters.AddWithValue("@Qty", _qty);
			else cm.Parameters.AddWithValue("@Qty", DBNull.Value);
			cm.Parameters.AddWithValue("@ShipDate", _shipDate.DBValue);
			if (_shipVia.Length > 0 ) cm.Parameters.AddWithValue("@ShipVia", _shipVia);
			else cm.Parameters.AddWithValue("@ShipVia", DBNull.Value);
			if (_status.Length > 0 ) cm.Parameters.AddWithValue("@Status", _status);
			else cm.Parameters.AddWithValue("@Status", DBNull.Value);
			if (_trackNbr.Length > 0 ) cm.Parameters.AddWithValue("@TrackNbr", _trackNbr);
			else cm.Parameters.AddWithValue("@TrackNbr", DBNull.Value);
			if (_wh.Length > 0 ) cm.Parameters.AddWithValue("@WH", _wh);
			else cm.Parameters.AddWithValue("@WH", DBNull.Value);
			// On insert, Processed is always sent as a non-null bit; false is passed explicitly
			// when not set.
			if (_processed) cm.Parameters.AddWithValue("@Processed", _processed);
			else cm.Parameters.AddWithValue("@Processed", false);
			// @NewID is added as an output parameter. Its starting value is only the current _id;
			// the procedure's assigned key replaces it after execution.
			cm.Parameters.AddWithValue("@NewID", _id).Direction = ParameterDirection.Output;
		}
		
		#endregion
		
		#region Data Access - Update
		
		/// <summary>
		/// Updates in the database all changes made to the <see cref="KubotaPartsOrderStatusItem"/> object.
		/// </summary>
		/// <param name="cn">The SqlConnection to use.</param>
		/// <param name="parent">The parent <see cref="KubotaPartsOrderStatusItems"/> collection object.</param>
		internal void Update(SqlConnection cn, KubotaPartsOrderStatusItems parent)
		{
			if (!IsDirty) return;
			// IsDirty here also covers child objects, while base.IsDirty covers only this object's
			// own fields. The SQL update runs only when this item's own values changed; children
			// are saved either way.
			if (base.IsDirty)
			{
				ExecuteUpdate(cn, parent);
				MarkOld();
			}
			UpdateChildren(cn);
		}
		
		private void ExecuteUpdate(SqlConnection cn, KubotaPartsOrderStatusItems parent)
		{
			using (var cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "UpdateKubotaPartsOrderStatusLine";
				AddUpdateParameters(cm, parent);
				cm.ExecuteNonQuery();
			}
		}

		private void AddUpdateParameters(SqlCommand cm, KubotaPartsOrderStatusItems parent)
		{
			// @ID selects the row to change. It is the value returned by the insert or read by the
			// fetch.
			cm.Parameters.AddWithValue("@ID", _id);
			cm.Parameters.AddWithValue("@DownloadDate", _downloadDate.DBValue);
			if (_locationID != 0) cm.Parameters.AddWithValue("@LocationID", _locationID);
			else cm.Parameters.AddWithValue("@LocationID", DBNull.Value);
			if (_dealerNumber.Length > 0 ) cm.Parameters.AddWithValue("@DealerNumber", _dealerNumber);
			else cm.Parameters.AddWithValue("@DealerNumber", DBNull.Value);
			if (_dealerPO.Length > 0 ) cm.Parameters.AddWithValue("@DealerPO", _dealerPO);
			else cm.Parameters.AddWithValue("@DealerPO", DBNull.Value);
			if (_invoiceID.Length > 0 ) cm.Parameters.AddWithValue("@InvoiceID", _invoiceID);
			else cm.Parameters.AddWithValue("@InvoiceID", DBNull.Value);
			cm.Parameters.AddWithValue("@OrderDate", _orderDate.DBValue);
			if (_orderID.Length > 0 ) cm.Parameters.AddWithValue("@OrderID", _orderID);
			else cm.Parameters.AddWithValue("@OrderID", DBNull.Value);
			if (_orderLineNbr != 0) cm.Parameters.AddWithValue("@OrderLineNbr", _orderLineNbr);
			else cm.Parameters.AddWithValue("@OrderLineNbr", DBNull.Value);
			if (_orderType.Length > 0 ) cm.Parameters.AddWithValue("@OrderType", _orderType);
			else cm.Parameters.AddWithValue("@OrderType", DBNull.Value);
			if (_partDesc.Length > 0 ) cm.Parameters.AddWithValue("@PartDesc", _partDesc);
			else cm.Parameters.AddWithValue("@PartDesc", DBNull.Value);
			if (_partNumber.Length > 0 ) cm.Parameters.AddWithValue("@PartNumber", _partNumber);
			else cm.Parameters.AddWithValue("@PartNumber", DBNull.Value);
			if (_qty != 0) cm.Parameters.AddWithValue("@Qty", _qty);
			else cm.Parameters.AddWithValue("@Qty", DBNull.Value);
			cm.Parameters.AddWithValue("@ShipDate", _shipDate.DBValue);
			if (_shipVia.Length > 0 ) cm.Parameters.AddWithValue("@ShipVia", _shipVia);
			else cm.Parameters.AddWithValue("@ShipVia", DBNull.Value);
			if (_status.Length > 0 ) cm.Parameters.AddWithValue("@Status", _status);
			else cm.Parameters.AddWithValue("@Status", DBNull.Value);
			if (_trackNbr.Length > 0 ) cm.Parameters.AddWithValue("@TrackNbr", _trackNbr);
			else cm.Parameters.AddWithValue("@TrackNbr", DBNull.Value);
			if (_wh.Length > 0 ) cm.Parameters.AddWithValue("@WH", _wh);
			else cm.Parameters.AddWithValue("@WH", DBNull.Value);
			if (_processed) cm.Parameters.AddWithValue("@Processed", _processed);
			else cm.Parameters.AddWithValue("@Processed", false);
		}
		
		private void UpdateChildren(SqlConnection cn)
		{
		}
		
		#endregion
		
		#region Data Access - Delete
		
		/// <summary>
		/// Self deletes the <see cref="KubotaPartsOrderStatusItem"/> object from database.
		/// </summary>
		/// <param name="cn">The SqlConnection to use.</param>
		internal void DeleteSelf(SqlConnection cn)
		{
			// if we're not dirty then don't update the database
			if (!IsDirty) return;

			// if we're new then don't update the database
			if (this.IsNew) return;
			// DeleteSelf reaches the database only for an item that is both dirty and already
			// stored. A new item has no row, so there is nothing to remove.
			ExecuteDelete(cn);
			// MarkNew after deleting means the object has no row any more. Saving it again would
			// insert rather than update.
			MarkNew();
		}
		
		private void ExecuteDelete(SqlConnection cn)
		{
			using (var cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "DeleteKubotaPartsOrderStatusLinesByOrderDate";
				cm.Parameters.AddWithValue("@ID", _id);
				cm.ExecuteNonQuery();
			}
		}
		#endregion
		
	}
}
