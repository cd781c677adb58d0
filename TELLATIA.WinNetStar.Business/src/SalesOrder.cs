/*
 * Keeps one link between an I/R bill and a sales order as a child object: it reads the link's id,
 * bill id and sales order id from a row and writes itself back through stored procedures on a
 * connection the caller passes in. Insert, Update and DeleteSelf each set the new/old state
 * afterwards so it matches the row in the database.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// SalesOrder (editable child of <see cref="SalesOrders"/>): a sales order tied to an I/R bill.
    /// </summary>
    [Serializable()]
    public class SalesOrder : BusinessBase<SalesOrder>
    {
        #region Business Methods

        private int _id;
        private int _irBillID;
        private int _salesOrderID;

        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Factory Methods

        internal static SalesOrder NewSalesOrder()
        {
            return new SalesOrder();
        }

        internal static SalesOrder GetSalesOrder(SafeDataReader dr)
        {
            return new SalesOrder(dr);
        }

        private SalesOrder()
        {
            MarkAsChild();
        }

        private SalesOrder(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _irBillID = dr.GetInt32("IRBillID");
            _salesOrderID = dr.GetInt32("SalesOrderID");
            // MarkOld records that the row exists and has no unsaved changes, so saving right
            // after a fetch writes nothing.
            MarkOld();
        }

        internal void Insert(SqlConnection cn, SalesOrders parent)
        {
            // Unchanged objects are skipped, so only edited links cost a database call.
            if (!IsDirty) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddIRBillSalesOrder";
                cm.Parameters.AddWithValue("@IRBillID", _irBillID);
                cm.Parameters.AddWithValue("@SalesOrderID", _salesOrderID);
                // @NewID is switched to output, so after ExecuteNonQuery it holds the id the
                // procedure returns, which replaces _id.
                cm.Parameters.AddWithValue("@NewID", _id);
                cm.Parameters["@NewID"].Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                _id = (int)cm.Parameters["@NewID"].Value;
            }
            // Marking old after the insert sends the next save of this object to Update instead of
            // inserting it again.
            MarkOld();
        }

        internal void Update(SqlConnection cn, SalesOrders parent)
        {
            if (!IsDirty) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateIRBillSalesOrder";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.Parameters.AddWithValue("@IRBillID", _irBillID);
                cm.Parameters.AddWithValue("@SalesOrderID", _salesOrderID);
                cm.ExecuteNonQuery();
            }
            MarkOld();
        }

        internal void DeleteSelf(SqlConnection cn)
        {
            if (!IsDirty) return;
            // A new object has no row yet, so there is nothing to delete for it.
            if (IsNew) return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteIRBillSalesOrder";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();
            }
            // With its row gone the object is marked new, so if it is saved again it is inserted
            // rather than updated.
            MarkNew();
        }

        #endregion
    }
}
