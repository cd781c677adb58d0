/*
 * Holds one read-only sales opportunity row. The list's factory calls GetOpportunity with a reader
 * positioned on a row, and the private constructor hands that reader to Fetch. Fetch copies the
 * id, the name and the customer, owner, category, type, stage and lead source ids into fields.
 * None of these fields has a setter, so the object can only be read after it is built.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// One sales opportunity of an <see cref="Opportunities"/> list (read only object), with the
    /// customer, owner, category, type, stage and lead source the list filters on.
    /// </summary>
    [Serializable()]
    public class Opportunity : ReadOnlyBase<Opportunity>
    {
        #region Business Methods

        private int _opportunityID = 0;
        /// <summary>
        /// DataObjectField(true, false) marks OpportunityID as the key for data binding but not as
        /// generated by the database. The same value is returned by GetIdValue, which CSLA uses for
        /// equality.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int OpportunityID
        {
            get { return _opportunityID; }
        }

        private string _opportunityName = string.Empty;
        public string OpportunityName
        {
            get { return _opportunityName; }
        }

        private int _customerID = 0;
        public int CustomerID
        {
            get { return _customerID; }
        }

        private int _ownerID = 0;
        public int OwnerID
        {
            get { return _ownerID; }
        }

        private int _categoryID = 0;
        public int CategoryID
        {
            get { return _categoryID; }
        }

        private int _typeID = 0;
        public int TypeID
        {
            get { return _typeID; }
        }

        private int _stageID = 0;
        public int StageID
        {
            get { return _stageID; }
        }

        private int _leadSourceID = 0;
        public int LeadSourceID
        {
            get { return _leadSourceID; }
        }

        /// <summary>
        /// Two Opportunity objects with the same OpportunityID compare as equal, whatever their
        /// other fields.
        /// </summary>
        protected override object GetIdValue()
        {
            return _opportunityID;
        }

        #endregion

        #region Factory Methods

        internal static Opportunity GetOpportunity(SafeDataReader dr)
        {
            return new Opportunity(dr);
        }

        private Opportunity(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Columns are read by name. SafeDataReader turns a null column into 0 or an empty string
        /// rather than throwing, so a row with a missing owner or stage gives an id of 0.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            _opportunityID = dr.GetInt32("OpportunityID");
            _opportunityName = dr.GetString("OpportunityName");
            _customerID = dr.GetInt32("CustomerID");
            _ownerID = dr.GetInt32("OwnerID");
            _categoryID = dr.GetInt32("CategoryID");
            _typeID = dr.GetInt32("TypeID");
            _stageID = dr.GetInt32("StageID");
            _leadSourceID = dr.GetInt32("LeadSourceID");
        }

        #endregion
    }
}
