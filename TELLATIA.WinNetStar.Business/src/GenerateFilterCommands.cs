/*
 * Asks the database to build filter data for one entity at a location. GenerateData wraps the
 * location, filter type and entity ID in a serializable command and hands it to the data portal,
 * whose DataPortal_Execute runs one stored procedure on a fresh connection.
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
	/// GenerateFilterCommands Command Object.
	/// </summary>
	[Serializable()]
	class GenerateFilterCommands : CommandBase
	{
		#region Private Declarations

		private int _locationid = 0;
		private EntityFilterItems.EntityFilterType _filtertype;
		private string _filtertypestring;
		private int _entityID = 0;

		#endregion
		
		#region Business Methods

		internal static void GenerateData(int locationid, EntityFilterItems.EntityFilterType filterType, int entityid)
		{
			DataPortal.Execute(new GenerateFilterCommands(locationid, filterType, entityid));
		}

		#region Data Access

		private GenerateFilterCommands(int locationid, EntityFilterItems.EntityFilterType filtertype, int entityid)
		{
			_locationid = locationid;
			_filtertype = filtertype;
			// The enum is turned into its member name here, so the procedure receives text; a
			// value that matches no declared member comes out as its number in text form.
			_filtertypestring = _filtertype.ToString();
			_entityID = entityid;
		}

		protected override void DataPortal_Execute()
		{
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				using (SqlCommand cm = cn.CreateCommand())
				{
					cm.CommandType = CommandType.StoredProcedure;
					cm.CommandTimeout = 0;
					cm.CommandText = "CreateEntityFilterData";
					cm.Parameters.AddWithValue("@LOCATIONID", _locationid);
					cm.Parameters.AddWithValue("@FILTERTYPE", _filtertypestring);
					cm.Parameters.AddWithValue("@ENTITYID", _entityID);
					cm.ExecuteNonQuery();
				}
			}
		}

		#endregion

		#endregion
	}
}
