/*
 * Hashes text with MD5 and joins the hash bytes, in order, into one string, formatting each byte
 * with a string-table format.
 */
namespace App
{

	using System.Security.Cryptography;
	using System.Text;

	public static class HashHelper
	{
		public static string ComputeMd5Hex(string text)
		{
			MD5CryptoServiceProvider md5 = NobleEchoHolder.InvokeStatic();
			// SingletonHolder1182 turns text into bytes using SingletonHolder0912's result.
			byte[] hash = SingletonHolder1182.InvokeInstance(SingletonHolder0912.InvokeStatic(), text);
			hash = ProtectedSelfRef01.InvokeInstance(md5, hash);
			StringBuilder builder = Receiver.InvokeStatic();
			byte value;
			byte[] bytes = hash;
			int index = 0;
			while (index < bytes.Length)
			{
				value = bytes[index];
				StringBuilder appended = SingletonHolder0402.InvokeInstance(builder, HexFormatter.InvokeInstance(InternalSelfRef04.InvokeStatic(ref value, StringTable.GetString(27239))));
				index++;
			}
			return SilverArchHolder.InvokeInstance(builder);
		}
	}
}
