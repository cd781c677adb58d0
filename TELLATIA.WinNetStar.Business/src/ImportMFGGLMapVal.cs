/*
 * Runs the ImportManufacturerMappingValues stored procedure for one manufacturer and company
 * through the CSLA data portal, using a command object that carries the two arguments and reports
 * completion.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
  [Serializable()]
  public static class ImportMFGGLMapVal
  {
    public static bool ImportMFGGLMapValues(string manufacturer, int companyid)
    {           

        ImportMFGGLMapValuesCommand cmd = DataPortal.Execute<ImportMFGGLMapValuesCommand>(new ImportMFGGLMapValuesCommand(manufacturer, companyid));
        // Returns true once the procedure has finished; a database error comes back as an
        // exception from the data portal rather than as a false result.
        return cmd.ImportMFGGLMapValues;      
    }

    [Serializable()]
    internal class ImportMFGGLMapValuesCommand : CommandBase
    {
      private string _manufacturer;
      private int _companyid;

      internal bool _ImportMFGGLMapValues;

      internal Boolean ImportMFGGLMapValues
      {
        get { return _ImportMFGGLMapValues; }
      }

      internal ImportMFGGLMapValuesCommand(string manufacturer, int companyid)
      {            
        _manufacturer = manufacturer;
        _companyid = companyid;
      }

      protected override void DataPortal_Execute()
      {
          using (SqlConnection connection = new SqlConnection(Database.WinNetStarAppConnection))
          {
              connection.Open();

              using (SqlCommand command = connection.CreateCommand())
              {
                  command.CommandType = CommandType.StoredProcedure;
                  // A timeout of 0 lets ADO.NET wait without limit, so a long import is not cut
                  // off.
                  command.CommandTimeout = 0;
                  command.CommandText = "ImportManufacturerMappingValues";
                  command.Parameters.AddWithValue("@CompanyID", _companyid);
                  command.Parameters.AddWithValue("@Manufacturer", _manufacturer);
                  command.ExecuteNonQuery();

                  // Set only after ExecuteNonQuery returns without throwing.
                  _ImportMFGGLMapValues = true;
              }
          }
      }
    }
  }
}
