using System;
using System.Data;
using System.Data.SqlClient;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Commands on whole pick lists that run as one stored procedure call.
    /// </summary>
    [Serializable()]
    public class PicklistCommands : CommandBase
    {
        private int _id;
        private int _picklisttypeId;

        #region Factory Methods

        /// <summary>
        /// Copies the pick list and its detail lines into a new list of the given type.
        /// </summary>
        public static void MakeACopy(int id, int picklisttypeid)
        {
            PicklistCommands cmd = new PicklistCommands(id, picklisttypeid);
            cmd = DataPortal.Execute(cmd);
        }

        private PicklistCommands(int id, int picklisttypeid)
        {
            _id = id;
            _picklisttypeId = picklisttypeid;
        }

        #endregion

        #region Data Access

        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Execute()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlCommand cm = cn.CreateCommand())
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.CommandText = "CopyPicklist";
                    cm.Parameters.AddWithValue("@ID", _id);
                    cm.Parameters.AddWithValue("@PicklistType_ID", _picklisttypeId);
                    cm.ExecuteNonQuery();
                }
            }
        }

        #endregion
    }
}
