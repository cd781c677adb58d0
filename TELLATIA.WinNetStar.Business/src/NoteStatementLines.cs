/*
 * Keeps the child lines of a statement and writes their changes through a connection the statement
 * passes in. AddNewCore creates a new line and appends it. The private constructor marks the list
 * as a child, so it is saved only through its parent. Update deletes removed lines first, then
 * inserts new lines and updates the loaded ones.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// The lines of a NoteStatement (editable child list), saved through the statement.
    /// </summary>
    [Serializable()]
    public class NoteStatementLines : BusinessListBase<NoteStatementLines, NoteStatementLine>
    {
        #region Business Methods

        protected override object AddNewCore()
        {
            NoteStatementLine obj = NoteStatementLine.NewNoteStatementLine();
            Add(obj);
            return obj;
        }

        #endregion

        #region Factory Methods

        internal static NoteStatementLines NewNoteStatementLines()
        {
            return new NoteStatementLines();
        }

        private NoteStatementLines()
        {
            MarkAsChild();
        }

        #endregion

        #region Data Access

        internal void Update(SqlConnection cn, NoteStatement parent)
        {
            // List change events stay off while lines are deleted, inserted and updated, so bound
            // controls are not told about each step. They are turned back on once every line is
            // saved.
            RaiseListChangedEvents = false;
            foreach (NoteStatementLine obj in DeletedList)
                obj.DeleteSelf(cn);
            DeletedList.Clear();

            foreach (NoteStatementLine obj in this)
            {
                if (obj.IsNew)
                    obj.Insert(cn, parent);
                else
                    obj.Update(cn, parent);
            }
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
