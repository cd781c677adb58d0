/*
 * Holds one attachment row as a read-only CSLA object whose only state is the integer ID read from
 * the current row. The owning list positions the reader and calls GetDocAttachment, which builds
 * and fills the object in one step.
 */
using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// DocAttachment (read only object): one attachment row of a document.
    /// </summary>
    [Serializable()]
    public class DocAttachment : ReadOnlyBase<DocAttachment>
    {
        #region Business Methods

        private int _id;

        protected override object GetIdValue()
        {
            // The ID is also the identity CSLA uses to compare attachments.
            return _id;
        }

        #endregion

        #region Factory Methods

        internal static DocAttachment GetDocAttachment(SafeDataReader dr)
        {
            return new DocAttachment(dr);
        }

        private DocAttachment(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            _id = dr.GetInt32("ID");
        }

        #endregion
    }
}
