/*
 * One slot with a fixed index and a changeable integer value behind accessor methods, plus public
 * display fields that start at their defaults.
 */
namespace App
{
  public sealed class Slot
  {
    private int currentValue;
    public object Tag;
    public string Label;
    public bool IsSelected;
    public int Count;
    public bool IsEnabled;
    public string Description;
    public int HostId;
    private int index;
    public string Url;

    public Slot(int b, int e)
    {
      // index has no setter, so it keeps the value given at construction.
      this.index = b;
      this.currentValue = e;
    }

    public int Value()
    {
      return this.currentValue;
    }

    public void SetValue(int b)
    {
      this.currentValue = b;
    }

    public int Index()
    {
      return this.index;
    }
  }
}
