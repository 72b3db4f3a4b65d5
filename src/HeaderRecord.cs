/*
 * A header read from a server reply: two signed bytes, then Id, Count and a UTF title. It has no
 * write side.
 */
namespace App
{
  public sealed class HeaderRecord
  {
    public int Type;
    public int Size;
    public int Count;
    public string Title;
    public int Id;

    public void ReadFrom(AmfBuffer b)
    {
      // Size is read before Type.
      this.Size = b.ReadSByte();
      this.Type = b.ReadSByte();
      this.Id = b.ReadInt();
      this.Count = b.ReadInt();
      this.Title = b.ReadUtf();
    }
  }
}
