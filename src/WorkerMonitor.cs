using System;
using System.Threading;
using System.Windows.Forms;

namespace App
{
	internal sealed class WorkerMonitor : IWorker2
	{
		private FlashHostForm flashHost;
		private Thread workerThread;
		private bool running;
		public WorkerMonitor()
		{
			flashHost = AppBootstrap.StateHolder.GetSettingsObject().FlashHost;
		}
		public void Start()
		{
			running = true;
			if (workerThread == null)
			{
				workerThread = new Thread(new ThreadStart(Run));
				workerThread.IsBackground = true;
				workerThread.Start();
			}
		}
		public void Stop()
		{
			if (workerThread != null)
			{
				running = false;
				workerThread.Join();
				workerThread = null;
				MessageBox.Show("Please disable power saving setting.");
			}
		}
		public void Reset()
		{
		}
		private void Run()
		{
			try
			{
				while (running)
				{
				}
			}
			catch (Exception)
			{
				Stop();
			}
		}
	}
}
