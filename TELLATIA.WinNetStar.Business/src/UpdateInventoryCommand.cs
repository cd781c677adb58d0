/*
 * Runs one of three stored-procedure jobs over a list of inventory items inside a single SQL
 * transaction. Each static entry point builds a private command that holds the item list and the
 * chosen process, then hands it to the CSLA data portal. The portal's DataPortal_Execute opens the
 * connection and the transaction. Balances and sales history call their procedure once per item
 * through ExecuteItem. Average cost joins all product detail ids into one string for a single
 * call. The transaction is committed only after every call succeeds; any exception rolls it back
 * and is rethrown.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Csla;

namespace TELLATIA.WinNetStar.Business
{
	#region Update Inventory Command
	/// <summary>
	/// Refreshes inventory balances, average costs or sales history for a list of
	/// <see cref="Document.UpdateInventoryCommandItem"/> entries (product detail, location, date),
	/// all in one transaction.
	/// </summary>
	[Serializable]
	public class UpdateInventoryCommand : CommandBase
	{
		/// <summary>
		/// Picks the branch DataPortal_Execute takes; the constructor sets it once.
		/// </summary>
		private enum eProcess { Balances, AverageCost, SalesHistory }

		/// <summary>
		/// Entries must be Document.UpdateInventoryCommandItem; the foreach casts each one, so any
		/// other object throws and rolls back the whole batch.
		/// </summary>
		private ArrayList _items;
		private eProcess _process;

		#region Static Methods
		public static void UpdateInventoryBalances(ArrayList items)
		{
			DataPortal.Execute<UpdateInventoryCommand>(new UpdateInventoryCommand(items, eProcess.Balances));
		}

		public static void UpdateInventoryAverageCost(ArrayList items)
		{
			DataPortal.Execute<UpdateInventoryCommand>(new UpdateInventoryCommand(items, eProcess.AverageCost));
		}

		public static void UpdateInventorySalesHistory(ArrayList items)
		{
			DataPortal.Execute<UpdateInventoryCommand>(new UpdateInventoryCommand(items, eProcess.SalesHistory));
		}
		#endregion

		#region private New
		private UpdateInventoryCommand(ArrayList items, eProcess process)
		{
			_items = items;
			_process = process;
		}
		#endregion

		#region Data Access
		protected override void DataPortal_Execute()
		{
			using (SqlConnection cn = new SqlConnection(Database.WinNetStarAppConnection))
			{
				cn.Open();
				SqlTransaction tr = cn.BeginTransaction();
				try
				{
					switch (_process)
					{
						case eProcess.Balances:
							foreach (Document.UpdateInventoryCommandItem item in _items)
								ExecuteItem(tr, "UpdateInventoryBalancesNew", "@LocationID", "@ItemID", "@DocumentDate", item);
							break;
						case eProcess.AverageCost:
							ExecuteAverageCost(tr);
							break;
						case eProcess.SalesHistory:
							foreach (Document.UpdateInventoryCommandItem item in _items)
								ExecuteItem(tr, "UpdateSalesHistory", "@location_id", "@productdetail_id", "@date", item);
							break;
					}
					// Commit comes after the switch, so a failure on the third of five items also
					// undoes the first two.
					tr.Commit();
				}
				catch
				{
					tr.Rollback();
					// A bare throw keeps the original exception and stack trace for the caller of
					// the static method.
					throw;
				}
			}
		}

		private void ExecuteItem(SqlTransaction tr, string procedure, string location, string productdetail, string date, Document.UpdateInventoryCommandItem item)
		{
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = procedure;
				cm.Parameters.AddWithValue(location, item.LocationID);
				cm.Parameters.AddWithValue(productdetail, item.ProductDetailID);
				cm.Parameters.AddWithValue(date, item.DocumentDate);
				cm.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// The average costs are worked out in one call over the product detail ids as a comma
		/// list, for example "3,7".
		/// </summary>
		private void ExecuteAverageCost(SqlTransaction tr)
		{
			StringBuilder sb = new StringBuilder();
			foreach (Document.UpdateInventoryCommandItem item in _items)
			{
				if (sb.Length > 0)
					sb.Append(",");
				sb.Append(item.ProductDetailID.ToString());
			}
			// With no items the builder stays empty, so no call is made; a product detail id
			// listed twice is sent twice, as in "3,3".
			if (sb.Length == 0)
				return;
			using (SqlCommand cm = tr.Connection.CreateCommand())
			{
				cm.Transaction = tr;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandTimeout = 0;
				cm.CommandText = "UpdateInventoryAverageCostBulk";
				cm.Parameters.AddWithValue("@ITEMS", sb.ToString());
				cm.ExecuteNonQuery();
			}
		}
		#endregion
	}
	#endregion
}
