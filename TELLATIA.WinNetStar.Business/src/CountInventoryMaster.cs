/*
 * Loads, checks and saves a stock count made of two parts: a general Document record and a
 * CountInventoryDocument detail record linked to it by document ID. Callers get instances through
 * NewCountInventoryMaster or GetCountInventoryMaster, and Save sends them through the CSLA
 * DataPortal to the DataPortal_ methods. Fetch runs two stored procedures in one SQL transaction:
 * it loads the document first, then loads the detail by that document's ID. Insert and update both
 * go through UpdateChildren, which writes the document before the detail. Validity, dirtiness and
 * broken-rule text combine this object with both parts.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using Csla;
using Csla.Core;
using Csla.Validation;
using Csla.Data;
using Csla.Security;
using Newtonsoft.Json;
using RestSharp;
using Newtonsoft.Json.Linq;

using TELLATIA.WinNetStar.Business;

#endregion

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class CountInventoryMaster : BusinessBase<CountInventoryMaster>, IMasterDocument
    {
        public enum eStatus
        {
            eNA = 0,
            eOpen = 1,
            ePrinted = 2,
            eClosed = 3
        }

        public enum eTabStatus
        {
            eCreateGroupings = 0,
            eAssignCountTeams = 1,
            ePrintCountSheets = 2,
            eEnterCountResults = 3
        }

        public enum eCOGSorTurnover
        {
            eCOGS = 0,
            eTurnover = 1
        }
        //
        // Local Variables
        //
        CountInventoryDocument _countInventoryDocument = CountInventoryDocument.NewCountInventoryDocument();
        Document _document = Document.NewDocument();
        bool _isTemplate = false;
        /// <summary>
        /// Static, so it is shared by every instance in the process, and any of the four reset
        /// methods below clears it for all of them.
        /// </summary>
        static int SessionRefInvoiceID;
        //
        // Criteria
        //
        [Serializable()]
        class Criteria
        {
            /// <summary>
            /// Both factories pass 0 for every field except Id; FetchDocument picks its query by
            /// CommandNumber and binds Id.
            /// </summary>
            public int Id;
            public int DocType;
            public int CompanyId;
            public int CommandNumber;
            public Criteria(int id, int doctype, int companyid, int commandnumber)
            {
                Id = id;
                DocType = doctype;
                CompanyId = companyid;
                CommandNumber = commandnumber;
            }
        }



        //
        // Constructors
        //
        private CountInventoryMaster()
        {
            // The new document's type is set to 33 here and set again by NewCountInventoryMaster
            // after DataPortal.Create returns.
            _document.TypeID = 33;
        }



        #region Properties

        public bool OverrideConcurrency { get { return true; } }
        public bool IsTemplate { get { return _isTemplate; } set { _isTemplate = value; } }
        /// <summary>
        /// TransBalance always returns 0.00M, so this property is false for every instance.
        /// </summary>
        public bool OutOfBalance
        {
            get
            {
                if (this.TransBalance != 0.00M) { return true; }
                else { return false; }
            }
        }
        public Decimal TransBalance
        {
            get
            {
                return 0.00M;
            }//endget
        }


        public void PostTransaction()
        {

        }
        /// <summary>
        /// Only a voided document yields a status word; every other state yields an empty string.
        /// </summary>
        public string CountInventoryDocumentStatusString
        {
            get
            {
                if (_document.IsVoided) { return "Void"; }
                else { return "" ; }
            }//End get
        }
        public Int32 DocumentID { get { return _document.ID; } }
        public DateTime DocumentDate
        {
            get { return _document.Date; }
            set
            {
                _document.Date = value;
                // Rules are re-run by property name, so NoFutureDate is checked again each time
                // the date is assigned.
                this.ValidationRules.CheckRules("DocumentDate");
            }//End Set
        }
        public int LocationID { get { return _document.LocationId; } set { _document.LocationId = value; } }

        public bool Voidable
        {
            get
            {
                // Both parts must allow voiding; if either refuses, the whole count is not
                // voidable.
                if (_document.Voidable && _countInventoryDocument.Voidable) { return true; }
                else { return false; }
            }
        }//end get
        public bool ReadOnly
        {
            get
            {
                // Any one of three conditions locks the record: the document has associations, the
                // document is voided, or the detail part reports itself read-only.
                if (_document.HasAssociations || _document.IsVoided || _countInventoryDocument.ReadOnly) { return true; }
                else { return false; }
            }
        }
        #endregion

        public string BrokenRules
        {
            get
            {
                // The text is built as follows: each of this object's broken-rule descriptions,
                // each followed by a newline, then the document's and the detail's own broken-rule
                // text appended as they are, so the result can span all three objects.
                StringBuilder sb = new StringBuilder();
                foreach (Csla.Validation.BrokenRule br in BrokenRulesCollection)
                {
                    sb.Append(br.Description + Environment.NewLine);
                }
                sb.Append(_document.BrokenRules);
                sb.Append(_countInventoryDocument.BrokenRules);
                return sb.ToString();
            }
        }//end get


        [DataObjectField(true, false)]
        public int Id
        {
            get
            {
                CanReadProperty("Id", true);
                return _document.ID;
            }
        }

        public CountInventoryDocument CountInventoryDocument
        {
            get
            {
                // gets a reference to the child object
                CanReadProperty("POSDocument", true);
                return _countInventoryDocument;
            }
        }//end CountInventoryDocuemnt

        public Document Document
        {
            // gets a reference to the document object
            // document is already initialized in the declarations
            get
            {
                CanReadProperty("Document", true);
                return _document;
            }
        }//end Document


        public override bool IsValid
        {
            // A save is allowed only when this object and both parts pass their rules; a broken
            // rule in either child makes the whole count invalid.
            get { return base.IsValid && _countInventoryDocument.IsValid && _document.IsValid; }
        }
        public override bool IsDirty
        {
            // The object counts as changed if any one of the three objects changed, so editing
            // only the detail still makes Save write to the database.
            get { return base.IsDirty || _countInventoryDocument.IsDirty || _document.IsDirty; }
        }//end isDirty



        protected override object GetIdValue()
        {
            // The CSLA identity comes from the document's ID, the same value that links the detail
            // record.
            return _document.ID;
        }

        private void AddCustomRules()
        {
            //
            // Lookups
            //
            ValidationRules.AddRule(LookupRequired, new RuleArgs("DocumentType", "Document Type"));
            ValidationRules.AddRule(NoFutureDate, new RuleArgs("DocumentDate", "Document Date"));
        }//end addCustomeRules

        private static bool NoFutureDate(object target, RuleArgs e)
        {
            Type t = target.GetType();
            PropertyInfo p = t.GetProperty(e.PropertyName);

            // The comparison is against tomorrow at midnight, so any time on today's date passes.
            // For example, if today is the 10th, 10th 23:59 passes and 11th 00:00 fails.
            if ((DateTime)p.GetValue(target, null) >= DateTime.Today.AddDays(1))
            {
                //error occurred so set the description
                e.Description = e.PropertyFriendlyName + " cannot be a future date";
                return false;
            }

            return true;
        }//end NoFutureDate

        private static bool LookupRequired(object target, RuleArgs e)
        {
            Type t = target.GetType();
            PropertyInfo p = t.GetProperty(e.PropertyName);

            // The property is read by reflection and cast to int; 0 or any negative value fails,
            // and 1 or more passes.
            if ((int)p.GetValue(target, null) < 1)
            {
                //error occurred so set the description
                e.Description = e.PropertyFriendlyName + " is Required";
                return false;
            }

            return true;
        }//end LookupRequired

        private void AddCommonRules()
        {
        }//end addCommonRules

        protected override void AddBusinessRules()
        {
            // Common rules are registered before custom rules, so custom rules run after them.
            AddCommonRules();
            AddCustomRules();
        }

        protected override void AddAuthorizationRules()
        {

        }


        public static bool CanGetObject()
        {
            return true;
        }


        public static bool CanAddObject()
        {
            return true;
        }


        public static bool CanEditObject()
        {
            return true;
        }


        public static bool CanDeleteObject()
        {
            return true;
        }

        public void ResetSessionRefID()
        {
            SessionRefInvoiceID = 0;
        }


        public static void StaticResetSessionRefID()
        {
            SessionRefInvoiceID = 0;
        }

        public void ResetInvoiceNumber()
        {
            SessionRefInvoiceID = 0;
        }

        public static void StaticResetInvoiceNumber()
        {
            SessionRefInvoiceID = 0;

        }


        private void SetDocumentInformation()
        {

        }

        public void PostDocument(int companyid)
        {

        }//End Post

        //
        // Factory Methods
        //
        public static CountInventoryMaster NewCountInventoryMaster()
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a MasterDocument");

            // Create runs locally because DataPortal_Create carries RunLocal. The date is then set
            // through the property so NoFutureDate runs on the new object.
            CountInventoryMaster returnObject = DataPortal.Create<CountInventoryMaster>(new CountInventoryMaster.Criteria(0, 0, 0, 0));
            returnObject.DocumentDate = DateTime.Today;
            returnObject._document.TypeID = 33;
            return returnObject;
        }//end NewMasterDocement

        public static CountInventoryMaster GetCountInventoryMaster(int id)
        {
            if (!CanGetObject())
            {
                throw new System.Security.SecurityException("User not authorized to view a CountInventoryMaster");
            }
            // Fetch goes through the data portal to DataPortal_Fetch with CommandNumber 0, which
            // selects the GetDocument query.
            return DataPortal.Fetch<CountInventoryMaster>(new CountInventoryMaster.Criteria(id, 0, 0, 0));
        }//End GetMasterDocument


        public override CountInventoryMaster Save()
        {
            // Document information is set only when something changed, before permission checks
            // and before the base save.
            if (IsDirty) { SetDocumentInformation(); }

            // The branches are chained, so CanEditObject is consulted whenever neither earlier
            // branch throws, including for new and deleted objects.
            if (base.IsDeleted && !CanDeleteObject())
            {
                throw new System.Security.SecurityException("User not authorized to remove a CountInventoryMaster");
            }
            else if (base.IsNew && !CanAddObject())
            {
                throw new System.Security.SecurityException("User not authorized to add a CountInventoryMaster");
            }
            else if (!CanEditObject())
            {
                throw new System.Security.SecurityException("User not authorized to update a CountInventoryMaster");
            }
            return base.Save();
        }//end save





        //
        // Server-side code here
        //
        [RunLocal()]
        private void DataPortal_Create(CountInventoryMaster.Criteria criteria)
        {
        }//End Create



        private void DataPortal_Fetch(Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Both reads share one transaction; any exception rolls it back and is rethrown to
                // the data portal.
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    ExecuteFetch(tr, criteria);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    throw;
                }
            }
        }//end DataPortal_Fetch

        private void ExecuteFetch(SqlTransaction tr, Criteria criteria)
        {
            FetchDocument(tr, criteria);
            if (_document == null) { return; }

            // The detail is looked up by the ID of the document just loaded, not by the ID the
            // caller passed in.
            criteria.Id = _document.ID;
            FetchCountInventoryDocument(tr, criteria);
        }


        private void FetchDocument(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                // A timeout of 0 lets ADO.NET wait on the stored procedure without limit.
                cm.CommandTimeout = 0;
                // Only CommandNumber 0 sets a command text here.
                switch (criteria.CommandNumber)
                {
                    case 0:
                        //*************Base Query****************
                        cm.CommandText = "GetDocument";
                        cm.Parameters.AddWithValue("@DocumentID", criteria.Id);
                        break;
                }//End Switch
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // Only the first row is used; if there is no row, _document keeps the value it
                    // had before the call.
                    if (dr.Read())
                    {
                        _document = Document.GetDocument(dr);
                    }//End If
                }//End Loop
            }//End Use
        }//End Fetch


        private void FetchCountInventoryDocument(SqlTransaction tr, Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;


                cm.CommandText = "GetCountInventoryByDoc";
                cm.Parameters.AddWithValue("@DocumentID", criteria.Id);
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    // With no matching row, the detail object created at construction stays in
                    // place.
                    if (dr.Read())
                    {
                        _countInventoryDocument = CountInventoryDocument.GetCountInventoryDocument(dr);
                    }
                }//end loop

            }//end using
        }//end FetchPOSDocuent

        //***************************************************************
        // NOTE:
        //
        // these are passed into the DataPortal_Insert routine
        // in child objects and are accessible as MasterDocument (Strongly typed).
        //***************************************************************
        protected override void DataPortal_Insert()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // The document and detail writes commit together or not at all, so a failed detail
                // write also undoes the document write.
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    UpdateChildren(tr);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    throw;
                }
            }
        }//End DataPortal_Insert



        //*************************************************************************
        // Server side Save code. 
        //*************************************************************************

        protected override void DataPortal_Update()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                // Update uses the same path as insert, because UpdateChildren decides per part
                // whether to insert or update.
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    UpdateChildren(tr);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    throw;
                }
            }
        }//end update


        //*********************************************************************
        // Insert or update the extended/master objects
        //*********************************************************************
        private void UpdateChildren(SqlTransaction tr)
        {
            // The document is written first so that its ID is available for the detail below.
            if (this._document.IsNew) { _document.Insert(tr, this); }
            else { _document.Update(tr, this); }
            // The detail takes the document's ID after the document is written; this is the link
            // FetchCountInventoryDocument later uses to find the row.
            _countInventoryDocument.DocumentID = _document.ID;
            // Each part is inserted or updated on its own IsNew flag, so an existing document can
            // be saved with a new detail in the same transaction.
            if (_countInventoryDocument.IsNew) { _countInventoryDocument.Insert(tr, this); }
            else { _countInventoryDocument.Update(tr, this); }
        }//end UpdateChildren

        //*********************************************************************
        // Delete.
        //*********************************************************************
        private void DataPortal_Delete(CountInventoryMaster.Criteria criteria)
        {
        }//end datatportal
    }//end CountInventoryMaster
}
