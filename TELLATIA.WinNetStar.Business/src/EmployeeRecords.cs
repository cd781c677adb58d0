/*
 * Runs three one-shot stored procedures on employee records through CSLA command objects. Each
 * public static method builds a private nested command, sends it through DataPortal.Execute and
 * reads a flag from the instance that comes back. DataPortal_Execute opens its own connection,
 * runs the procedure with no timeout and sets the flag to true once ExecuteNonQuery returns. A
 * failing procedure surfaces as an exception from the data portal, so these methods return true or
 * throw, never false. The outer class holds no state.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using System.Security.Principal;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// EmployeeRecords (command object).
    /// </summary>
    [Serializable]
    public class EmployeeRecords : CommandBase
    {

        #region Business Methods

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Executes the AddRemainingEmployeeRecords command.
        /// </summary>
        /// <returns>True when the command has run.</returns>
        public static bool AddRemainingEmployeeRecords(int Employee_Party_ID)
        {
            // Execute returns the command that actually ran, which may be a copy from a remote
            // portal, so the result is read from cmd and not from the object passed in. The
            // employee party id becomes @Party_ID_To.
            var cmd = DataPortal.Execute<AddRemainingEmployeeRecordsCommand>(new AddRemainingEmployeeRecordsCommand(Employee_Party_ID));
            return cmd.AddRemainingEmployeeRecords;
        }

        /// <summary>
        /// The replication procedure gets no parameters from this side.
        /// </summary>
        public static bool DoEmployeeRecordsReplication()
        {
            var cmd = DataPortal.Execute<DoEmployeeRecordsReplicationCommand>(new DoEmployeeRecordsReplicationCommand());
            return cmd.DoEmployeeRecordsReplication;
        }

        public static bool InactivateEmployee(int companyid, int employeeid)
        {
            var cmd = DataPortal.Execute<InactivateEmployeeCommand>(new InactivateEmployeeCommand(companyid, employeeid));
            return cmd.InactivateEmployee;
        }

        /// <summary>
        /// Creates a new <see cref="EmployeeRecords"/> command object.
        /// </summary>
        public EmployeeRecords()
        {
            /* do nothing */
        }

        #endregion

        #region Command methods

        /// <summary>
        /// Serializable so it can cross to a remote data portal and carry its result flag back.
        /// </summary>
        [Serializable]
        private class AddRemainingEmployeeRecordsCommand : CommandBase
        {
            private int _id;
            private bool _AddRemainingEmployeeRecords;

            public bool AddRemainingEmployeeRecords
            {
                get { return _AddRemainingEmployeeRecords; }
            }

            public AddRemainingEmployeeRecordsCommand(int id)
            {
                _id = id;
            }

            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.StoredProcedure;
                        cm.CommandTimeout = 0;
                        cm.CommandText = "AddRemainingEmployeeRecords";

                        cm.Parameters.AddWithValue("@Party_ID_To", _id);
                        cm.ExecuteNonQuery();
                        // Reached only if ExecuteNonQuery returns without throwing, so the flag
                        // means the procedure completed.
                        _AddRemainingEmployeeRecords = true;
                    }
                }
            }
        }

        [Serializable]
        private class DoEmployeeRecordsReplicationCommand : CommandBase
        {
            private bool _DoEmployeeRecordsReplication;

            public bool DoEmployeeRecordsReplication
            {
                get { return _DoEmployeeRecordsReplication; }
            }

            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.StoredProcedure;
                        cm.CommandTimeout = 0;
                        cm.CommandText = "EmployeeRecordsReplication";

                        cm.ExecuteNonQuery();
                        // As with the other commands, the flag turns true only after the procedure
                        // completes.
                        _DoEmployeeRecordsReplication = true;
                    }
                }
            }
        }

        [Serializable]
        private class InactivateEmployeeCommand : CommandBase
        {
            private int _companyid;
            private int _employeeid;
            private bool _InactivateEmployee;

            public bool InactivateEmployee
            {
                get { return _InactivateEmployee; }
            }

            public InactivateEmployeeCommand(int companyid, int employeeid)
            {
                _companyid = companyid;
                _employeeid = employeeid;
            }

            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    cn.Open();
                    using (SqlCommand cm = cn.CreateCommand())
                    {
                        cm.CommandType = CommandType.StoredProcedure;
                        cm.CommandTimeout = 0;
                        cm.CommandText = "InactivateEmployeeForAllLocations";

                        cm.Parameters.AddWithValue("@CompanyID", _companyid);
                        cm.Parameters.AddWithValue("@EmployeeID", _employeeid);
                        // The user name is read where DataPortal_Execute runs, from the principal
                        // that CSLA's ApplicationContext holds there.
                        cm.Parameters.AddWithValue("@LastModifiedBy", ApplicationContext.User.Identity.Name);
                        cm.ExecuteNonQuery();
                        _InactivateEmployee = true;
                    }
                }
            }
        }


        #endregion


    }
}
