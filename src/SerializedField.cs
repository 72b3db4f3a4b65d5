using System;

namespace App
{
	public sealed class SerializedField : EncryptedMessage, IObserver, IRankedObserver
	{
		private string name;
		public string Value;
		public SerializedField()
		{
		}
		public SerializedField(string b)
		{
			name = b;
		}
		public int Id()
		{
			return 1044;
		}
		public void ReadFrom(AmfBuffer b)
		{
			Value = b.ReadUtf();
		}
		public void WriteTo(AmfBuffer b)
		{
			b.WriteByte((byte)(name.Length + 1));
			b.WriteUtfBytes(name);
			b.WriteBoolean(false);
		}
	}
}
