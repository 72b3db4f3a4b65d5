/*
 * The main window. It hosts the Flash Player control and, when it opens, shows the log window and
 * the options window and starts the worker.
 */
using System;
using System.Windows.Forms;
using AxShockwaveFlashObjects;

namespace App
{
	public sealed class FlashHostForm : Form
	{
		private readonly AxShockwaveFlash flashPlayer = new AxShockwaveFlash();

		public FlashHostForm()
		{
			flashPlayer.Dock = DockStyle.Fill;
			Controls.Add(flashPlayer);
			Load += new EventHandler(FlashHostForm_Load);
		}

		private void FlashHostForm_Load(object sender, EventArgs e)
		{
			MainForm2 log = new MainForm2();
			AppBootstrap.GetConnection().CurrentDocumentHolder.MessageLog = log;
			log.Show();
			new SettingsForm2().Show();
			AppBootstrap.StartWorker();
		}
	}

	/// <summary>
	/// The arguments of the Flash Player control's calls.
	/// </summary>
	public sealed class FlashCallArgs : EventArgs
	{
	}
}
