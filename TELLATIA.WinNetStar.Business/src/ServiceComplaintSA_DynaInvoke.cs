/*
 * Loads and saves a ServiceComplaintSA row through stored procedures, running every write on a
 * SqlTransaction supplied by the caller. A factory call reaches a private constructor that marks
 * the object as a child. Loading copies one reader row into the fields, marks the object old and
 * then checks its rules. Insert, Update and DeleteSelf each return early when the object is not
 * dirty. Insert and Update send zero numbers, empty strings and false flags as database nulls, and
 * SafeDataReader turns such nulls back into 0, empty string and false on the next load.
 */
using System;
using Csla;
using Csla.Validation;
using Csla.Serialization;
using Csla.Data;
using System.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// ServiceComplaintSA (editable child object).<br/>
    /// This is a generated <see cref="ServiceComplaintSA"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="ServiceDocumentSA"/> collection.
    /// </remarks>
    public partial class ServiceComplaintSA : BusinessBase<ServiceComplaintSA>
    {
        /// <summary>
        /// The Guid is generated by this initializer, so a fetched object also gets a new one,
        /// because no column supplies it.
        /// </summary>
        private Guid _gSurrogateKey = Guid.NewGuid();
        private ServiceComplaint.eComplaintType _complaintType = Business.ServiceComplaint.eComplaintType.eCustomer;
        /// <summary>
        /// Text fields start empty rather than null, which matches the setters' null-to-empty rule.
        /// </summary>
        private string _description = string.Empty;
        private string _fix = string.Empty;
        private string _lastModifiedBy = string.Empty;
        /// <summary>
        /// A new item's modified date starts as today, which satisfies the required-date rule
        /// without user input.
        /// </summary>
        private Csla.SmartDate _lastModifiedDate = new Csla.SmartDate(DateTime.Today);
        private string _warrantyCustomerName = string.Empty;
        private string _cause = string.Empty;
        private string _issueCode1 = string.Empty;
        private string _issueDescription1 = string.Empty;
        private string _issueCode2 = string.Empty;
        private string _issueDescription2 = string.Empty;
        private string _issueCode3 = string.Empty;
        private string _issueDescription3 = string.Empty;
        private string _issueCode4 = string.Empty;
        private string _issueDescription4 = string.Empty;
        private ServiceComplaintSA()
        {
            /* Require use of factory method */
            ValidationRules.CheckRules();
            // Marks the object as a child, so it is saved through its parent rather than by
            // calling Save on itself. CheckRules has already run, so broken rules such as the
            // empty LastModifiedBy are visible as soon as the object exists.
            MarkAsChild();
        }

        private ServiceComplaintSA(SafeDataReader dr)
        {
            // This constructor skips the initial rule check because Fetch runs it after the fields
            // are filled.
            MarkAsChild();
            Fetch(dr);
        }

        /// <summary>
        /// Loads a <see cref="ServiceComplaintSA"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            // Order matters. The fields are filled first, then MarkOld clears the new and dirty
            // flags so later saves go to Update. CheckRules runs after that, so broken rules
            // reflect the loaded values.
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            _servicecomplaintId = dr.GetInt32("ServiceComplaint_ID");
            _servicedocumentId = dr.GetInt32("ServiceDocument_ID");
            _complaintNumber = dr.GetInt32("ComplaintNumber");
            // The integer column is cast to the enum without a range check.
            _complaintType = (ServiceComplaint.eComplaintType)dr.GetInt32("ComplaintType");
            _description = dr.GetString("Description");
            _fix = dr.GetString("Fix");
            _warrantyDeduct = dr.GetDecimal("WarrantyDeduct");
            _warrantyCustomer = dr.GetInt32("WarrantyCustomer");
            _status = dr.GetInt32("Status");
            // The stored total is loaded here, but the Total getter replaces it with a freshly
            // computed sum on its first read.
            _total = dr.GetDecimal("Total");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            // Passes the field's current EmptyIsMin setting, so a null date column loads as the
            // same kind of empty date the field started with.
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _warrantyCustomerName = dr.GetString("WarrantyCustomerName");
            _cause = dr.GetString("Cause");
            _issueCode1 = dr.GetString("IssueCode1");
            _issueDescription1 = dr.GetString("IssueDescription1");
            _issueCode2 = dr.GetString("IssueCode2");
            _issueDescription2 = dr.GetString("IssueDescription2");
            _issueCode3 = dr.GetString("IssueCode3");
            _issueDescription3 = dr.GetString("IssueDescription3");
            _issueCode4 = dr.GetString("IssueCode4");
            _issueDescription4 = dr.GetString("IssueDescription4");
            _ignoreOnShopChargeCalculation = dr.GetBoolean("IgnoreOnShopChargeCalculation");
            _suppressDetail = dr.GetBoolean("SuppressDetail");
            _isPM = dr.GetBoolean("IsPM");
            _complainttemplateId = dr.GetInt32("ComplaintTemplate_ID");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// Inserts a new <see cref="ServiceComplaintSA"/> collection item into the database.
        /// </summary>
        /// <param name="tr">The SqlTransaction to use.</param>
        internal void Insert(SqlTransaction tr)
        {
            // In CSLA a new object counts as dirty, so it is inserted even if no property was
            // edited. Only a clean object is skipped.
            if (!IsDirty) return;

            ExecuteInsert(tr);
            // MarkOld after the insert means the next save uses Update with the ID that was just
            // read back.
            this.MarkOld();
            UpdateChildren(tr);
        }

        private void ExecuteInsert(SqlTransaction tr)
        {
            // The command is created on the transaction's connection and given the transaction, as
            // SqlClient requires on a connection with an open local transaction.
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddServiceComplaintSA";
                AddInsertParameters(cm);
                // The output parameter can only be read after execution. The cast to int throws if
                // the procedure leaves it null.
                cm.ExecuteNonQuery();

                // get identity
                _servicecomplaintId = (int)cm.Parameters["@NewServiceComplaint_ID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            // Mapping rule shared by both parameter builders: a zero number, an enum value of 0,
            // an empty string or a false flag is sent as DBNull. ServiceDocument_ID, Total,
            // Last_Modified_By, Last_Modified_Date and SuppressDetail are always sent as values.
            // For example, WarrantyDeduct 0 goes as null and 12.50 goes as 12.50.
            cm.Parameters.AddWithValue("@ServiceDocument_ID", _servicedocumentId);
            if (_complaintNumber != 0)
            {
                cm.Parameters.AddWithValue("@ComplaintNumber", _complaintNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@ComplaintNumber", DBNull.Value);
            }
            // Comparing the enum to the literal 0 relies on C# converting 0 to any enum type. A
            // complaint type whose underlying value is 0 is sent as null.
            if (_complaintType != 0)
            {
                cm.Parameters.AddWithValue("@ComplaintType", _complaintType);
            }
            else
            {
                cm.Parameters.AddWithValue("@ComplaintType", DBNull.Value);
            }
            if (_description.Length > 0)
            {
                cm.Parameters.AddWithValue("@Description", _description);
            }
            else
            {
                cm.Parameters.AddWithValue("@Description", DBNull.Value);
            }
            if (_fix.Length > 0)
            {
                cm.Parameters.AddWithValue("@Fix", _fix);
            }
            else
            {
                cm.Parameters.AddWithValue("@Fix", DBNull.Value);
            }
            if (_warrantyDeduct != 0)
            {
                cm.Parameters.AddWithValue("@WarrantyDeduct", _warrantyDeduct);
            }
            else
            {
                cm.Parameters.AddWithValue("@WarrantyDeduct", DBNull.Value);
            }
            if (_warrantyCustomer != 0)
            {
                cm.Parameters.AddWithValue("@WarrantyCustomer", _warrantyCustomer);
            }
            else
            {
                cm.Parameters.AddWithValue("@WarrantyCustomer", DBNull.Value);
            }
            if (_status != 0)
            {
                cm.Parameters.AddWithValue("@Status", _status);
            }
            else
            {
                cm.Parameters.AddWithValue("@Status", DBNull.Value);
            }
            // Total goes as the field's current value, which is the last computed or loaded sum,
            // not a fresh recalculation.
            cm.Parameters.AddWithValue("@Total", _total);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            // SmartDate.DBValue gives DBNull for an empty date and the DateTime otherwise.
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            if (_warrantyCustomerName.Length > 0)
            {
                cm.Parameters.AddWithValue("@WarrantyCustomerName", _warrantyCustomerName);
            }
            else
            {
                cm.Parameters.AddWithValue("@WarrantyCustomerName", DBNull.Value);
            }
            if (_cause.Length > 0)
            {
                cm.Parameters.AddWithValue("@Cause", _cause);
            }
            else
            {
                cm.Parameters.AddWithValue("@Cause", DBNull.Value);
            }
            if (_issueCode1.Length > 0)
            {
                cm.Parameters.AddWithValue("@IssueCode1", _issueCode1);
            }
            else
            {
                cm.Parameters.AddWithValue("@IssueCode1", DBNull.Value);
            }
            if (_issueDescription1.Length > 0)
            {
                cm.Parameters.AddWithValue("@IssueDescription1", _issueDescription1);
            }
            else
            {
                cm.Parameters.AddWithValue("@IssueDescription1", DBNull.Value);
            }
            if (_issueCode2.Length > 0)
            {
                cm.Parameters.AddWithValue("@IssueCode2", _issueCode2);
            }
            else
            {
                cm.Parameters.AddWithValue("@IssueCode2", DBNull.Value);
            }
            if (_issueDescription2.Length > 0)
            {
                cm.Parameters.AddWithValue("@IssueDescription2", _issueDescription2);
            }
            else
            {
                cm.Parameters.AddWithValue("@IssueDescription2", DBNull.Value);
            }
            if (_issueCode3.Length > 0)
            {
                cm.Parameters.AddWithValue("@IssueCode3", _issueCode3);
            }
            else
            {
                cm.Parameters.AddWithValue("@IssueCode3", DBNull.Value);
            }
            if (_issueDescription3.Length > 0)
            {
                cm.Parameters.AddWithValue("@IssueDescription3", _issueDescription3);
            }
            else
            {
                cm.Parameters.AddWithValue("@IssueDescription3", DBNull.Value);
            }
            if (_issueCode4.Length > 0)
            {
                cm.Parameters.AddWithValue("@IssueCode4", _issueCode4);
            }
            else
            {
                cm.Parameters.AddWithValue("@IssueCode4", DBNull.Value);
            }
            if (_issueDescription4.Length > 0)
            {
                cm.Parameters.AddWithValue("@IssueDescription4", _issueDescription4);
            }
            else
            {
                cm.Parameters.AddWithValue("@IssueDescription4", DBNull.Value);
            }
            // Only true is sent for this flag; false goes as null, unlike SuppressDetail just
            // below.
            if (_ignoreOnShopChargeCalculation)
            {
                cm.Parameters.AddWithValue("@IgnoreOnShopChargeCalculation", _ignoreOnShopChargeCalculation);
            }
            else
            {
                cm.Parameters.AddWithValue("@IgnoreOnShopChargeCalculation", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@SuppressDetail", _suppressDetail);
            if (_isPM)
            {
                cm.Parameters.AddWithValue("@IsPM", _isPM);
            }
            else
            {
                cm.Parameters.AddWithValue("@IsPM", DBNull.Value);
            }
            if (_complainttemplateId != 0)
            {
                cm.Parameters.AddWithValue("@ComplaintTemplate_ID", _complainttemplateId);
            }
            else
            {
                cm.Parameters.AddWithValue("@ComplaintTemplate_ID", DBNull.Value);
            }

            // AddWithValue infers an int parameter from the current ID. The direction is then
            // switched to Output so the procedure can return the new identity.
            cm.Parameters.AddWithValue("@NewServiceComplaint_ID", _servicecomplaintId).Direction = ParameterDirection.Output;
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="ServiceComplaintSA"/> object.
        /// </summary>
        /// <param name="tr">The SqlTransaction to use.</param>
        internal void Update(SqlTransaction tr)
        {
            // A clean object sends nothing.
            if (!IsDirty) return;

            // base.IsDirty reflects this object's own tracked changes, so the update statement
            // runs only when they exist. UpdateChildren runs in either case.
            if (base.IsDirty)
            {
                ExecuteUpdate(tr);
                // Clearing the dirty flag after the write means a second save without edits sends
                // nothing.
                this.MarkOld();
            }

            UpdateChildren(tr);
        }

        private void ExecuteUpdate(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateServiceComplaintSA";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            // Uses the same values and null rules as AddInsertParameters, plus the key that
            // selects the row and no output parameter. A column added to one builder needs the
            // same change in the other.
            cm.Parameters.AddWithValue("@ServiceComplaint_ID", _servicecomplaintId);
            cm.Parameters.AddWithValue("@ServiceDocument_ID", _servicedocumentId);
            if (_complaintNumber != 0)
            {
                cm.Parameters.AddWithValue("@ComplaintNumber", _complaintNumber);
            }
            else
            {
                cm.Parameters.AddWithValue("@ComplaintNumber", DBNull.Value);
            }
            if (_complaintType != 0)
            {
                cm.Parameters.AddWithValue("@ComplaintType", _complaintType);
            }
            else
            {
                cm.Parameters.AddWithValue("@ComplaintType", DBNull.Value);
            }
            if (_description.Length > 0)
            {
                cm.Parameters.AddWithValue("@Description", _description);
            }
            else
            {
                cm.Parameters.AddWithValue("@Description", DBNull.Value);
            }
            if (_fix.Length > 0)
            {
                cm.Parameters.AddWithValue("@Fix", _fix);
            }
            else
            {
                cm.Parameters.AddWithValue("@Fix", DBNull.Value);
            }
            if (_warrantyDeduct != 0)
            {
                cm.Parameters.AddWithValue("@WarrantyDeduct", _warrantyDeduct);
            }
            else
            {
                cm.Parameters.AddWithValue("@WarrantyDeduct", DBNull.Value);
            }
            if (_warrantyCustomer != 0)
            {
                cm.Parameters.AddWithValue("@WarrantyCustomer", _warrantyCustomer);
            }
            else
            {
                cm.Parameters.AddWithValue("@WarrantyCustomer", DBNull.Value);
            }
            if (_status != 0)
            {
                cm.Parameters.AddWithValue("@Status", _status);
            }
            else
            {
                cm.Parameters.AddWithValue("@Status", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@Total", _total);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            if (_warrantyCustomerName.Length > 0)
            {
                cm.Parameters.AddWithValue("@WarrantyCustomerName", _warrantyCustomerName);
            }
            else
            {
                cm.Parameters.AddWithValue("@WarrantyCustomerName", DBNull.Value);
            }
            if (_cause.Length > 0)
            {
                cm.Parameters.AddWithValue("@Cause", _cause);
            }
            else
            {
                cm.Parameters.AddWithValue("@Cause", DBNull.Value);
            }
            if (_issueCode1.Length > 0)
            {
                cm.Parameters.AddWithValue("@IssueCode1", _issueCode1);
            }
            else
            {
                cm.Parameters.AddWithValue("@IssueCode1", DBNull.Value);
            }
            if (_issueDescription1.Length > 0)
            {
                cm.Parameters.AddWithValue("@IssueDescription1", _issueDescription1);
            }
            else
            {
                cm.Parameters.AddWithValue("@IssueDescription1", DBNull.Value);
            }
            if (_issueCode2.Length > 0)
            {
                cm.Parameters.AddWithValue("@IssueCode2", _issueCode2);
            }
            else
            {
                cm.Parameters.AddWithValue("@IssueCode2", DBNull.Value);
            }
            if (_issueDescription2.Length > 0)
            {
                cm.Parameters.AddWithValue("@IssueDescription2", _issueDescription2);
            }
            else
            {
                cm.Parameters.AddWithValue("@IssueDescription2", DBNull.Value);
            }
            if (_issueCode3.Length > 0)
            {
                cm.Parameters.AddWithValue("@IssueCode3", _issueCode3);
            }
            else
            {
                cm.Parameters.AddWithValue("@IssueCode3", DBNull.Value);
            }
            if (_issueDescription3.Length > 0)
            {
                cm.Parameters.AddWithValue("@IssueDescription3", _issueDescription3);
            }
            else
            {
                cm.Parameters.AddWithValue("@IssueDescription3", DBNull.Value);
            }
            if (_issueCode4.Length > 0)
            {
                cm.Parameters.AddWithValue("@IssueCode4", _issueCode4);
            }
            else
            {
                cm.Parameters.AddWithValue("@IssueCode4", DBNull.Value);
            }
            if (_issueDescription4.Length > 0)
            {
                cm.Parameters.AddWithValue("@IssueDescription4", _issueDescription4);
            }
            else
            {
                cm.Parameters.AddWithValue("@IssueDescription4", DBNull.Value);
            }
            if (_ignoreOnShopChargeCalculation)
            {
                cm.Parameters.AddWithValue("@IgnoreOnShopChargeCalculation", _ignoreOnShopChargeCalculation);
            }
            else
            {
                cm.Parameters.AddWithValue("@IgnoreOnShopChargeCalculation", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@SuppressDetail", _suppressDetail);
            if (_isPM)
            {
                cm.Parameters.AddWithValue("@IsPM", _isPM);
            }
            else
            {
                cm.Parameters.AddWithValue("@IsPM", DBNull.Value);
            }
            if (_complainttemplateId != 0)
            {
                cm.Parameters.AddWithValue("@ComplaintTemplate_ID", _complainttemplateId);
            }
            else
            {
                cm.Parameters.AddWithValue("@ComplaintTemplate_ID", DBNull.Value);
            }
        }

        private void UpdateChildren(SqlTransaction tr)
        {
        }

        /// <summary>
        /// Self deletes the <see cref="ServiceComplaintSA"/> object from database.
        /// </summary>
        /// <param name="tr">The SqlTransaction to use.</param>
        internal void DeleteSelf(SqlTransaction tr)
        {
            // if we're not dirty then don't update the database
            if (!IsDirty) return;

            // if we're new then don't update the database
            if (IsNew) return;

            ExecuteDelete(tr);
            // After the row is deleted, the object is marked new, so saving it again would go
            // through Insert and create a fresh row with a new ID.
            MarkNew();
        }

        private void ExecuteDelete(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteServiceComplaintSA";
                // The row is identified by its key alone.
                cm.Parameters.AddWithValue("@ServiceComplaint_ID", _servicecomplaintId);
                cm.ExecuteNonQuery();
            }
        }
    }
}
