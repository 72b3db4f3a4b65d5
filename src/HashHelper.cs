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
			MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
			byte[] hash = Encoding.UTF8.GetBytes(text);
			hash = md5.ComputeHash(hash);
			StringBuilder builder = new StringBuilder();
			byte value;
			byte[] bytes = hash;
			int index = 0;
			while (index < bytes.Length)
			{
				value = bytes[index];
				builder.Append(value.ToString(StringTable.GetString(27239)).ToLower());
				index++;
			}
			return builder.ToString();
		}
	}
}
