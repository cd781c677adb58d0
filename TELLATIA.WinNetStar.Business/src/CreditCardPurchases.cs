using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// CreditCardPurchases (editable root list).<br/>
    /// This is a generated <see cref="CreditCardPurchases"/> business object.
    /// </summary>
    [Serializable]
    public class CreditCardPurchases : Csla.BusinessListBase<CreditCardPurchases, CreditCardPurchase>
    {
        #region AddNewCore

        /// <summary>
        /// Adds a new object to the collection.
        /// </summary>
        protected override object AddNewCore()
        {
            // Called by data binding's AddNew; the item is created as a child and added to this
            // list before it is returned.
            CreditCardPurchase item = CreditCardPurchase.NewCreditCardPurchase();
            Add(item);
            return item;
        }

        #endregion
        #region Authorization Rules

        /// <summary>
        /// Checks if the current user can get this object.
        /// </summary>
        public static bool CanGetObject()
        {
            // Always true, so the security exceptions in the factory methods are never thrown as
            // things stand.
            return true;
        }

        /// <summary>
        /// Checks if the current user can create new objects of this type.
        /// </summary>
        public static bool CanAddObject()
        {
            return true;
        }

        /// <summary>
        /// Checks if the current user can edit items of this type.
        /// </summary>
        public static bool CanEditObject()
        {
            return true;
        }

        /// <summary>
        /// Checks if the current user can delete items of this type.
        /// </summary>
        public static bool CanDeleteObject()
        {
            return true;
        }
        #endregion
        #region Factory Methods

        private CreditCardPurchases()
        {
        }

        /// <summary>
        /// Factory method. Creates a new <see cref="CreditCardPurchases"/> collection.
        /// </summary>
        /// <returns>A reference to the created <see cref="CreditCardPurchases"/> collection.</returns>
        public static CreditCardPurchases NewCreditCardPurchases()
        {
            // Throws SecurityException when CanAddObject returns false.
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a CreditCardPurchases");
			
            return new CreditCardPurchases();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="CreditCardPurchases"/> collection.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="CreditCardPurchases"/> collection.</returns>
        public static CreditCardPurchases GetCreditCardPurchases()
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a CreditCardPurchases");

            // The FilterCriteria type selects the DataPortal_Fetch(FilterCriteria) overload.
            return Csla.DataPortal.Fetch<CreditCardPurchases>(new FilterCriteria());
        }

        #endregion
        #region Data Access

        /// <summary>
        /// Loads a <see cref="CreditCardPurchases"/> collection from the database.
        /// </summary>
        /// <param name="criteria">The fetch criteria.</param>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List change events are off during the load, so bound controls are not notified once
            // per row.
            this.RaiseListChangedEvents = false;

            using (System.Data.SqlClient.SqlConnection cn = 
                        new System.Data.SqlClient.SqlConnection(Database.WinNetStarAppConnection) )
            {
                cn.Open();
                ExecuteFetch(cn,criteria);
            }
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(System.Data.SqlClient.SqlConnection cn, FilterCriteria criteria)
        {
            using (System.Data.SqlClient.SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                        cm.CommandText = "GetCreditCardPurchases";
                        // A timeout of 0 makes ADO.NET wait indefinitely for the procedure.
                        cm.CommandTimeout = 0;

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Each row becomes an old, already-validated child through
                        // GetCreditCardPurchase.
                        this.Add(CreditCardPurchase.GetCreditCardPurchase(dr));
                    }
                }
            }
        }

        /// <summary>
        /// Updates all changes made to the collection in the database.
        /// </summary>
        protected override void DataPortal_Update()
        {
            this.RaiseListChangedEvents = false;

            using (System.Data.SqlClient.SqlConnection cn = 
                        new System.Data.SqlClient.SqlConnection(Database.WinNetStarAppConnection) )
            {
                cn.Open();

                // Handle deleted objects
                foreach (CreditCardPurchase obj in DeletedList)
                {
                    // Deletes run before inserts and updates on the same open connection.
                    obj.DeleteSelf(cn);
                }
                // Cleared after deleting, so the next save does not send the same deletes again.
                DeletedList.Clear();

                //Updates and inserts all changes
                foreach (CreditCardPurchase obj in this)
                {
                        // IsNew picks Insert or Update; both skip items that are not dirty.
                        if (obj.IsNew)
                        {
                            obj.Insert(cn);
                        }
                        else
                        {
                            obj.Update(cn);
                        }
                }
            }

            this.RaiseListChangedEvents = true;

        }
        #endregion

        #region Nested Classes/structs

        /// <summary>
        /// Must stay serializable because it travels through the data portal. It has no fields, so
        /// the fetch returns every row.
        /// </summary>
        [Serializable()]
        private class FilterCriteria
        {
            public FilterCriteria()
            {
            }
        }
        #endregion
    }
}
