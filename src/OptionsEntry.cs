/*
 * An options message that carries version and channel strings and two flags, written to an
 * AmfBuffer under PacketOpcodes.Opcode4624.
 */
namespace App
{
  public sealed class OptionsEntry : IObserver, IRankedObserver
  {
    private bool isEnabled;
    private string channel;
    private bool isDefault;
    private string version;

    public OptionsEntry(string version, string channel, bool isEnabled, bool isDefault)
    {
      this.version = version;
      this.channel = channel;
      this.isEnabled = isEnabled;
      this.isDefault = isDefault;
    }

    public int Id()
    {
      return PacketOpcodes.Opcode4624;
    }

    public void ReadFrom(AmfBuffer b)
    {
    }

    /// <summary>
    /// Writes version, then channel, then the two booleans. ReadFrom reads nothing, so the fields
    /// stay as constructed.
    /// </summary>
    public void WriteTo(AmfBuffer b)
    {
      b.WriteUtf(this.version);
      b.WriteUtf(this.channel);
      b.WriteBoolean(this.isEnabled);
      b.WriteBoolean(this.isDefault);
    }
  }
}
