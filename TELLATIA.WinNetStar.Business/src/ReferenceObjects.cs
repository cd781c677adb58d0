/*
 * Provides two static lookups that each run one stored procedure through the CSLA data portal and
 * return a string from an output parameter. ReferenceDescription sends a company, location,
 * reference type and reference ID. LastCheckNumber sends an account number and a company ID. Each
 * call builds a private command object, executes it, and reads the result property that the
 * command filled.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Contains other objects used within the WinNetStar system
    /// </summary>
    [Serializable()]
    public class ReferenceObjects : CommandBase
    {

        /// <summary>
        /// DataPortal.Execute returns the command after its DataPortal_Execute has run, and the
        /// description is read from that returned instance rather than from the one passed in.
        /// </summary>
        public static string ReferenceDescription(int companyid, int locationid, string referencetype, int referenceid)
        {
            ReferenceDescriptionCommand cmd = DataPortal.Execute(new ReferenceDescriptionCommand(companyid, locationid, referencetype, referenceid));

            return cmd.ReferenceDescription;
        }

        /// <summary>
        /// Returns the command's text result, which stays "0" when the procedure gives NULL.
        /// </summary>
        public static string LastCheckNumber(int accountnumber, int companyid)
        {
            LastCheckNumberCommand cmd = DataPortal.Execute(new LastCheckNumberCommand(accountnumber, companyid));

            return cmd.LastCheckNumberUsed;
        }

        #region "Sub Classes"


/// <summary>
/// Carries the lookup inputs to the data portal and the description back. Being serializable lets
/// the portal move it to wherever DataPortal_Execute runs.
/// </summary>
[Serializable()]
private class ReferenceDescriptionCommand : CommandBase

{
    private int _companyID;

    private int _locationID;

    private string _referenceType = string.Empty;


    private int _referenceID;

    private string _referenceDescription = string.Empty;
    public string ReferenceDescription
    {
        get { return _referenceDescription; }
    }

    public ReferenceDescriptionCommand(int companyid, int locationid, string referencetype, int referenceid)
    {
        _companyID = companyid;
        _locationID = locationid;
        _referenceType = referencetype;
        _referenceID = referenceid;
    }

    protected override void DataPortal_Execute()
    {
        using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
        {
            cn.Open();
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // Zero disables the command timeout, so a slow lookup waits instead of failing.
                cm.CommandTimeout = 0;
                cm.CommandText = "GetReferenceDescription";
                cm.Parameters.AddWithValue("@CompanyID", _companyID);
                cm.Parameters.AddWithValue("@LocationID", _locationID);
                cm.Parameters.AddWithValue("@ReferenceType", _referenceType);
                cm.Parameters.AddWithValue("@ReferenceID", _referenceID);
                // The output is declared as VarChar with size 255, so a longer value from the
                // procedure comes back cut to 255 characters.
                cm.Parameters.Add("@ReferenceDescription", SqlDbType.VarChar, 255).Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                // A NULL output arrives as DBNull and leaves the description empty.
                _referenceDescription = cm.Parameters["@ReferenceDescription"].Value as string ?? string.Empty;
            }
        }
    }

}


		[Serializable()]
		private class LastCheckNumberCommand : CommandBase
		{
			private int _accountNumber ;

			private int _companyid ;
			
			/// <summary>
			/// This default is used if the procedure is never run or leaves the output NULL;
			/// otherwise a successful run overwrites it.
			/// </summary>
			private string _LastCheckNumberUsed = "0";
			public string LastCheckNumberUsed
			{
				get { return _LastCheckNumberUsed; }
			}

			public LastCheckNumberCommand(int accountnumber, int companyid)
			{
				_accountNumber = accountnumber;
				_companyid = companyid;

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
						cm.CommandText = "GetLastCheckNumberForAccount";
						cm.Parameters.AddWithValue("@FinancialAccount", _accountNumber );
						cm.Parameters.AddWithValue("@CompanyID", _companyid);
						// Size 50 caps the returned check number text at 50 characters.
						cm.Parameters.Add("@LastCheckNumber", SqlDbType.VarChar, 50).Direction = ParameterDirection.Output;
						cm.ExecuteNonQuery();
						// A NULL output keeps the default.
						_LastCheckNumberUsed  = cm.Parameters["@LastCheckNumber"].Value as string ?? _LastCheckNumberUsed;
						}
				}

			}
		}
		#endregion


		#region Constructors
		/// <summary>
		/// Public parameterless constructor; the static lookups do not need an instance.
		/// </summary>
		public ReferenceObjects()
		{

		}
		#endregion
    }
}
