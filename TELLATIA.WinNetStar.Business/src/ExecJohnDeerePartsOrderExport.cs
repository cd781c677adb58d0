using System;
using Csla;
using Csla.Security;
using Csla.Validation;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TELLATIA.WinNetStar.Business
{
    /// <summary>
    /// Fields:<br></br>
    /// PurchaseOrder_ID, Location_ID, PONumber, ReferenceNumber<br></br>
    /// Order_Type, Special_Terms_Program_Number, Special_Terms_Shipping_Month
    /// </summary>
    [Serializable()]
	public class ExecJohnDeerePartsOrderExport : CommandBase
	{


		/////////////////////////////////////////////////////////////////////////////////////
		/// 
		/// 
		/// Static DataSource code filled by code generator
		/// 
		/// 
		/// /////////////////////////////////////////////////////////////////////////////////

        #region Data Access Portal calls

        public static string ExecuteJohnDeerePartsOrderExport( int PurchaseOrder_ID, string ReferenceNumber, string Order_Type, string Special_Terms_Program_Number, string Special_Terms_Shipping_Month)
        {
            // Every caller-facing argument is assigned through its property, so each one is marked
            // as set and always sent; Location_ID and PONumber stay unset and are left off the
            // call.
            ExecJohnDeerePartsOrderExport output = new ExecJohnDeerePartsOrderExport( PurchaseOrder_ID, ReferenceNumber, Order_Type, Special_Terms_Program_Number, Special_Terms_Shipping_Month);
            // Replaced by the data portal result; if the procedure leaves @Error_Message unset,
            // the returned text is the default set after the call, not this placeholder.
            output._error_Message = "Expecting no errors...";
            // Execute returns a new instance when the portal runs remotely, so the result must be
            // read from the returned object, not the one built above.
            output = DataPortal.Execute<ExecJohnDeerePartsOrderExport>(output);

            // This text is the only outcome the caller sees; an empty string or the procedure's
            // own message both come back here, and exceptions from the call itself propagate
            // instead.
            return output._error_Message;
        }

        #endregion

		/////////////////////////////////////////////////////////////////////////////
		/// 
		/// 
		/// BEGIN CODEGEN D A T A   M E M B E R S
		/// 
		/// 
		/////////////////////////////////////////////////////////////////////////////

		// Declare properties with sent primary key arguments.

		// Add the ISet variables so we can "know" if a variable has been set. If it has not been set we do not need to send it
        #region Input Parameters

        protected bool _purchaseOrder_IDSet = false;
        /// <summary>
        /// Each flag records whether its property setter ran; an unset parameter is omitted from
        /// the command so the procedure's own default applies.
        /// </summary>
        protected bool _location_IDSet = false;
        protected bool _pONumberSet = false;
        protected bool _referenceNumberSet = false;
        protected bool _order_TypeSet = false;
        protected bool _special_Terms_Program_NumberSet = false;
        protected bool _special_Terms_Shipping_MonthSet = false;
        #endregion

        #region input/output/return parameters

        /// <summary>
        /// Fields start as SQL NULL so an unset value is distinct from zero or an empty string.
        /// </summary>
        protected SqlInt32 _purchaseOrder_ID = SqlInt32.Null;
        protected SqlInt32 _location_ID = SqlInt32.Null;
        protected SqlInt32 _pONumber = SqlInt32.Null;
        protected SqlString _referenceNumber = SqlString.Null;
        protected SqlString _order_Type = SqlString.Null;
        protected SqlString _special_Terms_Program_Number = SqlString.Null;
        protected SqlString _special_Terms_Shipping_Month = SqlString.Null;
        #endregion

         #region output parameters

        private string _error_Message = string.Empty;
        #endregion

         /// <summary>
         /// Sets the call to the only used Constructor of this class.<br></br>
         /// Fields required by the calling method.<br></br>
         /// </summary>
        private ExecJohnDeerePartsOrderExport(int sent_PurchaseOrder_ID, string sent_ReferenceNumber, string sent_Order_Type, string sent_Special_Terms_Program_Number, string sent_Special_Terms_Shipping_Month)
        {

            // Going through the setters, not the fields, is what flips the Set flags; assigning
            // fields directly would drop these parameters from the call.
            PurchaseOrder_ID = sent_PurchaseOrder_ID;
            ReferenceNumber = sent_ReferenceNumber;
            Order_Type = sent_Order_Type;
            Special_Terms_Program_Number = sent_Special_Terms_Program_Number;
            Special_Terms_Shipping_Month = sent_Special_Terms_Shipping_Month;

            // Cleared here and overwritten by the caller and again by DataPortal_Execute, so its
            // value at this point is never used.
            _error_Message = string.Empty;

        }

        #region Properties used by the data mapper creator

        #region input parameters

        /// <summary>
        /// Creates and sets the PurchaseOrder_ID<br></br>
        /// Data Type: int, Size: , SqlDbType: Int, Direction: Input
        /// </summary>
        /// <value>If this value is not sent by the calling method it is ignored and not sent to the stored procedure.</value>
        public SqlInt32 PurchaseOrder_ID
        {
            get { return _purchaseOrder_ID; }
            set
            {
                // A string or int argument converts implicitly to the Sql type; a null string
                // becomes SqlString.Null but is still flagged as set and sent as NULL.
                _purchaseOrder_ID = value;
                _purchaseOrder_IDSet = true;
            }

        }

        /// <summary>
        /// Creates and sets the Location_ID<br></br>
        /// Data Type: int, Size: , SqlDbType: Int, Direction: Input
        /// </summary>
        /// <value>If this value is not sent by the calling method it is ignored and not sent to the stored procedure.</value>
        public SqlInt32 Location_ID
        {
            get { return _location_ID; }
            set
            {
                _location_ID = value;
                _location_IDSet = true;
            }

        }

        /// <summary>
        /// Creates and sets the PONumber<br></br>
        /// Data Type: int, Size: , SqlDbType: Int, Direction: Input
        /// </summary>
        /// <value>If this value is not sent by the calling method it is ignored and not sent to the stored procedure.</value>
        public SqlInt32 PONumber
        {
            get { return _pONumber; }
            set
            {
                _pONumber = value;
                _pONumberSet = true;
            }

        }

        /// <summary>
        /// Creates and sets the ReferenceNumber<br></br>
        /// Data Type: string, Size: 12, SqlDbType: VarChar, Direction: Input
        /// </summary>
        /// <value>If this value is not sent by the calling method it is ignored and not sent to the stored procedure.</value>
        public SqlString ReferenceNumber
        {
            get { return _referenceNumber; }
            set
            {
                _referenceNumber = value;
                _referenceNumberSet = true;
            }

        }

        /// <summary>
        /// Creates and sets the Order_Type<br></br>
        /// Data Type: string, Size: 3, SqlDbType: VarChar, Direction: Input
        /// </summary>
        /// <value>If this value is not sent by the calling method it is ignored and not sent to the stored procedure.</value>
        public SqlString Order_Type
        {
            get { return _order_Type; }
            set
            {
                _order_Type = value;
                _order_TypeSet = true;
            }

        }

        /// <summary>
        /// Creates and sets the Special_Terms_Program_Number<br></br>
        /// Data Type: string, Size: 2, SqlDbType: VarChar, Direction: Input
        /// </summary>
        /// <value>If this value is not sent by the calling method it is ignored and not sent to the stored procedure.</value>
        public SqlString Special_Terms_Program_Number
        {
            get { return _special_Terms_Program_Number; }
            set
            {
                _special_Terms_Program_Number = value;
                _special_Terms_Program_NumberSet = true;
            }

        }

        /// <summary>
        /// Creates and sets the Special_Terms_Shipping_Month<br></br>
        /// Data Type: string, Size: 6, SqlDbType: VarChar, Direction: Input
        /// </summary>
        /// <value>If this value is not sent by the calling method it is ignored and not sent to the stored procedure.</value>
        public SqlString Special_Terms_Shipping_Month
        {
            get { return _special_Terms_Shipping_Month; }
            set
            {
                _special_Terms_Shipping_Month = value;
                _special_Terms_Shipping_MonthSet = true;
            }

        }


        #endregion

        #endregion

		/////////////////////////////////////////////////////////////////////////////
		/// 
		/// 
		/// BEGIN CODEGEN M E T H O D S
		/// 
		/// 
		/////////////////////////////////////////////////////////////////////////////

        #region DataPortal override methods

        /// <summary>
        /// Is executed when the DataPortal instance is created.<br />
        /// Uses the Database.WinNetStarAppConnection  connection string.<br />
        /// Sets the fields that have values sent by the calling method.<br />
        /// Sets the return parameter and any output parameters.<br />
        /// </summary>
		protected override void DataPortal_Execute()
		{			
			// A new connection per call, disposed with the using block, so no connection state is
			// shared between exports.
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				using (SqlCommand cm = cn.CreateCommand())
				{
					cm.CommandType = System.Data.CommandType.StoredProcedure;
					// Zero means no client-side timeout; a hung procedure blocks this call
					// indefinitely.
					cm.CommandTimeout = 0; // Wait until server timesout or we get results...
					cm.CommandText = "[dbo].[ExecuteJohnDeerePartsOrderExport]";

                    // The return code is captured but not read by this class.
                    SqlParameter pRes = cm.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
                    pRes.Direction = System.Data.ParameterDirection.ReturnValue;
 
                    #region Set the DataMapper Parameter list

					if (_purchaseOrder_IDSet == true)
					{
						SqlParameter par = cm.Parameters.Add("@" + "PurchaseOrder_ID", System.Data.SqlDbType.Int);
						par.Direction     = System.Data.ParameterDirection.Input;
						// Inside this block the flag is already true, so the value is always
						// assigned, including SQL NULL.
						if ((_purchaseOrder_IDSet == true) || (!PurchaseOrder_ID.IsNull))
							par.Value = PurchaseOrder_ID;
					    
					}

					if (_location_IDSet == true)
					{
						SqlParameter par = cm.Parameters.Add("@" + "Location_ID", System.Data.SqlDbType.Int);
						par.Direction     = System.Data.ParameterDirection.Input;
						if ((_location_IDSet == true) || (!Location_ID.IsNull))
							par.Value = Location_ID;
					    
					}

					if (_pONumberSet == true)
					{
						SqlParameter par = cm.Parameters.Add("@" + "PONumber", System.Data.SqlDbType.Int);
						par.Direction     = System.Data.ParameterDirection.Input;
						if ((_pONumberSet == true) || (!PONumber.IsNull))
							par.Value = PONumber;
					    
					}

					if (_referenceNumberSet == true)
					{
						SqlParameter par = cm.Parameters.Add("@" + "ReferenceNumber", System.Data.SqlDbType.VarChar);
						par.Direction     = System.Data.ParameterDirection.Input;
						// Size 12 matches the declared varchar width; longer reference numbers are
						// truncated by the client before sending.
						par.Size = 12;
						if ((_referenceNumberSet == true) || (!ReferenceNumber.IsNull))
							par.Value = ReferenceNumber;
					    
					}

					if (_order_TypeSet == true)
					{
						SqlParameter par = cm.Parameters.Add("@" + "Order_Type", System.Data.SqlDbType.VarChar);
						par.Direction     = System.Data.ParameterDirection.Input;
						// Order types longer than 3 characters are truncated to fit.
						par.Size = 3;
						if ((_order_TypeSet == true) || (!Order_Type.IsNull))
							par.Value = Order_Type;
					    
					}

					if (_special_Terms_Program_NumberSet == true)
					{
						SqlParameter par = cm.Parameters.Add("@" + "Special_Terms_Program_Number", System.Data.SqlDbType.VarChar);
						par.Direction     = System.Data.ParameterDirection.Input;
						// Program numbers longer than 2 characters are truncated to fit.
						par.Size = 2;
						if ((_special_Terms_Program_NumberSet == true) || (!Special_Terms_Program_Number.IsNull))
							par.Value = Special_Terms_Program_Number;
					    
					}

					if (_special_Terms_Shipping_MonthSet == true)
					{
						SqlParameter par = cm.Parameters.Add("@" + "Special_Terms_Shipping_Month", System.Data.SqlDbType.VarChar);
						par.Direction     = System.Data.ParameterDirection.Input;
						// Shipping months longer than 6 characters are truncated to fit.
						par.Size = 6;
						if ((_special_Terms_Shipping_MonthSet == true) || (!Special_Terms_Shipping_Month.IsNull))
							par.Value = Special_Terms_Shipping_Month;
					    
					}

                    // Added after the inputs; stored procedure parameters bind by name, so the
                    // order does not matter to the server.
                    cm.Parameters.AddWithValue("@Error_Message", string.Empty);
                    cm.Parameters["@Error_Message"].Direction = System.Data.ParameterDirection.Output;
                    // Output size must be set explicitly or the returned message can be cut short;
                    // 255 is the most text read back.
                    cm.Parameters["@Error_Message"].Size = 255;
                    // AnsiString maps to varchar rather than nvarchar, matching the procedure's
                    // output type.
                    cm.Parameters["@Error_Message"].DbType = System.Data.DbType.AnsiString;
                    #endregion

 					cm.ExecuteNonQuery();
					_error_Message = "No errors reported.";
                    try
                    {
                        // If the procedure returns NULL the value is DBNull and the default
                        // message set above is kept.
                        object errValue = cm.Parameters["@Error_Message"].Value;
                        if (!(errValue is DBNull))
                            _error_Message = (string)errValue;
                    }
					catch (Exception Excp1)
					{
						_error_Message = Excp1.ToString();
					}
				}
			}
		}

        #endregion

		/////////////////////////////////////////////////////////////////////////////
		/// 
		/// 
		/// END CODEGEN M E T H O D S
		///  
		//// 
		/////////////////////////////////////////////////////////////////////////////

	}
}
