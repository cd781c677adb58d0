using System;
using System.Data;
#if !CSLA_NETCORE
using System.Data.SqlClient;
#endif
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// AgingBucket (read only object).<br/>
    /// This class is a root object.
    /// </summary>
    [Serializable]
    public class AgingBucket : ReadOnlyBase<AgingBucket>
    {
        #region Business Properties

        private decimal _bucketCurrent;

        /// <summary>
        /// Gets the Bucket Current value.
        /// </summary>
        /// <value>The Bucket Current.</value>
        public decimal BucketCurrent
        {
            get
            {
                CanReadProperty("BucketCurrent", true);
                return _bucketCurrent;
            }
        }

        private decimal _bucket30;

        /// <summary>
        /// Gets the Bucket30 value.
        /// </summary>
        /// <value>The Bucket30.</value>
        public decimal Bucket30
        {
            get
            {
                CanReadProperty("Bucket30", true);
                return _bucket30;
            }
        }

        private decimal _bucket60;

        /// <summary>
        /// Gets the Bucket60 value.
        /// </summary>
        /// <value>The Bucket60.</value>
        public decimal Bucket60
        {
            get
            {
                CanReadProperty("Bucket60", true);
                return _bucket60;
            }
        }

        private decimal _bucket90;

        /// <summary>
        /// Gets the Bucket90 value.
        /// </summary>
        /// <value>The Bucket90.</value>
        public decimal Bucket90
        {
            get
            {
                CanReadProperty("Bucket90", true);
                return _bucket90;
            }
        }

        private decimal _bucket120;

        /// <summary>
        /// Gets the Bucket120 value.
        /// </summary>
        /// <value>The Bucket120.</value>
        public decimal Bucket120
        {
            get
            {
                CanReadProperty("Bucket120", true);
                return _bucket120;
            }
        }

        private decimal _bucket120Plus;

        /// <summary>
        /// Gets the Bucket120 Plus value.
        /// </summary>
        /// <value>The Bucket120 Plus.</value>
        public decimal Bucket120Plus
        {
            get
            {
                CanReadProperty("Bucket120Plus", true);
                return _bucket120Plus;
            }
        }

        private decimal _totalBalance;

        /// <summary>
        /// Gets the Total Balance value.
        /// </summary>
        /// <value>The Total Balance.</value>
        public decimal TotalBalance
        {
            get
            {
                CanReadProperty("TotalBalance", true);
                return _totalBalance;
            }
        }

        private int _partyID;

        /// <summary>
        /// Gets the Party ID value.
        /// </summary>
        /// <value>The Party.</value>
        [System.ComponentModel.DataObjectField(true)]
        public int PartyID
        {
            get
            {
                CanReadProperty("PartyID", true);
                return _partyID;
            }
        }

        protected override object GetIdValue()
        {
            return _partyID;
        }

        #endregion

        #region Authorization Rules

        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AgingBucket"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private AgingBucket()
        { /* require use of factory method */ }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Determines if the current user can retrive the object.
        /// </summary>
        /// <returns>A value of true if the user is allowed to retrieve the object.</returns>
        public static bool CanGetObject()
        {
            return true;
        }

        public static AgingBucket GetCustomerAging(int CustomerID, int CompanyID)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a AgingBucket");
            return DataPortal.Fetch<AgingBucket>(new Criteria(0, CustomerID, CompanyID));
        }

        public static AgingBucket GetSupplierAging(int SupplierID, int CompanyID)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a AgingBucket");
            return DataPortal.Fetch<AgingBucket>(new Criteria(1, SupplierID, CompanyID));
        }

        #endregion

        #region Private Fields

        [Serializable]
        private class Criteria
        {
            public int Mode;
            public int PartyID;
            public int CompanyID;

            public Criteria(int mode, int partyID, int coID)
            {
                Mode = mode;
                PartyID = partyID;
                CompanyID = coID;
            }
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Loads a <see cref="AgingBucket"/> object from the database, based on given criteria.
        /// </summary>
        /// <param name="criteria">The fetch criteria.</param>
        private void DataPortal_Fetch(Criteria criteria)
        {
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
        }

        private void ExecuteFetch(SqlConnection cn, Criteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;  // Set timeout to infinite to handle large databases
                switch (criteria.Mode)
                {
                    case 0:
                        cm.CommandText = "GetCustomerAging";
                        cm.Parameters.AddWithValue("@CustomerID", criteria.PartyID);
                        cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                        break;
                    case 1:
                        cm.CommandText = "GetSupplierAging";
                        cm.Parameters.AddWithValue("@SupplierID", criteria.PartyID);
                        cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                        break;
                }
                
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        FetchObject(dr);
                    }
                    
                }
                
            }
        }

        private void FetchObject(SafeDataReader dr)
        {
            // assign the party ID on first hit
            if (_partyID == 0)
                _partyID = dr.GetInt32("PartyID");

            decimal amount = dr.GetDecimal("Amount");

            _totalBalance += amount;


            // capture negative balances, and zero balances as part of the current bucket
            if (amount < 0)
            {
                _bucketCurrent += amount;
            }
            else  // positive amounts
            {
                //determine which bucket this item is aging into
                DateTime dtAging = dr.GetDateTime("AgingDate");
                TimeSpan age = DateTime.Now.Subtract(dtAging);
                if (age.Days < 1)  // treat same day as current
                {
                    _bucketCurrent += amount;
                }
                else if (age.Days >= 1 && age.Days <= 30)
                {
                    _bucket30 += amount;
                }
                else if (age.Days >= 31 && age.Days <= 60)
                {
                    _bucket60 += amount;
                }
                else if (age.Days >= 61 && age.Days <= 90)
                {
                    _bucket90 += amount;
                }
                else if (age.Days >= 91 && age.Days <= 120)
                {
                    _bucket120 += amount;
                }
                else if (age.Days >= 121)
                {
                    _bucket120Plus += amount;
                }
            }
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion
    }
}
