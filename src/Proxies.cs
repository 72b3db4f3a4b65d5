/*
 * Small static classes that each stand for one framework call, as their callers use them.
 */
namespace App
{
	using System;
	using System.Collections;
	using System.IO;
	using System.Net;
	using System.Net.Sockets;
	using System.Security.Cryptography;
	using System.Text;
	using System.Threading;
	using System.Windows.Forms;

	internal static class SingletonHolder132
	{
		public static bool InvokeStatic(string first, string second) { return string.Equals(first, second); }
	}

	internal static class SingletonHolder062
	{
		public static void InvokeStatic() { Application.EnableVisualStyles(); }
	}

	internal static class SingletonHolder026
	{
		public static void InvokeStatic(bool value) { Application.SetCompatibleTextRenderingDefault(value); }
	}

	internal static class SingletonHolder064
	{
		public static void InvokeStatic(int exitCode) { Environment.Exit(exitCode); }
	}

	internal static class Subscriber
	{
		public static void InvokeStatic(ApplicationContext context) { Application.Run(context); }
	}

	internal static class TidalGateHolder
	{
		public static Hashtable InvokeStatic() { return new Hashtable(); }
	}

	internal static class ThreadConfigurator
	{
		public static void InvokeInstance(Thread thread, bool isBackground) { thread.IsBackground = isBackground; }
	}

	internal static class PaleArchHolder
	{
		public static void InvokeInstance(Thread thread) { thread.Start(); }
	}

	internal static class SingletonHolder102
	{
		public static void InvokeStatic(int milliseconds) { Thread.Sleep(milliseconds); }
	}

	internal static class SingletonHolder054
	{
		public static void InvokeInstance(Thread thread) { thread.Abort(); }
	}

	internal static class HashtableValueGetter
	{
		public static object InvokeInstance(Hashtable table, object key) { return table[key]; }
	}

	internal static class ProtectedSelfRef64
	{
		public static void InvokeInstance(object table, object key, object value) { ((IDictionary)table)[key] = value; }
	}

	internal static class Decoder2
	{
		public static DateTime InvokeStatic() { return DateTime.Now; }
	}

	internal static class PaleCaskHolder
	{
		public static TimeSpan InvokeStatic(DateTime later, DateTime earlier) { return later.Subtract(earlier); }
	}

	internal static class Journal
	{
		public static TimeSpan InvokeStatic(double seconds) { return TimeSpan.FromSeconds(seconds); }
	}

	internal static class SingletonHolder1002
	{
		public static bool InvokeStatic(TimeSpan first, TimeSpan second) { return first > second; }
	}

	internal static class SingletonHolder077
	{
		public static ArrayList Call() { return new ArrayList(); }
	}

	internal static class ProtectedSelfRef135
	{
		public static int Invoke(object list, object value) { return ((IList)list).Add(value); }
	}

	internal static class Loader
	{
		public static ArrayList Call(int capacity) { return new ArrayList(capacity); }
	}

	internal static class BrassGateHolder
	{
		public static void Invoke(ArrayList list, int index, object value) { list.Insert(index, value); }
	}

	internal static class SingletonHolder086
	{
		public static int Invoke(ArrayList list) { return list.Count; }
	}

	internal static class SingletonHolder013
	{
		public static object Invoke(ArrayList list, int index) { return list[index]; }
	}

	internal static class SingletonHolder0322
	{
		public static byte Call(short value) { return Convert.ToByte(value); }
	}

	internal static class Willow
	{
		public static DateTime Call(string text)
		{
			DateTime value;
			DateTime.TryParse(text, out value);
			return value;
		}
	}

	internal static class SingletonHolder0132
	{
		public static DateTime Call(ref DateTime value, double milliseconds) { return value.AddMilliseconds(milliseconds); }
	}

	internal static class InternalSelfRef68
	{
		public static TimeSpan Call(ref DateTime value, DateTime other) { return value.Subtract(other); }
	}

	internal static class Mapper
	{
		public static double Call(ref TimeSpan value) { return value.TotalMilliseconds; }
	}

	internal static class LunarBeamHolder
	{
		public static long Invoke(Stream stream) { return stream.Position; }
	}

	internal static class NumericHelper
	{
		public static int ShiftRight(int value, int bits) { return (int)((uint)value >> bits); }
	}

	internal static class InternalSelfRef107
	{
		public static void InvokeStatic(Array source, int sourceIndex, Array target, int targetIndex, int length) { Array.Copy(source, sourceIndex, target, targetIndex, length); }
	}

	internal static class SingletonHolder0342
	{
		public static int InvokeInstance(Stream stream, byte[] buffer, int offset, int count) { return stream.Read(buffer, offset, count); }
	}

	internal static class SingletonHolder144
	{
		public static void InvokeInstance(Stream stream, byte[] buffer, int offset, int count) { stream.Write(buffer, offset, count); }
	}

	internal static class GoldGateHolder
	{
		public static void InvokeInstance(Stream stream) { stream.Flush(); }
	}

	internal static class SingletonHolder005
	{
		public static void InvokeInstance(Stream stream) { stream.Close(); }
	}

	internal static class SingletonHolder039
	{
		public static MemoryStream InvokeStatic(byte[] data) { return new MemoryStream(data); }
	}

	internal static class Ticker
	{
		public static MemoryStream InvokeStatic() { return new MemoryStream(); }
	}

	internal static class MemoryStreamToArray
	{
		public static byte[] InvokeInstance(MemoryStream stream) { return stream.ToArray(); }
	}

	internal static class SilverGateHolder
	{
		public static int InvokeInstance(BinaryReader reader) { return reader.Read(); }
	}

	internal static class BrassFernHolder
	{
		public static void InvokeInstance(Stream stream, byte value) { stream.WriteByte(value); }
	}

	internal static class ProtectedSelfRef23
	{
		public static void InvokeInstance(BinaryReader reader) { reader.Close(); }
	}

	internal static class NobleEchoHolder
	{
		public static MD5CryptoServiceProvider InvokeStatic() { return new MD5CryptoServiceProvider(); }
	}

	internal static class SingletonHolder0912
	{
		public static Encoding InvokeStatic() { return Encoding.UTF8; }
	}

	internal static class SingletonHolder1182
	{
		public static byte[] InvokeInstance(Encoding encoding, string text) { return encoding.GetBytes(text); }
	}

	internal static class ProtectedSelfRef01
	{
		public static byte[] InvokeInstance(HashAlgorithm algorithm, byte[] data) { return algorithm.ComputeHash(data); }
	}

	internal static class Receiver
	{
		public static StringBuilder InvokeStatic() { return new StringBuilder(); }
	}

	internal static class InternalSelfRef04
	{
		public static string InvokeStatic(ref byte value, string format) { return value.ToString(format); }
	}

	internal static class HexFormatter
	{
		public static string InvokeInstance(string text) { return text.ToLower(); }
	}

	internal static class SingletonHolder0402
	{
		public static StringBuilder InvokeInstance(StringBuilder builder, string text) { return builder.Append(text); }
	}

	internal static class SilverArchHolder
	{
		public static string InvokeInstance(StringBuilder builder) { return builder.ToString(); }
	}

	internal static class Resolver
	{
		public static bool InvokeStatic(string host, ref IPAddress address) { return IPAddress.TryParse(host, out address); }
	}

	internal static class SingletonHolder066
	{
		public static IPHostEntry InvokeStatic(string host) { return Dns.GetHostEntry(host); }
	}

	internal static class SingletonHolder0112
	{
		public static IPAddress[] InvokeInstance(IPHostEntry entry) { return entry.AddressList; }
	}

	internal static class AddressInspector
	{
		public static AddressFamily InvokeInstance(IPAddress address) { return address.AddressFamily; }
	}

	internal static class SingletonHolder002
	{
		public static IPEndPoint InvokeStatic(IPAddress address, int port) { return new IPEndPoint(address, port); }
	}
}
