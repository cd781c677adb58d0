using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Form940DataLine (read only object).<br/>
    /// This is a generated <see cref="Form940DataLine"/> business object.
    /// This class is a child of <see cref="Form940DataLines"/> collection.
    /// </summary>
    [Serializable]
    public class Form940DataLine : ReadOnlyBase<Form940DataLine>
    {
        #region Variables and Properties

        #region Properties

        /// <summary>
        /// Id is the key that CSLA uses for equality, so lines with the same Id compare as equal.
        /// </summary>
        private int _id = default(int);
        /// <summary>
        /// Gets the Id.
        /// </summary>
        /// <value>The Id.</value>
        [System.ComponentModel.DataObjectField(true, true)]
        public int Id
        {
            get { return _id; }
        }

        private int _month = default(int);
        /// <summary>
        /// Gets the Month.
        /// </summary>
        /// <value>The Month.</value>
        public int Month
        {
            get { return _month; }
        }

        private int _day = default(int);
        /// <summary>
        /// Gets the Day.
        /// </summary>
        /// <value>The Day.</value>
        public int Day
        {
            get { return _day; }
        }

        private decimal _amount = default(decimal);
        /// <summary>
        /// Gets the Amount.
        /// </summary>
        /// <value>The Amount.</value>
        public decimal Amount
        {
            get { return _amount; }
        }
        #endregion

        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. 
        /// </summary>
        /// <param name="dr">A <see cref="SafeDataReader"/> to use when loading the object.</param>
        /// <returns>A reference to the populated child object.</returns>
        internal static Form940DataLine GetForm940DataLine(SafeDataReader dr)
        {
            return new Form940DataLine(dr);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Form940DataLine"/> class.
        /// </summary>
        /// <remarks> Use factory methods to create this object. </remarks>
            private Form940DataLine(SafeDataReader dr)
            { /* Require use of factory methods */
			// The constructor fills the object straight from the row, so every line is complete
			// once it has been created.
			Fetch(dr);
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Loads a <see cref="Form940DataLine"/> object from the given <see cref="SafeDataReader"/>.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void Fetch(SafeDataReader dr)
        {
            // Value properties
            FetchObject(dr);
            FetchChildren(dr);
        }

        /// <summary>
        /// Loads a <see cref="Form940DataLine"/> object from the given SafeDataReader.
        /// </summary>
        /// <param name="dr">The SafeDataReader to use.</param>
        private void FetchObject(SafeDataReader dr)
        {
            // The reader is not advanced here. Form940DataLines moves it forward before each line
            // is built.
            _id = dr.GetInt32("ID");
            _month = dr.GetInt32("Month");
            _day = dr.GetInt32("Day");
            _amount = dr.GetDecimal("Amount");
        }

        private void FetchChildren(SafeDataReader dr)
        { }
        #endregion
        #region Csla Overrides

        /// <summary>
        /// Gets the unique Id value of this <see cref="Form940DataLine"/>.
        /// </summary>
        /// <returns>The Id value of the underlying field.</returns>
        protected override object GetIdValue()
        {
            return _id;
        }
        #endregion			
    }
}
