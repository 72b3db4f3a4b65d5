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
			Value = b.GetValue();
		}
		public void Unsubscribe(AmfBuffer b)
		{
			b.SetByte((byte)(name.Length + 1));
			b.SetStr(name);
			b.SetBit(false);
		}
	}
}
