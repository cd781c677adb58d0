/*
 * Fetches one party's phones with the GetPhones procedure into Phone children and saves the whole
 * list through the data portal. Fetch and update each open their own connection from the
 * application connection string and switch off list-changed events while they work. During an
 * update the removed items are deleted on that connection and the deleted list is emptied. Each
 * remaining item then chooses Insert or Update from its IsNew flag.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Root list of one party's phone numbers. Saving deletes removed items first and then inserts or
    /// updates the rest on one connection.
    /// </summary>
    [Serializable()]
    public class Phones : BusinessListBase<Phones, Phone>
    {
        #region Business Methods

        /// <summary>
        /// The broken rules of every item, one per line.
        /// </summary>
        public string BrokenRules
        {
            // Each description is followed by a newline, so two broken rules give two lines; with
            // no items or no broken rules the result is an empty string.
            get
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (Phone item in this)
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
        /// Called by data binding to add a row. The new phone keeps PartyId 0 until a caller sets
        /// it, and Insert sends that value as it is.
        /// </summary>
        protected override object AddNewCore()
        {
            Phone item = Phone.NewPhone();
            Add(item);
            return item;
        }

        private Phones()
        {
            // Prevent direct creation
        }

        public static Phones NewPhones()
        {
            return new Phones();
        }

        public static Phones GetPhones(int partyId)
        {
            // The data portal calls DataPortal_Fetch with this criteria object; because the object
            // travels through the portal, FilterCriteria is marked serializable.
            return DataPortal.Fetch<Phones>(new FilterCriteria(partyId));
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Events are off so that adding each fetched row does not raise a separate
            // list-changed notification.
            RaiseListChangedEvents = false;
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (var cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandTimeout = 0;
                    cm.CommandText = "GetPhones";
                    cm.Parameters.AddWithValue("@Party_ID", criteria.PartyId);
                    using (var dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                        {
                            Add(Phone.GetPhone(dr));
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
                foreach (Phone item in DeletedList)
                {
                    item.DeleteSelf(cn);
                }
                // Clearing after the deletes stops the next save from deleting the same rows
                // again.
                DeletedList.Clear();

                foreach (Phone item in this)
                {
                    // New items are inserted and the rest are updated; both methods return at once
                    // for clean items.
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

        [Serializable()]
        private class FilterCriteria
        {
            public int PartyId;

            public FilterCriteria(int partyId)
            {
                PartyId = partyId;
            }
        }
        #endregion
    }
}
