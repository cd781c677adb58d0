/*
 * Loads the read-only set of linked-part rows for one part key at a location and wires the shared
 * pricing lookups into each row. GetReplacementItemLinks sends a FilterCriteria through the CSLA
 * data portal to DataPortal_Fetch, which runs the "GetReplacementItemLinksByKey" procedure. When
 * pricing is not cached, the procedure's first three result sets are read into the price level
 * types, source price lookup and pricebook defaults. When it is cached, the caller's lookups are
 * stored on the list after the fetch instead. Either way the factory then copies those lookups and
 * the requested key into every item, which ReplacementItemLink.Prices and ProductAssociationType
 * need.
 */
#region System.Reference

using System;
using System.Data;
using System.Data.SqlClient;
using System.Security;
using Csla;
using Csla.Data;

#endregion // System.Reference

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class ReplacementItemLinks : ReadOnlyListBase<ReplacementItemLinks, ReplacementItemLink>
    {
        #region Members
        
        /// <summary>
        /// Filled either by ExecuteFetch or by the factory from the caller's arguments. Every item
        /// holds a reference to the same objects.
        /// </summary>
        private SourcePriceLookup _pricesources;
        private PriceLevelTypes _pricetypes;
        private PricebookDefaultListItems _pricebookdefaults;
        private bool _pricingIsCached;

        public bool PricingIsCached
        {
            get { return _pricingIsCached; }
            set { _pricingIsCached = value; }
        }

        public SourcePriceLookup PriceSources
        {
            get { return _pricesources; }
            set { _pricesources = value; }
        }

        public PriceLevelTypes PriceTypes
        {
            get { return _pricetypes; }
            set { _pricetypes = value; }
        }

        public PricebookDefaultListItems PriceBookDefaults
        {
            get { return _pricebookdefaults; }
            set { _pricebookdefaults = value; }
        }

        #endregion

        #region Authorization

        public static bool CanGetObject()
        {
            return true;
        }

        #endregion

        #region Factory

        private ReplacementItemLinks()
        { }

        /// <summary>
        /// When pricingiscached is true, the three lookup arguments are what the items use. When it
        /// is false, those arguments are ignored and replaced by lookups read from the database.
        /// </summary>
        public static ReplacementItemLinks GetReplacementItemLinks(int locationid, string pricebook, string partnumber, string oemvendor, string oemdivision, bool includecatalog, bool pricingiscached, SourcePriceLookup pricesources, PriceLevelTypes pricetypes, PricebookDefaultListItems pricebookdefaults)
        {
            if (!ReplacementItemLinks.CanGetObject()) 
                throw new System.Security.SecurityException("User not authorized to view a ReplacementItemLinks");

            ReplacementItemLinks replacementitemlinks = DataPortal.Fetch<ReplacementItemLinks>(new FilterCriteria(locationid, pricebook, partnumber, oemvendor, oemdivision, includecatalog, pricingiscached));
            // Set on the returned list here because the fetch itself only passes the flag to the
            // procedure and uses it to skip the lookup sets.
            replacementitemlinks.PricingIsCached = pricingiscached;
            if (replacementitemlinks.PricingIsCached)
            {
                replacementitemlinks.PriceSources = pricesources;
                replacementitemlinks.PriceTypes = pricetypes;
                replacementitemlinks.PriceBookDefaults = pricebookdefaults;
            }
            // Must run after the lookups are in place, because each item copies the list's current
            // references. Items therefore see null lookups if caching is on and null arguments
            // were passed.
            foreach (ReplacementItemLink _item in replacementitemlinks)
            {
                _item._pricesources = replacementitemlinks._pricesources;
                _item._pricetypes = replacementitemlinks._pricetypes;
                _item._pricebookdefaults = replacementitemlinks._pricebookdefaults;
                _item._selectedPartNumber = partnumber;
                _item._selectedPriceBook = pricebook;
                _item._selectedOEMDivision = oemdivision;
                _item._selectedOEMVendor = oemvendor;
            }
            return replacementitemlinks;
        }

        #endregion //Factory

        #region Methods

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Change events are suppressed and the read-only flag is lifted while rows are added,
            // because a read-only list rejects Add. Both are restored after the connection closes.
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                this.ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // Zero means no timeout, so the call waits as long as the procedure runs.
                cm.CommandTimeout = 0;

                // The only constructor shown sets Command to GetReplacementItemLinks, so that case
                // is the one reached from GetReplacementItemLinks. The other two cases set no
                // command text or parameters.
                switch (criteria.Command)
                {
                    case (int)FilterCriteria.Commands.GetReplacementItemLinks:
                        cm.CommandText = "GetReplacementItemLinksByKey";

                        cm.Parameters.AddWithValue("@Location_ID", criteria.LocationID);
                        cm.Parameters.AddWithValue("@PriceBook", criteria.PriceBook);
                        cm.Parameters.AddWithValue("@PartNumber", criteria.PartNumber);
                        cm.Parameters.AddWithValue("@OEMVendor", criteria.OEMVendor);
                        cm.Parameters.AddWithValue("@OEMDivision", criteria.OEMDivision);
                        cm.Parameters.AddWithValue("@IncludeCatalog", criteria.IncludeCatalog);
                        cm.Parameters.AddWithValue("@PricingIsCached", criteria.PricingIsCached);
                        break;
                    case (int)FilterCriteria.Commands.GetReplacementItemLinksAll:
                        break;
                    case (int)FilterCriteria.Commands.GetReplacementItemLinksBookSegment:
                        break;
                }
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // With @PricingIsCached false, the procedure's results are read in a fixed
                    // order: price level types, source prices, pricebook defaults, then item rows.
                    // Each NextResult call moves past one set. With it true, the first result set
                    // is read directly as item rows.
                    if (!criteria.PricingIsCached)
                    {
                        //Get the pricelevels
                        _pricetypes = PriceLevelTypes.GetPriceLevelTypes(dr);
                        dr.NextResult();
                        _pricesources = SourcePriceLookup.GetSourcePriceLookup(dr);
                        dr.NextResult();
                        _pricebookdefaults = PricebookDefaultListItems.GetPricebookDefaultListItems(dr);
                        dr.NextResult();
                    }
                    // Each remaining row becomes one item; an empty set leaves the list empty.
                    while (dr.Read())
                    {
                        this.Add(ReplacementItemLink.GetReplacementItemLink(dr));
                    }
                }
            }
        }

        #endregion //Methods

        #region Criteria

        [Serializable()]
        private class FilterCriteria
        {
            public enum Commands
            {
                GetReplacementItemLinksAll = 1,
                GetReplacementItemLinksBookSegment = 2,
                GetReplacementItemLinks = 3
            }

            /// <summary>
            /// Holds a Commands value stored as an int, which ExecuteFetch switches on.
            /// </summary>
            public int Command;

            public int LocationID;
            public string PartNumber;
            public string PriceBook;
            public string OEMVendor;
            public string OEMDivision;
            public bool IncludeCatalog;
            public bool PricingIsCached;

            public FilterCriteria(int locationid, string pricebook, string partnumber, string oemvendor, string oemdivision, bool includecatalog, bool pricingiscached)
            {
                LocationID = locationid;
                PriceBook = pricebook;
                PartNumber = partnumber;
                OEMVendor = oemvendor;
                OEMDivision = oemdivision;
                IncludeCatalog = includecatalog;
                PricingIsCached = pricingiscached;
                // Set last, so every criteria built by this constructor selects the by-key
                // procedure.
                Command = (int)Commands.GetReplacementItemLinks;

            }
        }

        #endregion //Criteria
    }
}
