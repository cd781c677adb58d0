using System;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// Form941Data (read only object).<br/>
	/// This is a generated <see cref="Form941Data"/> business object.
	/// This class is a root object.
	/// </summary>
    [Serializable]
	public class Form941Data : ReadOnlyBase<Form941Data>
	{
		#region Variables and Properties
		
		private Form941DataLines _dataLines;
		
        /// <summary>
		/// Gets the Data Lines.
		/// </summary>
		/// <value>The Data Lines.</value>
        public Form941DataLines DataLines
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
		
		private int _quarter = default(int);
		/// <summary>
		/// Gets the Quarter.
		/// </summary>
		/// <value>The Quarter.</value>
        public int Quarter
		{
			get { return _quarter; }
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
		
		private int _line1 = default(int);
		/// <summary>
		/// Gets the Line1.
		/// </summary>
		/// <value>The Line1.</value>
        public int Line1
		{
			get { return _line1; }
		}
		
		private decimal _line2 = default(decimal);
		/// <summary>
		/// Gets the Line2.
		/// </summary>
		/// <value>The Line2.</value>
        public decimal Line2
		{
			get { return _line2; }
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
		
		private decimal _line5aC1 = default(decimal);
		/// <summary>
		/// Gets the Line5aC1.
		/// </summary>
		/// <value>The Line5aC1.</value>
        public decimal Line5aC1
		{
			get { return _line5aC1; }
		}
		
		private decimal _line5aC2 = default(decimal);
		/// <summary>
		/// Gets the Line5aC2.
		/// </summary>
		/// <value>The Line5aC2.</value>
        public decimal Line5aC2
		{
			get { return _line5aC2; }
		}
		
		private decimal _line5cC1 = default(decimal);
		/// <summary>
		/// Gets the Line5cC1.
		/// </summary>
		/// <value>The Line5cC1.</value>
        public decimal Line5cC1
		{
			get { return _line5cC1; }
		}
		
		private decimal _line5cC2 = default(decimal);
		/// <summary>
		/// Gets the Line5cC2.
		/// </summary>
		/// <value>The Line5cC2.</value>
        public decimal Line5cC2
		{
			get { return _line5cC2; }
		}
		
		private decimal _line5dC1 = default(decimal);
		/// <summary>
		/// Gets the Line5dC1.
		/// </summary>
		/// <value>The Line5dC1.</value>
        public decimal Line5dC1
		{
			get { return _line5dC1; }
		}
		
		private decimal _line5dC2 = default(decimal);
		/// <summary>
		/// Gets the Line5dC2.
		/// </summary>
		/// <value>The Line5dC2.</value>
        public decimal Line5dC2
		{
			get { return _line5dC2; }
		}
		
		private decimal _line5e = default(decimal);
		/// <summary>
		/// Gets the Line5e.
		/// </summary>
		/// <value>The Line5e.</value>
        public decimal Line5e
		{
			get { return _line5e; }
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
		
		private decimal _line13 = default(decimal);
		/// <summary>
		/// Gets the Line13.
		/// </summary>
		/// <value>The Line13.</value>
        public decimal Line13
		{
			get { return _line13; }
		}
		
		private decimal _taxLiabMonth1 = default(decimal);
		/// <summary>
		/// Gets the Tax Liab Month1.
		/// </summary>
		/// <value>The Tax Liab Month1.</value>
        public decimal TaxLiabMonth1
		{
			get { return _taxLiabMonth1; }
		}
		
		private decimal _taxLiabMonth2 = default(decimal);
		/// <summary>
		/// Gets the Tax Liab Month2.
		/// </summary>
		/// <value>The Tax Liab Month2.</value>
        public decimal TaxLiabMonth2
		{
			get { return _taxLiabMonth2; }
		}
		
		private decimal _taxLiabMonth3 = default(decimal);
		/// <summary>
		/// Gets the Tax Liab Month3.
		/// </summary>
		/// <value>The Tax Liab Month3.</value>
        public decimal TaxLiabMonth3
		{
			get { return _taxLiabMonth3; }
		}
		#endregion
		
		#region Factory Methods

		private Form941Data()
		{ /* Require use of factory methods */ }

        /// <summary>
        /// Factory method. Loads a <see cref="Form941Data"/> object, based on given parameters.
        /// </summary>
		/// <param name="companyid">The company of the Form941Data to fetch.</param>
		/// <param name="year">The Year of the Form941Data to fetch.</param>
		/// <param name="quarter">The Quarter of the Form941Data to fetch.</param>
        /// <returns>A reference to the fetched <see cref="Form941Data"/> object.</returns>
		public static Form941Data GetForm941Data(int companyid, int year, int quarter)
        {
			// Runs DataPortal_Fetch through the CSLA data portal, which may run on a remote
			// server. Criteria is serializable for that reason.
			return DataPortal.Fetch<Form941Data>(new Criteria(companyid, year, quarter));
        }
		
		/// <summary>
		/// Loads a <see cref="Form941Data"/> object from the database, based on given criteria.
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
        /// The stored procedure must return two result sets: a single header row first, then the
        /// day lines. FetchObject must run before FetchChildren because the lines are read only
        /// after moving to the next result set.
        /// </summary>
        private void ExecuteFetch(SqlConnection cn, Criteria criteria)
        {
            using (var cmd = cn.CreateCommand())
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // Years 2017 and later use a separate procedure. For example, year 2016 calls
                // GetForm941Data and year 2017 calls GetForm941Data2017. Both procedures must
                // return the same columns.
                if (criteria.Year >= 2017)
                    cmd.CommandText = "GetForm941Data2017";
                else
                    cmd.CommandText = "GetForm941Data";
                cmd.Parameters.AddWithValue("@CompanyID", criteria.CompanyID);
                cmd.Parameters.AddWithValue("@Year", criteria.Year);
                // This parameter name has no leading "@". Any renaming must keep it matching what
                // the procedure expects.
                cmd.Parameters.AddWithValue("Quarter", criteria.Quarter);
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
		/// Loads a <see cref="Form941Data"/> object from the given SafeDataReader.
		/// </summary>
		/// <param name="dr">The SafeDataReader to use.</param>
		private void FetchObject(SafeDataReader dr)
		{
			// The result of Read is not checked. If there is no header row, the getters below read
			// from a reader that has no current row.
			dr.Read();
			_id = dr.GetInt32("ID");
			_quarter = dr.GetInt32("Quarter");
			_year = dr.GetInt32("Year");
			_ein = dr.GetString("EIN");
			_name = dr.GetString("Name");
			_tradeName = dr.GetString("TradeName");
			_address = dr.GetString("Address");
			_city = dr.GetString("City");
			_state = dr.GetString("State");
			_zipCode = dr.GetString("ZipCode");
			_line1 = dr.GetInt32("Line1");
			_line2 = dr.GetDecimal("Line2");
			_line3 = dr.GetDecimal("Line3");
			_line5aC1 = dr.GetDecimal("Line5aC1");
			_line5aC2 = dr.GetDecimal("Line5aC2");
			_line5cC1 = dr.GetDecimal("Line5cC1");
			_line5cC2 = dr.GetDecimal("Line5cC2");
			_line5dC1 = dr.GetDecimal("Line5dC1");
			_line5dC2 = dr.GetDecimal("Line5dC2");
			_line5e = dr.GetDecimal("Line5e");
			_line6 = dr.GetDecimal("Line6");
			_line7 = dr.GetDecimal("Line7");
			_line10 = dr.GetDecimal("Line10");
			_line11 = dr.GetDecimal("Line11");
			_line13 = dr.GetDecimal("Line13");
			_taxLiabMonth1 = dr.GetDecimal("TaxLiabMonth1");
			_taxLiabMonth2 = dr.GetDecimal("TaxLiabMonth2");
			_taxLiabMonth3 = dr.GetDecimal("TaxLiabMonth3");
		}
		
		private void FetchChildren(SafeDataReader dr)
		{
			// Moves to the second result set, which holds the day lines. If there is no such set,
			// Form941DataLines reads no rows.
			dr.NextResult();
			_dataLines = Form941DataLines.GetForm941DataLines(dr);
		}
		
		#endregion
		
		#region Csla Overrides
		
		/// <summary>
		/// Gets the unique Id value of this <see cref="Form941Data"/>.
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
            /// <summary>
            /// Public fields, so these values travel with the criteria when the data portal
            /// serializes it.
            /// </summary>
            public int CompanyID;
            public int Year;
            public int Quarter;
            public Criteria(int companyid, int year, int quarter)
            {
                this.CompanyID = companyid;
                this.Year = year;
                this.Quarter = quarter;
            }
        }
        #endregion
    }
}
