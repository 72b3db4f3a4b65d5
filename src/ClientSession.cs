/*
 * Holds one login's state in public fields for whoever uses the session. Only the cookie container
 * is created here; every other field stays null until something assigns it.
 */
using System.Net;

namespace App
{
  public sealed class ClientSession
  {
    public string UserName;
    public string AuthToken;
    public string Server;
    public CookieContainer Cookies;
    public string SessionId;
    public ClientSession2 ScriptHost;
    public ConnectionSession NavigationService;
    public KeyHolder Keys;
    public Link Link;
    public CacheSnapshot Snapshot;
    public PageCache Pages;
    public EntryList Entries;
    public SessionModule Module;
    public CachedPage Page;
    public OutgoingPacket Outgoing;

    public ClientSession()
    {
      this.Cookies = new CookieContainer();
    }
  }
}
