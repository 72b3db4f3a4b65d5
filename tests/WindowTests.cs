using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace App.Tests
{
	/// <summary>
	/// Runs the application the way Main goes on once the licence check has passed, on a UI
	/// thread of its own, until every test of the collection has run.
	/// </summary>
	public sealed class RunningApplication : IDisposable
	{
		public readonly ClientSession2 Session;

		public RunningApplication()
		{
			ClientSession2 session = null;
			ManualResetEvent shown = new ManualResetEvent(false);
			Thread thread = new Thread(() =>
			{
				AppBootstrap.StateHolder.Initialize();
				session = AppBootstrap.StateHolder.GetSettingsObject();
				session.FlashHost.Shown += (sender, e) => shown.Set();
				Application.Run(session);
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.IsBackground = true;
			thread.Start();
			Assert.True(shown.WaitOne(30000));
			Session = session;
		}

		public MainForm2 Log
		{
			get { return AppBootstrap.GetConnection().CurrentDocumentHolder.MessageLog; }
		}

		public T OnUi<T>(Func<T> action)
		{
			return (T)Session.FlashHost.Invoke(action);
		}

		public string LogText()
		{
			return OnUi(() => Log.Controls.OfType<TextBox>().Single().Text);
		}

		public void Dispose()
		{
			OnUi(() => { Session.FlashHost.Close(); return 0; });
		}
	}

	[CollectionDefinition("application")]
	public class ApplicationCollection : ICollectionFixture<RunningApplication>
	{
	}

	[Collection("application")]
	public class WindowTests
	{
		private readonly RunningApplication app;

		public WindowTests(RunningApplication app)
		{
			this.app = app;
		}

		private static string Version
		{
			get { return typeof(MainForm2).Assembly.GetName().Version.ToString(); }
		}

		private static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		private static void WaitFor(Func<bool> condition)
		{
			for (int tries = 0; tries < 100 && !condition(); tries++)
				Thread.Sleep(50);
		}

		[Fact]
		public void TheMainWindowOpensTheLogAndOptionsWindows()
		{
			Type[] open = app.OnUi(() => Application.OpenForms.Cast<Form>().Where(form => form.Visible).Select(form => form.GetType()).ToArray());
			Assert.Contains(typeof(FlashHostForm), open);
			Assert.Contains(typeof(MainForm2), open);
			Assert.Contains(typeof(SettingsForm2), open);
		}

		[Fact]
		public void TheLogShowsTheBannerAndClearResetsIt()
		{
			app.OnUi(() => { app.Log.AppendLog("line"); return 0; });
			Assert.NotEqual(Version, app.LogText());
			app.OnUi(() => { Field<ToolStripButton>(app.Log, "clear").PerformClick(); return 0; });
			Assert.Equal(Version, app.LogText());
		}

		[Fact]
		public void AppendLogFromAnotherThreadAddsATimestampedLine()
		{
			app.OnUi(() => { app.Log.AppendStartupText(); return 0; });
			DateTime before = DateTime.Now.AddSeconds(-1);
			Thread writer = new Thread(() => app.Log.AppendLog("from a worker"));
			writer.Start();
			writer.Join();
			WaitFor(() => app.LogText().EndsWith("from a worker"));
			string text = app.LogText();
			Assert.EndsWith("from a worker", text);
			DateTime stamp = DateTime.Parse(text.Substring(Version.Length, text.Length - Version.Length - "from a worker".Length));
			Assert.InRange(stamp, before.AddSeconds(-1), DateTime.Now.AddSeconds(1));
		}

		[Fact]
		public void AppendLogAndTheBannerWorkWhileTheLogWindowLacksFocus()
		{
			app.OnUi(() =>
			{
				Application.OpenForms.OfType<SettingsForm2>().First().Activate();
				Assert.False(app.Log.Focused);
				app.Log.AppendStartupText();
				app.Log.AppendLog("unfocused");
				return 0;
			});
			Assert.StartsWith(Version, app.LogText());
			Assert.EndsWith("unfocused", app.LogText());
		}

		[Fact]
		public void TheOptionsWindowShowsAndSetsTheTimerOptions()
		{
			SessionModule timer = AppBootstrap.GetTimer();
			timer.PrimaryOption = false;
			timer.SecondaryOption = true;
			timer.TertiaryOption = false;
			SettingsForm2 options = app.OnUi(() => new SettingsForm2());
			Assert.Equal(new[] { false, true, false }, app.OnUi(() => new[] { "primaryCheckBox", "secondaryCheckBox", "tertiaryCheckBox" }.Select(name => Field<CheckBox>(options, name).Checked).ToArray()));
			app.OnUi(() =>
			{
				Field<CheckBox>(options, "primaryCheckBox").Checked = true;
				Field<CheckBox>(options, "secondaryCheckBox").Checked = false;
				Field<CheckBox>(options, "tertiaryCheckBox").Checked = true;
				return 0;
			});
			Assert.True(timer.PrimaryOption && !timer.SecondaryOption && timer.TertiaryOption);
		}

		[Fact]
		public void ClosingTheOptionsWindowHidesIt()
		{
			SettingsForm2 options = app.OnUi(() => Application.OpenForms.OfType<SettingsForm2>().First());
			app.OnUi(() => { options.Show(); options.Close(); return 0; });
			Assert.False(app.OnUi(() => options.Visible || options.IsDisposed));
		}

		[Fact]
		public void TheFifthLoginInOneWindowIsBlockedAndLogged()
		{
			LoginThrottle throttle = new LoginThrottle();
			try
			{
				app.OnUi(() => { app.Log.AppendStartupText(); return 0; });
				// Lets the throttle's first reset pass, so that the attempts fall in one window.
				Thread.Sleep(100);
				Assert.False(throttle.RegisterAttempt(PacketIds.PacketId2048));
				bool[] attempts = Enumerable.Range(0, 5).Select(attempt => throttle.RegisterAttempt(PacketIds.PacketId1058B)).ToArray();
				Assert.Equal(new[] { false, false, false, false, true }, attempts);
				Assert.True(throttle.RegisterAttempt(PacketIds.PacketId1058B));
				Assert.False(throttle.RegisterAttempt(PacketIds.PacketId2048));
				WaitFor(() => app.LogText() != Version);
				Assert.NotEqual(Version, app.LogText());
			}
			finally
			{
				throttle.Stop();
			}
		}

		[Fact]
		public void ClosingTheLogWindowIsCancelledAndStopsTheWorker()
		{
			bool dismissed = false;
			app.OnUi(() =>
			{
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
				timer.Tick += (sender, e) =>
				{
					Form notice = Application.OpenForms.Cast<Form>().FirstOrDefault(form => !(form is FlashHostForm || form is MainForm2 || form is SettingsForm2));
					if (notice != null)
					{
						dismissed = true;
						timer.Stop();
						notice.Close();
					}
				};
				timer.Start();
				app.Log.Close();
				return 0;
			});
			Assert.True(dismissed);
			Assert.True(app.OnUi(() => app.Log.Visible && !app.Log.IsDisposed));
			object worker = typeof(AppBootstrap).GetField("worker", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			Assert.Null(Field<Thread>(worker, "workerThread"));
		}
	}
}
