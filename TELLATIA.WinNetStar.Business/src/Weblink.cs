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
    /// Weblink (editable child object).<br/>
    /// This is a generated <see cref="Weblink"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="Weblinks"/> collection.
    /// </remarks>
    [Serializable]
    public class Weblink : BusinessBase<Weblink>
    {
		#region Private Vars
		/// <summary>
		/// Stays 0 for a new link until the insert returns the value the database generated.
		/// </summary>
		private int _databaseId = default(int);
		private Guid _newId = Guid.NewGuid();
		string _weblinkName = string.Empty;
		private int _locationId = default(int);
		string _weblinkURL = string.Empty;
		#endregion
		#region Properties

        /// <summary>
        /// Gets the Database ID value
        /// </summary>
	[System.ComponentModel.DataObjectField(true, true)]
        public int DatabaseId
        {
            get { return _databaseId; }
        }

        /// <summary>
        /// Gets or sets the Location ID value
        /// </summary>
        public int LocationId
        {
            get { return _locationId; }
            set
            {
                if (!_locationId.Equals(value))
                {
                    _locationId = value;
                    PropertyHasChanged("LocationId");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Weblink Name value
        /// </summary>
        public string WeblinkName
        {
            get { return _weblinkName; }
            set
            {
                // Null is stored as an empty string, so the getter never returns null and the
                // StringRequired rule reports the value as missing.
                if (value == null) value = string.Empty;
                if (!_weblinkName.Equals(value))
                {
                    _weblinkName = value;
                    PropertyHasChanged("WeblinkName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the URL value
        /// </summary>
        public string WeblinkURL
        {
            get { return _weblinkURL; }
            set
            {
                if (value == null) value = string.Empty;
                if (!_weblinkURL.Equals(value))
                {
                    _weblinkURL = value;
                    PropertyHasChanged("WeblinkURL");
                }
            }
        }
        #endregion
        #region Factory Methods

        /// <summary>
        /// Factory method used by <see cref="Weblinks">Weblinks</see> collection to create a new item
        /// </summary>
        internal static Weblink NewWeblink()
        {
            return new Weblink();
        }

        /// <summary>
        /// Factory method used by <see cref="Weblinks">Weblinks</see> collection
        /// </summary>
        /// <param name="dr"><see cref="SafeDataReader">SafeDataReader</see> object containing values to be loaded.</param>
        internal static Weblink GetWeblink(SafeDataReader dr)
        {
            return new Weblink(dr);
        }
        #endregion
        #region Constructors
        /// <summary>
        /// The rules are checked at creation, so a new link with an empty name or URL starts out
        /// invalid.
        /// </summary>
        private Weblink()
        { /* require use of factory method */ 
            ValidationRules.CheckRules();
            MarkAsChild();
        }

        private Weblink(SafeDataReader dr)
        { 
            MarkAsChild();
            Fetch(dr);
        }
		#endregion
        #region Data Access

        /// <summary>
        /// Loads properties and child collections from a <see cref="SafeDataReader">SafeDataReader</see>
        /// </summary>
        /// <param name="dr">A <see cref="SafeDataReader">SafeDataReader</see> object.</param>
        private void Fetch(SafeDataReader dr)
        {
            // value properties
            FetchObject(dr);
            // MarkOld clears the new and dirty flags, so a link that was only fetched is skipped
            // on the next save.
            MarkOld();
            ValidationRules.CheckRules();
            // check all child properties
            FetchChildren(dr); 
        }

        ///<summary>
        /// Load properties from a <see cref="SafeDataReader">SafeDataReader</see>
        ///</summary>
        ///<param name="dr">A <see cref="SafeDataReader">SafeDataReader</see> object.</param>
        private void FetchObject(SafeDataReader dr)
        {
            // The column names must match what GetWeblinks returns. SafeDataReader returns 0 or an
            // empty string for NULL values instead of throwing.
            _databaseId = dr.GetInt32("Database_ID");
            _locationId = dr.GetInt32("Location_ID");
            _weblinkName = dr.GetString("WeblinkName");
            _weblinkURL = dr.GetString("WeblinkURL");
        }

        /// <summary>
        /// Loads child objects.
        /// </summary>
        /// <param name="dr"><see cref="SafeDataReader">SafeDataReader</see> object</param>
        private void FetchChildren(SafeDataReader dr)
        {
        }

        /// <summary>
        /// Inserts a new <see cref="Weblink">Weblink</see> object in the database.
        /// </summary>
        internal void Insert(SqlConnection cn, Weblinks parent)
        {
            if (!IsDirty)
                return;
            ExecuteInsert(cn, parent);
            MarkOld();
            UpdateChildren(cn);
        }

        /// <summary>
        /// Inserts a new <see cref="Weblink">Weblink</see> object in the database.
        /// </summary>
        private void ExecuteInsert(SqlConnection cn, Weblinks parent)
        {
			using (var cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "AddWeblink";
				AddInsertParameters(cm, parent);
                cm.ExecuteNonQuery();
                // Reads the identity that AddWeblink sets in its output parameter; the parameter
                // is created in AddInsertParameters.
                _databaseId = (int)cm.Parameters["@NewDatabase_ID"].Value;
			}
        }

        /// <summary>
        /// Load input parameters for the Insert stored procedure.
        /// </summary>
        /// <param name="cm"><see cref="SqlCommand">SqlCommand</see> object to be loaded.</param>
        /// <param name="parent">Parent <see cref="Weblinks">Weblinks</see> object.</param>
        private void AddInsertParameters(SqlCommand cm, Weblinks parent)
        {
            cm.Parameters.AddWithValue("@Location_ID", _locationId);

				cm.Parameters.AddWithValue("@WeblinkName", _weblinkName);

            cm.Parameters.AddWithValue("@WeblinkURL", _weblinkURL);

            // The current value, 0 for a new link, is only a placeholder; the Direction set to
            // Output is what lets the procedure return the new ID.
            cm.Parameters.AddWithValue("@NewDatabase_ID", _databaseId).Direction = ParameterDirection.Output;
        }
		#endregion
		#region Update
        /// <summary>
        /// Updates in the database all changes made to the <see cref="Weblink">Weblink</see>.
        /// </summary>
        internal void Update(SqlConnection cn, Weblinks parent)
        {
            if (!IsDirty)
                return;
            if (base.IsDirty)
            {
                ExecuteUpdate(cn, parent);
                MarkOld();
            }
            UpdateChildren(cn);
        }

        /// <summary>
        /// Updates the <see cref="Weblink">Weblink</see> object in the database.
        /// </summary>
        private void ExecuteUpdate(SqlConnection cn, Weblinks parent)
        {
			using (var cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "UpdateWeblink";
				AddUpdateParameters(cm, parent);
                cm.ExecuteNonQuery();
			}
        }

        /// <summary>
        /// Load input parameters for the Update stored procedure.
        /// </summary>
        /// <param name="cm"><see cref="SqlCommand">SqlCommand</see> object to be loaded.</param>
        /// <param name="parent">Parent <see cref="Weblinks">Weblinks</see> object.</param>
        private void AddUpdateParameters(SqlCommand cm, Weblinks parent)
        {
            cm.Parameters.AddWithValue("@Database_ID", _databaseId);
            cm.Parameters.AddWithValue("@Location_ID", _locationId);

				cm.Parameters.AddWithValue("@WeblinkName", _weblinkName);

            cm.Parameters.AddWithValue("@WeblinkURL", _weblinkURL);
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="Weblink">Weblink</see>'s children.
        /// </summary>
        private void UpdateChildren(SqlConnection cn)
        {
        }
		#endregion
		#region DeleteSelf
        /// <summary>
        /// Self deletes the <see cref="Weblink">Weblink</see> object from database.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            // A deleted item counts as dirty, so this guard only stops items that are not marked
            // for deletion.
            if (!IsDirty)
                return;
            // if we're new then don't update the database
            if (IsNew)
                return;
            ExecuteDelete(cn);
            // The row is gone from the database, so the object is marked new again; a later save
            // would insert it as a new row.
            MarkNew();
        }

        /// <summary>
        /// Self deletes the <see cref="Weblink">Weblink</see> object from database.
        /// </summary>
        private void ExecuteDelete(SqlConnection cn)
        {
			using (var cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "DeleteWeblink";
				cm.Parameters.AddWithValue("@Database_ID", _databaseId);
                cm.ExecuteNonQuery();
			}
        }
        #endregion
        #region Common
        /// <summary>
        /// The ID is 0 for every unsaved link, so each new link is identified by its own generated
        /// value until it is inserted.
        /// </summary>
        protected override object GetIdValue()
        {
            if (IsNew)
                return _newId;
            return _databaseId;
        }

		#endregion
		#region Business Rules
        private void AddCustomRules()
        {
        }

        private void AddCommonRules()
        {
            ValidationRules.AddRule(CommonRules.StringRequired, "WeblinkName");
            // The 255 limit is enforced only by the validation rules; the stored procedures are
            // sent the value as it is.
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("WeblinkName", 255));

            ValidationRules.AddRule(CommonRules.StringRequired, "WeblinkURL");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("WeblinkURL", 255));
        }
		
        protected override void AddBusinessRules()
        {
			AddCommonRules();
			AddCustomRules();
        }
        #endregion
		#region Authorization
        #endregion
    }
}
