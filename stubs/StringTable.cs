/*
 * Stand-in for the program's hidden string table, which is not part of this source: it decodes
 * nothing and holds no text, so every id gives the empty string.
 */
namespace App
{
	internal static class StringTable
	{
		public static string GetString(int id)
		{
			return string.Empty;
		}
	}
}
