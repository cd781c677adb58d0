using System;
using System.Text;
using System.Threading;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.ComponentModel;
using System.Reflection;
using System.Data.SqlClient;
using System.Data;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable()]
	public class CompanyPrefsPrint : BusinessBase<CompanyPrefsPrint>
	{

		#region private fields
		private static int _lastId;

		private int _databaseID;
		private int _locationId;
		private int _formID;
		private int _sectionID;
		private byte[] _dataValue = new byte[100];

		private string _formname = string.Empty;
		private string _sectionname = string.Empty;
		private string _lastModifiedBy = ApplicationContext.User.Identity.Name;
		private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
		#endregion

		#region Properties
		[DataObjectField(true, true)]
		public int DatabaseID
		{
			get { return _databaseID; }
		}

		public int LocationID
		{
			get { return _locationId; }
			set
			{
				if(!_locationId.Equals(value))
				{
					_locationId = value;
					PropertyHasChanged("LocationID");
				}
			}
		}

		public int FormID
		{
			get { return _formID; }
			set
			{
				if(!_formID.Equals(value))
				{
					_formID = value;
					PropertyHasChanged("FormID");
				}
			}
		}

		public int SectionID
		{
			get { return _sectionID; }
			set
			{
				if(!_sectionID.Equals(value))
				{
					_sectionID = value;
					PropertyHasChanged("SectionID");
				}
			}
		}

		public byte[] DataValue
		{
			get { return _dataValue; }
			set
			{
				// Arrays compare by reference, so assigning a new array with identical bytes still
				// marks the object changed, while editing the current array in place does not.
				if(!_dataValue.Equals(value))
				{
					_dataValue = value;
					PropertyHasChanged("DataValue");
				}
			}
		}

		public string LastModifiedBy
		{
			get { return _lastModifiedBy; }
			set
			{
				// Null becomes empty so the comparison below never calls a method on null.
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
			get { return _lastModifiedDate.Date; }
		}
		public string LastModifiedDateString
		{
			get { return _lastModifiedDate.Text; }
			set
			{
				if (value == null) value = string.Empty;
				if (!_lastModifiedDate.Equals(value))
				{
					_lastModifiedDate.Text = value;
					PropertyHasChanged("LastModifiedDateString");
				}
			}
		}
		public string FormName
		{
			get { return _formname; }
		}
		public string SectionName
		{
			get { return _sectionname; }
		}
		#endregion

		#region Validation Rules

		protected override object GetIdValue()
		{
			return _databaseID;
		}

		void AddCustomRules()
		{
			ValidationRules.AddRule(FormSectionValidation, new RuleArgs("FormID", "Report Form Name"));
			ValidationRules.AddRule(FormSectionValidation, new RuleArgs("SectionID", "Section Name"));
		}

		static bool FormSectionValidation(object target, RuleArgs e)
		{
			Type type = target.GetType();
			PropertyInfo pi = type.GetProperty(e.PropertyName);
			// The rule reads the named property by reflection, so it only suits int properties.
			// Any value below 1, such as the default 0, counts as not chosen.
			int v = (int)pi.GetValue(target, null);
			if (v < 1)
			{
				e.Description = e.PropertyFriendlyName + " is Required";
				return false;
			}
			else
				return true;
		}
		#region Common Rules

		/// <summary>
		/// Used to add common validation rules
		/// </summary>
		void AddCommonRules()
		{
		}
		#endregion

		protected override void AddBusinessRules()
		{
			AddCommonRules();
			AddCustomRules();
		}
		#endregion

		#region Factory Methods

		internal static CompanyPrefsPrint NewCompanyPrefsPrint()
		{
			return new CompanyPrefsPrint();
		}

		internal static CompanyPrefsPrint GetCompanyPrefsPrint(SafeDataReader dr)
		{
			return new CompanyPrefsPrint(dr);
		}

		private CompanyPrefsPrint()
		{
			// Checking rules at once leaves a new object invalid until both form and section are
			// chosen.
			ValidationRules.CheckRules();
			MarkAsChild();	//This object is created through the parent, so mark it as a child
			// Each new object takes the next value of a counter shared by all instances, so
			// unsaved objects get distinct ids below zero (first -1, then -2) for GetIdValue, even
			// when created on several threads.
			_databaseID = Interlocked.Decrement(ref _lastId);
		}

		private CompanyPrefsPrint(SafeDataReader dr)
		{
			MarkAsChild();	//This object is created through the parent, so mark it as a child
			Fetch(dr);
		}
		#endregion

		#region Data Access

		private void Fetch(SafeDataReader dr)
		{
			FetchObject(dr);
			// Fields were set directly, bypassing change tracking, so the object is marked as
			// saved and unchanged before its rules are checked.
			MarkOld();
			ValidationRules.CheckRules();
			FetchChildren(dr);
		}

		private void FetchObject(SafeDataReader dr)
		{
			_databaseID = dr.GetInt32("DatabaseID");
			_locationId = dr.GetInt32("Location_ID");
			_formID = dr.GetInt32("FormID");
			_sectionID = dr.GetInt32("SectionID");
			_dataValue = (byte[])dr["DataValue"];
			// FormName and SectionName are read only when the reader supplies them; otherwise they
			// keep their current values. If only SectionName is missing, the form name is still
			// set.
			try
			{
				_formname = dr.GetString("FormName");
				_sectionname = dr.GetString("SectionName");
			}
			catch
			{
			}
			_lastModifiedBy = dr.GetString("Last_Modified_By");
			_lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
		}

		private void FetchChildren(SafeDataReader dr)
		{
		}

		/// <summary>
		/// Inserts a new CompanyPrefsPrint object in the database.
		/// </summary>
		/// <param name="tr">The transaction to use to do the work</param>
		/// <param name="parent">The parent object</param>
		internal void Insert(SqlTransaction tr, CompanyPrefsPrints parent)
		{
			if(!IsDirty)
				return;

			ExecuteInsert(tr, parent);
			MarkOld();
			UpdateChildren(tr);
		}

		/// <summary>
		/// Does the work to insert a new CompanyPrefsPrint
		/// </summary>
		/// <param name="tr">The transaction to use to do the work</param>
		/// <param name="parent">The parent object</param>
		private void ExecuteInsert(SqlTransaction tr, CompanyPrefsPrints parent)
		{
			using(SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				// A timeout of zero lets the command run without a time limit.
				cm.CommandTimeout = 0;
				cm.CommandText = "AddCompanyPrefsPrint";

				AddInsertParameters(cm, parent);

				cm.ExecuteNonQuery();
				// The stored procedure returns the saved row's id here, replacing the temporary id
				// assigned at construction.
				_databaseID = (int) cm.Parameters["@NewDatabaseID"].Value;
			}
		}

		private void AddInsertParameters(SqlCommand cm, CompanyPrefsPrints parent)
		{
			cm.Parameters.AddWithValue("@Location_ID", _locationId);
			cm.Parameters.AddWithValue("@FormID", _formID);
			cm.Parameters.AddWithValue("@SectionID", _sectionID);

			// The declared VarBinary size follows the array, so the default 100-byte array is sent
			// with size 100.
			SqlParameter prm = new SqlParameter("@DataValue", SqlDbType.VarBinary, _dataValue.Length, ParameterDirection.Input, true, 0, 0, null, DataRowVersion.Current, _dataValue);
			cm.Parameters.Add(prm);

			// The insert stores the user and time captured when the object was created, not the
			// time of the save.
			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
			// This value is only a placeholder; the parameter is output only and is read back once
			// the procedure has run.
			cm.Parameters.AddWithValue("@NewDatabaseID", _databaseID).Direction =
			  ParameterDirection.Output;
		}

		/// <summary>
		/// Updates in the database all changes made to the CompanyPrefsPrint object.
		/// </summary>
		/// <param name="tr">The transaction to use to do the work</param>
		/// <param name="parent">The parent object</param>
		internal void Update(SqlTransaction tr, CompanyPrefsPrints parent)
		{
			if(!IsDirty)
				return;

			if(base.IsDirty)
			{
				ExecuteUpdate(tr, parent);
				MarkOld();
			}
			UpdateChildren(tr);
		}

		/// <summary>
		/// Does the actual work of updating the CompanyPrefsPrint
		/// </summary>
		/// <param name="tr">The transaction to use to do the work</param>
		/// <param name="parent">The parent object</param>
		private void ExecuteUpdate(SqlTransaction tr, CompanyPrefsPrints parent)
		{
			// An update always stamps the current user and time before the parameters are built.
			_lastModifiedBy = ApplicationContext.User.Identity.Name;
			_lastModifiedDate = new SmartDate(DateTime.Now);

			using(SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "UpdateCompanyPrefsPrint";

				AddUpdateParameters(cm, parent);

				cm.ExecuteNonQuery();
			}
		}

		private void AddUpdateParameters(SqlCommand cm, CompanyPrefsPrints parent)
		{
			cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
			cm.Parameters.AddWithValue("@Location_ID", _locationId);
			cm.Parameters.AddWithValue("@FormID", _formID);
			cm.Parameters.AddWithValue("@SectionID", _sectionID);

			SqlParameter prm = new SqlParameter("@DataValue", SqlDbType.VarBinary, _dataValue.Length, ParameterDirection.Input, true, 0, 0, null, DataRowVersion.Current, _dataValue);
			cm.Parameters.Add(prm);

			cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
			cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
		}

		private void UpdateChildren(SqlTransaction tr)
		{
		}

		/// <summary>
		/// Deletes the CompanyPrefsPrint object from database.
		/// </summary>
		/// <param name="tr">The transaction to use to do the work</param>
		internal void DeleteSelf(SqlTransaction tr)
		{
			if(!IsDirty)
				return;

			// if we're new then don't update the database
			if(IsNew) return;
			ExecuteDelete(tr);
			// After deletion the object counts as new again, so saving it later would insert a row
			// rather than update one.
			MarkNew();
		}

		/// <summary>
		/// Does the work of deleting the CompanyPrefsPrint
		/// </summary>
		/// <param name="tr">The transaction to use to do the work</param>
		private void ExecuteDelete(SqlTransaction tr)
		{
			using(SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "DeleteCompanyPrefsPrint";
				cm.Parameters.AddWithValue("@DatabaseID", _databaseID);
				cm.ExecuteNonQuery();
			}
		}
		#endregion
	}
}
