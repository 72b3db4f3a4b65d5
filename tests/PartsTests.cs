using System.Drawing;
using System.Drawing.Imaging;
using System.Net;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace App.Tests
{
	public class PartsTests
	{
		[Fact]
		public void HashHelperJoinsTheMd5BytesInOrder()
		{
			// MD5("abc") is 90 01 50 98 ...; the hidden byte format is empty here, so each byte is
			// written in decimal.
			Assert.Equal("14418015260210791762141506312540225127114", HashHelper.ComputeMd5Hex("abc"));
		}

		[Fact]
		public void AddressResolverGivesTheIPv4AddressOfANameOrALiteral()
		{
			Assert.Equal(IPAddress.Loopback, AddressResolver.ResolveIPv4Address("localhost"));
			Assert.Equal(new IPEndPoint(IPAddress.Loopback, 8080), AddressResolver.ResolveEndPoint("127.0.0.1", 8080));
		}

		[Fact]
		public void CardRulesRankTheThirteenCardsOfASuit()
		{
			Assert.Equal(1, CardRules.RankOf(13));
			Assert.True(CardRules.IsAce(26));
			Assert.True(CardRules.IsHighRank(10));
			Assert.False(CardRules.IsHighRank(9));
			Assert.Equal(10, CardRules.ClampedRank(12));
			Assert.True(CardRules.IsPairTwentyOne(0, 12));
			Assert.False(CardRules.IsPairTwentyOne(4, 5));
		}

		[Fact]
		public void DelimitedListDescribesItsNameAndItems()
		{
			DelimitedList list = new DelimitedList("lib");
			Assert.Equal("Name = lib; ", list.ToString());
			list.Add(1);
			list.Add("2.0");
			Assert.Equal("Name = lib; Versions = ; Version = 1; Version = 2.0; ", list.ToString());
			Assert.Equal(new object[] { 1, "2.0" }, list.GetItems());
		}

		[Fact]
		public void ScreenMatcherCapturesTheScreen()
		{
			using (Bitmap screen = ScreenMatcher.CaptureScreen(Screen.PrimaryScreen))
				Assert.Equal(Screen.PrimaryScreen.Bounds.Size, screen.Size);
		}

		private static Bitmap Filled(int width, int height, Color color)
		{
			Bitmap bitmap = new Bitmap(width, height);
			using (Graphics graphics = Graphics.FromImage(bitmap))
				graphics.Clear(color);
			return bitmap;
		}

		[Fact]
		public void ScreenMatcherFindsADrawnTemplateWithinTolerance()
		{
			using (Bitmap main = Filled(40, 30, Color.White))
			using (Bitmap pattern = Filled(3, 2, Color.FromArgb(100, 150, 200)))
			{
				Assert.Equal(ScreenMatcher.NoMatch, ScreenMatcher.FindTemplate(main, pattern, Color.FromArgb(5, 5, 5)));
				for (int x = 0; x < 3; x++)
				{
					main.SetPixel(12 + x, 7, Color.FromArgb(103, 147, 200));
					main.SetPixel(12 + x, 8, Color.FromArgb(100, 150, 204));
				}
				Assert.Equal(new Point(12, 7), ScreenMatcher.FindTemplate(main, pattern, Color.FromArgb(5, 5, 5)));
				Assert.Equal(ScreenMatcher.NoMatch, ScreenMatcher.FindTemplate(main, pattern, Color.FromArgb(2, 2, 2)));
			}
		}

		[Fact]
		public void ScreenMatcherSkipsTheTransparentPixelsOfATemplate()
		{
			using (Bitmap main = Filled(40, 30, Color.White))
			using (Bitmap pattern = Filled(3, 3, Color.Red))
			{
				pattern.SetPixel(0, 0, Color.Magenta);
				pattern.SetPixel(2, 2, Color.Magenta);
				for (int x = 0; x < 3; x++)
				{
					for (int y = 0; y < 3; y++)
						main.SetPixel(20 + x, 10 + y, Color.Red);
				}
				main.SetPixel(20, 10, Color.Blue);
				Assert.Equal(new Point(20, 10), ScreenMatcher.FindTemplateWithTransparency(main, pattern, Color.Magenta));
				Assert.Equal(ScreenMatcher.NoMatch, ScreenMatcher.FindTemplateWithTransparency(main, pattern, Color.Empty));
				using (Bitmap screen = new Bitmap(40, 30, PixelFormat.Format24bppRgb))
				{
					using (Graphics graphics = Graphics.FromImage(screen))
						graphics.DrawImageUnscaled(main, 0, 0);
					Assert.Equal(new Point(20, 10), ScreenMatcher.FindTemplateWithTransparency(screen, pattern, Color.Magenta));
				}
				main.SetPixel(21, 10, Color.Blue);
				Assert.Equal(ScreenMatcher.NoMatch, ScreenMatcher.FindTemplateWithTransparency(main, pattern, Color.Magenta));
			}
		}
	}
}
