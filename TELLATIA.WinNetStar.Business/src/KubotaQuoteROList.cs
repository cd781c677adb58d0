/*
 * Loads a read-only list of quotes for one location and date range with a single stored-procedure
 * call, then attaches each quote's child records. The factory checks authorization and passes a
 * criteria object to the data portal, which calls the fetch method. The fetch opens a connection
 * and reads seven result sets in a fixed order: quotes, equipment, equipment trades, equipment
 * incentives, trade-ins, taxes and events. Child rows find their parent among the objects already
 * loaded. So the quote set must come first, and equipment must come before its trades and
 * incentives.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class KubotaQuoteROList : ReadOnlyListBase<KubotaQuoteROList, KubotaQuoteROItem>
    {
        #region Authorization Rules

        public static bool CanGetObject()
        {
            return true;
        }

        #endregion

        #region Factory Methods

        private KubotaQuoteROList()
        { /* require use of factory methods */ }

        /// <summary>
        /// AllowRemove is set on the list the data portal returns, after the fetch has relocked it
        /// as read-only.
        /// </summary>
        public static KubotaQuoteROList GetKubotaQuoteROList(int locationid, DateTime fromdate, DateTime todate)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a KubotaQuoteROList");

            var result = DataPortal.Fetch<KubotaQuoteROList>(new FilterCriteria(locationid, fromdate, todate));
            result.AllowRemove = true; // allow automatic removal
            return result;
        }

        /// <summary>
        /// Does a linear scan and returns the first quote whose Id matches, or null. Each child row
        /// costs one pass, so 50 quotes with 200 child rows can take up to 10,000 comparisons.
        /// </summary>
        private KubotaQuoteROItem FindById(int id) {
            foreach (KubotaQuoteROItem ro in this) {
                if (ro.Id == id) {
                    return ro;
                }
            }

            return null;
        }

        #endregion

        #region Data Access

        [Serializable()]
        private class FilterCriteria
        {
            public int LocationID;
            public DateTime FromDate = System.DateTime.Today;
            public DateTime ToDate = System.DateTime.Today;
            public FilterCriteria(int locationid, DateTime fromdate, DateTime todate) {
                LocationID = locationid;
                FromDate = fromdate;
                ToDate = todate;
            }
        }

        private void DataPortal_Fetch(FilterCriteria criteria) {
            // Change events are switched off and the read-only lock is lifted so Add can fill the
            // list. Both are put back after the connection is disposed.
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection)) {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria) {
            using (var cm = cn.CreateCommand()) {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetKubotaQuoteROList";
                cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
                cm.Parameters.AddWithValue("@FromDate", criteria.FromDate);
                cm.Parameters.AddWithValue("@ToDate", criteria.ToDate);
                using (var dr = new SafeDataReader(cm.ExecuteReader())) {
                    // Quote
                    while (dr.Read()) {
                        Add(KubotaQuoteROItem.GetKubotaQuoteROItem(dr));
                    }

                    // Equipment
                    dr.NextResult();
                    while (dr.Read()) {
                        var obj = FindById(dr.GetInt32("IkqQuoteID"));
                        obj?.LoadEquipmentChild(dr);
                    }

                    // Equipment Trades
                    dr.NextResult();
                    // Trades point at equipment, not at quotes, so every quote's Equipment
                    // collection is searched. The inner break stops at the first equipment with a
                    // matching Id, and the found flag ends the outer quote loop. A row with no
                    // matching equipment is dropped.
                    while (dr.Read()) {
                        int parentId = dr.GetInt32("IkqQuoteEquipmentID");
                        foreach (var quote in this) {
                            var found = false;
                            foreach (var equip in quote.Equipment) {
                                if (equip.Id == parentId) {
                                    equip.LoadChildItem(dr);
                                    found = true;
                                    break;
                                }
                            }
                            if (found) break;
                        }
                    }

                    // Equipment Incentives
                    dr.NextResult();
                    // Incentives use the same equipment search as trades and differ only in the
                    // loader they call.
                    while (dr.Read()) {
                        int parentId = dr.GetInt32("IkqQuoteEquipmentID");
                        foreach (var quote in this) {
                            var found = false;
                            foreach (var equip in quote.Equipment) {
                                if (equip.Id == parentId) {
                                    equip.LoadChildIncentive(dr);
                                    found = true;
                                    break;
                                }
                            }
                            if (found) break;
                        }
                    }

                    // Trade Ins
                    dr.NextResult();
                    // Trade-ins, taxes and events link straight to a quote by IkqQuoteID, as
                    // equipment does, and unmatched rows are skipped.
                    while (dr.Read()) {
                        var obj = FindById(dr.GetInt32("IkqQuoteID"));
                        obj?.LoadTradeInChild(dr);
                    }

                    // Taxes
                    dr.NextResult();
                    while (dr.Read()) {
                        var obj = FindById(dr.GetInt32("IkqQuoteID"));
                        obj?.LoadTaxChild(dr);
                    }

                    // Events
                    dr.NextResult();
                    while (dr.Read()) {
                        var obj = FindById(dr.GetInt32("IkqQuoteID"));
                        obj?.LoadEventChild(dr);
                    }
                }

            }

        }

        #endregion

    }
}
