/*
 * Asks the database for a sub-document type number for a given document id, through the CSLA data
 * portal. SubDocumentType wraps the id in a private command object and DataPortal.Execute runs
 * that object's DataPortal_Execute on its own connection. The number comes back through an Int32
 * output parameter and is returned from the command instance the portal hands back.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    public class DocumentTypeCommand : CommandBase
    {
        [Serializable()]
        private class SubDocumentTypeCommand : CommandBase
        {
            int DocumentID;
            public int SubDocumentType;

            public SubDocumentTypeCommand(int documentid)
            {
                DocumentID = documentid;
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
                        cm.CommandText = "ExecuteSubDocumentType";
                        cm.Parameters.AddWithValue("@DocumentID", DocumentID);
                        cm.Parameters.AddWithValue("@SubDocumentType", SubDocumentType);
                        // The output parameter is seeded from the field, which is 0 by default. A
                        // NULL result would make the cast to int throw.
                        cm.Parameters["@SubDocumentType"].DbType = System.Data.DbType.Int32;
                        cm.Parameters["@SubDocumentType"].Direction = System.Data.ParameterDirection.Output;
                        cm.ExecuteNonQuery();
                        SubDocumentType = (int)cm.Parameters["@SubDocumentType"].Value;
                    }
                }
            }
        }

        public static int SubDocumentType(int documentid)
        {
            // Reads the result from the returned instance, because the data portal may hand back a
            // different object than the one passed in.
            SubDocumentTypeCommand cmd = DataPortal.Execute<SubDocumentTypeCommand>(new SubDocumentTypeCommand(documentid));
            return cmd.SubDocumentType;
        }

        public DocumentTypeCommand() { }

    }

}
