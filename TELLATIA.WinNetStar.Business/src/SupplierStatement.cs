using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Security;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// SupplierStatement (editable root list).<br/>
    /// This is a generated base class of <see cref="SupplierStatement"/> business object.
    /// </summary>
    /// <remarks>
    /// The items of the collection are <see cref="SupplierStatementLine"/> objects.
    /// </remarks>
    [Serializable()]
    public class SupplierStatement : BusinessListBase<SupplierStatement, SupplierStatementLine>
    {
        #region Authorization Rules

        /// <summary>
        /// Can the user retrieve an existing <see cref="SupplierStatement"/>?
        /// </summary>
        public static bool CanGetObject()
        {
            // Always returns true, so the security check in GetSupplierStatement never throws.
            return true;
        }

        /// <summary>
        /// Can the user add a new <see cref="SupplierStatement"/>?
        /// </summary>
        public static bool CanAddObject()
        {
            return true;
        }

        /// <summary>
        /// Can the user change a <see cref="SupplierStatement"/>?
        /// </summary>
        public static bool CanEditObject()
        {
            return true;
        }

        /// <summary>
        /// Can the user delete a <see cref="SupplierStatement"/>?
        /// </summary>
        public static bool CanDeleteObject()
        {
            return true;
        }

        #endregion

        #region Overrides
        /// <summary>
        /// Lets a bound grid add a row. The new line has DebitTransactionDetailID 0 until it is
        /// set.
        /// </summary>
        protected override object AddNewCore()
        {
            SupplierStatementLine item = SupplierStatementLine.NewSupplierStatementLine();
            this.Add(item);
            return item;
        }
        #endregion

        #region Factory Methods

        private SupplierStatement()
        {
            /* require use of factory methods */ }

        /// <summary>
        /// Factory method. Creates a new <see cref="SupplierStatement"/> collection.
        /// </summary>
        public static SupplierStatement NewSupplierStatement()
        {
            if (!SupplierStatement.CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a SupplierStatement");

            return new SupplierStatement();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="SupplierStatement"/> collection.
        /// </summary>
        public static SupplierStatement GetSupplierStatement(int CompanyID, byte[] CustomerIDs, DateTime FromDate, DateTime ToDate, int IRBillDocID)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a SupplierStatement");

            return DataPortal.Fetch<SupplierStatement>(new FilterCriteria(CompanyID, CustomerIDs, FromDate, ToDate, IRBillDocID));
        }

        #endregion

        #region DataPortal Hooks

        #region Criteria

        /// <summary>
        /// Used to automatically define what a SupplierStatement object
        /// looks like as a Criteria object.
        /// </summary>
        [Serializable]
        private class FilterCriteria
        {
            public int CompanyID;

            public byte[] CustomerIDs;

            public DateTime FromDate;

            public DateTime ToDate;

            public int IRBillDocID;

            public FilterCriteria(int co, byte[] cu, DateTime fromDate, DateTime toDate, int irbilldocid)
            {
                this.CompanyID = co;
                this.CustomerIDs = cu;
                this.FromDate = fromDate;
                this.ToDate = toDate;
                this.IRBillDocID = irbilldocid;
            }
        }

        #endregion

        #region Data Access - Fetch

        /// <summary>
        /// Load a <see cref="SupplierStatement"/> collection from the database.
        /// </summary>
        /// <param name="criteria">Filter Criteria for this select.</param>
        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Suppresses per-row change notifications while loading.
            this.RaiseListChangedEvents = false;

                       using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                this.ExecuteFetch(cn, criteria);
            }

            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Loads all <see cref="SupplierStatement"/> collection items from the given SafeDataReader.
        /// </summary>
        /// <param name="cn">The SqlConnection to use.</param>
        /// <param name="criteria">Filter Criteria for this select.</param>
        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cmd = cn.CreateCommand())
            {
                cmd.CommandType = CommandType.StoredProcedure;
                // Zero disables the timeout, because statement reports can cover long date ranges.
                cmd.CommandTimeout = 0;
                cmd.CommandText = "ReportSupplierStatement";
                                cmd.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                cmd.Parameters.AddWithValue("@FromDate", criteria.FromDate);
                cmd.Parameters.AddWithValue("@ToDate", criteria.ToDate);
                cmd.Parameters.AddWithValue("@IRBillDocID", criteria.IRBillDocID);
                // AddWithValue here takes the enum as the initial value. The real value is the
                // byte array assigned on the next line, and the parameter type follows from that
                // array.
                SqlParameter p = cmd.Parameters.AddWithValue("@SupList", SqlDbType.Binary);
                p.Value = criteria.CustomerIDs;
                
                using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        // Lines keep the procedure's row order, which the root/detail layout
                        // depends on, since detail lines are indented by DocumentType.
                        this.Add(SupplierStatementLine.GetSupplierStatementLine(dr));
                    }
                }
            }
        }

        #endregion

        #region Data Access - Update

        /// <summary>
        /// Updates in the database all changes made to the <see cref="SupplierStatement"/> collection.
        /// </summary>
        protected override void DataPortal_Update()
        {
            // Change notifications stay off during the save so that state changes do not refresh
            // bound grids.
            RaiseListChangedEvents = false;

                       using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();

                #region Update Objects

                // Deletes run before inserts and updates. A removed line and a re-added line with
                // the same DebitTransactionDetailID therefore do not clash.
                foreach (SupplierStatementLine obj in DeletedList)
                    obj.DeleteSelf(cn);
                // Clearing the list after deleting keeps the same lines from being deleted again
                // on the next save.
                DeletedList.Clear();

                // No transaction is used, so if a later line fails, the lines already saved stay
                // in the database.
                foreach (SupplierStatementLine item in this)
                {
                    if (item.IsNew)
                        item.Insert(cn);
                    else
                        item.Update(cn);
                }

                #endregion

            }

            RaiseListChangedEvents = true;
        }

        #endregion
        #endregion
    }
}
