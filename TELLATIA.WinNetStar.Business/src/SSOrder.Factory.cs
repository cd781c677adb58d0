using System;
using System.Text;
using Csla;
using Csla.Data;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;


namespace TELLATIA.WinNetStar.Business
{
    public partial class SSOrder:Csla.BusinessBase<SSOrder>
    {
        /// <summary>
        /// Prevent direct creation
        /// </summary>
        private SSOrder()
        { 
        }

        #region Factory Methods

        public static SSOrder NewSSOrder(int companyid)
        {
            if (!CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a SSOrder");

            SSOrder returnValue = DataPortal.Create<SSOrder>();
            returnValue._companyId = companyid;
            return returnValue;
        }

        public static SSOrder GetSSOBackOrders(int companyid)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a SSOrder");

            SSOrder returnValue = DataPortal.Fetch<SSOrder>(new SSOrder.Criteria(-1, companyid));
            return returnValue;
        }
        
        public static SSOrder GetNewSSOrder(int companyid)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a SSOrder");

            SSOrder returnValue = DataPortal.Fetch<SSOrder>(new SSOrder.Criteria(0, companyid));
            
            if (returnValue.SsorderId == 0)
            {
                returnValue.MarkNew();
                returnValue.BeginDate = System.DateTime.Today;
                returnValue.EndDate = System.DateTime.Today;
                returnValue.LastModifiedDate = DateTime.Today;
            }
            else
            {
                foreach (SSOrderItem ssOrderDetail in returnValue.Details)
                {
                    if (ssOrderDetail.IsNew)
                    {
                        returnValue.MarkDirty();
                    }
                }
            }
            return returnValue;
        }

        public static SSOrder GetSSOrder(int ssorderId, int companyid)
        {
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a SSOrder");

            SSOrder returnValue = DataPortal.Fetch<SSOrder>(new SSOrder.Criteria(ssorderId, companyid));
            
            if (returnValue.SsorderId == 0)
            {
                returnValue.MarkNew();
                returnValue.BeginDate = System.DateTime.Today;
                returnValue.EndDate = System.DateTime.Today;
                returnValue.LastModifiedDate = DateTime.Today;
            }
            else
            {
                foreach (SSOrderItem ssOrderDetail in returnValue.Details)
                {
                    if (ssOrderDetail.IsNew)
                    {
                        returnValue.MarkDirty();
                    }
                }
            }
            return returnValue;
        }

        public static void DeleteSSOrder(int ssorderId)
        {
            if (!CanDeleteObject())
                throw new System.Security.SecurityException("User not authorized to remove a SSOrder");

            DataPortal.Delete(new SSOrder.Criteria(ssorderId, 0));
        }

        public override SSOrder Save()
        {
            if (this.IsDeleted && !CanDeleteObject())
                throw new System.Security.SecurityException("User not authorized to remove a SSOrder");
            else if (this.IsNew && !CanAddObject())
                throw new System.Security.SecurityException("User not authorized to add a SSOrder");
            else if (!CanEditObject())
                throw new System.Security.SecurityException("User not authorized to update a SSOrder");

            return base.Save();
        }

        #if !SILVERLIGHT
        [RunLocal()]
        protected override void DataPortal_Create()
        {
        }
#endif

        #if !SILVERLIGHT
        private void DataPortal_Fetch(SSOrder.Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlTransaction tr = cn.BeginTransaction())
                {
                    try
                    {
                        ExecuteFetch(tr, criteria);
                        tr.Commit();
                    }
                    catch
                    {
                        tr.Rollback();
                        throw;
                    }
                }
            }
        }

        private void ExecuteFetch(SqlTransaction tr, SSOrder.Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                if (criteria.SSOrderID == -1)
                {
                    cm.CommandText = "GetSSOBackOrder";
                }
                else if (criteria.SSOrderID == 0)
                {
                    cm.CommandText = "GetSSOrderNew";
                }
                else
                {
                    cm.CommandText = "GetSSOrder";
                    cm.Parameters.AddWithValue("@SSOrder_ID", criteria.SSOrderID);
                }
                cm.Parameters.AddWithValue("@Company_ID", criteria.CompanyID);
                
                
                using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    FetchObject(dr);
                    ValidationRules.CheckRules();
                    FetchChildren(dr);
                }
            }
        }

        private void FetchObject(SafeDataReader dr)
        {
            dr.Read();
            _ssorderId = dr.GetInt32("SSOrder_ID");
            _companyId = dr.GetInt32("Company_ID");
            _excludeInvoices = dr.GetBoolean("ExcludeInvoices");
            _excludePercentage = dr.GetDecimal("ExcludePercentage");
            _minQtyClassOne = dr.GetBoolean("MinQtyClassOne");
            _minQtyClassSix = dr.GetBoolean("MinQtyClassSix");
            _adjustSales = dr.GetBoolean("AdjustSales");
            _adjustPercentage = dr.GetDecimal("AdjustPercentage");
            _type = dr.GetInt32("SSOrderType");
            _beginDate = dr.GetSmartDate("BeginDate", _beginDate.EmptyIsMin);
            _endDate = dr.GetSmartDate("EndDate", _endDate.EmptyIsMin);
            _monthList = dr.GetString("MonthList");
            _years = dr.GetInt32("Years");
            _stockClassUpdateDate = dr.GetSmartDate("StockClassUpdateDate");
            _lastModifiedBy = dr.GetString("Last_Modified_By");
            _lastModifiedDate = dr.GetSmartDate("Last_Modified_Date", _lastModifiedDate.EmptyIsMin);
            _description = dr.GetString("Description");
            _includeCommitted = dr.GetBoolean("IncludeCommitted");
            _includeLostSales = dr.GetBoolean("IncludeLostSales");
            _isBackOrderSSO = dr.GetBoolean("IsBackOrderSSO");
        }

        private void FetchChildren(SafeDataReader dr)
        {
            dr.NextResult();
            _details = SSOrderItems.GetSSOrderItems(dr);
        }

        protected override void DataPortal_Insert()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlTransaction tr = cn.BeginTransaction())
                {
                    try
                    {
                        ExecuteInsert(tr);
                        UpdateChildren(tr);
                        tr.Commit();
                    }
                    catch
                    {
                        tr.Rollback();
                        throw;
                    }
                }
            }
        }

        private void ExecuteInsert(SqlTransaction tr)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "AddSSOrder";
                AddInsertParameters(cm);
                cm.ExecuteNonQuery();
                _ssorderId = (int)cm.Parameters["@NewSSOrder_ID"].Value;
            }
        }

        private void AddInsertParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@ExcludeInvoices", _excludeInvoices);
            cm.Parameters.AddWithValue("@Company_ID", _companyId);
            if (_excludePercentage != 0)
            {
                cm.Parameters.AddWithValue("@ExcludePercentage", _excludePercentage);
            }
            else
            {
                cm.Parameters.AddWithValue("@ExcludePercentage", DBNull.Value);
            }
            cm.Parameters.AddWithValue("MinQtyClassOne", _minQtyClassOne);
            cm.Parameters.AddWithValue("MinQtyClassSix", _minQtyClassSix);
            cm.Parameters.AddWithValue("IncludeCommitted", _includeCommitted);
            cm.Parameters.AddWithValue("IncludeLostSales", _includeLostSales);
            cm.Parameters.AddWithValue("@AdjustSales", _adjustSales);
            if (_adjustPercentage != 0)
            {
                cm.Parameters.AddWithValue("@AdjustPercentage", _adjustPercentage);
            }
            else
            {
                cm.Parameters.AddWithValue("@AdjustPercentage", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@SSOrderType", _type);
            cm.Parameters.AddWithValue("@BeginDate", _beginDate.DBValue);
            cm.Parameters.AddWithValue("@EndDate", _endDate.DBValue);
            if (_monthList.Length > 0)
            {
                cm.Parameters.AddWithValue("@MonthList", _monthList);
            }
            else
            {
                cm.Parameters.AddWithValue("@MonthList", DBNull.Value);
            }
            if (_years != 0)
            {
                cm.Parameters.AddWithValue("@Years", _years);
            }
            else
            {
                cm.Parameters.AddWithValue("@Years", DBNull.Value);

            }
            cm.Parameters.AddWithValue("@StockClassUpdateDate", _stockClassUpdateDate.DBValue);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@Description", _description);
            cm.Parameters.AddWithValue("@NewSSOrder_ID", _ssorderId).Direction = ParameterDirection.Output;
        }

        protected override void DataPortal_Update()
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlTransaction tr = cn.BeginTransaction())
                {
                    try
                    {
                        if (IsDirty)
                            ExecuteUpdate(tr);
                        UpdateChildren(tr);
                        tr.Commit();
                    }
                    catch
                    {
                        tr.Rollback();
                        throw;
                    }
                }
            }
        }

        private void ExecuteUpdate(SqlTransaction tr)
        {
            _lastModifiedBy = Csla.ApplicationContext.User.Identity.Name;
            _lastModifiedDate = new SmartDate(System.DateTime.Now);

            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "UpdateSSOrder";
                AddUpdateParameters(cm);
                cm.ExecuteNonQuery();
            }
        }

        private void AddUpdateParameters(SqlCommand cm)
        {
            cm.Parameters.AddWithValue("@SSOrder_ID", _ssorderId);
            cm.Parameters.AddWithValue("@Company_ID", _companyId);
            cm.Parameters.AddWithValue("@ExcludeInvoices", _excludeInvoices);
            if (_excludePercentage != 0)
            {
                cm.Parameters.AddWithValue("@ExcludePercentage", _excludePercentage);
            }
            else
            {
                cm.Parameters.AddWithValue("@ExcludePercentage", DBNull.Value);
            }
            cm.Parameters.AddWithValue("MinQtyClassOne", _minQtyClassOne);
            cm.Parameters.AddWithValue("MinQtyClassSix", _minQtyClassSix);
            cm.Parameters.AddWithValue("IncludeCommitted", _includeCommitted);
            cm.Parameters.AddWithValue("IncludeLostSales", _includeLostSales);
            cm.Parameters.AddWithValue("@AdjustSales", _adjustSales);
            if (_adjustPercentage != 0)
            {
                cm.Parameters.AddWithValue("@AdjustPercentage", _adjustPercentage);
            }
            else
            {
                cm.Parameters.AddWithValue("@AdjustPercentage", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@SSOrderType", _type);
            cm.Parameters.AddWithValue("@BeginDate", _beginDate.DBValue);
            cm.Parameters.AddWithValue("@EndDate", _endDate.DBValue);
            if (_monthList.Length > 0)
            {
                cm.Parameters.AddWithValue("@MonthList", _monthList);
            }
            else
            {
                cm.Parameters.AddWithValue("@MonthList", DBNull.Value);
            }
            if (_years != 0)
            {
                cm.Parameters.AddWithValue("@Years", _years);
            }
            else
            {
                cm.Parameters.AddWithValue("@Years", DBNull.Value);
            }
            cm.Parameters.AddWithValue("@StockClassUpdateDate", _stockClassUpdateDate.DBValue);
            cm.Parameters.AddWithValue("@Last_Modified_By", _lastModifiedBy);
            cm.Parameters.AddWithValue("@Last_Modified_Date", _lastModifiedDate.DBValue);
            cm.Parameters.AddWithValue("@Description", _description);
        }

        private void UpdateChildren(SqlTransaction tr)
        {
            // update (thus deleting) any deleted child objects
            _details.Update(tr, this);
        }

        protected override void DataPortal_DeleteSelf()
        {
            DataPortal_Delete(new SSOrder.Criteria(_ssorderId, 0));
        }

        private void DataPortal_Delete(SSOrder.Criteria criteria)
        {
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                using (SqlTransaction tr = cn.BeginTransaction())
                {
                    try
                    {
                        ExecuteDelete(tr, criteria);
                        tr.Commit();
                    }
                    catch
                    {
                        tr.Rollback();
                        throw;
                    }
                }
            }
        }

        private void ExecuteDelete(SqlTransaction tr, SSOrder.Criteria criteria)
        {
            using (SqlCommand cm = tr.Connection.CreateCommand())
            {
                cm.Transaction = tr;
                cm.CommandType = CommandType.StoredProcedure;
                cm.CommandTimeout = 0;
                cm.CommandText = "DeleteSSOrder";
                cm.Parameters.AddWithValue("@SSOrder_ID", criteria.SSOrderID);

                cm.ExecuteNonQuery();
            }
        }
#endif
        #endregion
    }
}
