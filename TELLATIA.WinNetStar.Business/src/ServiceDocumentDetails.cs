/*
 * Holds the ServiceDocumentDetail lines of a ServiceDocument as a CSLA child list. Fetch reads the
 * detail rows from a SafeDataReader, then reads three more result sets (child rows, pricing,
 * notes) and hands each row to the detail whose id it names. Update writes removals first, then
 * inserts or updates each remaining line inside the caller's SqlTransaction. List-changed events
 * are switched off while loading and saving.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class ServiceDocumentDetails : BusinessListBase<ServiceDocumentDetails, ServiceDocumentDetail>
    {
        #region "Methods"

        /// <summary>
        /// Linear scan by ServiceDocumentDetailId that returns the first match, or null if none
        /// matches.
        /// </summary>
        public ServiceDocumentDetail GetDetail(int id)
        {
            foreach (ServiceDocumentDetail detailobj in this)
            {
                if (id == detailobj.ServiceDocumentDetailId)
                    return detailobj;
            }
            return null;
        }

        /// <summary>
        /// A detail matches only when both LinkId and LineTypeId are equal; the first match is
        /// returned, otherwise null.
        /// </summary>
        public ServiceDocumentDetail GetDetail(Guid linkid, ServiceMaster.eLineType linetype)
        {
            foreach (ServiceDocumentDetail detailobj in this)
            {
                if (linkid == detailobj.LinkId && linetype == detailobj.LineTypeId)
                    return detailobj;
            }
            return null;
        }

        /// <summary>
        /// True only when every detail is voidable; an empty list gives true.
        /// </summary>
        public bool Voidable
        {
            get
            {
                foreach (ServiceDocumentDetail detailobj in this)
                {
                    if (!detailobj.Voidable)
                        return false;
                }
                return true;
            }

        }

        public bool ReadOnly
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region "Factory"

        /// <summary>
        /// Runs when a bound list asks for a new row; adding the new detail here puts it in the
        /// collection so it is saved with the others.
        /// </summary>
        protected override object AddNewCore()
        {
            ServiceDocumentDetail detailobj = ServiceDocumentDetail.NewServiceDocumentDetail();
            Add(detailobj);
            return detailobj;

        }

        internal static ServiceDocumentDetails NewServiceDocumentDetails()
        {
            return new ServiceDocumentDetails();
        }

        internal static ServiceDocumentDetails GetServiceDocumentDetails(SafeDataReader dr)
        {
            return new ServiceDocumentDetails(dr);
        }

        /// <summary>
        /// MarkAsChild makes the list save through its parent document rather than by itself.
        /// </summary>
        private ServiceDocumentDetails()
        {
            MarkAsChild();
        }

        private ServiceDocumentDetails(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }
        #endregion

        #region "Local Methods"

        private ServiceDocumentDetail FindById(int id)
        {
            foreach (ServiceDocumentDetail detailobj in this)
            {
                if (detailobj.ServiceDocumentDetailId == id)
                    return detailobj;
            }
            return null;
        }

        /// <summary>
        /// The three result sets must follow the detail rows in this order: child rows, pricing,
        /// notes. Rows whose id matches no loaded detail are skipped.
        /// </summary>
        private void LoadChildren(SafeDataReader dr)
        {
            dr.NextResult();
            while (dr.Read())
            {
                ServiceDocumentDetail parent = FindById(dr.GetInt32("DocumentDetail_ID"));
                if (parent != null)
                    parent.LoadChild(dr);

            }

            //pricing
            dr.NextResult();
            while (dr.Read())
            {
                ServiceDocumentDetail parent = FindById(dr.GetInt32("Parent_ID"));
                if (parent != null)
                    parent.LoadPricingChild(dr);

            }

            //notes
            dr.NextResult();
            while (dr.Read())
            {
                ServiceDocumentDetail parent = FindById(dr.GetInt32("Parent_ID"));
                if (parent != null)
                    parent.LoadNoteChild(dr);

            }
        }

        /// <summary>
        /// Details are added before LoadChildren runs, because FindById searches this list to place
        /// each child row.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            this.RaiseListChangedEvents = false;
            while (dr.Read())
                this.Add(ServiceDocumentDetail.GetServiceDocumentDetail(dr));
            LoadChildren(dr);

            foreach (ServiceDocumentDetail detailobj in this)
            {
                // Every loaded detail's Notebook allows adding and editing notes.
                detailobj.Notebook.AllowNew = true;
                detailobj.Notebook.AllowEdit = true;
            }
            this.RaiseListChangedEvents = true;
        }


        internal void Update(SqlTransaction tr, ServiceDocument parent)
        {

            this.RaiseListChangedEvents = false;
            // Deletes run before inserts and updates, and DeletedList is cleared so a later save
            // does not delete the same rows again.
            foreach (ServiceDocumentDetail childobj in DeletedList)
                childobj.DeleteSelf(tr);

            DeletedList.Clear();

            foreach (ServiceDocumentDetail detailobj in this)
            {
                // IsNew selects an Insert for lines not yet stored and an Update for the rest.
                if (detailobj.IsNew)
                    detailobj.Insert(tr, parent);
                else
                    detailobj.Update(tr, parent);
            }
            this.RaiseListChangedEvents = true;

        }
        #endregion
    }
}
