using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace TELLATIA.WinNetStar.Business
{
	/// <summary>
	/// Each Process* call starts its own BackgroundWorker, so several updates can run at once;
	/// ProcessesRunning reports whether any of them is still unfinished.
	/// </summary>
	[Serializable()]
	public class UpdateInventoryManager
	{
		#region Business Rules

		#endregion
		
		#region IUpdateInventory Members
		/// <summary>
		/// Holds every worker from the moment it is started until its completion handler runs; a
		/// worker that ends with an error is taken out too.
		/// </summary>
		ArrayList _backgroundWorkers = new ArrayList();

		/// <summary>
		/// True while at least one started worker has not completed; false before any work is
		/// started.
		/// </summary>
		public bool ProcessesRunning()
		{
			return _backgroundWorkers.Count > 0;
		}

		public void ProcessDocument(Document d, bool processInventory, bool processAverageCost, bool processSalesHistory)
		{
		}

		/// <summary>
		/// Updates the current inventory balance by inventory item
		/// </summary>
		/// <param name="items">The inventory items whose balances are updated.</param>
		public void ProcessInventory(System.Collections.ArrayList items)
		{
			// The worker is added to the list before RunWorkerAsync, so ProcessesRunning is
			// already true by the time this method returns.
			BackgroundWorker bw = new BackgroundWorker();
			bw.DoWork += new DoWorkEventHandler(bw_DoWorkInventory);
			bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
			_backgroundWorkers.Add(bw);

			// Run the thread
			bw.RunWorkerAsync(items);
		}

		public void ProcessAverageCost(System.Collections.ArrayList items)
		{
			BackgroundWorker bw = new BackgroundWorker();
			bw.DoWork += new DoWorkEventHandler(bw_DoWorkAverageCost);
			bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
			_backgroundWorkers.Add(bw);

			// Run the thread
			bw.RunWorkerAsync(items);
		}

		public void ProcessSalesHistory(System.Collections.ArrayList items)
		{
			BackgroundWorker bw = new BackgroundWorker();
			bw.DoWork += new DoWorkEventHandler(bw_DoWorkSalesHistory);
			bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
			_backgroundWorkers.Add(bw);

			// Run the thread
			bw.RunWorkerAsync(items);
		}

		/// <summary>
		/// Runs on a thread-pool thread; the ArrayList handed to RunWorkerAsync comes back here as
		/// e.Argument.
		/// </summary>
		private void bw_DoWorkInventory(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker bw = sender as BackgroundWorker;
			var items = (System.Collections.ArrayList)e.Argument;
			UpdateInventoryCommand.UpdateInventoryBalances(items);
		}

		private void bw_DoWorkAverageCost(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker bw = sender as BackgroundWorker;
			var items = (System.Collections.ArrayList)e.Argument;
			UpdateInventoryCommand.UpdateInventoryAverageCost(items);
		}

		private void bw_DoWorkSalesHistory(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker bw = sender as BackgroundWorker;
			var items = (System.Collections.ArrayList)e.Argument;
			UpdateInventoryCommand.UpdateInventorySalesHistory(items);
		}

		/// <summary>
		/// Called on the thread that started the worker when it has a synchronization context. The
		/// worker is removed first, so one whose work failed no longer counts as running when the
		/// exception is thrown.
		/// </summary>
		private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			var bw = sender as BackgroundWorker;
			_backgroundWorkers.Remove(bw);
			if (e.Error != null) // If thread ended due to error
				throw new Exception("Error: " + e.Error.Message);
		}
		#endregion
	}
}
