using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace App.Tests
{
	public class CompressionTests
	{
		private const int Ok = 0;
		private const int StreamEnd = 1;
		private const int DataError = -3;
		private const int Finish = 4;
		private readonly StreamCompressor compressor = new StreamCompressor();

		/// <summary>
		/// About 200 KB: runs of random bytes between runs of repeated words, near and far.
		/// </summary>
		private static byte[] Mixed()
		{
			Random random = new Random(1);
			MemoryStream data = new MemoryStream();
			byte[] noise = new byte[300];
			while (data.Length < 200000)
			{
				random.NextBytes(noise);
				data.Write(noise, 0, random.Next(noise.Length));
				byte[] words = Encoding.UTF8.GetBytes("stream " + random.Next(50) + " ");
				for (int repeat = random.Next(1, 40); repeat > 0; repeat--)
					data.Write(words, 0, words.Length);
			}
			return data.ToArray();
		}

		/// <summary>
		/// Runs Python's zlib module, the standard zlib: gives the bytes of the expression, in
		/// which data stands for the input.
		/// </summary>
		private static byte[] Zlib(string expression, byte[] input)
		{
			string source = Path.GetTempFileName();
			string target = Path.GetTempFileName();
			File.WriteAllBytes(source, input);
			ProcessStartInfo start = new ProcessStartInfo("python3", "-c \"import sys, zlib; data = open(sys.argv[1], 'rb').read(); open(sys.argv[2], 'wb').write(" + expression + ")\" " + source + " " + target) { UseShellExecute = false };
			using (Process process = Process.Start(start))
			{
				process.WaitForExit();
				Assert.Equal(0, process.ExitCode);
			}
			return File.ReadAllBytes(target);
		}

		[Fact]
		public void StreamCompressorRoundTripsAtBothLevels()
		{
			foreach (byte[] data in new[] { new byte[0], Encoding.UTF8.GetBytes("a short text, a short text"), Mixed() })
			{
				Assert.Equal(data, compressor.Decompress(compressor.CompressMaximum(data)));
				Assert.Equal(data, compressor.Decompress(compressor.CompressFast(data)));
			}
		}

		[Fact]
		public void CompressMaximumIsReadByZlib()
		{
			byte[] data = Mixed();
			byte[] compressed = compressor.CompressMaximum(data);
			Assert.True(compressed.Length < data.Length / 2);
			Assert.Equal(data, Zlib("zlib.decompress(data)", compressed));
		}

		[Theory]
		[InlineData(9, 200000)]
		[InlineData(9, 40)]
		[InlineData(0, 70000)]
		public void DecompressReadsZlibStreamsOfEachBlockType(int level, int size)
		{
			byte[] data = new byte[size];
			Array.Copy(Mixed(), data, size);
			Assert.Equal(data, compressor.Decompress(Zlib("zlib.compress(data, " + level + ")", data)));
		}

		[Fact]
		public void CompressionStreamWorksWithAFewBytesOfOutputPerCall()
		{
			byte[] data = Mixed();
			CompressionStream stream = new CompressionStream();
			Assert.Equal(Ok, stream.Initialize(6));
			stream.inputBuffer = data;
			stream.inAvail = data.Length;
			MemoryStream compressed = new MemoryStream();
			byte[] output = new byte[3];
			int result;
			do
			{
				stream.outputBuffer = output;
				stream.outPos = 0;
				stream.outAvail = output.Length;
				result = stream.Deflate(Finish);
				compressed.Write(output, 0, stream.outPos);
			}
			while (result == Ok);
			Assert.Equal(StreamEnd, result);
			Assert.Equal(Ok, stream.DeflateEnd());

			Assert.Equal(Ok, stream.InitializeInflate(15));
			stream.inputBuffer = compressed.ToArray();
			stream.inPos = 0;
			stream.inAvail = stream.inputBuffer.Length;
			MemoryStream inflated = new MemoryStream();
			do
			{
				stream.outputBuffer = output;
				stream.outPos = 0;
				stream.outAvail = output.Length;
				result = stream.Inflate(0);
				inflated.Write(output, 0, stream.outPos);
			}
			while (result == Ok);
			Assert.Equal(StreamEnd, result);
			Assert.Equal(Ok, stream.InflateEnd());
			Assert.Equal(data, inflated.ToArray());
			Assert.Equal(-2, stream.Inflate(0));
			Assert.Equal(Ok, stream.Initialize());
			stream.outputBuffer = output;
			stream.outPos = 0;
			stream.outAvail = 2;
			stream.Deflate(0);
			Assert.Equal(new byte[] { 0x78, 0x9C }, output.Take(2));
		}

		private static CompressionStream Inflater(byte[] input, int windowBits, byte[] output)
		{
			CompressionStream stream = new CompressionStream();
			Assert.Equal(Ok, stream.InitializeInflate(windowBits));
			stream.inputBuffer = input;
			stream.inAvail = input.Length;
			stream.outputBuffer = output;
			stream.outAvail = output.Length;
			return stream;
		}

		[Fact]
		public void InflateAsksForAPresetDictionaryAndChecksIt()
		{
			byte[] data = Encoding.UTF8.GetBytes("a dictionary of words: " + string.Join(" ", new[] { "stream", "block", "window", "code", "stream block" }));
			byte[] output = new byte[data.Length];
			CompressionStream stream = Inflater(Zlib("(lambda c: c.compress(data) + c.flush())(zlib.compressobj(9, zlib.DEFLATED, 15, 9, 0, data[23:]))", data), 15, output);
			Assert.Equal(2, stream.Inflate(0));
			byte[] dictionary = new byte[data.Length - 23];
			Array.Copy(data, 23, dictionary, 0, dictionary.Length);
			Assert.Equal(DataError, stream.InflateSetDictionary(dictionary, dictionary.Length - 1));
			Assert.Equal(Ok, stream.InflateSetDictionary(dictionary, dictionary.Length));
			Assert.Equal(StreamEnd, stream.Inflate(0));
			Assert.Equal(data, output);
		}

		[Fact]
		public void InflateSyncSkipsToTheNextFlushPoint()
		{
			byte[] data = Mixed();
			byte[] output = new byte[data.Length - 5000];
			CompressionStream stream = Inflater(Zlib("(lambda c: c.compress(data[:5000]) + c.flush(zlib.Z_FULL_FLUSH) + c.compress(data[5000:]) + c.flush())(zlib.compressobj(9, zlib.DEFLATED, -15))", data), -15, output);
			stream.inPos = 100;
			stream.inAvail -= 100;
			Assert.Equal(Ok, stream.InflateSync(0, 0xFFFF));
			Assert.Equal(StreamEnd, stream.Inflate(0));
			Assert.Equal(output.Length, stream.outPos);
			Assert.Equal(data.Skip(5000), output);
			Assert.Equal(DataError, Inflater(new byte[] { 1, 2, 3 }, -15, output).InflateSync(0, 0xFFFF));
		}

		[Fact]
		public void DeflateWriteAndFlushCodeTheBytesHandedOver()
		{
			byte[] data = Mixed();
			CompressionStream stream = new CompressionStream();
			stream.Initialize(9);
			stream.outputBuffer = new byte[data.Length];
			stream.outAvail = data.Length;
			Assert.Equal(Ok, stream.DeflateWrite(data, 100000));
			Assert.Equal(Ok, stream.Flush());
			Assert.Equal(StreamEnd, stream.Deflate(Finish));
			Assert.Equal(data.Take(100000), compressor.Decompress(stream.outputBuffer.Take(stream.outPos).ToArray()));
		}

		[Theory]
		[InlineData(0, 0x79)]
		[InlineData(-1, 0x01)]
		[InlineData(2, 0xFF)]
		[InlineData(20, 0xFF)]
		public void CorruptInputGivesDataErrorAndAMessage(int index, int value)
		{
			byte[] data = compressor.CompressMaximum(Mixed());
			data[index < 0 ? data.Length + index : index] ^= (byte)value;
			CompressionStream stream = new CompressionStream();
			stream.InitializeInflate(15);
			stream.inputBuffer = data;
			stream.inAvail = data.Length;
			stream.outputBuffer = new byte[300000];
			stream.outAvail = stream.outputBuffer.Length;
			Assert.Equal(DataError, stream.Inflate(0));
			Assert.NotNull(stream.Message);
			Assert.Throws<InvalidDataException>(() => compressor.Decompress(data));
		}
	}
}
