/*
 * The deflate side of a CompressionStream. The framework's DeflateStream codes the blocks; this class
 * adds the zlib header (RFC 1950) and the Adler-32 trailer. Input is taken and output handed on
 * through the CompressionStream's two helpers; coded bytes wait in the pending buffer until the
 * caller's output has room for them.
 */
namespace App
{
	using System;
	using System.IO;
	using System.IO.Compression;

	internal sealed class DeflateState
	{
		private const int Ok = 0;
		private const int StreamEnd = 1;
		private const int NoFlush = 0;
		private const int SyncFlush = 2;
		private const int Finish = 4;

		internal byte[] pendingBuffer = new byte[0];
		internal int pending;
		internal int pendingOut;
		internal int noHeader;
		private MemoryStream coded;
		private DeflateStream coder;
		private bool empty = true;

		internal int Initialize(CompressionStream cs, int level)
		{
			coded = new MemoryStream();
			coder = new DeflateStream(coded, level == 0 ? CompressionLevel.NoCompression : level < 6 ? CompressionLevel.Fastest : CompressionLevel.Optimal, true);
			// 32K window and deflate, the level in FLEVEL, and FCHECK making the two bytes a multiple of 31.
			int header = 0x7800 | (level < 2 ? 0 : level < 6 ? 1 : level == 6 ? 2 : 3) << 6;
			header += 31 - header % 31;
			AddPending(new byte[] { (byte)(header >> 8), (byte)header }, 2);
			cs.checksum = 1;
			return Ok;
		}

		/// <summary>
		/// Codes all the input that the caller hands in and hands on what the coder has put out. A
		/// sync or full flush asks the coder to flush too; Finish ends the stream with the trailer.
		/// Returns StreamEnd once the trailer has been handed on.
		/// </summary>
		internal int Deflate(CompressionStream cs, int flush)
		{
			if (coder != null)
			{
				byte[] input = new byte[cs.inAvail];
				int length = cs.ReadInput(input, 0, input.Length);
				coder.Write(input, 0, length);
				empty &= length == 0;
				if (flush == Finish)
				{
					coder.Dispose();
					coder = null;
					// The framework's coder writes nothing at all for no input, so an empty final
					// block stands in for it.
					if (empty)
						coded.Write(new byte[] { 3, 0 }, 0, 2);
				}
				else if (flush != NoFlush)
				{
					coder.Flush();
				}
				AddPending(coded.GetBuffer(), (int)coded.Length);
				coded.SetLength(0);
				if (coder == null)
				{
					long check = cs.checksum;
					AddPending(new byte[] { (byte)(check >> 24), (byte)(check >> 16), (byte)(check >> 8), (byte)check }, 4);
				}
			}
			cs.FlushPending();
			return coder == null && pending == 0 ? StreamEnd : Ok;
		}

		internal int DeflateEnd(CompressionStream cs)
		{
			if (coder != null)
				coder.Dispose();
			coded.Dispose();
			coder = null;
			return Ok;
		}

		internal int Flush(CompressionStream cs)
		{
			return Deflate(cs, SyncFlush);
		}

		/// <summary>
		/// Codes the first length bytes of data as if the caller had handed them in.
		/// </summary>
		internal int DeflateWrite(CompressionStream cs, byte[] data, int length)
		{
			byte[] input = cs.inputBuffer;
			int position = cs.inPos;
			int available = cs.inAvail;
			cs.inputBuffer = data;
			cs.inPos = 0;
			cs.inAvail = length;
			int result = Deflate(cs, NoFlush);
			cs.inputBuffer = input;
			cs.inPos = position;
			cs.inAvail = available;
			return result;
		}

		private void AddPending(byte[] data, int count)
		{
			if (count == 0)
				return;
			byte[] merged = new byte[pending + count];
			Array.Copy(pendingBuffer, pendingOut, merged, 0, pending);
			Array.Copy(data, 0, merged, pending, count);
			pendingBuffer = merged;
			pendingOut = 0;
			pending = merged.Length;
		}
	}
}
