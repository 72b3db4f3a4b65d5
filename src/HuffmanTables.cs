/*
 * Builds multi-level Huffman lookup tables from per-symbol code lengths. BuildHuffmanTable does
 * the work. The two wrappers pass the symbol counts and the base and extra-bit tables, and set a
 * message on the CompressionStream when building fails. Each entry is three ints, so slot indexes
 * are multiplied by three. Literal and distance tables share one table array and one used counter.
 */
namespace App
{
	internal sealed class HuffmanTables
	{
		internal const int MaxTableEntries = 1440;
		private const int ResultOk = 0;
		private const int ResultStreamEnd = 1;
		private const int ResultNeedDictionary = 2;
		private const int ResultError = -1;
		private const int ResultStreamError = -2;
		private const int ResultDataError = -3;
		private const int ResultMemoryError = -4;
		private const int ResultBufferError = -5;
		private const int ResultVersionError = -6;
		internal const int LiteralTreeBits = 9;
		internal const int DistanceTreeBits = 5;
		internal const int MaxCodeLength = 15;
		internal static readonly int[] FixedLiteralCodes;
		internal static readonly int[] FixedDistanceCodes;
		internal static readonly int[] LengthBaseTable;
		internal static readonly int[] LengthExtraBits;
		internal static readonly int[] DistanceBaseTable;
		internal static readonly int[] DistanceExtraBits;

		/// <summary>
		/// Returns 0 when complete. Returns -3 when the lengths over-subscribe the code space or
		/// when the table would pass MaxTableEntries. Returns -5 when the code is incomplete.
		/// One-element arrays act as out parameters: lookupBits carries the requested root width in
		/// and the chosen width out, and tableStart gets the first slot of the root table.
		/// </summary>
		internal static int BuildHuffmanTable(int[] codeLengths, int offset, int count, int simpleCount, int[] baseValues, int[] extraBits, int[] tableStart, int[] lookupBits, int[] table, int[] used, int[] values)
		{
			int[] lengthCounts = new int[16];
			int[] entry = new int[3];
			int[] tableStack = new int[MaxCodeLength];
			int[] offsets = new int[16];

			int valueIndex = 0;
			// Counts symbols per code length; the do-while reads before it tests, so count must be
			// at least 1.
			int code = count;
			do
			{
				lengthCounts[codeLengths[offset + valueIndex]]++;
				valueIndex++;
				code--;
			}
			while (code != 0);

			// When every length is zero there are no codes: tableStart becomes -1 and the width 0,
			// and the build succeeds.
			if (lengthCounts[0] == count)
			{
				tableStart[0] = -1;
				lookupBits[0] = 0;
				return ResultOk;
			}

			// The root width is the requested bits, raised to the shortest length and lowered to
			// the longest.
			int bits = lookupBits[0];
			int work;
			for (work = 1; work <= MaxCodeLength; work++)
			{
				if (lengthCounts[work] != 0)
				{
					break;
				}
			}

			int length = work;
			if (bits < work)
			{
				bits = work;
			}

			for (code = MaxCodeLength; code != 0; code--)
			{
				if (lengthCounts[code] != 0)
				{
					break;
				}
			}

			int maxLength = code;
			if (bits > code)
			{
				bits = code;
			}

			lookupBits[0] = bits;

			// For lengths {2,1,3,3}, dummyCodes goes 2-1=1, doubles to 2-1=1, then doubles to
			// 2-2=0, so the code is complete; a negative value means over-subscribed.
			int dummyCodes = 1 << work;
			for (; work < code; work++, dummyCodes <<= 1)
			{
				if ((dummyCodes -= lengthCounts[work]) < 0)
				{
					return ResultDataError;
				}
			}

			if ((dummyCodes -= lengthCounts[code]) < 0)
			{
				return ResultDataError;
			}

			// Leftover codes count as extra longest-length codes, so the fill loop also writes
			// entries for them.
			lengthCounts[code] += dummyCodes;

			// offsets[n] is where length-n symbols start in values; in the example this gives
			// 0,1,2.
			offsets[1] = work = 0;
			valueIndex = 1;
			int offsetIndex = 2;
			while (--code != 0)
			{
				offsets[offsetIndex] = work += lengthCounts[valueIndex];
				offsetIndex++;
				valueIndex++;
			}

			// Sorts symbols by length and skips zero lengths; the example yields 1,0,2,3.
			code = 0;
			valueIndex = 0;
			do
			{
				if ((work = codeLengths[offset + valueIndex]) != 0)
				{
					values[offsets[work]++] = code;
				}
				valueIndex++;
			}
			while (++code < count);

			// count becomes the number of symbols that have a code, which is 4 in the example.
			count = offsets[maxLength];

			offsets[0] = code = 0;
			valueIndex = 0;
			int level = -1;
			int skippedBits = -bits;
			tableStack[0] = 0;
			int tableBase = 0;
			int tableSize = 0;

			// code holds the current code bit-reversed, and skippedBits holds the low bits that
			// parent tables consume.
			for (; length <= maxLength; length++)
			{
				int codesLeft = lengthCounts[length];
				while (codesLeft-- != 0)
				{
					int fill;
					// A code longer than the current level opens a sub-table, sized to fit the
					// remaining codes but at most bits wide.
					while (length > skippedBits + bits)
					{
						level++;
						skippedBits += bits;
						tableSize = maxLength - skippedBits;
						tableSize = tableSize > bits ? bits : tableSize;
						if ((fill = 1 << (work = length - skippedBits)) > codesLeft + 1)
						{
							fill -= codesLeft + 1;
							offsetIndex = length;
							if (work < tableSize)
							{
								while (++work < tableSize)
								{
									if ((fill <<= 1) <= lengthCounts[++offsetIndex])
									{
										break;
									}
									fill -= lengthCounts[offsetIndex];
								}
							}
						}

						tableSize = 1 << work;
						if (used[0] + tableSize > MaxTableEntries)
						{
							return ResultDataError;
						}

						tableStack[level] = tableBase = used[0];
						used[0] += tableSize;
						// A sub-table is linked from its parent slot, chosen by the low bits of
						// code; for the root, only tableStart is set.
						if (level != 0)
						{
							offsets[level] = code;
							entry[0] = (byte)work;
							entry[1] = (byte)bits;
							work = NumericHelper.ShiftRight(code, skippedBits - bits);
							entry[2] = tableBase - tableStack[level - 1] - work;
							System.Array.Copy(entry, 0, table, (tableStack[level - 1] + work) * 3, 3);
						}
						else
						{
							tableStart[0] = tableBase;
						}
					}

					// Operation: 192 after the last symbol, 0 below 256, 96 for other direct
					// symbols, otherwise 80 plus the extra-bit count, with the base value.
					entry[1] = (byte)(length - skippedBits);
					if (valueIndex >= count)
					{
						entry[0] = 192;
					}
					else if (values[valueIndex] < simpleCount)
					{
						entry[0] = (byte)(values[valueIndex] < 256 ? 0 : 96);
						entry[2] = values[valueIndex++];
					}
					else
					{
						entry[0] = (byte)(extraBits[values[valueIndex] - simpleCount] + 16 + 64);
						entry[2] = baseValues[values[valueIndex++] - simpleCount];
					}

					// Because code is reversed, the entry repeats every 2^(length-skippedBits)
					// slots.
					fill = 1 << (length - skippedBits);
					for (work = NumericHelper.ShiftRight(code, skippedBits); work < tableSize; work += fill)
					{
						System.Array.Copy(entry, 0, table, (tableBase + work) * 3, 3);
					}

					// Adds one to code in reversed bit order.
					for (work = 1 << (length - 1); (code & work) != 0; work = NumericHelper.ShiftRight(work, 1))
					{
						code ^= work;
					}

					code ^= work;

					// Steps back to the parent tables whose prefix no longer matches.
					int mask = (1 << skippedBits) - 1;
					while ((code & mask) != offsets[level])
					{
						level--;
						skippedBits -= bits;
						mask = (1 << skippedBits) - 1;
					}
				}
			}

			return dummyCodes != 0 && maxLength != 1 ? ResultBufferError : ResultOk;
		}

		/// <summary>
		/// All 19 code-length symbols are stored directly. A -5 result or a zero width becomes -3.
		/// </summary>
		internal static int BuildCodeLengthTable(int[] codeLengths, int[] lookupBits, int[] tableStart, int[] table, CompressionStream stream)
		{
			int result;
			int[] used = new int[1];
			int[] values = new int[19];
			result = BuildHuffmanTable(codeLengths, 0, 19, 19, null, null, tableStart, lookupBits, table, used, values);
			if (result == ResultDataError)
			{
				stream.Message = StringTable.GetString(26760);
			}
			else if (result == ResultBufferError || lookupBits[0] == 0)
			{
				stream.Message = StringTable.GetString(26839);
				result = ResultDataError;
			}

			return result;
		}

		internal static int BuildLiteralDistanceTables(int literalCount, int distanceCount, int[] codeLengths, int[] literalBits, int[] distanceBits, int[] literalTable, int[] distanceTable, int[] table, CompressionStream stream)
		{
			int result;
			int[] used = new int[1];
			int[] values = new int[288];
			// Symbols 0 to 256 are stored directly; 257 and above use LengthBaseTable and
			// LengthExtraBits.
			result = BuildHuffmanTable(codeLengths, 0, literalCount, 257, LengthBaseTable, LengthExtraBits, literalTable, literalBits, table, used, values);
			if (!(result == ResultOk && literalBits[0] != 0))
			{
				if (result == ResultDataError)
				{
					stream.Message = StringTable.GetString(26910);
				}
				else if (result != ResultMemoryError)
				{
					stream.Message = StringTable.GetString(26979);
					result = ResultDataError;
				}
				return result;
			}

			// Distance lengths follow the literal lengths in codeLengths, so the distance tables
			// land after the literal tables. A zero width is allowed only when literalCount is at
			// most 257.
			result = BuildHuffmanTable(codeLengths, literalCount, distanceCount, 0, DistanceBaseTable, DistanceExtraBits, distanceTable, distanceBits, table, used, values);
			if (!(result == ResultOk && (distanceBits[0] != 0 || literalCount <= 257)))
			{
				if (result == ResultDataError)
				{
					stream.Message = StringTable.GetString(27040);
				}
				else if (result == ResultBufferError)
				{
					stream.Message = StringTable.GetString(27097);
					result = ResultDataError;
				}
				else if (result != ResultMemoryError)
				{
					stream.Message = StringTable.GetString(27146);
					result = ResultDataError;
				}
				return result;
			}

			return ResultOk;
		}

		/// <summary>
		/// Always succeeds and ignores stream; every caller gets the same static arrays.
		/// </summary>
		internal static int GetFixedTables(int[] literalBits, int[] distanceBits, int[][] literalTable, int[][] distanceTable, CompressionStream stream)
		{
			literalBits[0] = LiteralTreeBits;
			distanceBits[0] = DistanceTreeBits;
			literalTable[0] = FixedLiteralCodes;
			distanceTable[0] = FixedDistanceCodes;
			return ResultOk;
		}

		static HuffmanTables()
		{
			// RFC 1951, 3.2.5. The two length symbols past 285 are never sent: 112 extra bits make
			// their operation 192, an invalid code.
			LengthBaseTable = new int[] { 3, 4, 5, 6, 7, 8, 9, 10, 11, 13, 15, 17, 19, 23, 27, 31, 35, 43, 51, 59, 67, 83, 99, 115, 131, 163, 195, 227, 258, 0, 0 };
			LengthExtraBits = new int[] { 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 2, 2, 2, 2, 3, 3, 3, 3, 4, 4, 4, 4, 5, 5, 5, 5, 0, 112, 112 };
			DistanceBaseTable = new int[] { 1, 2, 3, 4, 5, 7, 9, 13, 17, 25, 33, 49, 65, 97, 129, 193, 257, 385, 513, 769, 1025, 1537, 2049, 3073, 4097, 6145, 8193, 12289, 16385, 24577 };
			DistanceExtraBits = new int[] { 0, 0, 0, 0, 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 7, 7, 8, 8, 9, 9, 10, 10, 11, 11, 12, 12, 13, 13 };
			// The fixed code of RFC 1951, 3.2.6.
			int[] lengths = new int[288];
			for (int symbol = 0; symbol < 288; symbol++)
			{
				lengths[symbol] = symbol < 144 ? 8 : symbol < 256 ? 9 : symbol < 280 ? 7 : 8;
			}
			FixedLiteralCodes = BuildFixedTable(lengths, 288, 257, LengthBaseTable, LengthExtraBits, LiteralTreeBits);
			for (int symbol = 0; symbol < 30; symbol++)
			{
				lengths[symbol] = 5;
			}
			FixedDistanceCodes = BuildFixedTable(lengths, 30, 0, DistanceBaseTable, DistanceExtraBits, DistanceTreeBits);
		}

		/// <summary>
		/// The root table starts at slot 0. The fixed distance code leaves two of its 32 codes
		/// unused, so its build reports an incomplete code and fills those slots as invalid.
		/// </summary>
		private static int[] BuildFixedTable(int[] lengths, int count, int simpleCount, int[] baseValues, int[] extraBits, int bits)
		{
			int[] table = new int[MaxTableEntries * 3];
			BuildHuffmanTable(lengths, 0, count, simpleCount, baseValues, extraBits, new int[1], new int[] { bits }, table, new int[1], new int[count]);
			return table;
		}

		public HuffmanTables()
		{
		}
	}
}
