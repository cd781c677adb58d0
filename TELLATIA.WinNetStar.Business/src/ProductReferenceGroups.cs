using Csla;
using Csla.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using System;
using System.Data;

namespace TELLATIA.WinNetStar.Business {

/// <summary>Description of ProductReferenceGroups.</summary>
[Serializable()]
public class ProductReferenceGroups :  BusinessListBase<ProductReferenceGroups, ProductReferenceGroup> {
	
	/// <summary>
	/// Lets bound grids add a row; the new item gets a temporary negative id and its rule checks
	/// run at once.
	/// </summary>
	protected override object AddNewCore() {
		ProductReferenceGroup item = ProductReferenceGroup.NewProductReferenceGroup();
		Add(item);
		return item;
	}
	
	private ProductReferenceGroups()
	{
	}
	
	public static ProductReferenceGroups NewProductReferenceGroups() 
	{ 
		return new ProductReferenceGroups(); 
	}

	
	
	public static ProductReferenceGroups GetProductReferenceGroups(int productId)
	{
        // Goes through the data portal, which calls DataPortal_Fetch with these criteria.
        return DataPortal.Fetch<ProductReferenceGroups>(new FilterCriteria(productId));
	}
	
	/// <summary>FilterCriteria.</summary>
	[Serializable()]
	private class FilterCriteria {
	    public int ProductId;
	    public FilterCriteria(int productId) {
	        ProductId = productId;
	    }
	}
	
	
	private void DataPortal_Fetch(FilterCriteria criteria) {
		// Events are off while rows are added so bound controls refresh once, not per row; an
		// exception leaves them off.
		this.RaiseListChangedEvents = false;
		using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection)) 
		{
			cn.Open();
			ExecuteFetch(cn, criteria);
		}
		this.RaiseListChangedEvents = true;
	}
	
	private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
	{
		using (SqlCommand cm = cn.CreateCommand()) 
		{
			cm.CommandType = CommandType.StoredProcedure;
			cm.CommandTimeout = 0;
			cm.CommandText = "GetProductReferenceGroupsByProduct_ID";
			
			cm.Parameters.AddWithValue("@Product_ID",criteria.ProductId);
			using (var dr = new SafeDataReader(cm.ExecuteReader()))
			{
				while (dr.Read())
				{
					Add(ProductReferenceGroup.GetProductReferenceGroup(dr));
				}
			}
		}
	}

	[Transactional(TransactionalTypes.TransactionScope)]
	protected override void DataPortal_Update() {
		this.RaiseListChangedEvents = false;
		
		using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
		{
			cn.Open();
			
			// loop through each deleted child object
			foreach (ProductReferenceGroup obj in DeletedList) {
				// Deletes run before inserts and updates so a removed row is gone before a
				// replacement is written.
				obj.DeleteSelf(cn);
			}
			// Clear the list of delete items in case we save again, this will prevent us
			// from trying to re-delete the row which would cause concurrency exceptions
			DeletedList.Clear();
			
			// loop through each non-deleted child object
			foreach (ProductReferenceGroup obj in this) 
			{
				// Each call runs on the open connection inside the ambient transaction, so a failure
				// part way rolls back earlier rows.
				if (obj.IsNew) {obj.Insert(cn);}
				else {obj.Update(cn);}
			}
		}
		this.RaiseListChangedEvents = true;
	}
	
}

}
