/*
 * Holds the editable messages that belong to one parent response, loads them from a reader and
 * saves their changes in one pass. The list is itself a child, so its Update receives the parent's
 * open connection. It passes each message to DeleteSelf, Insert or Update according to that
 * message's state.
 */
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Validation;
using Newtonsoft.Json;
using System;
using System.Data.SqlClient;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class FreewayRespMessages :
   BusinessListBase<FreewayRespMessages, FreewayRespMessage>
    {

        #region Factory Methods

        /// <summary>
        /// Called when a bound control asks for a new row; it creates a new child message and adds
        /// it to the list, so the message is saved along with the list.
        /// </summary>
        protected override object AddNewCore()
        {
            FreewayRespMessage freewayRespMessage = FreewayRespMessage.NewFreewayRespMessage();
            this.Add(freewayRespMessage);
            return freewayRespMessage;
        }

        internal static FreewayRespMessages NewFreewayRespMessages()
        {
            return new FreewayRespMessages();
        }

        internal static FreewayRespMessages GetFreewayRespMessages(SafeDataReader dr)
        {
            return new FreewayRespMessages(dr);
        }

        private FreewayRespMessages()
        {
            MarkAsChild();
        }


        private FreewayRespMessages(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Reads every remaining row of the reader's current result set, making one message per
        /// row, with change events turned off while loading.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            this.RaiseListChangedEvents = false;
            while (dr.Read())
            {
                this.Add(FreewayRespMessage.GetFreewayRespMessage(dr));
            }
            this.RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Deletions run before inserts and updates. A message goes to Insert when IsNew and to
        /// Update otherwise, and both of those return at once for a message that isn't dirty.
        /// </summary>
        internal void Update(SqlConnection cn, FreewayResponse parent)
        {
            this.RaiseListChangedEvents = false;
            // update (thus deleting) any deleted child objects
            foreach (FreewayRespMessage freewayRespMessage in DeletedList)
                freewayRespMessage.DeleteSelf(cn);
            // now that they are deleted, remove them from memory too
            this.DeletedList.Clear();

            // add/update any current child objects
            foreach (FreewayRespMessage freewayRespMessage in this)
            {
                if (freewayRespMessage.IsNew)
                {
                    freewayRespMessage.Insert(cn, parent);
                    continue;
                }
                freewayRespMessage.Update(cn, parent);
            }
            this.RaiseListChangedEvents = true;
        }
        #endregion
    }
}
