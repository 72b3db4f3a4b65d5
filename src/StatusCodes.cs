namespace App
{
	public sealed class StatusCodes
	{
		private const string VersionNumber = "1.0.2";
		public const int Ready = 0;
		public const int Busy = 1;
		public const int Finished = 9;
		public const int Failed = -1;
		public const int Started = 1;
		public const int Paused = 2;
		public const int Idle = 0;
		public const int Closed = 0;
		public const int Opened = 1;
		public const int Reading = 2;
		public const int Writing = 3;
		public const int Flushing = 4;
		public const int Low = 0;
		public const int Normal = 1;
		public const int High = 2;
		public const int Error = -1;
		public const int Timeout = -2;
		public const int Aborted = -3;
		public const int Invalid = -4;
		public const int Denied = -5;
		public const int Missing = -6;
		public StatusCodes()
		{
		}
		public static string GetVersion()
		{
			return "7zExe";
		}
	}
}
