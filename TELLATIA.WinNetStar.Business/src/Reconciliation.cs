using System;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using Csla;
using Csla.Data;
using Csla.Validation;
using Csla.Security;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// Reconciliation (editable child object).<br/>
	/// This is a generated <see cref="Reconciliation"/> business object.
	/// </summary>
	/// <remarks>
	/// This class holds a <see cref="ReconDetails"/> collection.
	/// </remarks>
	[Serializable]
	public class Reconciliation : BusinessBase<Reconciliation>
	{
		#region Business Methods

      private int _reconID;
      private int _documentID;
      private int _gLAccountID;
      private decimal _begBalance;
      private decimal _endBalance;
      private decimal _netActivity;
      private decimal _selectedAmount;

		/// <summary>
      /// Gets a string indicating if there are broken rules
      /// in this object and all of its child objects.
		/// </summary>
      public string BrokenRules
      {
         get
         {
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            foreach (Csla.Validation.BrokenRule b in this.BrokenRulesCollection)
               result.Append(b.Description + Environment.NewLine);
            // Child rules are read straight from each line's own collection, so lines waiting in
            // the list's deleted set are not reported.
            foreach (ReconDetail p in this.Details)
               foreach (Csla.Validation.BrokenRule b in p.BrokenRulesCollection)
                  result.Append(b.Description + Environment.NewLine);

            return result.ToString();
         }
      }

		/// <summary>
		/// Gets the Recon ID.
		/// </summary>
		/// <value>The Recon ID.</value>
    [System.ComponentModel.DataObjectField(true, true)]
    public int ReconID
		{
			get
      {
            CanReadProperty("ReconID", true);
            return _reconID;
      }
		}

		/// <summary>
		/// Gets or sets the DocumentID value.
		/// </summary>
		/// <value>The document I.</value>
    public int DocumentID
		{
      get
      {
            CanReadProperty("DocumentID", true);
            return _documentID;
      }
      set
      {
            CanWriteProperty("DocumentID", true);
            if (!_documentID.Equals(value))
            {
               _documentID = value;
               PropertyHasChanged("DocumentID");
            }
      }
		}

		/// <summary>
		/// Gets or sets the GLAccountID value.
		/// </summary>
		/// <value>The GL account I.</value>
    public int GLAccountID
		{
      get
      {
            CanReadProperty("GLAccountID", true);
            return _gLAccountID;
      }
      set
      {
            CanWriteProperty("GLAccountID", true);
            if (!_gLAccountID.Equals(value))
            {
               _gLAccountID = value;
               PropertyHasChanged("GLAccountID");
            }
      }
		}

        /// <summary>
		/// Gets or sets the GLAccountDesc value.
		/// </summary>
		/// <value>The GL account desc.</value>
        public string GLAccountDesc
		{
            get
            {
                CanReadProperty("GLAccountDesc", true);
                return _gLAccountDesc;
            }
            set
            {
                CanWriteProperty("GLAccountDesc", true);
                if (value == null) value = string.Empty;
                if (!_gLAccountDesc.Equals(value))
                {
                    _gLAccountDesc = value;
                    PropertyHasChanged("GLAccountDesc");
                }
            }
        }

		/// <summary>
		/// Gets or sets the StatementEndDate value.
		/// </summary>
		/// <value>The statement end date.</value>
    public DateTime StatementEndDate
		{
			get
			{
            CanReadProperty("StatementEndDate", true);
            return _statementEndDate.Date;
			}
			set
			{
            CanWriteProperty("StatementEndDate", true);
            // The date is compared without its time part, so assigning the same day with a
            // different time raises no change.
            if (!_statementEndDate.Date.Equals(value))
            {
               _statementEndDate = new SmartDate(value);
               PropertyHasChanged("StatementEndDate");
            }
			}
		}

		/// <summary>
		/// Gets or sets the local StatementEndDate string value.
		/// </summary>
		/// <value>The statement end date string.</value>
    public string StatementEndDateString
		{
			get
			{
            CanReadProperty("StatementEndDateString", true);
            return _statementEndDate.Text;
			}
			set
			{
            CanWriteProperty("StatementEndDateString", true);
            if (value == null) value = string.Empty;
            // SmartDate is compared to the raw text, so an empty string is treated as matching an
            // empty date and no change is raised.
            if (!_statementEndDate.Equals(value))
            {
               _statementEndDate.Text = value;
               PropertyHasChanged("StatementEndDateString");
            }
			}
		}

		/// <summary>
		/// Gets or sets the FinishedDate value.
		/// </summary>
		/// <value>The finished date.</value>
    public DateTime FinishedDate
		{
			get
			{
            CanReadProperty("FinishedDate", true);
            return _finishedDate.Date;
			}
			set
			{
            CanWriteProperty("FinishedDate", true);
            if (!_finishedDate.Date.Equals(value))
            {
               _finishedDate = new SmartDate(value);
               PropertyHasChanged("FinishedDate");
            }
			}
		}

		/// <summary>
		/// Gets or sets the local FinishedDate string value.
		/// </summary>
		/// <value>The finished date string.</value>
    public string FinishedDateString
		{
			get
			{
            CanReadProperty("FinishedDateString", true);
            return _finishedDate.Text;
			}
			set
			{
            CanWriteProperty("FinishedDateString", true);
            if (value == null) value = string.Empty;
            if (!_finishedDate.Equals(value))
            {
               _finishedDate.Text = value;
               PropertyHasChanged("FinishedDateString");
            }
			}
		}

		/// <summary>
		/// Gets or sets the BegBalance value.
		/// </summary>
		/// <value>The beg balance.</value>
    public decimal BegBalance
		{
      get
      {
            CanReadProperty("BegBalance", true);
            return _begBalance;
      }
      set
      {
            CanWriteProperty("BegBalance", true);
            if (!_begBalance.Equals(value))
            {
               _begBalance = value;
               PropertyHasChanged("BegBalance");
            }
      }
		}

		/// <summary>
		/// Gets or sets the EndBalance value.
		/// </summary>
		/// <value>The end balance.</value>
    public decimal EndBalance
		{
      get
      {
            CanReadProperty("EndBalance", true);
            return _endBalance;
      }
      set
      {
            CanWriteProperty("EndBalance", true);
            if (!_endBalance.Equals(value))
            {
               _endBalance = value;
               PropertyHasChanged("EndBalance");
            }
      }
		}

		/// <summary>
		/// Gets or sets the NetActivity value.
		/// </summary>
		/// <value>The net activity.</value>
    public decimal NetActivity
		{
      get
      {
            CanReadProperty("NetActivity", true);
            // The value is always worked out from the balances, never read from _netActivity, so
            // setting NetActivity only changes what is saved. For example, BegBalance 1,000.00 and
            // EndBalance 1,250.00 give 250.00.
            return _endBalance - _begBalance;
      }
      set
      {
            CanWriteProperty("NetActivity", true);
            // The setter compares against the stored field, not the computed getter, so it can
            // mark the object dirty even when the getter's result would not change.
            if (!_netActivity.Equals(value))
            {
               _netActivity = value;
               PropertyHasChanged("NetActivity");
            }
      }
		}

		/// <summary>
		/// Gets or sets the SelectedAmount value.
		/// </summary>
		/// <value>The selected amount.</value>
    public decimal SelectedAmount
		{
      get
      {
            CanReadProperty("SelectedAmount", true);
            decimal retVal = 0;
            // Only lines flagged as selected are summed; an empty list gives 0. Lines 40.00
            // (selected), 15.00 (not) and 60.00 (selected) give 100.00.
            foreach (ReconDetail p in _details)
                if (p.IsSelected)
                    retVal += p.Amount;
            return retVal;
      }
      set
      {
            CanWriteProperty("SelectedAmount", true);
            // The setter writes only the stored field that is saved; reading SelectedAmount always
            // recomputes it from the lines.
            if (!_selectedAmount.Equals(value))
            {
               _selectedAmount = value;
               PropertyHasChanged("SelectedAmount");
            }
      }
		}

		/// <summary>
      /// Returns the difference between the net activity and the selected amount.
      /// This should be 0 when the reconciliation is balanced.
		/// </summary>
		/// <value>The difference.</value>
    public decimal Difference
		{
      get
      {
            // Zero means the selected lines account for the whole balance movement. With net
            // activity 250.00 and 100.00 selected, the difference is 150.00.
            return this.NetActivity - this.SelectedAmount;
		}
    }

		/// <summary>
		/// Gets or sets the LastModifiedBy value.
		/// </summary>
		/// <value>The last modified by.</value>
    public string LastModifiedBy
		{
			get
			{
            CanReadProperty("LastModifiedBy", true);
            return _lastModifiedBy;
			}
			set
			{
            CanWriteProperty("LastModifiedBy", true);
				if (value == null) value = string.Empty;
            if (!_lastModifiedBy.Equals(value))
            {
					_lastModifiedBy = value;
               PropertyHasChanged("LastModifiedBy");
            }
			}
		}

		/// <summary>
		/// Gets the LastModifiedDate value.
		/// </summary>
		/// <value>The last modified date.</value>
    public DateTime LastModifiedDate
		{
			get
			{
            CanReadProperty("LastModifiedDate", true);
            return _lastModifiedDate.Date;
			}
		}

		/// <summary>
		/// Gets or sets the local LastModifiedDate string value.
		/// </summary>
		/// <value>The last modified date string.</value>
    public string LastModifiedDateString
		{
			get
			{
            CanReadProperty("LastModifiedDateString", true);
            return _lastModifiedDate.Text;
			}
			set
			{
            CanWriteProperty("LastModifiedDateString", true);
            if (value == null) value = string.Empty;
            if (!_lastModifiedDate.Equals(value))
            {
               _lastModifiedDate.Text = value;
               PropertyHasChanged("LastModifiedDateString");
            }
			}
		}

     /// <summary>
     /// Gets the Details ("parent load" child property).
     /// </summary>
     /// <value>The Details.</value>
           public ReconDetails Details
           {
              get
              {
                     CanReadProperty("Details", true);
                     return _details;
              }
           }

       /// <summary>
       /// Gets a value indicating whether this <see cref="Reconciliation" /> is valid.
       /// </summary>
       /// <value><c>true</c> if valid; otherwise, <c>false</c>.</value>
       public override bool IsValid
       {
           get
           {
               // A child list with broken rules makes the whole reconciliation invalid, even when
               // its own fields pass.
               return base.IsValid && _details.IsValid;
           }
       }

       /// <summary>
       /// Gets a value indicating whether this <see cref="Reconciliation" /> is dirty.
       /// </summary>
       /// <value><c>true</c> if dirty; otherwise, <c>false</c>.</value>
       public override bool IsDirty
       {
           get
           {
               // A change to any line makes the reconciliation dirty, so the save path still
               // reaches the lines when its own fields are unchanged.
               return base.IsDirty || _details.IsDirty;
           }
       }

       /// <summary>
       /// Returns a value indicating the unique identity
       /// of this object.
       /// </summary>
       /// <returns>A value indicating the unique identity
       /// of this object.</returns>
       protected override object GetIdValue()
       {
           return _reconID;
       }

		#endregion //Business Methods

		#region Validation Rules

       /// <summary>
       /// Custom rules.
       /// </summary>
       private void AddCustomRules()
       {
		}
       /// <summary>
       /// The common rules.
       /// </summary>
		private void AddCommonRules()
		{
            // These are the rules AddBusinessRules registers; StatementEndDateString,
            // LastModifiedBy and LastModifiedDateString must not be empty.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("GLAccountDesc", 255));
         ValidationRules.AddRule(CommonRules.StringRequired, "StatementEndDateString");
         ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
         ValidationRules.AddRule(CommonRules.StringRequired, "LastModifiedDateString");
		}

       /// <summary>
       /// Used by CSLA to add any shared business rules for this class.
       /// </summary>
		protected override void AddBusinessRules()
		{
			AddCommonRules();
			AddCustomRules();
		}
       /// <summary>
       /// Used by CSLA to add any authorization rules for this class.
       /// </summary>
		protected override void AddAuthorizationRules()
		{
		}

       /// <summary>
       /// Factory to create a new object.
       /// </summary>
       /// <returns></returns>
       internal static Reconciliation NewReconciliation()
       {
           return new Reconciliation();

       }
       /// <summary>
       /// Factory to fetch an existing object.
       /// </summary>
       /// <param name="dr">The dr.</param>
       /// <returns></returns>
       internal static Reconciliation GetReconciliation(SafeDataReader dr)
       {
           return new Reconciliation(dr);

       }

       #region Business Methods

       /// <summary>
       /// Retrieve a ReconDetail object from this
       /// Reconciliation, given the TransactionDetailID.
       /// </summary>
       /// <param name="transID">TransactionDetailID of the ReconDetail
       /// object to retrieve.</param>
       /// <returns>The retrieved ReconDetail object. If the
       /// TransactionDetailID doesn't exist, then null is returned.</returns>
       public ReconDetail GetDetailByTransID(int transID)
       {
           foreach (ReconDetail p in _details)
               if (p.TransactionDetailID == transID)
                   return p;

           return null;
       }


       /// <summary>
       /// Reset the child ReconDetail object list.
       /// </summary>
       /// <returns></returns>
       public void ResetDetails()
       {
           // Lines are removed from the end so the remaining indexes stay valid. Removed lines
           // that are not new go to the list's deleted set and are deleted on the next save.
           for (int i = _details.Count - 1; i >= 0; i--)
           {
               _details.RemoveAt(i);
           }
       }

       #endregion

       #endregion

       #region Data Access

       /// <summary>
       /// Creates a new child object and checks its rules.
       /// </summary>
       private Reconciliation()
       {
           // Rules are checked at once so a new object's required fields show as broken before
           // anything is entered.
           ValidationRules.CheckRules();
           MarkAsChild();
       }

       /// <summary>
       /// Creates a child object loaded from the data reader.
       /// </summary>
       /// <param name="dr">A SafeDataReader object.</param>
       private Reconciliation(SafeDataReader dr)
       {
           MarkAsChild();
           Fetch(dr);
       }

       /// <summary>
       /// Used by this object's parent collection object to
       /// load child objects.
       /// </summary>
       /// <param name="dr">A SafeDataReader object.</param>
       internal void LoadChild(SafeDataReader dr)
       {
           // Each call adds one line read from the current row of the reader; the caller moves the
           // reader forward.
           _details.Add(ReconDetail.GetReconDetail(dr));
       }

       /// <summary>
       /// Loads this object and its children from the data reader.
       /// </summary>
       /// <param name="dr">A SafeDataReader object.</param>
       private void Fetch(SafeDataReader dr)
       {
           // The object is marked old before its rules are checked and its lines loaded, so a
           // fetched row counts as existing and clean.
           FetchObject(dr);
           MarkOld();
           ValidationRules.CheckRules();
           FetchChildren(dr);
       }

       /// <summary>
       /// Reads the object's fields from the current row.
       /// </summary>
       /// <param name="dr">A SafeDataReader object.</param>
       private void FetchObject(SafeDataReader dr)
       {
           _reconID = dr.GetInt32("ReconID");
           _documentID = dr.GetInt32("DocumentID");
           _gLAccountID = dr.GetInt32("GLAccountID");
           _gLAccountDesc = dr.GetString("GLAccountDesc");
           // EmptyIsMin is taken from the field's initial value, so a database null turns into the
           // same empty form the field starts with.
           _statementEndDate = dr.GetSmartDate("StatementEndDate", _statementEndDate.EmptyIsMin);
           _finishedDate = dr.GetSmartDate("FinishedDate", _finishedDate.EmptyIsMin);
           _begBalance = dr.GetDecimal("BegBalance");
           _endBalance = dr.GetDecimal("EndBalance");
           _netActivity = dr.GetDecimal("NetActivity");
           _selectedAmount = dr.GetDecimal("SelectedAmount");
           _lastModifiedBy = dr.GetString("Last_Modified_By");
           _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
           // The row version is kept so that a later update can send it back as @CheckStamp.
           _checkStamp = (byte[])dr["CheckStamp"];
       }

       /// <summary>
       /// Loads the child collection from the next result set.
       /// </summary>
       /// <param name="dr">A SafeDataReader object.</param>
       private void FetchChildren(SafeDataReader dr)
       {
           // The reader must return the reconciliation row first and the line rows in the next
           // result set. Skipping NextResult would read the lines from the wrong set.
           dr.NextResult();
           _details = ReconDetails.GetReconDetails(dr);
       }

       /// <summary>
       /// Inserts this object and its children.
       /// </summary>
       /// <param name="tr">SqlTransaction to use to communicate with the database.</param>
       /// <param name="parent">The parent document.</param>
       internal void Insert(SqlTransaction tr, IMasterDocument parent)
       {
           // Only a dirty object, or one with dirty lines, is written. The header is inserted and
           // marked old before the lines are saved, so the lines can see the new ReconID.
           if (!IsDirty) return;

           ExecuteInsert(tr, parent);
           MarkOld();
           UpdateChildren(tr);
       }

       private void ExecuteInsert(SqlTransaction tr, IMasterDocument parent)
       {
           using (SqlCommand cm = tr.Connection.CreateCommand())
           {
               cm.Transaction = tr;
               cm.CommandType = CommandType.StoredProcedure;
               // Zero removes the command timeout, so the call waits for as long as the procedure
               // runs.
               cm.CommandTimeout = 0;
               cm.CommandText = "AddReconciliation";
               AddInsertParameters(cm, parent);
               cm.ExecuteNonQuery();

               // The key and row version given back by the procedure replace the placeholder
               // values sent in.
               _reconID = (int)cm.Parameters["@NewReconID"].Value;
               _documentID = parent.DocumentID;
               _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
           }
       }

       private void AddInsertParameters(SqlCommand cm, IMasterDocument parent)
       {
           // The document key comes from the parent here, while updates send the stored
           // _documentID.
           cm.Parameters.AddWithValue("@DocumentID", parent.DocumentID);
           cm.Parameters.AddWithValue("@GLAccountID", _gLAccountID);
           // An empty description is saved as NULL rather than as an empty string.
           if (_gLAccountDesc.Length > 0)
               cm.Parameters.AddWithValue("@GLAccountDesc", _gLAccountDesc);
           else
               cm.Parameters.AddWithValue("@GLAccountDesc", DBNull.Value);
           cm.Parameters.AddWithValue("@StatementEndDate", _statementEndDate.DBValue);
           cm.Parameters.AddWithValue("@FinishedDate", _finishedDate.DBValue);
           cm.Parameters.AddWithValue("@BegBalance", _begBalance);
           cm.Parameters.AddWithValue("@EndBalance", _endBalance);
           cm.Parameters.AddWithValue("@NetActivity", _netActivity);
           cm.Parameters.AddWithValue("@SelectedAmount", _selectedAmount);
           cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
           cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
           cm.Parameters.AddWithValue("@NewReconID", _reconID);
           cm.Parameters["@NewReconID"].Direction = ParameterDirection.Output;
           cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
           cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
           cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
       }

       /// <summary>
       /// Updates this object and its children.
       /// </summary>
       /// <param name="tr">SqlTransaction to use to communicate with the database.</param>
       /// <param name="parent">The parent document.</param>
       internal void Update(SqlTransaction tr, IMasterDocument parent)
       {
           if (!IsDirty) return;

           // The header row is updated only when its own fields changed; changes to lines alone
           // skip straight to saving the lines.
           if (base.IsDirty)
           {
               ExecuteUpdate(tr, parent);
               MarkOld();
           }

           UpdateChildren(tr);
       }

       private void ExecuteUpdate(SqlTransaction tr, IMasterDocument parent)
       {
           using (SqlCommand cm = tr.Connection.CreateCommand())
           {
               cm.Transaction = tr;
               cm.CommandType = CommandType.StoredProcedure;
               cm.CommandTimeout = 0;
               cm.CommandText = "UpdateReconciliation";
               AddUpdateParameters(cm, parent);
               cm.ExecuteNonQuery();

               // The new row version is stored so the next update sends the current value.
               _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
           }
       }

       private void AddUpdateParameters(SqlCommand cm, IMasterDocument parent)
       {
           cm.Parameters.AddWithValue("@ReconID", _reconID);
           cm.Parameters.AddWithValue("@DocumentID", _documentID);
           cm.Parameters.AddWithValue("@GLAccountID", _gLAccountID);
           if (_gLAccountDesc.Length > 0)
               cm.Parameters.AddWithValue("@GLAccountDesc", _gLAccountDesc);
           else
               cm.Parameters.AddWithValue("@GLAccountDesc", DBNull.Value);
           cm.Parameters.AddWithValue("@StatementEndDate", _statementEndDate.DBValue);
           cm.Parameters.AddWithValue("@FinishedDate", _finishedDate.DBValue);
           cm.Parameters.AddWithValue("@BegBalance", _begBalance);
           cm.Parameters.AddWithValue("@EndBalance", _endBalance);
           cm.Parameters.AddWithValue("@NetActivity", _netActivity);
           cm.Parameters.AddWithValue("@SelectedAmount", _selectedAmount);
           cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
           cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
           // @CheckStamp is the row version read at fetch or last save, and goes to the procedure
           // with the new values.
           cm.Parameters.AddWithValue("@CheckStamp", _checkStamp);
           cm.Parameters["@CheckStamp"].SqlDbType = SqlDbType.Timestamp;
           cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp);
           cm.Parameters["@NewCheckStamp"].SqlDbType = SqlDbType.Timestamp;
           cm.Parameters["@NewCheckStamp"].Direction = ParameterDirection.Output;
       }

       private void UpdateChildren(SqlTransaction tr)
       {
           _details.Update(tr, this);
       }

       /// <summary>
       /// Deletes this object from the database.
       /// </summary>
       /// <param name="tr">SqlTransaction to use to communicate with the database.</param>
       internal void DeleteSelf(SqlTransaction tr)
       {
           // Returns early when the object is clean, so a clean reconciliation is not deleted by
           // this call; a new one never reached the database and needs no delete.
           if (!IsDirty) return;
           if (IsNew) return;

           ExecuteDelete(tr);
           // After the delete the object counts as new again, so saving it once more would insert
           // it.
           MarkNew();
       }

       private void ExecuteDelete(SqlTransaction tr)
       {
           using (SqlCommand cm = tr.Connection.CreateCommand())
           {
               cm.Transaction = tr;
               cm.CommandType = CommandType.StoredProcedure;
               cm.CommandTimeout = 0;
               cm.CommandText = "DeleteReconciliation";
               cm.Parameters.AddWithValue("@ReconID", _reconID);
               cm.ExecuteNonQuery();
           }
       }
		#endregion //Data Access

      private string _gLAccountDesc = string.Empty;
      private SmartDate _statementEndDate = new SmartDate(DateTime.Today);
      private SmartDate _finishedDate = new SmartDate(false);
      /// <summary>
      /// The default user is the current CSLA identity at the time the object is built.
      /// </summary>
      private string _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
      private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);
      [NotUndoable]
      private byte[] _checkStamp = new byte[8];
      private ReconDetails _details = ReconDetails.NewReconDetails();


	}
}
