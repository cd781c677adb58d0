/*
 * Fetches the planned maintenance rows for one model as an immutable CSLA list. GetPMSchedules
 * wraps the model string in a serializable criteria object and sends it through the data portal to
 * DataPortal_Fetch, which opens a connection without a transaction. ExecuteFetch calls
 * GetIXRAREX_PMsByModel with that value and creates one PMSchedule per row. Each schedule copies
 * eleven columns from its row once and exposes them through getters.
 */
using System;
using Csla;
using Csla.Data;
using System.ComponentModel;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Read-only list of planned maintenance rows for one model, filled from the GetIXRAREX_PMsByModel
    /// procedure.
    /// </summary>
    [Serializable]
    public class PMSchedules : ReadOnlyListBase<PMSchedules, PMSchedule>
    {
        /// <summary>
        /// Private, so lists come only from GetPMSchedules.
        /// </summary>
        private PMSchedules() { }

        public static PMSchedules GetPMSchedules(string model)
        {
            return DataPortal.Fetch<PMSchedules>(new FilterCriteria(model));
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // The list is writable and silent only while rows are added. If the fetch throws, the
            // data portal rethrows and the list never reaches a caller.
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;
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
                // A timeout of zero lets the procedure run without a time limit.
                cm.CommandTimeout = 0;
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "GetIXRAREX_PMsByModel";
                // The model string goes unchanged into @Model, and any trimming or matching
                // happens in the procedure, not here.
                cm.Parameters.AddWithValue("@Model", criteria.Model);
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                        Add(PMSchedule.GetPMSchedule(dr));
                }
            }
        }

        [Serializable()]
        private class FilterCriteria
        {
            /// <summary>
            /// ExecuteFetch reads this field. The class is serializable because the data portal may
            /// move the criteria across processes.
            /// </summary>
            public string Model;

            public FilterCriteria(string model)
            {
                Model = model;
            }
        }
    }

    [Serializable]
    public class PMSchedule : ReadOnlyBase<PMSchedule>
    {
        private int _id = 0;
        private string _make = string.Empty;
        private string _product = string.Empty;
        private string _model = string.Empty;
        private string _duration = string.Empty;
        private string _workDescription = string.Empty;
        private string _fluidType = string.Empty;
        private string _capacity = string.Empty;
        private string _partNumber = string.Empty;
        private int _partsQuantity = 0;
        private decimal _laborHours;

        /// <summary>
        /// Marks Id as the data-binding key; GetIdValue returns the same value.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int Id
        {
            get { return _id; }
        }

        public string Make
        {
            get { return _make; }
        }

        public string Product
        {
            get { return _product; }
        }

        public string Model
        {
            get { return _model; }
        }

        public string Duration
        {
            get { return _duration; }
        }

        public string WorkDescription
        {
            get { return _workDescription; }
        }

        public string FluidType
        {
            get { return _fluidType; }
        }

        public string Capacity
        {
            get { return _capacity; }
        }

        public string PartNumber
        {
            get { return _partNumber; }
        }

        public int PartsQuantity
        {
            get { return _partsQuantity; }
        }

        public decimal LaborHours
        {
            get { return _laborHours; }
        }

        protected override object GetIdValue()
        {
            return _id;
        }

        internal static PMSchedule GetPMSchedule(SafeDataReader dr)
        {
            return new PMSchedule(dr);
        }

        private PMSchedule(SafeDataReader dr)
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
            // Through SafeDataReader, null integer or decimal columns come back as 0 and null text
            // comes back as an empty string.
            _id = dr.GetInt32("ID");
            _make = dr.GetString("Make");
            _product = dr.GetString("Product");
            _model = dr.GetString("Model");
            // Duration and Capacity are kept as the text the procedure returns; nothing here
            // parses them into numbers or units.
            _duration = dr.GetString("Duration");
            _workDescription = dr.GetString("WorkDescription");
            _fluidType = dr.GetString("FluidType");
            _capacity = dr.GetString("Capacity");
            _partNumber = dr.GetString("PartNumber");
            _partsQuantity = dr.GetInt32("PartsQuantity");
            _laborHours = dr.GetDecimal("LaborHours");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }
    }
}
