using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class LeaseInvoiceDocumentCharge : Csla.BusinessBase<LeaseInvoiceDocumentCharge>
    {
        #region Business Methods

        #region variables

        public decimal Quantity
        {
            get
            {
                if (this.ChargePercentage != 0)
                {
                    return 1;
                }
                else if (this.ChargeFixedAmount != 0)
                {
                    return 1;
                }
                else if (this.ChargeVariableAmount != 0)
                {
                    switch (this.ChargeVariableID)
                    {
                        case 1:
                            return Variable1Diff;
                        case 2:
                            return Variable2Diff;
                        case 3:
                            return Variable3Diff;
                        case 4:
                            return Variable4Diff;
                        case 5:
                            return Variable5Diff;
                        case 6:
                            return Variable6Diff;
                    }
                }
                return 0;
            }
        }

        public decimal Price
        {
            get
            {
                if (this.ChargePercentage != 0)
                {
                    return Subtotal;
                }
                else if (this.ChargeFixedAmount != 0)
                {
                    return this.ChargeFixedAmount;
                }
                else if (this.ChargeVariableAmount != 0)
                {
                    return this.ChargeVariableAmount;
                }
                return 0;
            }
        }

        private decimal _variable1diff;
        public decimal Variable1Diff
        {
            get { return _variable1diff; }
            set { _variable1diff = value; }
        }

        private decimal _variable2diff;
        public decimal Variable2Diff
        {
            get { return _variable2diff; }
            set { _variable2diff = value; }
        }

        private decimal _variable3diff;
        public decimal Variable3Diff
        {
            get { return _variable3diff; }
            set { _variable3diff = value; }
        }

        private decimal _variable4diff;
        public decimal Variable4Diff
        {
            get { return _variable4diff; }
            set { _variable4diff = value; }
        }

        private decimal _variable5diff;
        public decimal Variable5Diff
        {
            get { return _variable5diff; }
            set { _variable5diff = value; }
        }

        private decimal _variable6diff;
        public decimal Variable6Diff
        {
            get { return _variable6diff; }
            set { _variable6diff = value; }
        }

        private decimal _percentTotal;
        public decimal PercentTotal
        {
            get { return _percentTotal; }
            set { _percentTotal = value; }
        }

        private decimal _subtotal;
        public decimal Subtotal
        {
            get
            {
                decimal tempSubtotal = 0;

                CanReadProperty("Subtotal", true);
                if (this.ChargeFixedAmount != 0)
                {
                    tempSubtotal = ChargeFixedAmount;
                }
                else if (this.ChargeVariableAmount != 0)
                {
                    switch (this.ChargeVariableID)
                    {
                        case 1:
                            tempSubtotal = (Variable1Diff * this.ChargeVariableAmount) - this.ChargeVariableIncluded;
                            break;
                        case 2:
                            tempSubtotal = (Variable2Diff * this.ChargeVariableAmount) - this.ChargeVariableIncluded;
                            break;
                        case 3:
                            tempSubtotal = (Variable3Diff * this.ChargeVariableAmount) - this.ChargeVariableIncluded;
                            break;
                        case 4:
                            tempSubtotal = (Variable4Diff * this.ChargeVariableAmount) - this.ChargeVariableIncluded;
                            break;
                        case 5:
                            tempSubtotal = (Variable5Diff * this.ChargeVariableAmount) - this.ChargeVariableIncluded;
                            break;
                        case 6:
                            tempSubtotal = (Variable6Diff * this.ChargeVariableAmount) - this.ChargeVariableIncluded;
                            break;
                    }
                    if (tempSubtotal < 0)
                    {
                        tempSubtotal = 0;
                    }
                    if (tempSubtotal > this.ChargeVariableMaxAmount && this.ChargeVariableMaxAmount > 0)
                    {
                        tempSubtotal = this.ChargeVariableMaxAmount;
                    }
                    if (tempSubtotal < this.ChargeVariableMinAmount && this.ChargeVariableMinAmount > 0)
                    {
                        tempSubtotal = this.ChargeVariableMinAmount;
                    }
                }
                else if (this.ChargePercentage != 0)
                {
                    decimal total = 0;
                    foreach (LeaseDocumentDetailChargeItem d in ((LeaseDocumentDetailChargeLookup)(object)this.Parent))
                    {
                        if (d.ChargePercentage == 0)
                        { total += d.Subtotal; }
                    }
                    
                    var temp = total * (this.ChargePercentage * .01m);
                    if (temp < ChargePercentageMinAmount && ChargePercentageMinAmount != 0)
                    {
                        tempSubtotal = ChargePercentageMinAmount;
                    }
                    else if (temp > ChargePercentageMaxAmount && ChargePercentageMaxAmount != 0)
                    {
                        tempSubtotal = ChargePercentageMaxAmount;
                    }
                    else
                    {
                        tempSubtotal = temp;
                    }
                }
                return _subtotal = tempSubtotal;
            }
            set
            {
                CanWriteProperty("Subtotal", true);
                if (!_subtotal.Equals(value))
                {
                    _subtotal = value;
                    PropertyHasChanged("Subtotal");
                }
            }
        }

        private decimal _total;
        public decimal Total
        {
            get
            {
                CanReadProperty("Total", true);
                return _total = this.Subtotal + this.Tax;
            }
        }


        #endregion
        #region Data Access

        [global::System.ComponentModel.DataObjectField(true, true)]
        public int LeasedocumentdetailchargeId
        {
            get
            {
                CanReadProperty("LeasedocumentdetailchargeId", true);
                return _leasedocumentdetailchargeId;
            }
        }

        private int _leasedocumentdetailchargeId = default(int);

        public int LeasedocumentdetailId
        {
            get
            {
                CanReadProperty("LeasedocumentdetailId", true);
                return _leasedocumentdetailId;
            }
            set
            {
                CanWriteProperty("LeasedocumentdetailId", true);
                if (!_leasedocumentdetailId.Equals(value))
                {
                    _leasedocumentdetailId = value;
                    PropertyHasChanged("LeasedocumentdetailId");
                }
            }
        }

        private int _leasedocumentdetailId = default(int);

        public int LeasechargeId
        {
            get
            {
                CanReadProperty("LeasechargeId", true);
                return _leasechargeId;
            }
            set
            {
                CanWriteProperty("LeasechargeId", true);
                if (!_leasechargeId.Equals(value))
                {
                    _leasechargeId = value;
                    PropertyHasChanged("LeasechargeId");
                }
            }
        }

        private int _leasechargeId = default(int);

        public string Description
        {
            get
            {
                CanReadProperty("Description", true);
                return _description;
            }
            set
            {
                CanWriteProperty("Description", true);
                if (value == null) value = string.Empty;
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        private string _description = string.Empty;

        public int GlaccountId
        {
            get
            {
                CanReadProperty("GlaccountId", true);
                return _glaccountId;
            }
            set
            {
                CanWriteProperty("GlaccountId", true);
                if (!_glaccountId.Equals(value))
                {
                    _glaccountId = value;
                    PropertyHasChanged("GlaccountId");
                }
            }
        }

        private int _glaccountId = default(int);

        public int TaxgroupId
        {
            get
            {
                CanReadProperty("TaxgroupId", true);
                return _taxgroupId;
            }
            set
            {
                CanWriteProperty("TaxgroupId", true);
                if (!_taxgroupId.Equals(value))
                {
                    _taxgroupId = value;
                    PropertyHasChanged("TaxgroupId");
                }
            }
        }

        private int _taxgroupId = default(int);

        public int TaxstatusId
        {
            get
            {
                CanReadProperty("TaxstatusId", true);
                return _taxstatusId;
            }
            set
            {
                CanWriteProperty("TaxstatusId", true);
                if (!_taxstatusId.Equals(value))
                {
                    _taxstatusId = value;
                    PropertyHasChanged("TaxstatusId");
                }
            }
        }

        private int _taxstatusId = default(int);

        public decimal ChargeFixedAmount
        {
            get
            {
                CanReadProperty("ChargeFixedAmount", true);
                return _chargeFixedAmount;
            }
            set
            {
                CanWriteProperty("ChargeFixedAmount", true);
                if (!_chargeFixedAmount.Equals(value))
                {
                    _chargeFixedAmount = value;
                    PropertyHasChanged("ChargeFixedAmount");
                }
            }
        }

        private decimal _chargeFixedAmount = default(decimal);

        public decimal ChargeVariableAmount
        {
            get
            {
                CanReadProperty("ChargeVariableAmount", true);
                return _chargeVariableAmount;
            }
            set
            {
                CanWriteProperty("ChargeVariableAmount", true);
                if (!_chargeVariableAmount.Equals(value))
                {
                    _chargeVariableAmount = value;
                    PropertyHasChanged("ChargeVariableAmount");
                }
            }
        }

        private decimal _chargeVariableAmount = default(decimal);

        public string ChargeVariable
        {
            get
            {
                CanReadProperty("ChargeVariable", true);
                return _chargeVariable;
            }
            set
            {
                CanWriteProperty("ChargeVariable", true);
                if (value == null) value = string.Empty;
                if (!_chargeVariable.Equals(value))
                {
                    _chargeVariable = value;
                    PropertyHasChanged("ChargeVariable");
                }
            }
        }

        private string _chargeVariable = string.Empty;

        public int ChargeVariableID
        {
            get
            {
                CanReadProperty("ChargeVariableID", true);
                return _chargeVariableID;
            }
            set
            {
                CanWriteProperty("ChargeVariableID", true);
                if (!_chargeVariableID.Equals(value))
                {
                    _chargeVariableID = value;
                    PropertyHasChanged("ChargeVariableID");
                }
            }
        }

        private int _chargeVariableID = default(int);

        public decimal ChargeVariableIncluded
        {
            get
            {
                CanReadProperty("ChargeVariableIncluded", true);
                return _chargeVariableIncluded;
            }
            set
            {
                CanWriteProperty("ChargeVariableIncluded", true);
                if (!_chargeVariableIncluded.Equals(value))
                {
                    _chargeVariableIncluded = value;
                    PropertyHasChanged("ChargeVariableIncluded");
                }
            }
        }

        private decimal _chargeVariableIncluded = default(decimal);

        public decimal ChargeVariableMinAmount
        {
            get
            {
                CanReadProperty("ChargeVariableMinAmount", true);
                return _chargeVariableMinAmount;
            }
            set
            {
                CanWriteProperty("ChargeVariableMinAmount", true);
                if (!_chargeVariableMinAmount.Equals(value))
                {
                    _chargeVariableMinAmount = value;
                    PropertyHasChanged("ChargeVariableMinAmount");
                }
            }
        }

        private decimal _chargeVariableMinAmount = default(decimal);

        public decimal ChargeVariableMaxAmount
        {
            get
            {
                CanReadProperty("ChargeVariableMaxAmount", true);
                return _chargeVariableMaxAmount;
            }
            set
            {
                CanWriteProperty("ChargeVariableMaxAmount", true);
                if (!_chargeVariableMaxAmount.Equals(value))
                {
                    _chargeVariableMaxAmount = value;
                    PropertyHasChanged("ChargeVariableMaxAmount");
                }
            }
        }

        private decimal _chargeVariableMaxAmount = default(decimal);

        public decimal ChargePercentage
        {
            get
            {
                CanReadProperty("ChargePercentage", true);
                return _chargePercentage;
            }
            set
            {
                CanWriteProperty("ChargePercentage", true);
                if (!_chargePercentage.Equals(value))
                {
                    _chargePercentage = value;
                    PropertyHasChanged("ChargePercentage");
                }
            }
        }

        private decimal _chargePercentage = default(decimal);

        public decimal ChargePercentageMinAmount
        {
            get
            {
                CanReadProperty("ChargePercentageMinAmount", true);
                return _chargePercentageMinAmount;
            }
            set
            {
                CanWriteProperty("ChargePercentageMinAmount", true);
                if (!_chargePercentageMinAmount.Equals(value))
                {
                    _chargePercentageMinAmount = value;
                    PropertyHasChanged("ChargePercentageMinAmount");
                }
            }
        }

        private decimal _chargePercentageMinAmount = default(decimal);

        public decimal ChargePercentageMaxAmount
        {
            get
            {
                CanReadProperty("ChargePercentageMaxAmount", true);
                return _chargePercentageMaxAmount;
            }
            set
            {
                CanWriteProperty("ChargePercentageMaxAmount", true);
                if (!_chargePercentageMaxAmount.Equals(value))
                {
                    _chargePercentageMaxAmount = value;
                    PropertyHasChanged("ChargePercentageMaxAmount");
                }
            }
        }

        private decimal _chargePercentageMaxAmount = default(decimal);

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

        private string _lastModifiedBy = string.Empty;

        public DateTime LastModifiedDate
        {
            get
            {
                CanReadProperty("LastModifiedDate", true);
                return _lastModifiedDate.Date;
            }
        }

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
                if (!_lastModifiedDate.Equals((object)value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }

        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Today);

        private byte[] _checkStamp;

        public decimal Discount
        {
            get
            {
                CanReadProperty("Discount", true);
                return _discount;
            }
            set
            {
                CanWriteProperty("Discount", true);
                if (!_discount.Equals(value))
                {
                    _discount = value;
                    PropertyHasChanged("Discount");
                }
            }
        }

        private decimal _discount = default(decimal);

        public decimal Tax
        {
            get
            {
                CanReadProperty("Tax", true);
                return _tax;
            }
            set
            {
                CanWriteProperty("Tax", true);
                if (!_tax.Equals(value))
                {
                    _tax = value;
                    PropertyHasChanged("Tax");
                }
            }
        }

        private decimal _tax = default(decimal);

        public decimal PreDiscountSubtotal
        {
            get
            {
                CanReadProperty("PreDiscountSubtotal", true);
                return _preDiscountSubtotal;
            }
            set
            {
                CanWriteProperty("PreDiscountSubtotal", true);
                if (!_preDiscountSubtotal.Equals(value))
                {
                    _preDiscountSubtotal = value;
                    PropertyHasChanged("PreDiscountSubtotal");
                }
            }
        }

        private decimal _preDiscountSubtotal = default(decimal);

        protected override object GetIdValue()
        {
            return _leasedocumentdetailchargeId;
        }

        #endregion

        #region Validation Rules

        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "Description");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("Description", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("ChargeVariable", 255));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LastModifiedBy");
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringMaxLength,
                new Csla.Validation.CommonRules.MaxLengthRuleArgs("LastModifiedBy", 50));
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "LastModifiedDateString");
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        protected override void AddAuthorizationRules()
        {
        }

        #endregion

        #region Factory Methods

        internal static LeaseInvoiceDocumentCharge NewLeaseInvoiceDocumentCharge()
        {
            return new LeaseInvoiceDocumentCharge();
        }

        internal static LeaseInvoiceDocumentCharge GetLeaseInvoiceDocumentCharge(SafeDataReader dr)
        {
            return new LeaseInvoiceDocumentCharge(dr);
        }

        private LeaseInvoiceDocumentCharge()
        {
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private LeaseInvoiceDocumentCharge(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            _leasedocumentdetailchargeId = dr.GetInt32("LeaseDocumentDetailCharge_ID");
            _leasedocumentdetailId = dr.GetInt32("LeaseDocumentDetail_ID");
            _leasechargeId = dr.GetInt32("LeaseCharge_ID");
            _description = dr.GetString("Description");
            _glaccountId = dr.GetInt32("GLAccount_ID");
            _taxgroupId = dr.GetInt32("TaxGroup_ID");
            _taxstatusId = dr.GetInt32("TaxStatus_ID");
            _chargeFixedAmount = dr.GetDecimal("ChargeFixedAmount");
            _chargeVariableAmount = dr.GetDecimal("ChargeVariableAmount");
            _chargeVariable = dr.GetString("ChargeVariable");
            _chargeVariableID = dr.GetInt32("ChargeVariableID");
            _chargeVariableIncluded = dr.GetDecimal("ChargeVariableIncluded");
            _chargeVariableMinAmount = dr.GetDecimal("ChargeVariableMinAmount");
            _chargeVariableMaxAmount = dr.GetDecimal("ChargeVariableMaxAmount");
            _chargePercentage = dr.GetDecimal("ChargePercentage");
            _chargePercentageMinAmount = dr.GetDecimal("ChargePercentageMinAmount");
            _chargePercentageMaxAmount = dr.GetDecimal("ChargePercentageMaxAmount");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _checkStamp = (byte[])dr["CheckStamp"];
            _discount = dr.GetDecimal("Discount");
            _subtotal = dr.GetDecimal("Subtotal");
            _tax = dr.GetDecimal("Tax");
            _total = dr.GetDecimal("Total");
            _preDiscountSubtotal = dr.GetDecimal("PreDiscountSubtotal");
        }

        private void FetchChildren(SafeDataReader dr)
        { }

        internal void Insert(System.Data.SqlClient.SqlTransaction tr)
        {
            if (!IsDirty) return;

            ExecuteInsert(tr);
            MarkOld();
            UpdateChildren(tr);
        }

        private void ExecuteInsert(System.Data.SqlClient.SqlTransaction tr)
        {
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddLeaseInvoiceDocumentCharge";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                _leasedocumentdetailchargeId = (int)cm.Parameters["@NewLeaseDocumentDetailCharge_ID"].Value;
                _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
            }
        }

        private void AddInsertParameters(System.Data.SqlClient.SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@LeaseDocumentDetail_ID", _leasedocumentdetailId);
            cm.Parameters.AddWithValue("@LeaseCharge_ID", _leasechargeId);
            cm.Parameters.AddWithValue("@Description", _description);
            cm.Parameters.AddWithValue("@GLAccount_ID", _glaccountId);
            cm.Parameters.AddWithValue("@TaxGroup_ID", _taxgroupId);
            cm.Parameters.AddWithValue("@TaxStatus_ID", _taxstatusId);
            if (_chargeFixedAmount != 0)
            {
                cm.Parameters.AddWithValue("@ChargeFixedAmount", _chargeFixedAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@ChargeFixedAmount", DBNull.Value);
            }
            if (_chargeVariableAmount != 0)
            {
                cm.Parameters.AddWithValue("@ChargeVariableAmount", _chargeVariableAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@ChargeVariableAmount", DBNull.Value);
            }
            if (_chargeVariable.Length > 0)
            {
                cm.Parameters.AddWithValue("@ChargeVariable", _chargeVariable);
            }
            else
            {
                cm.Parameters.AddWithValue("@ChargeVariable", DBNull.Value);
            }
            if (_chargeVariableID != 0)
            {
                cm.Parameters.AddWithValue("@ChargeVariableID", _chargeVariableID);
            }
            else
            {
                cm.Parameters.AddWithValue("@ChargeVariableID", DBNull.Value);
            }
            if (_chargeVariableIncluded != 0)
            {
                cm.Parameters.AddWithValue("@ChargeVariableIncluded", _chargeVariableIncluded);
            }
            else
            {
                cm.Parameters.AddWithValue("@ChargeVariableIncluded", DBNull.Value);
            }
            if (_chargeVariableMinAmount != 0)
            {
                cm.Parameters.AddWithValue("@ChargeVariableMinAmount", _chargeVariableMinAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@ChargeVariableMinAmount", DBNull.Value);
            }
            if (_chargeVariableMaxAmount != 0)
            {
                cm.Parameters.AddWithValue("@ChargeVariableMaxAmount", _chargeVariableMaxAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@ChargeVariableMaxAmount", DBNull.Value);
            }
            if (_chargePercentage != 0)
            {
                cm.Parameters.AddWithValue("@ChargePercentage", _chargePercentage);
            }
            else
            {
                cm.Parameters.AddWithValue("@ChargePercentage", DBNull.Value);
            }
            if (_chargePercentageMinAmount != 0)
            {
                cm.Parameters.AddWithValue("@ChargePercentageMinAmount", _chargePercentageMinAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@ChargePercentageMinAmount", DBNull.Value);
            }
            if (_chargePercentageMaxAmount != 0)
            {
                cm.Parameters.AddWithValue("@ChargePercentageMaxAmount", _chargePercentageMaxAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@ChargePercentageMaxAmount", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            if (_discount != 0)
            {
                cm.Parameters.AddWithValue("@Discount", _discount);
            }
            else
            {
                cm.Parameters.AddWithValue("@Discount", DBNull.Value);
            }
            if (_subtotal != 0)
            {
                cm.Parameters.AddWithValue("@Subtotal", _subtotal);
            }
            else
            {
                cm.Parameters.AddWithValue("@Subtotal", DBNull.Value);
            }
            if (_tax != 0)
            {
                cm.Parameters.AddWithValue("@Tax", _tax);
            }
            else
            {
                cm.Parameters.AddWithValue("@Tax", DBNull.Value);
            }
            if (_total != 0)
            {
                cm.Parameters.AddWithValue("@Total", _total);
            }
            else
            {
                cm.Parameters.AddWithValue("@Total", DBNull.Value);
            }
            if (_preDiscountSubtotal != 0)
            {
                cm.Parameters.AddWithValue("@PreDiscountSubtotal", _preDiscountSubtotal);
            }
            else
            {
                cm.Parameters.AddWithValue("@PreDiscountSubtotal", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@NewLeaseDocumentDetailCharge_ID", _leasedocumentdetailchargeId).Direction = System.Data.ParameterDirection.Output;
            cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp).SqlDbType = System.Data.SqlDbType.Timestamp; cm.Parameters["@NewCheckStamp"].Direction = System.Data.ParameterDirection.Output;
        }

        internal void Update(System.Data.SqlClient.SqlTransaction tr)
        {
            if (!IsDirty) return;

            if (base.IsDirty)
            {
                ExecuteUpdate(tr);
                MarkOld();
            }
            UpdateChildren(tr);
        }

        private void ExecuteUpdate(System.Data.SqlClient.SqlTransaction tr)
        {
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateLeaseInvoiceDocumentCharge";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
                _checkStamp = (byte[])cm.Parameters["@NewCheckStamp"].Value;
            }
        }

        private void AddUpdateParameters(System.Data.SqlClient.SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@LeaseDocumentDetailCharge_ID", _leasedocumentdetailchargeId);
            cm.Parameters.AddWithValue("@LeaseDocumentDetail_ID", _leasedocumentdetailId);
            cm.Parameters.AddWithValue("@LeaseCharge_ID", _leasechargeId);
            cm.Parameters.AddWithValue("@Description", _description);
            cm.Parameters.AddWithValue("@GLAccount_ID", _glaccountId);
            cm.Parameters.AddWithValue("@TaxGroup_ID", _taxgroupId);
            cm.Parameters.AddWithValue("@TaxStatus_ID", _taxstatusId);
            if (_chargeFixedAmount != 0)
            {
                cm.Parameters.AddWithValue("@ChargeFixedAmount", _chargeFixedAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@ChargeFixedAmount", DBNull.Value);
            }
            if (_chargeVariableAmount != 0)
            {
                cm.Parameters.AddWithValue("@ChargeVariableAmount", _chargeVariableAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@ChargeVariableAmount", DBNull.Value);
            }
            if (_chargeVariable.Length > 0)
            {
                cm.Parameters.AddWithValue("@ChargeVariable", _chargeVariable);
            }
            else
            {
                cm.Parameters.AddWithValue("@ChargeVariable", DBNull.Value);
            }
            if (_chargeVariableID != 0)
            {
                cm.Parameters.AddWithValue("@ChargeVariableID", _chargeVariableID);
            }
            else
            {
                cm.Parameters.AddWithValue("@ChargeVariableID", DBNull.Value);
            }
            if (_chargeVariableIncluded != 0)
            {
                cm.Parameters.AddWithValue("@ChargeVariableIncluded", _chargeVariableIncluded);
            }
            else
            {
                cm.Parameters.AddWithValue("@ChargeVariableIncluded", DBNull.Value);
            }
            if (_chargeVariableMinAmount != 0)
            {
                cm.Parameters.AddWithValue("@ChargeVariableMinAmount", _chargeVariableMinAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@ChargeVariableMinAmount", DBNull.Value);
            }
            if (_chargeVariableMaxAmount != 0)
            {
                cm.Parameters.AddWithValue("@ChargeVariableMaxAmount", _chargeVariableMaxAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@ChargeVariableMaxAmount", DBNull.Value);
            }
            if (_chargePercentage != 0)
            {
                cm.Parameters.AddWithValue("@ChargePercentage", _chargePercentage);
            }
            else
            {
                cm.Parameters.AddWithValue("@ChargePercentage", DBNull.Value);
            }
            if (_chargePercentageMinAmount != 0)
            {
                cm.Parameters.AddWithValue("@ChargePercentageMinAmount", _chargePercentageMinAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@ChargePercentageMinAmount", DBNull.Value);
            }
            if (_chargePercentageMaxAmount != 0)
            {
                cm.Parameters.AddWithValue("@ChargePercentageMaxAmount", _chargePercentageMaxAmount);
            }
            else
            {
                cm.Parameters.AddWithValue("@ChargePercentageMaxAmount", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@CheckStamp", _checkStamp).SqlDbType = System.Data.SqlDbType.Timestamp;
            if (_discount != 0)
            {
                cm.Parameters.AddWithValue("@Discount", _discount);
            }
            else
            {
                cm.Parameters.AddWithValue("@Discount", DBNull.Value);
            }
            if (_subtotal != 0)
            {
                cm.Parameters.AddWithValue("@Subtotal", _subtotal);
            }
            else
            {
                cm.Parameters.AddWithValue("@Subtotal", DBNull.Value);
            }
            if (_tax != 0)
            {
                cm.Parameters.AddWithValue("@Tax", _tax);
            }
            else
            {
                cm.Parameters.AddWithValue("@Tax", DBNull.Value);
            }
            if (_total != 0)
            {
                cm.Parameters.AddWithValue("@Total", _total);
            }
            else
            {
                cm.Parameters.AddWithValue("@Total", DBNull.Value);
            }
            if (_preDiscountSubtotal != 0)
            {
                cm.Parameters.AddWithValue("@PreDiscountSubtotal", _preDiscountSubtotal);
            }
            else
            {
                cm.Parameters.AddWithValue("@PreDiscountSubtotal", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@NewCheckStamp", _checkStamp).SqlDbType = System.Data.SqlDbType.Timestamp; cm.Parameters["@NewCheckStamp"].Direction = System.Data.ParameterDirection.Output;
        }

        private void UpdateChildren(System.Data.SqlClient.SqlTransaction tr)
        { }

        internal void DeleteSelf(System.Data.SqlClient.SqlTransaction tr)
        {
            if (!IsDirty) return;

            if (IsNew) return;

            ExecuteDelete(tr);
            MarkNew();
        }

        private void ExecuteDelete(System.Data.SqlClient.SqlTransaction tr)
        {
            using (var cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeleteLeaseInvoiceDocumentCharge";
                cm.Parameters.AddWithValue("@LeaseDocumentDetailCharge_ID", _leasedocumentdetailchargeId);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
        #endregion
    }
}
