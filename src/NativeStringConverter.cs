using System;
using System.Runtime.InteropServices;
using System.Text;

namespace App
{
	public sealed class NativeStringConverter
	{
		private const int MapHiragana = 1048576;
		private const int MapKatakana = 2097152;
		private const int MapSimplifiedChinese = 33554432;
		private const int MapTraditionalChinese = 67108864;
		private const int MapHalfWidth = 4194304;
		private const int MapFullWidth = 8388608;
		[DllImport("kernel32.dll", EntryPoint = "LCMapStringA", SetLastError = true)]
		private static extern int LCMapString(int p0, int p1, string p2, int p3, StringBuilder p4, int p5);
		[DllImport("kernel32.dll", EntryPoint = "GetSystemDefaultLCID")]
		private static extern int GetSystemDefaultLCID();
		public NativeStringConverter()
		{
		}
		private static Encoding encoding = Encoding.UTF8;
		public static string ToHalfWidth(string b)
		{
			StringBuilder stringBuilder = new StringBuilder(encoding.GetByteCount(b) * 3 + 1);
			int result = LCMapString(GetSystemDefaultLCID(), MapHalfWidth, b, -1, stringBuilder, stringBuilder.Capacity);
			return stringBuilder.ToString().Replace("\0", "");
		}
		public static string ToFullWidth(string b)
		{
			StringBuilder stringBuilder = new StringBuilder(encoding.GetByteCount(b) * 3 + 1);
			int result = LCMapString(GetSystemDefaultLCID(), MapFullWidth, b, -1, stringBuilder, stringBuilder.Capacity);
			return stringBuilder.ToString().Replace("\0", "");
		}
		public static string ToKatakana(string b)
		{
			StringBuilder stringBuilder = new StringBuilder(encoding.GetByteCount(b) * 3 + 1);
			int result = LCMapString(GetSystemDefaultLCID(), MapKatakana, b, -1, stringBuilder, stringBuilder.Capacity);
			return stringBuilder.ToString().Replace("\0", "");
		}
		public static string ToHiragana(string b)
		{
			StringBuilder stringBuilder = new StringBuilder(encoding.GetByteCount(b) * 3 + 1);
			int result = LCMapString(GetSystemDefaultLCID(), MapHiragana, b, -1, stringBuilder, stringBuilder.Capacity);
			return stringBuilder.ToString().Replace("\0", "");
		}
		public static string ToTraditionalChinese(string b)
		{
			StringBuilder stringBuilder = new StringBuilder(encoding.GetByteCount(b) * 3 + 1);
			int result = LCMapString(GetSystemDefaultLCID(), MapTraditionalChinese, b, -1, stringBuilder, stringBuilder.Capacity);
			return stringBuilder.ToString().Replace("\0", "");
		}
		public static string ToSimplifiedChinese(string b)
		{
			StringBuilder stringBuilder = new StringBuilder(encoding.GetByteCount(b) * 3 + 1);
			int result = LCMapString(GetSystemDefaultLCID(), MapSimplifiedChinese, b, -1, stringBuilder, stringBuilder.Capacity);
			return stringBuilder.ToString().Replace("\0", "");
		}
	}
}
