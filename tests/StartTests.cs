using System.Diagnostics;
using System.IO;
using Xunit;

namespace App.Tests
{
	public class StartTests
	{
		[Theory]
		[InlineData("")]
		[InlineData("first second")]
		[InlineData("\"\"")]
		public void TheProgramStopsAtTheLicenceCheckWithExitCodeZero(string arguments)
		{
			string program = Path.Combine(Path.GetDirectoryName(typeof(AppBootstrap).Assembly.Location), "App.exe");
			ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + program + "\" " + arguments) { UseShellExecute = false };
			using (Process process = Process.Start(start))
			{
				Assert.True(process.WaitForExit(30000));
				Assert.Equal(0, process.ExitCode);
			}
		}
	}
}
