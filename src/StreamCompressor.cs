/*
 * Compresses and decompresses byte arrays entirely in memory. Compression goes through
 * CompressionStream with CopyStream, and decompression goes through DeflateBinaryReader.
 */
namespace App
{
	using System.IO;

	internal sealed class StreamCompressor
	{
		/// <summary>
		/// Copies in chunks of up to 2000 bytes and stops at the first read that returns zero or
		/// less. GoldGateHolder runs on target after each write.
		/// </summary>
		public static void CopyStream(Stream source, Stream target)
		{
			byte[] buffer = new byte[2000];
			int read;
			while ((read = SingletonHolder0342.InvokeInstance(source, buffer, 0, 2000)) > 0)
			{
				SingletonHolder144.InvokeInstance(target, buffer, 0, read);
				GoldGateHolder.InvokeInstance(target);
			}
		}

		public byte[] CompressMaximum(byte[] data)
		{
			MemoryStream input = SingletonHolder039.InvokeStatic(data);
			MemoryStream output = Ticker.InvokeStatic();
			// Differs from CompressFast only in passing 9 instead of 1.
			global::CompressionStream compressor = new global::CompressionStream(output, 9);
			try
			{
				CopyStream(input, compressor);
			}
			finally
			{
				// Runs even when copying throws, and always before output is read.
				SingletonHolder005.InvokeInstance(compressor);
			}

			return MemoryStreamToArray.InvokeInstance(output);
		}

		public byte[] CompressFast(byte[] data)
		{
			MemoryStream input = SingletonHolder039.InvokeStatic(data);
			MemoryStream output = Ticker.InvokeStatic();
			global::CompressionStream compressor = new global::CompressionStream(output, 1);
			try
			{
				CopyStream(input, compressor);
			}
			finally
			{
				SingletonHolder005.InvokeInstance(compressor);
			}

			return MemoryStreamToArray.InvokeInstance(output);
		}

		public byte[] Decompress(byte[] data)
		{
			int value = 0;
			int endOfStream = -1;
			MemoryStream input = SingletonHolder039.InvokeStatic(data);
			MemoryStream output = Ticker.InvokeStatic();
			DeflateBinaryReader reader = new DeflateBinaryReader(input);
			// Reads one value at a time until -1 and writes each value as a byte.
			while (!(endOfStream == (value = SilverGateHolder.InvokeInstance(reader))))
			{
				byte current = (byte)value;
				BrassFernHolder.InvokeInstance(output, current);
			}

			ProtectedSelfRef23.InvokeInstance(reader);
			SingletonHolder005.InvokeInstance(output);
			return MemoryStreamToArray.InvokeInstance(output);
		}
		public StreamCompressor()
		{
		}
	}
}
