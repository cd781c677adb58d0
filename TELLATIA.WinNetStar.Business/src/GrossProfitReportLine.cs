/*
 * Holds one account row of the gross profit report: account number and description, plus revenue,
 * cost of goods, gross profit and a percentage, each for a primary and a comparative period. Lines
 * are normally built from a reader row by GetGrossProfitReportLine, which marks them as children
 * already stored; NewGrossProfitReportLine instead creates an unsaved line that carries only an
 * id. Each setter checks permission, ignores an unchanged value and otherwise records the change
 * through PropertyHasChanged. The parent list calls Insert, Update or DeleteSelf with its open
 * connection, and each runs one stored procedure in which empty strings and zero numbers are sent
 * as database nulls.
 */
using System;

using Csla;
using Csla.Data;
using Csla.Validation;
using System.Data.SqlClient;


namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// GrossProfitReportLine (editable child object).
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="GrossProfitReport"/> collection.
    /// </remarks>
    [Serializable]
    public class GrossProfitReportLine : BusinessBase<GrossProfitReportLine>
    {
        #region  Business Properties and Methods

        //declare members
        private int _id;
        /// <summary>
        /// Fields start at 0 or an empty string. The two string fields never hold null: the setters
        /// turn null into empty, and the reader supplies empty for a null column. This matters
        /// because Equals and Length are called on them.
        /// </summary>
        private int _databaseId;
        private string _accountNumber = string.Empty;
        private string _accountDescription = string.Empty;
        private decimal _pRevenue;
        private decimal _pCogs;
        private decimal _pGrossProfit;
        /// <summary>
        /// The percentages are double while the amounts are decimal, matching the GetDouble and
        /// GetDecimal reads in FetchObject.
        /// </summary>
        private double _pPercentage;

        private decimal _cRevenue;
        private decimal _cCogs;
        private decimal _cGrossProfit;
        private double _cPercentage;

        /// <summary>
        /// Gets the Gross Profit Report Line ID.
        /// </summary>
        /// <value>The ID.</value>
        [System.ComponentModel.DataObjectField(true, false)]
        public int Id
        {
            // Id has no setter; only the id constructor and FetchObject set it, and GetIdValue
            // returns the same field.
            get
            {
                // Passing true makes CanReadProperty throw when the current user may not read the
                // property, rather than only returning false.
                CanReadProperty("Id", true);
                return _id;
            }
        }

        /// <summary>
        /// Gets and sets the Gross Profit Report Line Database_ID value.
        /// </summary>
        /// <value>The Database_ID.</value>
        public int DatabaseId
        {
            get
            {
                CanReadProperty("DatabaseId", true);
                return _databaseId;
            }
            set
            {
                CanWriteProperty("DatabaseId", true);
                // Comparing first means that assigning the current value again leaves the object
                // unchanged: no dirty flag, no rule check and no change event.
                if (!_databaseId.Equals(value))
                {
                    _databaseId = value;
                    // PropertyHasChanged marks the object dirty, rechecks the rules for this
                    // property and raises PropertyChanged for data binding.
                    PropertyHasChanged("DatabaseId");
                }
            }
        }

        /// <summary>
        /// Gets and sets the Gross Profit Report Line Account_Number value.
        /// </summary>
        /// <value>The Account_Number.</value>
        public string AccountNumber
        {
            get
            {
                CanReadProperty("AccountNumber", true);
                return _accountNumber;
            }
            set
            {
                CanWriteProperty("AccountNumber", true);
                // Null is stored as an empty string, so setting null on a field that already holds
                // an empty string counts as no change; the save commands later send the empty
                // value as a database null.
                if (value == null) value = string.Empty;
                if (!_accountNumber.Equals(value))
                {
                    _accountNumber = value;
                    // Rechecks the 14-character limit from AddCommonRules; a 15-character value is
                    // still stored, but the object then reports itself invalid.
                    PropertyHasChanged("AccountNumber");
                }
            }
        }
        /// <summary>
        /// Gets and sets the Gross Profit Report Line Account_Description value.
        /// </summary>
        /// <value>The Account_Description.</value>
        public string AccountDescription
        {
            get
            {
                CanReadProperty("AccountDescription", true);
                return _accountDescription;
            }
            set
            {
                CanWriteProperty("AccountDescription", true);
                // Null is handled the same way as for AccountNumber.
                if (value == null) value = string.Empty;
                if (!_accountDescription.Equals(value))
                {
                    _accountDescription = value;
                    // Rechecks the 255-character limit on the description.
                    PropertyHasChanged("AccountDescription");
                }
            }
        }

        /// <summary>
        /// Gets and sets the Gross Profit Report Line primary period Revenue value.
        /// </summary>
        /// <value>The Revenue.</value>
        public decimal PRevenue
        {
            get
            {
                CanReadProperty("PRevenue", true);
                return _pRevenue;
            }
            set
            {
                CanWriteProperty("PRevenue", true);
                // Decimal equality compares numeric value, so setting 10.00 over 10.0 counts as no
                // change and the object stays clean.
                if (!_pRevenue.Equals(value))
                {
                    _pRevenue = value;
                    PropertyHasChanged("PRevenue");
                }
            }
        }
        /// <summary>
        /// Gets and sets the Gross Profit Report Line primary period COGS value.
        /// </summary>
        /// <value>The COGS.</value>
        public decimal PCogs
        {
            get
            {
                CanReadProperty("PCogs", true);
                return _pCogs;
            }
            set
            {
                CanWriteProperty("PCogs", true);
                if (!_pCogs.Equals(value))
                {
                    _pCogs = value;
                    PropertyHasChanged("PCogs");
                }
            }
        }
        /// <summary>
        /// Gets and sets the Gross Profit Report Line primary period Gross Profit value.
        /// </summary>
        /// <value>The Gross Profit.</value>
        public decimal PGrossProfit
        {
            get
            {
                CanReadProperty("PGrossProfit", true);
                return _pGrossProfit;
            }
            set
            {
                // The gross profit is stored as supplied; nothing here derives it from PRevenue
                // and PCogs, so changing either amount does not update it.
                CanWriteProperty("PGrossProfit", true);
                if (!_pGrossProfit.Equals(value))
                {
                    _pGrossProfit = value;
                    PropertyHasChanged("PGrossProfit");
                }
            }
        }
        /// <summary>
        /// Gets and sets the Gross Profit Report Line primary period Percentage value.
        /// </summary>
        /// <value>The Percentage.</value>
        public double PPercentage
        {
            get
            {
                CanReadProperty("PPercentage", true);
                return _pPercentage;
            }
            set
            {
                CanWriteProperty("PPercentage", true);
                // The percentage is likewise stored as supplied rather than computed from the
                // gross profit and revenue.
                if (!_pPercentage.Equals(value))
                {
                    _pPercentage = value;
                    PropertyHasChanged("PPercentage");
                }
            }
        }

        /// <summary>
        /// Gets and sets the Gross Profit Report Line comparative period Revenue value.
        /// </summary>
        /// <value>The Revenue.</value>
        public decimal CRevenue
        {
            get
            {
                CanReadProperty("CRevenue", true);
                return _cRevenue;
            }
            set
            {
                // The comparative-period properties follow the same pattern as the primary ones,
                // and each uses its own name for permission checks and change events.
                CanWriteProperty("CRevenue", true);
                if (!_cRevenue.Equals(value))
                {
                    _cRevenue = value;
                    PropertyHasChanged("CRevenue");
                }
            }
        }
        /// <summary>
        /// Gets and sets the Gross Profit Report Line comparative period COGS value.
        /// </summary>
        /// <value>The COGS.</value>
        public decimal CCogs
        {
            get
            {
                CanReadProperty("CCogs", true);
                return _cCogs;
            }
            set
            {
                CanWriteProperty("CCogs", true);
                if (!_cCogs.Equals(value))
                {
                    _cCogs = value;
                    PropertyHasChanged("CCogs");
                }
            }
        }
        /// <summary>
        /// Gets and sets the Gross Profit Report Line comparative period Gross Profit value.
        /// </summary>
        /// <value>The Gross Profit.</value>
        public decimal CGrossProfit
        {
            get
            {
                CanReadProperty("CGrossProfit", true);
                return _cGrossProfit;
            }
            set
            {
                CanWriteProperty("CGrossProfit", true);
                if (!_cGrossProfit.Equals(value))
                {
                    _cGrossProfit = value;
                    PropertyHasChanged("CGrossProfit");
                }
            }
        }
        /// <summary>
        /// Gets and sets the Gross Profit Report Line comparative period Percentage value.
        /// </summary>
        /// <value>The Percentage.</value>
        public double CPercentage
        {
            get
            {
                CanReadProperty("CPercentage", true);
                return _cPercentage;
            }
            set
            {
                CanWriteProperty("CPercentage", true);
                if (!_cPercentage.Equals(value))
                {
                    _cPercentage = value;
                    PropertyHasChanged("CPercentage");
                }
            }
        }

        /// <summary>
        /// Gets the Id value
        /// </summary>
        protected override object GetIdValue()
        {
            // CSLA uses this value as the object's identity when it compares business objects, so
            // two lines loaded with the same Id compare as the same object.
            return _id;
        }


        /// <summary>
        /// Holds no rules, so only the length limits in AddCommonRules apply.
        /// </summary>
        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            // An empty account number passes this rule; only text longer than 14 characters breaks
            // it.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("AccountNumber", 14));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("AccountDescription", 255));
        }

        protected override void AddBusinessRules()
        {
            // The rules registered here are the ones that ValidationRules.CheckRules evaluates in
            // the constructor and in Fetch.
            AddCommonRules();
            AddCustomRules();
        }

        #endregion
        #region  Factory Methods
        /// <summary>
        /// Factory method. Creates a new <see cref="GrossProfitReportLine"/> child object with the given id.
        /// </summary>
        /// <param name="id">The line id.</param>
        /// <returns>A reference to the created <see cref="GrossProfitReportLine"/> object.</returns>
        internal static GrossProfitReportLine NewGrossProfitReportLine(int id)
        {
            // Creates an unsaved line that carries only the given id; every other field keeps its
            // default value.
            return new GrossProfitReportLine(id);
        }

        /// <summary>
        /// Factory method. Loads a <see cref="GrossProfitReportLine"/> object, based on given parameters.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <returns>A reference to the fetched <see cref="GrossProfitReportLine"/> object.</returns>
        internal static GrossProfitReportLine GetGrossProfitReportLine(SafeDataReader dr)
        {
            // GrossProfitReport.ExecuteFetch calls this once per row, and the reader must already
            // be positioned on that row.
            return new GrossProfitReportLine(dr);
        }

        #endregion

        #region  Constructor

        private GrossProfitReportLine(int id)
        {
            _id = id;

            // Rules are checked immediately, so any rule that the default values break is recorded
            // before the object is returned; with empty strings, both length rules pass.
            ValidationRules.CheckRules();
            // MarkAsChild tells CSLA that this line is saved through its parent list, not on its
            // own.
            MarkAsChild();
        }

        private GrossProfitReportLine(SafeDataReader dr)
        {
            // MarkAsChild runs before Fetch here, so the object is already a child when MarkOld
            // and the rule check run.
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region  Exists, Add, Clone, Update, and Delete
        private void Fetch(SafeDataReader dr)
        {
            // The order matters. Fields are loaded first. MarkOld then clears the new and dirty
            // state the object had when constructed, so an unchanged fetched line is skipped on
            // save. Rules are checked last, against the loaded values.
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            // FetchChildren and UpdateChildren have empty bodies, so a line loads and saves no
            // child objects.
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // Column names must match the result set of the report procedure; a missing column
            // makes the reader throw, while a null value comes back as 0 or an empty string.
            _id = dr.GetInt32("Id");
            _databaseId = dr.GetInt32("Database_ID");
            _accountNumber = dr.GetString("Account_Number");
            _accountDescription = dr.GetString("Account_Description");
            _pRevenue = dr.GetDecimal("PRevenue");
            _pCogs = dr.GetDecimal("PCOGS");
            _pGrossProfit = dr.GetDecimal("PGrossProfit");
            _pPercentage = dr.GetDouble("PPercentage");

            _cRevenue = dr.GetDecimal("CRevenue");
            _cCogs = dr.GetDecimal("CCOGS");
            _cGrossProfit = dr.GetDecimal("CGrossProfit");
            _cPercentage = dr.GetDouble("CPercentage");

        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// Inserts a new <see cref="GrossProfitReportLine"/> object in the database.
        /// </summary>
        /// <param name="cn">The Object connection.</param>
        internal void Insert(SqlConnection cn)
        {
            // Returns without writing anything when the line has no pending changes.
            if (!IsDirty) return;

            ExecuteInsert(cn);
            // MarkOld after the insert clears the new and dirty flags, so a later save of this
            // line runs Update rather than Insert.
            MarkOld();
            UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddGrossProfitReportLine";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {

            // The id sent is the one passed to NewGrossProfitReportLine or loaded by FetchObject;
            // nothing is read back from the procedure after the insert.
            cm.Parameters.AddWithValue("@Id", _id);
            cm.Parameters.AddWithValue("@Database_ID", _databaseId);
            // Empty strings and zero amounts are sent as database nulls. For example, a PRevenue
            // of 0 binds @PRevenue to DBNull; if the procedure later returns that null,
            // SafeDataReader reads it as 0 again.
            if (_accountNumber.Length > 0)
                cm.Parameters.AddWithValue("@Account_Number", _accountNumber);
            else
                cm.Parameters.AddWithValue("@Account_Number", DBNull.Value);
            if (_accountDescription.Length > 0)
                cm.Parameters.AddWithValue("@Account_Description", _accountDescription);
            else
                cm.Parameters.AddWithValue("@Account_Description", DBNull.Value);
            if (_pRevenue != 0)
                cm.Parameters.AddWithValue("@PRevenue", _pRevenue);
            else
                cm.Parameters.AddWithValue("@PRevenue", DBNull.Value);
            if (_pCogs != 0)
                cm.Parameters.AddWithValue("@PCOGS", _pCogs);
            else
                cm.Parameters.AddWithValue("@PCOGS", DBNull.Value);
            if (_pGrossProfit != 0)
                cm.Parameters.AddWithValue("@PGrossProfit", _pGrossProfit);
            else
                cm.Parameters.AddWithValue("@PGrossProfit", DBNull.Value);
            // The same rule applies to percentages: a percentage of exactly 0 is also stored as
            // null.
            if (_pPercentage != 0)
                cm.Parameters.AddWithValue("@PPercentage", _pPercentage);
            else
                cm.Parameters.AddWithValue("@PPercentage", DBNull.Value);

            if (_cRevenue != 0)
                cm.Parameters.AddWithValue("@CRevenue", _cRevenue);
            else
                cm.Parameters.AddWithValue("@CRevenue", DBNull.Value);
            if (_cCogs != 0)
                cm.Parameters.AddWithValue("@CCOGS", _cCogs);
            else
                cm.Parameters.AddWithValue("@CCOGS", DBNull.Value);
            if (_cGrossProfit != 0)
                cm.Parameters.AddWithValue("@CGrossProfit", _cGrossProfit);
            else
                cm.Parameters.AddWithValue("@CGrossProfit", DBNull.Value);
            if (_cPercentage != 0)
                cm.Parameters.AddWithValue("@CPercentage", _cPercentage);
            else
                cm.Parameters.AddWithValue("@CPercentage", DBNull.Value);

        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="GrossProfitReportLine"/> object.
        /// </summary>
        /// <param name="cn">The Object connection.</param>
        internal void Update(SqlConnection cn)
        {
            // A clean line skips both the update and the children step.
            if (!IsDirty) return;

            // The update procedure runs and the object is marked old only when the line itself has
            // changes; the children step after it does nothing.
            if (base.IsDirty)
            {
                ExecuteUpdate(cn);
                MarkOld();
            }
            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateGrossProfitReportLine";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Uses the same parameters and null rules as AddInsertParameters, so a column added to one
        /// list must be added to the other as well.
        /// </summary>
        private void AddUpdateParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Id", _id);
            cm.Parameters.AddWithValue("@Database_ID", _databaseId);
            if (_accountNumber.Length > 0)
                cm.Parameters.AddWithValue("@Account_Number", _accountNumber);
            else
                cm.Parameters.AddWithValue("@Account_Number", DBNull.Value);
            if (_accountDescription.Length > 0)
                cm.Parameters.AddWithValue("@Account_Description", _accountDescription);
            else
                cm.Parameters.AddWithValue("@Account_Description", DBNull.Value);
            if (_pRevenue != 0)
                cm.Parameters.AddWithValue("@PRevenue", _pRevenue);
            else
                cm.Parameters.AddWithValue("@PRevenue", DBNull.Value);
            if (_pCogs != 0)
                cm.Parameters.AddWithValue("@PCOGS", _pCogs);
            else
                cm.Parameters.AddWithValue("@PCOGS", DBNull.Value);
            if (_pGrossProfit != 0)
                cm.Parameters.AddWithValue("@PGrossProfit", _pGrossProfit);
            else
                cm.Parameters.AddWithValue("@PGrossProfit", DBNull.Value);
            if (_pPercentage != 0)
                cm.Parameters.AddWithValue("@PPercentage", _pPercentage);
            else
                cm.Parameters.AddWithValue("@PPercentage", DBNull.Value);

            if (_cRevenue != 0)
                cm.Parameters.AddWithValue("@CRevenue", _cRevenue);
            else
                cm.Parameters.AddWithValue("@CRevenue", DBNull.Value);
            if (_cCogs != 0)
                cm.Parameters.AddWithValue("@CCOGS", _cCogs);
            else
                cm.Parameters.AddWithValue("@CCOGS", DBNull.Value);
            if (_cGrossProfit != 0)
                cm.Parameters.AddWithValue("@CGrossProfit", _cGrossProfit);
            else
                cm.Parameters.AddWithValue("@CGrossProfit", DBNull.Value);
            if (_cPercentage != 0)
                cm.Parameters.AddWithValue("@CPercentage", _cPercentage);
            else
                cm.Parameters.AddWithValue("@CPercentage", DBNull.Value);
        }

        private void UpdateChildren(SqlConnection cn)
        {
        }

        /// <summary>
        /// Self deletes the <see cref="GrossProfitReportLine"/> object from database.
        /// </summary>
        /// <param name="cn">The Object connection.</param>
        internal void DeleteSelf(SqlConnection cn)
        {
            // if we're not dirty then don't update the database
            if (!IsDirty) return;

            // if we're new then don't update the database
            if (this.IsNew) return;

            // The delete procedure receives only @Id, so the row removed is the one matching this
            // object's id.
            ExecuteDelete(cn);
            // MarkNew records that the row no longer exists, so saving the same object again would
            // insert it rather than update it.
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeleteGrossProfitReportLine";
                cm.Parameters.AddWithValue("@Id", _id);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
