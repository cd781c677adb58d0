/*
 * Writes one service issue row through a CSLA command object run by the data portal, either
 * updating an existing issue or inserting a new one. UpdateServiceIssue and InsertServiceIssue
 * each build a private instance with all issue fields and an operation code (1 update, 2 insert),
 * then pass it to DataPortal.Execute. DataPortal_Execute opens a connection and transaction and
 * sends the work to the private method of the same name, which calls the matching stored
 * procedure. It then commits, or rolls back and rethrows. The static and instance methods share
 * names but take different parameters, so overload resolution keeps them apart.
 */
using System;
using Csla;
using System.Data.SqlClient;
using System.Data;
using System.Security.Cryptography;
using Csla.Data;
using System.Security.Principal;
using TELLATIA.WinNetStar.Business;
using System.Windows;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable()]
	public class ServiceIssueUpdateFields : CommandBase
	{
		#region Business Methods

		private string _issueCode1 = string.Empty;
		private string _issueCode2 = string.Empty;
		private string _issueCode3 = string.Empty;
		private string _issueCode4 = string.Empty;
		private string _fix = string.Empty;
		private string _cause = string.Empty;
		private string _description = string.Empty;
		/// <summary>
		/// This field initializer runs when the constructor runs. The name therefore comes from the
		/// caller's CSLA user at the moment the static method builds the command, before the data
		/// portal carries it to execution.
		/// </summary>
		private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;

		#endregion

		#region { Fields }

		private int _serviceDocumentId;
		private int _serviceIssueId;
		private bool _suppressDetail;
		private int _complaintNumber;
		/// <summary>
		/// A value of 1 selects the update procedure and 2 the insert. Other values run nothing and
		/// commit an empty transaction.
		/// </summary>
		private int _command;

		#endregion

		#region { CRUD Methods }

		public static void UpdateServiceIssue(int servicedocumentid, int serviceissueid, string issuecode1, 
			string issuecode2, string issuecode3, string issuecode4, string description, 
			string cause, string fix, bool suppressdetail, int complaintnumber)
		{
			var cmd = new ServiceIssueUpdateFields(servicedocumentid, serviceissueid, issuecode1,
				issuecode2, issuecode3, issuecode4, description, cause, fix, suppressdetail, complaintnumber, 1);
			cmd = DataPortal.Execute<ServiceIssueUpdateFields>(cmd);
		}

		public static void InsertServiceIssue(int servicedocumentid, string issuecode1,
		string issuecode2, string issuecode3, string issuecode4, string description,
		string cause, string fix, bool suppressdetail, int complaintnumber)
		{
			// Insert passes 0 as the issue id. InsertServiceIssue(tr) adds no issue id parameter,
			// so this 0 never reaches the database.
			var cmd = new ServiceIssueUpdateFields(servicedocumentid, 0, issuecode1,
				issuecode2, issuecode3, issuecode4, description, cause, fix, suppressdetail, complaintnumber, 2);
			cmd = DataPortal.Execute<ServiceIssueUpdateFields>(cmd);
		}
		#endregion

		private ServiceIssueUpdateFields(int servicedocumentid, int serviceissueid, 
			string issuecode1, string issuecode2, string issuecode3, 
			string issuecode4, string description, string cause, string fix, 
			bool suppressdetail, int complaintnumber, int command)
		{
			_serviceDocumentId = servicedocumentid;
			_serviceIssueId = serviceissueid;
			_issueCode1 = issuecode1;
			_issueCode2 = issuecode2;
			_issueCode3 = issuecode3;
			_issueCode4 = issuecode4;
			_description = description;
			_cause = cause;
			_fix = fix;
			_suppressDetail = suppressdetail;
			_complaintNumber = complaintnumber;
			_command = command;
		}

		protected override void DataPortal_Execute()
		{
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				SqlTransaction tr = cn.BeginTransaction();
				try
				{
					// Each case calls the private overload taking a transaction, not the public
					// static method of the same name.
					switch (_command)
					{
						case 1:
							{
								UpdateServiceIssue(tr);
								break;
							}
						case 2:
							{
								InsertServiceIssue(tr);
								break;
							}
					}
					tr.Commit();
				}
				catch
				{
					tr.Rollback();
					throw;
				}
			}
		}

		private void UpdateServiceIssue(SqlTransaction tr)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "ExecuteUpdateServiceIssue";
				cm.Parameters.AddWithValue("@ServiceDocument_ID", _serviceDocumentId);
				// The update sends the issue id but not the complaint number, which only the
				// insert uses.
				cm.Parameters.AddWithValue("@ServiceIssue_ID", _serviceIssueId);
				cm.Parameters.AddWithValue("@Description", _description);
				cm.Parameters.AddWithValue("@Cause", _cause);
				cm.Parameters.AddWithValue("@Fix", _fix);
				cm.Parameters.AddWithValue("@IssueCode1", _issueCode1);
				cm.Parameters.AddWithValue("@IssueCode2", _issueCode2);
				cm.Parameters.AddWithValue("@IssueCode3", _issueCode3);
				cm.Parameters.AddWithValue("@IssueCode4", _issueCode4);
				cm.Parameters.AddWithValue("@SuppressDetail", _suppressDetail);
				// Both procedures receive the user name captured at construction, not one read at
				// execution time.
				cm.Parameters.AddWithValue("@LastModifiedBy", _lastModifiedBy);
				cm.ExecuteNonQuery();
			}
		}

		private void InsertServiceIssue(SqlTransaction tr)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "ExecuteInsertServiceIssue";
				cm.Parameters.AddWithValue("@ServiceDocument_ID", _serviceDocumentId);
				cm.Parameters.AddWithValue("@Description", _description);
				cm.Parameters.AddWithValue("@Cause", _cause);
				cm.Parameters.AddWithValue("@Fix", _fix);
				cm.Parameters.AddWithValue("@IssueCode1", _issueCode1);
				cm.Parameters.AddWithValue("@IssueCode2", _issueCode2);
				cm.Parameters.AddWithValue("@IssueCode3", _issueCode3);
				cm.Parameters.AddWithValue("@IssueCode4", _issueCode4);
				cm.Parameters.AddWithValue("@SuppressDetail", _suppressDetail);
				cm.Parameters.AddWithValue("@LastModifiedBy", _lastModifiedBy);
				cm.Parameters.AddWithValue("@ComplaintNumber", _complaintNumber);
				// Insert always sends complaint type 1, and callers have no parameter to change
				// it.
				cm.Parameters.AddWithValue("@ComplaintType", 1);
				cm.ExecuteNonQuery();
			}
		}
	}
}
