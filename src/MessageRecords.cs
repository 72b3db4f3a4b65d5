/*
 * The records and ids that the messages read and write, with the members their callers use.
 */
using System;
using System.Collections;

namespace App
{
	/// <summary>
	/// Base of the messages sent under encryption; it holds nothing itself.
	/// </summary>
	public abstract class EncryptedMessage
	{
	}

	internal sealed class PacketOpcodes
	{
		public static readonly int Opcode320 = 320;

		public static readonly int Opcode1313 = 1313;

		public static readonly int Opcode1361 = 1361;

		public static readonly int Opcode1808 = 1808;

		public static readonly int Opcode4624 = 4624;
	}

	public sealed class CookieJar
	{
		public string Server;
		public string Origin;

		public void ReadFrom(AmfBuffer buffer)
		{
			Server = buffer.ReadUtf();
			Origin = buffer.ReadUtf();
		}
	}

	public sealed class PagedResult
	{
		public int TotalCount;
		public int PageNumber;
		public ArrayList Items;
	}

	/// <summary>
	/// The version is read and written here only when asked; the messages that hold a TileInfo
	/// write it themselves.
	/// </summary>
	public sealed class TileInfo
	{
		public short Version;

		public void Deserialize(AmfBuffer buffer, bool withVersion)
		{
			if (withVersion)
				Version = buffer.ReadSByte();
		}

		public void Serialize(AmfBuffer buffer, bool withVersion)
		{
			if (withVersion)
				buffer.WriteByte(Convert.ToByte(Version));
		}
	}

	public sealed class ConfigPacket
	{
		public void Deserialize(AmfBuffer buffer)
		{
		}

		public void Serialize(AmfBuffer buffer)
		{
		}
	}

	public sealed class ExtraData
	{
		public void Deserialize(AmfBuffer buffer)
		{
		}

		public void Serialize(AmfBuffer buffer)
		{
		}
	}

	public sealed class ItemList
	{
		public ArrayList Items;
	}

	public sealed class SnapshotHeader
	{
		public bool IsActive;
		public int Revision;
		public string Source;
		public string Comment;
		public string Title;
		public string Creator;
		public string Description;
		public int FileCount;
		public ArrayList Files;
		public string Key;
	}

	public sealed class FileHeader
	{
		public string Owner;
		public string Name;
		public string Title;
		public string FileName;
		public string Comment;
		public string Author;
		public int VersionMadeBy;
		public int CompressionMethod;
		public DateTime ModifiedTime;
		public int ExternalAttributes;
		public int VersionNeeded;
		public bool IsTextFile;
		public bool IsLinked;
		public bool IsSystem;
		public bool HasDataDescriptor;
		public bool IsReadOnly;
		public bool IsSigned;
		public bool IsEncrypted;
		public bool HasExtra;
		public bool IsTemporary;
		public bool IsHidden;
		public bool IsUtf8;
		public sbyte DiskNumber;
		public bool HasComment;
		public bool IsStrong;
	}

	public sealed class LinkedEntry
	{
		public string Path;
		public string Target;
		public DateTime ModifiedTime;
	}
}
