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
			ThreadConfigurator.InvokeInstance(workerThread, true);
			PaleArchHolder.InvokeInstance(workerThread);
		}

		private void ResetLoop()
		{
			try
			{
				while (true)
				{
					// Replacing the table resets all counts at once, and blockedSince is left
					// alone.
					attemptCounts = TidalGateHolder.InvokeStatic();
					SingletonHolder102.InvokeStatic(500);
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
				SingletonHolder054.InvokeInstance(workerThread);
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
				f = HashtableValueGetter.InvokeInstance(blockedSince, packetId) == null;
				if (!f)
				{

					// Once SingletonHolder1002 holds for the time since the block began and
					// Journal's 30d value, the block is cleared and false is returned.
					f = !SingletonHolder1002.InvokeStatic(PaleCaskHolder.InvokeStatic(Decoder2.InvokeStatic(), (DateTime)HashtableValueGetter.InvokeInstance(blockedSince, packetId)), Journal.InvokeStatic(30d));
					if (!f)
					{
						ProtectedSelfRef64.InvokeInstance(blockedSince, packetId, null);
						return false;
					}

					return true;
				}

				f = !(HashtableValueGetter.InvokeInstance(attemptCounts, packetId) == null);
				if (!f)
				{
					ProtectedSelfRef64.InvokeInstance(attemptCounts, packetId, 0);
				}
				else
				{
					// The first call stores 0, so the fifth call in a window reaches 4 and blocks.
					count = (int)HashtableValueGetter.InvokeInstance(attemptCounts, packetId) + 1;
					ProtectedSelfRef64.InvokeInstance(attemptCounts, packetId, count);
					f = count < 4;
					if (!f)
					{
						ProtectedSelfRef64.InvokeInstance(blockedSince, packetId, Decoder2.InvokeStatic());
						AppBootstrap.GetConnection().CurrentDocumentHolder.MessageLog.AppendLog(StringTable.GetString(27222));
						return true;
					}
				}
			}

			return false;
		}
	}
}
