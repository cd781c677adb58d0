/*
 * Holds one editable source record as a child that its owning list saves: location, number,
 * description, inventory account, default and inactive flags, and audit fields. Setters check
 * authorization, normalize text and mark changes. Validation rules cover lengths and required
 * fields, and the default source cannot be inactive. New records get negative temporary IDs from a
 * shared counter until an insert returns the database ID. Saving runs stored procedures on a
 * connection the caller has opened, and an update restamps the audit user and date first.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business {
	[Serializable()]
	public class SourceAccounting : BusinessBase<SourceAccounting> {
		#region " Custom Rules "

		private void AddCustomRules() {
			// The rule is attached to Inactive; it reruns when Inactive changes, and the IsDefault
			// setter reruns it as well.
			ValidationRules.AddRule<SourceAccounting>(NoInactiveDefaults, "Inactive");
		}

		/// <summary>
		/// Fails only when both flags are set: a default source made inactive, or an inactive
		/// source made default, breaks the rule and shows the description.
		/// </summary>
		private static bool NoInactiveDefaults<T>(T target, RuleArgs e) where T : SourceAccounting {
			if (target.Inactive && target.IsDefault)
			{
				e.Description = "The Default Source cannot be inactive";
				return false;
			}
			return true;
		}
		#endregion

		#region " Set up Validation Rules "

		private void AddCommonRules() {
			// Number is required and at most 10 characters, Description is optional up to 255, and
			// LastModifiedBy is required up to 50. The date text must be non-empty, which the
			// today default satisfies for new records.
			ValidationRules.AddRule(CommonRules.StringRequired, "Number");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Number", 10));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 255));
			ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
			ValidationRules.AddRule(CommonRules.StringMaxLength,
				new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
			ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
		}

		protected override void AddBusinessRules() {
			AddCommonRules();
			AddCustomRules();
		}
		#endregion

		#region " Constructors "
		/// <summary>
		/// Shared by all instances in the process; Interlocked.Decrement hands out -1, -2 and so on
		/// even across threads, so unsaved records never share an ID.
		/// </summary>
		private static int _lastId;
		#endregion

		#region " Business Methods "
		private int _databaseID;
		private int _locationID;
		private string _number = string.Empty;
		private string _description = string.Empty;
		private int _inventoryAccountID;
		private bool _isDefault;
		/// <summary>
		/// Audit fields start with the current user's name and today's date, so a new record passes
		/// the required-field rules before anyone sets them.
		/// </summary>
		private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
		private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
		private bool _inactive;
		private bool _selected;

		/// <summary>
		/// Plain field with no authorization check or change tracking, so toggling it never makes
		/// the record dirty.
		/// </summary>
		public bool Selected {
			get { return _selected; }
			set { _selected = value; }
		}
		
		[System.ComponentModel.DataObjectField(true, true)]
		public int DatabaseID {
			get {
				CanReadProperty("DatabaseID", true);
				return _databaseID;
			}
		}

		public int LocationID {
			get {
				CanReadProperty("LocationID", true);
				return _locationID;
			}
			set {
				CanWriteProperty("LocationID", true);
				if (!_locationID.Equals(value)) {
					_locationID = value;
					PropertyHasChanged("LocationID");
				}
			}
		}

		public bool Inactive
		{
			get
			{
				CanReadProperty("Inactive", true);
				return _inactive;
			}
			set
			{
				CanWriteProperty("Inactive", true);
				if (!_inactive.Equals(value))
				{
					_inactive = value;
					PropertyHasChanged("Inactive");
				}
			}
		}

		public string Number
		{
			get
			{
				CanReadProperty("Number", true);
				return _number;
			}
			set
			{
				CanWriteProperty("Number", true);
				// Null becomes empty and the value is trimmed before comparing, so setting "  A1 "
				// when the number is "A1" is no change and marks nothing dirty.
				if (value == null) value = string.Empty;
                value = value.Trim();
				if (!_number.Equals(value))
				{
					_number = value;
					PropertyHasChanged("Number");
				}
			}
		}

		public string Description
		{
			get
			{
				CanReadProperty("Description", true);
				return _description;
			}
			set
			{
				CanWriteProperty("Description", true);
				if (value == null) value = string.Empty;
                value = value.Trim();
				if (!_description.Equals(value))
				{
					_description = value;
					PropertyHasChanged("Description");
				}
			}
		}

		public int InventoryAccountID {
			get {
				CanReadProperty("InventoryAccountID", true);
				return _inventoryAccountID;
			}
			set {
				CanWriteProperty("InventoryAccountID", true);
				if (!_inventoryAccountID.Equals(value)) {
					_inventoryAccountID = value;
					PropertyHasChanged("InventoryAccountID");
				}
			}
		}

		public bool IsDefault {
			get {
				CanReadProperty("IsDefault", true);
				return _isDefault;
			}
			set {
				CanWriteProperty("IsDefault", true);
				if (!_isDefault.Equals(value)) {
					_isDefault = value;
					// Rechecking Inactive before PropertyHasChanged means the broken-rule state is
					// already current when listeners hear that IsDefault changed.
					ValidationRules.CheckRules("Inactive");
					PropertyHasChanged("IsDefault");
				}
			}
		}

		public string LastModifiedBy {
			get {
				CanReadProperty("LastModifiedBy", true);
				return _lastModifiedBy;
			}
			set {
				CanWriteProperty("LastModifiedBy", true);
				// Unlike Number and Description, this value is not trimmed.
				if (value == null) value = string.Empty;
				if (!_lastModifiedBy.Equals(value)) {
					_lastModifiedBy = value;
					PropertyHasChanged("LastModifiedBy");
				}
			}
		}
		
		public DateTime LastModifiedDate {
			get {
				CanReadProperty("LastModifiedDate", true);
				return _lastModifiedDate.Date;
			}
		}
		
		public string LastModifiedDateString {
			get {
				CanReadProperty("LastModifiedDateString", true);
				return _lastModifiedDate.Text;
			}
			set {
				CanWriteProperty("LastModifiedDateString", true);
				if (value == null) value = string.Empty;
				if (!_lastModifiedDate.Equals(value)) {
					_lastModifiedDate.Text = value;
					PropertyHasChanged("LastModifiedDateString");
				}
			}
		}

		public string LookupDescription
		{
			get
			{
				// Returns empty only when both parts are empty; otherwise the joined text is
				// trimmed. Number "A1" with no description gives "A1 -", and an empty number with
				// "Main" gives "- Main".
				if ((string.IsNullOrEmpty(this.Number) && string.IsNullOrEmpty(this.Description)))
				{
					return string.Empty;
				}
				else
				{
					return (this.Number + " - " + this.Description).Trim();
				}
			}
		}
		
		/// <summary>
		/// Negative for unsaved records, and the database ID after insert or fetch.
		/// </summary>
		protected override object GetIdValue() {
			return _databaseID;
		}
		#endregion

		#region " Authorization Rules "

		protected override void AddAuthorizationRules() {
		}

		#endregion

		#region " Factory Methods "

		internal static SourceAccounting NewSourceAccounting() {
			return new SourceAccounting();
		}

		internal static SourceAccounting GetSourceAccounting(SafeDataReader dr) {
			return new SourceAccounting(dr);
		}

		/// <summary>
		/// Builds a display-only entry; the list uses it for a blank first row with ID 0.
		/// </summary>
		internal static SourceAccounting GetSourceAccounting_ForLookupOnly(int id, string number, string description) {
			return new SourceAccounting(id, number, description);
		}

		private SourceAccounting() {
			/* require use of factory methods */
			ValidationRules.CheckRules();
			MarkAsChild();
			// Takes the next negative value from the shared counter; ExecuteInsert replaces it
			// with the stored ID.
			_databaseID = Interlocked.Decrement(ref _lastId);
		}

		private SourceAccounting(SafeDataReader dr) {
			MarkAsChild();
			Fetch(dr);
		}

		/// <summary>
		/// Sets only the three display fields: no rules are checked and the object is not marked as
		/// a child.
		/// </summary>
		private SourceAccounting(int id, string number, string description)
		{
			_databaseID = id;
			_number = number;
			_description = description;
		}
		#endregion

		#region " Data Access & Factory Methods "

		/// <summary>
		/// MarkOld leaves a fetched record stored and clean, then the rules run so any broken rule
		/// in stored data shows at once.
		/// </summary>
		private void Fetch(SafeDataReader dr) {
			FetchObject(dr);
			MarkOld();
			ValidationRules.CheckRules();
			FetchChildren(dr);
		}

		private void FetchObject(SafeDataReader dr) {
			_databaseID = dr.GetInt32("DatabaseID");
			_locationID = dr.GetInt32("LocationID");
			_number = dr.GetString("Number");
			_description = dr.GetString("Description");
			_inventoryAccountID = dr.GetInt32("InventoryAccountID");
			_isDefault = dr.GetBoolean("IsDefault");
			_lastModifiedBy = dr.GetString("Last_Modified_By");
			// Passing the current field's EmptyIsMin keeps the same empty-date handling as the
			// today default.
			_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
			_inactive = dr.GetBoolean("Inactive");
		}

		private void FetchChildren(SafeDataReader dr) {
		}

		/// <summary>
		/// Clean records write nothing; MarkOld afterwards makes the next save an update.
		/// </summary>
		internal void Insert(SqlConnection cn) {
			if (!IsDirty) return;
			ExecuteInsert(cn);
			MarkOld();
			UpdateChildren(cn);
		}

		private void ExecuteInsert(SqlConnection cn) {
			// Runs on the caller's open connection; the list opens it once and passes it to every
			// child.
			using (SqlCommand cm = cn.CreateCommand()) {
                cm.CommandType = CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "AddSourceAccounting";
				AddInsertParameters(cm);
				cm.ExecuteNonQuery();
				// The output parameter was seeded with the negative temporary ID, and the
				// procedure's value replaces it, e.g. -3 becomes the new row's ID.
				_databaseID = (int)cm.Parameters["@NewDatabaseID"].Value;
			}
		}

		private void AddInsertParameters(SqlCommand cm) {
			cm.Parameters.AddWithValue("@LocationID", _locationID);
			cm.Parameters.AddWithValue("@Number", _number);
			// An empty description is stored as NULL; Number is sent as is, since the required
			// rule covers it.
			if (_description.Length > 0)
			{
				cm.Parameters.AddWithValue("@Description", _description);
			}
			else
			{
				cm.Parameters.AddWithValue("@Description", DBNull.Value);
			}
			cm.Parameters.AddWithValue("@InventoryAccountID", _inventoryAccountID);
			cm.Parameters.AddWithValue("@IsDefault", _isDefault);
			// Insert sends the audit values set at construction or through the setters; only
			// updates restamp them.
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
			cm.Parameters.AddWithValue("@Inactive", _inactive);
			cm.Parameters.AddWithValue("@NewDatabaseID", _databaseID);
			cm.Parameters["@NewDatabaseID"].Direction = ParameterDirection.Output;
		}

		internal void Update(SqlConnection cn) {
			if (!IsDirty) return;
			// The row is written only when this object changed; MarkOld then clears its dirty
			// state.
			if (base.IsDirty) {
				ExecuteUpdate(cn);
				MarkOld();
			}
			UpdateChildren(cn);
		}

		private void ExecuteUpdate(SqlConnection cn) {
			// Set through the fields, not the setters, so the stamp marks nothing dirty and runs
			// no rules; MarkOld in Update follows the write.
			_lastModifiedDate = new SmartDate(DateTime.Now);
			_lastModifiedBy = ApplicationContext.User.Identity.Name;
			using (SqlCommand cm = cn.CreateCommand()) {
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "UpdateSourceAccounting";
				AddUpdateParameters(cm);
				cm.ExecuteNonQuery();
			}
		}

		private void AddUpdateParameters(SqlCommand cm) {
			cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
			cm.Parameters.AddWithValue("@LocationID", _locationID);
			cm.Parameters.AddWithValue("@Number", _number);
			if (_description.Length > 0)
			{
				cm.Parameters.AddWithValue("@Description", _description);
			}
			else
			{
				cm.Parameters.AddWithValue("@Description", DBNull.Value);
			}
			cm.Parameters.AddWithValue("@InventoryAccountID", _inventoryAccountID);
			cm.Parameters.AddWithValue("@IsDefault", _isDefault);
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
			cm.Parameters.AddWithValue("@Inactive", _inactive);
		}

		private void UpdateChildren(SqlConnection cn) {
		}

		/// <summary>
		/// A record that was never inserted has no row; after the delete, MarkNew marks it as no
		/// longer stored.
		/// </summary>
		internal void DeleteSelf(SqlConnection cn) {
			if (!IsDirty) return;
			// if we're new then don't update the database
			if (IsNew) return;
			ExecuteDelete(cn);
			MarkNew();
		}

		private void ExecuteDelete(SqlConnection cn) {
			using (SqlCommand cm = cn.CreateCommand()) {
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "DeleteSourceAccounting";
				cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
				cm.ExecuteNonQuery();
			}
		}
		#endregion
	}
}
