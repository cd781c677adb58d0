/*
 * Holds one read-only taxable status code row with its id, description, line item type and
 * document type, copied from a SafeDataReader. Instances are built only through the internal
 * factory, which TaxableStatusCodeReferences calls once for each row it reads.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Taxable Status Code.
    /// </summary>
    [Serializable()]
    public class TaxableStatusCodeReference : Csla.ReadOnlyBase<TaxableStatusCodeReference>
    {


        #region Business Methods

        #region Properties and Methods

        private int _id;
        private string _description = string.Empty;
        private string _lineitemtype = string.Empty;
        private string _documenttype = string.Empty;

        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get
            {
                CanReadProperty("Id", true);
                return _id;
            }
        }

        public string Description
        {
            get
            {
                CanReadProperty("Description", true);
                return _description;
            }
        }

        /// <summary>
        /// Unlike Id and Description, this property and DocumentType return their fields without a
        /// CanReadProperty check.
        /// </summary>
        public string LineItemType
        {
            get { return _lineitemtype; }
        }
        public string DocumentType
        {
            get { return _documenttype; }
        }

        // Taxable Code Status Id is the primary key
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion
        /// <summary>
        /// Can the user retrieve this data or add it to the system?
        /// </summary>
        protected override void AddAuthorizationRules()
        {
        }

        #endregion
        #region Factory Methods
        internal static TaxableStatusCodeReference GetTaxableStatusCodeReference(SafeDataReader dr)
        {
            return new TaxableStatusCodeReference(dr);
        }

        /// <summary>
        /// There is no change tracking or validation on a read-only object; the constructor just
        /// copies the reader's current row.
        /// </summary>
        private TaxableStatusCodeReference(SafeDataReader dr)
        {
            Fetch(dr);
        }

        /// <summary>
        /// Loads a <see cref="TaxableStatusCodeReference" /> object from the given <see cref="SafeDataReader" />.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // SafeDataReader maps null string columns to empty strings, which matches the fields'
            // initial values.
            _id = dr.GetInt32("ID");
            _description = dr.GetString("Description");
            _lineitemtype = dr.GetString("LineItemType");
            _documenttype = dr.GetString("DocumentType");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }
        #endregion

    }
}
