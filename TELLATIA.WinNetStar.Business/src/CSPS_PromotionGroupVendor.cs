/*
 * Represents one vendor row of a promotion group as a CSLA child object keyed by customer,
 * promotion, group and vendor codes. Its insert, update and delete run over a connection supplied
 * by a CSPS_PromotionGroupVendors parent. Instances come only from the two internal factories: one
 * builds a blank new object, the other loads a SafeDataReader row and marks it old so it starts
 * clean. Property setters mark the object dirty through PropertyHasChanged, and the dirty and new
 * flags decide whether Insert, Update and DeleteSelf reach the database at all. Each write calls a
 * stored procedure with the fields as parameters.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// This class was programmatically generated from the CSPS_PromotionGroupVendor table.
    /// </summary>
    [Serializable]
    public class CSPS_PromotionGroupVendor : BusinessBase<CSPS_PromotionGroupVendor>
    {
        #region Private Local Variables

        /// <summary>
        /// All fields start as empty strings, so a fresh object never holds null and the
        /// required-field rules see empty text instead.
        /// </summary>
        private string _customerCode = string.Empty;
        private string _promotionCode = string.Empty;
        private string _groupName = string.Empty;
        private string _vendorCode = string.Empty;
        private string _vendorName = string.Empty;

        #endregion

        #region Public Properties

        /// <summary>
        /// The four key properties are flagged as the primary key for data binding, and together
        /// they form the identity built in GetIdValue. Unlike VendorName, their setters mark the
        /// object changed even when the same value is assigned again.
        /// </summary>
        [DataObjectField(true, false)]
        public string CustomerCode
        {
            get { return _customerCode; }
            set
            {
                _customerCode = value;
                PropertyHasChanged("CustomerCode");
            }
        }

        [DataObjectField(true, false)]
        public string PromotionCode
        {
            get { return _promotionCode; }
            set
            {
                _promotionCode = value;
                PropertyHasChanged("PromotionCode");
            }
        }

        [DataObjectField(true, false)]
        public string GroupName
        {
            get { return _groupName; }
            set
            {
                _groupName = value;
                PropertyHasChanged("GroupName");
            }
        }

        [DataObjectField(true, false)]
        public string VendorCode
        {
            get { return _vendorCode; }
            set
            {
                _vendorCode = value;
                PropertyHasChanged("VendorCode");
            }
        }

        public string VendorName
        {
            get { return _vendorName; }
            set
            {
                // Null is stored as an empty string, and PropertyHasChanged runs only when the
                // text actually differs, so reassigning the current name does not by itself make
                // the object dirty.
                if (value == null) value = string.Empty;
                if (!_vendorName.Equals(value))
                {
                    _vendorName = value;
                    PropertyHasChanged("VendorName");
                }
            }
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// Joins the four key fields with colons into the identity the base class uses for this
        /// object. For example, customer C1, promotion P1, group G1 and vendor V1 give
        /// "C1:P1:G1:V1".
        /// </summary>
        protected override object GetIdValue()
        {
            return string.Format("{0}:{1}:{2}:{3}", _customerCode, _promotionCode, _groupName, _vendorCode);
        }

        private void AddCustomRules()
        {

        }

        /// <summary>
        /// Every column is required and capped in length: 50 characters for the three codes, 64 for
        /// GroupName and 100 for VendorName. A 51-character CustomerCode breaks its rule and leaves
        /// the object invalid.
        /// </summary>
        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, "CustomerCode");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("CustomerCode", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "PromotionCode");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PromotionCode", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "GroupName");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("GroupName", 64));
            ValidationRules.AddRule(CommonRules.StringRequired, "VendorCode");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("VendorCode", 50));
            ValidationRules.AddRule(CommonRules.StringRequired, "VendorName");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("VendorName", 100));
        }

        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }

        #endregion
        #region Factory Methods

        internal static CSPS_PromotionGroupVendor NewCSPS_PromotionGroupVendor()
        {
            return new CSPS_PromotionGroupVendor();
        }

        internal static CSPS_PromotionGroupVendor GetCSPS_PromotionGroupVendor(SafeDataReader dr)
        {
            return new CSPS_PromotionGroupVendor(dr);
        }

        /// <summary>
        /// Checking rules at construction makes a new object invalid at once, since all five
        /// required strings are still empty. MarkAsChild means it is saved through its parent list
        /// rather than on its own.
        /// </summary>
        private CSPS_PromotionGroupVendor()
        { /* require use of factory method */
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private CSPS_PromotionGroupVendor(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion
        #region Data Access

        /// <summary>
        /// MarkOld comes before the rule check so that a loaded row counts as existing and
        /// unchanged. Broken rules on loaded data still show as invalid without making the object
        /// dirty.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            MarkOld();
            ValidationRules.CheckRules();
            FetchChildren(dr);
        }

        private void FetchObject(SafeDataReader dr)
        {
            // SafeDataReader returns an empty string for a database null, so the fields stay
            // non-null after loading.
            _customerCode = dr.GetString("CustomerCode");
            _promotionCode = dr.GetString("PromotionCode");
            _groupName = dr.GetString("GroupName");
            _vendorCode = dr.GetString("VendorCode");
            _vendorName = dr.GetString("VendorName");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        internal void Insert(SqlConnection cn, CSPS_PromotionGroupVendors parent)
        {
            // A new object that nobody edited is skipped, so blank rows added to the list are
            // never inserted.
            if (!IsDirty) return;

            ExecuteInsert(cn, parent);
            // After MarkOld the object is no longer new, so the parent's next save routes it to
            // Update instead of inserting it again.
            MarkOld();
            UpdateChildren(cn);
        }

        private void ExecuteInsert(SqlConnection cn, CSPS_PromotionGroupVendors parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
	            cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddCSPS_PromotionGroupVendor";
                AddInsertParameters(cm,  parent);
                cm.ExecuteNonQuery();
            }
        }

        private void AddInsertParameters(SqlCommand cm, CSPS_PromotionGroupVendors parent)
        {
            cm.Parameters.AddWithValue("@CustomerCode", _customerCode);
            cm.Parameters.AddWithValue("@PromotionCode", _promotionCode);
            cm.Parameters.AddWithValue("@GroupName", _groupName);
            cm.Parameters.AddWithValue("@VendorCode", _vendorCode);
            cm.Parameters.AddWithValue("@VendorName", _vendorName);
        }

		
        /// <summary>
        /// Sends the whole row, keys included, to the update procedure only when something changed,
        /// and then clears the dirty state.
        /// </summary>
        internal void Update(SqlConnection cn, CSPS_PromotionGroupVendors parent)
        {
            if (!IsDirty) return;

            if (base.IsDirty)
            {
                ExecuteUpdate(cn, parent);
                MarkOld();
            }

            UpdateChildren(cn);
        }

        private void ExecuteUpdate(SqlConnection cn, CSPS_PromotionGroupVendors parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateCSPS_PromotionGroupVendor";
                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
			}
         }

        private void AddUpdateParameters(SqlCommand cm, CSPS_PromotionGroupVendors parent)
        {
            cm.Parameters.AddWithValue("@CustomerCode", _customerCode);
            cm.Parameters.AddWithValue("@PromotionCode", _promotionCode);
            cm.Parameters.AddWithValue("@GroupName", _groupName);
            cm.Parameters.AddWithValue("@VendorCode", _vendorCode);
            cm.Parameters.AddWithValue("@VendorName", _vendorName);
        }

		
        private void UpdateChildren(SqlConnection cn)
        {
        }
		
        /// <summary>
        /// Called by the parent for removed objects. An object that was never saved has no row, so
        /// IsNew skips the procedure. Afterwards MarkNew flags the object as no longer backed by a
        /// row.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            if (!IsDirty) return;

            if (IsNew) return;

            ExecuteDelete(cn);
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteCSPS_PromotionGroupVendor";

				// Only the four key columns identify the row to delete; VendorName is not sent.
				cm.Parameters.AddWithValue("@CustomerCode", _customerCode);
				cm.Parameters.AddWithValue("@PromotionCode", _promotionCode);
				cm.Parameters.AddWithValue("@GroupName", _groupName);
				cm.Parameters.AddWithValue("@VendorCode", _vendorCode);

                cm.ExecuteNonQuery();
			}
		}

        #endregion
    }
}
