/*
 * Holds one read-only wholegood user-defined field, its number and label, read from one data
 * reader row by the internal factory.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// One user-defined field of a wholegood: its number and its label.
	/// </summary>
	[Serializable()]
	public class WGUserDefinedField : ReadOnlyBase<WGUserDefinedField>
	{
		private int _fieldID;
		public int FieldID
		{
			get { return _fieldID; }
		}

		private string _description = string.Empty;
		public string Description
		{
			get { return _description; }
		}

		/// <summary>
		/// The field number serves as the object's identity.
		/// </summary>
		protected override object GetIdValue()
		{
			return _fieldID;
		}

		internal static WGUserDefinedField GetWGUserDefinedField(SafeDataReader dr)
		{
			return new WGUserDefinedField(dr);
		}

		private WGUserDefinedField(SafeDataReader dr)
		{
			// SafeDataReader gives 0 and an empty string for null columns.
			_fieldID = dr.GetInt32("FieldID");
			_description = dr.GetString("Description");
		}
	}
}
