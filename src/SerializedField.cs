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
		public int Priority()
		{
			return 1044;
		}
		public void Subscribe(AmfBuffer b)
		{
			Value = b.ReadUtf();
		}
		public void Unsubscribe(AmfBuffer b)
		{
			b.WriteByte((byte)(name.Length + 1));
			b.WriteUtfBytes(name);
			b.WriteBoolean(false);
		}
	}
}
