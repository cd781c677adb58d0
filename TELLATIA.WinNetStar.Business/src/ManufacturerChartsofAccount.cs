/*
 * Holds a manufacturer's chart of accounts entries, created empty, and saves every change inside
 * one SQL transaction. Removed entries are deleted first, then each remaining entry is inserted or
 * updated, and the transaction is committed only when all of these calls return.
 */
using System;
using System.Data.SqlClient;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// A manufacturer's chart of accounts (editable root list).
    /// </summary>
    [Serializable()]
    public class ManufacturerChartsofAccount : BusinessListBase<ManufacturerChartsofAccount, ManufacturerChartofAccount>
    {
        #region Business Methods

        protected override object AddNewCore()
        {
            ManufacturerChartofAccount obj = ManufacturerChartofAccount.NewManufacturerChartofAccount();
            Add(obj);
            return obj;
        }

        #endregion

        #region Factory Methods

        public static ManufacturerChartsofAccount NewManufacturerChartsofAccount()
        {
            return new ManufacturerChartsofAccount();
        }

        private ManufacturerChartsofAccount()
        { /* require use of factory methods */ }

        #endregion

        #region Data Access

        protected override void DataPortal_Update()
        {
            RaiseListChangedEvents = false;
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                SqlTransaction tr = cn.BeginTransaction();
                try
                {
                    foreach (ManufacturerChartofAccount obj in DeletedList)
                        obj.DeleteSelf(tr);
                    DeletedList.Clear();

                    // IsNew decides for each entry: a new entry is inserted and a loaded one is
                    // updated.
                    foreach (ManufacturerChartofAccount obj in this)
                    {
                        if (obj.IsNew)
                            obj.Insert(tr, this);
                        else
                            obj.Update(tr, this);
                    }
                    tr.Commit();
                }
                catch
                {
                    // Any exception from a delete, insert, update or the commit rolls back the
                    // work done under this transaction and is rethrown unchanged to the caller.
                    tr.Rollback();
                    throw;
                }
            }
            RaiseListChangedEvents = true;
        }

        #endregion
    }
}
