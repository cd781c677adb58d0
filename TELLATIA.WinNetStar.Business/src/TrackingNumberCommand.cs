/*
 * Saves a tracking number against one document through the CSLA data portal. UpdateTrackingNumber
 * wraps the document ID and tracking number in a command and hands it to DataPortal.Execute. The
 * portal then runs DataPortal_Execute, which calls the UpdateTrackingNumber stored procedure on a
 * new connection without an explicit transaction.
 */
using System;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public  class TrackingNumberCommand : Csla.CommandBase
    {
        int _documentID;
       
        #region Static Methods

        public static void UpdateTrackingNumber(int documentid, String trackingnumber)
        {
            var cmd = new TrackingNumberCommand(documentid, trackingnumber);
            // DataPortal.Execute runs DataPortal_Execute on this command wherever the portal is
            // set to run, and returns the command once it has finished.
            cmd = Csla.DataPortal.Execute(cmd);
        }

        #endregion

        #region New Commands
        private String _trackingNumber = string.Empty;

        public TrackingNumberCommand(int documentid, String trackingnumber)
        {
            _trackingNumber = trackingnumber;
            _documentID = documentid;
        }

        #region Data Access
        protected override void DataPortal_Execute()
        {
            using (SqlConnection connection = new SqlConnection(Database.WinNetStarAppConnection))
            {
                connection.Open();
                using (SqlCommand sqlcommand = connection.CreateCommand())
                {
                    sqlcommand.CommandType = System.Data.CommandType.StoredProcedure;
                    // A timeout of zero lets the stored procedure run with no time limit.
                    sqlcommand.CommandTimeout = 0;
                    sqlcommand.CommandText = "UpdateTrackingNumber";
                    // The procedure matches parameters by name, so the order of these two lines
                    // does not matter.
                    sqlcommand.Parameters.AddWithValue("@TrackingNumber", _trackingNumber);
                    sqlcommand.Parameters.AddWithValue("@DocumentID", _documentID);
                    sqlcommand.ExecuteNonQuery();
                }
            }
        }

        #endregion


    }

    #endregion
}
