/*
 * Calls the event handlers and SendChat directly on a connection with no socket, which Start
 * builds for each test. Results are read from the chat text, the user list and its colors, the
 * send queue, the chat queue data, and the bot variables. Said waits for a line the bot sent,
 * which chat shows after the «Bot» prefix. Private form handlers are reached by reflection.
 */
using System;
using System.Linq;
using System.Reflection;
using Xunit;

namespace Destiny.Tests
{
    /// <summary>
    /// clsEvents and clsConnection.SendChat as the parser calls them, on names the server sends
    /// without a realm: the program keeps them as "name@127.0.0.1" (client STAR on 127.0.0.1).
    /// </summary>
    public class EventsTests
    {
        static frmMain Start()
        {
            TestUtil.NewWorkDir();
            frmMain form = TestUtil.StartMain();
            form.Connection = new clsConnection(form);
            form.Connection.vClient = "STAR";
            form.Connection.vBNETServer = "127.0.0.1";
            form.Connection.BotVariables.Flags = 2;
            form.Connection.BotVariables.DisplayUsername = "Bot";
            return form;
        }

        /// <summary>
        /// Matches only lines shown as the bot's own talk, so a ban or greeting counts only once
        /// the bot has sent it.
        /// </summary>
        static bool Said(frmMain form, string line)
        {
            return TestUtil.Pump(() => TestUtil.Chat(form).Contains("«Bot» " + line));
        }

        [Fact]
        public void ActionFlood_JoinAndLeaveIsBanned()
        {
            frmMain form = Start();
            try
            {
                form.Settings.ActionFloodBan = true;
                form.Connection.Events.UserJoins("bob", "", 0, "STAR", 0);
                // A leave right after the join, with ActionFloodBan on, gives a ban on the full
                // name with its realm.
                form.Connection.Events.UserLeaves("bob", 0, 0);
                Assert.True(Said(form, "/ban bob@127.0.0.1 Action Flood"));
            }
            finally { form.Dispose(); }
        }

        [Fact]
        public void Join_AutobannedDatabaseEntryIsBanned()
        {
            frmMain form = Start();
            try
            {
                // Access -1 marks an autoban entry. The ban line uses the bare name "bob", unlike
                // the action-flood ban above.
                form.Database.Add("bob@127.0.0.1", -1);
                form.Connection.Events.UserJoins("bob", "", 0, "STAR", 0);
                Assert.True(Said(form, "/ban bob AUTOBAN"));
            }
            finally { form.Dispose(); }
        }

        [Fact]
        public void Join_GreetFillsBotUsername()
        {
            frmMain form = Start();
            try
            {
                form.Settings.GreetEnable = true;
                // $username becomes the bare joining name and $botusername the DisplayUsername set
                // in Start.
                form.Settings.GreetMessage = "/w $username hi from $botusername";
                form.Connection.Events.UserJoins("bob", "", 0, "STAR", 0);
                Assert.True(Said(form, "/w bob hi from Bot"));
            }
            finally { form.Dispose(); }
        }

        [Fact]
        public void MarkAsSafe_UnfiltersUser()
        {
            frmMain form = Start();
            try
            {
                // The pattern bob* makes bob a filtered user, shown in IndianRed until marked
                // safe.
                form.Connection.Functions.AM_BanUsername = "bob*";
                form.Connection.Events.UserInChannel("bob", "STAR", 0, 0, "");
                Assert.True(TestUtil.Pump(() => form.lvUsers.Items[0].ForeColor == System.Drawing.Color.IndianRed));
                form.lvUsers.Items[0].Selected = true;
                // The handler is private, so it is found by reflection and invoked on the selected
                // item.
                typeof(frmMain).GetMethod("mnuMarkAsSafe_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                Assert.True(TestUtil.Pump(() => form.lvUsers.Items[0].ForeColor == System.Drawing.Color.WhiteSmoke));
                Assert.False((bool)form.Connection.BotVariables.Channel_UserFiltered[0]);
            }
            finally { form.Dispose(); }
        }

        [Fact]
        public void SendChat_LongWhisperGoesOnlyAsWhispers()
        {
            frmMain form = Start();
            try
            {
                // 19 copies of "word" with spaces make 94 chars; with "/w bob " (7 chars) that is
                // 101, over the 70-char limit checked below, so two whispers are expected.
                string text = string.Join(" ", Enumerable.Repeat("word", 19));
                // The queue pacing holds the second piece back for seconds, so read what was handed
                // to the chat box.
                form.Connection.SendChat("/w bob " + text);
                // Each queued entry is an object[]: d[0] is the prefix and d[2] the text, whose
                // first char is dropped before comparing.
                string[] sent = TestUtil.Field<System.Collections.ArrayList>(form, "AddChatQueueData").Cast<object[]>()
                    .Where(d => "«Bot»".Equals(d[0])).Select(d => ((string)d[2]).Substring(1)).ToArray();
                Assert.Equal(2, sent.Length);
                Assert.All(sent, l => Assert.True(l.StartsWith("/w bob ") && l.Length <= 70, l));
                // Stripping the 7-char "/w bob " and rejoining with spaces must give back the
                // text, so no word is lost or cut across pieces.
                Assert.Equal(text, string.Join(" ", sent.Select(l => l.Substring(7))));
            }
            finally { form.Dispose(); }
        }

        [Fact]
        public void Leave_FilteredUserGoesQuietlyWithTheirQueuedBan()
        {
            frmMain form = Start();
            try
            {
                clsConnection c = form.Connection;
                c.Functions.AM_BanUsername = "bob*";
                c.Events.UserInChannel("bob", "STAR", 0, 0, "");
                // Setting the sent count to the maximum holds the next line in Queue instead of
                // sending it.
                c.QueueSentLines = c.QueueMaxLines;
                c.Functions.AM_Detected = true;
                c.SendChat("/ban bob@127.0.0.1 Floodban - U");
                Assert.Single(c.Queue);
                // Bob's leave takes the queued ban out with him.
                c.Events.UserLeaves("bob", 0, 0);
                Assert.Empty(c.Queue);
                // A marker line is added and waited for, so any leave message would already be in
                // the chat before the check below.
                form.AddChat(frmMain.AddChatType.Info, "end", frmMain.AddChatColor.Info);
                Assert.True(TestUtil.Pump(() => TestUtil.Chat(form).Contains("end")));
                Assert.DoesNotContain("has left", TestUtil.Chat(form));
            }
            finally { form.Dispose(); }
        }

        [Fact]
        public void FlagsUpdate_UnseenUserJoinsTheListsAndActivityIsRefreshed()
        {
            frmMain form = Start();
            try
            {
                clsConnection c = form.Connection;
                // A flags update for an unseen user adds them to Channel_Users under their full
                // name.
                c.Events.FlagsUpdate("op", "", 2, "STAR", 0);
                Assert.Equal(new object[] { "op@127.0.0.1" }, c.BotVariables.Channel_Users.ToArray());
                // Activity is reset to 0 before each event, so a nonzero value proves that event
                // refreshed it.
                c.BotVariables.Channel_LastActivity[0] = 0u;
                c.Events.WhisperFrom("op", 2, 0, "hi");
                Assert.NotEqual(0u, (uint)c.BotVariables.Channel_LastActivity[0]);
                c.BotVariables.Channel_LastActivity[0] = 0u;
                c.Events.UserEmote("op", 2, 0, "waves");
                Assert.NotEqual(0u, (uint)c.BotVariables.Channel_LastActivity[0]);
                // A de-op changes the icon and the stored flags, which the safe check reads.
                c.Events.FlagsUpdate("op", "", 0, "STAR", 0);
                Assert.Equal(0L, (long)c.BotVariables.Channel_Flags[0]);
            }
            finally { form.Dispose(); }
        }
    }
}
