/*
 * Holds one employee's accumulated timeslip hours as of a date: regular, overtime, PTO, vacation,
 * sick leave, holiday, other PTO and total hours, plus a last-bucket flag. GetTimeslipAccumulation
 * fetches them through the GetAccumulatedTimeslipHours stored procedure, using the date, company,
 * employee, pay periods per year and regular hours per week. Setters mark the object dirty only
 * when a value really changes. Inserts and updates write only regular hours, overtime hours and
 * the flag, sending zero or false as null. Every database call runs in its own SQL transaction,
 * which is rolled back and rethrown on any error.
 */
using Csla;
using System;
using System.Security.Permissions;
using System.Data.SqlClient;
using Csla.Data;
using System.Data;
using System.ComponentModel;
 

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class TimeslipAccumulation : BusinessBase<TimeslipAccumulation>
    {
        #region Private Fields
        /// <summary>
        /// Filled from the first row of the fetch. Only _regularHours, _overtimeHours and
        /// _hoursFromLastBucket are written back on save, and _id is set by an insert.
        /// </summary>
        private int _id;
        private decimal _regularHours;
        private decimal _overtimeHours;
        private decimal _ptoHours;
        private decimal _vacationHours;
        private decimal _sickleaveHours;
        private decimal _holidayHours;
        private decimal _otherptoHours;
        private bool _hoursFromLastBucket;
        private decimal _totalTimeSlipHours;
        #endregion

        #region Public Properties

        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        public decimal RegularHours
        {
            get { return _regularHours; }
            set
            {
                // Decimal Equals compares values, not scale, so setting 8.00 over 8.0 changes
                // nothing and leaves the object clean. A real change calls PropertyHasChanged,
                // which marks the object dirty in CSLA.
                if (!_regularHours.Equals(value))
                {
                    _regularHours = value;
                    PropertyHasChanged("RegularHours");
                }
            }
        }

        
        public decimal OvertimeHours
        {
            get { return _overtimeHours; }
            set
            {
                if (!_overtimeHours.Equals(value))
                {
                    _overtimeHours = value;
                    PropertyHasChanged("OvertimeHours");
                }
            }
        }

        /// <summary>
        /// Changing this, or any other hours property except regular and overtime, marks the object
        /// dirty, but neither save procedure is sent its value.
        /// </summary>
        public decimal PTOHours
        {
            get { return _ptoHours; }
            set
            {
                if (!_ptoHours.Equals(value))
                {
                    _ptoHours = value;
                    PropertyHasChanged("PTOHours");
                }
            }
        }

        public decimal VacationHours
        {
            get { return _vacationHours; }
            set
            {
                if (!_vacationHours.Equals(value))
                {
                    _vacationHours = value;
                    PropertyHasChanged("VacationHours");
                }
            }
        }


        public decimal SickLeaveHours
        {
            get { return _sickleaveHours; }
            set
            {
                if (!_sickleaveHours.Equals(value))
                {
                    _sickleaveHours = value;
                    PropertyHasChanged("SickLeaveHours");
                }
            }
        }

        public decimal HolidayHours
        {
            get { return _holidayHours; }
            set
            {
                if (!_holidayHours.Equals(value))
                {
                    _holidayHours = value;
                    PropertyHasChanged("HolidayHours");
                }
            }
        }



        public decimal OtherPTOHours
        {
            get { return _otherptoHours; }
            set
            {
                if (!_otherptoHours.Equals(value))
                {
                    _otherptoHours = value;
                    PropertyHasChanged("OtherPTOHours");
                }
            }
        }

        /// <summary>
        /// Sent on save only when true; false goes to the database as null.
        /// </summary>
        public bool HoursFromLastBucket
        {
            get { return _hoursFromLastBucket; }
            set
            {
                if (!_hoursFromLastBucket.Equals(value))
                {
                    _hoursFromLastBucket = value;
                    PropertyHasChanged("HoursFromLastBucket");
                }
            }
        }

        /// <summary>
        /// Loaded only if the fetch result has this column; see FetchObject.
        /// </summary>
        public decimal TotalTimeSlipHours
        {
            get { return _totalTimeSlipHours; }
            set
            {
                if (!_totalTimeSlipHours.Equals(value))
                {
                    _totalTimeSlipHours = value;
                    PropertyHasChanged("TotalTimeSlipHours");
                }
            }
        }

        #endregion

        #region Common Methods

        /// <summary>
        /// Returns the database ID as the identity value that CSLA asks for.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion

        #region Validation Rules

        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
        }

        /// <summary>
        /// Both rule methods are empty, so the CheckRules calls find nothing to break.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }
         
        #endregion

   
        #region Factory Methods

        private TimeslipAccumulation()
        { /* require use of factory methods */ }

        /// <summary>
        /// Accumulated hours are computed on the database side from these five inputs. Each call is
        /// a fresh fetch, not a lookup of a saved record.
        /// </summary>
        public static TimeslipAccumulation GetTimeslipAccumulation(DateTime hourlydate, int companyid, int employeeid, int payperiodsperyear, int regularhoursperweek)
        {
            return DataPortal.Fetch<TimeslipAccumulation>(new Criteria(hourlydate, companyid,employeeid,payperiodsperyear,regularhoursperweek));
        }

        /// <summary>
        /// Runs on the client and only checks rules; it sets no field, so all values start at zero
        /// and false.
        /// </summary>
        [RunLocal()]
        protected override void DataPortal_Create()
        {
            base.ValidationRules.CheckRules();
        }

   

        /// <summary>
        /// The read runs inside a SQL transaction. It is committed on success, and on any exception
        /// it is rolled back and the exception is rethrown.
        /// </summary>
        private void DataPortal_Fetch(Criteria criteria)
        { 
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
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
        }

        /// <summary>
        /// No CommandTimeout is set here, so the SqlCommand default applies. Rules are checked
        /// right after the fields are filled, and before FetchChildren, which loads nothing.
        /// </summary>
        private void ExecuteFetch(SqlTransaction tr, Criteria criteria)
        {  
     
                using (SqlCommand cm = tr.Connection.CreateCommand())
                {
                    cm.Transaction = tr;
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "GetAccumulatedTimeslipHours";
                    cm.Parameters.AddWithValue("@HourlyDate", criteria.HourlyDate);
                    cm.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                    cm.Parameters.AddWithValue("@EmployeeID",criteria.EmployeeID);
                    cm.Parameters.AddWithValue("@PayPeriodsPerYear", criteria.PayPeriodPerYear);
                    cm.Parameters.AddWithValue("@RegularHoursPerWeek", criteria.RegularHoursPerWeek);
                    using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        FetchObject(dr);
                        base.ValidationRules.CheckRules();
                        FetchChildren(dr);
                    }
                }
        }

        /// <summary>
        /// The result of Read is not checked. If the procedure returns no row, reading ID throws,
        /// and the fetch fails and rolls back.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        { 
                dr.Read();
                _id = dr.GetInt32("ID");
                _regularHours = dr.GetDecimal("RegularHours");
                _overtimeHours = dr.GetDecimal("OvertimeHours");
                _ptoHours = dr.GetDecimal("PTOHours");
                _vacationHours = dr.GetDecimal("VacationHours");
                _sickleaveHours = dr.GetDecimal("SickLeaveHours");
                _holidayHours = dr.GetDecimal("HolidayHours");
                _otherptoHours = dr.GetDecimal("OtherPTOHours");
                // These two columns are optional. Any exception while reading one is swallowed,
                // and the field keeps its previous value, zero or false on a fresh object.
                try
                {
                    _totalTimeSlipHours = dr.GetDecimal("TotalTimeSlipHours");
                }
                catch { }
                try
                {
                    _hoursFromLastBucket = dr.GetBoolean("HoursFromLastBucket");
                }
                catch { }
      
        }

        private void FetchChildren(SafeDataReader dr)
        {
         }

    

        /// <summary>
        /// Writes the object and then calls UpdateChildren, which does nothing, inside one
        /// transaction.
        /// </summary>
        protected override void DataPortal_Insert()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    ExecuteInsert(tr);
                    UpdateChildren(tr);
                    tr.Commit();
                }
                catch
                {
                     
                    tr.Rollback();
                    throw;
                }
            }
        }


        private void ExecuteInsert(SqlTransaction tr)
        {  
                using (SqlCommand cm = tr.Connection.CreateCommand())
                {
                    cm.Transaction = tr;
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "AddTimeslipAccumulation";
                    AddInsertParameters(cm); 
                    cm.ExecuteNonQuery();
                    _id = (int)cm.Parameters["@NewID"].Value;
                } 

            }
        /// <summary>
        /// Zero hours and a false flag are sent as DBNull, so zero and null cannot be told apart in
        /// the table. For example, regular hours of 0 and overtime of 2.5 send null and 2.5. The
        /// PTO, vacation, sick leave, holiday, other PTO and total hours are not sent.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm)
        {
            if (_regularHours != 0)
            {
                cm.Parameters.AddWithValue("@RegularHours", _regularHours);
            }
            else
            {
                cm.Parameters.AddWithValue("@RegularHours", DBNull.Value);
            }
            if (_overtimeHours != 0)
            {
                cm.Parameters.AddWithValue("@OvertimeHours", _overtimeHours);
            }
            else
            {
                cm.Parameters.AddWithValue("@OvertimeHours", DBNull.Value);
            }
            if (_hoursFromLastBucket)
            {
                cm.Parameters.AddWithValue("@HoursFromLastBucket", _hoursFromLastBucket);
            }
            else
            {
                cm.Parameters.AddWithValue("@HoursFromLastBucket", DBNull.Value);
            }
                // @NewID is first added with the current _id so the parameter gets an int type,
                // and then it is switched to Output.
                cm.Parameters.AddWithValue("@NewID", _id);
                cm.Parameters["@NewID"].Direction = ParameterDirection.Output;

           
        }




        /// <summary>
        /// The update command runs only when the object is dirty. UpdateChildren is called either
        /// way, and it does nothing.
        /// </summary>
        protected override void DataPortal_Update()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    if (this.IsDirty)
                    {
                        ExecuteUpdate(tr);
                    }
                    UpdateChildren(tr);
                    tr.Commit();
                }
                catch
                {
                    tr.Rollback();
                    throw;
                }
            }
        }





        private void ExecuteUpdate(SqlTransaction tr)
        {
       

                using (SqlCommand cm = tr.Connection.CreateCommand())
                {
                    cm.Transaction = tr;
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "UpdateTimeslipAccumulation";
                    AddUpdateParameters(cm); 
                    cm.ExecuteNonQuery();
                } 
        }
        

        private void AddUpdateParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@ID",_id);
            if (_regularHours != 0)
            {
                cm.Parameters.AddWithValue("@RegularHours", _regularHours);
            }
            else
            {
                cm.Parameters.AddWithValue("@RegularHours", DBNull.Value);
            }
            if (_overtimeHours  != 0)
            {
                cm.Parameters.AddWithValue("@OvertimeHours", _overtimeHours);
            }
            else
            {
                cm.Parameters.AddWithValue("@OvertimeHours", DBNull.Value);
            }
            if (_hoursFromLastBucket == true)
            {
                cm.Parameters.AddWithValue("@HoursFromLastBucket", _hoursFromLastBucket);
            }
            else
            {
                cm.Parameters.AddWithValue("@HoursFromLastBucket", DBNull.Value);
            }

        }


        private void UpdateChildren(SqlTransaction tr)
        {
          
        }

        /// <summary>
        /// Serializable so the fetch arguments can cross the data portal to DataPortal_Fetch.
        /// </summary>
        [Serializable]
        private class Criteria
        {
            public DateTime HourlyDate;
           
            public int CompanyID;
            public int EmployeeID;
            public int PayPeriodPerYear;
            public int RegularHoursPerWeek;
    
            public Criteria(DateTime hourlydate, int companyid, int employeeid, int payperiodsperyear, int regularhoursperweek)
            {
                this.HourlyDate = hourlydate; 
                this.CompanyID = companyid;
                this.EmployeeID = employeeid;
                this.PayPeriodPerYear = payperiodsperyear;
                this.RegularHoursPerWeek = regularhoursperweek;
            }
        }
        #endregion
    }
}
