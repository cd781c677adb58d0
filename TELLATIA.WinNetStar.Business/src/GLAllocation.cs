/*
 * Holds one general-ledger allocation header and its list of allocation items. It loads and saves
 * both through stored procedures, using one SQL transaction per operation, and computes debit and
 * credit amounts for the items from a profit-and-loss report. CalculateAllocation reads the
 * balances of the "From" items from the report, spreads their total over the other items by
 * percentage, pushes any rounding remainder onto the last item and reports whether debits equal
 * credits. Root saves go through the Csla data portal, while Insert, Update and DeleteSelf serve
 * the case where a GLAllocations list owns this object as a child. Dirty and valid state combine
 * the header and the item list, so a change to any item alone makes the whole object savable.
 */
using System;
using System.ComponentModel;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Linq;
using System.Text;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// GLAllocation (editable root object).<br/>
    /// This is a generated object.
    /// </summary>
    /// <remarks>
    /// This class has no children.
    /// </remarks>
    [Serializable()]
    public class GLAllocation : BusinessBase<GLAllocation>
    {
        #region Business Properties and Methods
        /// <summary>
        /// Gets the sum of allocation.
        /// </summary>
        /// <returns></returns>
        public decimal GetSumOfAllocation()
        {
            // Adds only DebitAmount of each item and ignores CreditAmount, so after
            // CalculateAllocation this is the debit side of the entry.
            decimal sum = 0;

            // Any exception raised while walking the items yields 0 instead of a partial sum.
            try
            {
                foreach (GLAllocationItem _glAllocationItem in GLAllocationItems)
                {
                    sum = sum + _glAllocationItem.DebitAmount;
                }
            }
            catch
            {
                return 0;
            }
            
            return sum;
        }

        /// <summary>
        /// Calculates the allocation.
        /// </summary>
        /// <param name="_profitlossdata">The _profitlossdata.</param>
        /// <returns></returns>
        public bool CalculateAllocation(ProfitLossReport _profitlossdata)
        {
            // sumAllocation collects the report balances of the "From" items. sumToAllocation
            // collects the rounded amounts given to every other item, so their difference is the
            // rounding remainder.
            decimal sumAllocation = 0;
            decimal sumToAllocation = 0;
            
            try
            {
                // The first pass copies each "From" item's current balance from the report line
                // with the same GL account ID onto the item. The second pass then reads the
                // balance from the item.
                foreach (GLAllocationItem _glAllocationItem in GLAllocationItems)
                {
                    // The type is compared as an exact, case-sensitive string. Any other value,
                    // not only "To", is treated as a receiving item in the second pass.
                    if (_glAllocationItem.AllocationType == "From")
                    {
                        // If the lookup throws, or its result cannot be read, the catch below
                        // makes the method return false.
                        ProfitLossReportLine _profitlosscontrol = _profitlossdata.FindByGLAcctID(_glAllocationItem.GLAcctID);
                        sumAllocation = sumAllocation + _profitlosscontrol.BalanceCurrent;
                        _glAllocationItem.CurrentBalance = _profitlosscontrol.BalanceCurrent;
                    }
                }

                foreach (GLAllocationItem _glAllocationItem in GLAllocationItems)
                {
                    if (_glAllocationItem.AllocationType == "From")
                    {
                        // Negating and then testing below zero is the same as CurrentBalance > 0.
                        // A balance of 1000.00 gives Credit 1000.00 and Debit 0, and -200.00 gives
                        // Debit 200.00 and Credit 0. A zero balance takes the else branch with
                        // both amounts at 0.
                        if ((_glAllocationItem.CurrentBalance * -1) < 0)
                        {
                            _glAllocationItem.CreditAmount = Math.Abs(_glAllocationItem.CurrentBalance);
                            _glAllocationItem.DebitAmount = 0;
                        }
                        else
                        {
                            _glAllocationItem.DebitAmount = Math.Abs(_glAllocationItem.CurrentBalance);
                            _glAllocationItem.CreditAmount = 0;
                        }
                    }
                    else
                    {
                        // AllocationPercentage is applied as a plain multiplier, so a quarter
                        // share is 0.25, not 25. Each share is rounded to cents with midpoints
                        // away from zero: 1000.00 * 0.3333333 = 333.3333333 becomes 333.33, so
                        // three such items give sumToAllocation 999.99.
                        decimal dollars = Decimal.Round(sumAllocation * _glAllocationItem.AllocationPercentage, 2, MidpointRounding.AwayFromZero);
                        sumToAllocation = sumToAllocation + dollars;
                        // A positive share is posted as a debit, the opposite side from a positive
                        // "From" balance, so the receiving debits offset the "From" credits.
                        if (dollars < 0)
                        {
                            _glAllocationItem.CreditAmount = Math.Abs(dollars);
                            _glAllocationItem.DebitAmount = 0;
                        }
                        else
                        {
                            _glAllocationItem.DebitAmount = Math.Abs(dollars);
                            _glAllocationItem.CreditAmount = 0;
                        }

                    }
                }

                // Rounding can leave the shares short or over. In the three-way example,
                // difference = 999.99 - 1000.00 = -0.01. The remainder always goes to the last
                // item in list order, whatever its type.
                if (sumAllocation != sumToAllocation)
                {
                    decimal difference = sumToAllocation - sumAllocation;
                    // Reached only when the sums differ, which cannot happen for an empty list
                    // because both sums are then 0, so Count - 1 is not -1 here.
                    int x = GLAllocationItems.Count - 1;
                    GLAllocationItem _glAllocationItem = GLAllocationItems[x];
                    // The side to correct is chosen by whether the last item has a debit. On the
                    // debit side, a negative difference raises the debit, so 333.33 becomes 333.34
                    // and debits reach 1000.00, while a positive difference lowers it. On the
                    // credit side the signs flip: a -1000.00 balance split as three -333.33
                    // credits gives difference +0.01, which raises the last credit to 333.34.
                    if (_glAllocationItem.DebitAmount > 0)
                    {
                        if (difference < 0)
                        {
                            _glAllocationItem.DebitAmount = _glAllocationItem.DebitAmount + Math.Abs(difference);
                        }
                        else
                        {
                            _glAllocationItem.DebitAmount = _glAllocationItem.DebitAmount - Math.Abs(difference);
                        }
                    }
                    else
                    {
                        if (difference < 0)
                        {
                            _glAllocationItem.CreditAmount = _glAllocationItem.CreditAmount - Math.Abs(difference);
                        }
                        else
                        {
                            _glAllocationItem.CreditAmount = _glAllocationItem.CreditAmount + Math.Abs(difference);
                        }
                    }

                }

                // Final check over every item after the correction. In the example, the 1000.00
                // "From" credit meets 333.33 + 333.33 + 333.34 in debits and the method returns
                // true.
                decimal sumDebit = 0;
                decimal sumCredit = 0;
                foreach (GLAllocationItem _glAllocationItem in GLAllocationItems)
                {
                    sumDebit = sumDebit + _glAllocationItem.DebitAmount;
                    sumCredit = sumCredit + _glAllocationItem.CreditAmount;
                }

                if (sumDebit != sumCredit)
                {
                    return false;
                }

            }
            
            catch
            {
                // On any exception the method reports false, but balances and amounts already
                // written to items stay as they are.
                return false;
            }

            return true;
            
        }
        /// <summary>
        /// Standard method for accessing broken rules.
        /// </summary>
        public string BrokenRules
        {
            get
            {
                // Builds one text from the header's broken-rule descriptions, each followed by a
                // newline, then appends each item's BrokenRules text in list order. A fully valid
                // object gives an empty string.
                StringBuilder sb = new StringBuilder();

                foreach (Csla.Validation.BrokenRule b in BrokenRulesCollection)
                {
                    sb.Append(b.Description + Environment.NewLine);
                }

                foreach (GLAllocationItem child in _gLAllocationItems)
                {
                    sb.Append(child.BrokenRules);
                }

                return sb.ToString();
            }
        }
        /// <summary>
        /// Gets or sets the selected.
        /// </summary>
        /// <value>The selected.</value>
        public bool Selected
        {
            // Not marked dirty, not validated and not saved. Its only effect here is that
            // ExecuteUpdate keeps the existing LastModifiedDate while it is true.
            get { return _selected; }
            set { _selected = value;}
        }

        /// <summary>
        /// Gets or sets the name of the location.
        /// </summary>
        /// <value>The name of the location.</value>
        public string LocationName
        {
            // Filled from the Location_Name column on fetch. Setting it does not mark the object
            // dirty, and it is never written to the database.
            get { return _locationName;}
            set { _locationName = value;}
        }
        /// <summary>
        /// Gets the GLAllocation ID.
        /// </summary>
        /// <value>The GLAllocation ID value.</value>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            // Read-only. Set from the ID column on fetch or from the @NewID output after an
            // insert, and 0 for an object never saved.
            get { return _id; }
        }

        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        /// <value>The Name value.</value>
        public string Name
        {
            get { return _name; }
            set
            {
                // Null is stored as an empty string, so the field is never null for the Equals
                // call. PropertyHasChanged runs only on a real change, which marks the object
                // dirty and rechecks the rules for Name.
                if (value == null) value = string.Empty;
                if (!_name.Equals(value))
                {
                    _name = value;
                    PropertyHasChanged("Name");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Location ID.
        /// </summary>
        /// <value>The Location ID value.</value>
        public int LocationID
        {
            get { return _locationID; }
            set
            {
                // Assigning the same value leaves the object clean, because PropertyHasChanged is
                // skipped.
                if (!_locationID.Equals(value))
                {
                    _locationID = value;
                    PropertyHasChanged("LocationID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Description.
        /// </summary>
        /// <value>The Description value.</value>
        public string Description
        {
            get { return _description; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Last Modified By.
        /// </summary>
        /// <value>The Last Modified By value.</value>
        public string LastModifiedBy
        {
            get { return _lastModifiedBy; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_lastModifiedBy.Equals(value))
                {
                    _lastModifiedBy = value;
                    PropertyHasChanged("LastModifiedBy");
                }
            }
        }

        /// <summary>
        /// Gets the Last Modified Date.
        /// </summary>
        /// <value>The Last Modified Date.</value>
        public DateTime LastModifiedDate
        {
            // Read-only date view. LastModifiedDateString is the settable form and the one the
            // required rule checks.
            get { return _lastModifiedDate.Date; }
        }

        /// <summary>
        /// Gets or sets the Last Modified Date as a string.
        /// </summary>
        /// <value>The Last Modified Date value.</value>
        public string LastModifiedDateString
        {
            get { return _lastModifiedDate.Text; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_lastModifiedDate.Equals(value))
                {
                    // Setting Text makes the SmartDate parse the string into its date.
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        /// <summary>
        /// Gets the Last Used.
        /// </summary>
        /// <value>The Last Used.</value>
        public DateTime LastUsed
        {
            // Starts as an empty SmartDate and changes only through LastUsedString or a fetch.
            get { return _lastUsed.Date; }
        }

        /// <summary>
        /// Gets or sets the Last Used as a string.
        /// </summary>
        /// <value>The Last Used value.</value>
        public string LastUsedString
        {
            get { return _lastUsed.Text; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_lastUsed.Equals(value))
                {
                    _lastUsed.Text = value;
                    PropertyHasChanged("LastUsedString");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Inactive.
        /// </summary>
        /// <value>The Inactive value.</value>
        public bool Inactive
        {
            get { return _inactive; }
            set
            {
                if (!_inactive.Equals(value))
                {
                    _inactive = value;
                    PropertyHasChanged("Inactive");
                }
            }
        }

        /// <summary>
        /// Gets the GL Allocation Items.
        /// </summary>
        /// <value>The GL Allocation Items.</value>
        public GLAllocationItems GLAllocationItems
        {
            // Returns the live child list. A fetch replaces the list object, so a reference taken
            // before the fetch points at the old list.
            get { return _gLAllocationItems; }
        }
        #endregion

        #region Validation Rules
        /// <summary>
        /// Gets a value indicating whether this instance is valid.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is valid; otherwise, <c>false</c>.
        /// </value>
        public override bool IsValid
        {
            get
            {
                // Valid only if the header's own rules and the item list both pass, so Csla
                // refuses to save while any item is invalid.
                return (base.IsValid && _gLAllocationItems.IsValid);
            }
        }
        /// <summary>
        /// Gets a value indicating whether this instance is dirty.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is dirty; otherwise, <c>false</c>.
        /// </value>
        public override bool IsDirty
        {
            get
            {
                // Dirty if either the header or the list changed. The update paths then use
                // base.IsDirty to decide whether the header row itself needs writing.
                return (base.IsDirty || _gLAllocationItems.IsDirty);
            }
        }
        /// <summary>
        /// Gets the id value.
        /// </summary>
        /// <returns></returns>
        protected override object GetIdValue()
        {
            // Csla uses this value as the object's identity, and every unsaved object returns 0.
            return _id;
        }

        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            // Name and LastModifiedBy are required and limited to 50 characters. Description is
            // optional but limited to 50, and LastModifiedDateString is required. These rules run
            // on CheckRules and whenever PropertyHasChanged names the property.
            ValidationRules.AddRule(CommonRules.StringRequired, "Name");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Name", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));  
            ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
        }

        /// <summary>
        /// Allows the set up of simple business rules and scehma rules such as read/write and max length
        /// </summary>
        protected override void AddBusinessRules()
        {
            // AddCustomRules is empty, so only the common rules apply.
            AddCommonRules();
            AddCustomRules();
        }
        #endregion

        #region Fields
        int _id;
        int _locationID;
        bool _inactive;
        bool _selected;
        string _name = string.Empty;
        string _description = string.Empty;
        /// <summary>
        /// A new object starts with the current user as modifier and the current time as
        /// modification date, so both required rules pass without input.
        /// </summary>
        string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
        SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
        /// <summary>
        /// false means an empty value counts as the latest possible date. While empty, DBValue
        /// sends DBNull.
        /// </summary>
        SmartDate _lastUsed = new SmartDate(false);
        string _locationName = string.Empty;
        /// <summary>
        /// Every object starts with an empty child list, so the item loops never meet a null list
        /// before a fetch.
        /// </summary>
        GLAllocationItems _gLAllocationItems = GLAllocationItems.NewGLAllocationItems();
        #endregion

        #region Factory Methods
        /// <summary>
        /// Private so that callers go through the factory methods below.
        /// </summary>
        private GLAllocation()
        {
            /* require use of factory methods */
        }
        /// <summary>
        /// Factory method. Creates a new <see cref="GLAllocation"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="GLAllocation"/> object.</returns>
        public static GLAllocation NewGLAllocation()
        {
            // Runs DataPortal_Create locally because of RunLocal. It only checks rules against the
            // field defaults, so a new object starts with Name flagged as required.
            return DataPortal.Create<GLAllocation>();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="GLAllocation"/> object, based on given parameters.
        /// </summary>
        /// <returns>A reference to the fetched <see cref="GLAllocation"/> object.</returns>
        public static GLAllocation GetGLAllocation(int id)
        {
            // Ends in DataPortal_Fetch with the id wrapped in Criteria.
            return DataPortal.Fetch<GLAllocation>(new Criteria(id));
        }

        
        /// <summary>
        /// Factory method. Deletes a <see cref="GLAllocation"/> object, based on given parameters.
        /// </summary>
        /// <param name="id">The Id parameter of the GLAllocation to be deleted.</param>
        public static void DeleteGLAllocation(int id)
        {
            // Deletes by id without loading the object, through DataPortal_Delete.
            DataPortal.Delete(new Criteria(id));
        }

        /// <summary>
        /// For a parent list creating an entry. Marked as child, it is saved through Insert or
        /// Update inside the parent's transaction rather than on its own.
        /// </summary>
        internal static GLAllocation NewGLAllocationChild()
        {
            GLAllocation _gLAllocation = new GLAllocation();
            _gLAllocation.ValidationRules.CheckRules();
            _gLAllocation.MarkAsChild();
            return _gLAllocation;
        }

        /// <summary>
        /// Builds a child from the reader's current row. MarkAsChild comes before Fetch, and no
        /// item rows are read here, so the item list stays empty.
        /// </summary>
        internal static GLAllocation GetGLAllocation(SafeDataReader dr)
        {
            GLAllocation _gLAllocation = new GLAllocation();
            _gLAllocation.MarkAsChild();
            _gLAllocation.Fetch(dr);
            return _gLAllocation;
        }
        #endregion

        #region Data Access
        /// <summary>
        /// Initializes a new instance of the <see cref="GLAllocation"/> class.
        /// This method is internal so it is used for loading from SQL.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            // Only checks rules, so the broken-rule state reflects the field defaults.
            ValidationRules.CheckRules();
        }
        /// <summary>
        /// Carries the id through the data portal, and must be serializable for Csla to pass it to
        /// a data portal server.
        /// </summary>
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
            // Wraps the read in a transaction. Any error rolls back and is rethrown to the caller
            // of GetGLAllocation.
            using (var connection = new System.Data.SqlClient.SqlConnection(Database.WinNetStarAppConnection))
            {
                connection.Open();
                var transaction = connection.BeginTransaction();
                try
                {
                    ExecuteFetch(transaction, criteria);
                    transaction.Commit();
                }
                catch
                {
                    transaction.Rollback();
                    throw;
                }
                finally
                {
                    if (connection != null){ connection.Dispose();}
                }
            }
        }


        private void ExecuteFetch(System.Data.SqlClient.SqlTransaction tr, Criteria criteria)
        {
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                // The procedure returns two result sets: the header row first, then the item rows.
                cm.CommandText = "GetGeneralLedgerAllocationsByID";
                 cm.Parameters.AddWithValue("@ID",criteria.Id);

                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    dr.Read();
                    FetchObject(dr);
                    // Rules are checked after the header fields load and before the items, so
                    // header broken rules reflect the stored values.
                    ValidationRules.CheckRules();
                    // Must follow FetchObject: it advances the reader to the second result set and
                    // rebuilds the item list from every row there.
                    FetchChildren(dr);
                }
            }
        }

        /// <summary>
        /// Inserts a new GLAllocation object in the database.
        /// </summary>
        /// <remarks>
        /// This method is internal so it is used for loading from SQL.
        /// </remarks>
        protected override void DataPortal_Insert()
        {
            using (var connection = new System.Data.SqlClient.SqlConnection(Database.WinNetStarAppConnection))
            {
                connection.Open();
                var transaction = connection.BeginTransaction();
                try
                {
                    // The header is written first, so this object holds the new id from @NewID
                    // before UpdateChildren hands it to the item list. Both writes share one
                    // transaction, so a failing item also rolls back the header.
                    ExecuteInsert(transaction, null);
                    UpdateChildren(transaction);
                    transaction.Commit();
                }
                catch
                {
                    transaction.Rollback();
                    throw;
                }
                finally
                {
                    if (connection != null) { connection.Dispose(); }
                }
            }
        }

        /// <summary>
        /// Updates in the database all changes made to the GLAllocation object.
        /// </summary>
        /// <remarks>
        /// This method is internal so it is used for loading from SQL.
        /// </remarks>
        protected override void DataPortal_Update()
        {
            using (var connection = new System.Data.SqlClient.SqlConnection(Database.WinNetStarAppConnection))
            {
                connection.Open();
                var transaction = connection.BeginTransaction();
                try
                {
                    // Only the header's own dirtiness decides the header update. The items are
                    // always passed to UpdateChildren.
                    if (base.IsDirty)
                    {
                        ExecuteUpdate(transaction, null);
                    }
                    UpdateChildren(transaction);
                    transaction.Commit();
                }
                catch
                {
                    transaction.Rollback();
                    throw;
                }
                finally
                {
                    if (connection != null) { connection.Dispose(); }
                }
            }
        }

        /// <summary>
        /// Self deletes the GLAllocation object from database.
        /// </summary>
        protected override void DataPortal_DeleteSelf()
        {
            // Deletes by the current _id.
            DataPortal_Delete(new Criteria(_id));
        }

        /// <summary>
        /// Deletes data from the database.
        /// </summary>
        private void DataPortal_Delete(Criteria criteria)
        {
            using (var connection = new System.Data.SqlClient.SqlConnection(Database.WinNetStarAppConnection))
            {
                connection.Open();
                var transaction = connection.BeginTransaction();
                try
                {
                    ExecuteDelete(transaction, criteria);
                    transaction.Commit();
                }
                catch
                {
                    transaction.Rollback();
                    throw;
                }
                finally
                {
                    if (connection != null) { connection.Dispose(); }
                }
            }
        }
        private void ExecuteDelete(System.Data.SqlClient.SqlTransaction tr, Criteria criteria)
        {
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeleteGeneralLedgerAllocation";
                 cm.Parameters.AddWithValue("@ID",criteria.Id);
                cm.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Child-path load: sets the fields, marks the object old so a later save updates rather
        /// than inserts, then checks rules.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
        }

        private void FetchObject(SafeDataReader dr)
        {
            // SafeDataReader returns empty values such as 0 or "" for database NULLs, so nullable
            // columns load without failing.
            _id = dr.GetInt32("ID");
            _name = dr.GetString("Name");
            _locationID = dr.GetInt32("LocationID");
            _locationName = dr.GetString("Location_Name");
            _description = dr.GetString("Description");
            _lastModifiedBy = dr.GetString("LastModifiedBy");
            // Passing each date's current EmptyIsMin keeps its empty-value meaning across the
            // load.
            _lastModifiedDate = dr.GetSmartDate("LastModifiedDate", _lastModifiedDate.EmptyIsMin);
            _lastUsed = dr.GetSmartDate("LastUsed", _lastUsed.EmptyIsMin);
            _inactive = dr.GetBoolean("Inactive");
        }

        private void FetchChildren(SafeDataReader dr)
        {
            dr.NextResult();
            _gLAllocationItems = GLAllocationItems.GetGLAllocationItems(dr);
        }

        internal void Insert(System.Data.SqlClient.SqlTransaction tr, GLAllocations parent)
        {
            // An unchanged child is skipped. After the header row is inserted, the object is
            // marked old before its items are written with this object as their parent.
            if (!IsDirty)
            {
                return;
            }
            ExecuteInsert(tr, parent);
            MarkOld();
            UpdateChildren(tr);
        }
 

        private void ExecuteInsert(System.Data.SqlClient.SqlTransaction tr, GLAllocations parent)
        {
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddGeneralLedgerAllocation";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // The generated id comes back through the output parameter, which makes Id valid
                // after the insert.
                _id = (int)cm.Parameters["@NewID"].Value;
            }
        }

        private void AddInsertParameters(System.Data.SqlClient.SqlCommand cm, GLAllocations parent)
        {

            cm.Parameters.AddWithValue("@Name",_name);
            cm.Parameters.AddWithValue("@LocationID",_locationID);
            // An empty Description is sent as DBNull, so a blank entry is stored as NULL.
            if (_description.Length > 0)
                {cm.Parameters.AddWithValue("@Description",_description);}
                else
                {cm.Parameters.AddWithValue("@Description",DBNull.Value);}

            cm.Parameters.AddWithValue("@LastModifiedBy",_lastModifiedBy);
            cm.Parameters.AddWithValue("@LastModifiedDate",_lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@LastUsed",_lastUsed.DBValue);
            // Only true is sent as a value. False goes as DBNull, so the procedure receives NULL
            // for an active allocation.
            if (_inactive == true)
                {cm.Parameters.AddWithValue("@Inactive",_inactive);}
                else
                {cm.Parameters.AddWithValue("@Inactive",DBNull.Value);}

            cm.Parameters.AddWithValue("@NewID",_id);
            // Output direction lets ExecuteInsert read the generated id after ExecuteNonQuery.
            cm.Parameters["@NewID"].Direction = System.Data.ParameterDirection.Output;
        }


        /// <summary>
        /// Updates the object in database. This method is internal so it
        /// is used for loading from SQL.
        /// </summary>
        internal void Update(System.Data.SqlClient.SqlTransaction tr, GLAllocations parent)
        {
            // Returns when neither header nor items changed. Otherwise it writes the header only
            // if the header itself changed, then always passes the items on.
            if (!IsDirty)
            {
                return;
            }
            if (base.IsDirty)
            {
                ExecuteUpdate(tr, parent);
                MarkOld();
            }
            UpdateChildren(tr);
        }
 

        private void ExecuteUpdate(System.Data.SqlClient.SqlTransaction tr,GLAllocations parent)
        {
            // Every update records the current user. The modification date is refreshed only when
            // Selected is false.
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            if (!_selected)
            { _lastModifiedDate = new SmartDate(System.DateTime.Now); }
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateGeneralLedgerAllocation";
                AddUpdateParameters(cm,parent );
                cm.ExecuteNonQuery();
            }
        }
        
        private void AddUpdateParameters(System.Data.SqlClient.SqlCommand cm, GLAllocations parent)
        {
            // Same values as the insert without @NewID, with @ID selecting the row. Description
            // and Inactive use the same DBNull mapping.
            cm.Parameters.AddWithValue("@ID",_id);
            cm.Parameters.AddWithValue("@Name",_name);
            cm.Parameters.AddWithValue("@LocationID",_locationID);
            if (_description.Length > 0)
                {cm.Parameters.AddWithValue("@Description",_description);}
                else
                {cm.Parameters.AddWithValue("@Description",DBNull.Value);}
            cm.Parameters.AddWithValue("@LastModifiedBy",_lastModifiedBy);
            cm.Parameters.AddWithValue("@LastModifiedDate",_lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@LastUsed",_lastUsed.DBValue);
            if (_inactive == true)
                { cm.Parameters.AddWithValue("@Inactive", _inactive); }
                else
                { cm.Parameters.AddWithValue("@Inactive", DBNull.Value); }
        }

        private void UpdateChildren(System.Data.SqlClient.SqlTransaction tr)
        {
            // The list first deletes items in its DeletedList and clears it, then inserts new
            // items and updates existing ones, all in the same transaction.
            _gLAllocationItems.Update(tr, this);
        }

        

        internal void DeleteSelf(System.Data.SqlClient.SqlTransaction tr)
        {
            // A clean object returns here without deleting, and so does a new one below.
            if (!IsDirty)
            {
                return;
            }
            // if we're new then don't update.
            if (IsNew)
            {
                return;
            }

            // After the delete the object is marked new, so saving it again would insert a fresh
            // row.
            ExecuteDelete(tr, new Criteria(_id));
            // mark ourself as new
            MarkNew();
        }

        #endregion
    }
}
