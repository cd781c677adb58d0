/*
 * Holds one payroll code row for lists and lookups, adding a company, an inactive flag, a PccId
 * and last-modified audit fields to the code type, code and description. Instances come from three
 * paths: a SafeDataReader the caller has positioned on a row, a lookup constructor that fills only
 * id, code, description and inactive, or a DataPortal create from a Criteria of code type,
 * company, code and inactive. CodeDescription joins code and description for display.
 */
using System;
using Csla;
using System.Data.SqlClient;
using Csla.Data;
using System.ComponentModel;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
	[Serializable()]
#region PayrollCodeListItem

    public class PayrollCodeListItem : BusinessBase<PayrollCodeListItem>
    {
        #region Business Methods

        private int _id;
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        private string _codeType = string.Empty;
        public string CodeType
        {
            get { return _codeType; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_codeType.Equals(value))
                {
                    _codeType = value;
                    PropertyHasChanged("CodeType");
                }
            }
        }

        private string _code = string.Empty;
        public string Code
        {
            get { return _code; }
            set
            {
                if (value == null) value = string.Empty;
                // Code and Description are trimmed before the comparison, so "  A1 " is stored as
                // "A1", and setting the same text with added spaces raises no change.
                value = value.Trim();
                if (!_code.Equals(value))
                {
                    _code = value;
                    PropertyHasChanged("Code");
                }
            }
        }

        private string _description = string.Empty;
        public string Description
        {
            get { return _description; }
            set
            {
                if (value == null) value = string.Empty;
                value = value.Trim();
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        public string CodeDescription
        {
            get
            {
                // Returns "" only when both parts are empty. Otherwise it joins them, so code "A1"
                // with description "Bonus" gives "A1 - Bonus", and "A1" with no description gives
                // "A1 - ".
                if (string.IsNullOrEmpty(_code) && string.IsNullOrEmpty(_description)) return "";
                return _code + " - " + _description;
            }
        }


        private int _pccId;
        public int PccId
        {
            get { return _pccId; }
            set
            {
                if (!_pccId.Equals(value))
                {
                    _pccId = value;
                    PropertyHasChanged("PccId");
                }
            }
        }
        
        private int _companyID;
        public int CompanyID
        {
            get { return _companyID; }
            set
            {
                if (!_companyID.Equals(value))
                {
                    _companyID = value;
                    PropertyHasChanged("CompanyID");
                }
            }
        }
        
        private bool _inactive;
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
        /// Defaults to the current CSLA user's name, and LastModifiedDate defaults to now. A
        /// created item keeps these values, while a fetch overwrites them from the row.
        /// </summary>
        private string _lastModifiedby = Csla.ApplicationContext.User.Identity.Name;

        public string LastModifiedby
        {
            get { return _lastModifiedby; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_lastModifiedby.Equals(value))
                {
                    _lastModifiedby = value;
                    PropertyHasChanged("LastModifiedby");
                }
            }
        }

        /// <summary>
        /// SmartDate lets the same date be read as a DateTime or read and set as text through
        /// LastModifiedDateString.
        /// </summary>
        private SmartDate _lastModifiedDate = new SmartDate(DateTime.Now);
        public DateTime LastModifiedDate
        {
            get { return _lastModifiedDate.Date; }
        }

        public string LastModifiedDateString
        {
            get { return _lastModifiedDate.Text; }
            set
            {
                if (value == null) value = string.Empty;

                if (!_lastModifiedDate.Equals(value))
                {
                    _lastModifiedDate.Text = value;
                    PropertyHasChanged("LastModifiedDateString");
                }
            }
        }


        #endregion
        /// <summary>
        /// The database Id serves as the CSLA identity for equality.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        #region Factory Methods

        private PayrollCodeListItem()
        { /* require use of factory methods */ }

        /// <summary>
        /// Builds a light item without the DataPortal. Fields not passed keep their initializers,
        /// such as an empty CodeType, CompanyID 0 and the current user as LastModifiedby.
        /// </summary>
        internal static PayrollCodeListItem GetPayrollCodeListItem_ForLookupOnly(int id, string code, string description, bool inactive)
        {
            return new PayrollCodeListItem(id, code, description, inactive);
        }


        public static PayrollCodeListItem NewPayrollCodeListItem(string codetype, int companyid, string code, bool inactive)
        {
            var criteria = new Criteria(codetype,companyid,code, inactive);
            // DataPortal_Create copies the criteria into the fields, while Description stays empty
            // and Id stays 0.
            return DataPortal.Create<PayrollCodeListItem>(criteria);
        }

        /// <summary>
        /// The caller owns the reader and must already have advanced it to a row, because
        /// FetchObject never calls Read.
        /// </summary>
        internal static PayrollCodeListItem GetPayrollCodeListItem(SafeDataReader dr)
        {
            return new PayrollCodeListItem(dr);
        }

        private PayrollCodeListItem(int id, string code, string description, bool inactive)
        {
            _id = id;
            _code = code;
            _description = description;
            _inactive = inactive;
        }
        private PayrollCodeListItem(SafeDataReader dr)
        {
            Fetch(dr);
        }

        [Serializable]
        private class Criteria
        {
            public string CodeType;
            public int CompanyID;
            public string Code;
            public bool Inactive;

            public Criteria(string codetype, int companyid, string code, bool inactive)
            {
                CodeType = codetype;
                CompanyID = companyid;
                Code = code;
                Inactive = inactive;
            }

        }

        /// <summary>
        /// RunLocal keeps creation on the client, since it only copies the criteria fields and
        /// checks no rules.
        /// </summary>
        [RunLocal]
        private void DataPortal_Create(Criteria criteria)
        {
            _codeType = criteria.CodeType;
            _companyID = criteria.CompanyID;
            _code = criteria.Code;
            _inactive = criteria.Inactive;
        }

        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            FetchChildren(dr);
        }
        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _codeType = dr.GetString("CodeType");
            _code = dr.GetString("Code");
            _description = dr.GetString("Description");
            _pccId = dr.GetInt32("PCC_ID");
            _companyID = dr.GetInt32("CompanyID");
            _inactive = dr.GetBoolean("Inactive");
            _lastModifiedby = dr.GetString("LastModifiedby");
            // Passes the default date's EmptyIsMin setting, so a loaded empty date is handled the
            // same way as the initial one.
            _lastModifiedDate = dr.GetSmartDate("LastModifiedDate", _lastModifiedDate.EmptyIsMin);
        }
        private void FetchChildren(SafeDataReader dr)
        {
            
        }
        #endregion


    }
#endregion
}
