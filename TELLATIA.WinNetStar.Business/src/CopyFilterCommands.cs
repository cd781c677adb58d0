/*
 * Asks the database to copy a set of filters to a location by running one stored procedure through
 * the CSLA data portal. MakeACopy packs the location and the binary ID list into a serializable
 * command, and its DataPortal_Execute opens its own connection to run that procedure.
 */
#region  Using Directives

using System;

using System.Data;
using System.Data.SqlClient;

using Csla;
using Csla.Data;
using Csla.Validation;

#endregion

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// CopyFilterCommands Command Object.
	/// </summary>
	[Serializable()]
	class CopyFilterCommands : CommandBase
	{
		#region Private Declarations

		private int _locationid = 0;
		private byte[] _filterIDs;

		#endregion
		
		#region Business Methods

		internal static void MakeACopy(int locationid, byte[] filterIDs)
		{
			DataPortal.Execute(new CopyFilterCommands(locationid, filterIDs));
		}

		#region Data Access

		private CopyFilterCommands(int locationid, byte[] filterids)
		{
			_locationid = locationid;
			_filterIDs = filterids;
		}

		protected override void DataPortal_Execute()
		{
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				using (SqlCommand cm = cn.CreateCommand())
				{
					cm.CommandType = CommandType.StoredProcedure;
					// Zero removes the command time limit, so a long copy is not cut off.
					cm.CommandTimeout = 0;
					cm.CommandText = "CopyFilters";
					cm.Parameters.AddWithValue("@LocationID", _locationid);
					SqlParameter dp = cm.Parameters.AddWithValue("@IDList", SqlDbType.Binary);
					dp.Value = _filterIDs;
					cm.ExecuteNonQuery();
				}
			}
		}

		#endregion

		#endregion
	}
}
