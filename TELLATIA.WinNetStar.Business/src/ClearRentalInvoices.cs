/*
 * A CSLA command object that holds one company ID. When the data portal runs it, it executes the
 * ClearRentalInvoices stored procedure for that company and returns no result.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using System.Xml.Serialization;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable]
	public class ClearRentalInvoices : CommandBase
	{
		private int _companyID;


		public int CompanyID
		{
			get { return _companyID; }

		}
		public ClearRentalInvoices(int companyid)
		{
			
			_companyID = companyid;
			
		}
		protected override void DataPortal_Execute()
		{
			using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();

				using (var cm = cn.CreateCommand())
				{
					cm.CommandType = CommandType.StoredProcedure;
					// A timeout of 0 removes the command time limit, so a long clear is never cut
					// off on the client side.
					cm.CommandTimeout = 0;
					cm.CommandText = "ClearRentalInvoices";
					
					cm.Parameters.AddWithValue("@CompanyID", _companyID);

					cm.ExecuteNonQuery();
				}
			}
		}

	}
}
