/*
 * Holds one import run as a CSLA child object: its spreadsheet path and sheet, the importing user,
 * the location and the date. A new run starts with the current user's name and today's date. A
 * fetched run is read from one reader row and marked old. The owning list calls Insert, Update or
 * DeleteSelf on its open connection; each runs one stored procedure and then resets the new or old
 * state, so the next save picks the right call.
 */
using System;
using Csla;
using Csla.Data;
using System.Data;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// WholegoodImportItem
    /// One wholegood import run of the WholegoodImportItems list: the spreadsheet, sheet, user,
    /// location and date it was imported from and on.
    /// </summary>
    [Serializable()]
    public class WholegoodImportItem : BusinessBase<WholegoodImportItem>
    {
        #region Private fields

        private int _id = 0;
        private string _importPath = string.Empty;
        private string _importSheet = string.Empty;
        /// <summary>
        /// Read from the CSLA ApplicationContext user when the object is constructed, so a new run
        /// records whoever is signed in.
        /// </summary>
        private string _importUsername = Csla.ApplicationContext.User.Identity.Name;
        private int _importLocationid = 0;
        /// <summary>
        /// Today's date, with no time part.
        /// </summary>
        private SmartDate _importDate = new SmartDate(DateTime.Today);

        #endregion

        protected override object GetIdValue()
        {
            return _id;
        }

        #region Factory Methods

        internal static WholegoodImportItem NewWholegoodImportItem()
        {
            return new WholegoodImportItem();
        }

        internal static WholegoodImportItem GetWholegoodImportItem(SafeDataReader dr)
        {
            return new WholegoodImportItem(dr);
        }

        private WholegoodImportItem()
        {
            MarkAsChild();
        }

        private WholegoodImportItem(SafeDataReader dr)
        {
            MarkAsChild();
            _id = dr.GetInt32("ID");
            _importPath = dr.GetString("Import_Path");
            _importSheet = dr.GetString("Import_Sheet");
            _importUsername = dr.GetString("Import_Username");
            _importLocationid = dr.GetInt32("Import_LocationID");
            // Reuses the EmptyIsMin setting of the default field, so an empty date from the
            // database has the same meaning as an unset one.
            _importDate = dr.GetSmartDate("Import_Date", _importDate.EmptyIsMin);
            MarkOld();
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Shared by Insert and Update; each of them adds its own id parameter.
        /// </summary>
        private void AddParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@Import_Path", _importPath);
            cm.Parameters.AddWithValue("@Import_Sheet", _importSheet);
            cm.Parameters.AddWithValue("@Import_Username", _importUsername);
            cm.Parameters.AddWithValue("@Import_LocationID", _importLocationid);
            // DBValue sends DBNull for an empty date rather than a placeholder DateTime.
            cm.Parameters.AddWithValue("@Import_Date", _importDate.DBValue);
        }

        internal void Insert(SqlConnection cn, WholegoodImportItems parent)
        {
            // When nothing has changed since the last load or save, no procedure runs.
            if (!IsDirty) return;
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "AddWholegoodImport";
                AddParameters(cm);
                // _id is still 0 here, so its value only makes the parameter an int; the procedure
                // returns the new id through it.
                cm.Parameters.AddWithValue("@NewID", _id).Direction = ParameterDirection.Output;
                cm.ExecuteNonQuery();
                // The database id is kept so that later Update and DeleteSelf calls address this
                // row.
                _id = (int)cm.Parameters["@NewID"].Value;
            }
            // MarkOld clears the new state, so the next save updates this run instead of inserting
            // it again.
            MarkOld();
        }

        internal void Update(SqlConnection cn, WholegoodImportItems parent)
        {
            if (!IsDirty) return;
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "UpdateWholegoodImport";
                // The row is addressed by @ID, and the shared parameters are then bound by name.
                cm.Parameters.AddWithValue("@ID", _id);
                AddParameters(cm);
                cm.ExecuteNonQuery();
            }
            MarkOld();
        }

        /// <summary>
        /// An import that was never saved has no row to remove.
        /// </summary>
        internal void DeleteSelf(SqlConnection cn)
        {
            if (IsNew) return;
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandText = "DeleteWholegoodImport";
                cm.Parameters.AddWithValue("@ID", _id);
                cm.ExecuteNonQuery();
            }
            // After the delete, MarkNew makes a second DeleteSelf return at once and lets a later
            // save insert the run again.
            MarkNew();
        }

        #endregion
    }
}
