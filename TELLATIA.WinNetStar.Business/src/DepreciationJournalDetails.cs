using System;
using System.ComponentModel;
using System.Data.SqlClient;

using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    ///     A business list that maintains the depreciation journal detail lines belonging to a
    ///     depreciation journal.  This object is dependent on the DepreciationJournalDetail object.
    /// </summary>
    [Serializable()]
    public class DepreciationJournalDetails : BusinessListBase<DepreciationJournalDetails, DepreciationJournalDetail>
    {
        #region Business Methods
        /// <summary>
        /// Determines whether the associated document list is read only or the
        /// document list's ability to be modified.
        /// </summary>
        /// <value></value>
        /// <returns>True if any of the document lines cannot be modified.</returns>
        public bool ReadOnly
        {
            get
            {
                foreach (DepreciationJournalDetail detail in this)
                {
                    if (detail.ReadOnly)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        #endregion
        #region Business Rules

        /// <summary>
        /// Returns a string comtaining a concantenated list of related document detail broken rules.
        /// </summary>
        /// <value>String</value>
        /// <returns>String comtaining a concantenated list of related document detail broken rules.</returns>
        public string BrokenRules
        {
            get
            {
                System.Text.StringBuilder result = new System.Text.StringBuilder();
                foreach (DepreciationJournalDetail detail in this)
                {
                    result.Append(detail.BrokenRules);
                }
                return result.ToString();
            }
        }
        #endregion

        #region Business Methods

        public void Reset()
        {
            // Items are copied first because removing during enumeration would invalidate the
            // enumerator. Each Remove sends the item to DeletedList, so it is deleted on the next
            // Update.
            System.Collections.ArrayList remove = new System.Collections.ArrayList();
            foreach (DepreciationJournalDetail depr in this)
            {
                remove.Add(depr);
            }
            foreach (DepreciationJournalDetail depr in remove)
            {
                Remove(depr);
            }
        }

        protected override object AddNewCore()
        {
            DepreciationJournalDetail details = DepreciationJournalDetail.NewDepreciationJournalDetail();
            Add(details);
            return details;
        }

        #endregion

        #region Factory Methods

        internal static DepreciationJournalDetails NewDepreciationJournalDetails()
        {
            return new DepreciationJournalDetails();
        }

        internal static DepreciationJournalDetails GetDepreciationJournalDetails(SafeDataReader dr)
        {
            return new DepreciationJournalDetails(dr);
        }

        private DepreciationJournalDetails()
        {
            /* require use of factory methods */
            MarkAsChild();
        }

        private DepreciationJournalDetails(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            // List-changed events are suppressed during bulk load so bound controls are not
            // refreshed once per row.
            RaiseListChangedEvents = false;
            while (dr.Read())
            {
                this.Add(DepreciationJournalDetail.GetDepreciationJournalDetail(dr));
            }
            RaiseListChangedEvents = true;
        }

        internal void Update(SqlTransaction tr, DepreciationJournal parent)
        {
            RaiseListChangedEvents = false;
            // update (thus deleting) any deleted child objects
            foreach (DepreciationJournalDetail item in DeletedList)
            {
                item.DeleteSelf(tr);
            }
            // now that they are deleted, remove them from memory too
            DeletedList.Clear();

            // add/update any current child objects
            foreach (DepreciationJournalDetail item in this)
            {
                if (item.IsNew)
                {
                    item.Insert(tr, parent);
                }
                else
                {
                    item.Update(tr, parent);
                }
            }
            RaiseListChangedEvents = true;
        }

        #endregion

    }
}
