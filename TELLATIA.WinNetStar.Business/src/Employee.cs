/*
 * Builds read-only employee entries from an id and name given directly, or from the current row of
 * a data reader. The reader path checks the reader's schema and copies only the columns it finds.
 * Any field whose column is absent keeps its default: 0, an empty string or false.
 */
using System;
using System.Data;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// One employee of an <see cref="EmployeeList"/>. The dynamic list returns only the columns
    /// asked for, so a column that is not in the row leaves its value empty.
    /// </summary>
    [Serializable]
    public class Employee : ReadOnlyBase<Employee>
    {
        #region Business Properties

        private int _partyId;
        /// <summary>
        /// Marks PartyId as the key for data-binding designers, but not as an identity column.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int PartyId
        {
            get { return _partyId; }
        }

        private string _name = string.Empty;
        public string Name
        {
            get { return _name; }
        }

        private string _referenceID = string.Empty;
        public string ReferenceID
        {
            get { return _referenceID; }
        }

        private bool _inactive;
        public bool Inactive
        {
            get { return _inactive; }
        }

        /// <summary>
        /// CSLA uses this value for equality, so two entries with the same party id count as the
        /// same object.
        /// </summary>
        protected override object GetIdValue()
        {
            return _partyId;
        }

        #endregion

        #region Factory Methods

        private Employee()
        { /* require use of factory methods */ }

        /// <summary>
        /// Fills only the id and the name, so ReferenceID stays empty and Inactive stays false.
        /// </summary>
        internal static Employee GetEmployee_ForLookupOnly(int partyid, string employee)
        {
            Employee item = new Employee();
            item._partyId = partyid;
            item._name = employee;
            return item;
        }

        internal static Employee GetEmployee(SafeDataReader dr)
        {
            Employee item = new Employee();
            item.FetchObject(dr);
            return item;
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Each row of the schema table describes one result column, so a field is read only when
        /// its column is present. For a result holding just Party_ID and Name, ReferenceID stays
        /// empty and Inactive stays false. The string switch matches names exactly, case included.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            foreach (DataRow column in dr.GetSchemaTable().Rows)
            {
                switch ((string)column["ColumnName"])
                {
                    case "Party_ID":
                        _partyId = dr.GetInt32("Party_ID");
                        break;
                    case "Name":
                        _name = dr.GetString("Name");
                        break;
                    case "ReferenceID":
                        _referenceID = dr.GetString("ReferenceID");
                        break;
                    case "Inactive":
                        _inactive = dr.GetBoolean("Inactive");
                        break;
                }
            }
        }

        #endregion
    }
}
