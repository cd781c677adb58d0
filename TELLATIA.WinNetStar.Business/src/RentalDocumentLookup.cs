/*
 * Loads a read-only list of rental document summaries through a stored procedure, one
 * RentalDocumentItem per returned row. Both public factories build a private FilterCriteria and
 * hand it to DataPortal.Fetch, which runs DataPortal_Fetch. The criteria's Command field picks the
 * query in ExecuteFetch: 0 runs the filtered search, and any other value fetches the latest
 * documents of a location. DataPortal_Fetch opens the list for adding only while rows are read,
 * then closes it again.
 */
using System;
using System.Web;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Data;
using System.Data.SqlClient;
using System.Security.Principal;

namespace TELLATIA.WinNetStar.Business
{
	#region Business  Class
	
	/// <summary> 
	/// This is a generated <see cref="RentalDocumentLookup"/> read-only collection.
	/// This collection holds <see cref="RentalDocumentItem"/> items.
	/// </summary>
	[Serializable()]
    public class RentalDocumentLookup : ReadOnlyListBase<RentalDocumentLookup, RentalDocumentItem>
	{
	#region Parent Property
	
    #endregion
	#region Collection Business Methods
	#endregion
	
	#region Factory Methods
        private RentalDocumentLookup()
        { /* require use of factory method */ }

        public static RentalDocumentLookup GetRentalDocumentLookup(int companyid, int locationid, int contractnumber, int contractstatus, string customer, DateTime startdate, DateTime enddate)
        {
             // Command 0 selects the filtered search, which sends each argument as its own
             // parameter. Customer must not be null, because ExecuteFetch calls Replace on it.
             return DataPortal.Fetch<RentalDocumentLookup>(new FilterCriteria(0,companyid, locationid, contractnumber, contractstatus, customer, startdate, enddate));
        }

        public static RentalDocumentLookup GetRentalDocumentLookupLast(int locationid)
        {
            // Command 1 selects GetRentalDocumentLatest, which receives only the location id. The
            // zeros, empty customer and current dates just fill the other criteria fields and are
            // never sent.
            return DataPortal.Fetch<RentalDocumentLookup>(new FilterCriteria(1,0, locationid, 0, 0, string.Empty, System.DateTime.Now, System.DateTime.Now));
        }
	#endregion
	
	#region Server-Side Code
	/// <summary>
    /// Loads a <see cref="RentalDocumentLookup"/> collection from the database.
    /// </summary>
    /// <param name="criteria">The fetch criteria.</param>
    private void DataPortal_Fetch(FilterCriteria criteria)
	{
	    // List-change events stay off while rows are added, so bound controls are not notified
	    // once per row. IsReadOnly is lifted because a read-only CSLA list rejects Add.
	    this.RaiseListChangedEvents = false;
		this.IsReadOnly = false;
		
        using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
		{
			cn.Open();
			ExecuteFetch(cn, criteria);
		}
		
		this.IsReadOnly = true;
		this.RaiseListChangedEvents = true;
	}


    /// <summary>
    /// Loads all <see cref="RentalDocumentLookup"/> collection items.
    /// </summary>
    /// <param name="cn">The SqlConnection.</param>
    /// <param name="criteria">The fetch criteria.</param>
    private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
	{
	    using (SqlCommand cm = cn.CreateCommand())
	    {
            cm.CommandType = CommandType.StoredProcedure;
            // A timeout of 0 lets the command run without a time limit.
            cm.CommandTimeout = 0;

            if (criteria.Command == 0)
            {
                cm.CommandText = "GetRentalDocuments";
                cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
                cm.Parameters.AddWithValue("@ContractNumber", criteria.ContractNumber);
                cm.Parameters.AddWithValue("@ContractStatus", criteria.ContractStatus);
                // Each * in the customer text becomes %, the SQL LIKE wildcard. For example,
                // "Smi*" is sent as "Smi%".
                cm.Parameters.AddWithValue("@Customer", criteria.Customer.Replace('*', '%'));
                cm.Parameters.AddWithValue("@StartDate", criteria.StartDate);
                cm.Parameters.AddWithValue("@EndDate", criteria.EndDate);
            }
            else
            {
                cm.CommandText = "GetRentalDocumentLatest";
                cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
            }

	        using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
	        {
	            while (dr.Read())
	            {
	                Add(RentalDocumentItem.GetRentalDocumentItem(dr));
	            }
	        }
	    }
	}
	
	// FetchCriteria
        [Serializable()]
	    private class FilterCriteria
	    {
            /// <summary>
            /// Serializable so the data portal can pass it to a remote server. Fields that the
            /// chosen command does not use are ignored.
            /// </summary>
            public int CompanyID;
            public int LocationID;
            public int Command;
            public int ContractNumber;
            public int ContractStatus;
            public string Customer = string.Empty;
            public DateTime StartDate;
            public DateTime EndDate;

		    public FilterCriteria(int command , int companyid, int locationid, int contractnumber, int contractstatus, string customer, DateTime startdate, DateTime enddate)
		    {
                Command = command;
                CompanyID = companyid;
                LocationID = locationid;
                ContractNumber = contractnumber;
                ContractStatus = contractstatus;
                Customer = customer;
                StartDate = startdate;
                EndDate = enddate;

		    }
	    }
	#endregion
    
	}
	#endregion
}
