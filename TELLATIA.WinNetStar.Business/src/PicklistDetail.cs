/*
 * Holds one part line of a pick list and writes it through stored procedures on a connection that
 * its collection passes in. Lines are created by NewPicklistDetail, which checks rules at once, or
 * loaded by GetPicklistDetail from a reader row, after which Fetch marks them old and checks rules
 * again. Insert and Update both take the owning Picklist, send its Id as the line's picklist and
 * then the shared values from AddParameters; Insert also reads the new ID back. Unlike Phone,
 * string fields are sent as stored, so an empty string stays an empty string rather than becoming
 * NULL.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Editable child: one part line of a Picklist, saved only through its PicklistDetails
    /// collection.
    /// </summary>
    [Serializable()]
    public class PicklistDetail : BusinessBase<PicklistDetail>
    {
        #region Business Methods

        /// <summary>
        /// Zero until Insert copies in the output ID, so every unsaved line has the id 0.
        /// </summary>
        private int _id = 0;
        private int _picklistId = 0;
        private int _locationID = 0;
        private int _pricebookId = 0;
        private string _pricebook = string.Empty;
        private int _oemvendorId = 0;
        private string _oemVendorNumber = string.Empty;
        private string _oemDivision = string.Empty;
        private string _itemNumber = string.Empty;
        private string _itemDescription = string.Empty;
        private decimal _qtyRequest = 0;
        private string _source = string.Empty;
        private string _sourceMemo = string.Empty;

        /// <summary>
        /// Marked as key and identity for data binding; there is no setter because only FetchObject
        /// and Insert assign it.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        /// <summary>
        /// This can be set, but Insert and Update send parent.Id rather than this value, and Insert
        /// overwrites it with parent.Id afterwards.
        /// </summary>
        public int PicklistId
        {
            get { return _picklistId; }
            set
            {
                if (!_picklistId.Equals(value))
                {
                    _picklistId = value;
                    PropertyHasChanged("PicklistId");
                }
            }
        }

        public int LocationID
        {
            get { return _locationID; }
            set
            {
                if (!_locationID.Equals(value))
                {
                    _locationID = value;
                    PropertyHasChanged("LocationID");
                }
            }
        }

        public int PricebookId
        {
            get { return _pricebookId; }
            set
            {
                if (!_pricebookId.Equals(value))
                {
                    _pricebookId = value;
                    PropertyHasChanged("PricebookId");
                }
            }
        }

        public string Pricebook
        {
            get { return _pricebook; }
            set
            {
                // Null is stored as empty and nothing is trimmed, so spaces count toward the
                // length limit; every string setter in this class works the same way.
                if (value == null) { value = string.Empty; }
                if (!_pricebook.Equals(value))
                {
                    _pricebook = value;
                    PropertyHasChanged("Pricebook");
                }
            }
        }

        public int OemvendorId
        {
            get { return _oemvendorId; }
            set
            {
                if (!_oemvendorId.Equals(value))
                {
                    _oemvendorId = value;
                    PropertyHasChanged("OemvendorId");
                }
            }
        }

        public string OEMVendorNumber
        {
            get { return _oemVendorNumber; }
            set
            {
                if (value == null) { value = string.Empty; }
                if (!_oemVendorNumber.Equals(value))
                {
                    _oemVendorNumber = value;
                    PropertyHasChanged("OEMVendorNumber");
                }
            }
        }

        public string OEMDivision
        {
            get { return _oemDivision; }
            set
            {
                if (value == null) { value = string.Empty; }
                if (!_oemDivision.Equals(value))
                {
                    _oemDivision = value;
                    PropertyHasChanged("OEMDivision");
                }
            }
        }

        public string ItemNumber
        {
            get { return _itemNumber; }
            set
            {
                if (value == null) { value = string.Empty; }
                if (!_itemNumber.Equals(value))
                {
                    _itemNumber = value;
                    PropertyHasChanged("ItemNumber");
                }
            }
        }

        public string ItemDescription
        {
            get { return _itemDescription; }
            set
            {
                if (value == null) { value = string.Empty; }
                if (!_itemDescription.Equals(value))
                {
                    _itemDescription = value;
                    PropertyHasChanged("ItemDescription");
                }
            }
        }

        /// <summary>
        /// No rule limits the quantity, so zero or negative values are saved as given.
        /// </summary>
        public decimal QtyRequest
        {
            get { return _qtyRequest; }
            set
            {
                if (!_qtyRequest.Equals(value))
                {
                    _qtyRequest = value;
                    PropertyHasChanged("QtyRequest");
                }
            }
        }

        public string Source
        {
            get { return _source; }
            set
            {
                if (value == null) { value = string.Empty; }
                if (!_source.Equals(value))
                {
                    _source = value;
                    PropertyHasChanged("Source");
                }
            }
        }

        public string SourceMemo
        {
            get { return _sourceMemo; }
            set
            {
                if (value == null) { value = string.Empty; }
                if (!_sourceMemo.Equals(value))
                {
                    _sourceMemo = value;
                    PropertyHasChanged("SourceMemo");
                }
            }
        }

        #endregion
        #region Common Overrides/Methods

        /// <summary>
        /// Returns the key column, which is 0 for every new line before Insert.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion
        #region Validation Rules

        /// <summary>
        /// This line's rule descriptions, one per line; empty when nothing is broken.
        /// </summary>
        public string BrokenRules
        {
            // Each description ends with a newline; for a new line with no ItemNumber this returns
            // the required-field message.
            get
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (Csla.Validation.BrokenRule br in BrokenRulesCollection)
                    sb.Append(br.Description + Environment.NewLine);
                return sb.ToString();
            }
        }

        private void AddCustomRules()
        {
        }

        /// <summary>
        /// ItemNumber is required. The length limits match the stored procedure parameters.
        /// </summary>
        private void AddCommonRules()
        {
            // StringRequired treats an empty string as missing, and the setters turn null into
            // empty, so a cleared ItemNumber breaks this rule.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "ItemNumber");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ItemNumber", 50));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("ItemDescription", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Pricebook", 10));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("OEMVendorNumber", 10));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("OEMDivision", 10));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("Source", 50));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength, new Csla.Validation.CommonRules.MaxLengthRuleArgs("SourceMemo", 255));
        }

        /// <summary>
        /// Registers the rules that CheckRules and PropertyHasChanged evaluate.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion
        #region Factory Methods

        internal static PicklistDetail NewPicklistDetail()
        {
            return new PicklistDetail();
        }

        internal static PicklistDetail GetPicklistDetail(SafeDataReader dr)
        {
            return new PicklistDetail(dr);
        }

        /// <summary>
        /// A new line has its rules checked at once, so it is invalid until ItemNumber is set.
        /// </summary>
        private PicklistDetail()
        {
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private PicklistDetail(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion
        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            // Values are read first, so the rules checked after MarkOld see the loaded data; a row
            // with an empty ItemNumber still loads but reports a broken rule.
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
        }

        private void FetchObject(SafeDataReader dr)
        {
            // Each column named here must exist in the result set the reader is positioned on;
            // SafeDataReader gives 0 or an empty string for a NULL column, so no field here ends
            // up null.
            _id = dr.GetInt32("ID");
            _picklistId = dr.GetInt32("Picklist_ID");
            _locationID = dr.GetInt32("LocationID");
            _pricebookId = dr.GetInt32("Pricebook_ID");
            _pricebook = dr.GetString("Pricebook");
            _oemvendorId = dr.GetInt32("OEMVendor_ID");
            _oemVendorNumber = dr.GetString("OEMVendorNumber");
            _oemDivision = dr.GetString("OEMDivision");
            _itemNumber = dr.GetString("ItemNumber");
            _itemDescription = dr.GetString("ItemDescription");
            _qtyRequest = dr.GetDecimal("QtyRequest");
            _source = dr.GetString("Source");
            _sourceMemo = dr.GetString("SourceMemo");
        }

        /// <summary>
        /// A new line that was never changed gets no database row. After the insert, the output ID
        /// replaces the zero key.
        /// </summary>
        internal void Insert(SqlConnection cn, Picklist parent)
        {
            if (!IsDirty)
                return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddPicklistDetail";
                // The line always belongs to the picklist that saves it, which is inserted first.
                cm.Parameters.AddWithValue("@Picklist_ID", parent.Id);
                AddParameters(cm);
                // The output parameter is seeded with the current id, which is 0 for a new line,
                // and read back as the new ID after the call.
                cm.Parameters.AddWithValue("@NewID", _id);
                cm.Parameters["@NewID"].Direction = ParameterDirection.Output;

                cm.ExecuteNonQuery();
                // If the procedure leaves @NewID as DBNull, this unboxing cast throws and MarkOld
                // is never reached.
                _id = (int)cm.Parameters["@NewID"].Value;
                // Copied so the line in memory matches the row just written.
                _picklistId = parent.Id;
            }
            // After MarkOld the collection routes this line to Update on later saves.
            MarkOld();
        }

        internal void Update(SqlConnection cn, Picklist parent)
        {
            if (!IsDirty)
                return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdatePicklistDetail";
                // The key goes first, and the picklist id comes from the parent, not from the
                // PicklistId property.
                cm.Parameters.AddWithValue("@ID", _id);
                cm.Parameters.AddWithValue("@Picklist_ID", parent.Id);
                AddParameters(cm);

                cm.ExecuteNonQuery();
            }
            MarkOld();
        }

        private void AddParameters(SqlCommand cm)
        {
            // Every value is sent as it stands, including empty strings and zero ids; nothing is
            // converted to NULL here.
            cm.Parameters.AddWithValue("@LocationID", _locationID);
            cm.Parameters.AddWithValue("@Pricebook_ID", _pricebookId);
            cm.Parameters.AddWithValue("@Pricebook", _pricebook);
            cm.Parameters.AddWithValue("@OEMVendor_ID", _oemvendorId);
            cm.Parameters.AddWithValue("@OEMVendorNumber", _oemVendorNumber);
            cm.Parameters.AddWithValue("@OEMDivision", _oemDivision);
            cm.Parameters.AddWithValue("@ItemNumber", _itemNumber);
            cm.Parameters.AddWithValue("@ItemDescription", _itemDescription);
            cm.Parameters.AddWithValue("@QtyRequest", _qtyRequest);
            cm.Parameters.AddWithValue("@Source", _source);
            cm.Parameters.AddWithValue("@SourceMemo", _sourceMemo);
        }

        /// <summary>
        /// A line that was never saved has no row to delete.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            // There is no dirty check, so every saved line in the deleted list causes one delete
            // call.
            if (this.IsNew)
                return;

            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeletePicklistDetail";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();
            }
            // MarkNew flags the object as new, so saving it again would insert it rather than
            // update it.
            MarkNew();
        }

        #endregion
    }
}
