using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// Form940Data (read only object).<br/>
	/// This is a generated <see cref="Form940Data"/> business object.
	/// This class is a root object.
	/// </summary>
    [Serializable]
	public class Form940Data : ReadOnlyBase<Form940Data>
	{
		#region Variables and Properties
		
		private Form940DataLines _dataLines;
		
        /// <summary>
		/// Gets the Data Lines.
		/// </summary>
		/// <value>The Data Lines.</value>
        public Form940DataLines DataLines
		{
			get { return _dataLines; }
		}

	
		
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

	    private int _year = default(int);
	    /// <summary>
	    /// Gets the Year.
	    /// </summary>
	    /// <value>The Year.</value>
	    public int Year
	    {
	        get { return _year; }
	    }
	
		private string _ein = string.Empty;
		/// <summary>
		/// Gets the Ein.
		/// </summary>
		/// <value>The Ein.</value>
        public string Ein
		{
			get { return _ein; }
		}
		
		private string _name = string.Empty;
		/// <summary>
		/// Gets the Name.
		/// </summary>
		/// <value>The Name.</value>
        public string Name
		{
			get { return _name; }
		}
		
		private string _tradeName = string.Empty;
		/// <summary>
		/// Gets the Trade Name.
		/// </summary>
		/// <value>The Trade Name.</value>
        public string TradeName
		{
			get { return _tradeName; }
		}
		
		private string _address = string.Empty;
		/// <summary>
		/// Gets the Address.
		/// </summary>
		/// <value>The Address.</value>
        public string Address
		{
			get { return _address; }
		}
		
		private string _city = string.Empty;
		/// <summary>
		/// Gets the City.
		/// </summary>
		/// <value>The City.</value>
        public string City
		{
			get { return _city; }
		}
		
		private string _state = string.Empty;
		/// <summary>
		/// Gets the State.
		/// </summary>
		/// <value>The State.</value>
        public string State
		{
			get { return _state; }
		}
		
		private string _zipCode = string.Empty;
		/// <summary>
		/// Gets the Zip Code.
		/// </summary>
		/// <value>The Zip Code.</value>
        public string ZipCode
		{
			get { return _zipCode; }
		}

	    private decimal _line3 = default(decimal);
	    /// <summary>
	    /// Gets the Line3.
	    /// </summary>
	    /// <value>The Line3.</value>
	    public decimal Line3
	    {
	        get { return _line3; }
	    }

	    private decimal _line4 = default(decimal);
	    /// <summary>
	    /// Gets the Line4.
	    /// </summary>
	    /// <value>The Line4.</value>
	    public decimal Line4
	    {
	        get { return _line4; }
	    }

	    private decimal _line5 = default(decimal);
	    /// <summary>
	    /// Gets the Line5.
	    /// </summary>
	    /// <value>The Line5.</value>
	    public decimal Line5
	    {
	        get { return _line5; }
	    }

	    private decimal _line6 = default(decimal);
	    /// <summary>
	    /// Gets the Line6.
	    /// </summary>
	    /// <value>The Line6.</value>
	    public decimal Line6
	    {
	        get { return _line6; }
	    }

	    private decimal _line7 = default(decimal);
	    /// <summary>
	    /// Gets the Line7.
	    /// </summary>
	    /// <value>The Line7.</value>
	    public decimal Line7
	    {
	        get { return _line7; }
	    }

	    private decimal _line8 = default(decimal);
	    /// <summary>
	    /// Gets the Line8.
	    /// </summary>
	    /// <value>The Line8.</value>
	    public decimal Line8
	    {
	        get { return _line8; }
	    }

	    private decimal _line9 = default(decimal);
	    /// <summary>
	    /// Gets the Line9.
	    /// </summary>
	    /// <value>The Line9.</value>
	    public decimal Line9
	    {
	        get { return _line9; }
	    }

	    private decimal _line10 = default(decimal);
	    /// <summary>
	    /// Gets the Line10.
	    /// </summary>
	    /// <value>The Line10.</value>
	    public decimal Line10
	    {
	        get { return _line10; }
	    }

	    private decimal _line11 = default(decimal);
	    /// <summary>
	    /// Gets the Line11.
	    /// </summary>
	    /// <value>The Line11.</value>
	    public decimal Line11
	    {
	        get { return _line11; }
	    }

	    private decimal _line12 = default(decimal);
	    /// <summary>
	    /// Gets the Line12.
	    /// </summary>
	    /// <value>The Line12.</value>
	    public decimal Line12
	    {
	        get { return _line12; }
	    }

	    private decimal _line13 = default(decimal);
	    /// <summary>
	    /// Gets the Line13.
	    /// </summary>
	    /// <value>The Line13.</value>
	    public decimal Line13
	    {
	        get { return _line13; }
	    }

	    private decimal _line14 = default(decimal);
	    /// <summary>
	    /// Gets the Line14.
	    /// </summary>
	    /// <value>The Line14.</value>
	    public decimal Line14
	    {
	        get { return _line14; }
	    }

	    private decimal _line15 = default(decimal);
	    /// <summary>
	    /// Gets the Line15.
	    /// </summary>
	    /// <value>The Line15.</value>
	    public decimal Line15
	    {
	        get { return _line15; }
	    }

	    private decimal _line16a = default(decimal);
	    /// <summary>
	    /// Gets the Line16a.
	    /// </summary>
	    /// <value>The Line16a.</value>
	    public decimal Line16a
	    {
	        get { return _line16a; }
	    }

	    private decimal _line16b = default(decimal);
	    /// <summary>
	    /// Gets the Line16b.
	    /// </summary>
	    /// <value>The Line16b.</value>
	    public decimal Line16b
	    {
	        get { return _line16b; }
	    }

	    private decimal _line16c = default(decimal);
	    /// <summary>
	    /// Gets the Line16c.
	    /// </summary>
	    /// <value>The Line16c.</value>
	    public decimal Line16c
	    {
	        get { return _line16c; }
	    }

	    private decimal _line16d = default(decimal);
	    /// <summary>
	    /// Gets the Line16d.
	    /// </summary>
	    /// <value>The Line16d.</value>
	    public decimal Line16d
	    {
	        get { return _line16d; }
	    }

	    private decimal _line17 = default(decimal);
	    /// <summary>
	    /// Gets the Line17.
	    /// </summary>
	    /// <value>The Line17.</value>
	    public decimal Line17
	    {
	        get { return _line17; }
	    }
		#endregion
		
		#region Factory Methods

		private Form940Data()
		{ /* Require use of factory methods */ }

        /// <summary>
        /// Factory method. Loads a <see cref="Form940Data"/> object, based on given parameters.
        /// </summary>
		/// <param name="companyid">The company of the Form940Data to fetch.</param>
		/// <param name="year">The Year of the Form940Data to fetch.</param>
		/// <param name="FUTADeposited">The FUTA amount deposited.</param>
		/// <param name="ExemptPayments">The exempt payments amount.</param>
        /// <returns>A reference to the fetched <see cref="Form940Data"/> object.</returns>
		public static Form940Data GetForm940Data(int companyid, int year, decimal FUTADeposited, decimal ExemptPayments)
        {
			// FUTADeposited and ExemptPayments are not used to filter. They are sent to the stored
			// procedure as inputs for the figures it returns.
			return DataPortal.Fetch<Form940Data>(new Criteria(companyid, year, FUTADeposited, ExemptPayments));
        }
		
		/// <summary>
		/// Loads a <see cref="Form940Data"/> object from the database, based on given criteria.
		/// </summary>
		/// <param name="criteria">The Fetch criteria.</param>
		private void DataPortal_Fetch(Criteria criteria)
		{
            using (var cn = new SqlConnection(Database.WinNetStarAppConnection))
            {
                cn.Open();
                ExecuteFetch(cn, criteria);
            }
        }
		
        /// <summary>
        /// The stored procedure must return a single header row and then a second result set of day
        /// lines. The header is read first because FetchChildren moves the reader past it.
        /// </summary>
        private void ExecuteFetch(SqlConnection cn, Criteria criteria)
        {
            using (var cmd = cn.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "GetForm940Data";
                cmd.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                cmd.Parameters.AddWithValue("@Year", criteria.Year);
                cmd.Parameters.AddWithValue("@FUTADeposited", criteria.FUTADeposited);
                cmd.Parameters.AddWithValue("@ExemptPayments", criteria.ExemptPayments);
                using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                {
                    FetchObject(dr);
                    FetchChildren(dr);
                }
            }
        }
		
		#endregion
		
		#region Data Access
		
		/// <summary>
		/// Loads a <see cref="Form940Data"/> object from the given SafeDataReader.
		/// </summary>
		/// <param name="dr">The SafeDataReader to use.</param>
		private void FetchObject(SafeDataReader dr)
		{
			// The result of Read is not checked. If there is no header row, the getters below read
			// from a reader that has no current row.
			dr.Read();
			_id = dr.GetInt32("ID");
		    _year = dr.GetInt32("Year");
			_ein = dr.GetString("EIN");
			_name = dr.GetString("Name");
			_tradeName = dr.GetString("TradeName");
			_address = dr.GetString("Address");
			_city = dr.GetString("City");
			_state = dr.GetString("State");
			_zipCode = dr.GetString("ZipCode");
            _line3 = dr.GetDecimal("Line3");
            _line4 = dr.GetDecimal("Line4");
            _line5 = dr.GetDecimal("Line5");
            _line6 = dr.GetDecimal("Line6");
            _line7 = dr.GetDecimal("Line7");
            _line8 = dr.GetDecimal("Line8");
            _line9 = dr.GetDecimal("Line9");
            _line10 = dr.GetDecimal("Line10");
            _line11 = dr.GetDecimal("Line11");
            _line12 = dr.GetDecimal("Line12");
            _line13 = dr.GetDecimal("Line13");
            _line14 = dr.GetDecimal("Line14");
            _line15 = dr.GetDecimal("Line15");
            _line16a = dr.GetDecimal("Line16a");
            _line16b = dr.GetDecimal("Line16b");
            _line16c = dr.GetDecimal("Line16c");
            _line16d = dr.GetDecimal("Line16d");
            _line17 = dr.GetDecimal("Line17");
		}
		
		private void FetchChildren(SafeDataReader dr)
		{
			// Moves to the second result set. If the procedure returns only one set, the list
			// comes out empty.
			dr.NextResult();
			_dataLines = Form940DataLines.GetForm940DataLines(dr);
		}
		
		#endregion
		
		#region Csla Overrides
		
		/// <summary>
		/// Gets the unique Id value of this <see cref="Form940Data"/>.
		/// </summary>
		/// <returns>The Id value of the underlying field.</returns>
		protected override object GetIdValue()
		{
			return _id;
		}
		#endregion

        #region Nested Types

        /// <summary>
        /// Used to transfer the parameter values used in data fetching operations.
        /// </summary>
        [Serializable]
        private class Criteria
        {
            public int CompanyID;
            public int Year;
            public decimal FUTADeposited;
            public decimal ExemptPayments;
            /// <summary>
            /// Criteria travels through the data portal, so it is serializable and stores each
            /// input in a public field.
            /// </summary>
            public Criteria(int companyid, int year, decimal FUTADeposited, decimal ExemptPayments)
            {
                this.CompanyID = companyid;
                this.Year = year;
                this.FUTADeposited = FUTADeposited;
                this.ExemptPayments = ExemptPayments;
            }
        }

        #endregion
    }
}
