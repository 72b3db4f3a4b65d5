/*
 * A message holding a single text string, with the fixed id 544.
 */
namespace App
{
  public sealed class TextMessage2 : IObserver, IRankedObserver
  {
    public string Text;

    public int Priority()
    {
      return 544;
    }

    public void Subscribe(AmfBuffer b)
    {
      // Reads with the fixed argument 16, while Unsubscribe writes Text without one.
      this.Text = b.ReadUtfBytes(16);
    }

    public void Unsubscribe(AmfBuffer b)
    {
      b.WriteUtfBytes(this.Text);
    }
  }
}
