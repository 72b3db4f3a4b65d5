/*
 * The parts of a login's session that ClientSession holds. ClientSession2 is the application that
 * Main runs, ConnectionSession leads to the log window, and SessionModule holds the timer's options.
 */
using System.Windows.Forms;

namespace App
{
	public sealed class ClientSession2 : ApplicationContext
	{
		public FlashHostForm FlashHost;

		public ClientSession2()
		{
			FlashHost = new FlashHostForm();
			MainForm = FlashHost;
		}
	}

	public sealed class ConnectionSession
	{
		public CachedPage CurrentDocumentHolder = new CachedPage();
	}

	/// <summary>
	/// MessageLog is the log window once the main window has opened it.
	/// </summary>
	public sealed class CachedPage
	{
		public MainForm2 MessageLog;
	}

	public sealed class SessionModule
	{
		public bool PrimaryOption;
		public bool SecondaryOption;
		public bool TertiaryOption;
	}

	public sealed class KeyHolder
	{
	}

	public sealed class Link
	{
	}

	public sealed class PageCache
	{
	}

	public sealed class EntryList
	{
	}

	public sealed class OutgoingPacket
	{
	}
}
