/*
 * Holds one scale step of a promotion group as a CSLA child object, keyed by customer code,
 * promotion code, group name and a decimal start value, with a percentage and two optional term
 * fields. It loads from the current SafeDataReader row and writes through internal Insert, Update
 * and DeleteSelf calls that run stored procedures on an open SqlConnection. The start value is
 * part of the key and can be edited, so the object also keeps a copy of the value as last stored.
 * Update turns a changed start value into a delete of the old row followed by an insert of the new
 * one, and the delete always locates the row by the stored copy.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Data.SqlClient;
using System.Data;
using System.ComponentModel;
using TELLATIA.WinNetStar.Business;
using Int32 = System.Int32;
using Decimal = System.Decimal;
using String = System.String;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class CSPS_PromotionGroupScale : BusinessBase<CSPS_PromotionGroupScale>
    {
        #region Properties Declarations

        private string _customerCode = string.Empty;
        [System.ComponentModel.DataObjectField(true, false)]
        public string CustomerCode
        {
            get { return _customerCode; }
            set
            {
                // Like the other key setters, this one assigns and calls PropertyHasChanged even
                // for an equal value and stores null as given, so reassigning the same code still
                // marks the object dirty.
                _customerCode = value;
                PropertyHasChanged("CustomerCode");
            }
        }

        private string _promotionCode = string.Empty;
        [System.ComponentModel.DataObjectField(true, false)]
        public string PromotionCode
        {
            get { return _promotionCode; }
            set
            {
                _promotionCode = value;
                PropertyHasChanged("PromotionCode");
            }
        }

        private string _groupName = string.Empty;
        [System.ComponentModel.DataObjectField(true, false)]
        public string GroupName
        {
            get { return _groupName; }
            set
            {
                _groupName = value;
                PropertyHasChanged("GroupName");
            }
        }
        
        /// <summary>
        /// Current start value, used in the identity and in the insert and update parameters;
        /// deletion uses _originalScaleFrom instead.
        /// </summary>
        private decimal _scaleFrom;
        // Start value as last stored in the database, used to locate the saved row.
        [NotUndoable()]
        private decimal _originalScaleFrom;
        /// <summary>
        /// ScaleFrom is part of the key, so changing it on a saved row replaces the stored row
        /// with one under the new key when saved.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public decimal ScaleFrom
        {
            get { return _scaleFrom; }
            set
            {
                // Even an unchanged value marks the object dirty here. Whether a save re-keys the
                // row depends only on whether _scaleFrom differs from _originalScaleFrom.
                _scaleFrom = value;
                PropertyHasChanged("ScaleFrom");
            }
        }

        private decimal _scalePerc;
        public decimal ScalePerc
        {
            get { return _scalePerc; }
            set
            {
                // Equal percentages are ignored, so writing back the same value leaves IsDirty as
                // it was.
                if (!_scalePerc.Equals(value))
                {
                    _scalePerc = value;
                    PropertyHasChanged("ScalePerc");
                }
            }
        }

        private string _scaleTermCode = string.Empty;
        public string ScaleTermCode
        {
            get { return _scaleTermCode; }
            set
            {
                // Null becomes empty text, so the Length checks in the parameter builders never
                // see null; ScaleTerm below does the same.
                if (value == null) value = string.Empty;
                if (!_scaleTermCode.Equals(value))
                {
                    _scaleTermCode = value;
                    PropertyHasChanged("ScaleTermCode");
                }
            }
        }

        private string _scaleTerm = string.Empty;
        public string ScaleTerm
        {
            get { return _scaleTerm; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_scaleTerm.Equals(value))
                {
                    _scaleTerm = value;
                    PropertyHasChanged("ScaleTerm");
                }
            }
        }
        #endregion

        #region Business Methods

        protected override object GetIdValue()
        {
            // Joins the four key fields with colons, so a start value of 100 in group C1/P1/G1
            // gives "C1:P1:G1:100". Two scales in the same group therefore differ in identity only
            // by their start value.
            return string.Format("{0}:{1}:{2}:{3}", _customerCode, _promotionCode, _groupName, _scaleFrom); 
        }

        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            // The same three required keys as the group record apply. ScaleTermCode may be empty
            // and up to 50 characters, and ScaleTerm up to 100. ScaleFrom and ScalePerc have no
            // rules, so zero or negative values pass validation.
            ValidationRules.AddRule(CommonRules.StringRequired, "CustomerCode");
            ValidationRules.AddRule(CommonRules.StringMaxLength, 
                new CommonRules.MaxLengthRuleArgs("CustomerCode", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "PromotionCode");
            ValidationRules.AddRule(CommonRules.StringMaxLength, 
                new CommonRules.MaxLengthRuleArgs("PromotionCode", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "GroupName");
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("GroupName", 64));
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("ScaleTermCode", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("ScaleTerm", 100));
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Factory Methods

        internal static CSPS_PromotionGroupScale NewCSPS_PromotionGroupScale()
        {
            return new CSPS_PromotionGroupScale();
        }

        internal static CSPS_PromotionGroupScale GetCSPS_PromotionGroupScale(SafeDataReader dr)
        {
            return new CSPS_PromotionGroupScale(dr);
        }
                
        private CSPS_PromotionGroupScale()
        {
            // Rules run before any field is set, so a blank new scale reports its missing keys at
            // once; as a child, it is saved through its parent list.
            ValidationRules.CheckRules();
            MarkAsChild();
        } 

        private CSPS_PromotionGroupScale(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            // Fields are loaded without going through the setters, then the object is marked
            // stored and clean, and only after that are the loaded values validated.
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            _customerCode = dr.GetString("CustomerCode");
            _promotionCode = dr.GetString("PromotionCode");
            _groupName = dr.GetString("GroupName");
            _scaleFrom = dr.GetDecimal("ScaleFrom");
            // Copying the loaded value makes both start values equal, so a later Update uses the
            // plain update procedure unless ScaleFrom is edited.
            _originalScaleFrom = _scaleFrom;
            _scalePerc = dr.GetDecimal("ScalePerc");
            // A NULL term column loads as empty text through SafeDataReader, matching the DBNull
            // that the save methods send for empty text.
            _scaleTermCode = dr.GetString("ScaleTermCode");
            _scaleTerm = dr.GetString("ScaleTerm");
        }

        private void FetchChildren(SafeDataReader dr) {}

        internal void Insert(SqlConnection cn, CSPS_PromotionGroupScales parent)
        {
            if (!IsDirty)
                return;
            ExecuteInsert(cn, parent);
            // After the insert, the stored key is the current start value. Recording it before
            // MarkOld means a later edit is measured against the row that was just written.
            _originalScaleFrom = _scaleFrom;
            MarkOld();
            UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn, CSPS_PromotionGroupScales parent)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddCSPS_PromotionGroupScale";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        private void AddInsertParameters(SqlCommand cm, CSPS_PromotionGroupScales parent)
        {
            cm.Parameters.AddWithValue("@CustomerCode", _customerCode);
            cm.Parameters.AddWithValue("@PromotionCode", _promotionCode);
            cm.Parameters.AddWithValue("@GroupName", _groupName);
            cm.Parameters.AddWithValue("@ScaleFrom", _scaleFrom);
            cm.Parameters.AddWithValue("@ScalePerc", _scalePerc);
            
            // Empty text is sent as DBNull, so a blank term code or term is stored as NULL.
            if (_scaleTermCode.Length > 0)
                cm.Parameters.AddWithValue("@ScaleTermCode", _scaleTermCode);
            else
                cm.Parameters.AddWithValue("@ScaleTermCode", DBNull.Value);

            if (_scaleTerm.Length > 0)
                cm.Parameters.AddWithValue("@ScaleTerm", _scaleTerm);
            else
                cm.Parameters.AddWithValue("@ScaleTerm", DBNull.Value);
        }

        internal void Update(SqlConnection cn, CSPS_PromotionGroupScales parent)
        {
            if (!IsDirty)
                return;

            if (base.IsDirty)
            {
                // A changed start value is saved as a delete of the row under the old value,
                // followed by an insert under the new one. For example, a scale loaded at 100 and
                // edited to 250 sends @ScaleFrom 100 to the delete and 250 to the insert. An
                // unchanged start value goes to the update procedure.
                if (_scaleFrom != _originalScaleFrom)
                {
                    ExecuteDelete(cn);
                    ExecuteInsert(cn, parent);
                }
                else
                    ExecuteUpdate(cn, parent);
                // On either path the stored key now equals the current value, so the next edit is
                // compared against the row just written.
                _originalScaleFrom = _scaleFrom;
                MarkOld();
            }
            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn, CSPS_PromotionGroupScales parent)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateCSPS_PromotionGroupScale";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm, CSPS_PromotionGroupScales parent)
        {
            cm.Parameters.AddWithValue("@CustomerCode", _customerCode);
            cm.Parameters.AddWithValue("@PromotionCode", _promotionCode);
            cm.Parameters.AddWithValue("@GroupName", _groupName);
            // This runs only when _scaleFrom equals _originalScaleFrom, so the current start value
            // is also the stored one.
            cm.Parameters.AddWithValue("@ScaleFrom", _scaleFrom);
            cm.Parameters.AddWithValue("@ScalePerc", _scalePerc);

            if (_scaleTermCode.Length > 0)
                cm.Parameters.AddWithValue("@ScaleTermCode", _scaleTermCode);
            else
                cm.Parameters.AddWithValue("@ScaleTermCode", DBNull.Value);

            if (_scaleTerm.Length > 0)
                cm.Parameters.AddWithValue("@ScaleTerm", _scaleTerm);
            else
                cm.Parameters.AddWithValue("@ScaleTerm", DBNull.Value);
        }

        private void UpdateChildren(SqlConnection cn) {}

        internal void DeleteSelf(SqlConnection cn)
        {
            if (!IsDirty)
                return;

            // A scale that was never inserted has no row, so it is only dropped from the list.
            if (base.IsNew)
                return; //nothing to delete; wasn't yet saved to database
            ExecuteDelete(cn);
            // After the delete, MarkNew flags the object as unsaved, so a later save would insert
            // it again.
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteCSPS_PromotionGroupScale";
                cm.Parameters.AddWithValue("@CustomerCode", _customerCode);
                cm.Parameters.AddWithValue("@PromotionCode", _promotionCode);
                cm.Parameters.AddWithValue("@GroupName", _groupName);
                // The stored start value is used rather than the current one, so a scale whose
                // ScaleFrom was edited but not yet saved still targets its row in the database.
                cm.Parameters.AddWithValue("@ScaleFrom", _originalScaleFrom);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
