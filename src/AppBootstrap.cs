/*
 * The start's shared state: the last message and error handed in on the command line, the licence
 * check, and the objects that the windows and the worker share once the check has passed.
 */
namespace App
{
	/// <summary>
	/// Nothing later in the start reads any state from the two initializers, so they set none.
	/// </summary>
	internal static class StartupInitializer
	{
		public static void Initialize()
		{
		}
	}

	internal static class LoggingInitializer
	{
		public static void Initialize()
		{
		}
	}

	internal static class AppBootstrap
	{
		public static string LastMessage;
		public static string LastError;
		private static WorkerMonitor worker;

		internal static class StateHolder
		{
			private static ClientSession2 settings;
			internal static SessionModule Timer;
			internal static ConnectionSession Connection;

			public static void Initialize()
			{
				Timer = new SessionModule();
				Connection = new ConnectionSession();
				settings = null;
			}

			/// <summary>
			/// Builds the application, with its main window, on the first call after Initialize.
			/// </summary>
			public static ClientSession2 GetSettingsObject()
			{
				if (settings == null)
					settings = new ClientSession2();
				return settings;
			}
		}

		public static bool CheckLicense(bool switchFound)
		{
			return LicenseServer.Request(switchFound);
		}

		public static void StartWorker()
		{
			worker = new WorkerMonitor();
			worker.Start();
		}

		public static void StopWorker()
		{
			if (worker != null)
				worker.Stop();
		}

		public static SessionModule GetTimer()
		{
			return StateHolder.Timer;
		}

		public static ConnectionSession GetConnection()
		{
			return StateHolder.Connection;
		}
	}
}
