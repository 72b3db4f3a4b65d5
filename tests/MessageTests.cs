using System;
using System.Collections;
using System.IO;
using Xunit;

namespace App.Tests
{
	public class MessageTests
	{
		private static AmfBuffer Buffer(params byte[] bytes)
		{
			AmfBuffer buffer = new AmfBuffer();
			buffer.WriteBytes(bytes);
			buffer.Seek(0L);
			return buffer;
		}

		private static byte[] Bytes(AmfBuffer buffer)
		{
			return ((MemoryStream)buffer.BaseStream()).ToArray();
		}

		private static AmfBuffer Written(IObserver message)
		{
			AmfBuffer buffer = new AmfBuffer();
			message.WriteTo(buffer);
			buffer.Seek(0L);
			return buffer;
		}

		private static T RoundTrip<T>(IObserver message, T copy) where T : IObserver
		{
			AmfBuffer buffer = Written(message);
			copy.ReadFrom(buffer);
			Assert.Equal(buffer.Length(), buffer.Position());
			return copy;
		}

		[Fact]
		public void ClientInfoReadsBackWhatItWrote()
		{
			ClientInfo copy = RoundTrip(new ClientInfo("client", "1.2", "linux", "ja-JP", true, 800, 600, 24, -1, 7), new ClientInfo());
			Assert.Equal(new object[] { "client", "1.2", "linux", "ja-JP", true, 800, 600, 24, -1, 7 },
				new object[] { copy.Name, copy.Version, copy.Platform, copy.Locale, copy.IsTrusted, copy.Width, copy.Height, copy.Depth, copy.Flags, copy.Extra });
		}

		[Fact]
		public void NamedMessageReadsBackItsPayloadOrItsAbsence()
		{
			NamedMessage copy = RoundTrip(new NamedMessage("name", Buffer(1, 2, 3)), new NamedMessage());
			Assert.Equal("name", copy.Name);
			Assert.Equal(new byte[] { 1, 2, 3 }, Bytes(copy.Payload));
			Assert.Equal(new byte[] { 0, 3, 0x61, 0x62, 0x63, 0 }, Bytes(Written(new NamedMessage("abc", null))));
			copy = RoundTrip(new NamedMessage("abc", null), new NamedMessage());
			Assert.Null(copy.Payload);
		}

		[Fact]
		public void SizedStatusAndRegionMessagesReadBackWhatTheyWrote()
		{
			Assert.Equal(-70000, RoundTrip(new SizedValue(-70000), new SizedValue()).Value);
			StatusPacket status = RoundTrip(new StatusPacket { Width = 320, Name = "状態", Enabled = true, Level = -4 }, new StatusPacket());
			Assert.Equal(new object[] { 320, "状態", true, -4 }, new object[] { status.Width, status.Name, status.Enabled, status.Level });
			RegionInfoPacket region = RoundTrip(new RegionInfoPacket("area", -3, 4, 5, 200), new RegionInfoPacket());
			Assert.Equal(new object[] { "area", -3, 4, 5, 200 }, new object[] { region.Label, region.Left, region.Top, region.Right, region.Index });
		}

		[Fact]
		public void SectionReadsBackItsEntriesOnlyWhenEnabled()
		{
			Section section = new Section { Enabled = true, Payload = new TileInfo { Version = 3 }, Options = new ConfigPacket(), Tags = new ExtraData(), Entries = new ArrayList { "a", "bc" } };
			Section copy = RoundTrip(section, new Section());
			Assert.True(copy.Enabled);
			Assert.Equal(3, copy.Payload.Version);
			Assert.Equal(new ArrayList { "a", "bc" }, copy.Entries);
			Assert.Equal(new byte[] { 0 }, Bytes(Written(new Section())));
			copy = RoundTrip(new Section(), new Section());
			Assert.False(copy.Enabled);
			Assert.Null(copy.Entries);
		}

		private static FileHeader File(string name, DateTime modified, sbyte disk, bool flag)
		{
			return new FileHeader { Owner = "o", Name = name, Title = "t", FileName = name + ".txt", Comment = "c", Author = "a", VersionMadeBy = 20, CompressionMethod = 8, ModifiedTime = modified, ExternalAttributes = 32, VersionNeeded = 10, IsTextFile = flag, IsHidden = !flag, IsStrong = flag, DiskNumber = disk };
		}

		[Theory]
		[InlineData(null)]
		[InlineData("key")]
		public void CacheSnapshotReadsBackItsFilesLinksAndIndex(string key)
		{
			DateTime first = new DateTime(2024, 2, 29, 13, 45, 10);
			CacheSnapshot snapshot = new CacheSnapshot
			{
				Header = new SnapshotHeader { IsActive = true, Revision = 9, Source = "s", Comment = "c", Title = "t", Creator = "me", Description = "d", FileCount = 2, Files = new ArrayList { File("one", first, -2, true), File("two", new DateTime(1999, 12, 31), 3, false) }, Key = key },
				Offset = 1, Marker = 2, Depth = 3, ItemCount = 4,
				Entries = new ArrayList { new LinkedEntry { Path = "p", Target = "q", ModifiedTime = first.AddDays(1) } },
				Payload = new TileInfo(), Options = new ConfigPacket(), Tags = new ExtraData(),
				Index = new ItemList { Items = new ArrayList { "x", "y", "z" } },
			};
			CacheSnapshot copy = RoundTrip(snapshot, new CacheSnapshot());
			Assert.Equal(new object[] { true, 9, "me", 2, key, 1, 2, 3, 4, (short)4 }, new object[] { copy.Header.IsActive, copy.Header.Revision, copy.Header.Creator, copy.Header.FileCount, copy.Header.Key, copy.Offset, copy.Marker, copy.Depth, copy.ItemCount, copy.Payload.Version });
			FileHeader one = (FileHeader)copy.Header.Files[0];
			FileHeader two = (FileHeader)copy.Header.Files[1];
			Assert.Equal(new object[] { "one", "one.txt", 8, first, (sbyte)-2, true, false, true }, new object[] { one.Name, one.FileName, one.CompressionMethod, one.ModifiedTime, one.DiskNumber, one.IsTextFile, one.IsHidden, one.IsStrong });
			Assert.Equal(new object[] { "two", new DateTime(1999, 12, 31), (sbyte)3, false, true }, new object[] { two.Name, two.ModifiedTime, two.DiskNumber, two.IsTextFile, two.IsHidden });
			LinkedEntry link = (LinkedEntry)copy.Entries[0];
			Assert.Equal(new object[] { "p", "q", first.AddDays(1) }, new object[] { link.Path, link.Target, link.ModifiedTime });
			Assert.Equal(new ArrayList { "x", "y", "z" }, copy.Index.Items);
		}

		[Fact]
		public void OutgoingMessagesWriteTheirFieldsInTheirOrder()
		{
			Assert.Equal(new byte[] { 0, 3, 0x31, 0x2E, 0x32, 0, 4, 0x62, 0x65, 0x74, 0x61, 1, 0 }, Bytes(Written(new OptionsEntry("1.2", "beta", true, false))));
			Assert.Equal(new byte[] { 0, 1, 0x68, 0, 2, 0x2F, 0x70, 0, 0, 0x1F, 0x90 }, Bytes(Written(new ServerAddress("h", 8080, "/p"))));
			Assert.Equal(new byte[] { 0, 2, 0x68, 0x69 }, Bytes(Written(new TextItem { Text = "hi" })));
			Assert.Equal(new byte[] { 0, 1, 0x74, 0, 3, 7, 8, 9, 0 }, Bytes(Written(new StreamPacket("t", Buffer(7, 8, 9)))));
			Assert.Equal(new byte[] { 0, 1, 0x74, 0xFF, 0xFF, 0 }, Bytes(Written(new StreamPacket("t", null))));
			Assert.Equal(new byte[] { 3, 0x61, 0x62, 0 }, Bytes(Written(new SerializedField("ab"))));
			Assert.Equal(new byte[] { 0xE3, 0x81, 0x82, 0x7A }, Bytes(Written(new TextMessage2 { Text = "あz" })));
		}

		[Fact]
		public void HeaderRecordReadsSizeTypeIdCountAndTitle()
		{
			HeaderRecord header = new HeaderRecord();
			header.ReadFrom(Buffer(0xFE, 5, 0, 0, 1, 0, 0xFF, 0xFF, 0xFF, 0xFE, 0, 2, 0x6F, 0x6B));
			Assert.Equal(new object[] { -2, 5, 256, -2, "ok" }, new object[] { header.Size, header.Type, header.Id, header.Count, header.Title });
		}

		[Fact]
		public void ResponseRecordReadsItsCookieAndPages()
		{
			ResponseRecord response = new ResponseRecord();
			response.ReadFrom(Buffer(0, 4, 0x68, 0x6F, 0x73, 0x74, 0, 2, 0x2F, 0x70, 1, 2, 0, 0, 0, 10, 0, 0, 0, 0, 0, 0, 0, 20, 1, 2,
				0, 0, 0, 7, 3, 1, 2, 5, 0xFF,
				0, 0, 0, 8, 4, 2, 0,
				0, 1, 0x48, 0, 1, 0x46));
			Assert.Equal(new object[] { "host", "/p", 1, 2, 10, 0, 20, true, "H", "F" }, new object[] { response.Host(), response.Path(), response.Size, response.Count, response.Total, response.Offset, response.Limit, response.HasMore, response.Header, response.Footer });
			Assert.Equal(new ArrayList { 7, 8 }, response.Entries);
			PagedResult first = (PagedResult)response.Table[0];
			PagedResult second = (PagedResult)response.Table[1];
			Assert.Equal(new object[] { 3, 1, 4, 2 }, new object[] { first.TotalCount, first.PageNumber, second.TotalCount, second.PageNumber });
			Assert.Equal(new ArrayList { (sbyte)5, (sbyte)-1 }, first.Items);
			Assert.Empty(second.Items);
		}

		[Fact]
		public void TimedMessageCopiesTheRestOnlyWhenTheSecondFlagIsSet()
		{
			TimedMessage message = new TimedMessage();
			message.ReadFrom(Buffer(0, 1, 0x6E, 0, 1, 0xAA, 0xBB));
			Assert.Equal(new object[] { "n", false, 0L }, new object[] { message.Name, message.HasPayload, message.Payload.Position() });
			Assert.Equal(new byte[] { 0xAA, 0xBB }, Bytes(message.Payload));
			message = new TimedMessage();
			message.ReadFrom(Buffer(0, 1, 0x6E, 1, 0, 0xAA));
			Assert.True(message.HasPayload);
			Assert.Null(message.Payload);
		}

		[Fact]
		public void FiveIntPacketAndSavedRecordReadUnsignedBytes()
		{
			FiveIntPacket packet = new FiveIntPacket();
			packet.ReadFrom(Buffer(1, 2, 3, 4, 200));
			Assert.Equal(new[] { 1, 2, 3, 4, 200 }, new[] { packet.First, packet.Second, packet.Third, packet.Fourth, packet.Fifth });
			SavedRecord record = new SavedRecord(Buffer(0, 1, 0x6B, 0xFF));
			Assert.Equal(new object[] { "k", 255 }, new object[] { record.Key, record.Flags });
			Assert.Equal(new byte[] { 0, 1, 0x6B, 0xFF }, Bytes(record.ToBuffer()));
		}
	}
}
