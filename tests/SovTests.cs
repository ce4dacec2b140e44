/*
 * Runs the bot against stub servers with a Sovereign network login configured, and checks that
 * login, the join of the home channel Lounge, the network user list and chat relays. It also
 * covers commands sent from the network, the login being sent again after /sovrc or a dropped
 * link, and a refused login. Connect passes the settings lines to StubServers.Connect. Close
 * disconnects and pumps before disposing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Destiny.Tests
{
    public class SovTests
    {
        static bool Says(frmMain form, string text, int times = 1)
        {
            // Counts occurrences by splitting on text; times 2 or 3 waits for the repeated join
            // message after a new login.
            return TestUtil.Pump(() => TestUtil.Chat(form).Split(new[] { text }, StringSplitOptions.None).Length > times, 10000);
        }

        static frmMain Connect(string password)
        {
            return StubServers.Connect("SOVUsername=Bot", "SOVPassword=" + password, "SOVHomeChannel=Lounge", "Botlock=True");
        }

        static void Close(frmMain form)
        {
            // The sockets' close callbacks run before the form goes, as they reach for it.
            TestUtil.Field<ToolStripMenuItem>(form, "mnuDisconnect").PerformClick();
            // A condition that is never true just runs the message loop for 200, so the close
            // callbacks get their turn.
            TestUtil.Pump(() => false, 200);
            form.Dispose();
        }

        [Fact]
        public void Connect_LogsInToSovJoinsHomeListsUsersAndRelaysChat()
        {
            TestUtil.NewWorkDir();
            using (StubServers servers = new StubServers())
            {
                servers.Script("sov join Carol Lounge");
                frmMain form = Connect("secret");
                try
                {
                    Assert.True(StubServers.LoggedOn(form));
                    // The network login carries the bot's full Battle.net name and client, so it
                    // follows the Battle.net logon.
                    Assert.True(servers.Wait("SOV 0x50 Bot@USWest WAR3"));
                    // Shortened so the periodic update, which reports channel Home and count 2,
                    // reaches the stub quickly.
                    TestUtil.Field<Timer>(form, "timUpdate").Interval = 100;
                    Assert.True(servers.Wait("SOV 0x01 Home 2"));
                    Assert.True(Says(form, "(SOV) Joined Channel: 'Lounge'."));
                    Assert.True(TestUtil.Pump(() => form.lblSOVChannel.Text == "Lounge (2)"));
                    Assert.Equal("Bot Carol", string.Join(" ", form.lvSOVUsers.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(n => n)));

                    foreach (string line in new[] { "talk Carol hello bot", "whisper Carol Bot psst", "emote Carol waves", "join Dave Lounge", "flags Carol 1", "broadcast news" })
                        servers.Script("sov " + line);
                    Assert.True(Says(form, "(SOV) [Server Broadcast] 'news'."));
                    foreach (string line in new[] { "(SOV) «Carol» hello bot", "(SOV) «From Carol» psst", "(SOV) «Carol waves»" })
                        Assert.Contains(line, TestUtil.Chat(form));
                    Assert.Equal("Lounge (3)", form.lblSOVChannel.Text);
                    // After the flags event, Carol's list item uses image 44.
                    Assert.Equal(44, form.lvSOVUsers.Items.Cast<ListViewItem>().Single(i => i.Text == "Carol").ImageIndex);
                    servers.Script("sov leave Dave");
                    Assert.True(TestUtil.Pump(() => form.lblSOVChannel.Text == "Lounge (2)"));

                    // With the second tab selected, Enter sends the text to the network instead of
                    // Battle.net; the line is relayed and shown with the (SOV) prefix.
                    TestUtil.Field<TabControl>(form, "ListviewTabs").SelectedIndex = 1;
                    TestUtil.Field<ComboBox>(form, "cboText").Text = "hi Carol";
                    form.cboText_KeyPress(null, new KeyPressEventArgs('\r'));
                    Assert.True(servers.Wait("Bot: hi Carol"));
                    Assert.True(Says(form, "(SOV) «Bot» hi Carol"));
                }
                finally { Close(form); }
            }
        }

        [Fact]
        public void NetworkCommand_RunsAtAccess10000_AndTheLoginIsSentAgainAfterSovrcOrADrop()
        {
            TestUtil.NewWorkDir();
            using (StubServers servers = new StubServers())
            {
                servers.Script("sov join Carol Lounge");
                frmMain form = Connect("secret");
                try
                {
                    Assert.True(StubServers.LoggedOn(form));
                    Assert.True(Says(form, "(SOV) Joined Channel: 'Lounge'."));
                    // The "/" trigger, past the bot lock.
                    servers.Script("sov command Carol /say hello from the network");
                    Assert.True(servers.Wait("Bot@USWest: hello from the network"));

                    form.Connection.Functions.RunCommands("Forsaken Console", "/sovrc", 0, 0, clsFunctions.InputType.Console);
                    Assert.True(Says(form, "(SOV) Joined Channel: 'Lounge'.", 2));
                    servers.Script("sov drop Bot");
                    Assert.True(Says(form, "(SOV) Joined Channel: 'Lounge'.", 3));
                }
                finally { Close(form); }
            }
        }

        [Fact]
        public void Login_Refused_ShowsTheNetworksErrorAndIsSentAgain()
        {
            TestUtil.NewWorkDir();
            using (new StubServers())
            {
                frmMain form = Connect("wrong");
                try
                {
                    Assert.True(StubServers.LoggedOn(form));
                    // The error appears at least twice because the refused login is sent again.
                    Assert.True(Says(form, "(SOV) Invalid account or password.", 2));
                    Assert.Equal("", form.Connection.BotVariables.SOVUsername);
                }
                finally { Close(form); }
            }
        }
    }
}
