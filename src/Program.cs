/*
 * Runs two initializers, then flags a switch when any argument equals the switch string. The
 * first two arguments become LastMessage and LastError. The program runs the application only
 * when CheckLicense passes.
 */
namespace App
{
	using System;
	using System.Text;
	using System.Windows.Forms;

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
				if (argument == StringTable.GetString(27211))
				{
					switchFound = true;
				}
			}

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			// With fewer than two arguments, LastMessage and LastError keep their earlier values.
			if (args.Length >= 2)
			{
				AppBootstrap.LastMessage = args[0];
				AppBootstrap.LastError = args[1];
			}
			AppBootstrap.StateHolder.Initialize();
			if (!AppBootstrap.CheckLicense(switchFound))
			{
				Environment.Exit(0);
			}
			else Application.Run(AppBootstrap.StateHolder.GetSettingsObject());
		}
	}
}
