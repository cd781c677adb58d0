using Csla;
using Csla.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using System;

namespace TELLATIA.WinNetStar.Business {
/// <summary>Description of ProductSeasonalDates.</summary>
[Serializable()]
public class ProductSeasonalDates :  BusinessListBase<ProductSeasonalDates, ProductSeasonalDate> {
	
	protected override object AddNewCore() {
		ProductSeasonalDate item = ProductSeasonalDate.NewProductSeasonalDate();
		Add(item);
		return item;
	}
	
	private ProductSeasonalDates()
	{
		// Marked as a child, so it is saved only through its parent's Update and never on its own.
		MarkAsChild();
	}
	
	internal static ProductSeasonalDates NewProductSeasonalDates() 
	{ 
		return new ProductSeasonalDates(); 
	}

	internal static ProductSeasonalDates GetProductSeasonalDates(SafeDataReader dr)
	{
		return new ProductSeasonalDates(dr);
	}
	private ProductSeasonalDates(SafeDataReader dr)
	{
		MarkAsChild();
		Fetch(dr);
	}
	
	private void Fetch(SafeDataReader dr) {
		this.RaiseListChangedEvents = false;
		// Reads every remaining row of the reader, so the caller must position it on the result
		// set that holds only seasonal dates.
		while (dr.Read())
		{
			Add(ProductSeasonalDate.GetProductSeasonalDate(dr));
		}
		this.RaiseListChangedEvents = true;
	}
	
	internal void Update(SqlTransaction tr, ProductDetail parent) {
		this.RaiseListChangedEvents = false;
		
			// loop through each deleted child object
			foreach (ProductSeasonalDate obj in this.DeletedList) {
				// Deletes run first in the parent's transaction, so a failure later in this save
				// rolls them back too.
				obj.DeleteSelf(tr);
			}
			// Clear the list of delete items in case we save again, this will prevent us
			// from trying to re-delete the row which would cause concurrency exceptions
			this.DeletedList.Clear();
			
			// loop through each non-deleted child object
			foreach (ProductSeasonalDate obj in this) 
			{
				// New items are inserted and the rest updated; each child decides for itself
				// whether anything needs saving.
				if (obj.IsNew) {obj.Insert(tr, parent);}
				else {obj.Update(tr, parent);}
			}
		
		this.RaiseListChangedEvents = true;
	}
	
}

}
