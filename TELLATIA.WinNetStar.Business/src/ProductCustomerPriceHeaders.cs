/*
 * Loads a read-only list of customer price headers for one location. The static factory passes a
 * location criteria object to the data portal, and DataPortal_Fetch opens a connection.
 * ExecuteFetch then runs a stored procedure and turns each returned row, in reader order, into a
 * ProductCustomerPriceHeaderLine; no rows gives an empty list.
 */
#region Using Directives

using System;
using System.Xml.Serialization;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Validation;

#endregion

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// ProductCustomerPriceHeaders List Object.
	/// </summary>
	[Serializable()]
	public class ProductCustomerPriceHeaders : ReadOnlyListBase <ProductCustomerPriceHeaders, ProductCustomerPriceHeaderLine>
	{
		#region Business Methods

		#region Data Access

		/// <summary>
		/// Serializable because the data portal may carry the criteria to another process before
		/// DataPortal_Fetch receives it.
		/// </summary>
		[Serializable()]
		private class FilterCriteria
		{
			public int LocationID;
			public FilterCriteria(int locationid)
			{
				this.LocationID = locationid;
			}
		}

		#endregion

		#region Factory Methods
		private ProductCustomerPriceHeaders()
		{
			/* Empty */
		}
		/// <summary>
		/// Factory Method. Retrieves a ProductCustomerPriceHeaders  object.  To retrieve an object a FilterCriteria object is used.
		/// </summary>
		/// <returns>A ProductCustomerPriceHeaders   object.</returns>
		public static ProductCustomerPriceHeaders GetProductCustomerPriceHeaders (int locationid)
		{
			return DataPortal.Fetch<ProductCustomerPriceHeaders>(new FilterCriteria(locationid));
		}

		private void DataPortal_Fetch(FilterCriteria criteria)
		{
			this.RaiseListChangedEvents = false;
			// The list must be writable while rows are added; both flags are put back only when
			// the fetch finishes without an exception.
			IsReadOnly = false;
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				ExecuteFetch(cn, criteria);
			}
			IsReadOnly = true;
			this.RaiseListChangedEvents = true;
		}


		/// <summary>
		/// Used during DataPortal_Fetch to create a new instance of a ProductCustomerPriceHeaderLine.
		/// </summary>
		private void ExecuteFetch(SqlConnection cn, FilterCriteria criteria)
		{
			using (SqlCommand cm = cn.CreateCommand())
			{
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "GetProductCustomerPriceHeadersByLocationID";
				cm.CommandTimeout = 0;
				cm.Parameters.AddWithValue("@LocationID", criteria.LocationID);
				// SafeDataReader hands back default values for null columns, which the line
				// object's field loading relies on.
				using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader()))
				{
					while (dr.Read())
					{
						this.Add(ProductCustomerPriceHeaderLine.GetProductCustomerPriceHeaderLine(dr));
					}
				}
			}
		}
		#endregion

		#endregion  //Business Methods
	}
}
