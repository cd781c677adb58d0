/*
 * Represents one customer statement consolidation row as a CSLA child object that links a company,
 * a master account and a sub-account, with name and address fields loaded for display. The owning
 * CustStmtLineItems list creates it through the internal factories, either empty or from a reader
 * on a row, and later calls Insert, Update or DeleteSelf with an open connection. Each of these
 * runs a stored procedure and then sets the CSLA new/old state so the next save issues the right
 * operation. Only the three ID properties take part in dirty tracking and in what is written back.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business {

[Serializable] 
public class CustStmtLineItem : BusinessBase<CustStmtLineItem> {

	private int _id;
	private int _companyID;
	private int _masterID;
	private int _subAccountID;
	private string _referenceID = string.Empty;
	private string _name = string.Empty;
	private string _address1 = string.Empty;
	private string _address2 = string.Empty;
	private string _city = string.Empty;
	private string _state = string.Empty;
	private string _postalcode = string.Empty;
	private string _relationship = string.Empty;
    /// <summary>
    /// The five amounts are not read from or written to the database here, and their setters do not
    /// call PropertyHasChanged, so changing them leaves the object clean.
    /// </summary>
    private decimal _discountAmt;
    private decimal _writeoffAmt;
    private decimal _appliedAmt;
    private decimal _unusedAmt;
    private decimal _creditAmt;

    public decimal DiscountAmt
    {
        get { return _discountAmt; }
        set { _discountAmt = value; }
    }

    public decimal WriteoffAmt
    {
        get { return _writeoffAmt; }
        set { _writeoffAmt = value; }
    }

    public decimal AppliedAmt
    {
        get { return _appliedAmt; }
        set { _appliedAmt = value; }
    }

    public decimal UnusedAmt
    {
        get { return _unusedAmt; }
        set { _unusedAmt = value; }
    }

    public decimal CreditAmt
    {
        get { return _creditAmt; }
        set { _creditAmt = value; }
    }

    /// <summary>
    /// Marks Id as the primary key and an identity column for data-binding designers; it is set
    /// only by FetchObject or from the insert procedure's output.
    /// </summary>
    [System.ComponentModel.DataObjectField(true, true)]
	public int Id {
		get { return _id; }
	}

    public int CompanyID
    {
        get { return _companyID; }
        set
        {
            // Assigning the same value is ignored, so the object becomes dirty and raises a change
            // notification only on a real change.
            if (!_companyID.Equals(value))
            {
                _companyID = value;
                PropertyHasChanged("CompanyID");
            }
        }
    }

    public int MasterID
    {
        get { return _masterID; }
        set
        {
            if (!_masterID.Equals(value))
            {
                _masterID = value;
                PropertyHasChanged("MasterID");
            }
        }
    }


    public int SubAccountID
    {
        get { return _subAccountID; }
        set
        {
            if (!_subAccountID.Equals(value))
            {
                _subAccountID = value;
                PropertyHasChanged("SubAccountID");
            }
        }
    }

    public string ReferenceID
    {
        get { return _referenceID; }
    }

    public string Name
    {
        get { return _name; }
        // Unlike the ID setters, this one does not mark the object dirty.
        set { _name = value; }
    }

    public string Address1
    {
        get { return _address1; }
    }

    public string Address2
    {
        get { return _address2; }
    }

    public string City
    {
        get { return _city; }
    }

    public string State
    {
        get { return _state; }
    }

    public string PostalCode
    {
        get { return _postalcode; }
    }

    public string Relationship
    {
        get { return _relationship; }
    }

	/// <summary>
	/// Gives CSLA the identity of this object; a new item reports 0 until ExecuteInsert stores the
	/// ID returned by the procedure.
	/// </summary>
	protected override object GetIdValue() {
		return _id;
	}

	#region Validation Rules

    private void AddCustomRules()
    {   
    }

	private void AddCommonRules() {
	}

	protected override void AddBusinessRules() {
		AddCommonRules();
		AddCustomRules();
	}
	#endregion

	#region Factory Methods

	internal static CustStmtLineItem NewCustStmtLineItem() {
		return new CustStmtLineItem();
	}

	internal static CustStmtLineItem GetCustStmtLineItem(SafeDataReader dr) {
		return new CustStmtLineItem(dr);
	}

	/// <summary>
	/// A new item runs its rules first and then becomes a child, so it is saved only through its
	/// parent list.
	/// </summary>
	private CustStmtLineItem() {
		ValidationRules.CheckRules();
		MarkAsChild();
	}

	private CustStmtLineItem(SafeDataReader dr) {
		MarkAsChild();
		Fetch(dr);
	}
	#endregion

	#region Data Access

	/// <summary>
	/// MarkOld comes right after loading so the values just read count as clean and a later save
	/// runs Update rather than Insert.
	/// </summary>
	private void Fetch(SafeDataReader dr) {
		FetchObject(dr);
		MarkOld();
		ValidationRules.CheckRules();
		FetchChildren(dr);
	}

	private void FetchObject(SafeDataReader dr) {
		_id = dr.GetInt32("ID");
		_companyID = dr.GetInt32("CompanyID");
		_masterID = dr.GetInt32("MasterID");
		_subAccountID = dr.GetInt32("SubAccountID");
        _referenceID = dr.GetString("ReferenceID");
        _name = dr.GetString("Name");
        _address1 = dr.GetString("Address1");
        _address2 = dr.GetString("Address2");
        _city = dr.GetString("City");
        _state = dr.GetString("State");
        _postalcode = dr.GetString("Postal_Code");
        _relationship = dr.GetString("Relationship");
	}

	private void FetchChildren(SafeDataReader dr) {
	}

	/// <summary>
	/// Does nothing for a clean item; otherwise inserts the row and marks it old so the next save
	/// updates that same row.
	/// </summary>
	internal void Insert(SqlConnection cn, CustStmtLineItems parent) {
		if (!IsDirty)
			return;

		ExecuteInsert(cn, parent);
		MarkOld();
		UpdateChildren(cn);
	}

	private void ExecuteInsert(SqlConnection cn, CustStmtLineItems parent) {
		using (SqlCommand cm = cn.CreateCommand()) {
			cm.CommandType = System.Data.CommandType.StoredProcedure;
			cm.CommandText = "AddCustomerStatementConsolidation";
			AddInsertParameters(cm, parent);
			cm.ExecuteNonQuery();
			// The value is cast straight to int, so the procedure must set @NewID; a returned 57
			// becomes Id 57.
			_id = (int)cm.Parameters["@NewID"].Value;
		}
	}

	private void AddInsertParameters(SqlCommand cm, CustStmtLineItems parent) {

		cm.Parameters.AddWithValue("@CompanyID", CompanyID);
		cm.Parameters.AddWithValue("@MasterID", MasterID);
		cm.Parameters.AddWithValue("@SubAccountID", SubAccountID);
		// The current _id only fills the parameter slot; the direction set next turns it into an
		// output that carries back the new key.
		cm.Parameters.AddWithValue("@NewID", _id);
		cm.Parameters["@NewID"].Direction = System.Data.ParameterDirection.Output;
	}

	/// <summary>
	/// Skips clean items; otherwise sends the current ID and the three account IDs to the update
	/// procedure and marks the item old.
	/// </summary>
	internal void Update(SqlConnection cn, CustStmtLineItems parent) {
		if (!IsDirty)
			return;

		if (base.IsDirty)
		{
            ExecuteUpdate(cn, parent);
			MarkOld();
		}

		UpdateChildren(cn);
	}

	private void ExecuteUpdate(SqlConnection cn, CustStmtLineItems parent) {
		using (SqlCommand cm = cn.CreateCommand()) {
			cm.CommandType = System.Data.CommandType.StoredProcedure;
			cm.CommandText = "UpdateCustomerStatementConsolidation";
			AddUpdateParameters(cm, parent);
			cm.ExecuteNonQuery();
		}
	}

	private void AddUpdateParameters(SqlCommand cm, CustStmtLineItems parent) {

		cm.Parameters.AddWithValue("@ID", _id);
		cm.Parameters.AddWithValue("@CompanyID", CompanyID);
		cm.Parameters.AddWithValue("@MasterID", MasterID);
		cm.Parameters.AddWithValue("@SubAccountID", SubAccountID);
	}

	private void UpdateChildren(SqlConnection cn) {
	}

	/// <summary>
	/// Called for items the list has removed; returns early for clean items and for items never
	/// inserted, since a new item has no row to delete. Afterwards MarkNew records that the object
	/// no longer has a database row.
	/// </summary>
	internal void DeleteSelf(SqlConnection cn) {
		if (!IsDirty)
			return;

		if (IsNew)
			return;

		ExecuteDelete(cn);
		MarkNew();
	}

	private void ExecuteDelete(SqlConnection cn) {
		using (SqlCommand cm = cn.CreateCommand()) {
			cm.CommandType = System.Data.CommandType.StoredProcedure;
		  cm.CommandText = "DeleteCustomerStatementConsolidation";
		  cm.Parameters.AddWithValue("@ID", _id);
		  cm.ExecuteNonQuery();
		}
	}
	#endregion
} // class

} // namespace
