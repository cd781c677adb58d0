/*
 * Loads, creates, saves and deletes a single payroll code record holding a code type, code and
 * description, with rules on their presence and length. Callers use the static factory methods,
 * which hand a Criteria or the object itself to the CSLA DataPortal, and the portal then runs the
 * matching DataPortal_ method. Each database method opens its own connection and transaction and
 * calls an Execute helper that runs one stored procedure on that transaction. It then commits, or
 * rolls back and rethrows on any exception. The Id is set only by the fetch or from the insert's
 * output parameter.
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
#region PayrollCodeItem

    public class PayrollCodeItem : BusinessBase<PayrollCodeItem>
    {
        #region Business Methods

        private int _id;
        /// <summary>
        /// Marks Id as primary key and identity for data-binding designers.
        /// </summary>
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
                // Null is stored as empty, so the Equals call never runs on null and the rules see
                // an empty string. PropertyHasChanged fires only on a real change, marking the
                // object dirty and rechecking its rules.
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
                if (!_description.Equals(value))
                {
                    _description = value;
                    PropertyHasChanged("Description");
                }
            }
        }

        #endregion

        /// <summary>
        /// CSLA uses this value as the object's identity, so two instances with the same database
        /// Id are treated as equal.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        private void AddCustomRules()
        { 
        }

        /// <summary>
        /// Code type and code are required and capped at 50 characters, while description is
        /// optional but capped at 255. For example, a 51-character code breaks a rule and leaves
        /// the object not valid.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs("CodeType"));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CodeType", 50));
ValidationRules.AddRule(CommonRules.StringRequired, new RuleArgs("Code"));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Code", 50));
ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Description", 255));
         
        }

        /// <summary>
        /// Registers the common rules before the custom ones.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

		private static bool ValidateCode<T>(T target, RuleArgs e) where T : PayrollCodeItem
		{
			e.Description = "Cannot modify code for this restricted code.";

			int id = target._id;
			if (id == 1 && target.Code != "FED")
			{
				return false;
			}

			return true;
		}

		private static bool ValidateDescription<T>(T target, RuleArgs e) where T : PayrollCodeItem
		{
			e.Description = "Cannot modify description for this restricted code.";

			int id = target._id;
			if (id == 1 && target.Description != "US Federal Government")
			{
				return false;
			}

			return true;
		}



        #region Factory Methods

        private PayrollCodeItem()
        { /* require use of factory methods */ }

        public static PayrollCodeItem NewPayrollCodeItem()
        {
            // The portal runs DataPortal_Create, which checks all rules, so the new empty item
            // starts invalid until CodeType and Code are filled in.
            return DataPortal.Create<PayrollCodeItem>();
        }


        public static PayrollCodeItem GetPayrollCodeItem(int id)
        {
            // The portal runs DataPortal_Fetch with the id wrapped in Criteria.
            return DataPortal.Fetch<PayrollCodeItem>(new Criteria(id));
        }

        public static void DeletePayrollCodeItem(int id)
        {
            // Deletes by id without loading the object first, through DataPortal_Delete.
            DataPortal.Delete(new Criteria(id));
        }

        /// <summary>
        /// Serializable so the DataPortal can pass it across to the server side.
        /// </summary>
        [Serializable]
        private class Criteria
        {
            public int Id;
            
            public Criteria(int id)
            {
                Id = id;
            }


        }

        /// <summary>
        /// RunLocal keeps creation on the client, since it touches no database. CheckRules marks
        /// the required-field rules broken for the empty strings.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            ValidationRules.CheckRules();
        }

        private void DataPortal_Fetch(Criteria criteria)
        {


			// The read runs inside a transaction like the writes, and any exception rolls it back
			// and reaches the caller of the factory method.
			using (var connection = new SqlConnection(Database.WinNetStarAppConnection))
            {
                connection.Open();
                using (SqlTransaction transaction = connection.BeginTransaction())
                {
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
                }
            }
        }

        private void ExecuteFetch(SqlTransaction tr, Criteria criteria)
        {

            using (var cmd = tr.Connection.CreateCommand())
            {
                cmd.Transaction = tr;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "GetPayrollCodeItem";
                cmd.Parameters.AddWithValue("@ID", criteria.Id);

                // The row is copied first, and then the rules are checked against the loaded
                // values, so a stored row that breaks a rule loads as not valid.
                using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    FetchObject(dr);
                    ValidationRules.CheckRules();

                    FetchChildren(dr);
                }

            }
        }

        private void FetchObject(SafeDataReader dr)
        {
            // Advances to the first row the procedure returns and copies only that row.
            dr.Read();
            _id = dr.GetInt32("ID");
            _codeType = dr.GetString("CodeType");
            _code = dr.GetString("Code");
            _description = dr.GetString("Description");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }


        /// <summary>
        /// The insert and the child step run in one transaction, so an exception in either rolls
        /// back both.
        /// </summary>
        protected override void DataPortal_Insert()
        {

			using (var connection = new SqlConnection(Database.WinNetStarAppConnection))
            {
                connection.Open();
                using (SqlTransaction transaction = connection.BeginTransaction())
                {
                    try
                    {
                        ExecuteInsert(transaction);
                        UpdateChildren(transaction);
                       transaction.Commit();
                    }
                    catch
                    {
                        transaction.Rollback();
                        throw;
                    }
                }
            }

        }

        private void ExecuteInsert(SqlTransaction tr)
        {

            using (var cmd = tr.Connection.CreateCommand())
            {
                cmd.Transaction = tr;
          

                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "AddPayrollCodeItem";
                AddInsertParameters(cmd);
                cmd.ExecuteNonQuery();
                // The generated key is readable only after ExecuteNonQuery has run the procedure,
                // and the cast expects an int in @NewID.
                _id = (int)cmd.Parameters["@NewID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@CodeType", _codeType);
            cm.Parameters.AddWithValue("@Code", _code);
            // An empty description is sent as NULL rather than an empty string, so "" becomes
            // DBNull.Value.
            if (_description.Length > 0)
                cm.Parameters.AddWithValue("@Description", _description);
            else
                cm.Parameters.AddWithValue("@Description", DBNull.Value);
            // The current id (0 for a new item) only creates the parameter. Marking it Output lets
            // the procedure write the generated key back into it.
            cm.Parameters.AddWithValue("@NewID", _id);
            cm.Parameters["@NewID"].Direction = System.Data.ParameterDirection.Output;

        }


        protected override void DataPortal_Update()
         {

			using (var connection = new SqlConnection(Database.WinNetStarAppConnection))
            {
                connection.Open();
                using (SqlTransaction transaction = connection.BeginTransaction())
                {
                    try
                    {
                        // ExecuteUpdate runs only when the object is dirty, but the child step and
                        // the commit still run.
                        if (this.IsDirty)
                            ExecuteUpdate(transaction);
                        UpdateChildren(transaction);
                        transaction.Commit();
                    }
                    catch
                    {
                        transaction.Rollback();
                        throw;
                    }
                }
            }
        }

        private void ExecuteUpdate(SqlTransaction tr)
        {

            using (var cmd = tr.Connection.CreateCommand())
            {
                cmd.Transaction = tr;
           

                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "UpdatePayrollCodeItem";
                AddUpdateParameters(cmd);
                cmd.ExecuteNonQuery();

            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            // @ID selects the row to overwrite, and an empty description is again sent as NULL.
            cm.Parameters.AddWithValue("@ID", _id);
            cm.Parameters.AddWithValue("@CodeType", _codeType);
            cm.Parameters.AddWithValue("@Code", _code);
            if (_description.Length > 0)
                cm.Parameters.AddWithValue("@Description", _description);
            else
                cm.Parameters.AddWithValue("@Description", DBNull.Value);

        }

        private void UpdateChildren(SqlTransaction tr)
        {
        }

        /// <summary>
        /// Deleting a loaded object reuses the criteria-based delete with its own Id.
        /// </summary>
        protected override void DataPortal_DeleteSelf()
        {
            DataPortal_Delete(new Criteria(_id));
        }

        private void DataPortal_Delete(Criteria criteria)
        {

			using (var connection = new SqlConnection(Database.WinNetStarAppConnection))
            {
                connection.Open();

                using (SqlTransaction transaction = connection.BeginTransaction())
                {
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
                }
            }

        }

        /// <summary>
        /// Removes the row by Id alone; none of the other field values are sent.
        /// </summary>
        private void ExecuteDelete(SqlTransaction tr, Criteria criteria)
        {

            using (var cmd = tr.Connection.CreateCommand())
            {
                cmd.Transaction = tr;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "DeletePayrollCodeItem";
                cmd.Parameters.AddWithValue("@ID", criteria.Id);
                cmd.ExecuteNonQuery();
            }
        }


        #endregion
    }
#endregion
}
