/*
 * Describes the client as a message tagged PacketOpcodes.Opcode1313: name, version, platform,
 * locale, a trusted flag and five integers. It can be both read from and written to an AmfBuffer.
 * ReadFrom and WriteTo use the same field order, so a record written by one is restored
 * exactly by the other.
 */
namespace App
{
  public sealed class ClientInfo : IObserver, IRankedObserver
  {
    public int Depth;
    public string Platform;
    public int Flags;
    public int Extra;
    public int Height;
    public bool IsTrusted;
    public string Version;
    public string Locale;
    public string Name;
    public int Width;

    /// <summary>
    /// Arguments follow the wire order, not the declaration order.
    /// </summary>
    public ClientInfo(string name, string version, string platform, string locale, bool isTrusted, int width, int height, int depth, int flags, int extra)
    {
      this.Name = name;
      this.Version = version;
      this.Platform = platform;
      this.Locale = locale;
      this.IsTrusted = isTrusted;
      this.Width = width;
      this.Height = height;
      this.Depth = depth;
      this.Flags = flags;
      this.Extra = extra;
    }

    /// <summary>
    /// Leaves every field at its default until ReadFrom fills them from a buffer.
    /// </summary>
    public ClientInfo()
    {
    }

    public int Id()
    {
      return PacketOpcodes.Opcode1313;
    }

    public void ReadFrom(AmfBuffer b)
    {
      this.Name = b.ReadUtf();
      this.Version = b.ReadUtf();
      this.Platform = b.ReadUtf();
      this.Locale = b.ReadUtf();
      this.IsTrusted = b.ReadBoolean();
      this.Width = b.ReadInt();
      this.Height = b.ReadInt();
      this.Depth = b.ReadInt();
      this.Flags = b.ReadInt();
      this.Extra = b.ReadInt();
    }

    /// <summary>
    /// Any change to this order must be made in ReadFrom as well, or reads will shift.
    /// </summary>
    public void WriteTo(AmfBuffer b)
    {
      b.WriteUtf(this.Name);
      b.WriteUtf(this.Version);
      b.WriteUtf(this.Platform);
      b.WriteUtf(this.Locale);
      b.WriteBoolean(this.IsTrusted);
      b.WriteInt(this.Width);
      b.WriteInt(this.Height);
      b.WriteInt(this.Depth);
      b.WriteInt(this.Flags);
      b.WriteInt(this.Extra);
    }
  }
}
