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
	/// This is a generated <see cref="MiscLRChargeList"/> collection.
	/// This collection holds <see cref="MiscLRCharge"/> items.
	/// </summary>
	[Serializable()]
	public class MiscLRChargeList : BusinessListBase<MiscLRChargeList, MiscLRCharge>
	{
	#region Parent Property
	
	
	#endregion
	
	#region Find Methods

	/// <summary>
	/// Finds a <see cref="MiscLRCharge"/> item of the <see cref="MiscLRChargeList"/> collection, based on item key properties.
	/// </summary>
	/// <param name="id">DatabaseID.</param>
	/// <returns>A <see cref="MiscLRCharge"/> object.</returns>
	public MiscLRCharge GetItem(int id)
	{
	    // Linear scan that returns the first item whose DatabaseID matches. It returns null when
	    // nothing matches, including when the list is empty.
	    foreach (MiscLRCharge child in this)
		{
			if (child.DatabaseID == id)
			{
				return child;
			}
		}
	
		return null;
	}
	
	#endregion

	#region Factory Methods
	
	/// <summary>
	/// Creates a new <see cref="MiscLRCharge"/> item and adds it to the collection.
	/// </summary>
	/// <returns>A reference to the created <see cref="MiscLRCharge"/> item.</returns>
	protected override object AddNewCore()
    {
		// The new item is added to the list before it is returned, so the bound control edits the
		// same instance the list holds.
		MiscLRCharge miscLRCharge = MiscLRCharge.NewMiscLRCharge();
		Add(miscLRCharge);
		return miscLRCharge;
    }

	private MiscLRChargeList()
	{ /* require use of factory method */ }

	/// <summary>
	/// Factory method. Creates a new <see cref="MiscLRChargeList"/> collection.
	/// </summary>
	/// <returns>A reference to the created <see cref="MiscLRChargeList"/> collection.</returns>
	public static MiscLRChargeList NewMiscLRChargeList()
	{
		// CanAddObject always returns true, so this check never throws.
		if (!MiscLRChargeList.CanAddObject())
		{
			throw new System.Security.SecurityException("User not authorized to add a MiscLRChargeList");
		}
		
		return new MiscLRChargeList();
	}
	
	/// <summary>
	/// Factory method. Loads a <see cref="MiscLRChargeList"/> collection.
	/// </summary>
	/// <returns>A reference to the fetched <see cref="MiscLRChargeList"/> collection.</returns>
	public static MiscLRChargeList GetMiscLRChargeList(int locationid, string chargeType)
	{
		if (!MiscLRChargeList.CanGetObject())
		{
			throw new System.Security.SecurityException("User not authorized to view a MiscLRChargeList");
		}
		
		// Command 1 runs the location query and the company id is passed as 0. The constructor
		// order is company, location, charge type, command.
		return DataPortal.Fetch<MiscLRChargeList>(new FilterCriteria(0, locationid, chargeType,1));
	}

    	public static MiscLRChargeList GetCompanyMiscLRChargeList(int companyid, string chargeType)
	{
		if (!MiscLRChargeList.CanGetObject())
		{
			throw new System.Security.SecurityException("User not authorized to view a MiscLRChargeList");
		}
		
		// Command 2 runs the company query; location is passed as 0 and is not sent.
		return DataPortal.Fetch<MiscLRChargeList>(new FilterCriteria(companyid, 0, chargeType, 2));
	}

	#endregion
	
	#region Server-Side Code
	
	/// <summary>
	/// Loads a <see cref="MiscLRChargeList"/> collection from the database.
	/// </summary>
	/// <param name="criteria">The fetch criteria.</param>
	private void DataPortal_Fetch(FilterCriteria criteria)
	{
		// List-changed events are off while rows are added, so bound controls are not notified
		// once per row. They are turned back on after the connection is closed.
		this.RaiseListChangedEvents = false;
		
        using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
		{
			cn.Open();
			ExecuteFetch(cn, criteria);
		}
		
		this.RaiseListChangedEvents = true;
	}
	
	/// <summary>
	/// Loads all <see cref="MiscLRChargeList"/> collection items.
	/// </summary>
	/// <param name="cn">The SqlConnection.</param>
    /// <param name="criteria">The fetch criteria.</param>
	private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
	{
	    using (SqlCommand cm = cn.CreateCommand())
	    {
            cm.CommandType = CommandType.StoredProcedure;
            // Zero means no command timeout, so a slow procedure is waited on without limit.
            cm.CommandTimeout = 0;
            // Only commands 1 and 2 set CommandText. Any other value leaves it empty, and
            // ExecuteReader then throws.
            switch (criteria._command)
	        {
	            case 1:
                    cm.CommandText = "GetMiscLeaseRentalCharges";
                    cm.Parameters.AddWithValue("@LocationID", criteria._locationid);
                    cm.Parameters.AddWithValue("@ChargeType", criteria._chargeType);
                    break;
	            case 2:
                    cm.CommandText = "GetCompanydMiscLeaseRentalCharges";
                    cm.Parameters.AddWithValue("@CompanyID", criteria._companyid);
                    cm.Parameters.AddWithValue("@ChargeType", criteria._chargeType);
                    break;
                  
	        }
 
	        using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
            {
                while (dr.Read())
                {
                    Add(MiscLRCharge.GetMiscLRCharge(dr));
                }
	        }
	    }
	}
	
	/// <summary>
    /// Update all changes made to the <see cref="MiscLRChargeList"/> collection to the database.
	/// </summary>
	protected override void DataPortal_Update()
	{
		this.RaiseListChangedEvents = false;
		
        using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
		{
			cn.Open();
			// Deleted items are removed in the database before the remaining items are saved. All
			// of this uses one connection with no transaction around it.
			foreach (MiscLRCharge obj in DeletedList)
			{
				obj.DeleteSelf(cn);
			}
			
			// Clears the DeletedList
			DeletedList.Clear();
		
			// DeletedList was emptied just above, so a second save does not delete the same rows
			// again. Every remaining item goes to Insert or Update according to IsNew, whether or
			// not it changed.
			foreach (MiscLRCharge obj in this)
			{
				if (obj.IsNew)
				{
					obj.Insert(cn);
				}
				else
				{
					obj.Update(cn);
				}
			}
		}
		
		this.RaiseListChangedEvents = true;
	}
    #endregion 

  	// FetchCriteria.
        [Serializable()]
	    private class FilterCriteria
	    {
            /// <summary>
            /// Only the id that the chosen command needs is set; the other one is 0.
            /// </summary>
            public int _locationid;
            public int _companyid;
            public string _chargeType;
            public int _command;

		    public FilterCriteria(int companyid,int locationid ,string chargetype, int command)
		    {
                _locationid = locationid;
                _companyid = companyid;
                _command = command;
                _chargeType = chargetype;
		    }
	    }
	
    #region Authorization Rules
    
    /// <summary>
    /// Can the current user retrieve the object?
    /// </summary>
    /// <returns><c>true</c> if the current user can retrieve the object; otherwise, <c>false</c>.</returns>
    public static bool CanGetObject()
    {
      	// Always true, so none of this class's factory authorization checks can fail.
      	return true;
    }
    
    /// <summary>
    /// Can the current user add an object?
    /// </summary>
    /// <returns><c>true</c> if the current user can add an object; otherwise, <c>false</c>.</returns>
    public static bool CanAddObject()
    {
        return true;    }

    /// <summary>
    /// Can the current user edit the object?
    /// </summary>
    /// <returns><c>true</c> if the current user can change the object; otherwise, <c>false</c>.</returns>
    public static bool CanEditObject()
    {
       	return true;    }
    
    /// <summary>
    /// Can the current user remove the object?
    /// </summary>
    /// <returns><c>true</c> if the current user can remove the object; otherwise, <c>false</c>.</returns>
    public static bool CanDeleteObject()
    {
      	return true;    }
     
   #endregion
    //business method
    public string BrokenRules
    {
        get
        {
            System.Text.StringBuilder rtn = new System.Text.StringBuilder();
            foreach (MiscLRCharge item in this)
            {
                // Collects every broken rule of every item, one description per line. An empty
                // list, or one where all items are valid, gives an empty string.
                foreach (BrokenRule rule in item.BrokenRulesCollection)
                    rtn.Append(rule.Description + System.Environment.NewLine);
            }

            rtn.Append("");
            return rtn.ToString();
        }
    }
	}
	#endregion
}
