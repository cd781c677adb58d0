/*
 * Fetches the operation codes for one machine as an immutable CSLA list. GetIXRAREX_OpCodes packs
 * the serial number and model description into a serializable criteria object for the data portal,
 * which calls DataPortal_Fetch. ExecuteFetch sends both values as parameters and builds one
 * IXRAREX_OpCode per row. Each op code reads its id, three levels of group description, code,
 * description and repair time once from its row.
 */
using System;
using Csla;
using Csla.Data;
using System.ComponentModel;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Read-only list of operation codes for one machine, filled from the GetIXRAREX_OpCodes procedure
    /// and matched on serial number and model description. Instances come only from GetIXRAREX_OpCodes
    /// because the constructor is private.
    /// </summary>
    [Serializable]
    public class IXRAREX_OpCodes : ReadOnlyListBase<IXRAREX_OpCodes, IXRAREX_OpCode>
    {
        private IXRAREX_OpCodes() { }

        public static IXRAREX_OpCodes GetIXRAREX_OpCodes(string serialnumber, string modeldesc)
        {
            return DataPortal.Fetch<IXRAREX_OpCodes>(new FilterCriteria(serialnumber, modeldesc));
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // The list is writable and silent only for the duration of the load, so Add is allowed
            // and bound controls are not notified row by row.
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;
            // Unlike the lookup lists, this fetch runs without a transaction. The using block
            // closes the connection whether or not the read throws.
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                // Zero removes the command time limit, so the call waits as long as the procedure
                // takes.
                cm.CommandTimeout = 0;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetIXRAREX_OpCodes";
                // Both filters travel as typed parameters, never as command text, and reach the
                // procedure exactly as given.
                cm.Parameters.AddWithValue("@SerialNumber", criteria.SerialNumber);
                cm.Parameters.AddWithValue("@ModelDesc", criteria.ModelDesc);
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                        Add(IXRAREX_OpCode.GetIXRAREX_OpCode(dr));
                }
            }
        }

        [Serializable()]
        private class FilterCriteria
        {
            /// <summary>
            /// ExecuteFetch reads these public fields. The class must be serializable because the
            /// data portal may carry it to another process.
            /// </summary>
            public string SerialNumber;
            public string ModelDesc;

            public FilterCriteria(string serialnumber, string modeldesc)
            {
                SerialNumber = serialnumber;
                ModelDesc = modeldesc;
            }
        }
    }

    [Serializable]
    public class IXRAREX_OpCode : ReadOnlyBase<IXRAREX_OpCode>
    {
        private int _id = 0;
        private string _groupDescription = string.Empty;
        private string _subGroupDescription = string.Empty;
        private string _subSubGroupDescription = string.Empty;
        private string _opCode = string.Empty;
        private string _opCodeDescription = string.Empty;
        private decimal _repairTime;

        /// <summary>
        /// Flags Id as both the key and the identity column for designer data binding.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        public string GroupDescription
        {
            get { return _groupDescription; }
        }

        public string SubGroupDescription
        {
            get { return _subGroupDescription; }
        }

        public string SubSubGroupDescription
        {
            get { return _subSubGroupDescription; }
        }

        public string OpCode
        {
            get { return _opCode; }
        }

        public string OpCodeDescription
        {
            get { return _opCodeDescription; }
        }

        public decimal RepairTime
        {
            get { return _repairTime; }
        }

        protected override object GetIdValue()
        {
            return _id;
        }

        internal static IXRAREX_OpCode GetIXRAREX_OpCode(SafeDataReader dr)
        {
            return new IXRAREX_OpCode(dr);
        }

        private IXRAREX_OpCode(SafeDataReader dr)
        {
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // SafeDataReader yields 0 for a null ID or RepairTime and an empty string for null
            // text columns, so no field ends up null.
            _id = dr.GetInt32("ID");
            _groupDescription = dr.GetString("GroupDescription");
            _subGroupDescription = dr.GetString("SubGroupDescription");
            _subSubGroupDescription = dr.GetString("SubSubGroupDescription");
            _opCode = dr.GetString("OpCode");
            _opCodeDescription = dr.GetString("OpCodeDescription");
            _repairTime = dr.GetDecimal("RepairTime");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }
    }
}
