/*
 * Editable child object for one zip code row: city, state, timezone, area codes, country, county
 * and coordinates, keyed by the zip code string. ZipCodeItems creates items through NewZipCodeItem
 * for new rows or GetZipCodeItem while reading rows. On save, the list calls DeleteSelf, Insert or
 * Update with its open connection, and each runs one stored procedure. Setters record changes
 * through PropertyHasChanged, which sets the dirty flag those save methods test. AddBusinessRules
 * requires a zip code and caps the text fields at 255 characters. Empty strings and zero
 * coordinates are sent to the database as null.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;
using System.Data;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class ZipCodeItem : BusinessBase<ZipCodeItem>
    {
        #region Business Methods
        /// <summary>
        /// ZipCode has no setter; it is fixed by NewZipCodeItem or by the fetch. The update and
        /// delete procedures use it to find the row, so the key itself cannot be changed through
        /// this object.
        /// </summary>
        private string _zipCode = string.Empty;
        [DataObjectField(true, false)]
        public string ZipCode
        {
            get { return _zipCode; }
        }

        private string _city = string.Empty;
        public string City
        {
            get { return _city; }
            set
            {
                // Null is normalized to an empty string so the field is never null. The Length
                // checks in AddInsertParameters and AddUpdateParameters rely on that.
                if (value == null) value = string.Empty;
                // Assigning the value already held leaves the object clean. Only a real change
                // marks it dirty and rechecks the City rules. For example, setting the same city
                // twice raises one change.
                if (!_city.Equals(value))
                {
                    _city = value;
                    PropertyHasChanged("City");
                }
            }
        }

        private string _state = string.Empty;
        public string State
        {
            get { return _state; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_state.Equals(value))
                {
                    _state = value;
                    PropertyHasChanged("State");
                }
            }
        }

        private string _timezone = string.Empty;
        public string Timezone
        {
            get { return _timezone; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_timezone.Equals(value))
                {
                    _timezone = value;
                    PropertyHasChanged("Timezone");
                }
            }
        }

        private string _areaCodes = string.Empty;
        public string AreaCodes
        {
            get { return _areaCodes; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_areaCodes.Equals(value))
                {
                    _areaCodes = value;
                    PropertyHasChanged("AreaCodes");
                }
            }
        }

        private string _country = string.Empty;
        public string Country
        {
            get { return _country; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_country.Equals(value))
                {
                    _country = value;
                    PropertyHasChanged("Country");
                }
            }
        }

        private string _county = string.Empty;
        public string County
        {
            get { return _county; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_county.Equals(value))
                {
                    _county = value;
                    PropertyHasChanged("County");
                }
            }
        }

        /// <summary>
        /// Zero is both the default and the value saved as database null. A latitude of exactly 0
        /// therefore cannot be told apart from an unset one after a save and reload.
        /// </summary>
        private decimal _latitude = 0.0M;
        public decimal Latitude
        {
            get { return _latitude; }
            set
            {
                // Decimal equality ignores trailing zeros, so setting 30.250 over 30.25 does not
                // mark the object dirty.
                if (!_latitude.Equals(value))
                {
                    _latitude = value;
                    PropertyHasChanged("Latitude");
                }
            }
        }

        private decimal _longitude = 0.0M;
        public decimal Longitude
        {
            get { return _longitude; }
            set
            {
                if (!_longitude.Equals(value))
                {
                    _longitude = value;
                    PropertyHasChanged("Longitude");
                }
            }
        }

        /// <summary>
        /// CSLA equality and hashing use the zip code string, so two items with the same zip code
        /// compare equal.
        /// </summary>
        protected override object GetIdValue()
        {
            return _zipCode;
        }
        #endregion

        #region Validation Rules

        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {

            // An empty zip code breaks this rule and makes the item invalid. For example,
            // NewZipCodeItem("") gives IsValid false until a zip code is set, and nothing here can
            // set it afterwards.
            ValidationRules.AddRule(CommonRules.StringRequired, "ZipCode");
            // Each text property may hold at most 255 characters. Longer values leave the item
            // with a broken rule rather than throwing.
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("ZipCode", 255));

            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("City", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("State", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("Timezone", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("AreaCodes", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("Country", 255));
            ValidationRules.AddRule(CommonRules.StringMaxLength,
                new CommonRules.MaxLengthRuleArgs("County", 255));
        }

        /// <summary>
        /// CSLA calls this while setting up the object. Common rules are registered before custom
        /// ones, and the custom set is empty.
        /// </summary>
        protected override void AddBusinessRules()
        {
            AddCommonRules();
            AddCustomRules();
        }
        #endregion

        #region Factory Methods
        /// <summary>
        /// Used for rows that do not yet exist in the database. The item starts new, so the parent
        /// list will insert it on save.
        /// </summary>
        internal static ZipCodeItem NewZipCodeItem(string zipCode)
        {
            return new ZipCodeItem(zipCode);
        }

        internal static ZipCodeItem GetZipCodeItem(SafeDataReader dr)
        {
            return new ZipCodeItem(dr);
        }

        /// <summary>
        /// CheckRules runs every rule at once, so a missing zip code shows as broken before any
        /// property is edited. MarkAsChild makes the item part of its parent list's save rather
        /// than saveable on its own.
        /// </summary>
        private ZipCodeItem(string zipCode)
        {
            _zipCode = zipCode;
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        /// <summary>
        /// Marked as a child before loading so the state set by Fetch applies to a child object.
        /// </summary>
        private ZipCodeItem(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }
        #endregion

        #region Data Access

        /// <summary>
        /// MarkOld after loading clears the new and dirty flags, so an untouched fetched item is
        /// skipped on save. CheckRules then flags stored values that break a rule, such as a
        /// 300-character county.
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
            // fetch parent's properties
            _zipCode = dr.GetString("ZipCode");
            _city = dr.GetString("City");
            _state = dr.GetString("State");
            _timezone = dr.GetString("Timezone");
            _areaCodes = dr.GetString("AreaCodes");
            _country = dr.GetString("Country");
            _county = dr.GetString("County");
            _latitude = dr.GetDecimal("Latitude");
            _longitude = dr.GetDecimal("Longitude");
        }

        private void FetchChildren(SafeDataReader dr)
        {

        }

        /// <summary>
        /// Clean items make no database call. After the insert, MarkOld clears the new flag so the
        /// next save of the list updates the row instead of inserting it again.
        /// </summary>
        internal void Insert(SqlConnection cn, ZipCodeItems parent)
        {
            if (!IsDirty) return;

            // This code would typically be in DataPortal_Insert, but since this is a Child, we put it here
            ExecuteInsert(cn, parent);


            // Set the Old State, valid since this object is a child
            MarkOld();
            // update the child objects (if any)
            UpdateChildren(cn);
        }


        private void ExecuteInsert(SqlConnection cn, ZipCodeItems parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddZipCodeItem";

                AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Every text field that is empty goes out as DBNull, and so does a coordinate equal to
        /// zero. For example, County "" and Latitude 0.0 send nulls, while Latitude 30.25 is sent
        /// as is. ZipCode is always sent as held, even when empty.
        /// </summary>
        private void AddInsertParameters(SqlCommand cm, ZipCodeItems parent)
        {
            cm.Parameters.AddWithValue("@ZipCode", _zipCode);
            if (_city.Length > 0)
                cm.Parameters.AddWithValue("@City", _city);
            else
                cm.Parameters.AddWithValue("@City", DBNull.Value);

            if (_state.Length > 0)
                cm.Parameters.AddWithValue("@State", _state);
            else
                cm.Parameters.AddWithValue("@State", DBNull.Value);

            if (_timezone.Length > 0)
                cm.Parameters.AddWithValue("@Timezone", _timezone);
            else
                cm.Parameters.AddWithValue("@Timezone", DBNull.Value);

            if (_areaCodes.Length > 0)
                cm.Parameters.AddWithValue("@AreaCodes", _areaCodes);
            else
                cm.Parameters.AddWithValue("@AreaCodes", DBNull.Value);

            if (_country.Length > 0)
                cm.Parameters.AddWithValue("@Country", _country);
            else
                cm.Parameters.AddWithValue("@Country", DBNull.Value);

            if (_county.Length > 0)
                cm.Parameters.AddWithValue("@County", _county);
            else
                cm.Parameters.AddWithValue("@County", DBNull.Value);

            // A coordinate is sent only when non-zero; zero becomes null, the same as an empty
            // text field.
            if (_latitude != 0.0M)
                cm.Parameters.AddWithValue("@Latitude", _latitude);
            else
                cm.Parameters.AddWithValue("@Latitude", DBNull.Value);

            if (_longitude != 0.0M)
                cm.Parameters.AddWithValue("@Longitude", _longitude);
            else
                cm.Parameters.AddWithValue("@Longitude", DBNull.Value);
        }

        /// <summary>
        /// Skips clean items entirely. For a dirty item it runs the update procedure and then
        /// MarkOld, so the item is clean until edited again. UpdateChildren has nothing to save.
        /// </summary>
        internal void Update(SqlConnection cn, ZipCodeItems parent)
        {
            if (!IsDirty) return;
            if (base.IsDirty)
            {
                ExecuteUpdate(cn, parent);
                // Set the Old State, valid since this object is a child
                MarkOld();
            }

            // update the child objects (if any)
            UpdateChildren(cn);

        }

        private void ExecuteUpdate(SqlConnection cn, ZipCodeItems parent)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateZipCodeItem";

                AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm, ZipCodeItems parent)
        {
            cm.Parameters.AddWithValue("@ZipCode", _zipCode);
            if (_city.Length > 0)
                cm.Parameters.AddWithValue("@City", _city);
            else
                cm.Parameters.AddWithValue("@City", DBNull.Value);

            if (_state.Length > 0)
                cm.Parameters.AddWithValue("@State", _state);
            else
                cm.Parameters.AddWithValue("@State", DBNull.Value);

            if (_timezone.Length > 0)
                cm.Parameters.AddWithValue("@Timezone", _timezone);
            else
                cm.Parameters.AddWithValue("@Timezone", DBNull.Value);

            if (_areaCodes.Length > 0)
                cm.Parameters.AddWithValue("@AreaCodes", _areaCodes);
            else
                cm.Parameters.AddWithValue("@AreaCodes", DBNull.Value);

            if (_country.Length > 0)
                cm.Parameters.AddWithValue("@Country", _country);
            else
                cm.Parameters.AddWithValue("@Country", DBNull.Value);

            if (_county.Length > 0)
                cm.Parameters.AddWithValue("@County", _county);
            else
                cm.Parameters.AddWithValue("@County", DBNull.Value);

            if (_latitude != 0.0M)
                cm.Parameters.AddWithValue("@Latitude", _latitude);
            else
                cm.Parameters.AddWithValue("@Latitude", DBNull.Value);

            if (_longitude != 0.0M)
                cm.Parameters.AddWithValue("@Longitude", _longitude);
            else
                cm.Parameters.AddWithValue("@Longitude", DBNull.Value);
        }

        private void UpdateChildren(SqlConnection cn)
        {
        }

        /// <summary>
        /// Returns without a call when the item is not dirty. New items are skipped because they
        /// never reached the database. After the delete, MarkNew makes the object count as new
        /// again, so saving it later would insert rather than update.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            if (!IsDirty) return;
            if (this.IsNew) return;

            ExecuteDelete(cn);
            MarkNew();
        }

        private void ExecuteDelete(SqlConnection cn)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // Only @ZipCode is passed, so the delete is keyed solely on the zip code string.
                cm.CommandText = "DeleteZipCodeItemsByZipCode";
                cm.Parameters.AddWithValue("@ZipCode", _zipCode);
                cm.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
