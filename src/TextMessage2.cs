/*
 * A message holding a single text string, with the fixed id 544.
 */
namespace App
{
  public sealed class TextMessage2 : IObserver, IRankedObserver
  {
    public string Text;

    public int Id()
    {
      return PacketIds.PacketId544;
    }

    public void ReadFrom(AmfBuffer b)
    {
      // Reads with the fixed argument 16, while WriteTo writes Text without one.
      this.Text = b.ReadUtfBytes(16);
    }

    public void WriteTo(AmfBuffer b)
    {
      b.WriteUtfBytes(this.Text);
    }
  }
}
