/*
 * Represents a row that links a product id to a reference group name, with audit fields, as a CSLA
 * child object. New objects get a temporary negative id; fetched ones are loaded from a reader row
 * and marked old. Persistence goes through a plain SqlConnection rather than a transaction object:
 * the ProductReferenceGroups list opens the connection in a TransactionScope and calls DeleteSelf,
 * Insert or Update for each item. Properties have no access checks.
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

/// <summary>Description of ProductReferenceGroup.</summary>
[Serializable()]
public class ProductReferenceGroup :  BusinessBase<ProductReferenceGroup> {
	/// <summary>
	/// The counter starts at 0 and is shared by every instance, so new objects get -1, -2, and so
	/// on until the insert returns the real id.
	/// </summary>
	private static int _lastId;
	private int _databaseId;
	private int _productId;
	private string _referenceGroup = string.Empty;
	private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
	private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
	
    [System.ComponentModel.DataObjectField(true, true)]
    public int DatabaseId {
		// There is no setter; the id changes only through the constructor, FetchObject or the
		// insert's output parameter.
		get {return _databaseId;}
	}
	
	
    /// <summary>
    /// Setters call PropertyHasChanged only on a real change, so assigning the same value keeps the
    /// object clean.
    /// </summary>
    public int ProductId {
		get {return _productId;}
		set {
			if ((!_productId.Equals(value))) {
				_productId = value;
				PropertyHasChanged("ProductId");
			}
		}
	}
	
    public string ReferenceGroup {
		get {return _referenceGroup;}
		set {
			if ((value == null)) { value = string.Empty; }
			if ((!_referenceGroup.Equals(value))) {
				_referenceGroup = value;
				PropertyHasChanged("ReferenceGroup");
			}
		}
	}
	
    public string LastModifiedBy {
		get {return _lastModifiedBy;}
		set {
			if ((value == null)) { value = string.Empty; }
			if ((!_lastModifiedBy.Equals(value))) {
				_lastModifiedBy = value;
				PropertyHasChanged("LastModifiedBy");
			}
		}
	}
	
    public DateTime LastModifiedDate {
		get {return _lastModifiedDate.Date;}
	}
	
    public string LastModifiedDateString {
		get {return _lastModifiedDate.Text;}
		set {
			if ((value == null)) { value = string.Empty; }
			if ((!_lastModifiedDate.Equals(value))) {
				_lastModifiedDate.Text = value;
				PropertyHasChanged("LastModifiedDateString");
			}
		}
	}
	
	protected override object GetIdValue() {
		return _databaseId;
	}
	
	private void AddCustomRules()
	{
	}
	
	/// <summary>
	/// ReferenceGroup is required, so a new object stays invalid until a non-empty name of at most
	/// 30 characters is set.
	/// </summary>
	private void AddCommonRules() {
		ValidationRules.AddRule(CommonRules.StringRequired, "ReferenceGroup");
		ValidationRules.AddRule(CommonRules.StringMaxLength,  new CommonRules.MaxLengthRuleArgs("ReferenceGroup",30));
		ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
		ValidationRules.AddRule(CommonRules.StringMaxLength,  new CommonRules.MaxLengthRuleArgs("LastModifiedBy",50));
		ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
	}
	
	protected override void AddBusinessRules() {
		AddCommonRules();
		AddCustomRules();
	}
	
	internal static ProductReferenceGroup NewProductReferenceGroup() 
	{
		return new ProductReferenceGroup();
		
	}
	
	internal static ProductReferenceGroup GetProductReferenceGroup(SafeDataReader dr) 
	{
		return new ProductReferenceGroup(dr);
		
	}
	
	private ProductReferenceGroup() {
		// Use factory methods to create this object
		
		_databaseId = Interlocked.Decrement(ref _lastId);
		
		// Checking rules at construction flags the empty ReferenceGroup at once, so a fresh object
		// starts out broken.
		ValidationRules.CheckRules();
		MarkAsChild();
	}
	
	private ProductReferenceGroup(SafeDataReader dr) {
			
		MarkAsChild();
		Fetch(dr);
	}
	
	private void Fetch(SafeDataReader dr) 
	{
		
		FetchObject(dr);
		// MarkOld comes after the loads so the fetched object is neither new nor dirty.
		MarkOld();
		ValidationRules.CheckRules();
		FetchChildren(dr);
	}
	
	
	private void FetchObject(SafeDataReader dr) {
		_databaseId = dr.GetInt32("Database_ID");
		_productId = dr.GetInt32("Product_ID");
		_referenceGroup = dr.GetString("ReferenceGroup");
		_lastModifiedBy = dr.GetString("Last_Modified_By");
		_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
	}
	
	private void FetchChildren(SafeDataReader dr) {
	}
	
	/// <summary>
	/// Clean objects are skipped; after the insert, MarkOld makes the next save go through Update.
	/// </summary>
	internal void Insert(SqlConnection cn) {
	    // if we're not dirty then don't update the database
		if (!IsDirty) { return; }
			
		ExecuteInsert(cn);
		
		MarkOld();
		
		UpdateChildren(cn);
	}
	
	private void ExecuteInsert(SqlConnection cn) 
	{
		// The command gets no Transaction of its own and runs on the caller's open connection.
		using (SqlCommand cm = cn.CreateCommand()) 
		{
			cm.CommandType = CommandType.StoredProcedure;
			cm.CommandTimeout = 0;
			cm.CommandText = "AddProductReferenceGroup";
			AddInsertParameters(cm);
			cm.ExecuteNonQuery();
			// Replaces the temporary negative id with the one the procedure returns.
			_databaseId = (int) cm.Parameters["@NewDatabase_ID"].Value;
		}
	}
	
	private void AddInsertParameters(SqlCommand cm) {
		
		cm.Parameters.AddWithValue("@Product_ID", _productId);
		
		// Unlike the promotion code, ReferenceGroup is sent as it stands, with no empty-to-NULL
		// mapping.
		cm.Parameters.AddWithValue("@ReferenceGroup", _referenceGroup);
		cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
		cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
		cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId).Direction = ParameterDirection.Output;
	}
	
	internal void Update(SqlConnection cn) {
		// if we're not dirty then don't update the database
		if (!IsDirty) { return; }

		// MarkOld runs only after ExecuteUpdate returns, so a failed update leaves the object
		// dirty for another try.
		if (base.IsDirty) {
			ExecuteUpdate(cn);
				
			MarkOld();
		}
			
		UpdateChildren(cn);
	}
	
	private void ExecuteUpdate(SqlConnection cn) 
	{
			// The audit fields are refreshed without PropertyHasChanged just before the parameters
			// are built.
			_lastModifiedDate = new SmartDate(DateTime.Now);
			_lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
			
		using (SqlCommand cm = cn.CreateCommand()) 
		{
			cm.CommandType = CommandType.StoredProcedure;
			cm.CommandTimeout = 0;
			cm.CommandText = "UpdateProductReferenceGroup";
			AddUpdateParameters(cm);
			cm.ExecuteNonQuery();
		}
	}
	
	private void AddUpdateParameters(SqlCommand cm) {
		cm.Parameters.AddWithValue("@Database_ID", _databaseId);
		
		cm.Parameters.AddWithValue("@Product_ID", _productId);
		
		cm.Parameters.AddWithValue("@ReferenceGroup", _referenceGroup);
		cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
		cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
	}
	
	private void UpdateChildren(SqlConnection cn) 
	{
	}
	
	/// <summary>
	/// New objects have no row to delete; after a delete, MarkNew makes any later save insert
	/// again.
	/// </summary>
	internal void DeleteSelf(SqlConnection cn) {
		// if we're not dirty then don't update the database
		if (!IsDirty) { return; }

		// if we're new then don't update the database
		if (this.IsNew) { return; }

		ExecuteDelete(cn);
		
		// flag ourself as new
		MarkNew();
	}
	
	private void ExecuteDelete(SqlConnection cn) {
		using (SqlCommand cm = cn.CreateCommand()) 
		{
			cm.CommandType = CommandType.StoredProcedure;
			cm.CommandTimeout = 0;
			cm.CommandText = "DeleteProductReferenceGroup";
			cm.Parameters.AddWithValue("@Database_ID", _databaseId);
			cm.ExecuteNonQuery();
		}
	}
}

}
