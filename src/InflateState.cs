/*
 * The inflate side of a CompressionStream: reads a zlib stream (RFC 1950) of deflate blocks
 * (RFC 1951) from the input fields and writes the data to the output fields. It keeps its place
 * between calls, so Inflate returns whenever input or output runs out and goes on at the next call.
 * Huffman codes are decoded through the tables that HuffmanTables builds.
 */
namespace App
{
	internal sealed class InflateState
	{
		private const int Ok = 0;
		private const int StreamEnd = 1;
		private const int NeedDictionary = 2;
		private const int StreamError = -2;
		private const int DataError = -3;
		private const int BufferError = -5;

		private enum Mode { Header, DictionaryId, Dictionary, Block, StoredLength, Stored, TableCounts, CodeLengthCodes, CodeLengths, Codes, Distance, Copy, Check, Done, Bad }

		// The order in which a dynamic block sends the code lengths of the code-length code.
		private static readonly int[] CodeLengthOrder = { 16, 17, 18, 0, 8, 7, 9, 6, 10, 5, 11, 4, 12, 3, 13, 2, 14, 1, 15 };

		private Mode mode;
		private bool raw;
		private int windowBits;
		private byte[] window;
		private int windowPos;
		private int windowFill;
		private ulong bitBuffer;
		private int bitCount;
		private bool lastBlock;
		private int storedLeft;
		private int literalCount;
		private int distanceCount;
		private int codeLengthCount;
		private int lengthIndex;
		private readonly int[] lengths = new int[320];
		private readonly int[] table = new int[HuffmanTables.MaxTableEntries * 3];
		private int[] literalTree;
		private int literalStart;
		private int literalBits;
		private int[] distanceTree;
		private int distanceStart;
		private int distanceBits;
		private int copyLength;
		private int copyDistance;
		private int checkFrom;

		/// <summary>
		/// A negative windowBits reads raw deflate data, with no header and no check.
		/// </summary>
		internal int InitializeInflate(CompressionStream cs, int windowBits, int maxBits)
		{
			raw = windowBits < 0;
			this.windowBits = raw ? -windowBits : windowBits;
			if (this.windowBits < 8 || this.windowBits > maxBits)
				return StreamError;
			window = new byte[1 << this.windowBits];
			mode = Mode.Header;
			cs.checksum = 1;
			cs.Message = null;
			return Ok;
		}

		internal int Inflate(CompressionStream cs, int flush)
		{
			if (window == null)
				return StreamError;
			checkFrom = cs.outPos;
			long inBefore = cs.totalIn;
			long outBefore = cs.totalOut;
			int result = Run(cs);
			UpdateCheck(cs);
			if (result == Ok && cs.totalIn == inBefore && cs.totalOut == outBefore)
				return BufferError;
			return result;
		}

		internal int InflateEnd()
		{
			window = null;
			return Ok;
		}

		/// <summary>
		/// Skips input up to a flush point: the empty stored block that a sync or full flush
		/// writes, whose LEN and NLEN fields are first and second (0 and 0xFFFF). Decoding goes on
		/// with the block after it. Returns DataError while the input holds no such point.
		/// </summary>
		internal int InflateSync(CompressionStream cs, int first, int second)
		{
			if (window == null)
				return StreamError;
			uint marker = (uint)((first & 0xFF) << 24 | (first & 0xFF00) << 8 | (second & 0xFF) << 8 | (second >> 8 & 0xFF));
			bitBuffer = 0;
			bitCount = 0;
			uint recent = 0;
			int seen = 0;
			while (seen < 4 || recent != marker)
			{
				if (cs.inAvail == 0)
					return DataError;
				recent = recent << 8 | cs.inputBuffer[cs.inPos++];
				cs.inAvail--;
				cs.totalIn++;
				seen++;
			}
			lastBlock = false;
			mode = Mode.Block;
			return Ok;
		}

		/// <summary>
		/// Takes the dictionary that a stream with a preset dictionary asks for (Inflate returned
		/// NeedDictionary), or, for raw data, at any time.
		/// </summary>
		internal int InflateSetDictionary(CompressionStream cs, byte[] dictionary, int length)
		{
			if (window == null || !(raw || mode == Mode.Dictionary))
				return StreamError;
			if (!raw && cs.checksumTracker.Update(1, dictionary, 0, length) != cs.checksum)
				return DataError;
			for (int index = 0; index < length; index++)
				Remember(dictionary[index]);
			if (!raw)
			{
				cs.checksum = 1;
				mode = Mode.Block;
			}
			return Ok;
		}

		private int Run(CompressionStream cs)
		{
			int size;
			int index;
			int result;
			while (true)
			{
				switch (mode)
				{
					case Mode.Header:
						if (raw)
						{
							mode = Mode.Block;
							break;
						}
						if (!Need(cs, 16))
							return Ok;
						int method = Bits(8);
						int flags = (int)(bitBuffer >> 8 & 0xFF);
						if ((method & 15) != 8 || (method >> 4) + 8 > windowBits || (method << 8 | flags) % 31 != 0)
							return Fail(cs, "invalid zlib header");
						Drop(16);
						mode = (flags & 32) != 0 ? Mode.DictionaryId : Mode.Block;
						break;
					case Mode.DictionaryId:
						if (!Need(cs, 32))
							return Ok;
						cs.checksum = ReadBigEndian();
						mode = Mode.Dictionary;
						return NeedDictionary;
					case Mode.Dictionary:
						return NeedDictionary;
					case Mode.Block:
						if (lastBlock)
						{
							mode = Mode.Check;
							break;
						}
						if (!Need(cs, 3))
							return Ok;
						lastBlock = Bits(1) == 1;
						int type = Bits(3) >> 1;
						Drop(3);
						if (type == 0)
						{
							Drop(bitCount & 7);
							mode = Mode.StoredLength;
						}
						else if (type == 1)
						{
							int[] bits = new int[1];
							int[] distance = new int[1];
							int[][] literalTable = new int[1][];
							int[][] distanceTable = new int[1][];
							HuffmanTables.GetFixedTables(bits, distance, literalTable, distanceTable, cs);
							SetTrees(literalTable[0], 0, bits[0], distanceTable[0], 0, distance[0]);
						}
						else if (type == 2)
							mode = Mode.TableCounts;
						else
							return Fail(cs, "invalid block type");
						break;
					case Mode.StoredLength:
						if (!Need(cs, 32))
							return Ok;
						storedLeft = Bits(16);
						if (storedLeft != (int)(~bitBuffer >> 16 & 0xFFFF))
							return Fail(cs, "invalid stored block lengths");
						Drop(32);
						mode = Mode.Stored;
						break;
					case Mode.Stored:
						for (; storedLeft > 0; storedLeft--)
						{
							if (!Need(cs, 8) || !Put(cs, (byte)Bits(8)))
								return Ok;
							Drop(8);
						}
						mode = Mode.Block;
						break;
					case Mode.TableCounts:
						if (!Need(cs, 14))
							return Ok;
						literalCount = Bits(5) + 257;
						distanceCount = (Bits(10) >> 5) + 1;
						codeLengthCount = (Bits(14) >> 10) + 4;
						Drop(14);
						if (literalCount > 286 || distanceCount > 30)
							return Fail(cs, "too many length or distance symbols");
						lengthIndex = 0;
						mode = Mode.CodeLengthCodes;
						break;
					case Mode.CodeLengthCodes:
						for (; lengthIndex < codeLengthCount; lengthIndex++)
						{
							if (!Need(cs, 3))
								return Ok;
							lengths[CodeLengthOrder[lengthIndex]] = Bits(3);
							Drop(3);
						}
						for (; lengthIndex < 19; lengthIndex++)
							lengths[CodeLengthOrder[lengthIndex]] = 0;
						int[] codeBits = { 7 };
						int[] codeStart = new int[1];
						result = HuffmanTables.BuildCodeLengthTable(lengths, codeBits, codeStart, table, cs);
						if (result != Ok)
							return Stop(result);
						SetTrees(table, codeStart[0], codeBits[0], null, 0, 0);
						mode = Mode.CodeLengths;
						lengthIndex = 0;
						break;
					case Mode.CodeLengths:
						while (lengthIndex < literalCount + distanceCount)
						{
							if ((index = Lookup(cs, literalTree, literalStart, literalBits, out size)) < 0)
								return Ok;
							int symbol = literalTree[index * 3 + 2];
							if (literalTree[index * 3] != 0)
								return Fail(cs, "invalid code length code");
							if (symbol < 16)
							{
								Drop(size);
								lengths[lengthIndex++] = symbol;
								continue;
							}
							int extra = symbol == 16 ? 2 : symbol == 17 ? 3 : 7;
							if (!Need(cs, size + extra))
								return Ok;
							Drop(size);
							int repeat = (symbol == 18 ? 11 : 3) + Bits(extra);
							Drop(extra);
							if ((symbol == 16 && lengthIndex == 0) || lengthIndex + repeat > literalCount + distanceCount)
								return Fail(cs, "invalid code length repeat");
							int value = symbol == 16 ? lengths[lengthIndex - 1] : 0;
							while (repeat-- > 0)
								lengths[lengthIndex++] = value;
						}
						if (lengths[256] == 0)
							return Fail(cs, "missing end-of-block code");
						int[] literal = { 9 };
						int[] distanceWidth = { 6 };
						int[] literalFirst = new int[1];
						int[] distanceFirst = new int[1];
						result = HuffmanTables.BuildLiteralDistanceTables(literalCount, distanceCount, lengths, literal, distanceWidth, literalFirst, distanceFirst, table, cs);
						if (result != Ok)
							return Stop(result);
						SetTrees(table, literalFirst[0], literal[0], table, distanceFirst[0], distanceWidth[0]);
						break;
					case Mode.Codes:
						if ((index = Lookup(cs, literalTree, literalStart, literalBits, out size)) < 0)
							return Ok;
						int operation = literalTree[index * 3];
						if (operation == 0)
						{
							if (!Put(cs, (byte)literalTree[index * 3 + 2]))
								return Ok;
							Drop(size);
						}
						else if ((operation & 32) != 0)
						{
							Drop(size);
							mode = Mode.Block;
						}
						else if ((operation & 16) == 0)
							return Fail(cs, "invalid literal/length code");
						else
						{
							if (!Need(cs, size + (operation & 15)))
								return Ok;
							Drop(size);
							copyLength = literalTree[index * 3 + 2] + Bits(operation & 15);
							Drop(operation & 15);
							mode = Mode.Distance;
						}
						break;
					case Mode.Distance:
						if (distanceStart < 0)
							return Fail(cs, "invalid distance code");
						if ((index = Lookup(cs, distanceTree, distanceStart, distanceBits, out size)) < 0)
							return Ok;
						operation = distanceTree[index * 3];
						if ((operation & 16) == 0)
							return Fail(cs, "invalid distance code");
						if (!Need(cs, size + (operation & 15)))
							return Ok;
						Drop(size);
						copyDistance = distanceTree[index * 3 + 2] + Bits(operation & 15);
						Drop(operation & 15);
						if (copyDistance > windowFill)
							return Fail(cs, "invalid distance too far back");
						mode = Mode.Copy;
						break;
					case Mode.Copy:
						for (; copyLength > 0; copyLength--)
						{
							if (!Put(cs, window[(windowPos - copyDistance) & (window.Length - 1)]))
								return Ok;
						}
						mode = Mode.Codes;
						break;
					case Mode.Check:
						UpdateCheck(cs);
						if (!raw)
						{
							Drop(bitCount & 7);
							if (!Need(cs, 32))
								return Ok;
							if (ReadBigEndian() != cs.checksum)
								return Fail(cs, "incorrect data check");
						}
						mode = Mode.Done;
						break;
					case Mode.Done:
						return StreamEnd;
					default:
						return DataError;
				}
			}
		}

		private void SetTrees(int[] literals, int literalFirst, int literalWidth, int[] distances, int distanceFirst, int distanceWidth)
		{
			literalTree = literals;
			literalStart = literalFirst;
			literalBits = literalWidth;
			distanceTree = distances;
			distanceStart = distanceFirst;
			distanceBits = distanceWidth;
			mode = Mode.Codes;
		}

		/// <summary>
		/// Finds the table entry of the next code, taking more input while too few bits are at
		/// hand, and gives its index and the bits it spans without dropping them; -1 when input
		/// runs out first. A link entry (an operation below 16 other than 0) spans the bits of its
		/// table and points, relative to itself, at a sub-table indexed by the next bits.
		/// </summary>
		private int Lookup(CompressionStream cs, int[] tree, int start, int bits, out int size)
		{
			while (true)
			{
				int index = start + (int)(bitBuffer & (ulong)((1 << bits) - 1));
				size = 0;
				while (size + tree[index * 3 + 1] <= bitCount)
				{
					int operation = tree[index * 3];
					size += tree[index * 3 + 1];
					if (operation == 0 || (operation & 64) != 0)
						return index;
					index += tree[index * 3 + 2] + (int)(bitBuffer >> size & (ulong)((1 << operation) - 1));
				}
				if (!Need(cs, bitCount + 8))
					return -1;
			}
		}

		private bool Need(CompressionStream cs, int count)
		{
			while (bitCount < count)
			{
				if (cs.inAvail == 0)
					return false;
				bitBuffer |= (ulong)cs.inputBuffer[cs.inPos++] << bitCount;
				cs.inAvail--;
				cs.totalIn++;
				bitCount += 8;
			}
			return true;
		}

		private int Bits(int count)
		{
			return (int)(bitBuffer & (((ulong)1 << count) - 1));
		}

		private void Drop(int count)
		{
			bitBuffer >>= count;
			bitCount -= count;
		}

		private long ReadBigEndian()
		{
			long value = (long)(bitBuffer & 0xFF) << 24 | (long)(bitBuffer >> 8 & 0xFF) << 16 | (long)(bitBuffer >> 16 & 0xFF) << 8 | (long)(bitBuffer >> 24 & 0xFF);
			Drop(32);
			return value;
		}

		private bool Put(CompressionStream cs, byte value)
		{
			if (cs.outAvail == 0)
				return false;
			cs.outputBuffer[cs.outPos++] = value;
			cs.outAvail--;
			cs.totalOut++;
			Remember(value);
			return true;
		}

		private void Remember(byte value)
		{
			window[windowPos] = value;
			windowPos = (windowPos + 1) & (window.Length - 1);
			if (windowFill < window.Length)
				windowFill++;
		}

		private void UpdateCheck(CompressionStream cs)
		{
			if (!raw)
				cs.checksum = cs.checksumTracker.Update(cs.checksum, cs.outputBuffer, checkFrom, cs.outPos - checkFrom);
			checkFrom = cs.outPos;
		}

		private int Fail(CompressionStream cs, string message)
		{
			cs.Message = message;
			return Stop(DataError);
		}

		private int Stop(int result)
		{
			mode = Mode.Bad;
			return result;
		}
	}
}
