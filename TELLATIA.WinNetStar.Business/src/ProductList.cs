/*
 * Loads a read-only list of product items for a company and location through the CSLA data portal,
 * and finds items in it by detail id or by source, part number, price book and OEM fields. Each
 * public factory packs its arguments into a private FilterCriteria whose command names the stored
 * procedure. DataPortal.Fetch then lands in DataPortal_Fetch, which binds parameters by command
 * and reads the pricing tables either from the criteria or from the first three result sets. It
 * then builds one item from each remaining row with those tables. The three pricing tables are
 * held by the list and handed to every item built in the fetch, and the list is writable only
 * while the fetch fills it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Xml;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Read-only list of parts of a company's location, each a ProductItem priced with the
    /// pricing tables the list holds. The tables come from the caller when it has them cached, or
    /// from the first result sets of the fetch.
    /// </summary>
    [Serializable()]
    public class ProductList : ReadOnlyListBase<ProductList, ProductItem>
    {
        #region Members

        /// <summary>
        /// Set by DataPortal_Fetch before any item is built, then passed with the other two tables
        /// to every ProductItem it creates.
        /// </summary>
        private SourcePriceLookup _pricesources;
        private PriceLevelTypes _pricetypes;
        private PricebookDefaultListItems _pricebookdefaults;

        public SourcePriceLookup PriceSources
        {
            get { return _pricesources; }
        }

        public PriceLevelTypes PriceTypes
        {
            get { return _pricetypes; }
        }

        public PricebookDefaultListItems PriceBookDefaults
        {
            get { return _pricebookdefaults; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The first part of the list with that product detail id, or null.
        /// </summary>
        public ProductItem GetProductItemByDetailID(int productdetailid)
        {
            // A linear scan in list order, so with duplicate detail ids the earliest loaded item
            // wins; an empty list gives null.
            foreach (ProductItem item in this)
            {
                if (item.ProductdetailId == productdetailid)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// The first part of the list from that source ("Inventory" or "Catalog") with that part
        /// number, price book, OEM vendor and division, or null.
        /// </summary>
        public ProductItem GetProductItem(string source, string partnumber, string pricebook, string oemvendor, string oemdivision)
        {
            foreach (ProductItem item in this)
            {
                // All five fields must match with ordinal, case-sensitive string equality, so
                // "ab1" does not find an item stored as "AB1"; null on both sides counts as equal.
                if (item.Source == source && item.PartNumber == partnumber && item.PriceBook == pricebook
                    && item.OemVendorCode == oemvendor && item.OemDivision == oemdivision)
                    return item;
            }
            return null;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// DataPortal.Fetch creates the instance through this private constructor and then calls
        /// DataPortal_Fetch with the criteria.
        /// </summary>
        private ProductList()
        { /* require use of factory methods */ }

        /// <summary>
        /// The parts named in the search, in one query.
        /// </summary>
        public static ProductList GetProductList(int companyid, int locationid, int pricelocationid, ProductListSearch search, bool includecatalog, bool includeinactive)
        {
            // The filter arguments are zeroed or empty because DataPortal_Fetch sends only @Search
            // for this command, in place of the pricebook, part, description, vendor and bin
            // parameters. PricingIsCached stays false, so the procedure returns the pricing tables
            // first.
            FilterCriteria criteria = new FilterCriteria(FilterCriteria.Commands.GetProductListBySearch, companyid, locationid, pricelocationid, 0, string.Empty, string.Empty, 0, string.Empty, includecatalog, includeinactive);
            criteria.Search = SearchXml(search);
            return DataPortal.Fetch<ProductList>(criteria);
        }

        /// <summary>
        /// Every part that fits the filter, with no limit on the number of rows.
        /// </summary>
        public static ProductList Get_NoLimit_ProductList(int companyid, int locationid, int pricelocationid, int pricebookid, string partnumber, string description, int oemvendorid, string bin, bool includecatalog, bool includeinactive)
        {
            // No search XML is set, so Search stays an empty string, and PricingIsCached stays
            // false, so the pricing tables are read from the result sets.
            return DataPortal.Fetch<ProductList>(new FilterCriteria(FilterCriteria.Commands.GetProductListNoLimit, companyid, locationid, pricelocationid, pricebookid, partnumber, description, oemvendorid, bin, includecatalog, includeinactive));
        }

        /// <summary>
        /// The parts that fit the filter and, when usesearch is true, are named in the search. When
        /// pricingiscached is true the caller hands in the pricing tables and the stored procedure
        /// does not return them.
        /// </summary>
        public static ProductList GetDynamicProductList(int companyid, int locationid, int pricelocationid, int pricebookid, string partnumber, string description, int oemvendorid, string bin, bool includecatalog, bool includeinactive,
            string querytag, bool usesearch, ProductListSearch search, int categoryid, int groupid, int classid, int stockclassid, int pricingsourceid, int stockingsourceid, Guid supplierguid, bool instockonly,
            bool pricingiscached, SourcePriceLookup pricesources, PriceLevelTypes pricetypes, PricebookDefaultListItems pricebookdefaults)
        {
            // Uses the same base filter as the no-limit list, because DataPortal_Fetch sends those
            // filter parameters plus the dynamic ones below for this command.
            FilterCriteria criteria = new FilterCriteria(FilterCriteria.Commands.GetDynamicProductList, companyid, locationid, pricelocationid, pricebookid, partnumber, description, oemvendorid, bin, includecatalog, includeinactive);
            criteria.QueryTag = querytag;
            criteria.UseSearch = usesearch;
            criteria.Search = SearchXml(search);
            criteria.CategoryId = categoryid;
            criteria.GroupId = groupid;
            criteria.ClassId = classid;
            criteria.StockClassId = stockclassid;
            criteria.PricingSourceId = pricingsourceid;
            criteria.StockingSourceId = stockingsourceid;
            criteria.SupplierGuid = supplierguid;
            criteria.InStockOnly = instockonly;
            // When true, the three tables below are what every item is priced with, as the fetch
            // then reads no pricing result sets.
            criteria.PricingIsCached = pricingiscached;
            criteria.PriceSources = pricesources;
            criteria.PriceTypes = pricetypes;
            criteria.PriceBookDefaults = pricebookdefaults;
            return DataPortal.Fetch<ProductList>(criteria);
        }

        /// <summary>
        /// The search as one XML parameter: an Item element per part, with its product detail id
        /// and key as attributes.
        /// </summary>
        private static string SearchXml(ProductListSearch search)
        {
            // A null search becomes an empty string rather than null; a search with no items still
            // yields an empty Search element.
            if (search == null) return string.Empty;
            using (StringWriter sw = new StringWriter())
            {
                // Omitting the declaration leaves only the element text; one item with id 42 and
                // part AB1 gives <Search><Item ProductDetail_ID="42" PartNumber="AB1" ...
                // /></Search>.
                using (XmlWriter xw = XmlWriter.Create(sw, new XmlWriterSettings { OmitXmlDeclaration = true }))
                {
                    xw.WriteStartElement("Search");
                    foreach (ProductListSearchItem item in search)
                    {
                        xw.WriteStartElement("Item");
                        xw.WriteAttributeString("ProductDetail_ID", item.ProductdetailId.ToString());
                        xw.WriteAttributeString("PartNumber", item.PartNumber);
                        xw.WriteAttributeString("PriceBook", item.PriceBook);
                        xw.WriteAttributeString("OEMVendor", item.OEMVendor);
                        xw.WriteAttributeString("OEMDivision", item.OEMDivision);
                        xw.WriteEndElement();
                    }
                    xw.WriteEndElement();
                }
                // Read only after the XmlWriter's using block ends, since disposing the writer
                // flushes the closing tags into the StringWriter.
                return sw.ToString();
            }
        }

        #endregion

        #region Data Access

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Suppresses a change event for each Add while loading and lifts the read-only guard
            // so Add is allowed; both are set back at the end.
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    // Zero lets the command wait with no time limit for the procedure to finish.
                    cm.CommandTimeout = 0;
                    // The enum member's name is the procedure name, so renaming a Commands member
                    // changes the procedure that is called.
                    cm.CommandText = criteria.Command.ToString();
                    cm.Parameters.AddWithValue("@Company_ID", criteria.CompanyId);
                    cm.Parameters.AddWithValue("@Location_ID", criteria.LocationId);
                    cm.Parameters.AddWithValue("@PriceLocation_ID", criteria.PriceLocationId);
                    cm.Parameters.AddWithValue("@IncludeCatalog", criteria.IncludeCatalog);
                    cm.Parameters.AddWithValue("@IncludeInactive", criteria.IncludeInactive);
                    cm.Parameters.AddWithValue("@PricingIsCached", criteria.PricingIsCached);
                    // The search command takes @Search instead of the five filter parameters; the
                    // other two commands take the filters.
                    if (criteria.Command == FilterCriteria.Commands.GetProductListBySearch)
                    {
                        cm.Parameters.AddWithValue("@Search", criteria.Search);
                    }
                    else
                    {
                        cm.Parameters.AddWithValue("@Pricebook_ID", criteria.PricebookId);
                        cm.Parameters.AddWithValue("@PartNumber", criteria.PartNumber);
                        cm.Parameters.AddWithValue("@Description", criteria.Description);
                        cm.Parameters.AddWithValue("@OEMVendor_ID", criteria.OemVendorId);
                        cm.Parameters.AddWithValue("@Bin", criteria.Bin);
                    }
                    // Only the dynamic command adds these, on top of the filter parameters; its
                    // @Search is sent whether or not UseSearch is true.
                    if (criteria.Command == FilterCriteria.Commands.GetDynamicProductList)
                    {
                        cm.Parameters.AddWithValue("@QueryTag", criteria.QueryTag);
                        cm.Parameters.AddWithValue("@UseSearch", criteria.UseSearch);
                        cm.Parameters.AddWithValue("@Search", criteria.Search);
                        cm.Parameters.AddWithValue("@Category_ID", criteria.CategoryId);
                        cm.Parameters.AddWithValue("@Group_ID", criteria.GroupId);
                        cm.Parameters.AddWithValue("@Class_ID", criteria.ClassId);
                        cm.Parameters.AddWithValue("@StockClass", criteria.StockClassId);
                        cm.Parameters.AddWithValue("@PricingSource", criteria.PricingSourceId);
                        cm.Parameters.AddWithValue("@StockingSource", criteria.StockingSourceId);
                        cm.Parameters.AddWithValue("@SupplierGuid", criteria.SupplierGuid);
                        cm.Parameters.AddWithValue("@InStockOnly", criteria.InStockOnly);
                    }
                    // SafeDataReader from Csla.Data wraps the reader, and every result set,
                    // pricing tables first, is read from this one reader in turn.
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // The result sets come in this order: price level types, source prices and
                        // pricebook defaults (only when the pricing is not cached), then the parts.
                        if (criteria.PricingIsCached)
                        {
                            // The tables are taken from the criteria as GetDynamicProductList
                            // filled them, with no read from the database.
                            _pricesources = criteria.PriceSources;
                            _pricetypes = criteria.PriceTypes;
                            _pricebookdefaults = criteria.PriceBookDefaults;
                        }
                        else
                        {
                            // Each loader consumes its result set and NextResult moves to the
                            // next; dropping one step would make the following loader, and then
                            // the parts loop, read the wrong table.
                            _pricetypes = PriceLevelTypes.GetPriceLevelTypes(dr);
                            dr.NextResult();
                            _pricesources = SourcePriceLookup.GetSourcePriceLookup(dr);
                            dr.NextResult();
                            _pricebookdefaults = PricebookDefaultListItems.GetPricebookDefaultListItems(dr);
                            dr.NextResult();
                        }
                        // Each remaining row is one part, built with the three tables; a result
                        // with no rows leaves an empty list.
                        while (dr.Read())
                        {
                            this.Add(ProductItem.GetProductItem(dr, _pricesources, _pricetypes, _pricebookdefaults));
                        }
                    }
                }
            }
            // Restored only after the using blocks have closed the reader and the connection.
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        #endregion

        #region Criteria

        /// <summary>
        /// Serializable so the criteria, including any cached pricing tables, can pass through the
        /// CSLA data portal.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            /// <summary>
            /// Each command is also the name of its stored procedure.
            /// </summary>
            public enum Commands
            {
                /// <summary>
                /// Only the names reach SQL, through CommandText; the numbers are not sent.
                /// </summary>
                GetProductListBySearch = 1,
                GetProductListNoLimit = 2,
                GetDynamicProductList = 3
            }

            public Commands Command;
            public int CompanyId;
            public int LocationId;
            public int PriceLocationId;
            public int PricebookId;
            public string PartNumber;
            public string Description;
            public int OemVendorId;
            public string Bin;
            public bool IncludeCatalog;
            public bool IncludeInactive;
            /// <summary>
            /// QueryTag and Search default to empty strings, so commands that never set them still
            /// pass AddWithValue a non-null value.
            /// </summary>
            public string QueryTag = string.Empty;
            public bool UseSearch;
            public string Search = string.Empty;
            public int CategoryId;
            public int GroupId;
            public int ClassId;
            public int StockClassId;
            public int PricingSourceId;
            public int StockingSourceId;
            public Guid SupplierGuid = Guid.Empty;
            public bool InStockOnly;
            public bool PricingIsCached;
            public SourcePriceLookup PriceSources;
            public PriceLevelTypes PriceTypes;
            public PricebookDefaultListItems PriceBookDefaults;

            /// <summary>
            /// Sets only the base filter; the search and dynamic fields are set afterwards by the
            /// factory that needs them.
            /// </summary>
            public FilterCriteria(Commands command, int companyid, int locationid, int pricelocationid, int pricebookid, string partnumber, string description, int oemvendorid, string bin, bool includecatalog, bool includeinactive)
            {
                Command = command;
                CompanyId = companyid;
                LocationId = locationid;
                PriceLocationId = pricelocationid;
                PricebookId = pricebookid;
                PartNumber = partnumber;
                Description = description;
                OemVendorId = oemvendorid;
                Bin = bin;
                IncludeCatalog = includecatalog;
                IncludeInactive = includeinactive;
            }
        }

        #endregion
    }
}
