/*
 * Streams over App.CompressionStream. CompressionStream compresses what is written to it into an
 * inner stream and finishes the zlib stream when it is closed; DeflateBinaryReader reads a zlib
 * stream and gives its data one byte at a time.
 */
using System;
using System.IO;

public sealed class CompressionStream : Stream
{
	private const int Finish = 4;
	private readonly Stream output;
	private readonly App.CompressionStream deflater = new App.CompressionStream();
	private readonly byte[] chunk = new byte[4096];
	private bool finished;

	public CompressionStream(Stream output, int level)
	{
		this.output = output;
		deflater.Initialize(level);
	}

	public override void Write(byte[] buffer, int offset, int count)
	{
		deflater.inputBuffer = buffer;
		deflater.inPos = offset;
		deflater.inAvail = count;
		Pump(0);
	}

	/// <summary>
	/// Runs the deflater until it has handed on all it holds; with Finish, until the stream ends.
	/// </summary>
	private void Pump(int flush)
	{
		int result;
		do
		{
			deflater.outputBuffer = chunk;
			deflater.outPos = 0;
			deflater.outAvail = chunk.Length;
			result = deflater.Deflate(flush);
			output.Write(chunk, 0, deflater.outPos);
		}
		while (deflater.outAvail == 0 || (flush == Finish && result == 0));
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && !finished)
		{
			finished = true;
			Pump(Finish);
			deflater.DeflateEnd();
			output.Flush();
		}
		base.Dispose(disposing);
	}

	public override void Flush()
	{
		output.Flush();
	}

	public override bool CanRead { get { return false; } }

	public override bool CanSeek { get { return false; } }

	public override bool CanWrite { get { return !finished; } }

	public override long Length { get { throw new NotSupportedException(); } }

	public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }

	public override int Read(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }

	public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }

	public override void SetLength(long value) { throw new NotSupportedException(); }
}

namespace App
{
	public sealed class DeflateBinaryReader : BinaryReader
	{
		private readonly CompressionStream inflater = new CompressionStream();
		private readonly byte[] input = new byte[4096];
		private readonly byte[] single = new byte[1];
		private bool ended;

		public DeflateBinaryReader(Stream input) : base(input)
		{
			inflater.InitializeInflate(15);
			inflater.inputBuffer = this.input;
		}

		/// <summary>
		/// Gives the next byte of the data, or -1 at its end. Corrupt or cut-off data throws.
		/// </summary>
		public override int Read()
		{
			inflater.outputBuffer = single;
			inflater.outPos = 0;
			inflater.outAvail = 1;
			while (inflater.outAvail == 1 && !ended)
			{
				if (inflater.inAvail == 0)
				{
					inflater.inPos = 0;
					inflater.inAvail = BaseStream.Read(input, 0, input.Length);
				}
				int result = inflater.Inflate(0);
				if (result == 1)
					ended = true;
				else if (result != 0)
					throw new InvalidDataException(inflater.Message);
			}
			return inflater.outAvail == 0 ? single[0] : -1;
		}
	}
}
