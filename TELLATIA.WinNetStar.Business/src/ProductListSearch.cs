using System;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// The parts to look up in one <see cref="ProductList"/> query, each named by its product
    /// detail id or by part number, price book, OEM vendor and division. It is never saved.
    /// </summary>
    [Serializable()]
    public class ProductListSearch : BusinessListBase<ProductListSearch, ProductListSearchItem>
    {
        #region Business Methods

        protected override object AddNewCore()
        {
            ProductListSearchItem item = ProductListSearchItem.NewProductListSearchItem();
            Add(item);
            return item;
        }

        #endregion

        #region Factory Methods

        public static ProductListSearch NewProductListSearch()
        {
            return new ProductListSearch();
        }

        private ProductListSearch()
        { /* require use of factory methods */ }

        #endregion
    }
}
