/*
 * Read-only item that carries only the Database_ID of one row from the current SafeDataReader
 * position. It is built by ROServiceOpCodes while that list reads GetROServiceOpCodes results.
 * Reads of DatabaseId go through CSLA's permission check, and no authorization rules are added.
 */
using System;
using System.ComponentModel;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class ROServiceOpCode : ReadOnlyBase<ROServiceOpCode> 
    {
        #region Business Properties

        private int _databaseId;

        [DataObjectField(true, true)]
        public int DatabaseId
        {
            get
            {
                CanReadProperty("DatabaseId", true);
                return _databaseId;
            }
        }


        #endregion

        #region Factory Methods

        protected override void AddAuthorizationRules()
        {
        }

        internal static ROServiceOpCode GetROServiceOpCode(SafeDataReader dr)
        {
            return new ROServiceOpCode(dr);
        }


        #endregion

        #region Constructor

        private ROServiceOpCode(SafeDataReader dr)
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
            // The reader must expose a Database_ID column.
            _databaseId = dr.GetInt32("Database_ID");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }

        #endregion
    }
}
