/*
 * Holds a string key and a flags value, read from an AmfBuffer in that order; ToBuffer writes them
 * back the same way.
 */
namespace App
{
	public sealed class SavedRecord
	{
		public string Key;
		public int Flags;

		public SavedRecord(AmfBuffer buffer)
		{
			Key = buffer.ReadString();
			Flags = buffer.ReadByte();
		}

		public AmfBuffer ToBuffer()
		{
			AmfBuffer buffer = new AmfBuffer();
			buffer.WriteString(Key);
			// Only the low 8 bits of Flags are written.
			buffer.WriteByte((byte)Flags);
			return buffer;
		}
	}
}
