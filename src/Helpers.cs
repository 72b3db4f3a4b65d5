/*
 * Small static helpers for what the framework has no single call for.
 */
namespace App
{
	using System;

	/// <summary>
	/// Parses a date, and gives DateTime.MinValue where the text holds none.
	/// </summary>
	internal static class DateParser
	{
		public static DateTime Parse(string text)
		{
			DateTime value;
			DateTime.TryParse(text, out value);
			return value;
		}
	}

	internal static class NumericHelper
	{
		public static int ShiftRight(int value, int bits) { return (int)((uint)value >> bits); }
	}
}
