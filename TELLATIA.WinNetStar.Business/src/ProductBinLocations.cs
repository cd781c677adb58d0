/*
 * Editable child list of ProductBinLocation items belonging to a product detail.
 * GetProductBinLocations fills it from a reader. The parent saves it by calling Update with its
 * transaction, so deletes, inserts and updates of all items share that transaction.
 * RemoveExistingPrimaryBins is separate: it runs the RemovePrimaryBins command through the data
 * portal on that command's own connection and transaction.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Microsoft.VisualBasic;
using System.Linq;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
     public class ProductBinLocations : BusinessListBase<ProductBinLocations, ProductBinLocation>
    {

        #region Business Methods
     
        /// <summary>
        /// Called when a bound control or AddNew asks for a new row. The item gets a negative
        /// temporary id and is appended to the list.
        /// </summary>
        protected override object AddNewCore()
        {
            ProductBinLocation item = ProductBinLocation.NewProductBinLocation();
            Add(item);
            return item;
        }

     
        #endregion

        internal static ProductBinLocations NewProductBinLocations()
        {
            return new ProductBinLocations();
        }

        internal static ProductBinLocations GetProductBinLocations(SafeDataReader dr)
        {
            return new ProductBinLocations(dr);
        }


        #region Methods

        public static void RemoveExistingPrimaryBins(int ProductDetailID, int primarybinid)
        {

            RemovePrimaryBins removePrimaryBins;

            removePrimaryBins = DataPortal.Execute<RemovePrimaryBins>(new RemovePrimaryBins(ProductDetailID, primarybinid));

        }

        #endregion
        private ProductBinLocations()
        {
            MarkAsChild();
        }

        private ProductBinLocations(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            this.RaiseListChangedEvents = false;
            // Reads every remaining row; each row becomes one child built from the reader's
            // current position.
            while (dr.Read())
            {
                Add(ProductBinLocation.GetProductBinLocation(dr));
            }
            this.RaiseListChangedEvents = true;
        }
        internal void Update(SqlTransaction tr, ProductDetail parent)
        {
            this.RaiseListChangedEvents = false;
            // update (thus deleting) any deleted child objects
            foreach (ProductBinLocation obj in DeletedList)
                obj.DeleteSelf(tr);

            // now that they are deleted, remove them from memory too
            DeletedList.Clear();

            // add/update any current child objects
            foreach (ProductBinLocation obj in this)
            {
                if (obj.IsNew)
                {
                    obj.Insert(tr, parent);
                }
                else
                {
                    obj.Update(tr, parent);
                }
            }
            this.RaiseListChangedEvents = true;
        }


    }
}
