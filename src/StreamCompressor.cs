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
		/// less. target is flushed after each write.
		/// </summary>
		public static void CopyStream(Stream source, Stream target)
		{
			byte[] buffer = new byte[2000];
			int read;
			while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
			{
				target.Write(buffer, 0, read);
				target.Flush();
			}
		}

		public byte[] CompressMaximum(byte[] data)
		{
			MemoryStream input = new MemoryStream(data);
			MemoryStream output = new MemoryStream();
			// Differs from CompressFast only in passing 9 instead of 1.
			global::CompressionStream compressor = new global::CompressionStream(output, 9);
			try
			{
				CopyStream(input, compressor);
			}
			finally
			{
				// Runs even when copying throws, and always before output is read.
				compressor.Close();
			}

			return output.ToArray();
		}

		public byte[] CompressFast(byte[] data)
		{
			MemoryStream input = new MemoryStream(data);
			MemoryStream output = new MemoryStream();
			global::CompressionStream compressor = new global::CompressionStream(output, 1);
			try
			{
				CopyStream(input, compressor);
			}
			finally
			{
				compressor.Close();
			}

			return output.ToArray();
		}

		public byte[] Decompress(byte[] data)
		{
			int value = 0;
			int endOfStream = -1;
			MemoryStream input = new MemoryStream(data);
			MemoryStream output = new MemoryStream();
			DeflateBinaryReader reader = new DeflateBinaryReader(input);
			// Reads one value at a time until -1 and writes each value as a byte.
			while (!(endOfStream == (value = reader.Read())))
			{
				byte current = (byte)value;
				output.WriteByte(current);
			}

			reader.Close();
			output.Close();
			return output.ToArray();
		}
		public StreamCompressor()
		{
		}
	}
}
