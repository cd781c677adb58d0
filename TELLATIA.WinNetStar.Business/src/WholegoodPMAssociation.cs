/*
 * Keeps one stored link between a wholegood and a PM item, with an optional PM group, as a CSLA
 * child object that is written only through its parent's transaction. An object is either created
 * empty with a temporary negative id or loaded from the current row of a SafeDataReader. Insert,
 * Update and DeleteSelf then each run a stored procedure on the caller's SqlTransaction. Insert
 * takes the wholegood id from the parent passed in and swaps the temporary id for the id the
 * procedure returns.
 */
using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;
using Csla.Validation;
using Csla.Core;


namespace TELLATIA.WinNetStar.Business
{
	[Serializable()]
	public class WholegoodPMAssociation : BusinessBase<WholegoodPMAssociation>
	{
		#region Static Fields


		/// <summary>
		/// Shared by every instance and only ever decremented, so unsaved objects get ids -1, -2,
		/// -3 and so on, which cannot clash with each other.
		/// </summary>
		static int _lastId;
		#endregion // Static Fields


		#region Business Properties and Methods


		int _databaseId;
		int _wholegoodId;
		int _pmgroupId;
		int _pmitemId;

		[System.ComponentModel.DataObjectField(true, true)]
		public int DatabaseId
		{
			get
			{
				CanReadProperty("DatabaseId", true);
				return _databaseId;
			}
		}

		public int WholegoodId
		{
			get
			{
				CanReadProperty("WholegoodId", true);
				return _wholegoodId;
			}
			set
			{
				CanWriteProperty("WholegoodId", true);
				if (!_wholegoodId.Equals(value))
				{
					_wholegoodId = value;
					PropertyHasChanged("WholegoodId");
				}
			}
		}

		public int PmgroupId
		{
			get
			{
				CanReadProperty("PmgroupId", true);
				return _pmgroupId;
			}
			set
			{
				CanWriteProperty("PmgroupId", true);
				if (!_pmgroupId.Equals(value))
				{
					_pmgroupId = value;
					PropertyHasChanged("PmgroupId");
				}
			}
		}

		public int PmitemId
		{
			get
			{
				CanReadProperty("PmitemId", true);
				return _pmitemId;
			}
			set
			{
				CanWriteProperty("PmitemId", true);
				if (!_pmitemId.Equals(value))
				{
					_pmitemId = value;
					PropertyHasChanged("PmitemId");
				}
			}
		}
		/// <summary>
		/// Gives the framework the object's identity: the negative temporary id before insert, the
		/// database id afterwards.
		/// </summary>
		protected override object GetIdValue()
		{
			return _databaseId;
		}
		#endregion // Business Properties and Methods

		#region Business Rules
        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
		{
		}


		/// <summary>
		/// Both helpers are empty, so no rules are registered and CheckRules finds nothing broken.
		/// </summary>
		protected override void AddBusinessRules()
		{
            AddCommonRules();
            AddCustomRules();
		}

		#endregion // Business Rules

		#region Authorization Rules
		protected override void AddAuthorizationRules()
		{
		}

		#endregion // Authorization Rules

		#region Factory Methods

		internal static WholegoodPMAssociation NewWholegoodPMAssociation()
		{
			return new WholegoodPMAssociation();
		}

		internal static WholegoodPMAssociation GetWholegoodPMAssociation(SafeDataReader dr)
		{
			return new WholegoodPMAssociation(dr);
		}


		/// <summary>
		/// Marks the object as a child so only its parent's save writes it, then takes the next
		/// temporary id; Interlocked keeps two threads from getting the same value.
		/// </summary>
		private WholegoodPMAssociation()
		{
            ValidationRules.CheckRules();
			MarkAsChild();
			_databaseId = System.Threading.Interlocked.Decrement(ref _lastId);
		}

		private WholegoodPMAssociation(SafeDataReader dr)
		{
			MarkAsChild();
			Fetch(dr);
		}

		/// <summary>
		/// MarkOld runs after the fields are read so the object starts clean and not new, and
		/// Update skips it until a property changes.
		/// </summary>
		private void Fetch(SafeDataReader dr)
		{
			FetchObject(dr);
			MarkOld();
			ValidationRules.CheckRules();
			FetchChildren(dr);
		}

		private void FetchObject(SafeDataReader dr)
		{
            _databaseId = dr.GetInt32("Database_ID");
            _wholegoodId = dr.GetInt32("Wholegood_ID");
            _pmgroupId = dr.GetInt32("PMGroup_ID");
            _pmitemId = dr.GetInt32("PMItem_ID");
		}

		private void FetchChildren(SafeDataReader dr)
		{
		}

		#endregion // Factory Methods

		#region Data Access

		/// <summary>
		/// Skips clean objects; MarkOld after the insert sends later saves through Update instead.
		/// </summary>
		internal void Insert(SqlTransaction tr, Wholegood parent)
		{
			if (!IsDirty)
				return;
			ExecuteInsert(tr, parent);
			MarkOld();
			UpdateChildren(tr);
		}

		private void ExecuteInsert(SqlTransaction tr, Wholegood parent)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = System.Data.CommandType.StoredProcedure;
				// Zero means the command never times out.
				cm.CommandTimeout = 0;
				cm.CommandText = "AddWholegoodPMAssociation";
				AddInsertParameters(cm, parent);
				cm.ExecuteNonQuery();
				// The procedure's output replaces the temporary id, e.g. -3 becomes the new row's
				// id.
				_databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
			}
		}

		private void AddInsertParameters(SqlCommand cm, Wholegood parent)
		{
            // Overwrites the wholegood id with the parent's id without raising a property change,
            // so a value set earlier is ignored on insert.
            _wholegoodId = parent.Id;
            cm.Parameters.AddWithValue("@Wholegood_ID", _wholegoodId);
            // A PM group of zero is sent as NULL, so 7 is stored as 7 but 0 as NULL.
            if (_pmgroupId != 0)
                cm.Parameters.AddWithValue("@PMGroup_ID", _pmgroupId);
            else
                cm.Parameters.AddWithValue("@PMGroup_ID", System.DBNull.Value);
            cm.Parameters.AddWithValue("@PMItem_ID", _pmitemId);
            // Declared as output so ExecuteInsert can read the new id back after the call.
            cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId).Direction = System.Data.ParameterDirection.Output;
		}

		internal void Update(SqlTransaction tr, Wholegood parent)
		{
			if (!IsDirty)
				return;
			if (base.IsDirty)
			{
				ExecuteUpdate(tr, parent);
				MarkOld();
			}
			UpdateChildren(tr);
		}

		private void ExecuteUpdate(SqlTransaction tr, Wholegood parent)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = System.Data.CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "UpdateWholegoodPMAssociation";
				AddUpdateParameters(cm, parent);
				cm.ExecuteNonQuery();
			}
		}

		private void AddUpdateParameters(SqlCommand cm, Wholegood parent)
		{
            cm.Parameters.AddWithValue("@Database_ID", _databaseId);
            cm.Parameters.AddWithValue("@Wholegood_ID", _wholegoodId);
            if (_pmgroupId != 0)
                cm.Parameters.AddWithValue("@PMGroup_ID", _pmgroupId);
            else
                cm.Parameters.AddWithValue("@PMGroup_ID", System.DBNull.Value);
            cm.Parameters.AddWithValue("@PMItem_ID", _pmitemId);
		}
        private void UpdateChildren(SqlTransaction tr)
        {
        }


		/// <summary>
		/// Does nothing for clean objects or ones never stored; after the row is deleted, MarkNew
		/// lets the same object be inserted again if it is reused.
		/// </summary>
		internal void DeleteSelf(SqlTransaction tr)
		{
			if (!IsDirty)
				return;
			if (this.IsNew)
				return;
			ExecuteDelete(tr);
			MarkNew();
		}

		private void ExecuteDelete(SqlTransaction tr)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = System.Data.CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "DeleteWholegoodPMAssociation";
                cm.Parameters.AddWithValue("@Database_ID", _databaseId);
				cm.ExecuteNonQuery();
			}
		}

		#endregion // Data Access
	}
}
