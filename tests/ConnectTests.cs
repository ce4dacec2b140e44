/*
 * Drives the main window against scripted stub servers, or feeds hand-built packets straight into
 * the connection's parser when no server is needed. The tests cover logon, joining the home
 * channel, the user list, talk relayed both ways, manual and automatic reconnects, the logon
 * failure paths for each client, key-check results and chat events. Each test starts in a new work
 * directory. Each test that holds a form disposes it in finally, and the server tests click
 * Disconnect first. Says polls the chat text, Dw and Bnet build raw message bytes, and Menu clicks
 * a menu item the way a user would.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Destiny.Tests
{
    public class ConnectTests
    {
        /// <summary>
        /// Counts occurrences by splitting the chat on text: n occurrences give n+1 pieces, so
        /// Length &gt; times holds once text has appeared at least times times. For example, with
        /// times 2, one occurrence gives 2 pieces (false) and two give 3 (true). The polling goes
        /// through TestUtil.Pump with a limit of 10000.
        /// </summary>
        static bool Says(frmMain form, string text, int times = 1)
        {
            return TestUtil.Pump(() => TestUtil.Chat(form).Split(new[] { text }, StringSplitOptions.None).Length > times, 10000);
        }

        /// <summary>
        /// Looks the item up by its field name and clicks it, so the form's own click handler runs.
        /// </summary>
        static void Menu(frmMain form, string item)
        {
            TestUtil.Field<ToolStripMenuItem>(form, item).PerformClick();
        }

        /// <summary>
        /// Packs the low 32 bits of v as four chars, least significant byte first. For example,
        /// 0x211 becomes 0x11, 0x02, 0, 0. Any bits above 32 are dropped by the shifts and masks.
        /// </summary>
        static string Dw(long v)
        {
            return new string(new[] { (char)(v & 255), (char)(v >> 8 & 255), (char)(v >> 16 & 255), (char)(v >> 24 & 255) });
        }

        /// <summary>
        /// Frames body as one Battle.net message: 0xFF, the id as a single char (so id must fit in
        /// a byte), two zero bytes, then body. The message goes to ParseDataBNET directly, with no
        /// socket involved.
        /// </summary>
        static void Bnet(frmMain form, int id, string body)
        {
            form.Connection.Parse.ParseDataBNET("\xFF" + (char)id + "\0\0" + body);
        }

        [Fact]
        public void Connect_LogsOnJoinsHomeListsUsersAndRelaysTalk()
        {
            TestUtil.NewWorkDir();
            using (StubServers servers = new StubServers())
            {
                // The script is set before connecting, so Alice is already in Home when the bot
                // joins; that gives the count of 2 and both names in the list.
                servers.Script("join Alice Home");
                frmMain form = StubServers.Connect();
                try
                {
                    Assert.True(StubServers.LoggedOn(form));
                    Assert.True(Says(form, "(BNET) [Logon] Logged on as 'Bot@USWest'."));
                    Assert.Contains("(SOV) Connected.", TestUtil.Chat(form));
                    Assert.Contains("(BNLS) Connected.", TestUtil.Chat(form));
                    Assert.Equal("Home (2)", form.lblChannel.Text);
                    // The names are sorted so the order of the list items doesn't matter.
                    Assert.Equal("Alice@USWest Bot@USWest", string.Join(" ", form.lvUsers.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(n => n)));

                    servers.Script("talk Alice hello bot");
                    Assert.True(Says(form, "«Alice@USWest» hello bot"));
                    TestUtil.Field<ComboBox>(form, "cboText").Text = "hi Alice";
                    // Calls the key handler directly with Enter ('\r') and no sender, which sends
                    // the combo box text.
                    form.cboText_KeyPress(null, new KeyPressEventArgs('\r'));
                    // The stub receives the line prefixed with the bot's full name and realm.
                    Assert.True(servers.Wait("Bot@USWest: hi Alice"));
                }
                finally { Menu(form, "mnuDisconnect"); form.Dispose(); }
            }
        }

        [Fact]
        public void DisconnectAndReconnect_AndReconnectsByItselfOnceTheServerIsBack()
        {
            TestUtil.NewWorkDir();
            // Not in a using block, because this instance is disposed mid-test and replaced;
            // finally disposes whichever instance is current.
            StubServers servers = new StubServers();
            frmMain form = StubServers.Connect();
            try
            {
                Assert.True(StubServers.LoggedOn(form));
                Menu(form, "mnuDisconnect");
                Assert.True(Says(form, "(BNET) Disconnected."));
                // A condition that is never true just runs the message loop for 500, letting the
                // disconnect finish.
                TestUtil.Pump(() => false, 500);
                Assert.Null(form.Connection);
                // A disconnect chosen from the menu leaves the reconnect timer off.
                Assert.False(form.timReconnect.Enabled);
                Assert.Equal("Offline", form.lblChannel.Text);
                Menu(form, "mnuConnect");
                Assert.True(StubServers.LoggedOn(form));
                Menu(form, "mnuReconnect");
                Assert.True(StubServers.LoggedOn(form));

                // The server goes away: a reconnect is armed for 30 s (shortened here), and re-armed
                // while the server is still down.
                servers.Dispose();
                Assert.True(Says(form, "(Forsaken Ops) Reconnecting in 30 seconds..."));
                Assert.Equal(30000, form.timReconnect.Interval);
                form.timReconnect.Interval = 100;
                Assert.True(Says(form, "(Forsaken Ops) Reconnecting in 30 seconds...", 2));

                servers = new StubServers();
                // Set again after the second arming, so the retry against the new servers comes
                // quickly.
                form.timReconnect.Interval = 100;
                Assert.True(TestUtil.Pump(() => form.Connection != null));
                Assert.True(StubServers.LoggedOn(form));
            }
            finally { Menu(form, "mnuDisconnect"); form.Dispose(); servers.Dispose(); }
        }

        /// <summary>
        /// Each row gives a client setting, a second setting, and the expected failure line; null
        /// means logon must succeed.
        /// </summary>
        [Theory]
        [InlineData("Client=STAR", "Password=SeCrEt", null)] // old logon, password lowercased
        [InlineData("Client=STAR", "Password=wrong", "(BNET) [Logon] Logon failed due to an invalid username or password.")]
        [InlineData("Client=W3XP", "Password=wrong", "(BNET) [Logon] Logon failed due to an invalid username or password.")]
        [InlineData("Client=WAR3", "Username=Nobody", "(BNET) [Logon] Logon failed due to an invalid username or password.")]
        [InlineData("Client=WAR3", "CDKey=", "(BNET) [Key Check] CDKey is bad.")]
        [InlineData("Client=XXXX", "CDKey=1", "Invalid client selected.")]
        public void Logon_OldAndNewPaths_AndTheirFailures(string client, string setting, string failure)
        {
            TestUtil.NewWorkDir();
            using (new StubServers())
            {
                frmMain form = StubServers.Connect(client, setting);
                try
                {
                    if (failure == null)
                    {
                        Assert.True(StubServers.LoggedOn(form));
                        return;
                    }
                    Assert.True(Says(form, failure));
                    // On every failure row the connection is dropped, and the timer check shows no
                    // reconnect is armed.
                    Assert.True(TestUtil.Pump(() => form.Connection == null));
                    Assert.False(form.timReconnect.Enabled);
                }
                finally { Menu(form, "mnuDisconnect"); form.Dispose(); }
            }
        }

        [Fact]
        public void KeyCheck_ReportsEveryResult_WithTheKeyOwner()
        {
            TestUtil.NewWorkDir();
            frmMain form = TestUtil.StartMain();
            try
            {
                // said and results are parallel arrays: results[i] is the key-check result dword
                // whose message is said[i].
                string[] said = { "CDKey version check failed.", "CDKey is bad.", "CDKey is in use by 'Carol'.", "CDKey is banned.", "CDKey is for another product." };
                long[] results = { 0x100, 0x200, 0x211, 0x202, 0x213 };
                for (int i = 0; i < results.Length; i++)
                {
                    form.Connection = new clsConnection(form);
                    // The 0x51 body is the result dword followed by the null-terminated key owner
                    // name. The name appears in the output only for the in-use result.
                    Bnet(form, 0x51, Dw(results[i]) + "Carol\0");
                    Assert.True(Says(form, said[i]));
                    Assert.Null(form.Connection);
                }
                form.Connection = new clsConnection(form);
                // The BNLS message is two zero bytes, id 0x1A, then a zero dword. The bot reports
                // it as a failed key check.
                form.Connection.Parse.ParseDataBNLS("\0\0\x1A" + Dw(0));
                Assert.True(Says(form, "(BNET) [Key Check] CDKey check failed."));

                form.Connection = new clsConnection(form);
                // A zero result is reported as accepted and keeps the connection.
                Bnet(form, 0x51, Dw(0) + "\0");
                Assert.True(Says(form, "(BNET) [Key Check] CDKey accepted."));
                Assert.NotNull(form.Connection);
            }
            finally { form.Dispose(); }
        }

        [Fact]
        public void ChatEvents_ReachTheirHandlers_WithTheirArgumentOrders()
        {
            TestUtil.NewWorkDir();
            frmMain form = TestUtil.StartMain();
            try
            {
                form.Settings.Filtering = false;
                form.Connection = new clsConnection(form);
                form.Connection.vClient = "WAR3";
                form.Connection.BotVariables.Username = "Bot@USWest";
                // Builds a 0x0F chat event: event id, flags and ping as dwords, 12 zero bytes,
                // then user and text, each null-terminated.
                Action<int, long, long, string, string> ev = (id, flags, ping, user, text) =>
                    Bnet(form, 0x0F, Dw(id) + Dw(flags) + Dw(ping) + new string('\0', 12) + user + "\0" + text + "\0");
                // The bot's own channel join comes first, so the users that follow are counted in
                // Home.
                ev(0x07, 0, 0, "Bot@USWest", "Home");
                ev(0x01, 0, 40, "Alice@USWest", "3RAW 1R3W 0");
                ev(0x02, 0, 30, "Bob@USWest", "RATS");
                ev(0x09, 2, 0, "Bot@USWest", "3RAW");
                ev(0x05, 0, 40, "Alice@USWest", "hi");
                ev(0x04, 0, 40, "Alice@USWest", "psst");
                ev(0x0A, 0, 40, "Alice@USWest", "yo");
                ev(0x17, 0, 30, "Bob@USWest", "waves");
                ev(0x06, 0, 0, "", "news");
                ev(0x0E, 0, 0, "", "Nowhere");
                ev(0x12, 0, 0, "", "info text");
                ev(0x13, 0, 0, "", "error text");
                // Bob's leave is sent last. Once its line is seen, the chat is read once and every
                // earlier line is checked in it.
                ev(0x03, 0, 30, "Bob@USWest", "");
                Assert.True(Says(form, "Bob@USWest has left the channel."));
                string chat = TestUtil.Chat(form);
                foreach (string line in new[] { "(BNET) Joined channel: 'Home'.", "Alice@USWest [40] is in the channel using 'WarCraft III: Reign of Chaos'.",
                    "Bob@USWest [30] has joined the channel using 'StarCraft'.", "«Alice@USWest» hi", "«From Alice@USWest» psst", "«To Alice@USWest» yo",
                    "«Bob@USWest waves»", "(BNET) [Broadcast] news", "(BNET) Nowhere", "(BNET) info text", "(BNET) error text" })
                    Assert.Contains(line, chat);
                Assert.Equal(2L, form.Connection.BotVariables.Flags);
                // Bot and Alice remain after Bob joined and left, giving a count of 2.
                Assert.Equal("Home (2)", form.lblChannel.Text);
            }
            finally { form.Dispose(); }
        }
    }
}
