using System;
using Csla;
using Csla.Data;
using System.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Header of one wholegood spreadsheet import with its imported rows, as the import procedure
    /// left them, for review before the rows are inserted or updated. Saving writes the rows.
    /// </summary>
    [Serializable()]
    public class WholegoodImportHeader : BusinessBase<WholegoodImportHeader>
    {
        #region Business Properties and Methods

        private int _id = 0;
        /// <summary>
        /// Starts as an empty child list, so Details is never null before a fetch.
        /// </summary>
        private WholegoodImportDetails _details = WholegoodImportDetails.NewWholegoodImportDetails();

        /// <summary>
        /// Marks Id as the key and identity column for data-binding tools.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get
            {
                // Passing true makes a denied read throw instead of returning a value.
                CanReadProperty("Id", true);
                return _id;
            }
        }

        public WholegoodImportDetails Details
        {
            get
            {
                CanReadProperty("Details", true);
                return _details;
            }
        }

        public override bool IsValid
        {
            // One invalid row makes the whole header invalid and blocks Save.
            get { return base.IsValid && _details.IsValid; }
        }

        public override bool IsDirty
        {
            // Counting the rows makes a header whose only changes are in its rows dirty, so Save
            // still writes them.
            get { return base.IsDirty || _details.IsDirty; }
        }

        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Factory Methods

        private WholegoodImportHeader()
        { /* require use of factory methods */ }

        public static WholegoodImportHeader GetWholegoodImportHeader(int id)
        {
            return DataPortal.Fetch<WholegoodImportHeader>(new Criteria(id));
        }

        #endregion

        #region Data Access

        [Serializable()]
        private class Criteria
        {
            public int Id;

            public Criteria(int id)
            {
                Id = id;
            }
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    // Zero lets the procedure run without a time limit.
                    cm.CommandTimeout = 0;
                    cm.CommandText = "GetWholegoodImportHeader";
                    cm.Parameters.AddWithValue("@ID", criteria.Id);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        // The header row comes first, then its imported rows.
                        if (dr.Read())
                        {
                            // With no header row the id stays 0, but the rows are still read.
                            _id = dr.GetInt32("ID");
                        }
                        // Moves to the second result set, which holds the imported rows.
                        dr.NextResult();
                        _details = WholegoodImportDetails.GetWholegoodImportDetails(dr);
                    }
                }
            }
        }

        /// <summary>
        /// The header row belongs to the import procedure; only the reviewed rows are saved, in
        /// one transaction scope.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                _details.Update(cn, this);
            }
        }

        #endregion
    }
}
