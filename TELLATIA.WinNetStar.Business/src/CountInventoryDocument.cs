/*
 * Child object of CountInventoryMaster. It pairs the count header fields with a
 * CountInventoryDocumentDetails list of count lines. Validity and dirtiness combine the header's
 * state with the lines' state, and Voidable and ReadOnly come from the lines. Loading reads the
 * header from the current reader row, then moves to the next result set for the lines. Saving
 * writes the header through a stored procedure when needed and then always hands the lines to
 * _details.Update with this document as parent. Each line copies the header id from that parent,
 * so the header must be inserted before its lines.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// The count part of a count inventory document: the count header row and its count lines,
    /// saved through <see cref="CountInventoryMaster"/> after the document row.
    /// </summary>
    [Serializable()]
    public class CountInventoryDocument : BusinessBase<CountInventoryDocument>
    {
        #region Business Methods

        private int _countinventoryId;
        private int _documentID;
        private string _name = string.Empty;
        private bool _inactive;
        /// <summary>
        /// Starting with an empty list lets Voidable, ReadOnly, IsValid and IsDirty work on a new
        /// document before it has any lines.
        /// </summary>
        private CountInventoryDocumentDetails _details = CountInventoryDocumentDetails.NewCountInventoryDocumentDetails();

        [System.ComponentModel.DataObjectField(true, true)]
        public int CountinventoryId
        {
            get { return _countinventoryId; }
        }

        public int DocumentID
        {
            get { return _documentID; }
            set
            {
                // Only a real change calls PropertyHasChanged, so assigning the same id leaves the
                // object clean.
                if (!_documentID.Equals(value))
                {
                    _documentID = value;
                    PropertyHasChanged("DocumentID");
                }
            }
        }

        public bool Voidable
        {
            get { return _details.Voidable; }
        }

        public bool ReadOnly
        {
            get { return _details.ReadOnly; }
        }

        /// <summary>
        /// This object's broken rules, then each count line's, one per line.
        /// </summary>
        public string BrokenRules
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (Csla.Validation.BrokenRule br in BrokenRulesCollection)
                    sb.Append(br.Description + Environment.NewLine);
                // For example, one header rule and two lines with one broken rule each give three
                // lines of text.
                foreach (CountInventoryDocumentDetail item in _details)
                    foreach (Csla.Validation.BrokenRule br in item.BrokenRulesCollection)
                        sb.Append(br.Description + Environment.NewLine);
                return sb.ToString();
            }
        }

        public override bool IsValid
        {
            // The document counts as invalid if either the header or any part of the lines is
            // invalid.
            get { return base.IsValid && _details.IsValid; }
        }

        public override bool IsDirty
        {
            // Including the lines lets the parent save reach a document whose header is unchanged
            // but whose lines were edited.
            get { return base.IsDirty || _details.IsDirty; }
        }

        protected override object GetIdValue()
        {
            return _countinventoryId;
        }

        #endregion

        #region Factory Methods

        internal static CountInventoryDocument NewCountInventoryDocument()
        {
            return new CountInventoryDocument();
        }

        /// <summary>
        /// Reads the count row the reader stands on, then the count lines from the next result
        /// set.
        /// </summary>
        internal static CountInventoryDocument GetCountInventoryDocument(SafeDataReader dr)
        {
            return new CountInventoryDocument(dr);
        }

        private CountInventoryDocument()
        {
            // As a child, this object is saved only through its parent, never on its own.
            MarkAsChild();
        }

        private CountInventoryDocument(SafeDataReader dr)
        {
            MarkAsChild();
            _countinventoryId = dr.GetInt32("CountInventory_ID");
            _documentID = dr.GetInt32("DocumentID");
            _name = dr.GetString("Name");
            _inactive = dr.GetBoolean("Inactive");
            // The header is marked as existing and clean before its lines are read. The lines'
            // state is tracked separately through _details.
            MarkOld();
            // The lines must be the result set right after the header.
            dr.NextResult();
            _details = CountInventoryDocumentDetails.GetCountInventoryDocumentDetails(dr);
        }

        #endregion

        #region Data Access

        internal void Insert(SqlTransaction tr, CountInventoryMaster parent)
        {
            // base.IsDirty looks at the header alone, so unchanged header fields are not written
            // again. A new header is always inserted.
            if (base.IsDirty || IsNew)
            {
                using (SqlCommand cm = tr.Connection.CreateCommand())
                {
                    cm.Transaction = tr;
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "AddCountInventory";
                    AddParameters(cm);
                    // The output parameter is seeded with the current id, which is 0 for a new
                    // document. The procedure's output then replaces it.
                    cm.Parameters.AddWithValue("@NewCountInventory_ID", _countinventoryId).Direction = ParameterDirection.Output;
                    cm.ExecuteNonQuery();
                    // The new id is stored before _details.Update runs, because each line's Insert
                    // copies parent.CountinventoryId into its own foreign key.
                    _countinventoryId = (int)cm.Parameters["@NewCountInventory_ID"].Value;
                }
                MarkOld();
            }
            // The lines are saved even when the header needed no write.
            _details.Update(tr, this);
        }

        internal void Update(SqlTransaction tr, CountInventoryMaster parent)
        {
            // Only the header row is updated here. The lines are handled by the call below whether
            // or not the header changed.
            if (base.IsDirty)
            {
                using (SqlCommand cm = tr.Connection.CreateCommand())
                {
                    cm.Transaction = tr;
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "UpdateCountInventory";
                    cm.Parameters.AddWithValue("@CountInventory_ID", _countinventoryId);
                    AddParameters(cm);
                    cm.ExecuteNonQuery();
                }
                MarkOld();
            }
            _details.Update(tr, this);
        }

        private void AddParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@DocumentID", _documentID);
            cm.Parameters.AddWithValue("@Name", _name);
            cm.Parameters.AddWithValue("@Inactive", _inactive);
            // The modifier recorded is the name of the current CSLA principal's identity.
            cm.Parameters.AddWithValue("@Last_Modified_By", Csla.ApplicationContext.User.Identity.Name);
        }

        #endregion
    }
}
