/*
 * Represents one service note as a CSLA editable child object, loaded and saved by its parent
 * collection inside the parent's transaction. A note is created empty through NewServiceNote or
 * filled from the current SafeDataReader row through GetServiceNote. Setters mark it dirty only
 * when a value really changes. Validation rules are registered in AddBusinessRules and checked on
 * creation and after loading, and BrokenRules turns any failures into text. Insert, Update and
 * DeleteSelf each skip clean objects, call one stored procedure with parameters built from the
 * fields, and then reset the CSLA new/old state.
 */
using System;
using System.Text;
using Csla;
using System.Data;
using System.Data.SqlClient;
using Csla.Data;
using Csla.Validation;
namespace TELLATIA.WinNetStar.Business
{
	[Serializable()]
	public class ServiceNote : BusinessBase<ServiceNote>
	{
		#region { Business Methods }

		private int _servicenoteId;
		private int _complaintId;
		private int _documentId;
		private Guid _gSurrogateKey = Guid.NewGuid(); 
		/// <summary>
		/// New notes default to the current date and time. The modified date defaults to today's
		/// date with no time part, and ExecuteUpdate replaces it with the current time on save.
		/// </summary>
		private Csla.SmartDate _noteDate = new Csla.SmartDate(System.DateTime.Now);
		private Boolean _printOnInvoice;
		/// <summary>
		/// Both user fields start as the current CSLA user's name at construction.
		/// </summary>
		private String _enteredBy = Csla.ApplicationContext.User.Identity.Name;
		private String _note = String.Empty;
		private String _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
		private Csla.SmartDate _lastModifiedDate = new Csla.SmartDate(System.DateTime.Today);

		public System.Guid gSurrogateKey
		{
			get { return _gSurrogateKey; }
			set { _gSurrogateKey = value; }
		}

		/// <summary>
		/// Joins every broken rule's description, each prefixed with "Note: " and followed by a new
		/// line. Returns an empty string when all rules pass.
		/// </summary>
		public String BrokenRules
		{
			get { 
				StringBuilder bm = new StringBuilder();
				foreach (BrokenRule item in BrokenRulesCollection)
				{
					bm.Append("Note: " + item.Description + Environment.NewLine);
				}
				return bm.ToString();
			}
		}

		/// <summary>
		/// Turns a loaded note back into an unsaved one. With its id back at 0, GetIdValue falls
		/// back to the surrogate key, and ServiceNotes.Update routes it through Insert, which adds
		/// a new row instead of updating the old one.
		/// </summary>
		public void MakeNew()
		{
			this.MarkNew();
			this._servicenoteId = 0;
		}

		[System.ComponentModel.DataObjectField(true, true)]
		public int ServicenoteId
		{
			get
			{
				// Passing true makes CSLA throw when the current user may not read the property,
				// instead of returning false.
				CanReadProperty("ServicenoteId", true);
				return _servicenoteId;
			}
		}
		public int ComplaintId
		{
			get
			{
				CanReadProperty("ComplaintId", true);
				return _complaintId;
			}

			set
			{
				CanWriteProperty("ComplaintId", true);
				// Comparing before assigning means that writing the same value neither marks the
				// note dirty nor raises a change notification.
				if (!_complaintId.Equals(value))
				{
					_complaintId = value;
					PropertyHasChanged("ComplaintId");
				}
			}
		}

		public int DocumentId
		{
			get
			{
				CanReadProperty("DocumentId", true);
				return _documentId;
			}

			set
			{
				CanWriteProperty("DocumentId", true);
				if (!_documentId.Equals(value))
				{
					_documentId = value;
					PropertyHasChanged("DocumentId");
				}
			}
		}

		public DateTime NoteDate
		{
			get
			{
				CanReadProperty("NoteDate", true);
				return _noteDate.Date;
			}
		}

		public string NoteDateString
		{
			get
			{
				CanReadProperty("NoteDateString", true);
				return _noteDate.Text;
			}

			set
			{
				CanWriteProperty("NoteDateString", true);
				// A null is stored as empty text, which the StringRequired rule on NoteDateString
				// then reports as broken.
				if (value == null) value = string.Empty;
				if (!_noteDate.Equals(value))
				{
					_noteDate.Text = value;
					PropertyHasChanged("NoteDateString");
				}
			}
		}

		public string EnteredBy
		{
			get
			{
				CanReadProperty("EnteredBy", true);
				return _enteredBy;
			}

			set
			{
				CanWriteProperty("EnteredBy", true);
				if (value == null) value = string.Empty;
				if (!_enteredBy.Equals(value))
				{
					_enteredBy = value;
					PropertyHasChanged("EnteredBy");
				}
			}
		}

		public bool PrintOnInvoice
		{
			get
			{
				CanReadProperty("PrintOnInvoice", true);
				return _printOnInvoice;
			}

			set
			{
				CanWriteProperty("PrintOnInvoice", true);
				if (!_printOnInvoice.Equals(value))
				{
					_printOnInvoice = value;
					PropertyHasChanged("PrintOnInvoice");
				}
			}
		}

		public string Note
		{
			get
			{
				CanReadProperty("Note", true);
				return _note;
			}

			set
			{
				CanWriteProperty("Note", true);
				if (value == null) value = string.Empty;
				if (!_note.Equals(value))
				{
					_note = value;
					PropertyHasChanged("Note");
				}
			}
		}

		public string LastModifiedBy
		{
			get
			{
				CanReadProperty("LastModifiedBy", true);
				return _lastModifiedBy;
			}

			set
			{
				CanWriteProperty("LastModifiedBy", true);
				if (value == null) value = string.Empty;
				if (!_lastModifiedBy.Equals(value))
				{
					_lastModifiedBy = value;
					PropertyHasChanged("LastModifiedBy");
				}
			}
		}

		public DateTime LastModifiedDate
		{
			get
			{
				CanReadProperty("LastModifiedDate", true);
				return _lastModifiedDate.Date;
			}
		}

		public string LastModifiedDateString
		{
			get
			{
				CanReadProperty("LastModifiedDateString", true);
				return _lastModifiedDate.Text;
			}

			set
			{
				CanWriteProperty("LastModifiedDateString", true);
				if (value == null) value = string.Empty;
				if (!_lastModifiedDate.Equals(value))
				{
					_lastModifiedDate.Text = value;
					PropertyHasChanged("LastModifiedDateString");
				}
			}
		}
		#endregion

		#region  Validation Rules

		/// <summary>
		/// New notes all share id 0 until inserted, so CSLA identifies them by the surrogate key until then.
		/// </summary>
		protected override object GetIdValue()
		{
			if (_servicenoteId == 0)
				return _gSurrogateKey;
			return _servicenoteId;
		}

		// Custom Lookup Required Rule.
		private static bool LookupRequired(object target, RuleArgs e)
		{
			Type t = target.GetType();
			System.Reflection.PropertyInfo prop = t.GetProperty(e.PropertyName);
			if ((int)prop.GetValue(target, null) == 0)
			{
				e.Description = e.PropertyFriendlyName + " is Required";
				return false;
			}
			return true;
		}

		private void AddCustomRules()
		{
			ValidationRules.AddRule(new RuleHandler(LookupRequired), new RuleArgs("ComplaintId", "Complaint"));
		}

		private void AddCommonRules()
		{
			ValidationRules.AddRule(CommonRules.StringRequired, "NoteDateString");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("EnteredBy", 50));
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Note", 8000));
			ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
			ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
			ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
		}

		#endregion

		#region Authorization Rules
		protected override void AddBusinessRules()
		{
			AddCommonRules();
			AddCustomRules();
		}
		
		protected override void AddAuthorizationRules()
		{
		}
		#endregion

		#region Factory Methods

		internal static ServiceNote NewServiceNote()
		{
			return new ServiceNote();
		}

		internal static ServiceNote GetServiceNote(SafeDataReader dr)
		{
			return new ServiceNote(dr);
		}

		/// <summary>
		/// Checking rules at creation puts the ComplaintId rule in the broken list at once, so a
		/// new note starts invalid.
		/// </summary>
		private ServiceNote()
		{
			// Validation
			ValidationRules.CheckRules();
			MarkAsChild();
		}

		private ServiceNote(SafeDataReader dr)
		{
			// The object is marked as a child first so that it is saved through its parent list,
			// not on its own.
			MarkAsChild();
			Fetch(dr);

		}

		#endregion

		#region Data Access
		private void Fetch(SafeDataReader dr)
		{
			this.FetchObject(dr);
			// MarkOld clears the new and dirty flags. A loaded note therefore goes through Update,
			// not Insert, and is skipped on save until edited. Rules are checked afterwards
			// against the loaded values.
			this.MarkOld();
			ValidationRules.CheckRules();
			this.FetchChildren(dr);

		}


		private void FetchObject(SafeDataReader dr)
		{
			_servicenoteId = dr.GetInt32("ServiceNote_ID");
			_complaintId = dr.GetInt32("Complaint_ID");
			_documentId = dr.GetInt32("ServiceDocument_ID");
			// A database null becomes an empty SmartDate that uses the same empty-is-min setting
			// as the default value.
			_noteDate = dr.GetSmartDate("NoteDate", _noteDate.EmptyIsMin);
			_enteredBy = dr.GetString("EnteredBy");
			_printOnInvoice = dr.GetBoolean("PrintOnInvoice");
			_note = dr.GetString("Note");
			_lastModifiedBy = dr.GetString("Last_Modified_By");
			_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
		}

		private void FetchChildren(SafeDataReader dr)
		{
		}

		internal void Insert(SqlTransaction tr, ServiceDocument parent)
		{
			// A clean note has nothing to write. CSLA marks new objects dirty, so a freshly
			// created note still gets past this check.
			if (!IsDirty)
				return;

			ExecuteInsert(tr, parent);
			// After MarkOld the next save goes through Update, using the id the procedure
			// returned.
			MarkOld();
			UpdateChildren(tr);
		}

		private void ExecuteInsert(SqlTransaction tr, ServiceDocument parent)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "AddServiceNote";

				AddInsertParameters(cm, parent);

				cm.ExecuteNonQuery();
				// The procedure returns the new key through this output parameter, which can only
				// be read after ExecuteNonQuery.
				_servicenoteId = (int)cm.Parameters["@NewServiceNote_ID"].Value;
			}
		}

		private void AddInsertParameters(SqlCommand cm, ServiceDocument parent)
		{
			// The document id always comes from the parent at insert time, overwriting any value
			// set through DocumentId.
			_documentId = parent.PosdocumentId;
			cm.Parameters.AddWithValue("@Complaint_ID", _complaintId);
			cm.Parameters.AddWithValue("@ServiceDocument_ID", _documentId);
			cm.Parameters.AddWithValue("@NoteDate", _noteDate.DBValue);
			// An empty string is sent to the database as NULL, not as empty text.
			if (_enteredBy.Length > 0)
			{
				cm.Parameters.AddWithValue("@EnteredBy", _enteredBy);
			}
			else
			{
				cm.Parameters.AddWithValue("@EnteredBy", System.DBNull.Value);
			}
			// Only true is sent as a value; false is sent as NULL.
			if (_printOnInvoice)
			{
				cm.Parameters.AddWithValue("@PrintOnInvoice", _printOnInvoice);
			}
			else
			{
				cm.Parameters.AddWithValue("@PrintOnInvoice", System.DBNull.Value);
			}
			if (_note.Length > 0)
			{
				cm.Parameters.AddWithValue("@Note", _note);
			}
			else
			{
				cm.Parameters.AddWithValue("@Note", System.DBNull.Value);
			}
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);

			cm.Parameters.AddWithValue("@NewServiceNote_ID", _servicenoteId);
			// Marking the parameter as Output makes it carry the procedure's new key back; the
			// current id only serves to create it.
			cm.Parameters["@NewServiceNote_ID"].Direction = ParameterDirection.Output;

		}

		internal void Update(SqlTransaction tr, ServiceDocument parent)
		{

			if (!IsDirty)
				return;

			// The two dirty checks together keep a clean note's audit fields from being stamped
			// and rewritten.
			if (base.IsDirty)
			{
				ExecuteUpdate(tr, parent);
				MarkOld();
			}

			UpdateChildren(tr);

		}

		private void ExecuteUpdate(SqlTransaction tr, ServiceDocument parent)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				// The audit fields are stamped with the current user and time on every update.
				// This overrides any values set through the LastModifiedBy and
				// LastModifiedDateString properties.
				_lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
				_lastModifiedDate = new Csla.SmartDate(DateTime.Now);
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "UpdateServiceNote";
				AddUpdateParameters(cm, parent);
				cm.ExecuteNonQuery();
			}
		}

		private void AddUpdateParameters(SqlCommand cm, ServiceDocument parent)
		{
			cm.Parameters.AddWithValue("@ServiceNote_ID", _servicenoteId);
			cm.Parameters.AddWithValue("@Complaint_ID", _complaintId);
			// Update sends the stored document id, while insert reads it from the parent.
			cm.Parameters.AddWithValue("@ServiceDocument_ID", _documentId);
			cm.Parameters.AddWithValue("@NoteDate", _noteDate.DBValue);
			if (_enteredBy.Length > 0)
			{
				cm.Parameters.AddWithValue("@EnteredBy", _enteredBy);
			}
			else
			{
				cm.Parameters.AddWithValue("@EnteredBy", System.DBNull.Value);
			}
			if (_printOnInvoice)
			{
				cm.Parameters.AddWithValue("@PrintOnInvoice", _printOnInvoice);
			}
			else
			{
				cm.Parameters.AddWithValue("@PrintOnInvoice", System.DBNull.Value);
			}
			if (_note.Length > 0)
			{
				cm.Parameters.AddWithValue("@Note", _note);
			}
			else
			{
				cm.Parameters.AddWithValue("@Note", System.DBNull.Value);
			}
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
		}

		private void UpdateChildren(SqlTransaction tr)
		{
		}

		internal void DeleteSelf(SqlTransaction tr)
		{
			// Only dirty notes are deleted. A new note was never stored, so it has no row to
			// delete.
			if (!this.IsDirty)
				return;

			if (this.IsNew)
				return;

			ExecuteDelete(tr);
			// MarkNew leaves the object in the unsaved state after its row is gone.
			MarkNew();
		}

		private void ExecuteDelete(SqlTransaction tr)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "DeleteServiceNote";
				cm.Parameters.AddWithValue("@ServiceNote_ID", _servicenoteId);
				cm.ExecuteNonQuery();
			}
		}
		#endregion
	}
}
