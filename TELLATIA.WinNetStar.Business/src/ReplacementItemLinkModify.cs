/*
 * Adds or removes a stored link between two items, each identified by price book, part number, OEM
 * vendor and OEM division, by running a SQL Server stored procedure through CSLA's data portal.
 * The public static methods pack their arguments into a private serializable command object with
 * an operation code and hand it to DataPortal.Execute. The data portal then calls
 * DataPortal_Execute, which opens a connection, picks the procedure from the code, binds the
 * fields as parameters and executes it. Both methods return true whenever Execute comes back
 * without throwing.
 */
using Csla;
using System;
using System.Data.SqlClient;


namespace TELLATIA.WinNetStar.Business
{
    public class ReplacementItemLinkModify : CommandBase
    {
        /// <summary>
        /// Creates the link with productassociationtypeid as its association type and operation
        /// code 1. The command also sends a fixed required quantity of 1.00 with it.
        /// </summary>
        public static bool AddReplacementItemLink(string frompricebook, string frompartnumber, string fromoemvendor, string fromoemdivision,
                                               string topricebook, string topartnumber, string tooemvendor, string tooemdivision, int productassociationtypeid)
        {
            ReplacementItemLinkCommand cmd = new ReplacementItemLinkCommand(frompricebook, frompartnumber, fromoemvendor, fromoemdivision,
                                                                           topricebook, topartnumber, tooemvendor, tooemdivision, productassociationtypeid, 1);

            DataPortal.Execute(cmd);

            return (true);
        }


        /// <summary>
        /// Removal passes 0 for the association type because the delete procedure receives no such
        /// parameter. Only the eight item keys identify the link to remove.
        /// </summary>
        public static bool RemoveReplacementItemLink(string frompricebook, string frompartnumber, string fromoemvendor, string fromoemdivision,
                                               string topricebook, string topartnumber, string tooemvendor, string tooemdivision)
        {
            ReplacementItemLinkCommand cmd = new ReplacementItemLinkCommand(frompricebook, frompartnumber, fromoemvendor, fromoemdivision,
                                                                           topricebook, topartnumber, tooemvendor, tooemdivision, 0, 2);

            DataPortal.Execute(cmd);

            return (true);
        }


        /// <summary>
        /// Serializable is needed because the data portal may move the command object to wherever
        /// DataPortal_Execute runs.
        /// </summary>
        [Serializable()]
        private class ReplacementItemLinkCommand : CommandBase
        {
            private string _fromPriceBook = string.Empty;
            private string _fromPartNumber = string.Empty;
            private string _fromOEMVendor = string.Empty;
            private string _fromOEMDivision = string.Empty;
            private string _toPriceBook = string.Empty;
            private string _toPartNumber = string.Empty;
            private string _toOEMVendor = string.Empty;
            private string _toOEMDivision = string.Empty;
            private int _productAssociationTypeId;
            /// <summary>
            /// Operation code: 1 runs the add procedure and 2 runs the delete procedure. Any other
            /// value opens a connection but executes nothing.
            /// </summary>
            private int _command;

            public ReplacementItemLinkCommand(string frompricebook, string frompartnumber, string fromoemvendor, string fromoemdivision,
                                              string topricebook, string topartnumber, string tooemvendor, string tooemdivision, int productassociationtypeid, int command)
            {
                _fromPriceBook = frompricebook;
                _fromPartNumber = frompartnumber;
                _fromOEMVendor = fromoemvendor;
                _fromOEMDivision = fromoemdivision;
                _toPriceBook = topricebook;
                _toPartNumber = topartnumber;
                _toOEMVendor = tooemvendor;
                _toOEMDivision = tooemdivision;
                _productAssociationTypeId = productassociationtypeid;
                _command = command;
            }

            protected override void DataPortal_Execute()
            {
                // The using blocks dispose the command and connection even when a call throws,
                // which closes the connection.
                using (SqlConnection Connection = new SqlConnection(Database.WinNetStarAppConnection))
                {
                    Connection.Open();
                    using (SqlCommand Command = Connection.CreateCommand())
                    {
                        Command.CommandType = System.Data.CommandType.StoredProcedure;
                        // A timeout of 0 lets the procedure run with no time limit instead of
                        // ADO.NET's default of 30 seconds.
                        Command.CommandTimeout = 0;

                        // The add and delete branches are separate ifs, but _command holds a
                        // single value, so at most one of them runs for a given command.
                        if (_command == 1)
                        {
                            Command.CommandText = "AddReplacementItemLink";

                            Command.Parameters.AddWithValue("@FromPriceBook", _fromPriceBook);
                            Command.Parameters.AddWithValue("@FromPartNumber", _fromPartNumber);
                            Command.Parameters.AddWithValue("@FromOEMVendor", _fromOEMVendor);
                            Command.Parameters.AddWithValue("@FromOEMDivision", _fromOEMDivision);
                            Command.Parameters.AddWithValue("@ToPriceBook", _toPriceBook);
                            Command.Parameters.AddWithValue("@ToPartNumber", _toPartNumber);
                            Command.Parameters.AddWithValue("@ToOEMVendor", _toOEMVendor);
                            Command.Parameters.AddWithValue("@ToOEMDivision", _toOEMDivision);
                            Command.Parameters.AddWithValue("@ProductAssociationType_ID", _productAssociationTypeId);
                            // The quantity is passed as a double literal, so AddWithValue infers a
                            // floating-point SQL type from it.
                            Command.Parameters.AddWithValue("@QuantityRequired", 1.00);

                            // The affected-row count is discarded, so callers can't tell whether a
                            // row was actually changed.
                            Command.ExecuteNonQuery();
                        }

                        if (_command == 2)
                        {
                            Command.CommandText = "DeleteReplacementItemLink";

                            Command.Parameters.AddWithValue("@FromPriceBook", _fromPriceBook);
                            Command.Parameters.AddWithValue("@FromPartNumber", _fromPartNumber);
                            Command.Parameters.AddWithValue("@FromOEMVendor", _fromOEMVendor);
                            Command.Parameters.AddWithValue("@FromOEMDivision", _fromOEMDivision);
                            Command.Parameters.AddWithValue("@ToPriceBook", _toPriceBook);
                            Command.Parameters.AddWithValue("@ToPartNumber", _toPartNumber);
                            Command.Parameters.AddWithValue("@ToOEMVendor", _toOEMVendor);
                            Command.Parameters.AddWithValue("@ToOEMDivision", _toOEMDivision);

                            Command.ExecuteNonQuery();
                        }
                    }
                }
            }
        }
    }
}
