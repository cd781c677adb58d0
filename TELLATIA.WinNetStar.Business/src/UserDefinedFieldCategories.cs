/*
 * Holds the editable list of user-defined field categories, which is fetched through the data
 * portal and saved back through it. A fetch runs one stored procedure and turns each row into a
 * child item. A save opens one connection, deletes the items removed from the list and clears that
 * list. It then inserts new items and updates existing ones. List change events are off while
 * either runs.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    #region UserDefinedFieldCategories

    /// <summary>
    /// The categories user-defined fields are grouped in. Saving deletes removed items first and then inserts or updates the rest, all on one
    /// connection.
    /// </summary>
    [Serializable()]
    public class UserDefinedFieldCategories : BusinessListBase<UserDefinedFieldCategories, UserDefinedFieldCategory>
    {
        #region BusinessListBase

        /// <summary>
        /// Lets a bound grid add a row: a new child category is created, added to this list and
        /// returned to the binding code.
        /// </summary>
        protected override object AddNewCore()
        {
            UserDefinedFieldCategory item = UserDefinedFieldCategory.NewUserDefinedFieldCategory();
            this.Add(item);
            return item;
        }

        #endregion : BusinessListBase

        #region Factory Methods

        private UserDefinedFieldCategories()
        {
            /* require use of factory methods */
        }

        public static UserDefinedFieldCategories NewUserDefinedFieldCategories()
        {
            return new UserDefinedFieldCategories();
        }

        public static UserDefinedFieldCategories GetUserDefinedFieldCategories()
        {
            return DataPortal.Fetch<UserDefinedFieldCategories>(new FilterCriteria());
        }

        [Serializable()]
        private class FilterCriteria
        {
            public FilterCriteria()
            {
            }
        }
        #endregion : Factory Methods

        #region Data Access

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // With events off, bound controls see no change for each added row while the list is
            // filled.
            this.RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = System.Data.CommandType.StoredProcedure;
                    cm.CommandText = "GetUserDefinedFieldCategories";
                    cm.CommandTimeout = 0;
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                        {
                            this.Add(UserDefinedFieldCategory.GetUserDefinedFieldCategory(dr));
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

                foreach (UserDefinedFieldCategory item in DeletedList)
                {
                    item.DeleteSelf(cn);
                }

                // Clearing after the deletes keeps a later save from deleting the same items
                // again.
                DeletedList.Clear();

                foreach (UserDefinedFieldCategory item in this)
                {
                    // New items go to Insert and fetched ones to Update; both receive this list as
                    // their parent.
                    if (item.IsNew)
                        item.Insert(cn, this);
                    else
                        item.Update(cn, this);
                }
            }

            this.RaiseListChangedEvents = true;
        }

        #endregion : Data Access
    }

    #endregion
}
