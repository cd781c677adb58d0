/*
 * Holds one promotion-group record as a CSLA child object, keyed by customer code, promotion code
 * and group name, with a part count and two optional text fields. It is built either blank through
 * NewCSPS_PromotionGroup or from the current row of a SafeDataReader. It is written through the
 * internal Insert, Update and DeleteSelf methods, each of which runs one stored procedure on an
 * open SqlConnection it is given. After a write, MarkOld or MarkNew resets its state so that the
 * next save picks the right procedure.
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
    public class CSPS_PromotionGroup : BusinessBase<CSPS_PromotionGroup>
    {
        #region Properties Declarations

        /// <summary>
        /// Key field; together with _promotionCode and _groupName it forms the identity from
        /// GetIdValue and the row key sent to the delete procedure.
        /// </summary>
        private string _customerCode = string.Empty;
        [System.ComponentModel.DataObjectField(true, false)]
        public string CustomerCode
        {
            get { return _customerCode; }
            // Unlike the non-key setters, this one assigns and calls PropertyHasChanged even when
            // the value is equal, and it stores null as given, so reassigning the same code still
            // marks the object dirty and reruns its rules.
            set
            {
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

        private int _numberOfParts;
        public int NumberOfParts
        {
            get { return _numberOfParts; }
            set
            {
                // A change is recorded only when the value really differs, so writing back the
                // same count leaves IsDirty as it was.
                if (!_numberOfParts.Equals(value))
                {
                    _numberOfParts = value;
                    PropertyHasChanged("NumberOfParts");
                }
            }
        }

        private string _scaleType = string.Empty;
        public string ScaleType
        {
            get { return _scaleType; }
            set
            {
                // Null is turned into an empty string, so the field is never null and the Length
                // checks in the parameter builders always have a string to read.
                if (value == null) value = string.Empty;
                if (!_scaleType.Equals(value))
                {
                    _scaleType = value;
                    PropertyHasChanged("ScaleType");
                }
            }
        }

        private string _applyDFS = string.Empty;
        public string ApplyDFS
        {
            get { return _applyDFS; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_applyDFS.Equals(value))
                {
                    _applyDFS = value;
                    PropertyHasChanged("ApplyDFS");
                }
            }
        }

        /// <summary>
        /// Starts as an empty list from its factory; the setter replaces the reference without
        /// calling PropertyHasChanged, so swapping the list does not mark this object dirty.
        /// </summary>
        private CSPS_PromotionGroupScales _PromotionGroupScales = CSPS_PromotionGroupScales.NewCSPS_PromotionGroupScales();
        public CSPS_PromotionGroupScales PromotionGroupScales
        {
            get { return _PromotionGroupScales; }
            set { _PromotionGroupScales = value; }
        }

        private CSPS_PromotionGroupVendors _PromotionGroupVendors = CSPS_PromotionGroupVendors.NewCSPS_PromotionGroupVendors();
        public CSPS_PromotionGroupVendors PromotionGroupVendors
        {
            get { return _PromotionGroupVendors; }
            set { _PromotionGroupVendors = value; }
        }

        #endregion

        #region Business Methods

        protected override object GetIdValue()
        {
            // Joins the three key fields with colons, so customer C1, promotion P1 and group G1
            // give "C1:P1:G1"; CSLA compares objects by this value.
            return string.Format("{0}:{1}:{2}", _customerCode, _promotionCode, _groupName);
        }

        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            // Each key field is required and capped at its column width: 50 characters for the
            // customer and promotion codes and 64 for the group name. ScaleType and ApplyDFS may
            // be empty but may not exceed 50 characters.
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
                new CommonRules.MaxLengthRuleArgs("ScaleType", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("ApplyDFS", 50));
        }

        protected override void AddBusinessRules()
        {
            // The custom hook has an empty body, so the active rules are exactly those registered
            // in AddCommonRules.
            AddCommonRules();
            AddCustomRules();
        }

        #endregion

        #region Factory Methods

        internal static CSPS_PromotionGroup NewCSPS_PromotionGroup()
        {
            return new CSPS_PromotionGroup();
        }

        internal static CSPS_PromotionGroup GetCSPS_PromotionGroup(SafeDataReader dr)
        {
            return new CSPS_PromotionGroup(dr);
        }

        private CSPS_PromotionGroup()
        {
            // Rules are checked before any field is set, so a fresh object starts out invalid
            // because its three required keys are empty. MarkAsChild means it is saved through its
            // parent list rather than by its own Save.
            ValidationRules.CheckRules();
            MarkAsChild();
        } 

        private CSPS_PromotionGroup(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            // FetchObject writes fields directly rather than through the setters, so loading
            // raises no change events. MarkOld then flags the object as stored and clean, and
            // CheckRules validates the loaded values.
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // SafeDataReader returns an empty string for a NULL column, so a NULL ScaleType or
            // ApplyDFS loads as empty text, which the save methods turn back into NULL.
            _customerCode = dr.GetString("CustomerCode");
            _promotionCode = dr.GetString("PromotionCode");
            _groupName = dr.GetString("GroupName");
            _numberOfParts = dr.GetInt32("NumberOfParts");
            _scaleType = dr.GetString("ScaleType"); 
            _applyDFS = dr.GetString("ApplyDFS");
        }

        private void FetchChildren(SafeDataReader dr) {}

        internal void Insert(SqlConnection cn, CSPS_PromotionGroups parent)
        {
            // A clean object is skipped. After the add procedure has run, MarkOld makes the next
            // save of this object go through Update instead of Insert.
            if (!IsDirty)
                return;
            ExecuteInsert(cn, parent);
            MarkOld();
            UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn, CSPS_PromotionGroups parent)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddCSPS_PromotionGroup";
                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        private void AddInsertParameters(SqlCommand cm, CSPS_PromotionGroups parent)
        {
            cm.Parameters.AddWithValue("@CustomerCode", _customerCode);
            cm.Parameters.AddWithValue("@PromotionCode", _promotionCode);
            cm.Parameters.AddWithValue("@GroupName", _groupName);
            cm.Parameters.AddWithValue("@NumberOfParts", _numberOfParts);

            // Empty text is sent as DBNull, so a ScaleType of "" is stored as NULL while "X" is
            // stored as "X"; the same holds for ApplyDFS.
            if (_scaleType.Length > 0)
                cm.Parameters.AddWithValue("@ScaleType", _scaleType);
            else
                cm.Parameters.AddWithValue("@ScaleType", DBNull.Value);

            if (_applyDFS.Length > 0)
                cm.Parameters.AddWithValue("@ApplyDFS", _applyDFS);
            else
                cm.Parameters.AddWithValue("@ApplyDFS", DBNull.Value);
        }

        internal void Update(SqlConnection cn, CSPS_PromotionGroups parent)
        {
            if (!IsDirty)
                return;

            // The update procedure runs and the object is marked clean only when its own fields
            // are dirty. UpdateChildren runs in either case and has an empty body.
            if (base.IsDirty)
            {
                ExecuteUpdate(cn, parent);
                MarkOld();
            }
            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn, CSPS_PromotionGroups parent)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateCSPS_PromotionGroup";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm, CSPS_PromotionGroups parent)
        {
            // The update procedure receives the same six parameters as the add procedure, with the
            // three key fields taken from their current values.
            cm.Parameters.AddWithValue("@CustomerCode", _customerCode);
            cm.Parameters.AddWithValue("@PromotionCode", _promotionCode);
            cm.Parameters.AddWithValue("@GroupName", _groupName);
            cm.Parameters.AddWithValue("@NumberOfParts", _numberOfParts);

            if (_scaleType.Length > 0)
                cm.Parameters.AddWithValue("@ScaleType", _scaleType);
            else
                cm.Parameters.AddWithValue("@ScaleType", DBNull.Value);

            if (_applyDFS.Length > 0)
                cm.Parameters.AddWithValue("@ApplyDFS", _applyDFS);
            else
                cm.Parameters.AddWithValue("@ApplyDFS", DBNull.Value);
        }

        private void UpdateChildren(SqlConnection cn) {}

        internal void DeleteSelf(SqlConnection cn)
        {
            if (!IsDirty)
                return;

            if (base.IsNew)
                return; //nothing to delete; wasn't yet saved to database
            // Once the row is removed, MarkNew flags the object as new again, so saving it later
            // would go through Insert.
            ExecuteDelete(cn);
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteCSPS_PromotionGroup";
                // Only the three key fields are sent, since they are what identifies the row.
                cm.Parameters.AddWithValue("@CustomerCode", _customerCode);
                cm.Parameters.AddWithValue("@PromotionCode", _promotionCode);
                cm.Parameters.AddWithValue("@GroupName", _groupName);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
