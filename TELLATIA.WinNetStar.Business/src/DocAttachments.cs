using System;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// DocAttachments (read only child list of <see cref="DocAttachment"/>), loaded from a result
    /// set of its parent document.
    /// </summary>
    [Serializable()]
    public class DocAttachments : ReadOnlyListBase<DocAttachments, DocAttachment>
    {
        #region Factory Methods

        /// <summary>
        /// An empty list, for a document that has no attachment result set to read.
        /// </summary>
        internal static DocAttachments NewDocAttachments()
        {
            return new DocAttachments();
        }

        internal static DocAttachments GetDocAttachments(SafeDataReader dr)
        {
            return new DocAttachments(dr);
        }

        private DocAttachments()
        { /* require use of factory methods */
        }

        private DocAttachments(SafeDataReader dr)
        {
            Fetch(dr);
        }

        #endregion

        #region Data Access

        private void Fetch(SafeDataReader dr)
        {
            // Editing is unlocked and list events are muted only while loading. Afterwards the
            // list is locked again, so callers cannot add items.
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            // Reads the reader's current result set to its end, and an empty set gives an empty
            // list. Moving to the next result set is left to the caller.
            while (dr.Read())
            {
                Add(DocAttachment.GetDocAttachment(dr));
            }
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
