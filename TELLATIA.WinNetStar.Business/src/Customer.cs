/*
 * Holds one customer row read from a data reader that the list filled, possibly with only some of
 * the columns. FetchObject finds out which columns the row carries and copies each one it finds
 * into its field. Any column it doesn't find leaves that field at zero or empty. The object is
 * marked as a child and as old while it is built, so it can only be saved through a parent. Every
 * getter checks read permission before it returns its field, and no property has a setter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// One customer row of a CustomerList (child object): the party with its enterprise (E_),
    /// company (C_) and location (L_) settings and its primary contact mechanisms.
    /// </summary>
    [Serializable()]
    public class Customer : BusinessBase<Customer>
    {
        #region Business Methods

        /// <summary>
        /// Values of C_Customer_Type_ID the documents test for.
        /// </summary>
        public enum LCustomerType
        {
            Cash = 1,
            Internal = 2,
            Warranty = 3
        }

        /// <summary>
        /// Manufacturer credit programs a document can be paid with (its MfgCreditTypeId).
        /// </summary>
        public enum eMfgCreditType
        {
            eFarmPlan = 1,
            eIXRAREX = 2,
            eAGCO = 3,
            eFleetCharge = 4,
            eFreeway = 7
        }

        /// <summary>
        /// Every field starts at zero or an empty string. Those are the values a caller sees when
        /// the row had no such column, so a 0 here can mean either "not selected" or a stored zero.
        /// </summary>
        private int _partyId = 0;
        private string _organizationName = string.Empty;
        private int _cCustomerTypeId = 0;
        private int _cTaxStatusId = 0;
        private decimal _cCreditLimit = 0;
        private decimal _cBalance = 0;
        private int _lSalespersonId = 0;
        private string _lSalesperson = string.Empty;
        private int _priceLevelId = 0;
        private int _paymentTermTypeId = 0;
        private decimal _lDiscountPartsCounter = 0;
        private decimal _lDiscountPartsRepairOrder = 0;
        private decimal _lDiscountLaborRepairOrder = 0;
        private int _lTaxGroupOverrideID = 0;
        private string _businessPhoneNumber = string.Empty;
        private string _businessEmail = string.Empty;
        private string _primarycontactName = string.Empty;
        private string _primarycontactPhonenumber = string.Empty;

        /// <summary>
        /// Flags PartyId to data-binding designers as the primary key but not an identity column,
        /// which matches GetIdValue below.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int PartyId
        {
            get
            {
                // With true as the second argument, CSLA throws a security exception instead of
                // returning false when the current user may not read this property. The name
                // string has to match the name used in any authorization rule.
                CanReadProperty("PartyId", true);
                return _partyId;
            }
        }

        public string OrganizationName
        {
            get
            {
                CanReadProperty("OrganizationName", true);
                return _organizationName;
            }
        }

        public int CCustomerTypeId
        {
            get
            {
                CanReadProperty("CCustomerTypeId", true);
                return _cCustomerTypeId;
            }
        }

        public int CTaxStatusId
        {
            get
            {
                CanReadProperty("CTaxStatusId", true);
                return _cTaxStatusId;
            }
        }

        public decimal CCreditLimit
        {
            get
            {
                CanReadProperty("CCreditLimit", true);
                return _cCreditLimit;
            }
        }

        public decimal CBalance
        {
            get
            {
                CanReadProperty("CBalance", true);
                return _cBalance;
            }
        }

        public int LSalespersonId
        {
            get
            {
                CanReadProperty("LSalespersonId", true);
                return _lSalespersonId;
            }
        }

        public string LSalesperson
        {
            get
            {
                CanReadProperty("LSalesperson", true);
                return _lSalesperson;
            }
        }

        public int PriceLevelId
        {
            get
            {
                CanReadProperty("PriceLevelId", true);
                return _priceLevelId;
            }
        }

        public int PaymentTermTypeId
        {
            get
            {
                CanReadProperty("PaymentTermTypeId", true);
                return _paymentTermTypeId;
            }
        }

        public decimal LDiscountPartsCounter
        {
            get
            {
                CanReadProperty("LDiscountPartsCounter", true);
                return _lDiscountPartsCounter;
            }
        }

        public decimal LDiscountPartsRepairOrder
        {
            get
            {
                CanReadProperty("LDiscountPartsRepairOrder", true);
                return _lDiscountPartsRepairOrder;
            }
        }

        public decimal LDiscountLaborRepairOrder
        {
            get
            {
                CanReadProperty("LDiscountLaborRepairOrder", true);
                return _lDiscountLaborRepairOrder;
            }
        }

        public int LTaxGroupOverrideID
        {
            get
            {
                CanReadProperty("LTaxGroupOverrideID", true);
                return _lTaxGroupOverrideID;
            }
        }

        public string BusinessPhoneNumber
        {
            get
            {
                CanReadProperty("BusinessPhoneNumber", true);
                return _businessPhoneNumber;
            }
        }

        public string BusinessEmail
        {
            get
            {
                CanReadProperty("BusinessEmail", true);
                return _businessEmail;
            }
        }

        public string PrimarycontactName
        {
            get
            {
                CanReadProperty("PrimarycontactName", true);
                return _primarycontactName;
            }
        }

        public string PrimarycontactPhonenumber
        {
            get
            {
                CanReadProperty("PrimarycontactPhonenumber", true);
                return _primarycontactPhonenumber;
            }
        }

        /// <summary>
        /// CSLA uses this value as the object's identity, so two rows with the same PartyId are
        /// treated as the same customer.
        /// </summary>
        protected override object GetIdValue()
        {
            return _partyId;
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Called by the owning list for each row while its reader is positioned on that row. The
        /// reader must not be advanced until this returns.
        /// </summary>
        internal static Customer GetCustomer(SafeDataReader dr)
        {
            return new Customer(dr);
        }

        private Customer()
        { /* Require use of factory methods */ }

        private Customer(SafeDataReader dr)
        {
            // MarkAsChild comes before Fetch, so the object is already a child while it loads. A
            // child can't be saved on its own, only through its parent.
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            // MarkOld clears the new and dirty flags set when the object was created. The loaded
            // row then counts as existing, unchanged data.
            MarkOld();
        }

        /// <summary>
        /// The dynamic list returns only the columns the caller selected, so a column the row
        /// does not carry leaves its field at the empty value.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            // The set is case-insensitive, so "party_id" in the schema still matches "Party_ID"
            // below. It is rebuilt from the reader's schema table on every call, once per row.
            HashSet<string> columns = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (DataRow row in dr.GetSchemaTable().Rows)
            {
                // Each schema row describes one result column, and its ColumnName entry holds the
                // name the query returned.
                columns.Add(row["ColumnName"].ToString());
            }

            // Each column is read only if it is present, because asking the reader for a column
            // the result lacks would throw. A present column that holds NULL still becomes 0 or an
            // empty string through SafeDataReader.
            if (columns.Contains("Party_ID")) _partyId = dr.GetInt32("Party_ID");
            if (columns.Contains("Organization_Name")) _organizationName = dr.GetString("Organization_Name");
            if (columns.Contains("C_Customer_Type_ID")) _cCustomerTypeId = dr.GetInt32("C_Customer_Type_ID");
            if (columns.Contains("C_Tax_Status_ID")) _cTaxStatusId = dr.GetInt32("C_Tax_Status_ID");
            if (columns.Contains("C_Credit_Limit")) _cCreditLimit = dr.GetDecimal("C_Credit_Limit");
            if (columns.Contains("C_Balance")) _cBalance = dr.GetDecimal("C_Balance");
            if (columns.Contains("L_Salesperson_ID")) _lSalespersonId = dr.GetInt32("L_Salesperson_ID");
            if (columns.Contains("L_Salesperson")) _lSalesperson = dr.GetString("L_Salesperson");
            if (columns.Contains("L_Price_Level_ID")) _priceLevelId = dr.GetInt32("L_Price_Level_ID");
            if (columns.Contains("L_Payment_Terms_Type_ID")) _paymentTermTypeId = dr.GetInt32("L_Payment_Terms_Type_ID");
            if (columns.Contains("L_Discount_Parts_Counter")) _lDiscountPartsCounter = dr.GetDecimal("L_Discount_Parts_Counter");
            if (columns.Contains("L_Discount_Parts_Repair_Order")) _lDiscountPartsRepairOrder = dr.GetDecimal("L_Discount_Parts_Repair_Order");
            if (columns.Contains("L_Discount_Labor_Repair_Order")) _lDiscountLaborRepairOrder = dr.GetDecimal("L_Discount_Labor_Repair_Order");
            if (columns.Contains("L_TaxGroupOverrideID")) _lTaxGroupOverrideID = dr.GetInt32("L_TaxGroupOverrideID");
            if (columns.Contains("BusinessPhoneNumber")) _businessPhoneNumber = dr.GetString("BusinessPhoneNumber");
            if (columns.Contains("BusinessEmail")) _businessEmail = dr.GetString("BusinessEmail");
            if (columns.Contains("PrimaryContact_Name")) _primarycontactName = dr.GetString("PrimaryContact_Name");
            if (columns.Contains("PrimaryContact_PhoneNumber")) _primarycontactPhonenumber = dr.GetString("PrimaryContact_PhoneNumber");
        }

        #endregion
    }
}
