/*
 * Asks the database whether a lease name and number exist for a wholegood and returns the stored
 * procedure's text answer. The static method wraps the id in a private nested command and sends it
 * through the CSLA data portal. The data portal runs that command's DataPortal_Execute, which
 * opens its own connection. The command fills ExistsString from an output parameter, and the
 * static method then reads it from the returned command object.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable()]
	public class ExistsLeaseNameAndNumberCommand : CommandBase
	{
		/// <summary>
		/// Returns the ExistsString of the command instance that DataPortal.Execute hands back, so
		/// the value set during execution reaches the caller.
		/// </summary>
		public static string ExistsLeaseNameAndNumber(int wholegoodid)
		{
			ExistsLeaseNameAndNumberCmd cmd = DataPortal.Execute<ExistsLeaseNameAndNumberCmd>(new ExistsLeaseNameAndNumberCmd(wholegoodid));
			return cmd.ExistsString;
		}

		public ExistsLeaseNameAndNumberCommand()
		{
		}

		#region private classes
		[Serializable()]
		private class ExistsLeaseNameAndNumberCmd : CommandBase
		{
			/// <summary>
			/// Starts empty so the output parameter has a non-null initial value to bind, and is
			/// then overwritten with the procedure's result.
			/// </summary>
			public string ExistsString = string.Empty;
			int _wholegoodId;
			public ExistsLeaseNameAndNumberCmd(int wholegoodid)
			{
				_wholegoodId = wholegoodid;
			}

			protected override void DataPortal_Execute()
			{
				using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
				{
					cn.Open();
					using (SqlCommand cm = cn.CreateCommand())
					{
						cm.CommandType = CommandType.StoredProcedure;
                        // A CommandTimeout of 0 lets ADO.NET wait with no time limit for the
                        // procedure to finish.
                        cm.CommandTimeout = 0;
                        
						cm.CommandText = "ExistsLeaseNameAndNumberCommand";
						cm.Parameters.AddWithValue("@Wholegood_ID", _wholegoodId);
						// Bound as an output parameter of up to 1000 characters, so the procedure
						// can return at most 1000 characters here.
						cm.Parameters.AddWithValue("@ExistsString", ExistsString);
						cm.Parameters["@ExistsString"].DbType = DbType.String;
						cm.Parameters["@ExistsString"].Direction = ParameterDirection.Output;
						cm.Parameters["@ExistsString"].Size = 1000;


						cm.ExecuteNonQuery();
						// Output parameter values become available once ExecuteNonQuery has
						// returned.
						ExistsString = (string)cm.Parameters["@ExistsString"].Value;
					}
				}
			}
		}
		#endregion

	}
}
