/*
 * A named message with an optional payload, id PacketIds.PacketId2064. It is written as the name,
 * a presence flag, then the raw payload bytes up to the end of the message.
 */
namespace App
{
  public sealed class NamedMessage : IObserver, IRankedObserver
  {
    public string Name;
    public AmfBuffer Payload;

    public NamedMessage(string b, AmfBuffer e)
    {
      this.Name = b;
      this.Payload = e;
    }

    public NamedMessage()
    {
      // Allocates an empty payload so ReadFrom can append into it.
      this.Payload = new AmfBuffer();
    }

    public int Id()
    {
      return PacketIds.PacketId2064;
    }

    public void ReadFrom(AmfBuffer b)
    {
      this.Name = b.ReadUtf();
      // When the flag is false, Payload becomes null, so sending it again writes false.
      if (!b.ReadBoolean())
      {
        this.Payload = null;
        return;
      }
      this.Payload.WriteBytes(b.ReadBytes((int) (b.Length() - b.Position())));
    }

    public void WriteTo(AmfBuffer b)
    {
      b.WriteUtf(this.Name);
      if (this.Payload != null)
      {
        b.WriteBoolean(true);
        // Rewinds first because ReadBytes starts at the current position. Length then covers the
        // whole payload.
        this.Payload.Seek(0L);
        b.WriteBytes(this.Payload.ReadBytes((int) this.Payload.Length()));
      }
      else
        b.WriteBoolean(false);
    }
  }
}
