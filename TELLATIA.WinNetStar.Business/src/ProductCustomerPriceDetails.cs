namespace TELLATIA.WinNetStar.Business {
    using System;
    using System.Linq;
    using System.Data.SqlClient;
    using Csla;
    using Csla.Data;

    /// <summary>
    /// ProductCustomerPriceDetails (editable child list).<br/>
    /// This is a generated <see cref="ProductCustomerPriceDetails"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="ProductCustomerPriceHeader"/> object.
    /// </remarks>
    [Serializable]
    public class ProductCustomerPriceDetails : BusinessListBase<ProductCustomerPriceDetails, ProductCustomerPriceDetail>
	{

		#region Methods

        /// <summary>
        /// Returns a new <see cref="ProductCustomerPriceDetail"/> item of the <see cref="ProductCustomerPriceDetails"/> collection.
        /// </summary>
        protected override object AddNewCore()
		{
            // Adds a new line from the binding path so it is tracked like any other item.
            var item = ProductCustomerPriceDetail.NewProductCustomerPriceDetail();
            Add(item);
            return item;
        }

        #endregion Methods

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="ProductCustomerPriceDetails"/> collection.
        /// </summary>
        /// <returns>A reference to the created <see cref="ProductCustomerPriceDetails"/> collection.</returns>
        internal static ProductCustomerPriceDetails NewProductCustomerPriceDetails()
        {
            return new ProductCustomerPriceDetails();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="ProductCustomerPriceDetails"/> collection, based on given parameters.
        /// </summary>
        /// <param name="dr">SafeDataReader to reference a result set from.</param>
        /// <returns>A reference to the fetched <see cref="ProductCustomerPriceDetails"/> collection.</returns>
        internal static ProductCustomerPriceDetails GetProductCustomerPriceDetails(SafeDataReader dr)
        {
            return new ProductCustomerPriceDetails(dr);
        }

        #endregion Factory Methods

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductCustomerPriceDetails"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private ProductCustomerPriceDetails()
        {
            // Marked as a child, so the list is saved only through the header's UpdateChildren and
            // never on its own.
            MarkAsChild();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductCustomerPriceDetails"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private ProductCustomerPriceDetails(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion Constructor

        #region Data Access

        /// <summary>
        /// Loads all <see cref="ProductCustomerPriceDetails"/> collection items from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            // List-change events are silenced while the rows load, so bound controls refresh once
            // rather than once per row.
            RaiseListChangedEvents = false;
            while (dr.Read())
            {
                // Reads until the current result set ends. An empty set gives an empty list.
                Add(ProductCustomerPriceDetail.GetProductCustomerPriceDetail(dr));
            }
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="ProductCustomerPriceDetails"/> collection.
        /// </summary>
        internal void Update(SqlConnection cn, ProductCustomerPriceHeader parent)
        {
            // Events stay off while items change state during the save.
            RaiseListChangedEvents = false;
            // Update (delete) any deleted child objects
            foreach (var item in DeletedList)
            {
                // Removed lines are deleted before inserts and updates run in the same
                // transaction.
                item.DeleteSelf(cn);
            }

            // Clear list of deleted objects as they are no longer
            // needed
            DeletedList.Clear();
            // Add/update any current child objects
            foreach (ProductCustomerPriceDetail item in this)
            {
                // New lines are inserted with the parent, whose _id is already set by this point.
                // Existing lines are updated, even if they are unchanged.
                if (item.IsNew)
                {
                    item.Insert(cn, parent);
                }
                else
                {
                    item.Update(cn, parent);
                }
            }
            RaiseListChangedEvents = true;
        }

        #endregion Data Access
    }
}
