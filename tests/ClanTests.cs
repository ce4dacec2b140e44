/*
 * Runs the WAR3 clan commands, from the console and as Alice's triggers, and checks the clan lines
 * the servers receive and the results shown in chat. Run holds the shared setup: it makes a new
 * work directory, scripts Alice's join before connecting, gives her access 100, turns pacing off,
 * and then hands the form and servers to each test's body. Disconnect and disposal always follow
 * in its finally block.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace Destiny.Tests
{
    /// <summary>
    /// The WAR3 clan commands against the stand-in, whose clan WLF "Wolves" has Alice (chieftain),
    /// Carol (shaman) and Dave. Alice (access 100) sits in the bot's channel.
    /// </summary>
    public class ClanTests
    {
        /// <summary>
        /// Puts the line in the input box and submits it with Enter, so it is handled as console
        /// input.
        /// </summary>
        static void Console(frmMain form, string line)
        {
            TestUtil.Field<ComboBox>(form, "cboText").Text = line;
            form.cboText_KeyPress(null, new KeyPressEventArgs('\r'));
        }

        static bool Says(frmMain form, string text)
        {
            // Polls the chat text for the substring for up to 10000 ms.
            return TestUtil.Pump(() => TestUtil.Chat(form).Contains(text), 10000);
        }

        static void Run(Action<frmMain, StubServers> test)
        {
            TestUtil.NewWorkDir();
            using (StubServers servers = new StubServers())
            {
                // Alice's join is scripted before the bot connects, so she is already in Home when
                // it logs on.
                servers.Script("join Alice Home");
                frmMain form = StubServers.Connect();
                try
                {
                    Assert.True(StubServers.LoggedOn(form));
                    // Access 100 lets Alice run the clan triggers, such as !accept and !shamans.
                    form.Database.Add("Alice@USWest", 100);
                    // The send budget is opened and the pacing wait held off, so answers go at once.
                    TestUtil.Unpaced(form.Connection);
                    test(form, servers);
                }
                finally
                {
                    // The sockets' closing callbacks reach the form before it goes.
                    TestUtil.Field<ToolStripMenuItem>(form, "mnuDisconnect").PerformClick();
                    TestUtil.Pump(() => false, 300);
                    form.Dispose();
                }
            }
        }

        [Fact]
        public void Accept_JoinsTheInvitingClan_AndRefusesWithoutInvitationOrAfter30s()
        {
            Run((form, servers) =>
            {
                // With no invitation received, the accept command is refused in the console.
                Console(form, "/accept");
                Assert.True(Says(form, "(Forsaken Console) There is no clan invitation to accept."));
                servers.Script("invite Alice Bot WLF Wolves");
                Assert.True(Says(form, "(BNET) [Clan] Alice invites the bot to join clan Wolves [WLF]: use the accept command within 30 seconds."));
                // The invitation stays valid when a trigger accepts it: the bot sends CLANJOIN for
                // the tag and announces the clan by its name.
                servers.Script("talk Alice !accept");
                Assert.True(servers.Wait("CLANJOIN Bot WLF"));
                Assert.True(servers.Wait("Bot@USWest: Joined clan Wolves."));

                // The second invitation is to create a new clan, and the chat text names that kind
                // of invitation.
                servers.Script("invite Alice Bot NEW New Blood");
                Assert.True(Says(form, "invites the bot to create clan New Blood [NEW]"));
                // Moving the stored invite time back 30000 ms makes the invitation older than its
                // 30-second window, so accept reports it expired.
                form.Connection.Parse.WAR3ClanInviteTime -= 30000;
                Console(form, "/accept");
                Assert.True(Says(form, "(Forsaken Console) The clan invitation has expired."));
                // Restoring the time makes the same invitation valid again, so an expired accept
                // does not throw the invitation away.
                form.Connection.Parse.WAR3ClanInviteTime += 30000;
                Console(form, "/accept");
                Assert.True(servers.Wait("CLANJOIN Bot NEW"));
            });
        }

        [Fact]
        public void ShamansAndUserinfo_AnswerTheirCaller()
        {
            Run((form, servers) =>
            {
                servers.Script("invite Alice Bot WLF Wolves");
                Assert.True(Says(form, "[Clan] Alice invites"));
                Console(form, "/accept");
                Assert.True(servers.Wait("CLANJOIN Bot WLF"));
                // Only the chieftain is labelled; Carol is the shaman, and Dave has neither rank,
                // so he is left out.
                servers.Script("talk Alice !shamans");
                Assert.True(servers.Wait("Bot@USWest: Chieftain and shamans: Alice (chieftain), Carol."));
                Console(form, "/userinfo Carol@USWest");
                // Empty fields still show with their labels.
                Assert.True(Says(form, "(Forsaken Console) Carol: clan WLF, location: , description: "));
                // The user-info flag is false again once the answer has been shown.
                Assert.False(form.Connection.Parse.WAR3GetUserInfo);
                servers.Script("talk Alice !userinfo Nobody");
                // An unknown name gets an answer in the channel to the caller.
                Assert.True(servers.Wait("Bot@USWest: Nobody: no such user."));
            });
        }

        [Fact]
        public void InviteAndSetrank_ShowTheServersResult_AndABadRankIsRefused()
        {
            Run((form, servers) =>
            {
                Console(form, "/invite Alice");
                // The server's result code is shown next to its meaning: 0 for success and 8 for a
                // user who does not exist.
                Assert.True(Says(form, "(BNET) [Clan] Invitation result 0: success."));
                Console(form, "/invite Nobody");
                Assert.True(Says(form, "(BNET) [Clan] Invitation result 8: user not found."));
                Console(form, "/setrank Carol grunt");
                // "grunt" is a known rank, so the request goes out, but the server answers 7: the
                // bot has joined no clan in this test.
                Assert.True(Says(form, "(BNET) [Clan] Rank change result 7: not authorized."));
                Console(form, "/setrank Carol king");
                // An unknown rank name is refused by the console itself.
                Assert.True(Says(form, "(Forsaken Console) Invalid rank"));
            });
        }
    }
}
