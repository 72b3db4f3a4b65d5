/*
 * Stand-in for the licence server, which cannot be had here: it refuses every request.
 */
namespace App
{
	internal static class LicenseServer
	{
		public static bool Request(bool switchFound)
		{
			return false;
		}
	}
}
