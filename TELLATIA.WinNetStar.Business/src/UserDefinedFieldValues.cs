/*
 * Loads the user-defined field values of one record and one master type through the data portal
 * and saves them back. The fetch sends the party id and the master type's number to one stored
 * procedure and builds a child value for each returned row. GetByFieldID and BrokenRules read
 * across the loaded children. A save opens one connection and lets each child insert or update
 * itself.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    #region UserDefinedFieldValues

    /// <summary>
    /// The user-defined field values of one record: one item per field defined for its master
    /// type. Saving inserts or updates every changed value on one connection.
    /// </summary>
    [Serializable()]
    public class UserDefinedFieldValues : BusinessListBase<UserDefinedFieldValues, UserDefinedFieldValue>
    {
        #region Business Methods

        /// <summary>
        /// The value of the field with the given number, or null when no such field is defined.
        /// </summary>
        public UserDefinedFieldValue GetByFieldID(int fieldid)
        {
            // A linear search that returns the first match; if two items share a field id, the
            // later one is never returned.
            foreach (UserDefinedFieldValue item in this)
            {
                if (item.FieldId == fieldid)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Joins the broken-rule descriptions of all values, each followed by a new line, so rules
        /// "A" and "B" give "A", newline, "B", newline; the text is empty when every value is
        /// valid.
        /// </summary>
        public string BrokenRules
        {
            get
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (UserDefinedFieldValue item in this)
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

        private UserDefinedFieldValues()
        {
            /* require use of factory methods */
        }

        public static UserDefinedFieldValues GetUserDefinedFieldValues(int partyid, UserDefinedFields.MasterType mastertype)
        {
            return DataPortal.Fetch<UserDefinedFieldValues>(new FilterCriteria(partyid, mastertype));
        }

        [Serializable()]
        private class FilterCriteria
        {
            public int partyid;
            public UserDefinedFields.MasterType mastertype;

            public FilterCriteria(int partyid, UserDefinedFields.MasterType mastertype)
            {
                this.partyid = partyid;
                this.mastertype = mastertype;
            }
        }
        #endregion : Factory Methods

        #region Data Access

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Events stay off while rows are added, so bound controls refresh once rather than
            // once per row.
            this.RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = System.Data.CommandType.StoredProcedure;
                    cm.CommandText = "GetUserDefinedFieldValues";
                    cm.CommandTimeout = 0;
                    cm.Parameters.AddWithValue("@Party_ID", criteria.partyid);
                    // The enum is sent as its number, so eCustomer becomes 1 and
                    // eWholegoodComponent 2.
                    cm.Parameters.AddWithValue("@Master_ID", (int)criteria.mastertype);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                        {
                            this.Add(UserDefinedFieldValue.GetUserDefinedFieldValue(dr));
                        }
                    }
                }
            }

            this.RaiseListChangedEvents = true;
        }

        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Only items still in the list are visited; each new one is inserted and each
                // other one updated, and both skip the call when the item has no changes.
                foreach (UserDefinedFieldValue item in this)
                {
                    if (item.IsNew)
                        item.Insert(cn);
                    else
                        item.Update(cn);
                }
            }

            this.RaiseListChangedEvents = true;
        }

        #endregion : Data Access
    }

    #endregion
}
