using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// CheckNumber (editable root object).<br/>
	/// This is a generated <see cref="CheckNumber"/> business object.
	/// </summary>
	[Serializable]
	public class CheckNumber : BusinessBase<CheckNumber>
	{
		#region Private Vars
		/// <summary>
		/// Company and account together form the key. Neither has a setter, so both are set only by
		/// DataPortal_Create or by a fetch.
		/// </summary>
		private int _companyID = default(int);
		private int _financialAccountID = default(int);
		private int _lastCheckNumber = default(int);
		#endregion
		#region Properties
		/// <summary>
		/// Gets the Company ID value
		/// </summary>
		[System.ComponentModel.DataObjectField(true, false)]
		public int CompanyID
		{
			get	{ return _companyID; }
		}

		/// <summary>
		/// Gets the Financial Account ID value
		/// </summary>
		[System.ComponentModel.DataObjectField(true, false)]
		public int FinancialAccountID
		{
			get	{ return _financialAccountID; }
		}

		/// <summary>
		/// Gets the Last Check Number value
		/// </summary>
		public int LastCheckNumber
		{
			get	{ return _lastCheckNumber; }
			set
			{
				if( !_lastCheckNumber.Equals( value ) )
				{
					_lastCheckNumber = value;
					PropertyHasChanged( "LastCheckNumber" );
				}
			}
		}
		#endregion
		#region Common
		protected override object GetIdValue()
		{
			// Composite identity, for example company 3 with account 12 gives "3:12".
			return string.Format( "{0}:{1}", _companyID, _financialAccountID );
		}
		
		#endregion
		#region Business Rules
        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
        }
		
		protected override void AddBusinessRules()
		{
			AddCommonRules();
			AddCustomRules();
		}
		#endregion
		#region Factory Methods

		/// <summary>
		/// Factory method. Creates a new <see cref="CheckNumber"/> object.
		/// </summary>
		/// <returns>A reference to the created <see cref="CheckNumber"/> object.</returns>
		public static CheckNumber NewCheckNumber( int companyID, int financialAccountID )
		{
			// DataPortal_Create is marked RunLocal, so it does not go to the database; the pair
			// becomes a row only when Save runs the insert.
			return DataPortal.Create<CheckNumber>( new Criteria( companyID, financialAccountID ) );
		}
		
		/// <summary>
		/// Factory method. Loads a <see cref="CheckNumber"/> object, based on given parameters.
		/// </summary>
		/// <param name="companyID">The CompanyID parameter of the CheckNumber to fetch.</param>
		/// <param name="financialAccountID">The FinancialAccountID parameter of the CheckNumber to fetch.</param>
		/// <returns>A reference to the fetched <see cref="CheckNumber"/> object.</returns>
		public static CheckNumber GetCheckNumber( int companyID, int financialAccountID )
		{
			return DataPortal.Fetch<CheckNumber>( new Criteria( companyID, financialAccountID ) );
		}
		#endregion
		#region Factory Helpers
		[Serializable()]
		private class Criteria
		{
			#region Constructor
			public Criteria( int companyID, int financialAccountID )
			{
				CompanyID = companyID;
				FinancialAccountID = financialAccountID;
			}
			#endregion
			#region Properties
			public int CompanyID;
			public int FinancialAccountID;
			#endregion
		}
		#endregion
		#region Constructors
		
		/// <summary>
		/// Prevent direct creation
		/// </summary>
		private CheckNumber()
		{ 
		}
		#endregion
		#region Data Access

		/// <summary>
		/// Creates a new <see cref="CheckNumber"/> object.
		/// </summary>
		[RunLocal]
		private void DataPortal_Create( Criteria criteria )
		{
			_companyID = criteria.CompanyID;
			_financialAccountID = criteria.FinancialAccountID;
			ValidationRules.CheckRules();
		}

		/// <summary>
		/// Loads a <see cref="CheckNumber"/> object from the database, based on given criteria.
		/// </summary>
		/// <param name="criteria">The fetch criteria.</param>
		private void DataPortal_Fetch( Criteria criteria )
		{
			using( var cn = new SqlConnection( Database.WinNetStarAppConnection ) )
			{
				cn.Open();
				ExecuteFetch( cn, criteria );
			}
		}
	
		/// <summary>
		/// Loads a <see cref="CheckNumber"/> object from the given <see cref="SqlConnection"/>, based on given criteria.
		/// </summary>
		/// <param name="cn">The SqlConnection.</param>
		/// <param name="criteria">The fetch criteria.</param>
		private void ExecuteFetch( SqlConnection cn, Criteria criteria )
		{
			using (var cm = cn.CreateCommand()) 
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "GetLastCheckNumberByCompanyIDAndFinancialAccountID";
				// A timeout of zero means the command waits without a limit.
				cm.CommandTimeout = 0;
				cm.Parameters.AddWithValue( "@CompanyID", criteria.CompanyID );
				cm.Parameters.AddWithValue( "@FinancialAccountID", criteria.FinancialAccountID );
				using( var dr = new SafeDataReader( cm.ExecuteReader() ) )
				{
					// FetchObject reads only the first row. If no row matches, the object keeps
					// the IDs that were asked for and a last check number of 0.
					_companyID = criteria.CompanyID;
					_financialAccountID = criteria.FinancialAccountID;
					FetchObject( dr );
					ValidationRules.CheckRules();
					FetchChildren( dr );
				}
			}
		}

		/// <summary>
		/// Loads a <see cref="CheckNumber"/> object from the given SafeDataReader.
		/// </summary>
		/// <param name="dr">The SafeDataReader to use.</param>
		private void FetchObject( SafeDataReader dr )
		{
			// Value properties
			if( !dr.Read() )
				return;
			_companyID = dr.GetInt32( "CompanyID" );
			_financialAccountID = dr.GetInt32( "FinancialAccountID" );
			_lastCheckNumber = dr.GetInt32( "LastCheckNumber" );
		}

		/// <summary>
		/// Loads child lists or objects.
		/// </summary>
		/// <param name="dr">The SafeDataReader to use.</param>
		private void FetchChildren( SafeDataReader dr )
		{
		}

		/// <summary>
		/// Inserts a new <see cref="CheckNumber"/> object in the database.
		/// </summary>
		protected override void DataPortal_Insert()
		{
			using (var cn = new SqlConnection( Database.WinNetStarAppConnection ))
			{
				cn.Open();
				ExecuteInsert( cn );
				UpdateChildren( cn );
			}
		}
	
		/// <summary>
		/// Inserts a new <see cref="CheckNumber"/> object in the database using the given  <see cref="SqlConnection"/>.
		/// </summary>
		/// <param name="cn">The SqlConnection to use.</param>
		private void ExecuteInsert( SqlConnection cn )
		{
			using (var cm = cn.CreateCommand()) 
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "AddCheckNumber";
				AddInsertParameters( cm );
                cm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Load input parameters for the Insert stored procedure.
		/// </summary>
		/// <param name="cm"><see cref="SqlCommand">SqlCommand</see> object to be loaded.</param>
		private void AddInsertParameters( SqlCommand cm )
		{
			cm.Parameters.AddWithValue( "@CompanyID", _companyID );
			cm.Parameters.AddWithValue( "@FinancialAccountID", _financialAccountID );
			// A last check number of 0 is written as NULL. A fetch reads NULL back as 0, so "none
			// yet" survives a round trip.
			if (_lastCheckNumber != 0)
				cm.Parameters.AddWithValue( "@LastCheckNumber", _lastCheckNumber );
			else
				cm.Parameters.AddWithValue( "@LastCheckNumber", System.DBNull.Value );
		}

		/// <summary>
		/// Updates in the database all changes made to the <see cref="CheckNumber"/> object.
		/// </summary>
		protected override void DataPortal_Update()
		{
			using (var cn = new SqlConnection( Database.WinNetStarAppConnection ))
			{
				cn.Open();
				// A root object that is not dirty sends no update, but a save still opens the
				// connection.
				if( base.IsDirty )
					ExecuteUpdate( cn );
				UpdateChildren( cn );
			}
		}

		/// <summary>
		/// Updates in the database all changes made to the <see cref="CheckNumber"/> object.
		/// </summary>
		private void ExecuteUpdate( SqlConnection cn )
		{
			using (var cm = cn.CreateCommand()) 
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "UpdateLastCheckNumber";
				AddUpdateParameters( cm );
                cm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Load input parameters for the Update stored procedure.
		/// </summary>
		/// <param name="cm"><see cref="SqlCommand">SqlCommand</see> object to be loaded.</param>
		private void AddUpdateParameters( SqlCommand cm )
		{
			cm.Parameters.AddWithValue( "@CompanyID", _companyID );
			cm.Parameters.AddWithValue( "@FinancialAccountID", _financialAccountID );
			if (_lastCheckNumber != 0)
				cm.Parameters.AddWithValue( "@LastCheckNumber", _lastCheckNumber );
			else
				cm.Parameters.AddWithValue( "@LastCheckNumber", System.DBNull.Value );
		}

		/// <summary>
		/// Updates in the database all changes made to the <see cref="CheckNumber"/> object's children.
		/// </summary>
		private void UpdateChildren( SqlConnection cn )
		{
		}
		#endregion
	}
}
