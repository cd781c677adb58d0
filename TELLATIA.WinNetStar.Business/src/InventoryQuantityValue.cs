/*
 * Holds an inventory value and quantity pair for a product detail, loaded as of an end date by the
 * RetrieveInventoryQuantityValue procedure. As a root object it is created and fetched through the
 * CSLA DataPortal, which opens its own connection. As a child it is built from a reader and saved
 * through Insert or Update on a connection its owner supplies. Both save paths send a zero value
 * or quantity to the database as null.
 */
using System;

using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class InventoryQuantityValue : BusinessBase<InventoryQuantityValue>
    {
        #region Business Method

        #region Business Properties and Methods
        //common properties and methods go here

        private int _id = 0;
        /// <summary>
        /// Marks Id as primary key and identity for data-binding designers. It is set only from the
        /// ID column or from the insert's output parameter.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {  get { return _id; }
        }

        protected override object GetIdValue()
        {
            return _id;
        }

        /// <summary>
        /// The setter marks the object dirty only when the value actually changes, and no
        /// authorization check is made.
        /// </summary>
        private decimal _inventoryValue = 0.0M;
        public decimal InventoryValue
        {
            get { return _inventoryValue; }
            set
            {
                if (!_inventoryValue.Equals(value))
                {
                    _inventoryValue = value;
                    PropertyHasChanged("InventoryValue");
                }
            }
        }
        private decimal _inventoryQuantity = 0.0M;
        public decimal InventoryQuantity
        {
            get { return _inventoryQuantity; }
            set
            {
                if (!_inventoryQuantity.Equals(value))
                {
                    _inventoryQuantity = value;
                    PropertyHasChanged("InventoryQuantity");
                }
            }
        }

     
        #endregion

        #region Validation Rules
        private void AddCustomRules()
        {
            //no Custom Rule      
        }

        private void AddCommonRules()
        {
     
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }
        #endregion



        #endregion

        #region Factory Methods

        private InventoryQuantityValue()
        { /* require use of factory methods */ }

        /// <summary>
        /// Root creation goes through DataPortal.Create, which calls DataPortal_Create. RunLocal
        /// keeps that call on the client, since it needs no database.
        /// </summary>
        public static InventoryQuantityValue NewInventoryQuantityValue()
        {
            return DataPortal.Create<InventoryQuantityValue>();
        }


        /// <summary>
        /// Packs both arguments into Criteria, and the data portal routes that type to
        /// DataPortal_Fetch(Criteria).
        /// </summary>
        public static InventoryQuantityValue GetInventoryQuantityValue(int id, DateTime EndDate)
        {
            return DataPortal.Fetch<InventoryQuantityValue>(new Criteria(id, EndDate));
        }
        /// <summary>
        /// Child creation bypasses the data portal. The rules are checked, then MarkAsChild makes
        /// the object one that its owner saves.
        /// </summary>
        internal static InventoryQuantityValue NewInventoryQuantityValueChild()
        {
            InventoryQuantityValue obj = new InventoryQuantityValue();
            obj.ValidationRules.CheckRules();
            obj.MarkAsChild();
            return obj;
        }

        /// <summary>
        /// Builds a child from the current row of the caller's reader. Fetch marks it old, so it
        /// starts clean.
        /// </summary>
        internal static InventoryQuantityValue GetInventoryQuantityValue(SafeDataReader dr)
        {
            InventoryQuantityValue obj = new InventoryQuantityValue();
            obj.MarkAsChild();
            obj.Fetch(dr);
            return obj;
        }
        [Csla.RunLocalAttribute]
        protected override void DataPortal_Create()
        {
            ValidationRules.CheckRules();
        }



        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
        }
        private void ExecuteFetch(SqlConnection cn, Criteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "RetrieveInventoryQuantityValue";
                cm.Parameters.AddWithValue("@pdid", criteria.Id);
                cm.Parameters.AddWithValue("@DateEnd", criteria.EndDate);
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    dr.Read();
                    FetchObject(dr);
                    ValidationRules.CheckRules();
                    FetchChildren(dr);
                }
            }
        }
        #endregion

        #region Data Access
        /// <summary>
        /// Root insert opens its own connection without a transaction, so each command commits on
        /// its own.
        /// </summary>
        protected override void DataPortal_Insert()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteInsert(cn);
                UpdateChildren(cn);
            }
        }
        /// <summary>
        /// A clean root object still opens a connection but sends no update.
        /// </summary>
        protected override void DataPortal_Update()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                if (IsDirty)
                    ExecuteUpdate(cn);
                UpdateChildren(cn);
            }
        }



        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            //Child Rules
            FetchChildren(dr);
        }

        /// <summary>
        /// Fields are set directly, so loading marks nothing as changed. With SafeDataReader, a
        /// null value or quantity reads as 0.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _inventoryValue = dr.GetDecimal("InventoryValue");
            _inventoryQuantity = dr.GetDecimal("InventoryQuantity");

        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        internal void Insert(SqlConnection cn)
        {
            if (!IsDirty) return;
            ExecuteInsert(cn);
            MarkOld();
            //insert child objects
            UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "AddInventoryQuantityValue";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                // The output parameter carries the new key, which replaces the 0 placeholder.
                _id = (int)cm.Parameters["@NewID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {

            // Zero is stored as NULL: a value of 0.00 sends DBNull, while 12.5 sends 12.5. Because
            // SafeDataReader reads NULL back as 0, the object comes back with the same values.
            if (_inventoryValue != 0.0M)
            {
                cm.Parameters.AddWithValue("@InventoryValue", _inventoryValue);
            }
            else
            {
                cm.Parameters.AddWithValue("@InventoryValue", DBNull.Value);
            }
            if (_inventoryQuantity != 0.0M)
            {
                cm.Parameters.AddWithValue("@InventoryQuantity", _inventoryQuantity);
            }
            else
            {
                cm.Parameters.AddWithValue("@InventoryQuantity", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@NewID", _id);
            cm.Parameters["@NewID"].Direction = ParameterDirection.Output;
        }

        internal void Update(SqlConnection cn)
        {
            if (!IsDirty) 
                return;
            if (IsDirty)
            {
                ExecuteUpdate(cn);
                MarkOld();
            }
            //update child objects if any
            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateInventoryQuantityValue";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            // Rows are matched by ID, so Update relies on an earlier fetch or insert having set
            // it.
            cm.Parameters.AddWithValue("@ID", _id);
            if (_inventoryValue != 0.0M)
            {
                cm.Parameters.AddWithValue("@InventoryValue", _inventoryValue);
            }
            else
            {
                cm.Parameters.AddWithValue("@InventoryValue", DBNull.Value);
            }
            if (_inventoryQuantity != 0.0M)
            {
                cm.Parameters.AddWithValue("@InventoryQuantity", _inventoryQuantity);
            }
            else
            {
                cm.Parameters.AddWithValue("@InventoryQuantity", DBNull.Value);
            }
        }

        private void UpdateChildren(SqlConnection cn)
        {
        }
        #endregion

        #region Criteria
        /// <summary>
        /// Serializable so the criteria can cross the data portal to wherever DataPortal_Fetch
        /// runs.
        /// </summary>
        [Serializable]
        private class Criteria
        {
            public int Id;
            public DateTime EndDate;   
            public Criteria(int id, DateTime EndDate)
            {
                this.Id = id;
                this.EndDate = EndDate;
            }
        }
        #endregion 
    }
}
