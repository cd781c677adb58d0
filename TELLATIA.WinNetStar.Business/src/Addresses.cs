/*
 * Loads, holds and saves one party's addresses as a CSLA editable root list of Address items. A
 * factory builds a FilterCriteria, and the data portal passes it to DataPortal_Fetch. The fetch
 * picks one of two stored procedures by whether a type was given and adds one Address per row.
 * DataPortal_Update passes the open connection to each item's DeleteSelf, Insert or Update.
 * NewAddresses makes an empty list without touching the database.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Root list of one party's addresses. Saving deletes removed items first and then inserts or
    /// updates the rest on one connection.
    /// </summary>
    [Serializable()]
    public class Addresses : BusinessListBase<Addresses, Address>
    {
        #region Business Methods

        /// <summary>
        /// The broken rules of every item, one per line.
        /// </summary>
        public string BrokenRules
        {
            // Walks every item's broken rules in list order and ends each description with a
            // newline; an empty list, or one with no broken rules, gives an empty string.
            get
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (Address item in this)
                {
                    foreach (Csla.Validation.BrokenRule r in item.BrokenRulesCollection)
                    {
                        sb.Append(r.Description + Environment.NewLine);
                    }
                }
                return sb.ToString();
            }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Called when a bound grid or list asks for a new row; the item starts as a new Address,
        /// so a later save inserts it.
        /// </summary>
        protected override object AddNewCore()
        {
            Address item = Address.NewAddress();
            Add(item);
            return item;
        }

        private Addresses()
        {
            // Prevent direct creation
        }

        /// <summary>
        /// Builds the list directly rather than through the data portal, so nothing is read and the
        /// list starts empty.
        /// </summary>
        public static Addresses NewAddresses()
        {
            return new Addresses();
        }

        /// <summary>
        /// Leaves type and purpose null, which makes the fetch call GetAddresses for all of the
        /// party's rows.
        /// </summary>
        public static Addresses GetAddresses(int partyId)
        {
            return DataPortal.Fetch<Addresses>(new FilterCriteria(partyId));
        }

        /// <summary>
        /// Only the party's contact mechanisms of the given type and purpose, e.g. "Address",
        /// "Bill To".
        /// </summary>
        public static Addresses GetAddresses(int partyId, string type, string purpose)
        {
            return DataPortal.Fetch<Addresses>(new FilterCriteria(partyId, type, purpose));
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List-changed events are off while rows are added, so bound controls are not notified
            // once per row; they are switched back on at the end.
            RaiseListChangedEvents = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (var cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    // Zero removes the command time limit, so the call waits as long as the
                    // procedure runs.
                    cm.CommandTimeout = 0;
                    cm.Parameters.AddWithValue("@Party_ID", criteria.PartyId);
                    // Only a null Type selects the unfiltered procedure; an empty string still
                    // counts as a filter and sends both type and purpose.
                    if (criteria.Type == null)
                    {
                        cm.CommandText = "GetAddresses";
                    }
                    else
                    {
                        cm.CommandText = "GetAddressesByTypeAndPurpose";
                        cm.Parameters.AddWithValue("@ContactMechanismType", criteria.Type);
                        cm.Parameters.AddWithValue("@ContactMechanismPurpose", criteria.Purpose);
                    }
                    using (var dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                        {
                            Add(Address.GetAddress(dr));
                        }
                    }
                }
            }
            RaiseListChangedEvents = true;
        }
        #endregion

        #region Update

        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Each item runs its own commands on this shared open connection; no transaction
                // is begun in this method.
                foreach (Address item in DeletedList)
                {
                    item.DeleteSelf(cn);
                }
                // Cleared after the deletes so a later save does not try to remove the same rows
                // again.
                DeletedList.Clear();

                foreach (Address item in this)
                {
                    if (item.IsNew)
                    {
                        item.Insert(cn);
                    }
                    else
                    {
                        item.Update(cn);
                    }
                }
            }
            RaiseListChangedEvents = true;
        }
        #endregion

        #region Criteria

        /// <summary>
        /// Carries the fetch arguments through the data portal; Type and Purpose stay null unless
        /// the three-argument constructor is used.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public int PartyId;
            public string Type;
            public string Purpose;

            public FilterCriteria(int partyId)
            {
                PartyId = partyId;
            }

            public FilterCriteria(int partyId, string type, string purpose)
            {
                PartyId = partyId;
                Type = type;
                Purpose = purpose;
            }
        }
        #endregion
    }
}
