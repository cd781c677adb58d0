using System;
using System.Data.SqlClient;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Security;
using Csla.Validation;
using TELLATIA.WinNetStar.Business;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// InventoryTransferDispatchDetails (editable child list).<br />
    /// This is a generated <see cref="InventoryTransferDispatchDetails"/> business object.
    /// </summary>
    /// <remarks>
    /// This class contains one or more child collections.<br />
    /// The item class is <see cref="InventoryTransferDispatchDetail"/> of type <see cref="InventoryTransferDispatchDetail"/> (1:M relation to <see cref="InventoryTransferDispatchDetail"/>)
    /// </remarks>
    [System.SerializableAttribute()]
    public class InventoryTransferDispatchDetails : BusinessListBase<InventoryTransferDispatchDetails, InventoryTransferDispatchDetail>
    {
        #region Business Methods

        public void MakeDirty()
        {
            foreach (InventoryTransferDispatchDetail d in this)
            {
                d.MakeDirty();
            }
        }

        public string BrokenRules
        {
            get
            {
                System.Text.StringBuilder s = new System.Text.StringBuilder();
                foreach (InventoryTransferDispatchDetail d in this)
                {
                    s.Append(d.BrokenRules);
                }
                return s.ToString();
            }
        }

        public bool ReadOnly
        {
            get
            {
                return false;

            }
        }

        protected override object AddNewCore()
        {
            InventoryTransferDispatchDetail item = InventoryTransferDispatchDetail.NewInventoryTransferDispatchDetail();
            Add(item);
            return item;
        }

        #endregion

        #region Factory Methods

        private InventoryTransferDispatchDetails()
        {
            /* require use of factory methods */
            MarkAsChild();
        }

        internal static InventoryTransferDispatchDetails NewInventoryTransferDispatchDetails()
        {
            return new InventoryTransferDispatchDetails();
        }

        internal static InventoryTransferDispatchDetails GetInventoryTransferDispatchDetails(SafeDataReader dr)
        {
            return new InventoryTransferDispatchDetails(dr);
        }

        private InventoryTransferDispatchDetails(SafeDataReader dr)
        {
            MarkAsChild();
            Fetch(dr);
        }

        private void Fetch(SafeDataReader dr)
        {
            RaiseListChangedEvents = false;
            while (dr.Read())
            {
                Add(InventoryTransferDispatchDetail.GetInventoryTransferDispatchDetail(dr));
            }
            RaiseListChangedEvents = true;
        }

        internal void Update(SqlTransaction tr, InventoryTransferDispatch parent)
        {
            RaiseListChangedEvents = false;

            // Update (thus deleting) any deleted child objects
            foreach (InventoryTransferDispatchDetail obj in DeletedList)
            {
                obj.DeleteSelf(tr);
            }
            
            DeletedList.Clear();


            // Insert or update each remaining child object
            foreach (InventoryTransferDispatchDetail obj in this)
            {
                if (obj.IsNew)
                {
                    obj.Insert(tr, parent);
                }
                else
                {
                    obj.Update(tr, parent);
                }
            }
            
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
