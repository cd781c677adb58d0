/*
 * Changes a wholegood's rental status by running one stored procedure inside a SQL transaction.
 * The user name and timestamp are captured when the command is constructed, not when it executes.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable()]
	public class LeaseWholegoodStatusChange : CommandBase
	{
		int _wholegoodId;
		Wholegood.eRentalStatus _status;
		/// <summary>
		/// Taken from the CSLA application context's current user when the object is created.
		/// </summary>
		string _lastmodifiedby = ApplicationContext.User.Identity.Name;
		DateTime _lastmodifieddate = DateTime.Now;

		public LeaseWholegoodStatusChange(int wholegoodid, Wholegood.eRentalStatus status)
		{
			_wholegoodId = wholegoodid;
			_status = status;
		}

		protected override void DataPortal_Execute()
		{
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				// The transaction commits only after the procedure succeeds.
				SqlTransaction tr = cn.BeginTransaction();
				try
				{
					using (SqlCommand cm = tr.Connection.CreateCommand())
					{
						cm.Transaction = tr;
						cm.CommandType = CommandType.StoredProcedure;
                        cm.CommandTimeout = 0;
                        
						cm.CommandText = "ExecuteWholegoodStatusChange";
						cm.Parameters.AddWithValue("@Wholegood_ID", _wholegoodId);
						cm.Parameters.AddWithValue("@Status", _status);
						cm.Parameters.AddWithValue("@Last_Modified_By", _lastmodifiedby);
						cm.Parameters.AddWithValue("@Last_Modified_Date", _lastmodifieddate);

						cm.ExecuteNonQuery();
					}
					tr.Commit();
					return;
				}
				catch
				{
					// Any failure rolls the transaction back, and the original exception is
					// rethrown to the caller.
					tr.Rollback();
					throw;
				}
			}
		}
	}
}
