using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// The fifteen user-defined fields of a wholegood, with the labels set up for them.
	/// </summary>
	[Serializable()]
	public class WGUserDefinedFields : ReadOnlyListBase<WGUserDefinedFields, WGUserDefinedField>
	{
		/// <summary>
		/// Returns the field with the number (1 to 15), or null when it is not set up.
		/// </summary>
		public WGUserDefinedField GetField(int fieldid)
		{
			foreach (WGUserDefinedField item in this)
				if (item.FieldID == fieldid)
					return item;
			return null;
		}

		#region Factory Methods

		private WGUserDefinedFields()
		{ /* require use of factory methods */ }

		public static WGUserDefinedFields GetWGUserDefinedFields()
		{
			return DataPortal.Fetch<WGUserDefinedFields>(new FilterCriteria());
		}

		#endregion

		#region Data Access

		[Serializable()]
		private class FilterCriteria
		{
		}

		private void DataPortal_Fetch(FilterCriteria criteria)
		{
			RaiseListChangedEvents = false;
			IsReadOnly = false;
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				using (SqlCommand cm = cn.CreateCommand())
				{
					cm.CommandType = CommandType.StoredProcedure;
					cm.CommandText = "GetWGUserDefinedFields";
					using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
					{
						while (dr.Read())
						{
							Add(WGUserDefinedField.GetWGUserDefinedField(dr));
						}
					}
				}
			}
			IsReadOnly = true;
			RaiseListChangedEvents = true;
		}

		#endregion
	}
}
