/*
 * A server host, port and path, written as a message whose id comes from PacketOpcodes.Opcode1808.
 */
namespace App
{
  public sealed class ServerAddress : IObserver, IRankedObserver
  {
    public string Host;
    public int Port;
    public string Path;

    public ServerAddress(string host, int port, string path)
    {
      this.Host = host;
      this.Port = port;
      this.Path = path;
    }

    public int Id()
    {
      return PacketOpcodes.Opcode1808;
    }

    public void ReadFrom(AmfBuffer b)
    {
    }

    /// <summary>
    /// Writes host, then path, then port, which differs from the constructor's order, so the
    /// reading side must follow this order.
    /// </summary>
    public void WriteTo(AmfBuffer b)
    {
      b.WriteUtf(this.Host);
      b.WriteUtf(this.Path);
      b.WriteInt(this.Port);
    }
  }
}
