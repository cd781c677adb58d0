using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
namespace TELLATIA.WinNetStar.Business
{
	#region Wholegood Trade In On Document
	/// <summary>
	/// Lists the documents a unit is traded in on, as the text the stored procedure writes; empty
	/// when it is traded in on none.
	/// </summary>
	[Serializable]
	public class WholegoodTradeInOnDocument : CommandBase
	{
		int WholegoodID;
		string _documents = string.Empty;

		public string Documents
		{
			get { return _documents; }
		}

		#region New

		public WholegoodTradeInOnDocument(int wholegoodid)
		{
			WholegoodID = wholegoodid;
		}

		#endregion

		#region Data Access
		protected override void DataPortal_Execute()
		{
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				using (SqlCommand cm = cn.CreateCommand())
				{
					cm.CommandType = CommandType.StoredProcedure;
					cm.CommandTimeout = 0;
					cm.CommandText = "ExecuteWholegoodTradeInOnDocument";
					cm.Parameters.AddWithValue("@Wholegood_ID", WholegoodID);
					cm.Parameters.AddWithValue("@Documents", _documents);
					cm.Parameters["@Documents"].Direction = ParameterDirection.Output;
					// An output string needs a size, or the text would come back cut short.
					cm.Parameters["@Documents"].Size = 8000;
					cm.ExecuteNonQuery();
					// ToString turns a NULL output into an empty string.
					_documents = cm.Parameters["@Documents"].Value.ToString();
				}
			}
		}
		#endregion
	}
	#endregion
}
