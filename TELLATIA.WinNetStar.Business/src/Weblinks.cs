using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Weblinks (editable child list).<br/>
    /// This is a generated <see cref="Weblinks"/> business object.
    /// </summary>
    /// <remarks>
    /// This collection holds <see cref="Weblink"/> items.
    /// </remarks>
    [Serializable]
    public class Weblinks : BusinessListBase<Weblinks, Weblink>
    {
        #region Business Methods
        
        /// <summary>
        /// Lets a bound grid add a row: the new child is created through the factory so it is
        /// already marked as a child.
        /// </summary>
        protected override object AddNewCore()
        {
            Weblink child = Weblink.NewWeblink();
            Add(child);
            return child;
        }

        #endregion

        #region Factory Methods
        
        private Weblinks()
        { /* Prevent direct creation */ }
        public static Weblinks NewWeblinks()
        {
            return new Weblinks();
        }
        
        public static Weblinks GetWeblinks()
        {
            // The criteria object carries no filter, so GetWeblinks loads every row the stored
            // procedure returns.
            return DataPortal.Fetch<Weblinks>(new FilterCriteria());
        }
        #endregion
        #region Data Access

        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // List-changed events are switched off while rows are added, so bound controls are not
            // refreshed once per row. An exception thrown here skips the line that turns them back
            // on.
            this.RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "GetWeblinks";
                // A timeout of zero means the command waits without a limit.
                cm.CommandTimeout = 0;
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Rows are added in the order the stored procedure returns them.
                        this.Add(Weblink.GetWeblink(dr));
                    }
                }
            }
        }
        
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            // Deletes run first, then inserts and updates, all on one connection inside one
            // transaction scope, so a failure anywhere rolls back the whole save.
            this.RaiseListChangedEvents = false;
            using( var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();

                //The removal of a child from the DeletedList will result in its immediate disposal so DeleteSelf 
                //must be called before
                foreach (var obj in this.DeletedList)
                    obj.DeleteSelf(cn);

                //Remove obsolete children.
                this.DeletedList.Clear();

                //Add/Update any current child objects
                foreach (Weblink item in this)
                {
                    // Children that are new but unchanged are skipped by Insert, and clean
                    // existing children are skipped by Update.
                    if (item.IsNew)
                        item.Insert(cn, this);
                    else
                        item.Update(cn, this);
                }
            }
            this.RaiseListChangedEvents = true;
        }

        #endregion
        
        #region Nested Class: FilterCriteria
        [Serializable()]
        private class FilterCriteria //The business object to define filter criteria for the collection
        {
			#region Constructor
            public FilterCriteria()
            {
            }
            #endregion
        }
        #endregion
    }
}
