/*
 * Represents one promotion code row of a product as a CSLA child object: a product id, a code and
 * description, a quantity range, a cost, effective and expiration dates, an order type and audit
 * fields. An object comes from NewProductPromotionCode, which gives it a temporary negative id, or
 * from GetProductPromotionCode, which loads it from the current reader row and marks it old. The
 * parent Product saves it by calling Insert, Update or DeleteSelf inside its SqlTransaction, and
 * each of these runs a stored procedure. Catalogue entries are never written; Insert and Update
 * only mark them old.
 */
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Security;
using System;
using System.Data;
using System.Threading;

namespace TELLATIA.WinNetStar.Business {

/// <summary>Description of ProductPromotionCode.</summary>
[Serializable()]
public class ProductPromotionCode :  BusinessBase<ProductPromotionCode> {
	private int _productpromotioncodeId;
	private int _productId;
	private string _code = string.Empty;
	private string _description = string.Empty;
	private decimal _fromQuantity;
	private decimal _toQuantity;
	private decimal _cost;
	private SmartDate _effectiveDate = new SmartDate(System.DateTime.Today);
	private SmartDate _expirationDate = new SmartDate(System.DateTime.Today);
	private string _orderType = string.Empty;
	private bool _isCatalog = false;
	/// <summary>
	/// The audit fields start as the current user's name and the current time, so a new object
	/// already passes the required rules on them when the identity has a name.
	/// </summary>
	private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
	private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
	/// <summary>
	/// Shared by every instance; because it starts at -2, the first new object gets -3, the next
	/// -4, and so on, until ExecuteInsert replaces the id with the database one.
	/// </summary>
	private static int _lastId = -2;
    [System.ComponentModel.DataObjectField(true, true)]
    public int ProductpromotioncodeId {
		get {
			CanReadProperty("ProductpromotioncodeId",  true);
			return _productpromotioncodeId;
		}
	}
	
	
    /// <summary>
    /// Has no access check and no PropertyHasChanged call, so setting it does not make the object
    /// dirty, but once it is true, Insert and Update skip the database.
    /// </summary>
    public bool IsCatalog {
		get {return _isCatalog;}
		set {_isCatalog = value;}
	}
	
    /// <summary>
    /// Each setter passes true to CanWriteProperty, so a denied write throws, and it calls
    /// PropertyHasChanged only when the value really differs, which keeps an unchanged object
    /// clean.
    /// </summary>
    public int ProductId {
		get {
			CanReadProperty("ProductId",  true);
			return _productId;
		}
		set {
			CanWriteProperty("ProductId",  true);
			if ((!_productId.Equals(value))) {
				_productId = value;
				PropertyHasChanged("ProductId");
			}
			
		}
	}
	
    public string Code {
		get {
			CanReadProperty("Code",  true);
			return _code;
		}
		set {
			CanWriteProperty("Code",  true);
			// Null becomes empty so that the Equals call here and the Length checks in the
			// parameter builders never see null.
			if ((value == null)) { value = string.Empty; }
			if ((!_code.Equals(value))) {
				_code = value;
				PropertyHasChanged("Code");
			}
		}
	}
	
    public string Description {
		get {
			CanReadProperty("Description",  true);
			return _description;
		}
		set {
			CanWriteProperty("Description",  true);
			if ((value == null)) { value = string.Empty; }
			if ((!_description.Equals(value))) {
				_description = value;
				PropertyHasChanged("Description");
			}
		}
	}
	
    public decimal FromQuantity {
		get {
			CanReadProperty("FromQuantity",  true);
			return _fromQuantity;
		}
		set {
			CanWriteProperty("FromQuantity",  true);
			if ((!_fromQuantity.Equals(value))) {
				_fromQuantity = value;
				PropertyHasChanged("FromQuantity");
			}
		}
	}
	
    public decimal ToQuantity {
		get {
			CanReadProperty("ToQuantity",  true);
			return _toQuantity;
		}
		set {
			CanWriteProperty("ToQuantity",  true);
			if ((!_toQuantity.Equals(value))) {
				_toQuantity = value;
				PropertyHasChanged("ToQuantity");
			}
		}
	}
	
    public decimal Cost {
		get {
			CanReadProperty("Cost",  true);
			return _cost;
		}
		set {
			CanWriteProperty("Cost",  true);
			if ((!_cost.Equals(value))) {
				_cost = value;
				PropertyHasChanged("Cost");
			}
		}
	}
	
    public DateTime EffectiveDate {
		get {
			CanReadProperty("EffectiveDate",  true);
			return _effectiveDate.Date;
		}
		set {
			CanWriteProperty("EffectiveDate",  true);
			// Compares the SmartDate with the DateTime, so setting the same date again does not
			// dirty the object.
			if ((!_effectiveDate.Equals(value))) {
				_effectiveDate.Date = value;
				PropertyHasChanged("EffectiveDate");
			}
		}
	}
	
    public string EffectiveDateString {
		get {
			CanReadProperty("EffectiveDateString",  true);
			return _effectiveDate.Text;
		}
		// Goes through SmartDate.Text, so the string is parsed as a date and stored in the same
		// field that EffectiveDate reads.
		set {
			CanWriteProperty("EffectiveDateString",  true);
			if ((value == null)) { value = string.Empty; }
			if ((!_effectiveDate.Equals(value))) {
				_effectiveDate.Text = value;
				PropertyHasChanged("EffectiveDateString");
			}
		}
	}
	
    public DateTime ExpirationDate {
		get {
			CanReadProperty("ExpirationDate",  true);
			return _expirationDate.Date;
		}
		set {
			CanWriteProperty("ExpirationDate",  true);
			if ((!_expirationDate.Equals(value))) {
				_expirationDate.Date = value;
				PropertyHasChanged("ExpirationDate");
			}
		}
	}
	
    public string ExpirationDateString {
		get {
			CanReadProperty("ExpirationDateString",  true);
			return _expirationDate.Text;
		}
		set {
			CanWriteProperty("ExpirationDateString",  true);
			if ((value == null)) { value = string.Empty; }
			if ((!_expirationDate.Equals(value))) {
				_expirationDate.Text = value;
				PropertyHasChanged("ExpirationDateString");
			}
		}
	}
	
    public string OrderType {
		get {
			CanReadProperty("OrderType",  true);
			return _orderType;
		}
		set {
			CanWriteProperty("OrderType",  true);
			if ((value == null)) { value = string.Empty; }
			if ((!_orderType.Equals(value))) {
				_orderType = value;
				PropertyHasChanged("OrderType");
			}
		}
	}
	
    public string LastModifiedBy {
		get {
			CanReadProperty("LastModifiedBy",  true);
			return _lastModifiedBy;
		}
		set {
			CanWriteProperty("LastModifiedBy",  true);
			if ((value == null)) { value = string.Empty; }
			if ((!_lastModifiedBy.Equals(value))) {
				_lastModifiedBy = value;
				PropertyHasChanged("LastModifiedBy");
			}
		}
	}
	
    /// <summary>
    /// Read-only as a DateTime; the value can still be changed through LastModifiedDateString, and
    /// ExecuteUpdate replaces it.
    /// </summary>
    public DateTime LastModifiedDate {
		get {
			CanReadProperty("LastModifiedDate",  true);
			return _lastModifiedDate.Date;
		}
	}
	
    public string LastModifiedDateString {
		get {
			CanReadProperty("LastModifiedDateString", true);
			return _lastModifiedDate.Text;
		}
		set {
			CanWriteProperty("LastModifiedDateString",  true);
			if ((value == null)) { value = string.Empty; }
			if ((!_lastModifiedDate.Equals(value))) {
				_lastModifiedDate.Text = value;
				PropertyHasChanged("LastModifiedDateString");
			}
		}
	}
	
	/// <summary>
	/// CSLA uses this value as the object's identity, so every unsaved object stays distinct
	/// through its own negative id.
	/// </summary>
	protected override object GetIdValue() {
		return _productpromotioncodeId;
	}
	
	private void AddCustomRules()
	{
	}

	/// <summary>
	/// The length limits check the in-memory values; only the two audit fields are required, and
	/// the code and the other fields may stay empty.
	/// </summary>
	private void AddCommonRules() {
		ValidationRules.AddRule(CommonRules.StringMaxLength,  new CommonRules.MaxLengthRuleArgs("Code",10));
		ValidationRules.AddRule(CommonRules.StringMaxLength,  new CommonRules.MaxLengthRuleArgs("Description",40));
		ValidationRules.AddRule(CommonRules.StringMaxLength,  new CommonRules.MaxLengthRuleArgs("OrderType",10));
		ValidationRules.AddRule(CommonRules.StringRequired,  "LastModifiedBy");
		ValidationRules.AddRule(CommonRules.StringMaxLength,  new CommonRules.MaxLengthRuleArgs("LastModifiedBy",50));
		ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
	}

	protected override void AddBusinessRules() {
		AddCommonRules();
		AddCustomRules();
	}

	protected override void AddAuthorizationRules() {	
	}
	
	internal static ProductPromotionCode NewProductPromotionCode() {
		return new ProductPromotionCode();
	}
	
	internal static ProductPromotionCode GetProductPromotionCode(SafeDataReader dr) {
		return new ProductPromotionCode(dr);
	}

	private ProductPromotionCode() {
		
		// Interlocked keeps ids distinct when objects are built on several threads at once.
		_productpromotioncodeId = Interlocked.Decrement(ref _lastId);
		
		// Running the rules now makes broken rules visible before any property is set, for example
		// an empty LastModifiedBy when the identity has no name.
		ValidationRules.CheckRules();
		// As a child, the object is saved only through its parent's Insert, Update and DeleteSelf
		// calls.
		MarkAsChild();
	}
	
	private ProductPromotionCode(SafeDataReader dr) {
			
		MarkAsChild();
		Fetch(dr);
	}
	
	private void Fetch(SafeDataReader dr) 
	{
		
			FetchObject(dr);
			// MarkOld must follow the field loads so the fetched object counts as existing and
			// clean; the rules run after that on the loaded values.
			MarkOld();
			ValidationRules.CheckRules();
		FetchChildren(dr);
	}
	
	private void FetchObject(SafeDataReader dr) {
		_productpromotioncodeId = dr.GetInt32("ProductPromotionCode_ID");
		_productId = dr.GetInt32("Product_ID");
        // A negative product id flags a catalogue entry; a row with Product_ID -1 comes back with
        // IsCatalog true and will not be written back.
        if (_productId < 0) { _isCatalog = true; }
		_code = dr.GetString("Code");
		_description = dr.GetString("Description");
		_fromQuantity = dr.GetDecimal("FromQuantity");
		_toQuantity = dr.GetDecimal("ToQuantity");
		_cost = dr.GetDecimal("Cost");
		// Passing the field's own EmptyIsMin keeps the same empty-date handling when a NULL column
		// is read.
		_effectiveDate = dr.GetSmartDate("EffectiveDate", _effectiveDate.EmptyIsMin);
		_expirationDate = dr.GetSmartDate("ExpirationDate", _expirationDate.EmptyIsMin);
		_orderType = dr.GetString("OrderType");
		_lastModifiedBy = dr.GetString("Last_Modified_By");
		_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
	}
	
	private void FetchChildren(SafeDataReader dr) {
	}

	/// <summary>
	/// A catalogue entry is only marked old, and a clean object is skipped; otherwise the row is
	/// inserted, and MarkOld makes a later save go through Update.
	/// </summary>
	internal void Insert(SqlTransaction tr, Product parent) {
	    // if we're not dirty then don't update the database
	    if (IsCatalog) { MarkOld(); return; }
		if (!IsDirty) { return; }
			
		ExecuteInsert(tr, parent);
		
		MarkOld();
		
		UpdateChildren(tr);
	}
	
	private void ExecuteInsert(SqlTransaction tr, Product parent) 
	{
		using (SqlCommand cm = tr.Connection.CreateCommand()) 
		{
			// The command runs on the parent's transaction, so the insert commits or rolls back
			// together with the rest of the parent's save.
			cm.Transaction = tr;
			cm.CommandType = CommandType.StoredProcedure;
			// A timeout of zero lets the stored procedure run without an ADO.NET time limit.
			cm.CommandTimeout = 0;
			cm.CommandText = "AddProductPromotionCode";
			AddInsertParameters(cm, parent);
			cm.ExecuteNonQuery();
			// The output parameter carries the new database id, which replaces the temporary
			// negative one.
			_productpromotioncodeId = (int) cm.Parameters["@NewProductPromotionCode_ID"].Value;
		}
	}
	
	/// <summary>
	/// Copies the parent's ProductId into the field without PropertyHasChanged, so the new row
	/// always points at the parent that saves it.
	/// </summary>
	private void AddInsertParameters(SqlCommand cm, Product parent) {
		// parent properties
		_productId = parent.ProductId;
		cm.Parameters.AddWithValue("@Product_ID", _productId);
		
		// Empty strings and zero numbers are sent as NULL; a FromQuantity of 0, for example, is
		// stored as NULL, not 0.
		if ((_code.Length > 0)) {cm.Parameters.AddWithValue("@Code", _code);}
		else {cm.Parameters.AddWithValue("@Code", System.DBNull.Value);}
		if ((_description.Length > 0)) {cm.Parameters.AddWithValue("@Description", _description);}
		else {cm.Parameters.AddWithValue("@Description", System.DBNull.Value);}
		if ((_fromQuantity != 0)) {cm.Parameters.AddWithValue("@FromQuantity", _fromQuantity);}
		else {cm.Parameters.AddWithValue("@FromQuantity", System.DBNull.Value);}
		if ((_toQuantity != 0)) {cm.Parameters.AddWithValue("@ToQuantity", _toQuantity);}
		else {cm.Parameters.AddWithValue("@ToQuantity", System.DBNull.Value);}
		if ((_cost != 0)) {cm.Parameters.AddWithValue("@Cost", _cost);}
		else {cm.Parameters.AddWithValue("@Cost", System.DBNull.Value);}
		// DBValue lets SmartDate supply the database form of the date, including its empty case.
		cm.Parameters.AddWithValue("@EffectiveDate", _effectiveDate.DBValue);
		cm.Parameters.AddWithValue("@ExpirationDate", _expirationDate.DBValue);
		if ((_orderType.Length > 0)) {cm.Parameters.AddWithValue("@OrderType", _orderType);}
		else {cm.Parameters.AddWithValue("@OrderType", System.DBNull.Value);}
		cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
		cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
		// The current id only seeds the parameter; marking it Output lets the procedure return the
		// new id.
		cm.Parameters.AddWithValue("@NewProductPromotionCode_ID", _productpromotioncodeId).Direction = ParameterDirection.Output;
	}
	
	/// <summary>
	/// Mirrors Insert: catalogue entries are only marked old, clean objects are skipped, and
	/// MarkOld runs only after the update succeeds.
	/// </summary>
	internal void Update(SqlTransaction tr, Product parent) {
		// if we're not dirty then don't update the database
		if (IsCatalog) { MarkOld(); return; }
		if (!IsDirty) { return; }

		if (base.IsDirty) {
			ExecuteUpdate(tr, parent);
				
			MarkOld();
		}
			
		UpdateChildren(tr);
	}
	
	private void ExecuteUpdate(SqlTransaction tr, Product parent) 
	{
			// The audit fields are refreshed without PropertyHasChanged before the parameters are
			// built, so each update records the current user and time.
			_lastModifiedBy = ApplicationContext.User.Identity.Name;
			_lastModifiedDate = new SmartDate(DateTime.Now);
			
		using (SqlCommand cm = tr.Connection.CreateCommand()) 
		{
			cm.Transaction = tr;
			cm.CommandType = CommandType.StoredProcedure;
			cm.CommandTimeout = 0;
			cm.CommandText = "UpdateProductPromotionCode";
			AddUpdateParameters(cm, parent);
			cm.ExecuteNonQuery();
		}
	}
	
	/// <summary>
	/// Unlike the insert, the product id sent is the stored field, not the parent's value; the
	/// empty-to-NULL rules are the same.
	/// </summary>
	private void AddUpdateParameters(SqlCommand cm, Product parent) {
		cm.Parameters.AddWithValue("@ProductPromotionCode_ID", _productpromotioncodeId);
		// parent properties
		cm.Parameters.AddWithValue("@Product_ID", _productId);
		
		if ((_code.Length > 0)) {cm.Parameters.AddWithValue("@Code", _code);}
		else {cm.Parameters.AddWithValue("@Code", System.DBNull.Value);}
		if ((_description.Length > 0)) {cm.Parameters.AddWithValue("@Description", _description);}
		else {cm.Parameters.AddWithValue("@Description", System.DBNull.Value);}
		if ((_fromQuantity != 0)) {cm.Parameters.AddWithValue("@FromQuantity", _fromQuantity);}
		else {cm.Parameters.AddWithValue("@FromQuantity", System.DBNull.Value);}
		if ((_toQuantity != 0)) {cm.Parameters.AddWithValue("@ToQuantity", _toQuantity);}
		else {cm.Parameters.AddWithValue("@ToQuantity", System.DBNull.Value);}
		if ((_cost != 0)) {cm.Parameters.AddWithValue("@Cost", _cost);}
		else {cm.Parameters.AddWithValue("@Cost", System.DBNull.Value);}
		cm.Parameters.AddWithValue("@EffectiveDate", _effectiveDate.DBValue);
		cm.Parameters.AddWithValue("@ExpirationDate", _expirationDate.DBValue);
		if ((_orderType.Length > 0)) {cm.Parameters.AddWithValue("@OrderType", _orderType);}
		else {cm.Parameters.AddWithValue("@OrderType", System.DBNull.Value);}
		cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
		cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
	}
	
	private void UpdateChildren(SqlTransaction tr) 
	{
	}
	
	internal void DeleteSelf(SqlTransaction tr) {
	    // A product id of -1, or the IsCatalog flag, marks a catalogue item; it has no row of its own to delete.
	    if (_productId == -1 || IsCatalog) return;
		// if we're not dirty then don't update the database
		if (!IsDirty) { return; }

		// if we're new then don't update the database
		if (this.IsNew) { return; }

		// Only fetched, dirty, non-catalogue objects reach the delete, which removes the row by
		// its id; MarkNew then makes any later save insert again.
		ExecuteDelete(tr);
		
		// flag ourself as new
		MarkNew();
	}
	
	private void ExecuteDelete(SqlTransaction tr) {
		using (SqlCommand cm = tr.Connection.CreateCommand()) 
		{
			cm.Transaction = tr;
			cm.CommandType = CommandType.StoredProcedure;
			cm.CommandTimeout = 0;
			cm.CommandText = "DeleteProductPromotionCode";
			cm.Parameters.AddWithValue("@ProductPromotionCode_ID", _productpromotioncodeId);
			cm.ExecuteNonQuery();
		}
	}
}

}
