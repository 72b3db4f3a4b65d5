/*
 * A page reply read from an AmfBuffer: a cookie record, paging numbers, a list of pages, then
 * header and footer strings. Host and Path return the server and origin held in that cookie
 * record, so ReadFrom must run before either is called.
 */
using System.Collections;

namespace App
{
  public sealed class ResponseRecord
  {
    public Hashtable Table;
    public int Status;
    public int Total;
    public int Count;
    public bool IsFinal;
    public ArrayList Entries;
    public string Footer;
    public int Offset;
    public bool IsCached;
    public bool IsPartial;
    public bool IsEmpty;
    public int Limit;
    public CookieJar Cookie;
    public string Header;
    public int Size;
    public bool HasMore;
    public bool IsLast;
    public ArrayList Items;

    /// <summary>
    /// These collections start empty. ReadFrom replaces Table and Entries, and never fills Items.
    /// </summary>
    public ResponseRecord()
    {
      this.Items = new ArrayList();
      this.Table = new Hashtable();
      this.Entries = new ArrayList();
    }

    public void ReadFrom(AmfBuffer b)
    {
      this.Cookie = new CookieJar();
      this.Cookie.ReadFrom(b);
      this.Size = b.ReadSByte();
      this.Count = b.ReadSByte();
      this.Total = b.ReadInt();
      this.Offset = b.ReadInt();
      this.Limit = b.ReadInt();
      this.HasMore = b.ReadBoolean();
      // The page count is read as a signed byte. Zero or a negative value skips the loop and
      // leaves Table and Entries as newly created.
      int num1 = (int) b.ReadSByte();
      this.Table = new Hashtable();
      this.Entries = new ArrayList();
      for (int index1 = 0; index1 < num1; ++index1)
      {
        PagedResult page = new PagedResult();
        // Each new page is stored in Table under its index before its fields are read. Each page
        // also adds one integer to Entries.
        this.Table[index1] = page;
        this.Entries.Add(b.ReadInt());
        page.TotalCount = b.ReadSByte();
        page.PageNumber = b.ReadSByte();
        // A per-page item count, then that many signed bytes. For example, a count of 3 reads 3
        // more bytes into page.Items.
        int num2 = (int) b.ReadSByte();
        page.Items = new ArrayList(num2);
        for (int index2 = 0; index2 < num2; ++index2)
          page.Items.Add(b.ReadSByte());
      }
      // Header and footer come after all the pages, so a wrong page count shifts these reads.
      this.Header = b.ReadUtf();
      this.Footer = b.ReadUtf();
    }

    public string Host()
    {
      return this.Cookie.Server;
    }

    public string Path()
    {
      return this.Cookie.Origin;
    }
  }
}
