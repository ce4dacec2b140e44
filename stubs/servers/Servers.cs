// Stand-in for the outside servers the bot logs on through, listening on 127.0.0.1 only: the
// game's chat server (BNET, port 6112), its logon helper (BNLS, port 9367) and the side network's
// server (SOV, port 2190). It contacts no other host. Hashes are a plain FNV-1a (H) that the BNLS
// part computes from its input and the BNET part checks the same way. Accounts: accounts.txt.
//
// Standard input scripts users (names get "@USWest" when they have none):
//   join NAME CHANNEL [PRODUCT]   leave NAME   talk NAME TEXT   emote NAME TEXT
//   whisper NAME TO TEXT          flags NAME FLAGS
//   profile NAME SEX|LOCATION|DESCRIPTION   (the account's profile, read by 0x26 and 0x35)
//   invite NAME TO TAG CLAN       NAME invites TO to clan TAG, or to create it (0x72) if new
//   broadcast TEXT                sov command NAME TEXT (NAME has the bots in its channel run TEXT)
//   drop NAME (closes a client's link)
// "sov " before any word scripts the side network's users instead (names get no realm).
// An account with no email in accounts.txt is asked for one (SID_SETEMAIL) when it enters chat.
// Clans live in memory: WLF "Wolves" has Alice (4, chieftain), Carol (3, shaman), Dave (1, peon).
// Standard output shows each logon and join, and every chat line and command clients send.
// SOV: 0x10 logon, 0x21 chat login (an account here, password undoing Encode), 0x30 chat as
// SID_CHATCOMMAND, chat events as SID_CHATEVENT's without its 12 bytes; 0x01, 0x50, 0x60 printed.
// Extend: one case per packet id in Bnet/Bnls/Sov, one case per script word in Main.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

/// <summary>
/// Each listened port gets an accepting thread, and each connection gets a thread that loops its
/// handler (Bnet, Bnls or Sov) until reading fails, then removes that client's user. Main's script
/// loop, Bnet and Sov share the static tables under the lock L, while Bnls keeps its state in the
/// Client alone. A bot gets a Key from SID_AUTH_INFO and SID_AUTH_CHECK, then an Account from a
/// logon, and only then can SID_ENTERCHAT create the User that chat packets need.
/// </summary>
class User
{
    public string Name, Product = "STAR", Channel, Heir;
    public uint Flags, Ping = 25;
    public Client C; // null for a scripted user
    public bool Sov; // a user of the side network
    public HashSet<string> Squelched = new HashSet<string>();
}

class Clan
{
    public string Tag, Name;
    public Dictionary<string, int> Members = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase); // account, rank 0-4
}

class Client
{
    public Stream S;
    public User U;
    public string Product = "", Account = "", NlsName = "", NlsPass = "", Formula = "";
    public uint Token, Salt, Key;
}

static class Servers
{
    static readonly object L = new object();
    static readonly Encoding E = Encoding.GetEncoding(28591);
    static readonly List<User> Users = new List<User>();
    static readonly Dictionary<string, HashSet<string>> Bans = new Dictionary<string, HashSet<string>>();
    static Dictionary<string, string> Accounts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    static Dictionary<string, string> Emails = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    static Dictionary<string, string> UserData = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase); // "account\key"
    static readonly string[] ProfileKeys = { "profile\\sex", "profile\\location", "profile\\description" };
    static readonly Random Rnd = new Random();
    static readonly List<Clan> Clans = new List<Clan> { new Clan { Tag = "WLF", Name = "Wolves", Members = { { "Alice", 4 }, { "Carol", 3 }, { "Dave", 1 } } } };
    static Timer KeepAlive; // SID_NULL every minute, as the real service sends

    static void Main()
    {
        foreach (string l in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "accounts.txt")))
            if (!l.StartsWith("#") && l.Contains(" ")) { Accounts[l.Split(' ')[0]] = l.Split(' ')[1]; Emails[l.Split(' ')[0]] = (l + " ").Split(' ')[2]; }
        Listen(6112, Bnet);
        Listen(9367, Bnls);
        Listen(2190, Sov);
        KeepAlive = new Timer(_ => { lock (L) foreach (User u in Users.Where(x => x.C != null).ToList()) Send(u.C, 0x00, new byte[0]); }, null, 60000, 60000);
        Console.WriteLine("ready");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            bool sov = line.StartsWith("sov ");
            string[] w = ((sov ? line.Substring(4) : line).Trim() + "  ").Split(new[] { ' ' }, 3);
            lock (L) try
            {
                User u = Find(w[1], sov);
                switch (w[0])
                {
                    case "join":
                        if (u == null) { u = new User { Name = sov ? w[1] : Realm(w[1]), Sov = sov }; Users.Add(u); }
                        string[] a = (w[2].Trim() + " ").Split(' ');
                        if (a[1] != "") u.Product = a[1];
                        Join(u, a[0]);
                        break;
                    case "leave": Leave(u); Users.Remove(u); break;
                    case "talk": ToChannel(u, 0x05, w[2].Trim(), false); break;
                    case "emote": ToChannel(u, 0x17, w[2].Trim(), true); break;
                    case "whisper":
                        string[] t = w[2].Split(new[] { ' ' }, 2);
                        Ev(Find(t[0], sov), 0x04, u, t[1].Trim());
                        break;
                    case "flags":
                        u.Flags = uint.Parse(w[2]);
                        foreach (User m in InChannel(u.Channel, sov)) Ev(m, 0x09, u, Stat(u));
                        break;
                    case "profile":
                        string[] f = w[2].Trim().Split('|');
                        for (int i = 0; i < 3; i++) UserData[w[1] + "\\" + ProfileKeys[i]] = f[i];
                        break;
                    case "invite":
                        string[] v = w[2].Trim().Split(new[] { ' ' }, 3);
                        Clan k = Clans.FirstOrDefault(x => x.Tag == v[1]);
                        if (k == null) Clans.Add(new Clan { Tag = v[1], Name = v[2], Members = { { w[1], 4 } } });
                        Send(Find(v[0]).C, k == null ? 0x72 : 0x79, Pack(1u, TagB(v[1]), v[2], w[1], k == null ? new byte[] { 1 } : new byte[0], k == null ? v[0] : ""));
                        break;
                    case "broadcast": foreach (User m in Users.Where(x => x.Sov == sov)) Ev(m, 0x06, null, (w[1] + " " + w[2]).Trim()); break;
                    case "command": ToChannel(u, 0x30, w[2].Trim(), false); break;
                    case "drop": u.C.S.Close(); break;
                }
            }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
        }
        Thread.Sleep(Timeout.Infinite); // no more script: keep serving until stopped
    }

    static void Listen(int port, Action<Client, BinaryReader> serve)
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, port);
        l.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
        l.Start();
        new Thread(() =>
        {
            while (true)
            {
                Client c = new Client { S = l.AcceptTcpClient().GetStream() };
                new Thread(() =>
                {
                    try
                    {
                        BinaryReader r = new BinaryReader(c.S, E);
                        if (port == 6112) r.ReadByte(); // protocol byte
                        while (true) serve(c, r);
                    }
                    catch (Exception) { }
                    lock (L) { if (c.U != null) { Leave(c.U); Users.Remove(c.U); } }
                    c.S.Close();
                }) { IsBackground = true }.Start();
            }
        }) { IsBackground = true }.Start();
    }

    // ---- helpers --------------------------------------------------------------------------

    static uint H(string s)
    {
        uint h = 2166136261;
        foreach (char ch in s) h = (h ^ ch) * 16777619;
        return h;
    }

    static string Str(BinaryReader r)
    {
        StringBuilder b = new StringBuilder();
        char ch;
        while ((ch = (char)r.ReadByte()) != 0) b.Append(ch);
        return b.ToString();
    }

    static byte[] Pack(params object[] items)
    {
        MemoryStream m = new MemoryStream();
        foreach (object o in items)
        {
            byte[] b = o is uint ? BitConverter.GetBytes((uint)o) : o is byte[] ? (byte[])o : E.GetBytes((string)o + "\0");
            m.Write(b, 0, b.Length);
        }
        return m.ToArray();
    }

    static void Send(Client c, int id, byte[] body) // BNET and SOV framing: FF, id, length
    {
        byte[] p = new byte[] { 0xFF, (byte)id, (byte)(body.Length + 4), (byte)((body.Length + 4) >> 8) }.Concat(body).ToArray();
        try { c.S.Write(p, 0, p.Length); } catch (Exception) { }
    }

    static void SendBnls(Client c, int id, byte[] body)
    {
        byte[] p = new byte[] { (byte)(body.Length + 3), (byte)((body.Length + 3) >> 8), (byte)id }.Concat(body).ToArray();
        c.S.Write(p, 0, p.Length);
    }

    static string Realm(string name) { return name.Contains("@") ? name : name + "@USWest"; }

    static string Stat(User u) { return u.Sov ? u.Product : new string(u.Product.Reverse().ToArray()); }

    static User Find(string name, bool sov = false)
    {
        string b = name.TrimStart('*').Split('@')[0];
        return Users.FirstOrDefault(u => u.Sov == sov && u.Name.Split('@')[0].Equals(b, StringComparison.OrdinalIgnoreCase));
    }

    static string Data(string name, string key)
    {
        string v;
        return UserData.TryGetValue(name.TrimStart('*').Split('@')[0] + "\\" + key, out v) ? v : "";
    }

    static Clan ClanOf(string name) { return Clans.FirstOrDefault(k => k.Members.ContainsKey(name.Split('@')[0])); }

    static byte[] TagB(string tag) { return E.GetBytes(new string(tag.Reverse().ToArray()).PadRight(4, '\0')); } // a DWORD, reversed like a product

    static List<User> InChannel(string ch, bool sov = false) { return Users.Where(u => u.Sov == sov && u.Channel != null && u.Channel == ch).ToList(); }

    /// <summary>SID_CHATEVENT to one user; the flags and ping are the subject's (for info, the reader's).</summary>
    static void Ev(User to, uint eid, User about, string text)
    {
        if (to == null || to.C == null) return;
        if (about != null && to.Squelched.Contains(about.Name) && (eid == 0x04 || eid == 0x05 || eid == 0x17)) return;
        User a = about ?? to;
        uint flags = a.Flags | (about != null && to.Squelched.Contains(about.Name) ? 0x20u : 0);
        Send(to.C, 0x0F, Pack(eid, flags, a.Ping, new byte[to.Sov ? 0 : 12], about == null ? "" : about.Name, text));
    }

    static void ToChannel(User from, uint eid, string text, bool self)
    {
        foreach (User m in InChannel(from.Channel, from.Sov)) if (self || m != from) Ev(m, eid, from, text);
    }

    static void Join(User u, string ch)
    {
        if (Bans.ContainsKey(ch) && Bans[ch].Contains(u.Name.ToLower())) { Ev(u, 0x13, null, "You are banned from that channel."); return; }
        Leave(u);
        u.Flags = InChannel(ch, u.Sov).Count == 0 ? u.Flags | 2 : u.Flags & ~2u;
        u.Channel = ch;
        Ev(u, 0x07, u, ch);
        foreach (User m in InChannel(ch, u.Sov)) { Ev(u, 0x01, m, Stat(m)); if (m != u) Ev(m, 0x02, u, Stat(u)); }
        Console.WriteLine("JOIN " + u.Name + " " + ch);
    }

    static void Leave(User u)
    {
        if (u == null || u.Channel == null) return;
        foreach (User m in InChannel(u.Channel, u.Sov)) if (m != u) Ev(m, 0x03, u, "");
        u.Channel = null;
    }

    // ---- BNET ---------------------------------------------------------------------------------

    static void Bnet(Client c, BinaryReader r)
    {
        r.ReadByte();
        int id = r.ReadByte();
        BinaryReader p = new BinaryReader(new MemoryStream(r.ReadBytes(r.ReadUInt16() - 4)), E);
        lock (L)
        {
            switch (id)
            {
                case 0x50: // SID_AUTH_INFO: ping first, as the real service does
                    p.ReadBytes(8);
                    c.Product = new string(E.GetString(p.ReadBytes(4)).Reverse().ToArray());
                    c.Token = (uint)Rnd.Next();
                    c.Formula = "A=" + c.Token + " B=7 C=11 4 A=A+S B=B^C C=C-A A=A^B";
                    bool nls = c.Product == "WAR3" || c.Product == "W3XP";
                    Send(c, 0x25, Pack(c.Token));
                    Send(c, 0x50, Pack(nls ? 2u : 0u, c.Token, 0u, new byte[8], "ver-IX86-1.mpq", c.Formula, new byte[nls ? 128 : 0]));
                    break;
                case 0x25: break; // SID_PING answer
                case 0x51: // SID_AUTH_CHECK
                    uint ct = p.ReadUInt32(); p.ReadUInt32(); uint exe = p.ReadUInt32(); p.ReadBytes(8);
                    uint len = p.ReadUInt32(); p.ReadUInt32(); uint pub = p.ReadUInt32(); p.ReadUInt32(); uint hash = p.ReadUInt32();
                    p.ReadBytes(16); Str(p);
                    string owner = Str(p);
                    uint res = exe != H(c.Formula) ? 0x101u : len == 0 || hash != (pub ^ ct ^ c.Token) ? 0x200u : 0;
                    if (res == 0) c.Key = ct;
                    Send(c, 0x51, Pack(res, ""));
                    Console.WriteLine("KEYCHECK " + owner + " " + res.ToString("X"));
                    break;
                case 0x3A: // SID_LOGONRESPONSE2 (old logon)
                    uint ct2 = p.ReadUInt32(), st = p.ReadUInt32(), h2 = p.ReadUInt32(); p.ReadBytes(16);
                    c.Account = Str(p);
                    Send(c, 0x3A, Pack(!Accounts.ContainsKey(c.Account) ? 1u : h2 == H(Accounts[c.Account].ToLower() + ":" + ct2 + ":" + st) && c.Key == ct2 && st == c.Token ? 0u : 2u, ""));
                    break;
                case 0x53: // SID_AUTH_ACCOUNTLOGON
                    p.ReadBytes(32);
                    c.Account = Str(p);
                    c.Salt = (uint)Rnd.Next();
                    // The real service answers with a 32-byte salt and a 32-byte server key; here
                    // each is a single DWORD (a random salt, then the connection's token) followed
                    // by 28 zero bytes.
                    Send(c, 0x53, Pack(Accounts.ContainsKey(c.Account) ? 0u : 1u, c.Salt, new byte[28], c.Token, new byte[28]));
                    break;
                case 0x54: // SID_AUTH_ACCOUNTLOGONPROOF
                    bool ok = c.Key != 0 && Accounts.ContainsKey(c.Account) && p.ReadUInt32() == H(Accounts[c.Account] + ":" + c.Salt + ":" + c.Token);
                    // The real service returns its own 20-byte password proof here, which a client
                    // can check; this stub leaves those bytes as zeros.
                    Send(c, 0x54, Pack(ok ? 0u : 2u, new byte[20], ""));
                    if (!ok) c.Account = "";
                    break;
                case 0x0A: // SID_ENTERCHAT
                    if (c.Account == "" || c.Key == 0 || c.U != null) break;
                    c.U = new User { Name = Realm(c.Account), Product = c.Product, C = c };
                    if (Find(c.U.Name) != null) Leave(Find(c.U.Name));
                    Users.RemoveAll(u => u.Name == c.U.Name);
                    Users.Add(c.U);
                    // Stat gives only the reversed product code, while the real service's
                    // statstrings usually carry further fields after it.
                    Send(c, 0x0A, Pack(c.U.Name, Stat(c.U), c.Account));
                    Console.WriteLine("LOGON " + c.U.Name);
                    if (Emails[c.Account] == "") Send(c, 0x59, new byte[0]);
                    break;
                case 0x26: // SID_READUSERDATA: each account's value of each key
                    uint na = p.ReadUInt32(), nk = p.ReadUInt32(), rid = p.ReadUInt32();
                    string[] accts = Enumerable.Range(0, (int)na).Select(i => Str(p)).ToArray(), keys = Enumerable.Range(0, (int)nk).Select(i => Str(p)).ToArray();
                    Send(c, 0x26, Pack(new object[] { na, nk, rid }.Concat(accts.SelectMany(a => keys.Select(k => Data(a, k)))).ToArray()));
                    break;
                case 0x27: // SID_WRITEUSERDATA: kept for the logged-on account only
                    uint wa = p.ReadUInt32(), wk = p.ReadUInt32();
                    string[] waccts = Enumerable.Range(0, (int)wa).Select(i => Str(p)).ToArray(), wkeys = Enumerable.Range(0, (int)wk).Select(i => Str(p)).ToArray();
                    foreach (string a in waccts) foreach (string k in wkeys) { string v = Str(p); if (a.Equals(c.Account, StringComparison.OrdinalIgnoreCase)) UserData[a + "\\" + k] = v; }
                    break;
                case 0x59: // SID_SETEMAIL
                    Emails[c.Account] = Str(p);
                    Console.WriteLine("EMAIL " + c.Account + " " + Emails[c.Account]);
                    break;
                case 0x0C: // SID_JOINCHANNEL
                    p.ReadUInt32();
                    if (c.U != null) Join(c.U, Str(p));
                    break;
                case 0x0E: // SID_CHATCOMMAND
                    if (c.U != null) Command(c.U, Str(p));
                    break;
                case 0x35: // SID_PROFILE: cookie, status (0 found), description, location, clan tag
                    uint pc = p.ReadUInt32(); string pn = Str(p);
                    Clan pk = ClanOf(pn);
                    Send(c, 0x35, Accounts.ContainsKey(pn) || pk != null ? Pack(pc, new byte[1], Data(pn, "profile\\description"), Data(pn, "profile\\location"), pk == null ? new byte[4] : TagB(pk.Tag)) : Pack(pc, new byte[] { 1 }));
                    break;
                case 0x72: case 0x79: // clan (creation) invitation answer: 6 accepts
                    p.ReadUInt32();
                    string tag = new string(E.GetString(p.ReadBytes(4)).Reverse().ToArray()).Trim('\0');
                    Str(p);
                    if (p.ReadByte() != 6 || !Clans.Any(x => x.Tag == tag)) break;
                    foreach (Clan x in Clans) x.Members.Remove(c.Account); // one clan a user
                    Clans.First(x => x.Tag == tag).Members[c.Account] = 0;
                    Console.WriteLine("CLANJOIN " + c.Account + " " + tag);
                    break;
                case 0x77: // SID_CLANINVITATION: success when the user is online, else 8 (not found)
                    uint ic = p.ReadUInt32();
                    // The real service passes the invitation on to the invitee and answers only
                    // with their reply; this stub answers at once from whether the name is online
                    // and sends the invitee nothing.
                    Send(c, 0x77, Pack(ic, new byte[] { (byte)(Find(Str(p)) != null ? 0 : 8) }));
                    break;
                case 0x7A: // SID_CLANRANKCHANGE: a shaman or chieftain sets a lower member to 1-3
                    uint rc = p.ReadUInt32(); string rn = Str(p); byte rank = p.ReadByte();
                    Clan rk = ClanOf(c.Account);
                    int mine = rk == null ? 0 : rk.Members[c.Account];
                    byte rr = (byte)(mine < 3 ? 7 : !rk.Members.ContainsKey(rn) ? 1 : rank < 1 || rank > 3 || rk.Members[rn] >= mine ? 8 : 0);
                    if (rr == 0) rk.Members[rn] = rank;
                    Send(c, 0x7A, Pack(rc, new byte[] { rr }));
                    break;
                case 0x7D: // SID_CLANMEMBERLIST: name, rank, online, location of each member
                    Clan mk = ClanOf(c.Account);
                    List<object> list = new List<object> { p.ReadUInt32(), new byte[] { (byte)(mk == null ? 0 : mk.Members.Count) } };
                    if (mk != null) foreach (var m in mk.Members) list.AddRange(new object[] { m.Key, new byte[] { (byte)m.Value, (byte)(Find(m.Key) != null ? 1 : 0) }, "" });
                    Send(c, 0x7D, Pack(list.ToArray()));
                    break;
            }
        }
    }

    static void Command(User u, string text)
    {
        Console.WriteLine(u.Name + ": " + text);
        if (!text.StartsWith("/")) { ToChannel(u, 0x05, text, false); return; }
        string[] w = (text + "  ").Split(new[] { ' ' }, 3);
        string cmd = w[0].ToLower(), rest = w[2].Trim();
        User t = Find(w[1], u.Sov);
        bool op = (u.Flags & 2) != 0, here = t != null && t.Channel == u.Channel;
        // Only these commands are handled; others the real service accepts, such as /whois, /away
        // or /help, get the invalid-command error here.
        switch (cmd)
        {
            case "/w": case "/whisper": case "/msg":
                if (t == null) { Ev(u, 0x13, null, "That user is not logged on."); break; }
                Ev(u, 0x0A, t, rest);
                Ev(t, 0x04, u, rest);
                break;
            case "/me": case "/emote":
                ToChannel(u, 0x17, text.Substring(text.IndexOf(' ') + 1), true);
                break;
            case "/join": case "/j":
                Join(u, text.Substring(text.IndexOf(' ') + 1));
                break;
            case "/ban": case "/kick": case "/designate": case "/resign": case "/unban":
                if (!op) { Ev(u, 0x13, null, "You are not a channel operator."); break; }
                if (cmd == "/unban")
                {
                    if (Bans.ContainsKey(u.Channel)) Bans[u.Channel].Remove(Realm(w[1]).ToLower());
                    foreach (User m in InChannel(u.Channel)) Ev(m, 0x12, null, Realm(w[1]) + " was unbanned by " + u.Name + ".");
                    break;
                }
                if (cmd == "/resign")
                {
                    u.Flags &= ~2u;
                    User heir = u.Heir == null ? null : Find(u.Heir);
                    if (heir != null && heir.Channel == u.Channel) heir.Flags |= 2;
                    foreach (User m in InChannel(u.Channel)) { Ev(m, 0x09, u, Stat(u)); if (heir != null) Ev(m, 0x09, heir, Stat(heir)); }
                    break;
                }
                if (!here) { Ev(u, 0x13, null, "That user is not in the channel."); break; }
                if (cmd == "/designate") { u.Heir = t.Name; Ev(u, 0x12, null, t.Name + " is your new designated heir."); break; }
                string msg = t.Name + (cmd == "/ban" ? " was banned by " : " was kicked out of the channel by ") + u.Name + (rest != "" ? " (" + rest + ")." : ".");
                foreach (User m in InChannel(u.Channel)) Ev(m, 0x12, null, msg);
                if (cmd == "/ban")
                {
                    if (!Bans.ContainsKey(u.Channel)) Bans[u.Channel] = new HashSet<string>();
                    Bans[u.Channel].Add(t.Name.ToLower());
                }
                if (t.C != null) Join(t, "The Void"); else Leave(t);
                break;
            case "/squelch": case "/ignore": case "/unsquelch": case "/unignore":
                if (t == null) { Ev(u, 0x13, null, "That user is not logged on."); break; }
                if (cmd.StartsWith("/un")) u.Squelched.Remove(t.Name); else u.Squelched.Add(t.Name);
                Ev(u, 0x09, t, Stat(t));
                break;
            default:
                Ev(u, 0x13, null, "That is not a valid command. Type /help or /? for more info.");
                break;
        }
    }

    // ---- BNLS ---------------------------------------------------------------------------------

    static void Bnls(Client c, BinaryReader r)
    {
        int len = r.ReadUInt16(), id = r.ReadByte();
        BinaryReader p = new BinaryReader(new MemoryStream(r.ReadBytes(len - 3)), E);
        switch (id)
        {
            case 0x10: // BNLS_REQUESTVERSIONBYTE
                uint prod = p.ReadUInt32();
                // The version byte is computed as 0x10 plus the product id, not the game's actual
                // current version byte that the real service returns.
                SendBnls(c, 0x10, Pack(prod, 0x10 + prod));
                break;
            case 0x0D: SendBnls(c, 0x0D, Pack(1u)); break; // BNLS_CHOOSENLSREVISION
            case 0x1A: // BNLS_VERSIONCHECKEX2
                uint prod2 = p.ReadUInt32(); p.ReadUInt32(); uint cookie = p.ReadUInt32(); p.ReadBytes(8); Str(p);
                // No game files are checked as the real service does; the checksum is H of the
                // formula string, which Bnet's 0x51 compares with H(c.Formula), and the version
                // DWORD is a hash that Bnet ignores.
                SendBnls(c, 0x1A, Pack(1u, H("version" + prod2), H(Str(p)), "stand-in.exe 01/01/20 00:00:00 1024", cookie, 0x10 + prod2));
                break;
            case 0x0C: // BNLS_CDKEY_EX, one key: client token and key data (length, product, public, 0, hash)
                // The key count and flags in these five bytes are skipped, so a request with
                // several keys is read and answered as one, unlike the real service, which answers
                // each key.
                byte ck = p.ReadByte(); p.ReadBytes(5); uint st = p.ReadUInt32();
                string key = Str(p);
                uint ct = H("client" + key + st) | 1, pub = key == "" ? 0 : H(key);
                SendBnls(c, 0x0C, Pack(new byte[] { ck, 1, 1 }, 1u, ct, (uint)key.Length, key == "" ? 0 : pub % 32, pub, 0u, pub ^ ct ^ st, new byte[16]));
                break;
            case 0x0B: // BNLS_HASHDATA, double hash of the data with both tokens
                // The flags are ignored and two tokens are always read after the data, whereas the
                // real service reads them only when its double-hash flag is set.
                uint size = p.ReadUInt32(); p.ReadUInt32();
                string data = E.GetString(p.ReadBytes((int)size));
                SendBnls(c, 0x0B, Pack(H(data + ":" + p.ReadUInt32() + ":" + p.ReadUInt32()), new byte[16]));
                break;
            case 0x02: // BNLS_LOGONCHALLENGE: remembers the account for the proof
                c.NlsName = Str(p); c.NlsPass = Str(p);
                SendBnls(c, 0x02, Pack(H(c.NlsName.ToLower()), new byte[28]));
                break;
            case 0x03: // BNLS_LOGONPROOF from the salt and server key
                uint salt = p.ReadUInt32(); p.ReadBytes(28);
                SendBnls(c, 0x03, Pack(H(c.NlsPass + ":" + salt + ":" + p.ReadUInt32()), new byte[16]));
                break;
        }
    }

    // ---- SOV ----------------------------------------------------------------------------------

    static void Sov(Client c, BinaryReader r)
    {
        r.ReadByte();
        int id = r.ReadByte();
        BinaryReader p = new BinaryReader(new MemoryStream(r.ReadBytes(r.ReadUInt16() - 4)), E);
        lock (L)
        switch (id)
        {
            case 0x10: // logon: accepted, so the bot goes on to BNLS
                Console.WriteLine("SOV logon");
                Send(c, 0x10, Pack(1u));
                break;
            case 0x21: // chat login: account, Encode's digits (two of each character's three), its swaps
                string name = Str(p);
                bool ok = Accounts.ContainsKey(name) && Unswap(Str(p), Str(p)) == string.Concat(Accounts[name].Select(ch => ((int)ch).ToString("000").Substring(0, 2) + "0"));
                Console.WriteLine("SOV LOGIN " + name + (ok ? "" : " refused"));
                if (!ok) { Send(c, 0x21, Pack(0u, "Invalid account or password.")); break; }
                c.U = new User { Name = name, C = c, Sov = true };
                Users.Add(c.U);
                Send(c, 0x21, Pack(1u, name));
                break;
            case 0x30: // chat: talk, /join, /w, /me as on Battle.net
                if (c.U != null) Command(c.U, Str(p).TrimStart());
                break;
            case 0x01: Console.WriteLine("SOV 0x01 " + Str(p) + " " + p.ReadUInt32()); break;
            case 0x50: Console.WriteLine("SOV 0x50 " + Str(p) + " " + Str(p)); break;
            case 0x60: Console.WriteLine("SOV 0x60 " + p.ReadByte() + " " + Str(p)); break;
        }
    }

    /// <summary>Undoes the side network's password Encode, a protocol encoding: digits less 10, swaps back.</summary>
    static string Unswap(string digits, string swaps)
    {
        char[] d = digits.Select(ch => (char)(ch - 10 + '0')).ToArray();
        for (int i = swaps.Length - 2; i >= 0; i -= 2)
        {
            int a = swaps[i] - 50, b = swaps[i + 1] - 50;
            char t = d[a]; d[a] = d[b]; d[b] = t;
        }
        return new string(d);
    }
}
