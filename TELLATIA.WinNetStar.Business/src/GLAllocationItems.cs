using System;
using Csla;
using Csla.Data;
using System.Linq;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// GLAllocationItems (editable child list).<br/>
    /// This is a generated object.
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="GLAllocation"/> object.
    /// </remarks>
    [Serializable]
    public class GLAllocationItems : BusinessListBase<GLAllocationItems, GLAllocationItem>
    {
        #region Find Methods
        /// <summary>
        /// Finds the by id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public GLAllocationItem FindById(int id)
        {
            foreach (GLAllocationItem _gLAllocationItem in this)
            {
                if (_gLAllocationItem.Id == id)
                {
                    return _gLAllocationItem;
                }
            }
            return null;
        }

        #endregion
        #region Factory Methods


        protected override object AddNewCore()
        {
            GLAllocationItem _gLAllocationItem = GLAllocationItem.NewGLAllocationItem();
            Add(_gLAllocationItem);
            return _gLAllocationItem;
        }
        internal static GLAllocationItems NewGLAllocationItems() { return new GLAllocationItems(); }

        internal static GLAllocationItems GetGLAllocationItems(SafeDataReader dr) { return new GLAllocationItems(dr); }

        private GLAllocationItems()
        { MarkAsChild(); }

        private GLAllocationItems(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Fetches the specified dr.
        /// </summary>
        /// <param name="dr">The dr.</param>
        private void Fetch(SafeDataReader dr)
        {
            RaiseListChangedEvents = false;
            // This reads the remaining rows of the current result set. The parent has already
            // moved the reader on with NextResult.
            while (dr.Read())
            {
                Add(GLAllocationItem.GetGLAllocationItem(dr));
            }
            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Updates the specified tr.
        /// </summary>
        /// <param name="tr">The tr.</param>
        /// <param name="parent">The parent.</param>
        internal void Update(System.Data.SqlClient.SqlTransaction tr, GLAllocation parent)
        {
            RaiseListChangedEvents = false;
            // update (thus deleting) any deleted child objects
            foreach (GLAllocationItem _gLAllocationItem in DeletedList)
            {
                _gLAllocationItem.DeleteSelf(tr);
            }
            // now that they are deleted, remove them from memory too
            DeletedList.Clear();

            // update (thus inserting/updating) any "real" objects
            foreach (GLAllocationItem _gLAllocationItem in this)
            {
                // New items are inserted and existing ones updated. Each item skips its own write
                // when it has nothing to save.
                if (_gLAllocationItem.IsNew)
                {
                    _gLAllocationItem.Insert(tr, parent);
                }
                else
                {
                    _gLAllocationItem.Update(tr, parent);
                }
            }
            RaiseListChangedEvents = true;
        }

        #endregion
    }

}
