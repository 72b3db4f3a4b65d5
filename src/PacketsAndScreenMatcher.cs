/*
 * Defines wire messages that write their fields to an AmfBuffer in a fixed order and report a
 * numeric id, plus a table of such ids and a reader for five single bytes. CardRules turns integer
 * card values into ranks. LookupStrings holds texts loaded from StringTable. ScreenMatcher
 * captures a monitor into a bitmap and searches a larger bitmap for a smaller one, either per
 * pixel with a colour tolerance or over raw bytes with an optional transparent colour; both
 * searches return NoMatch when nothing is found.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Media;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Xml.Serialization;
using Microsoft.CSharp;
using AxShockwaveFlashObjects;

namespace App
{
	/// <summary>
	/// Outgoing message: ReadFrom leaves the fields untouched. WriteTo emits Text, then a 16-bit
	/// payload length and that many bytes, then a boolean written as false.
	/// </summary>
	public sealed class StreamPacket : EncryptedMessage, IObserver, IRankedObserver
	{
		public StreamPacket()
		{
		}

		/// <summary>
		/// The parameterless constructor leaves Text and Payload null; this one sets both,
		/// defaulting to an empty string and no payload.
		/// </summary>
		public StreamPacket(string text = "", AmfBuffer payload = null)
		{
			this.Text = text;
			this.Payload = payload;
		}

		public int Id()
		{
			return 1042;
		}

		public void ReadFrom(AmfBuffer stream)
		{
		}

		public void WriteTo(AmfBuffer stream)
		{
			stream.WriteUtf(this.Text);
			bool flag = this.Payload == null;
			if (flag)
			{
				// A length of -1 marks an absent payload. A zero-length payload writes 0 and no
				// bytes, so the two cases stay distinct on the wire.
				stream.WriteShort(-1);
			}
			else
			{
				// The buffer is rewound so the whole payload is written, whatever position earlier
				// reads left it at.
				this.Payload.Seek(0L);
				stream.WriteShort((short)this.Payload.Length());
				stream.WriteBytes(this.Payload.ReadBytes((int)this.Payload.Length()));
			}
			stream.WriteBoolean(false);
		}

		public string Text;

		public AmfBuffer Payload;

		public bool IsCompressed;
	}
	public sealed class RegionInfoPacket : EncryptedMessage, IObserver, IRankedObserver
	{
		public RegionInfoPacket()
		{
		}

		/// <summary>
		/// Constructor parameters are ordered label, left, top, right, index, while the wire order
		/// in ReadFrom and WriteTo is Label, Index, Left, Top, Right.
		/// </summary>
		public RegionInfoPacket(string label, int left, int top, int right, int index)
		{
			this.Label = label;
			this.Left = left;
			this.Top = top;
			this.Right = right;
			this.Index = index;
		}

		public int Id()
		{
			return 768;
		}

		public void ReadFrom(AmfBuffer stream)
		{
			this.Label = stream.ReadUtf();
			this.Index = stream.ReadByte();
			this.Left = stream.ReadInt();
			this.Top = stream.ReadInt();
			this.Right = stream.ReadInt();
		}

		public void WriteTo(AmfBuffer stream)
		{
			stream.WriteUtf(this.Label);
			// Index goes out as a single byte, so in the default unchecked context only its low 8
			// bits survive; 300 would be sent as 44.
			stream.WriteByte((byte)this.Index);
			stream.WriteInt(this.Left);
			stream.WriteInt(this.Top);
			stream.WriteInt(this.Right);
		}

		public string Label;

		public int Index;

		public int Left;

		public int Top;

		public int Right;
	}
	/// <summary>
	/// Unlike the two messages above, this one does not derive from EncryptedMessage. Its wire
	/// order is Width, Name, Enabled, Level, which differs from the field declaration order.
	/// </summary>
	public sealed class StatusPacket : IObserver, IRankedObserver
	{
		public StatusPacket()
		{
		}

		public int Id()
		{
			return PacketIds.PacketId2048;
		}

		public void ReadFrom(AmfBuffer stream)
		{
			this.Width = stream.ReadInt();
			this.Name = stream.ReadUtf();
			this.Enabled = stream.ReadBoolean();
			this.Level = stream.ReadInt();
		}

		public void WriteTo(AmfBuffer stream)
		{
			stream.WriteInt(this.Width);
			stream.WriteUtf(this.Name);
			stream.WriteBoolean(this.Enabled);
			stream.WriteInt(this.Level);
		}

		public int Level;

		public int Width;

		public bool Enabled;

		public string Name;
	}
	/// <summary>
	/// These are static readonly fields rather than constants, so they cannot serve as case labels
	/// in a switch; callers compare against them at run time.
	/// </summary>
	internal sealed class PacketIds
	{
		public static readonly int PacketId1040 = 1040;

		public static readonly int PacketId528 = 528;

		public static readonly int PacketId12296 = 12296;

		public static readonly int PacketId12297 = 12297;

		public static readonly int PacketId12290 = 12290;

		public static readonly int PacketId12291 = 12291;

		public static readonly int PacketId12292 = 12292;

		public static readonly int PacketId12293 = 12293;

		public static readonly int PacketId12294 = 12294;

		public static readonly int PacketId12295 = 12295;

		public static readonly int PacketId816 = 816;

		public static readonly int PacketId257 = 257;

		public static readonly int PacketIdMinus255 = -255;

		public static readonly int PacketId1058A = 1058;

		public static readonly int PacketId3152 = 3152;

		public static readonly int PacketId1058B = 1058;

		public static readonly int PacketId264 = 264;

		public static readonly int PacketId2054 = 2054;

		public static readonly int PacketId2048 = 2048;

		public static readonly int PacketId2049 = 2049;

		public static readonly int PacketId2052 = 2052;

		public static readonly int PacketId2053 = 2053;

		public static readonly int PacketId2050 = 2050;

		public static readonly int PacketId2051 = 2051;

		public static readonly int PacketId2055 = 2055;

		public static readonly int PacketId1792 = 1792;

		public static readonly int PacketId544 = 544;

		public static readonly int PacketId2000 = 2000;

		public static readonly int PacketId32 = 32;

		public static readonly int PacketId512 = 512;

		public static readonly int PacketId514 = 514;

		public static readonly int PacketId515 = 515;

		public static readonly int PacketId513 = 513;

		public static readonly int PacketId938 = 938;

		public static readonly int PacketId800 = 800;

		public static readonly int PacketId1045 = 1045;

		public static readonly int PacketId2064 = 2064;

		public static readonly int PacketId2071 = 2071;

		public static readonly int PacketId2069 = 2069;

		public static readonly int PacketId2070 = 2070;

		public static readonly int PacketId2072 = 2072;

		public static readonly int PacketId2065 = 2065;

		public static readonly int PacketId2066 = 2066;

		public static readonly int PacketId2067 = 2067;

		public static readonly int PacketId2068 = 2068;

		public static readonly int PacketId1024 = 1024;

		public static readonly int PacketId1025 = 1025;
	}
	/// <summary>
	/// Fills the five fields from five consecutive bytes, in field order. It has no id and no
	/// WriteTo, so it is only ever read.
	/// </summary>
	public sealed class FiveIntPacket
	{
		public FiveIntPacket()
		{
		}

		public void ReadFrom(AmfBuffer stream)
		{
			this.First = stream.ReadByte();
			this.Second = stream.ReadByte();
			this.Third = stream.ReadByte();
			this.Fourth = stream.ReadByte();
			this.Fifth = stream.ReadByte();
		}

		public int First;

		public int Second;

		public int Third;

		public int Fourth;

		public int Fifth;
	}
	/// <summary>
	/// A card is an integer whose rank is card % 13 + 1, giving 1 to 13 for non-negative cards; 12
	/// gives 13 and 13 wraps to 1.
	/// </summary>
	internal sealed class CardRules
	{
		private static int RankCount = 13;

		/// <summary>
		/// True for ranks 11 to 13, that is cards whose value modulo 13 is 10, 11 or 12.
		/// </summary>
		public static bool IsHighRank(int card)
		{
			int num = CardRules.RankOf(card);
			return num > 10;
		}

		public static bool IsAce(int card)
		{
			return CardRules.ClampedRank(card) == 1;
		}

		/// <summary>
		/// Needs one ace plus a card counted as 10. Cards 0 and 11 give clamped ranks 1 and 10,
		/// summing to 11, so the result is true. Two aces sum to 2 and give false.
		/// </summary>
		public static bool IsPairTwentyOne(int firstCard, int secondCard)
		{
			return CardRules.ClampedRank(firstCard) + CardRules.ClampedRank(secondCard) == 11 && (CardRules.IsAce(firstCard) || CardRules.IsAce(secondCard));
		}

		/// <summary>
		/// Ranks 10 through 13 all count as 10, while ranks 1 to 9 keep their value. Because C# %
		/// keeps the sign, a negative card such as -1 yields 0.
		/// </summary>
		public static int ClampedRank(int card)
		{
			int num = card % CardRules.RankCount + 1;
			bool flag = num < 10;
			if (!flag)
			{
				num = 10;
			}
			return num;
		}

		public static int RankOf(int card)
		{
			return card % CardRules.RankCount + 1;
		}
	}
	public sealed class LookupStrings
	{
		public LookupStrings()
		{
		}

		/// <summary>
		/// Static initializers run once, when the class is first used; the instance constructor
		/// adds no state.
		/// </summary>
		public static string FirstText = StringTable.GetString(33763);

		public static string SecondText = StringTable.GetString(33802);

		public static string ThirdText = StringTable.GetString(33851);
	}
	internal sealed class ScreenMatcher
	{
		/// <summary>
		/// 16-bit screens are captured as 565 and every other depth as 24bpp. Pixels are copied
		/// from the screen's own origin, which can be non-zero on a secondary monitor, into
		/// position 0,0. The caller owns and must dispose the returned bitmap.
		/// </summary>
		public static Bitmap CaptureScreen(Screen screen)
		{
			PixelFormat pixelFormat = ScreenMatcher.GetPixelFormat(screen);
			Rectangle bounds = screen.Bounds;
			Bitmap bitmap = new Bitmap(bounds.Width, bounds.Height, pixelFormat);
			Graphics graphics = Graphics.FromImage(bitmap);
			try
			{
				Graphics g = graphics;
				int boundsLeft = bounds.X;
				int boundsTop = bounds.Y;
				int destinationX = 0;
				int destinationY = 0;
				g.CopyFromScreen(boundsLeft, boundsTop, destinationX, destinationY, bounds.Size, CopyPixelOperation.SourceCopy);
			}
			finally
			{
				if (graphics != null)
				{
					graphics.Dispose();
				}
			}
			return bitmap;
		}

		/// <summary>
		/// Copies Stride times Height bytes, so each row includes its padding: a 5-pixel-wide 24bpp
		/// row uses 15 bytes but occupies a 16-byte stride.
		/// </summary>
		private static byte[] GetBitmapBytes(Bitmap bitmap)
		{
			BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly, bitmap.PixelFormat);
			IntPtr scan0 = bitmapData.Scan0;
			byte[] array = new byte[bitmapData.Stride * bitmap.Height];
			Marshal.Copy(scan0, array, 0, bitmapData.Stride * bitmap.Height);
			bitmap.UnlockBits(bitmapData);
			return array;
		}

		/// <summary>
		/// Any format other than the three listed, such as 32bppRgb, yields -1.
		/// </summary>
		private static int GetBytesPerPixel(Bitmap bitmap)
		{
			int num = -1;
			PixelFormat pixelFormat = bitmap.PixelFormat;
			bool flag = pixelFormat == PixelFormat.Format16bppRgb565;
			int result;
			if (flag)
			{
				result = 2;
			}
			else
			{
				flag = (pixelFormat == PixelFormat.Format24bppRgb);
				if (flag)
				{
					result = 3;
				}
				else
				{
					flag = (pixelFormat == PixelFormat.Format32bppArgb);
					if (!flag)
					{
						result = num;
					}
					else
					{
						result = 4;
					}
				}
			}
			return result;
		}

		private static PixelFormat GetPixelFormat(Screen screen)
		{
			PixelFormat result = PixelFormat.Format24bppRgb;
			bool flag = screen.BitsPerPixel == 16;
			if (flag)
			{
				result = PixelFormat.Format16bppRgb565;
			}
			return result;
		}

		/// <summary>
		/// Locks the bits only to read the stride and unlocks them straight away.
		/// </summary>
		private static int GetStride(Bitmap bitmap)
		{
			BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly, bitmap.PixelFormat);
			int result = bitmapData.Stride;
			bitmap.UnlockBits(bitmapData);
			return result;
		}

		/// <summary>
		/// The pattern is indexed [row, column], so j offsets X and i offsets Y. Each tolerance
		/// channel is the allowed difference for that channel, and alpha is ignored: a pattern red
		/// of 100 with tolerance 10 accepts 90 to 110. Nothing checks bounds, so the caller must
		/// keep the pattern inside the bitmap.
		/// </summary>
		private static bool MatchesAt(Bitmap bitmap, Color[,] pattern, Point point, Color tolerance)
		{
			int i;
			int j;
			for (i = 0; i < pattern.GetLength(0); i++)
			{
				for (j = 0; j < pattern.GetLength(1); j++)
				{
					Color color = pattern[i, j];
					Color c = bitmap.GetPixel(point.X + j, point.Y + i);
					int minRed = color.R - tolerance.R;
					int maxRed = color.R + tolerance.R;
					int minGreen = color.G - tolerance.G;
					int maxGreen = color.G + tolerance.G;
					int minBlue = color.B - tolerance.B;
					int maxBlue = color.B + tolerance.B;
					if (c.R < minRed || c.R > maxRed || c.G < minGreen || c.G > maxGreen || c.B < minBlue || c.B > maxBlue)
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Scans top to bottom, left to right, and returns the first top-left corner that matches.
		/// A 100x50 main with a 10x10 pattern tries x 0..90 and y 0..40. If the pattern is larger
		/// than the main bitmap, no position is tried and NoMatch comes back.
		/// </summary>
		public static Point FindTemplate(Bitmap bitmapMain, Bitmap bitmapPattern, Color tolerance)
		{
			Color[,] array = new Color[bitmapPattern.Height, bitmapPattern.Width];
			for (int i = 0; i < bitmapPattern.Height; i++)
			{
				for (int j = 0; j < bitmapPattern.Width; j++)
				{
					array[i, j] = bitmapPattern.GetPixel(j, i);
				}
			}
			for (int i = 0; i < bitmapMain.Height - bitmapPattern.Height + 1; i++)
			{
				for (int j = 0; j < bitmapMain.Width - bitmapPattern.Width + 1; j++)
				{
					if (ScreenMatcher.MatchesAt(bitmapMain, array, new Point(j, i), tolerance))
					{
						return new Point(j, i);
					}
				}
			}
			return ScreenMatcher.NoMatch;
		}

		/// <summary>
		/// Compares the first three bytes of each pixel, in B, G, R order, exactly and with no
		/// tolerance. The loop conditions stop the scan at the first match in row-major order.
		/// Passing Color.Empty disables the transparent case, so every pattern pixel must match.
		/// </summary>
		public static Point FindTemplateWithTransparency(Bitmap bitmapMain, Bitmap bitmapPattern, Color transparentColor)
		{
			Point result = ScreenMatcher.NoMatch;
			int bytesPerPixel = ScreenMatcher.GetBytesPerPixel(bitmapMain);
			int patternBytesPerPixel = ScreenMatcher.GetBytesPerPixel(bitmapPattern);
			byte[] array = ScreenMatcher.GetBitmapBytes(bitmapMain);
			byte[] array2 = ScreenMatcher.GetBitmapBytes(bitmapPattern);
			int mainStride = ScreenMatcher.GetStride(bitmapMain);
			int patternStride = ScreenMatcher.GetStride(bitmapPattern);
			for (int i = 0; i < bitmapMain.Height - bitmapPattern.Height + 1 && result == ScreenMatcher.NoMatch; i++)
			{
				for (int j = 0; j < bitmapMain.Width - bitmapPattern.Width + 1 && result == ScreenMatcher.NoMatch; j++)
				{
					// Byte offset of the candidate corner: at 24bpp with stride 3000, j=10 and i=2
					// give 30 + 6000 = 6030.
					int mainStart = j * bytesPerPixel + i * mainStride;
					bool mismatch = false;
					for (int k = 0; k < bitmapPattern.Height && !mismatch; k++)
					{
						int mainRow = mainStart + k * mainStride;
						int patternRow = k * patternStride;
						for (int l = 0; l < bitmapPattern.Width && !mismatch; l++)
						{
							int mainIndex = mainRow + l * bytesPerPixel;
							int patternIndex = patternRow + l * patternBytesPerPixel;
							if (transparentColor != Color.Empty && array2[patternIndex] == transparentColor.B && array2[patternIndex + 1] == transparentColor.G && array2[patternIndex + 2] == transparentColor.R)
							{
								// A transparent pattern pixel accepts any main pixel except one
								// exactly equal to the transparent colour.
								if (array[mainIndex] == transparentColor.B && array[mainIndex + 1] == transparentColor.G && array[mainIndex + 2] == transparentColor.R)
								{
									mismatch = true;
								}
							}
							else
							{
								if (array[mainIndex] != array2[patternIndex] || array[mainIndex + 1] != array2[patternIndex + 1] || array[mainIndex + 2] != array2[patternIndex + 2])
								{
									mismatch = true;
								}
							}
						}
					}
					if (!mismatch)
					{
						result = new Point(j, i);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Serves as the sentinel because Point.Empty (0,0) is a valid match position; callers
		/// compare results against this value.
		/// </summary>
		public static readonly Point NoMatch = new Point(int.MaxValue, int.MaxValue);
	}
}
