/*
 * Keeps the detail lines of one wholegood journal entry as a child list. The entry creates it
 * empty or fills it from the current result set of a SafeDataReader, one detail per row. The entry
 * saves it by calling Update with its transaction: removed lines are deleted first, then each
 * remaining line is inserted or updated. ReadOnly and BrokenRules summarize the lines for the
 * entry's properties of the same names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using System.Xml.XPath;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business {
    [Serializable()]
    public class WholegoodJournalDetails : BusinessListBase<WholegoodJournalDetails, WholegoodJournalDetail> {
        #region Attributes/Properties
        /// <summary>
        /// True as soon as one line is read-only; an empty list is not read-only.
        /// </summary>
        public bool ReadOnly {
            get {
                foreach (WholegoodJournalDetail wjd in this) {
                    if (wjd.ReadOnly) {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Joins each line's broken-rule text in list order; the result is empty when there are no
        /// lines.
        /// </summary>
        public string BrokenRules {
            get {
                StringBuilder sb = new StringBuilder();
                foreach (WholegoodJournalDetail wjd in this) {
                    sb.Append(wjd.BrokenRules);
                }
                return sb.ToString();
            }
        }
        #endregion

        /// <summary>
        /// Copies the lines into a separate list first, because removing items while enumerating
        /// this list would break the enumeration.
        /// </summary>
        public void Reset() {
            ArrayList temp = new ArrayList();
            foreach (WholegoodJournalDetail wjd in this) {
                temp.Add(wjd);
            }
            foreach (WholegoodJournalDetail wjd in temp) {
                this.Remove(wjd);
            }
        }

        /// <summary>
        /// Called when a binding source adds a row: creates a blank detail line, adds it and
        /// returns it.
        /// </summary>
        protected override object AddNewCore() {
            WholegoodJournalDetail wjd = WholegoodJournalDetail.NewWholegoodJournalDetail();
            Add(wjd);
            return wjd;
        }
        #region Factory Methods
        internal static WholegoodJournalDetails NewWholegoodJournalDetails() {
            return new WholegoodJournalDetails();
        }

        internal static WholegoodJournalDetails GetWholegoodJournalDetails(SafeDataReader dr) {
            return new WholegoodJournalDetails(dr);
        }

        private WholegoodJournalDetails() {
            /* Require use of factory methods */
            MarkAsChild();
        }

        private WholegoodJournalDetails(SafeDataReader dr) {
            MarkAsChild();
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr) {
            // Suppresses ListChanged events while loading so bound controls are not refreshed once
            // per row; they are switched back on after the last row.
            this.RaiseListChangedEvents = false;
            while (dr.Read()) {
                Add(WholegoodJournalDetail.GetWholegoodJournalDetail(dr));
            }
            this.RaiseListChangedEvents = true;
        }
        #endregion
        #region Data Access

        /// <summary>
        /// Deleted lines are handled first, and DeletedList is then cleared so they are not deleted
        /// again on the next save. Each current line is then inserted if new or updated otherwise,
        /// with the parent entry and the same transaction passed along.
        /// </summary>
        internal void Update(SqlTransaction tr, WholegoodJournal parent) {
            this.RaiseListChangedEvents = false;
            // update (thus deleting) any deleted child objects
            foreach (WholegoodJournalDetail detail in DeletedList) {
                detail.DeleteSelf(tr);
            }
            // now that they are deleted, remove them from the list
            DeletedList.Clear();
            // add/update any current child objects
            foreach (WholegoodJournalDetail detail in this) {
                if (detail.IsNew) {
                    detail.Insert(tr, parent);
                }
                else {
                    detail.Update(tr, parent);
                }
            }
            this.RaiseListChangedEvents = true;
        }
        #endregion
    }
}
