/*
 * Represents one period of an asset's depreciation schedule as an editable child row: asset,
 * period number, date, the period's expense, accumulated depreciation and net book value. A new
 * item starts with today's date, and a fetched item is loaded from the current reader row and
 * marked old. DepreciationSchedule.Update drives saving: it calls Insert for new rows, Update for
 * existing ones and DeleteSelf for removed ones. Each of these runs a stored procedure on the
 * connection passed in. The only validation rule is that the date must not be empty.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class DepreciationScheduleItem : BusinessBase<DepreciationScheduleItem>
    {

        #region " Data "

        private int _id;
        private int _assetID;
        private short _period;
        /// <summary>
        /// Gives a new row today's date; this SmartDate treats an empty value as DateTime.MinValue.
        /// </summary>
        private SmartDate _depreciationDate = new SmartDate(DateTime.Today);
        private decimal _depreciationExpense;
        private decimal _accumulatedDepreciation;
        private decimal _netBookValue;

        #endregion

        #region " Properties "

        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        public int AssetID
        {
            get { return _assetID; }
            set
            {
                // Each setter assigns and calls PropertyHasChanged only when the value differs.
                // Assigning the same value therefore does not mark the item dirty, rerun rules or
                // raise a change notice.
                if (!_assetID.Equals(value))
                {
                    _assetID = value;
                    PropertyHasChanged("AssetID");
                }
            }
        }

        public short Period
        {
            get { return _period; }
            set
            {
                if (!_period.Equals(value))
                {
                    _period = value;
                    PropertyHasChanged("Period");
                }
            }
        }

        /// <summary>
        /// Read-only; the date is changed through DepreciationDateString.
        /// </summary>
        public DateTime DepreciationDate
        {
            get { return _depreciationDate.Date; }
        }

        public string DepreciationDateString
        {
            get { return _depreciationDate.Text; }
            set
            {
                // A null is treated like an empty string, which clears the date and then breaks
                // the required rule.
                if (value == null) value = string.Empty;
                if (!_depreciationDate.Equals(value))
                {
                    // Assigning Text parses the string into the date, so DepreciationDate reflects
                    // the new value right away.
                    _depreciationDate.Text = value;
                    PropertyHasChanged("DepreciationDateString");
                }
            }
        }

        public decimal DepreciationExpense
        {
            get { return _depreciationExpense; }
            set
            {
                if (!_depreciationExpense.Equals(value))
                {
                    _depreciationExpense = value;
                    PropertyHasChanged("DepreciationExpense");
                }
            }
        }

        public decimal AccumulatedDepreciation
        {
            get { return _accumulatedDepreciation; }
            set
            {
                if (!_accumulatedDepreciation.Equals(value))
                {
                    _accumulatedDepreciation = value;
                    PropertyHasChanged("AccumulatedDepreciation");
                }
            }
        }

        public decimal NetBookValue
        {
            get { return _netBookValue; }
            set
            {
                if (!_netBookValue.Equals(value))
                {
                    _netBookValue = value;
                    PropertyHasChanged("NetBookValue");
                }
            }
        }

        protected override object GetIdValue()
        {
            return _id;
        }

        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            // An item whose date text is empty is invalid.
            ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "DepreciationDateString");
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region " Common "

        #endregion

        #region " Factory Methods "

        internal static DepreciationScheduleItem NewDepreciationScheduleItem()
        {
            return new DepreciationScheduleItem();
        }

        internal static DepreciationScheduleItem GetDepreciationScheduleItem(SafeDataReader dr)
        {
            return new DepreciationScheduleItem(dr);
        }

        private DepreciationScheduleItem()
        {
            // Running the rules at creation sets the starting broken-rule state; with today's date
            // the required rule passes.
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private DepreciationScheduleItem(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region " Data Access & Object state methods "

        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            // MarkOld clears the new and dirty flags, so a loaded row counts as an existing,
            // unchanged record. The rules then run on the loaded values, so an empty database date
            // shows up as broken.
            MarkOld();
            ValidationRules.CheckRules();
            // child objects
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
            _assetID = dr.GetInt32("AssetID");
            _period = dr.GetInt16("Period");
            // EmptyIsMin is true here, so a null date reads as an empty date whose Date is
            // DateTime.MinValue.
            _depreciationDate = dr.GetSmartDate("DepreciationDate", _depreciationDate.EmptyIsMin);
            _depreciationExpense = dr.GetDecimal("DepreciationExpense");
            _accumulatedDepreciation = dr.GetDecimal("AccumulatedDepreciation");
            _netBookValue = dr.GetDecimal("NetBookValue");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        internal void Insert(SqlConnection cn, IDepreciationContainer parent)
        {
            // A clean item is skipped. Otherwise the row is inserted and MarkOld makes later saves
            // go through Update instead.
            if (!IsDirty) return;
            ExecuteInsert(cn, parent);
            MarkOld();
            UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn, IDepreciationContainer parent)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "AddDepreciationScheduleItem";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // The procedure returns the new key in the output parameter. Storing it lets later
                // updates and deletes address this row. A null output value would make the cast
                // throw.
                _id = (int)cm.Parameters["@NewID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm, TELLATIA.WinNetStar.Business.IDepreciationContainer parent)
        {
            cm.Parameters.AddWithValue("@AssetID", _assetID);
            cm.Parameters.AddWithValue("@Period", _period);
            cm.Parameters.AddWithValue("@DepreciationDate", _depreciationDate.DBValue);
            cm.Parameters.AddWithValue("@DepreciationExpense", _depreciationExpense);
            cm.Parameters.AddWithValue("@AccumulatedDepreciation", _accumulatedDepreciation);
            cm.Parameters.AddWithValue("@NetBookValue", _netBookValue);
            // The current _id only creates the parameter; because its direction is output, the
            // procedure sets its value.
            cm.Parameters.AddWithValue("@NewID", _id);
            cm.Parameters["@NewID"].Direction = System.Data.ParameterDirection.Output;
        }

        internal void Update(SqlConnection cn, IDepreciationContainer parent)
        {
            // Only a dirty item writes its row, and MarkOld then clears the dirty flag so the next
            // save skips it unless something changes again.
            if (!IsDirty)
                return;
            if (base.IsDirty)
            {
                ExecuteUpdate(cn, parent);
                MarkOld();
            }
            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn, IDepreciationContainer parent)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "UpdateDepreciationScheduleItem";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm, TELLATIA.WinNetStar.Business.IDepreciationContainer parent)
        {
            // @ID selects the row to change, and the other values overwrite its columns.
            cm.Parameters.AddWithValue("@ID", _id);
            cm.Parameters.AddWithValue("@AssetID", _assetID);
            cm.Parameters.AddWithValue("@Period", _period);
            cm.Parameters.AddWithValue("@DepreciationDate", _depreciationDate.DBValue);
            cm.Parameters.AddWithValue("@DepreciationExpense", _depreciationExpense);
            cm.Parameters.AddWithValue("@AccumulatedDepreciation", _accumulatedDepreciation);
            cm.Parameters.AddWithValue("@NetBookValue", _netBookValue);
        }

        private void UpdateChildren(SqlConnection cn)
        {
        }

        /// <summary>
        /// Called for items taken out of the schedule. An item that was never saved has no row, so
        /// nothing is sent for it.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            if (!IsDirty)
                return;
            // if we're new then don't update the database
            if (IsNew)
                return;
            ExecuteDelete(cn);
            // MarkNew flags the item as new again, since no database row backs it after the
            // delete.
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = System.Data.CommandType.StoredProcedure;
                cm.CommandText = "DeleteDepreciationScheduleItem";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();
            }
        }

        #endregion

    }
}
