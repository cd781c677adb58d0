namespace TELLATIA.WinNetStar.Business
{
    using System;
    using Csla;
    using System.Data.SqlClient;
    using System.Data;
    using Csla.Data;

    /// <summary>
    /// DetectBudgetDuplicate (read only object).<br/>
    /// This is a generated <see cref="DetectBudgetDuplicate"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is an item of <see cref="DetectBudgetDuplicates"/> collection.
    /// </remarks>
    [Serializable]
    public class DetectBudgetDuplicate : ReadOnlyBase<DetectBudgetDuplicate>
    {
        #region Business Properties

        private int _budgetId;

        /// <summary>
        /// Maintains metadata about <see cref="BudgetId"/> property.
        /// </summary>
        public int BudgetId
        {
            get { return _budgetId; }
        }

        private string _budgetName = string.Empty;
        /// <summary>
        /// Maintains metadata about <see cref="BudgetName"/> property.
        /// </summary>
        public string BudgetName
        {
            get { return _budgetName; }
        }

        /// <summary>
        /// Returns a composite id value for this object.
        /// </summary>
        protected override object GetIdValue()
        {
            // The ID and name are combined so two rows with the same ID but different names still
            // differ; for ID 5 and "Ops" the key is "5:Ops".
            return string.Format("{0}:{1}", _budgetId, _budgetName);
        }

        #endregion Business Properties

        #region Factory Methods

        /// <summary>
        /// Factory method. Loads a <see cref="DetectBudgetDuplicate"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        /// <returns>A <see cref="DetectBudgetDuplicate"/> object.</returns>
        internal static DetectBudgetDuplicate GetDetectDuplicate(SafeDataReader dr)
        {
            return new DetectBudgetDuplicate(dr);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DetectBudgetDuplicate"/> class.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private DetectBudgetDuplicate(SafeDataReader dr)
        {
            /* Require use of factory methods */
            Fetch(dr);
        }

        /// <summary>
        /// Loads the <see cref="DetectBudgetDuplicate"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            // Value propeties
            FetchObject(dr);
            FetchChildren(dr);
        }

        /// <summary>
        /// Loads properties from the current data reader row.
        /// </summary>
        /// <param name="dr">The SafeDataReader currently being used.</param>
        private void FetchObject(SafeDataReader dr)
        {
            // Value properties
            _budgetId = dr.GetInt32("ID");
            // A NULL Name becomes an empty string through SafeDataReader.
            _budgetName = dr.GetString("Name");
        }

        /// <summary>
        /// Loads the data from the current data reader row.
        /// </summary>
        /// <param name="dr">The current data reader.</param>
        private void FetchChildren(SafeDataReader dr)
        {
            // Load child objects
        }
        #endregion
    }
}
