using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// SalesTaxPayableDetails (editable child list).<br/>
    /// The sales tax payable lines a tax calculation produces; a document copies them into its
    /// own <see cref="DocumentSalesTaxPayableDetails"/>.
    /// </summary>
    /// <remarks>
    /// This class is a collection of <see cref="SalesTaxPayableDetail"/> items.
    /// </remarks>
    [Serializable()]
    public class SalesTaxPayableDetails : BusinessListBase<SalesTaxPayableDetails, SalesTaxPayableDetail>
    {
        #region Overrides

        /// <summary>
        /// Adds a new <see cref="SalesTaxPayableDetail"/> item to the collection.
        /// </summary>
        protected override object AddNewCore()
        {
            SalesTaxPayableDetail item = SalesTaxPayableDetail.NewSalesTaxPayableDetail();
            Add(item);
            return item;
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new, empty <see cref="SalesTaxPayableDetails"/> collection.
        /// </summary>
        public static SalesTaxPayableDetails NewSalesTaxPayableDetails()
        {
            return new SalesTaxPayableDetails();
        }

        private SalesTaxPayableDetails()
        { /* require use of factory method */
            MarkAsChild();
        }
        #endregion
    }
}
