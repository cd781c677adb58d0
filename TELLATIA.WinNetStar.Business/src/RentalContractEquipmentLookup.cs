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
	/// This is a generated <see cref="RentalContractEquipmentLookup"/> read-only collection.
	/// This collection holds <see cref="RentalContractEquipmentItem"/> items.
	/// </summary>
	[Serializable()]
	public class RentalContractEquipmentLookup : ReadOnlyListBase<RentalContractEquipmentLookup, RentalContractEquipmentItem>
	{
	#region Parent Property
	
	
	#endregion

	#region Factory Methods

	/// <summary>
	/// Private, so instances come only from the factory through the data portal.
	/// </summary>
	private RentalContractEquipmentLookup()
	{ /* require use of factory method */ }
	
	/// <summary>
	/// Factory method. Loads a <see cref="RentalContractEquipmentLookup"/> collection.
	/// </summary>
	/// <returns>A reference to the fetched <see cref="RentalContractEquipmentLookup"/> collection.</returns>
    public static RentalContractEquipmentLookup GetRentalContractEquipmentLookup(int rentalcontractid)
	{
		// CanGetObject always returns true, so this check never throws.
		if (!RentalContractEquipmentLookup.CanGetObject())
		{
			throw new System.Security.SecurityException("User not authorized to view a RentalContractEquipmentLookup");
		}

        // The rental contract id is sent as @RentalDocument_ID. RentalDocumentItem passes its
        // rental document id here.
        return DataPortal.Fetch<RentalContractEquipmentLookup>(new FilterCriteria(rentalcontractid));
	}

	#endregion
	
	#region Server-Side Code
	
	/// <summary>
	/// Loads a <see cref="RentalContractEquipmentLookup"/> collection from the database.
	/// </summary>
	/// <param name="criteria">The fetch criteria.</param>
	private void DataPortal_Fetch(FilterCriteria criteria)
	{
		this.RaiseListChangedEvents = false;
		// The list is writable only while loading, because a read-only list rejects Add. It is
		// made read-only again once the connection is disposed.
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
	/// Loads all <see cref="RentalContractEquipmentLookup"/> collection items.
	/// </summary>
	/// <param name="cn">The SqlConnection.</param>
    /// <param name="criteria">The fetch criteria.</param>
	private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
	{
	    using (SqlCommand cm = cn.CreateCommand())
	    {
	        cm.CommandType = CommandType.StoredProcedure;
            cm.CommandText = "GetRentalContractEquipmentLookup";
	        // Zero disables the command timeout.
	        cm.CommandTimeout = 0;
            cm.Parameters.AddWithValue("@RentalDocument_ID", criteria.RentalContractId);

	        using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
	        {
	            while (dr.Read())
	            {
	                // One item per returned row; no rows gives an empty list.
	                Add(RentalContractEquipmentItem.GetRentalContractEquipmentItem(dr));
	            }
	        }
	    }
	}

        #endregion 
	
	    #region FetchCriteria
	
  	// FetchCriteria.
        [Serializable()]
	    private class FilterCriteria
	    {
            public int RentalContractId;

		    public FilterCriteria(int rentalcontractid)
		    {
                RentalContractId =rentalcontractid;
		    }
	    }
        #endregion        
        #region AuthorizationRules
    
    /// <summary>
    /// Can the current user retrieve the object?
    /// </summary>
    /// <returns><c>true</c> if the current user can retrieve the object; otherwise, <c>false</c>.</returns>
    public static bool CanGetObject()
    {
      	return true;
    }

   #endregion
    
	}
	#endregion
}
