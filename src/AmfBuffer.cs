/*
 * The message byte buffer: a growable memory stream read and written big-endian, like Flash's
 * ByteArray. A UTF string is a 16-bit length followed by its UTF-8 bytes, and a boolean is one byte.
 * Reads and writes share one position.
 */
namespace App
{
	using System;
	using System.IO;
	using System.Text;

	public sealed class AmfBuffer
	{
		private readonly MemoryStream stream = new MemoryStream();

		public Stream BaseStream()
		{
			return stream;
		}

		public long Length()
		{
			return stream.Length;
		}

		public long Position()
		{
			return stream.Position;
		}

		public void Seek(long position)
		{
			stream.Position = position;
		}

		public byte[] ReadBytes(int count)
		{
			byte[] bytes = new byte[count];
			if (stream.Read(bytes, 0, count) != count)
				throw new EndOfStreamException();
			return bytes;
		}

		public void WriteBytes(byte[] bytes)
		{
			stream.Write(bytes, 0, bytes.Length);
		}

		public byte ReadByte()
		{
			return ReadBytes(1)[0];
		}

		public void WriteByte(byte value)
		{
			stream.WriteByte(value);
		}

		public sbyte ReadSByte()
		{
			return (sbyte)ReadByte();
		}

		public bool ReadBoolean()
		{
			return ReadByte() != 0;
		}

		public void WriteBoolean(bool value)
		{
			WriteByte((byte)(value ? 1 : 0));
		}

		public void WriteShort(short value)
		{
			WriteBytes(new byte[] { (byte)(value >> 8), (byte)value });
		}

		public int ReadInt()
		{
			byte[] bytes = ReadBytes(4);
			return bytes[0] << 24 | bytes[1] << 16 | bytes[2] << 8 | bytes[3];
		}

		public int ReadInt32() { return ReadInt(); }

		public void WriteInt(int value)
		{
			WriteBytes(new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value });
		}

		public void WriteInt32(int value) { WriteInt(value); }

		public double ReadDouble()
		{
			byte[] bytes = ReadBytes(8);
			if (BitConverter.IsLittleEndian)
				Array.Reverse(bytes);
			return BitConverter.ToDouble(bytes, 0);
		}

		public void WriteDouble(double value)
		{
			byte[] bytes = BitConverter.GetBytes(value);
			if (BitConverter.IsLittleEndian)
				Array.Reverse(bytes);
			WriteBytes(bytes);
		}

		public string ReadUtfBytes(int count)
		{
			return Encoding.UTF8.GetString(ReadBytes(count));
		}

		public void WriteUtfBytes(string text)
		{
			WriteBytes(Encoding.UTF8.GetBytes(text));
		}

		public string ReadUtf()
		{
			byte[] length = ReadBytes(2);
			return ReadUtfBytes(length[0] << 8 | length[1]);
		}

		public string ReadString() { return ReadUtf(); }

		public void WriteUtf(string text)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(text);
			WriteShort((short)bytes.Length);
			WriteBytes(bytes);
		}

		public void WriteString(string text) { WriteUtf(text); }
	}
}
