/*
 * Loads a read-only lookup list of GL account classes through the CSLA data portal. A static
 * factory wraps a ViewTypes value in a FilterCriteria, and DataPortal.Fetch hands it to
 * DataPortal_Fetch. That method opens a connection and runs the GetGLAccountClasses stored
 * procedure with the criteria's view-type string. Each returned row becomes a GLAccountClass
 * filled from the reader, and the list is unlocked only while those rows are added.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    [Serializable()]
    public class GLAccountClasses : ReadOnlyListBase<GLAccountClasses, GLAccountClass>
    {
        #region BusinessMethods

        [Serializable()]
        private class FilterCriteria
        {
            public string ViewType;
            public FilterCriteria(ViewTypes viewtype)
            {
                // USER and ALL map to their upper-case names, while NA matches no case, so
                // ViewType keeps its default null and that null is what reaches @viewtype.
                switch (viewtype)
                {
                    case ViewTypes.USER:
                        ViewType = "USER";
                        break;
                    case ViewTypes.ALL:
                        ViewType = "ALL";
                        break;
                }
            }
        }

        public enum ViewTypes
        {
            NA,
            USER,
            ALL
        }

        #endregion

        #region Factory Methods

        private GLAccountClasses()
        { /* require use of factory methods */ }

        /// <summary>
        /// Returns a read only list of GL Account Classes for the given view type
        /// </summary>
        public static GLAccountClasses GetGLAccountClasses(ViewTypes viewtype)
        {
            // DataPortal.Fetch routes the criteria to the private DataPortal_Fetch below, whose
            // parameter type matches FilterCriteria.
            return DataPortal.Fetch<GLAccountClasses>(new FilterCriteria(viewtype));
        }

        /// <summary>
        /// Returns a read only list of all GL Account Classes (Search Screen Purpose)
        /// </summary>
        public static GLAccountClasses GetGLAccountClassesWithAllOption()
        {
            // Same request as GetGLAccountClasses(ViewTypes.ALL); no extra row is added to the
            // result.
            GLAccountClasses cn = DataPortal.Fetch<GLAccountClasses>(new FilterCriteria(ViewTypes.ALL));
           
            return cn;
        }
        #endregion

        #region DataAccess

        private void DataPortal_Fetch(FilterCriteria criteria)
        {
            // Events are muted while rows are added so bound controls are not notified once per
            // row, and IsReadOnly is lifted because Add on a read-only list is refused.
            RaiseListChangedEvents = false;
            IsReadOnly = false;

            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn,criteria);
            }

            // The list is locked again only after the connection is closed, so callers receive it
            // read-only and cannot add or remove items.
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }

        private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
        {
            using (var cm = cn.CreateCommand())
            {
                cm.CommandType = CommandType.StoredProcedure;
                // In ADO.NET a timeout of 0 means the command waits without limit.
                cm.CommandTimeout = 0;
                cm.CommandText = "GetGLAccountClasses";
                cm.Parameters.AddWithValue("@viewtype",criteria.ViewType);
                // SafeDataReader turns database nulls into defaults such as empty strings, 0 and
                // false, so items never hold null column values.
                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (dr.Read())
                        Add(GLAccountClass.GetGLAccountClass(dr));

                }
            }

        }
        #endregion
    }


    [Serializable()]
    public class GLAccountClass : ReadOnlyBase<GLAccountClass>
    {
        #region Private Fields

        /// <summary>
        /// Initialised to empty strings so a lookup-only instance, which sets just the id and
        /// account type, still returns non-null text from every property.
        /// </summary>
        private int _databaseId;
        private int _glClassNumber;
        private string _glClassType = string.Empty;
        private string _accountType = string.Empty;
        private string _accountDescription = string.Empty;
        private string _debitCreditFlag = string.Empty;
        private string _debit = string.Empty;
        private string _credit = string.Empty;
        private int _sortOrder;
        private bool _allowUserView;
        private string _classTypeConcat = string.Empty;


        #endregion

        #region Public Properties

        /// <summary>
        /// DataObjectField(true, false) marks the property as a primary-key field that is not an
        /// identity column for data-bound designers; ClassTypeConcat carries the same mark.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        public int DatabaseId
        {
            get { return _databaseId; }
        }

        [System.ComponentModel.DataObjectField(true, false)]
        public string ClassTypeConcat
        {
            get { return _classTypeConcat; }
        }
        
        public int GlClassNumber
        {
            get { return _glClassNumber; }
        }

        public string GlClassType
        {
            get { return _glClassType; }
        }

       
        public string AccountType
        {
            get { return _accountType; }
        }

        public string AccountDescription
        {
            get { return _accountDescription; }
        }
        public string DebitCreditFlag
        {
            get { return _debitCreditFlag; }
        }
        public string Debit
        {
            get { return _debit; }
        }

        public string Credit
        {
            get { return _credit; }
        }

        public int SortOrder
        {
            get { return _sortOrder; }
        }

        public bool AllowUserView
        {
            get { return _allowUserView; }
        }



        #endregion

        #region Factory Methods

        /// <summary>
        /// The CSLA base uses this value as the object's identity, so two classes with the same
        /// Database_ID are treated as the same item.
        /// </summary>
        protected override Object GetIdValue()
        {
            return _databaseId;
        }

        internal static GLAccountClass GetGLAccountClass(SafeDataReader dr)
        {
            return new GLAccountClass(dr);
        }

        /// <summary>
        /// This is a read only construction for lookup name only
        /// </summary>
        internal static GLAccountClass GetGLAccountClass_ForLookupOnly(int id, string type)
        {

            // The result has only DatabaseId and AccountType set; FetchObject is not run, so
            // ClassTypeConcat stays empty and the numbers stay 0.
            return new GLAccountClass(id, type);

        }

        private GLAccountClass(int id, string type)
        {
            _databaseId = id;
            _accountType = type;
        }

        private GLAccountClass(SafeDataReader dr)
        {

            Fetch(dr);

        }


        #endregion

        #region DataAccess

        private void Fetch(SafeDataReader dr)
        {
            FetchObject(dr);
            FetchChildren(dr);
        }


        /// <summary>
        /// Column names must match the stored procedure's result set exactly, or the reader throws
        /// while the list is being filled.
        /// </summary>
        private void FetchObject(SafeDataReader dr)
        {
            _databaseId = dr.GetInt32("Database_ID");
            _glClassNumber = dr.GetInt32("GL_Class_Number");
            _glClassType = dr.GetString("GL_Class_Type");
            _accountType = dr.GetString("Account_Type");
            _accountDescription = dr.GetString("Account_Description");
            _debitCreditFlag = dr.GetString("DebitCreditFlag");
            _debit = dr.GetString("Debit");
            _credit = dr.GetString("Credit");
            _sortOrder = dr.GetInt32("Sort_Order");
            _allowUserView = dr.GetBoolean("Allow_User_View");

            // Built from fields already read above, so it must stay after them; for class number
            // 12 and account type "Asset" this gives "(Class:12) Asset".
            _classTypeConcat = String.Format("(Class:{0}) {1}", GlClassNumber, AccountType);
        }

        private void FetchChildren(SafeDataReader dr)
        {
           
        }

        #endregion
    }

}
