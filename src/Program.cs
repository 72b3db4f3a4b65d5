/*
 * Runs two initializers, then flags a switch when SingletonHolder132 accepts any argument. The
 * first two arguments become LastMessage and LastError. The program continues to Subscriber only
 * when CheckLicense passes.
 */
namespace App
{
	using System;
	using System.Text;

	internal static class Program
	{

		[STAThread]
		private static void Main(string[] args)
		{
			StartupInitializer.Initialize();
			LoggingInitializer.Initialize();
			bool switchFound = false;
			foreach (string argument in args)
			{
				if (SingletonHolder132.InvokeStatic(argument, StringTable.GetString(27211)))
				{
					switchFound = true;
				}
			}

			SingletonHolder062.InvokeStatic();
			SingletonHolder026.InvokeStatic(false);
			// With fewer than two arguments, LastMessage and LastError keep their earlier values.
			if (args.Length >= 2)
			{
				AppBootstrap.LastMessage = args[0];
				AppBootstrap.LastError = args[1];
			}
			AppBootstrap.StateHolder.Initialize();
			if (!AppBootstrap.CheckLicense(switchFound))
			{
				SingletonHolder064.InvokeStatic(0);
			}
			else Subscriber.InvokeStatic(AppBootstrap.StateHolder.GetSettingsObject());
		}
	}
}
