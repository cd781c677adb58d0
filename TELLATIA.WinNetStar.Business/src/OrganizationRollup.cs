/*
 * Edits one link between a party and the party it rolls up to, as a child of a list that supplies
 * the connection. New links come from NewOrganizationRollup and loaded ones from
 * GetOrganizationRollup. The list then calls Insert, Update or DeleteSelf, and each runs one
 * stored procedure on that connection and moves the object between new and old state. Insert takes
 * the database id from an output parameter, so Update and DeleteSelf rely on the object having
 * been inserted or fetched first.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// One roll-up link between two parties (the party rolled up and the party it rolls up to), item
    /// of the editable root list OrganizationRollups; saved with AddOrganizationRollup,
    /// UpdateOrganizationRollup and DeleteOrganizationRollup.
    /// </summary>
    [Serializable()]
    public class OrganizationRollup : BusinessBase<OrganizationRollup>
    {
        #region Business Methods

        private int _id;
        private int _partyIdFrom;
        private int _partyIdTo;

        /// <summary>
        /// Joins the description of each broken rule, each followed by a newline. An empty string
        /// means no rule is broken.
        /// </summary>
        public string BrokenRules
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (BrokenRule b in this.BrokenRulesCollection)
                {
                    sb.Append(b.Description + Environment.NewLine);
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// DataObjectField(true, true) marks Id as the key and as generated by the database. There
        /// is no setter, so Id changes only in Fetch or when Insert reads the new id back.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get
            {
                CanReadProperty("Id", true);
                return _id;
            }
        }

        public int PartyIdFrom
        {
            get
            {
                CanReadProperty("PartyIdFrom", true);
                return _partyIdFrom;
            }
            set
            {
                CanWriteProperty("PartyIdFrom", true);
                // Assigning the value the field already holds does not call PropertyHasChanged.
                // The object then stays clean, and Insert and Update skip it.
                if (!_partyIdFrom.Equals(value))
                {
                    _partyIdFrom = value;
                    PropertyHasChanged("PartyIdFrom");
                }
            }
        }

        public int PartyIdTo
        {
            get
            {
                CanReadProperty("PartyIdTo", true);
                return _partyIdTo;
            }
            set
            {
                CanWriteProperty("PartyIdTo", true);
                if (!_partyIdTo.Equals(value))
                {
                    _partyIdTo = value;
                    PropertyHasChanged("PartyIdTo");
                }
            }
        }

        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// No rules are registered here, so the CheckRules calls in the constructors and Fetch find
        /// nothing broken.
        /// </summary>
        protected override void AddBusinessRules()
        {
        }

        #endregion

        #region Factory Methods

        internal static OrganizationRollup NewOrganizationRollup()
        {
            return new OrganizationRollup();
        }

        internal static OrganizationRollup GetOrganizationRollup(SafeDataReader dr)
        {
            return new OrganizationRollup(dr);
        }

        /// <summary>
        /// A new link has its rules checked and is marked as a child, so it is saved only through
        /// its list and not on its own.
        /// </summary>
        private OrganizationRollup()
        {
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private OrganizationRollup(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _partyIdFrom = dr.GetInt32("Party_ID_From");
            _partyIdTo = dr.GetInt32("Party_ID_To");
            // MarkOld makes a loaded row count as existing and clean. The list therefore sends it
            // to Update rather than Insert, and leaves it alone until a property changes.
            MarkOld();
            ValidationRules.CheckRules();
        }

        internal void Insert(SqlConnection cn)
        {
            if (!IsDirty) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "AddOrganizationRollup";
                AddParameters(cm);
                // The current id is passed, but the parameter is switched to output, so the
                // procedure's value replaces it after ExecuteNonQuery.
                cm.Parameters.AddWithValue("@NewID", _id);
                cm.Parameters["@NewID"].Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                _id = (int)cm.Parameters["@NewID"].Value;
            }
            // After MarkOld the link is old and clean, so a second save runs
            // UpdateOrganizationRollup with the new id instead of inserting again.
            MarkOld();
        }

        internal void Update(SqlConnection cn)
        {
            if (!IsDirty) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateOrganizationRollup";
                cm.Parameters.AddWithValue("@ID", _id);
                AddParameters(cm);
                cm.ExecuteNonQuery();
            }
            MarkOld();
        }

        private void AddParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Party_ID_From", _partyIdFrom);
            cm.Parameters.AddWithValue("@Party_ID_To", _partyIdTo);
        }

        internal void DeleteSelf(SqlConnection cn)
        {
            // A link that was never inserted has no row to delete. After a delete, MarkNew makes
            // the object count as new again, so saving it once more would insert it.
            if (IsNew) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteOrganizationRollup";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();
            }
            MarkNew();
        }

        #endregion
    }
}
