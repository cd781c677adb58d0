/*
 * Runs one of two catalog-wide batch steps on the server through the CSLA data portal, inside a
 * single SQL transaction that commits only if every procedure succeeds. GenerateChanges clears any
 * staged changes and then asks three build procedures, one per product table, to stage changes for
 * each chosen location. It passes the chosen fields of that table as a pipe-joined list.
 * CommitChanges applies the staged changes to the three tables and then clears the staging data.
 * _command, set in the constructor, decides which path DataPortal_Execute takes.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class CatalogUpdateCommand : CommandBase
    {
        /// <summary>
        /// Any _command other than eBuild takes the commit path.
        /// </summary>
        const int eBuild = 0;
        const int eCommit = 1;

        private ArrayList _fields = null;
        private ArrayList _locations = null;
        private int _command = 0;

        /// <summary>
        /// fields must hold only CUFieldCriteria and locations only CULocationCriteria, because
        /// ExecuteBuild casts each element in its foreach loops.
        /// </summary>
        public static void GenerateChanges(ArrayList fields, ArrayList locations)
        {
            DataPortal.Execute(new CatalogUpdateCommand(eBuild, fields, locations));
        }

        public static void CommitChanges()
        {
            DataPortal.Execute(new CatalogUpdateCommand(eCommit, null, null));
        }

        private CatalogUpdateCommand(int command, ArrayList fields, ArrayList locations)
        {
            _fields = fields;
            _locations = locations;
            _command = command;
        }

        protected override void DataPortal_Execute()
        {
            SqlTransaction tr = null;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                tr = cn.BeginTransaction();
                try
                {
                    if (_command == eBuild)
                        ExecuteBuild(tr);
                    else
                        ExecuteCommit(tr);
                    // Reached only after every procedure of the chosen path has run without an
                    // exception.
                    tr.Commit();
                }
                catch
                {
                    // A failure in any step rolls back everything done in this call, including the
                    // initial clear, and rethrows the original exception.
                    tr.Rollback();
                    throw;
                }
            }
        }

        private void ExecuteBuild(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "ClearCatalogChanges";
                cm.ExecuteNonQuery();

                // All rows staged in this build share one UpdateID and a short date string
                // formatted with the current culture.
                Guid updateID = Guid.NewGuid();
                string updateDate = DateTime.Now.ToShortDateString();

                // Table codes 1, 2 and 3 select the Product, ProductDetail and ProductData build
                // procedures, and a table with no chosen fields is skipped. For example,
                // Description and CostTotal with code 1 and Weight with code 2 send
                // "Description|CostTotal" for code 1, "Weight" for code 2, and nothing for code 3.
                for (int t = 1; t < 4; t++)
                {
                    StringBuilder checks = new StringBuilder();
                    foreach (CUFieldCriteria f in _fields)
                    {
                        if (f.TableCode == t)
                            checks.Append(f.FieldName + "|");
                    }
                    if (checks.Length > 0)
                    {
                        switch (t)
                        {
                            case 1:
                                cm.CommandText = "BuildCatalogChangesProduct";
                                break;
                            case 2:
                                cm.CommandText = "BuildCatalogChangesProductDetail";
                                break;
                            case 3:
                                cm.CommandText = "BuildCatalogChangesProductData";
                                break;
                        }
                        // Drops the trailing pipe left by the append loop.
                        checks.Remove(checks.Length - 1, 1);
                        foreach (CULocationCriteria l in _locations)
                        {
                            // The command object is reused, so its parameters are cleared before
                            // each call. The build procedure for this table runs once per
                            // location.
                            cm.Parameters.Clear();
                            cm.Parameters.AddWithValue("@UpdateID", updateID);
                            cm.Parameters.AddWithValue("@UpdateDate", updateDate);
                            cm.Parameters.AddWithValue("@oemvendor_id", l.OemVendor_ID);
                            cm.Parameters.AddWithValue("@catalognumber", l.CatalogNumber);
                            cm.Parameters.AddWithValue("@locationid", l.Location_ID);
                            cm.Parameters.AddWithValue("@fieldchecks", checks.ToString());
                            cm.ExecuteNonQuery();
                        }
                    }
                }
            }
        }

        private void ExecuteCommit(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "ExecuteProductChanges";
                // One new UpdateID, the current user's name and a single timestamp are shared by
                // all three apply procedures.
                cm.Parameters.AddWithValue("@UpdateID", Guid.NewGuid());
                cm.Parameters.AddWithValue("@LastModifiedBy", ApplicationContext.User.Identity.Name);
                cm.Parameters.AddWithValue("@LastModifiedDate", DateTime.Now);
                cm.ExecuteNonQuery();

                cm.CommandText = "ExecuteProductDetailChanges";
                cm.ExecuteNonQuery();

                cm.CommandText = "ExecuteProductMfgDataChanges";
                cm.ExecuteNonQuery();

                // ClearCatalogChanges takes no parameters, so the apply parameters are removed
                // before the final clear.
                cm.Parameters.Clear();
                cm.CommandText = "ClearCatalogChanges";
                cm.ExecuteNonQuery();
            }
        }
    }

    [Serializable()]
    public class CULocationCriteria
    {
        public int CatalogNumber;
        public int OemVendor_ID;
        public int Location_ID;

        public CULocationCriteria(int catalognumber, int oemvendorid, int locationid)
        {
            CatalogNumber = catalognumber;
            OemVendor_ID = oemvendorid;
            Location_ID = locationid;
        }
    }

    [Serializable()]
    public class CUFieldCriteria
    {
        public string FieldName;
        /// <summary>
        /// Only codes 1 to 3 are read by ExecuteBuild; fields with any other code are never sent.
        /// </summary>
        public int TableCode;

        public CUFieldCriteria(string fieldname, int tablecode)
        {
            FieldName = fieldname;
            TableCode = tablecode;
        }
    }
}
