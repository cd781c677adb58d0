/*
 * Holds which rate code an op code uses for one party, as a child object that is created blank or
 * loaded from a reader row. Both factories go through private constructors that mark the object as
 * a child, so it is saved only through its parent. Fetch also marks it old, so a later save goes
 * to Update. The parent calls Insert or Update with its open transaction. Both copy the parent's
 * DatabaseId into ServiceopcodeId before building the command. Insert reads the id chosen by the
 * database back through an output parameter.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// ServiceOpCodeRate (editable child object): the rate code an op code uses at one party.
    /// It is saved by its parent <see cref="ServiceOpCode"/> in the parent's transaction.
    /// </summary>
    [Serializable]
    public class ServiceOpCodeRate : BusinessBase<ServiceOpCodeRate>
    {
        #region Business Methods

        private int _databaseId = 0;
        [System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseId
        {
            get
            {
                // Passing true makes CanReadProperty throw when the current user may not read the
                // property, instead of returning false.
                CanReadProperty("DatabaseId", true);
                return _databaseId;
            }
        }

        private int _serviceopcodeId = 0;
        public int ServiceopcodeId
        {
            get
            {
                CanReadProperty("ServiceopcodeId", true);
                return _serviceopcodeId;
            }
            set
            {
                CanWriteProperty("ServiceopcodeId", true);
                // Only a real change calls PropertyHasChanged, which marks the object dirty and
                // reruns its rules. Setting the same id again leaves it clean.
                if (!_serviceopcodeId.Equals(value))
                {
                    _serviceopcodeId = value;
                    PropertyHasChanged("ServiceopcodeId");
                }
            }
        }

        private int _partyId = 0;
        public int PartyId
        {
            get
            {
                CanReadProperty("PartyId", true);
                return _partyId;
            }
            set
            {
                CanWriteProperty("PartyId", true);
                if (!_partyId.Equals(value))
                {
                    _partyId = value;
                    PropertyHasChanged("PartyId");
                }
            }
        }

        private int _serviceratecodeId = 0;
        public int ServiceratecodeId
        {
            get
            {
                CanReadProperty("ServiceratecodeId", true);
                return _serviceratecodeId;
            }
            set
            {
                CanWriteProperty("ServiceratecodeId", true);
                if (!_serviceratecodeId.Equals(value))
                {
                    _serviceratecodeId = value;
                    PropertyHasChanged("ServiceratecodeId");
                }
            }
        }

        /// <summary>
        /// Before Insert every new rate returns 0 here. The database id replaces it once Insert
        /// reads the output parameter.
        /// </summary>
        protected override object GetIdValue()
        {
            return _databaseId;
        }

        #endregion

        #region Factory Methods

        internal static ServiceOpCodeRate NewServiceOpCodeRate()
        {
            return new ServiceOpCodeRate();
        }

        internal static ServiceOpCodeRate GetServiceOpCodeRate(SafeDataReader dr)
        {
            return new ServiceOpCodeRate(dr);
        }

        private ServiceOpCodeRate()
        {
            // Marked as a child so it can only be saved through its parent, never on its own.
            MarkAsChild();
        }

        private ServiceOpCodeRate(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            _databaseId = dr.GetInt32("Database_ID");
            _serviceopcodeId = dr.GetInt32("ServiceOpCode_ID");
            _partyId = dr.GetInt32("Party_ID");
            _serviceratecodeId = dr.GetInt32("ServiceRateCode_ID");
            // MarkOld clears the new and dirty flags, so a fetched rate is later saved by Update,
            // not Insert.
            MarkOld();
        }

        /// <summary>
        /// Inserts the rate for the op code just saved; the rate is linked to the op code's id.
        /// </summary>
        internal void Insert(SqlTransaction tr, ServiceOpCode parent)
        {
            // Copied from the parent at save time, not taken from the setter, so the row points at
            // the parent's DatabaseId as it is during this save.
            _serviceopcodeId = parent.DatabaseId;
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddServiceOpCodeRate";
                AddParameters(cm);
                // The current id only fixes the parameter's type. The procedure writes the new id
                // into it.
                cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId);
                cm.Parameters["@NewDatabase_ID"].Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                _databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
            }
            // After the insert the rate is old and clean, so a second save of the same rate runs
            // Update.
            MarkOld();
        }

        internal void Update(SqlTransaction tr, ServiceOpCode parent)
        {
            _serviceopcodeId = parent.DatabaseId;
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateServiceOpCodeRate";
                // Database_ID picks the row to change. AddParameters sends the new values.
                cm.Parameters.AddWithValue("@Database_ID", _databaseId);
                AddParameters(cm);
                cm.ExecuteNonQuery();
            }
            MarkOld();
        }

        /// <summary>
        /// Shared by Insert and Update so both send the same op code, party and rate code values.
        /// </summary>
        private void AddParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@ServiceOpCode_ID", _serviceopcodeId);
            cm.Parameters.AddWithValue("@Party_ID", _partyId);
            // A rate code id of zero is sent as NULL, as the op code does.
            if (_serviceratecodeId != 0)
                cm.Parameters.AddWithValue("@ServiceRateCode_ID", _serviceratecodeId);
            else
                cm.Parameters.AddWithValue("@ServiceRateCode_ID", DBNull.Value);
        }

        #endregion
    }
}
