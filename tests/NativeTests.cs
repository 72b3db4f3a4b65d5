using Xunit;

namespace App.Tests
{
	public class NativeTests
	{
		[Fact]
		public void HalfAndFullWidthMapAsciiAndTheSpace()
		{
			Assert.Equal("ABC123 x!", NativeStringConverter.ToHalfWidth("ＡＢＣ１２３　ｘ！"));
			Assert.Equal("ＡＢ　１～", NativeStringConverter.ToFullWidth("AB 1~"));
			Assert.Equal("plain 漢字", NativeStringConverter.ToHalfWidth("plain 漢字"));
			Assert.Equal("ＡＢ漢字", NativeStringConverter.ToFullWidth("ＡＢ漢字"));
		}

		[Fact]
		public void HiraganaAndKatakanaMapIntoEachOther()
		{
			Assert.Equal("かたかな ひらがな", NativeStringConverter.ToHiragana("カタカナ ひらがな"));
			Assert.Equal("ヒラガナ カタカナ", NativeStringConverter.ToKatakana("ひらがな カタカナ"));
			Assert.Equal("abc 漢字", NativeStringConverter.ToKatakana("abc 漢字"));
		}

		[Fact]
		public void SimplifiedAndTraditionalChineseMapThroughOpenCC()
		{
			Assert.Equal("汉语头发", NativeStringConverter.ToSimplifiedChinese("漢語頭髮"));
			Assert.Equal("漢語頭髮", NativeStringConverter.ToTraditionalChinese("汉语头发"));
			Assert.Equal("abc かな", NativeStringConverter.ToTraditionalChinese("abc かな"));
		}
	}
}
