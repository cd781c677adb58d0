/*
 * Runs the ReportProfitLossLocationDynamic stored procedure for a company, a date range and a
 * departments string, and returns its first result set as a DataSet holding one DataTable. The
 * static ProfitLossLocationReport method packs its arguments into a private RetrieveReport command
 * and passes it to the CSLA DataPortal. The portal calls DataPortal_Execute, which fills _ds. The
 * caller then reads the data set from the command object that Execute returns. Each table column's
 * .NET type comes from the SQL provider type reported in the reader's schema.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{

    [Serializable()]
    public class RetrieveReportCommand : CommandBase
    {
        #region ProfitLossLocationReport

        public static DataSet ProfitLossLocationReport(Int32 companyid, DateTime datefrom, DateTime dateto
            , bool bincludeZeroBalances, bool bgenerateRaw, bool bcreateSummary,string departments)
        {
            // The data set is read from the command returned by DataPortal.Execute, because that
            // is the object whose DataPortal_Execute ran.
            RetrieveReport cmd = DataPortal.Execute<RetrieveReport>(new RetrieveReport(companyid, datefrom, dateto, bincludeZeroBalances, bgenerateRaw, bcreateSummary, departments));
            return cmd.GetDataSet;
        }
        [Serializable()]
        private class RetrieveReport : CommandBase
        {
            private int CompanyID;
            private DateTime DateFrom;
            private DateTime DateTo;
            private bool IncludeZeroBalances;
            private bool GenerateRaw;
            private bool CreateSummary;
            private string Departments;

            /// <summary>
            /// Stays null until DataPortal_Execute finishes reading the results; if the procedure
            /// throws, it is never assigned.
            /// </summary>
            private DataSet _ds;
            public DataSet GetDataSet { get { return _ds; } }
            #region ** factory methods **********************
            internal RetrieveReport(Int32 companyid, DateTime datefrom, DateTime dateto, bool bincludeZeroBalances, bool bgenerateRaw, bool bcreateSummary, string departments)
            {
                this.CompanyID = companyid;
                this.DateFrom = datefrom;
                this.DateTo = dateto;
                this.IncludeZeroBalances = bincludeZeroBalances;
                this.GenerateRaw = bgenerateRaw;
                this.CreateSummary = bcreateSummary;
                this.Departments = departments;
            }
            #endregion

            protected override void DataPortal_Execute()
            {
                using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    try
                    {
                        cn.Open();
                        using (SqlCommand cm = cn.CreateCommand())
                        {
                            // A timeout of zero lets ADO.NET wait indefinitely for the report
                            // procedure to finish.
                            cm.CommandTimeout = 0;
                            cm.CommandType = CommandType.StoredProcedure;
                            cm.CommandText = "ReportProfitLossLocationDynamic";
                            cm.Parameters.AddWithValue("@CompanyID", this.CompanyID);
                            cm.Parameters.AddWithValue("@CurrentPeriodFrom", this.DateFrom);
                            cm.Parameters.AddWithValue("@CurrentPeriodTo", this.DateTo);
                            cm.Parameters.AddWithValue("@IncludeZeroBalances", this.IncludeZeroBalances);
                            cm.Parameters.AddWithValue("@GenerateRaw", this.GenerateRaw);
                            cm.Parameters.AddWithValue("@CreateSummary", this.CreateSummary);
                            cm.Parameters.AddWithValue("@Departments", this.Departments);

                            DataSet ds = new DataSet("ProfitLossLocationReport");
                            DataTable dt = new DataTable("ProfitLossLocationReportTable");
                            // KeyInfo asks SqlClient to add key details to the schema table, which
                            // AddColumn reads to type each column.
                            using (SafeDataReader sdr = new SafeDataReader(cm.ExecuteReader(CommandBehavior.KeyInfo)))
                            {
                                // Columns are built from the schema whether or not a row was read,
                                // so an empty result still gives a table with all its columns and
                                // no rows.
                                bool hasRows = sdr.Read();
                                for (int i = 0; i < sdr.FieldCount; i++)
                                    AddColumn(sdr, dt, i);
                                if (hasRows)
                                {
                                    do
                                    {
                                        DataRow dr = dt.NewRow();
                                        for (int i = 0; i < sdr.FieldCount; i++)
                                        {
                                            // A null value is stored as DBNull.Value, which
                                            // DataRow uses to mark a missing value.
                                            if (sdr[i] == null)
                                                dr[i] = DBNull.Value;
                                            else
                                                dr[i] = sdr[i];
                                        }
                                        // Values are placed by ordinal, which relies on AddColumn
                                        // having added exactly one column per reader field in the
                                        // same order.
                                        dt.Rows.Add(dr);
                                    } while (sdr.Read());
                                }
                                ds.Tables.Add(dt);

                                _ds = ds;
                            }
                        }
                    }
                    catch
                    {
                        // The exception goes on to the caller unchanged, and the using block still
                        // closes the connection.
                        throw;
                    }
                }
            }

            void AddColumn(SafeDataReader sdr, DataTable dt, int i)
            {
                DataTable schemaTable;
                // The schema table has one row per result column in ordinal order, so row i
                // describes field i.
                schemaTable = sdr.GetSchemaTable();
                // For SqlClient, ProviderType holds the SqlDbType value as a number, so ToString
                // yields a numeric string that Enum.Parse maps to the matching enum member.
                string type = schemaTable.Rows[i]["ProviderType"].ToString();
                string columnname = schemaTable.Rows[i]["ColumnName"].ToString();

                switch ((SqlDbType)Enum.Parse(typeof(SqlDbType), type))
                {
                    case SqlDbType.Char:
                    case SqlDbType.Text:
                    case SqlDbType.VarChar:
                        dt.Columns.Add(columnname, typeof(string));
                        break;
                    case SqlDbType.Int:
                        dt.Columns.Add(columnname, typeof(Int32));
                        break;
                    // Float and real columns are held as decimal in the table, just like decimal
                    // columns.
                    case SqlDbType.Decimal:
                    case SqlDbType.Float:
                    case SqlDbType.Real:
                        dt.Columns.Add(columnname, typeof(decimal));
                        break;
                    case SqlDbType.Bit:
                        dt.Columns.Add(columnname, typeof(bool));
                        break;
                    case SqlDbType.Date:
                    case SqlDbType.SmallDateTime:
                    case SqlDbType.DateTime:
                    case SqlDbType.Time:
                        dt.Columns.Add(columnname, typeof(DateTime));
                        break;
                    // Any type not listed above, nvarchar among them, becomes a string column.
                    default:
                        dt.Columns.Add(columnname, typeof(string));
                        break;
                }
            }
        }
        #endregion
    }
}
