/*
 * Plain profile data with no serialization of its own. Only Entries is initialised, to an empty
 * ArrayList, so it can be added to at once while the strings stay null.
 */
using System.Collections;

namespace App
{
  public sealed class ProfileRecord
  {
    public string Id;
    public string Name;
    public string Title;
    public string Caption;
    public string ImageUrl;
    public string Comment;
    public int Level;
    public int Rank;
    public int Score;
    public int Count;
    public double Rate;
    public int Wins;
    public int Losses;
    public bool IsActive;
    public ArrayList Entries;

    public ProfileRecord()
    {
      this.Entries = new ArrayList();
    }
  }
}
