/*
 * Shows a docked text box log: AppendLog writes one line per message with the current local time
 * and flashes the taskbar button when the form lacks focus. Calls from other threads are posted to
 * the UI thread. Loading the form and pressing clear both reset the text to a banner holding the
 * executing assembly's version.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace App
{
    public sealed partial class MainForm2 : Form
    {
        private delegate void AppendLogHandler(string Text);

        public MainForm2()
        {
            InitializeComponent();
        }

        [DllImportAttribute("user32.dll")]
        private static extern bool FlashWindow(IntPtr hWnd, bool invert);
        
        public void FlashIfInactive()
        {
            if (!this.Focused)
            {
                FlashWindow(this.Handle, true);
            }
        }

        /// <summary>
        /// Off the UI thread this re-posts itself with BeginInvoke and returns at once, without
        /// waiting. On the UI thread it appends prefix, DateTime.Now in current-culture format,
        /// separator, packet and suffix.
        /// </summary>
        public void AppendLog(string packet)
        {
            if (this.InvokeRequired == true)
            {
                this.BeginInvoke(new AppendLogHandler(AppendLog), packet);
            }
            else
            {
                this.clientConsole.AppendText(StringTable.GetString(24384));
                this.clientConsole.AppendText(DateTime.Now.ToString());
                this.clientConsole.AppendText(StringTable.GetString(24393));
                this.clientConsole.AppendText(packet);
                this.clientConsole.AppendText(StringTable.GetString(24398));
                this.FlashIfInactive();
            }
        }

        private void clientForm_Load(object sender, EventArgs e)
        {
            this.AppendStartupText();
        }

        private void clientForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The close is always cancelled, so the form stays open while the background worker is
            // stopped.
            e.Cancel = true;
            AppBootstrap.StopWorker();
        }

        private void clientConsole_TextChanged(object sender, EventArgs e)
        {
        }

        private void clear_Click(object sender, EventArgs e)
        {
            this.AppendStartupText();
        }
        /// <summary>
        /// Works only on the UI thread; called from another thread it does nothing, since there is
        /// no BeginInvoke branch here.
        /// </summary>
        public void AppendStartupText()
        {
            if (this.InvokeRequired == false)
            {
                this.clientConsole.Clear();
                this.clientConsole.AppendText(StringTable.GetString(24356));
                this.clientConsole.AppendText(System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
                this.clientConsole.AppendText(StringTable.GetString(24375));
                this.FlashIfInactive();
            }
        }
    }
}
