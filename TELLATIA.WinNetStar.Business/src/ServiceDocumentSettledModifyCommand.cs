/*
 * Changes one field of a settled service document through a CSLA command object. Each public
 * static method builds a private instance holding the document id, the new value and an operation
 * code (1 for wholegood, 2 for export date), then passes it to DataPortal.Execute, which runs
 * DataPortal_Execute. That method opens a connection, starts a transaction and uses the code to
 * pick the matching stored procedure call. It then commits, or rolls back and rethrows on any
 * exception.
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
	public class ServiceDocumentSettledModifyCommand : CommandBase
	{
		#region { Fields }

		private int _documentid;
		private int _wholegoodid;
		/// <summary>
		/// Operation selector read by DataPortal_Execute. A value of 1 runs the wholegood change
		/// and 2 runs the export date change. Any other value runs no procedure and commits an
		/// empty transaction.
		/// </summary>
		private int _command;

		#endregion

		#region { CRUD Methods }

		public static void ChangeExportDate(int documentid, DateTime exportdate)
		{
			var cmd = new ServiceDocumentSettledModifyCommand(documentid, exportdate, 2);
			cmd = DataPortal.Execute<ServiceDocumentSettledModifyCommand>(cmd);
		}

		public static void ChangeWholegood(int documentid, int wholegoodid)
		{
			var cmd = new ServiceDocumentSettledModifyCommand(documentid, wholegoodid, 1);
			cmd = DataPortal.Execute<ServiceDocumentSettledModifyCommand>(cmd);
		}

		#endregion

		/// <summary>
		/// Only the export date path sends this value. On the wholegood path it keeps the
		/// DateTime.Now taken when the command was created, and that path never sends it.
		/// </summary>
		private DateTime _exportdate = DateTime.Now;

		private ServiceDocumentSettledModifyCommand(int documentid, int wholegoodid, int command)
		{
			_documentid = documentid;
			_wholegoodid = wholegoodid;
			_command = command;
		}

		private ServiceDocumentSettledModifyCommand(int documentid, DateTime exportdate, int command)
		{
			_documentid = documentid;
			_exportdate = exportdate;
			_command = command;
		}

		protected override void DataPortal_Execute()
		{
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				// Both procedure helpers use this transaction and reach the connection through
				// tr.Connection, so they must run inside this using block and before Commit.
				SqlTransaction tr = cn.BeginTransaction();
				try
				{
					switch (_command)
					{
						case 1:
							ServiceDocumentChangeWholegood(tr);
							break;

						case 2:
							ServiceDocumentChangeExportDate(tr);
							break;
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

		private void ServiceDocumentChangeWholegood(SqlTransaction tr)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				// Zero removes the command time limit, so a long-running procedure blocks until it
				// finishes.
				cm.CommandTimeout = 0;
				cm.CommandText = "ExecuteServiceDocumentChangeWholegood";
				cm.Parameters.AddWithValue("@Document_ID", _documentid);
				cm.Parameters.AddWithValue("@Wholegood_ID", _wholegoodid);
				cm.ExecuteNonQuery();
			}
		}

		private void ServiceDocumentChangeExportDate(SqlTransaction tr)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "ExecuteServiceDocumentChangeExportDate";
				cm.Parameters.AddWithValue("@Document_ID", _documentid);
				cm.Parameters.AddWithValue("@ExportDate", _exportdate);
				cm.ExecuteNonQuery();
			}
		}
	}
}
