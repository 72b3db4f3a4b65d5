/*
 * Blocks PacketIds.PacketId1058B after it is registered too often. A background thread swaps in
 * fresh attempt counts every 500 units. RegisterAttempt returns true while the id is blocked and
 * false for every other id.
 */
namespace App
{
	using System;
	using System.Collections;
	using System.Threading;

	public sealed class LoginThrottle
	{
		private Thread workerThread;
		private Hashtable attemptCounts;
		private Hashtable blockedSince;
		public LoginThrottle()
		{
			attemptCounts = new Hashtable();
			blockedSince = new Hashtable();
			workerThread = new Thread(new ThreadStart(ResetLoop));
			workerThread.IsBackground = true;
			workerThread.Start();
		}

		private void ResetLoop()
		{
			try
			{
				while (true)
				{
					// Replacing the table resets all counts at once, and blockedSince is left
					// alone.
					attemptCounts = new Hashtable();
					Thread.Sleep(500);
				}
			}
			catch (ThreadAbortException)
			{
			}
		}

		public void Stop()
		{
			if (workerThread != null)
			{
				workerThread.Abort();
				workerThread = null;
			}

			attemptCounts = null;
			blockedSince = null;
		}

		public bool RegisterAttempt(int packetId)
		{
			int count;
			bool f = !(packetId == PacketIds.PacketId1058B);
			if (!f)
			{
				f = blockedSince[packetId] == null;
				if (!f)
				{

					// Once more than 30 seconds have passed since the block began, the block is
					// cleared and false is returned.
					f = !(DateTime.Now.Subtract((DateTime)blockedSince[packetId]) > TimeSpan.FromSeconds(30d));
					if (!f)
					{
						blockedSince[packetId] = null;
						return false;
					}

					return true;
				}

				f = !(attemptCounts[packetId] == null);
				if (!f)
				{
					attemptCounts[packetId] = 0;
				}
				else
				{
					// The first call stores 0, so the fifth call in a window reaches 4 and blocks.
					count = (int)attemptCounts[packetId] + 1;
					attemptCounts[packetId] = count;
					f = count < 4;
					if (!f)
					{
						blockedSince[packetId] = DateTime.Now;
						AppBootstrap.GetConnection().CurrentDocumentHolder.MessageLog.AppendLog(StringTable.GetString(27222));
						return true;
					}
				}
			}

			return false;
		}
	}
}
