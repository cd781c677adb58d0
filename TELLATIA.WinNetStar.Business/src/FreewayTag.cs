/*
 * Loads a read-only list of tag definitions from a SQL Server stored procedure through the CSLA
 * data portal, and can flatten such a list into a DataTable. GetFreewayTags checks CanGetObject
 * and then calls DataPortal.Fetch, which runs DataPortal_Fetch. That method opens a connection and
 * has ExecuteFetch build one FreewayTag per reader row. Each FreewayTag copies seventeen named
 * columns into private fields in FetchObject and exposes them only through getters, so the list
 * and its items stay fixed once loaded.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Collections.ObjectModel;
using Csla;
using Csla.Data;
using Csla.Serialization;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable]
    public class FreewayTags : ReadOnlyListBase<FreewayTags, FreewayTag>
    {
        #region Business Method
        /// <summary>
        /// Columns come from reflection over every public property of FreewayTag, CardStor
        /// included, and each column keeps the property's type, so the short-valued properties
        /// become Int16 columns. Each cell is filled by calling the getter, so every property
        /// except CardStor runs a read check. An empty list gives a table with columns and no rows,
        /// and a null list throws when enumerated.
        /// </summary>
        public static DataTable tagsToDataTable(Collection<FreewayTag> listTags)
        {
            DataTable tagsTbl = new DataTable();
            foreach (System.Reflection.PropertyInfo propertyInfo in typeof(FreewayTag).GetProperties())
            {
                tagsTbl.Columns.Add(new DataColumn(propertyInfo.Name, propertyInfo.PropertyType));
            }

            foreach (FreewayTag iTag in listTags)
            {
                DataRow dataRow = tagsTbl.NewRow();
                foreach (System.Reflection.PropertyInfo propertyInfo in typeof(FreewayTag).GetProperties())
                {
                    dataRow[propertyInfo.Name] = propertyInfo.GetValue(iTag, null);
                }
                tagsTbl.Rows.Add(dataRow);
            }
            return tagsTbl;
        }
        #endregion
        #region Authorization Rules

        public static bool CanGetObject()
        {
            return true;
        }
        #endregion

        #region Factory Methods

        private FreewayTags()
        { /* require use of factory method */ }


        public static FreewayTags GetFreewayTags()
        {
            // CanGetObject returns true unconditionally, so every caller passes this check.
            if (!CanGetObject())
                throw new System.Security.SecurityException("User not authorized to view a FreewayTags");
            // FilterCriteria holds no values; only its type matters, because it lets the data
            // portal find the matching DataPortal_Fetch.
            return DataPortal.Fetch<FreewayTags>(new FilterCriteria());
        }
        #endregion
        #region Data Access
        [Serializable()]
        private class FilterCriteria
        {
            public FilterCriteria()
            { /* Nothing to do */ }
        }

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // While the list is read-only it rejects Add, so the lock is lifted for the load and
            // list-changed events are paused; both are restored afterwards so bound consumers see
            // only the finished list.
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;
            // The using block closes the connection whether ExecuteFetch returns or throws.
            using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // Every row this procedure returns must carry all the columns that FetchObject
                // looks up by name; if one is missing, the lookup throws and the load fails.
                cm.CommandText = "GetFreewayXMLschema";
                // A timeout of 0 lets the procedure run with no ADO.NET time limit.
                cm.CommandTimeout = 0;
                // SafeDataReader turns database nulls into 0 or an empty string, so nullable
                // columns still load.
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                    {
                        this.Add(FreewayTag.GetFreewayTag(dr));
                    }
                }
            }
        }
        #endregion
    }

    [Serializable]
    public class FreewayTag : ReadOnlyBase<FreewayTag>
    {
        #region Business Methods

        private short _id = 0;

        /// <summary>
        /// Unlike the other getters, CardStor skips CanReadProperty, so reading it runs no read
        /// check; its backing field is declared lower down.
        /// </summary>
        public string CardStor
        {
            get { return _cardStor; }
        }
        /// <summary>
        /// Marks Id as both the key and an identity field for data-binding designers.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        public short Id
        {
            // Passing true makes CanReadProperty throw when the read is denied;
            // AddAuthorizationRules adds no rules here.
            get { CanReadProperty("Id", true); return _id; }
        }
        
        private short _orderNum = 0;
        public short OrderNum
        {
            get { CanReadProperty("OrderNum", true); return _orderNum; }
        }

        private short _parentTag = 0;
        public short ParentTag
        {
            get { CanReadProperty("ParentTag", true); return _parentTag; }
        }
        
        private String _type = String.Empty;
        public String Type
        {
            get { CanReadProperty("Type", true); return _type; }
        }
        
        private String _tagName = String.Empty;
        public String TagName
        {
            get { CanReadProperty("TagName", true); return _tagName; }
        }
        
        private String _active = String.Empty;
        public String Active
        {
            get { CanReadProperty("Active", true); return _active; }
        }
        
        private String _auth = String.Empty;
        public String Auth
        {
            get { CanReadProperty("Auth", true); return _auth; }
        }
        
        private String _capture = String.Empty;
        public String Capture
        {
            get { CanReadProperty("Capture", true); return _capture; }
        }
        
        private String _void = String.Empty;
        public String Void
        {
            get { CanReadProperty("Void", true); return _void; }
        }
        
        private String _refund = String.Empty;
        public String Refund
        {
            get { CanReadProperty("Refund", true); return _refund; }
        }
        
        private String _promo = String.Empty;
        public String Promo
        {
            get { CanReadProperty("Promo", true); return _promo; }
        }
        
        private String _billPay = String.Empty;
        public String BillPay
        {
            get { CanReadProperty("BillPay", true); return _billPay; }
        }
        
        private String _balanceInquiry = String.Empty;
        public String BalanceInquiry
        {
            get { CanReadProperty("BalanceInquiry", true); return _balanceInquiry; }
        }
        
        private String _attributes = String.Empty;
        public String Attributes
        {
            get { CanReadProperty("Attributes", true); return _attributes; }
        }
        
        private String _map2property = String.Empty;
        public String Map2property
        {
            get { CanReadProperty("Map2property", true); return _map2property; }
        }
        
        private String _occur = String.Empty;
        public String Occur
        {
            get { CanReadProperty("Occur", true); return _occur; }
        }

        private String _cardStor = String.Empty;

        /// <summary>
        /// The CSLA base class uses Id as the object's identity, so two tags with the same Id
        /// compare as equal.
        /// </summary>
        protected override object GetIdValue()
        {
            return _id;
        }

        #endregion
        #region Authorization Rules

        protected override void AddAuthorizationRules()
        {

        }

        #endregion
        #region Factory Methods

        internal static FreewayTag GetFreewayTag(SafeDataReader dr)
        {
            return new FreewayTag(dr);
        }

        private FreewayTag(SafeDataReader dr)
        {
            Fetch(dr);
        }

        /// <summary>
        /// Works on the reader's current row, so the caller must already have called Read.
        /// </summary>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);

            // use this method to fetch any child objects

            FetchChildren(dr);
        }

        /// <summary>
        /// Columns are read by name, so their order in the result set does not matter. id, orderNum
        /// and parentTag go through GetInt16, which expects 16-bit integer columns and throws on
        /// any other type. The fourteen string columns each need a string type.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _id = dr.GetInt16("id");
            _orderNum = dr.GetInt16("orderNum");
            _parentTag = dr.GetInt16("parentTag");
            _type = dr.GetString("type");
            _tagName = dr.GetString("tagName");
            _active = dr.GetString("active");
            _auth = dr.GetString("Auth");
            _capture = dr.GetString("Capture");
            _void = dr.GetString("Void");
            _refund = dr.GetString("Refund");
            _promo = dr.GetString("Promo");
            _billPay = dr.GetString("BillPay");
            _balanceInquiry = dr.GetString("BalanceInquiry");
            _attributes = dr.GetString("attributes");
            _map2property = dr.GetString("map2property");
            _occur = dr.GetString("Occur");
            _cardStor = dr.GetString("CardStor");
        }

        private void FetchChildren(SafeDataReader dr)
        {
        }


        #endregion
    }
}
