/*
 * Keeps the editable list of user-defined fields for one kind of master record. The fetch passes
 * the master type's number to a stored procedure and builds a child for each row, and AddNewCore
 * lets bound grids append new fields. A save uses one connection: removed items delete themselves
 * first and the deleted list is cleared. Then each remaining item is inserted or updated with this
 * list as its parent.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    #region UserDefinedFields

    /// <summary>
    /// The user-defined fields of one kind of master record (Master_ID). Saving deletes removed items first and then inserts or updates the rest, all on one
    /// connection.
    /// </summary>
    [Serializable()]
    public class UserDefinedFields : BusinessListBase<UserDefinedFields, UserDefinedField>
    {
        /// <summary>
        /// The kind of record a user-defined field belongs to; its number is the field's Master_ID.
        /// </summary>
        public enum MasterType
        {
            eCustomer = 1,
            eWholegoodComponent = 2
        }

        #region BusinessListBase

        /// <summary>
        /// Called when a bound control asks for a new row; the new field is added here and returned
        /// so the control can edit it.
        /// </summary>
        protected override object AddNewCore()
        {
            UserDefinedField item = UserDefinedField.NewUserDefinedField();
            this.Add(item);
            return item;
        }

        #endregion : BusinessListBase

        #region Factory Methods

        private UserDefinedFields()
        {
            /* require use of factory methods */
        }

        public static UserDefinedFields NewUserDefinedFields()
        {
            return new UserDefinedFields();
        }

        public static UserDefinedFields GetUserDefinedFields(MasterType mastertype)
        {
            return DataPortal.Fetch<UserDefinedFields>(new FilterCriteria(mastertype));
        }

        [Serializable()]
        private class FilterCriteria
        {
            public MasterType mastertype;

            public FilterCriteria(MasterType mastertype)
            {
                this.mastertype = mastertype;
            }
        }
        #endregion : Factory Methods

        #region Data Access

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Events are off while rows are added and are turned back on at the end.
            this.RaiseListChangedEvents = false;

            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = System.Data.CommandType.StoredProcedure;
                    cm.CommandText = "GetUserDefinedFieldsByMaster_ID";
                    cm.CommandTimeout = 0;
                    cm.Parameters.AddWithValue("@Master_ID", (int)criteria.mastertype);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                        {
                            this.Add(UserDefinedField.GetUserDefinedField(dr));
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

                foreach (UserDefinedField item in DeletedList)
                {
                    item.DeleteSelf(cn);
                }

                // Clearing the deleted list after the calls keeps the next save from sending the
                // same deletes again.
                DeletedList.Clear();

                foreach (UserDefinedField item in this)
                {
                    // New fields go to Insert and fetched ones to Update, each given this list as
                    // its parent.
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
