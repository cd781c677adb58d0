using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
namespace TELLATIA.WinNetStar.Business
{
	#region Wholegood Status Command
	/// <summary>
	/// Finds the document a unit is on, other than the given document and the one it was converted
	/// from: its type and reference number, both empty when the unit is on no other document.
	/// </summary>
	[Serializable]
	public class WholegoodStatusCommand : CommandBase
	{
		int WholegoodID;
		int DocumentID;
		int ConvertedID;
		WholegoodPOSMaster.eDocumentType _documentType;
		int _documentReferenceNumber;

		public WholegoodPOSMaster.eDocumentType DocumentType
		{
			get { return _documentType; }
		}

		public int DocumentReferenceNumber
		{
			get { return _documentReferenceNumber; }
		}

		#region New

		public WholegoodStatusCommand(int wholegoodid, int documentid, int convertedid)
		{
			WholegoodID = wholegoodid;
			DocumentID = documentid;
			ConvertedID = convertedid;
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
					cm.CommandText = "ExecuteWholegoodStatus";
					cm.Parameters.AddWithValue("@Wholegood_ID", WholegoodID);
					cm.Parameters.AddWithValue("@DocumentID", DocumentID);
					cm.Parameters.AddWithValue("@ConvertedID", ConvertedID);
					cm.Parameters.AddWithValue("@DocumentType", (int)_documentType).Direction = ParameterDirection.Output;
					cm.Parameters.AddWithValue("@DocumentReferenceNumber", _documentReferenceNumber).Direction = ParameterDirection.Output;
					cm.ExecuteNonQuery();
					// A NULL output means the unit is on no other document.
					if (cm.Parameters["@DocumentType"].Value != DBNull.Value)
						_documentType = (WholegoodPOSMaster.eDocumentType)(int)cm.Parameters["@DocumentType"].Value;
					if (cm.Parameters["@DocumentReferenceNumber"].Value != DBNull.Value)
						_documentReferenceNumber = (int)cm.Parameters["@DocumentReferenceNumber"].Value;
				}
			}
		}
		#endregion
	}
	#endregion
}
