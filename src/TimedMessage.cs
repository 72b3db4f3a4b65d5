/*
 * An incoming message under PacketIds.PacketId2065: a name, a flag, and optionally the rest of the
 * buffer copied into a new payload.
 */
namespace App
{
  public sealed class TimedMessage : IObserver, IRankedObserver
  {
    public string Name;
    public AmfBuffer Payload;
    public bool HasPayload;

    public int Id()
    {
      return PacketIds.PacketId2065;
    }

    public void ReadFrom(AmfBuffer b)
    {
      this.Name = b.ReadUtf();
      this.HasPayload = b.ReadBoolean();
      // Two booleans follow the name. The first is stored as HasPayload, but only the second
      // decides whether a payload is read.
      if (!b.ReadBoolean())
        return;
      this.Payload = new AmfBuffer();
      this.Payload.WriteBytes(b.ReadBytes((int) (b.Length() - b.BaseStream().Position)));
      // Rewinds the copy so that readers start at its first byte.
      this.Payload.Seek(0L);
    }

    public void WriteTo(AmfBuffer b)
    {
    }
  }
}
