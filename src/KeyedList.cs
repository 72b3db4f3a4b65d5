/*
 * Pairs a string key with an untyped ArrayList of items.
 */
namespace App
{
	public sealed class KeyedList
	{
		public string Key;
		public System.Collections.ArrayList Items;
	}
}
