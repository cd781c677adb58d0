/*
 * Keeps a product's promotion codes as a child list, loaded row by row from a SafeDataReader and
 * saved inside a caller's SQL transaction. Update deletes removed items first, clears DeletedList,
 * then inserts new items and updates existing ones, passing the transaction and parent Product to
 * each.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable()] 
	public class ProductPromotionCodes : BusinessListBase<ProductPromotionCodes, ProductPromotionCode>
	{

		#region Factory Methods
		protected override object AddNewCore()
		{
            // Binding add-new creates a new code and appends it, so the new row is part of the
            // list.
            ProductPromotionCode item = ProductPromotionCode.NewProductPromotionCode();
			Add(item);
			return item;
		}

        internal static ProductPromotionCodes NewProductPromotionCodes()
		{
            return new ProductPromotionCodes();
		}

        internal static ProductPromotionCodes GetProductPromotionCodes(SafeDataReader dr)
        {
            return new ProductPromotionCodes(dr);
        }
		#endregion

        #region Constructor
        private ProductPromotionCodes()
        {
            MarkAsChild();
        }
        private ProductPromotionCodes(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }
        #endregion

        #region Data Access
        private void Fetch(SafeDataReader dr)
        {
           // Events stay off while reading until the reader is exhausted, adding one code per row.
           this.RaiseListChangedEvents = false;
			while (dr.Read())
                Add(ProductPromotionCode.GetProductPromotionCode(dr));

		    this.RaiseListChangedEvents = true;
        }
        internal void Update(SqlTransaction tr ,Product parent)
        {
            // Deletes run before inserts and updates, and DeletedList is cleared only after every
            // delete succeeds.
            this.RaiseListChangedEvents = false;
            // update (thus deleting) any deleted child objects
            foreach (ProductPromotionCode item in DeletedList)
                item.DeleteSelf(tr);
            // now that they are deleted, remove them from memory too
            DeletedList.Clear();

            // update (thus insert or update) any current child objects
            foreach (ProductPromotionCode item in this)
            {
                // IsNew picks between Insert and Update for each item in the list.
                if (item.IsNew)
                    item.Insert(tr,parent);
                else
                    item.Update(tr,parent);
            }

            this.RaiseListChangedEvents = true;
        }
        #endregion
    }
}
