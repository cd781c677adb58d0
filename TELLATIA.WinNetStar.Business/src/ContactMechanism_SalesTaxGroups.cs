/*
 * Holds the sales tax group children of one contact mechanism and party as an editable CSLA list.
 * GetContactMechanism_SalesTaxGroups sends a FilterCriteria through DataPortal.Fetch, which opens
 * a connection and adds one child for each row returned by the GetContactMechanism_SalesTaxGroups
 * procedure. DataPortal_Update saves every pending child over a single connection, deleting
 * removed ones before inserting or updating the rest. The permission checks all return true, so
 * the factories never throw their SecurityException.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class ContactMechanism_SalesTaxGroups : BusinessListBase<ContactMechanism_SalesTaxGroups, ContactMechanism_SalesTaxGroup>
    {
        #region Authorization Rules

        /// <summary>
        /// Called by data binding when a bound control asks for a new row; the new child is added
        /// to the list and returned to the caller.
        /// </summary>
        protected override object AddNewCore()
        {
            ContactMechanism_SalesTaxGroup item = ContactMechanism_SalesTaxGroup.NewContactMechanism_SalesTaxGroup();
            Add(item);
            return item;
        }

        public static bool CanGetObject()
        {
            return true;
        }

        public static bool CanAddObject()
        {
            return true;
        }

        public static bool CanEditObject()
        {
            return true;
        }

        public static bool CanDeleteObject()
        {
            return true;
        }

        #endregion

        #region Factory Methods

        private ContactMechanism_SalesTaxGroups()
        { /* require use of factory methods */
        }

        public static ContactMechanism_SalesTaxGroups NewContactMechanism_SalesTaxGroups()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a ContactMechanism_SalesTaxGroups");

            return new ContactMechanism_SalesTaxGroups();
        }

        public static ContactMechanism_SalesTaxGroups GetContactMechanism_SalesTaxGroups(int contactMechanismID, int partyID)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a ContactMechanism_SalesTaxGroups");

            // The DataPortal creates the list and calls the matching DataPortal_Fetch with this
            // criteria object.
            return DataPortal.Fetch<ContactMechanism_SalesTaxGroups>(new FilterCriteria(contactMechanismID, partyID));
        }

        /// <summary>
        /// Loads a collection of ContactMechanism_SalesTaxGroup objects from the database.
        /// </summary>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // ListChanged events are switched off while rows are added so bound controls are not
            // notified once per child; they are switched back on after loading.
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "GetContactMechanism_SalesTaxGroups";
                cm.Parameters.AddWithValue("@Contact_Mechanism_ID", criteria.ContactMechanismId);
                cm.Parameters.AddWithValue("Party_ID", criteria.PartyId);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each row becomes one child, built by the child type's factory from the
                        // reader's current row, in the order the procedure returns them.
                        Add(ContactMechanism_SalesTaxGroup.GetContactMechanism_SalesTaxGroup(dr));
                    }
                }
            }
        }

        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // delete deleted ContactMechanism_SalesTaxGroup objects
                foreach (ContactMechanism_SalesTaxGroup item in DeletedList)
                {
                    item.DeleteSelf(cn);
                }
                // Deleted children are processed first and the list is then cleared, so a later
                // save does not send the same deletions again.
                DeletedList.Clear();

                // add/Update any current ContactMechanism_SalesTaxGroup objects
                foreach (ContactMechanism_SalesTaxGroup item in this)
                {
                    // New children are inserted and existing ones updated, all over the same open
                    // connection.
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

        #region Nested Classes

        /// <summary>
        /// Nested class containing all filter criteria for class.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            /// <summary>
            /// Carries the two keys to the data portal; it is serializable so it can cross to a
            /// remote data portal.
            /// </summary>
            public int ContactMechanismId; 
            public int PartyId;
            public FilterCriteria(int contactMechanismId, int partyID)
            {
                this.ContactMechanismId = contactMechanismId;
                this.PartyId = partyID;
            }
        }

        #endregion
    }
}
