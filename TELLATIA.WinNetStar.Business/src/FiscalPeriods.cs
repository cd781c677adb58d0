/*
 * Groups four server-side calls about a company's fiscal periods: create the current fiscal year's
 * periods, create the next fiscal year's periods, read the transaction start date, and read the
 * accounting soft-close-through date. Each nested command stores its arguments in its constructor,
 * and DataPortal_Execute runs one stored procedure on a new connection and keeps the outcome in a
 * field. Each static helper builds a command, runs it through DataPortal.Execute and reads the
 * result from the returned object. The outer class adds no command logic of its own.
 */
using System;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
        internal class FiscalPeriods : CommandBase
          {
          #region CreateFiscalPeriodsCommand

            [Serializable()]
            internal class CreateFiscalPeriodsCommand : CommandBase
            {
              private int _CompanyID = 0;
              /// <summary>
              /// This value is kept and sent as a string; nothing here parses or checks it as a
              /// date.
              /// </summary>
              private string _CompanyStartDate = string.Empty;
              private int _FiscalPeriodEndingMonth = 0;

              /// <summary>
              /// Starts false and is set true only after ExecuteNonQuery returns. A completed
              /// command therefore reports true, and a failing procedure surfaces as an exception
              /// from DataPortal.Execute instead of false.
              /// </summary>
              internal bool _CreateFiscalPeriods = false;

              internal bool CreateFiscalPeriods
              {
                get { return _CreateFiscalPeriods; }
              }

              internal CreateFiscalPeriodsCommand(int CompanyID, string CompanyStartDate, int FiscalPeriodEndingMonth)
              {
                _CompanyID = CompanyID;
                _CompanyStartDate = CompanyStartDate;
                _FiscalPeriodEndingMonth = FiscalPeriodEndingMonth;
              }

              /// <summary>
              /// Opens and disposes its own connection per call instead of sharing one. A
              /// CommandTimeout of 0 leaves the procedure without a time limit.
              /// </summary>
              protected override void DataPortal_Execute()
              {
                using (var cn = new System.Data.SqlClient.SqlConnection(Database.WinNetStarAppConnection))
                {
                  cn.Open();
                  using (var cm = cn.CreateCommand())
                  {
                    cm.CommandType = System.Data.CommandType.StoredProcedure;
                    cm.CommandTimeout = 0;
                    cm.CommandText = "CreatePeriodsForCurrentFiscalYear";
                    cm.Parameters.AddWithValue("@CompanyID", _CompanyID);
                    cm.Parameters.AddWithValue("@CompanyStartDate", _CompanyStartDate);
                    cm.Parameters.AddWithValue("@FiscalPeriodEndingMonth", _FiscalPeriodEndingMonth);
                    cm.ExecuteNonQuery();
                    _CreateFiscalPeriods = true;
                  }
                }
              }
            }

            internal static bool CreateFiscalPeriods(int CompanyID, string CompanyStartDate, int FiscalPeriodEndingMonth)
            {
              // The result is read from the command DataPortal.Execute returns, not from the
              // instance passed in, because the portal may run a serialized copy and hand that
              // copy back.
              var cmd = DataPortal.Execute<CreateFiscalPeriodsCommand>(new CreateFiscalPeriodsCommand(CompanyID, CompanyStartDate, FiscalPeriodEndingMonth));
              return cmd.CreateFiscalPeriods;
            }

          #endregion

          #region CreatePeriodsForNextFiscalYearCommand

            [Serializable()]
            internal class CreatePeriodsForNextFiscalYearCommand : CommandBase
            {
              private int _CompanyID = 0;
              private int _PeriodNumber = 0;
              private DateTime _PeriodToDate;

              /// <summary>
              /// Works like _CreateFiscalPeriods: set true only once the procedure has completed.
              /// </summary>
              internal bool _CreatePeriodsForNextFiscalYear = false;

              internal bool CreatePeriodsForNextFiscalYear
              {
                get { return _CreatePeriodsForNextFiscalYear; }
              }

              internal CreatePeriodsForNextFiscalYearCommand(int CompanyID, int PeriodNumber, DateTime PeriodToDate)
              {
                _CompanyID = CompanyID;
                _PeriodNumber = PeriodNumber;
                _PeriodToDate = PeriodToDate;
              }

              protected override void DataPortal_Execute()
              {
                using (var cn = new System.Data.SqlClient.SqlConnection(Database.WinNetStarAppConnection))
                {
                  cn.Open();
                  using (var cm = cn.CreateCommand())
                  {
                    cm.CommandType = System.Data.CommandType.StoredProcedure;
                    cm.CommandTimeout = 0;
                    // Company, period number and period end date go to the procedure unchanged;
                    // this code does not work out which periods to create.
                    cm.CommandText = "CreatePeriodsForNextFiscalYear";
                    cm.Parameters.AddWithValue("@CompanyID", _CompanyID);
                    cm.Parameters.AddWithValue("@PeriodNumber", _PeriodNumber);
                    cm.Parameters.AddWithValue("@PeriodToDate", _PeriodToDate);
                    cm.ExecuteNonQuery();
                    _CreatePeriodsForNextFiscalYear = true;
                  }
                }
              }
            }

            internal static bool CreatePeriodsForNextFiscalYear(int CompanyID, int PeriodNumber, DateTime PeriodToDate)
            {
              // As with CreateFiscalPeriods, the flag comes from the returned command, so true
              // means the procedure ran without an exception.
              var cmd = DataPortal.Execute<CreatePeriodsForNextFiscalYearCommand>(new CreatePeriodsForNextFiscalYearCommand(CompanyID, PeriodNumber, PeriodToDate));
              return cmd.CreatePeriodsForNextFiscalYear;
            }

          #endregion

          #region GetTransactionStartDateCommand

            [Serializable()]
            internal class GetTransactionStartDateCommand : CommandBase
            {
              private int _CompanyID = 0;

              /// <summary>
              /// Holds no value until DataPortal_Execute copies the output parameter into it.
              /// </summary>
              internal DateTime _GetTransactionStartDate;

              internal DateTime GetTransactionStartDate
              {
                get { return _GetTransactionStartDate; }
              }

              internal GetTransactionStartDateCommand(int CompanyID)
              {
                _CompanyID = CompanyID;
              }

              protected override void DataPortal_Execute()
              {
                using (var cn = new System.Data.SqlClient.SqlConnection(Database.WinNetStarAppConnection))
                {
                  cn.Open();
                  using (var cm = cn.CreateCommand())
                  {
                    cm.CommandType = System.Data.CommandType.StoredProcedure;
                    cm.CommandTimeout = 0;
                    cm.CommandText = "GetTransactionStartDate";
                    cm.Parameters.AddWithValue("@Company_ID", _CompanyID);
                    // DateTime.Today only gives the parameter its DateTime type. As an output
                    // parameter, its value is replaced by whatever the procedure writes.
                    cm.Parameters.AddWithValue("@TransactionStartDate", DateTime.Today);
                    cm.Parameters["@TransactionStartDate"].Direction = System.Data.ParameterDirection.Output;
                    cm.ExecuteNonQuery();
                    // The output value is unboxed straight into a DateTime, and that value is what
                    // the static helper returns.
                    _GetTransactionStartDate = (DateTime)cm.Parameters["@TransactionStartDate"].Value;
                  }
                }
              }
            }

            internal static DateTime GetTransactionStartDate(int CompanyID)
            {
              // The date is taken from the returned command, for the same copy reason as the other
              // helpers.
              var cmd = DataPortal.Execute<GetTransactionStartDateCommand>(new GetTransactionStartDateCommand(CompanyID));
              return cmd.GetTransactionStartDate;
            }

          #endregion

          #region GetAccountingSoftCloseThruDateCommand

            [Serializable()]
            internal class GetAccountingSoftCloseThruDateCommand : CommandBase
            {
              private int _CompanyID = 0;

              internal DateTime _GetAccountingSoftCloseThruDate;

              internal DateTime GetAccountingSoftCloseThruDate
              {
                get { return _GetAccountingSoftCloseThruDate; }
              }

              internal GetAccountingSoftCloseThruDateCommand(int CompanyID)
              {
                _CompanyID = CompanyID;
              }

              protected override void DataPortal_Execute()
              {
                using (var cn = new System.Data.SqlClient.SqlConnection(Database.WinNetStarAppConnection))
                {
                  cn.Open();
                  using (var cm = cn.CreateCommand())
                  {
                    cm.CommandType = System.Data.CommandType.StoredProcedure;
                    cm.CommandTimeout = 0;
                    cm.CommandText = "GetAccountingSoftCloseThruDate";
                    cm.Parameters.AddWithValue("@Company_ID", _CompanyID);
                    // Same output pattern as the transaction start date: the Today seed sets the
                    // type and the procedure supplies the value.
                    cm.Parameters.AddWithValue("@AccountingSoftCloseThruDate", DateTime.Today);
                    cm.Parameters["@AccountingSoftCloseThruDate"].Direction = System.Data.ParameterDirection.Output;
                    cm.ExecuteNonQuery();
                    _GetAccountingSoftCloseThruDate = (DateTime)cm.Parameters["@AccountingSoftCloseThruDate"].Value;
                  }
                }
              }
            }

            internal static DateTime GetAccountingSoftCloseThruDate(int CompanyID)
            {
              // Returns the date the procedure wrote, read from the command that
              // DataPortal.Execute hands back.
              var cmd = DataPortal.Execute<GetAccountingSoftCloseThruDateCommand>(new GetAccountingSoftCloseThruDateCommand(CompanyID));
              return cmd.GetAccountingSoftCloseThruDate;
            }

          #endregion
          }
        }
