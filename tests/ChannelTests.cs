/*
 * Drives a logged-on frmMain against StubServers and checks two things: the lines the bot sends,
 * read through servers.Wait as "Bot@USWest: ..." lines, and what it shows in the chat box, user
 * list and labels. Each test gets its form from LoggedOn, which connects, waits for the login and
 * for Alice's join, and by default turns pacing off. The test then works the private controls
 * through the Says, Click and Type helpers. Every test ends by clicking Disconnect and disposing
 * the form inside the using block that owns the servers, so the sockets close before the servers
 * do. Calls to TestUtil.Pump whose predicate is always false act as plain waits of the given
 * milliseconds.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Destiny.Tests
{
    /// <summary>
    /// Jobs of a logged-on bot, through the stand-in servers: the input box, the console,
    /// channel users' trigger commands, the chat display, the user list popup and the channel
    /// commands.
    /// </summary>
    public class ChannelTests
    {
        static bool Says(frmMain form, string text)
        {
            // Polls the chat text for the substring through TestUtil.Pump and gives up after 10000
            // ms; the result says whether the text appeared in time.
            return TestUtil.Pump(() => TestUtil.Chat(form).Contains(text), 10000);
        }

        static void Click(frmMain form, string item)
        {
            // Looks the menu item up by its field name and runs its Click handler, as a user's
            // click would.
            TestUtil.Field<ToolStripMenuItem>(form, item).PerformClick();
        }

        static void Type(frmMain form, string text)
        {
            TestUtil.Field<ComboBox>(form, "cboText").Text = text;
            // Sending a carriage-return KeyPress is how Enter submits the box; the sender passed
            // is null.
            form.cboText_KeyPress(null, new KeyPressEventArgs('\r'));
        }

        // Logged on as Bot in Home, then Alice joins (so the bot holds operator); the pacing wait
        // is held off so every line goes out at once.
        static frmMain LoggedOn(StubServers servers, bool paced = false)
        {
            TestUtil.NewWorkDir();
            frmMain form = StubServers.Connect();
            Assert.True(StubServers.LoggedOn(form));
            servers.Script("join Alice Home");
            // Waiting for this chat line ensures Alice is in the channel before the test goes on;
            // 25 is the ping the servers report for her, which later tests compare against.
            Assert.True(Says(form, "Alice@USWest [25] has joined the channel"));
            // Only the paced caller keeps the pacing wait, so that it can look at lines still held
            // in the send queue.
            if (!paced)
            {
                TestUtil.Unpaced(form.Connection);
            }
            return form;
        }

        [Fact]
        public void InputBox_PrefixSuffixSpeakHistory_AndSplitsAndPacesLongLines()
        {
            using (StubServers servers = new StubServers())
            {
                frmMain form = LoggedOn(servers, true);
                try
                {
                    // With prefix "<", suffix ">" and reverse speak on, "abc" goes out as "<cba>":
                    // the text is reversed first and wrapped after, since reversing "<abc>" would
                    // give ">cba<".
                    TestUtil.Field<ComboBox>(form, "cboTextLeft").Text = "<";
                    TestUtil.Field<ComboBox>(form, "cboTextRight").Text = ">";
                    Click(form, "mnuReverseSpeak");
                    Type(form, "abc");
                    Assert.True(servers.Wait("Bot@USWest: <cba>"));
                    // The sent text goes to the front of the input box's history, as does the
                    // prefix in its own box, and the input box is then cleared for the next line.
                    Assert.Equal("abc", TestUtil.Field<ComboBox>(form, "cboText").Items[0]);
                    Assert.Equal("<", TestUtil.Field<ComboBox>(form, "cboTextLeft").Items[0]);
                    Assert.Equal("", TestUtil.Field<ComboBox>(form, "cboText").Text);

                    // A second click turns reverse speak off, and the prefix and suffix are
                    // emptied so the long line below goes out bare.
                    Click(form, "mnuReverseSpeak");
                    TestUtil.Field<ComboBox>(form, "cboTextLeft").Text = "";
                    TestUtil.Field<ComboBox>(form, "cboTextRight").Text = "";
                    // Eighty four-letter words joined by spaces come to 80*4+79 = 399 characters,
                    // too long for one line, so the bot splits the text at word boundaries.
                    Type(form, string.Join(" ", Enumerable.Repeat("word", 80)));
                    Assert.True(servers.Wait("Bot@USWest: word word"));
                    // Pacing is still on here, so after the first piece goes out the rest wait in
                    // the queue; every queued piece is at most 70 characters long.
                    Assert.NotEmpty(form.Connection.Queue);
                    Assert.All(form.Connection.Queue.Cast<string>(), l => Assert.True(l.Length <= 70));
                }
                finally { Click(form, "mnuDisconnect"); form.Dispose(); }
            }
        }

        [Fact]
        public void Console_RunsSlashCommands_OtherSlashLinesGoToTheServer()
        {
            using (StubServers servers = new StubServers())
            {
                frmMain form = LoggedOn(servers);
                try
                {
                    Type(form, "/time");
                    Assert.True(Says(form, "(Forsaken Console) It is "));
                    // "/who" is not a console command, so the whole line goes to the server as
                    // typed.
                    Type(form, "/who Home");
                    Assert.True(servers.Wait("Bot@USWest: /who Home"));
                    Assert.False(servers.Wait("Bot@USWest: /time", 100));
                }
                finally { Click(form, "mnuDisconnect"); form.Dispose(); }
            }
        }

        [Fact]
        public void ChannelUsers_RunTriggerCommandsByAccess_AnsweredInChannelOrByWhisper()
        {
            using (StubServers servers = new StubServers())
            {
                frmMain form = LoggedOn(servers);
                try
                {
                    // Alice has no database access yet, so her trigger is ignored; the 1000 ms
                    // wait only shows that no answer came in that time.
                    servers.Script("talk Alice !about");
                    Assert.False(servers.Wait("Bot@USWest: Forsaken Ops", 1000));
                    // Access 20 is enough for both about and ping.
                    form.Database.Add("Alice@USWest", 20);
                    servers.Script("talk Alice !about");
                    Assert.True(servers.Wait("Bot@USWest: Forsaken Ops (Destiny Class) v0.4.4."));
                    // A trigger that comes in as a whisper is answered by a whisper to its caller,
                    // addressed by the full name.
                    servers.Script("whisper Alice Bot !about");
                    Assert.True(servers.Wait("Bot@USWest: /w Alice@USWest Forsaken Ops"));
                    // With WhisperResponses on, a trigger said in the channel is also answered by
                    // whisper; the 25 in the answer is the ping from Alice's join.
                    form.Settings.WhisperResponses = true;
                    servers.Script("talk Alice !ping");
                    Assert.True(servers.Wait("Bot@USWest: /w Alice@USWest Alice@USWest's ping is 25."));
                }
                finally { Click(form, "mnuDisconnect"); form.Dispose(); }
            }
        }

        [Fact]
        public void ChatEvents_ShowColouredWithTimestamps_DisplayMenuHidesThem()
        {
            using (StubServers servers = new StubServers())
            {
                frmMain form = LoggedOn(servers);
                RichTextBox chat = TestUtil.Field<RichTextBox>(form, "txtChat");
                try
                {
                    form.Settings.Filtering = false; // quick talk after a join is taken for flooding
                    servers.Script("talk Alice first");
                    Assert.True(Says(form, "«Alice@USWest» first"));
                    // IndexOf("» first") + 1 is the space after the closing mark, so the
                    // 6-character selection is " first", the message text, which must be white.
                    chat.Select(chat.Text.IndexOf("» first") + 1, 6);
                    Assert.Equal(Color.White, chat.SelectionColor);
                    // Going back 22 from "has joined" skips the 18 characters of "Alice@USWest
                    // [25] " and lands inside the timestamp before them, which must be dim grey.
                    chat.Select(chat.Text.IndexOf("has joined") - 22, 1);
                    Assert.Equal(Color.DimGray, chat.SelectionColor);
                    // The pattern accepts a 12- or 24-hour clock, always with milliseconds.
                    Assert.Matches(@"\[\d+:\d\d:\d\d\.\d{3}( [AP]M)?\] Alice@USWest \[25\] has joined", chat.Text);

                    // These clicks hide channel talk and leave events; emotes stay visible.
                    Click(form, "mnuChatMessagesChannel");
                    Click(form, "mnuEventsUserLeave");
                    servers.Script("talk Alice second");
                    servers.Script("emote Alice waves");
                    servers.Script("leave Alice");
                    // Alice's three actions are scripted in order, so once the emote shows,
                    // "second" has already been handled and hidden.
                    Assert.True(Says(form, "«Alice@USWest waves»"));
                    // The extra 300 ms gives the leave event time to arrive before the test checks
                    // that it was hidden.
                    TestUtil.Pump(() => false, 300);
                    Assert.DoesNotContain("» second", chat.Text);
                    Assert.DoesNotContain("has left", chat.Text);
                }
                finally { Click(form, "mnuDisconnect"); form.Dispose(); }
            }
        }

        [Fact]
        public void UserListPopup_WhispersKicksBansMarksSafeAndAutobans()
        {
            using (StubServers servers = new StubServers())
            {
                frmMain form = LoggedOn(servers);
                try
                {
                    // Selects the list row whose text equals the whole name.
                    Action<string> select = name => form.lvUsers.Items.Cast<ListViewItem>().First(i => i.Text == name).Selected = true;
                    select("Alice@USWest");
                    TestUtil.Field<ComboBox>(form, "cboText").Text = "hey";
                    // The whisper item sends the input box's text to the selected user.
                    Click(form, "mnuWhisper");
                    Assert.True(servers.Wait("Bot@USWest: /w Alice@USWest hey"));
                    Click(form, "mnuKick");
                    Assert.True(servers.Wait("Bot@USWest: /kick Alice@USWest"));
                    // After the kick the servers remove Alice, so only the bot's own row is left.
                    Assert.True(TestUtil.Pump(() => form.lvUsers.Items.Count == 1));

                    // An IP ban squelches; the squelched flag that comes back bans the user. A
                    // ban of a name checked (as on a join) less than 750 ms before is dropped, so
                    // each ban below waits first.
                    TestUtil.Pump(() => false, 800);
                    servers.Script("join Alice Home");
                    Assert.True(TestUtil.Pump(() => form.lvUsers.Items.Count == 2));
                    select("Alice@USWest");
                    // The IP ban goes out as "/ban <name> IPBan", and Alice leaves the list once
                    // it takes effect.
                    Click(form, "mnuIPBan");
                    Assert.True(servers.Wait("Bot@USWest: /ban Alice@USWest IPBan"));
                    Assert.True(TestUtil.Pump(() => form.lvUsers.Items.Count == 1));

                    servers.Script("join Carol Home");
                    Assert.True(TestUtil.Pump(() => form.lvUsers.Items.Count == 2));
                    select("Carol@USWest");
                    // Carol joins without access, and this item sends an unsquelch for her.
                    Click(form, "mnuUnsquelch");
                    Assert.True(servers.Wait("Bot@USWest: /unsquelch Carol@USWest"));
                    // Marking Carol safe records her in UserTracker; the manual ban below still
                    // goes out, so a safe mark does not stop a ban from the menu.
                    Click(form, "mnuMarkAsSafe");
                    Assert.True(form.UserTracker.IsSafe("Carol@USWest"));
                    TestUtil.Pump(() => false, 800);
                    Click(form, "mnuBan");
                    Assert.True(servers.Wait("Bot@USWest: /ban Carol@USWest"));

                    servers.Script("join Dan Home");
                    Assert.True(TestUtil.Pump(() => form.lvUsers.Items.Cast<ListViewItem>().Any(i => i.Text == "Dan@USWest")));
                    select("Dan@USWest");
                    TestUtil.Pump(() => false, 800);
                    // Autoban sends a ban with the reason AUTOBAN and stores access -1 for the
                    // user, which Database(name, false) then returns.
                    Click(form, "mnuAutoban");
                    Assert.True(servers.Wait("Bot@USWest: /ban Dan@USWest AUTOBAN"));
                    Assert.Equal(-1, form.Database.Database("Dan@USWest", false));
                }
                finally { Click(form, "mnuDisconnect"); form.Dispose(); }
            }
        }

        [Fact]
        public void Moderation_PingBanAndLockdown_CountedInTheBanLabel()
        {
            using (StubServers servers = new StubServers())
            {
                frmMain form = LoggedOn(servers);
                // timFunctions_Tick is private, so it is called by reflection to run one tick at
                // once rather than waiting for the timer.
                Action functions = () => typeof(frmMain).GetMethod("timFunctions_Tick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { null, null });
                try
                {
                    TestUtil.Pump(() => false, 800);
                    // ">20" bans users whose ping is above 20, and Alice's 25 qualifies; each ban
                    // raises the count shown in lblAMDetected.
                    form.Settings.PingBan = ">20";
                    functions();
                    Assert.True(servers.Wait("Bot@USWest: /ban Alice@USWest Ping"));
                    Assert.True(TestUtil.Pump(() => TestUtil.Field<Label>(form, "lblAMDetected").Text == "Ban Count: 1"));

                    // Ping ban is cleared so that the next tick bans Carol only for the lockdown.
                    form.Settings.PingBan = "";
                    servers.Script("join Carol Home");
                    Assert.True(TestUtil.Pump(() => form.Connection.BotVariables.Channel_Users.Contains("Carol@USWest")));
                    TestUtil.Pump(() => false, 800);
                    form.Settings.Lockdown = true;
                    functions();
                    Assert.True(servers.Wait("Bot@USWest: /ban Carol@USWest Lockdown"));
                    Assert.True(TestUtil.Pump(() => TestUtil.Field<Label>(form, "lblAMDetected").Text == "Ban Count: 2"));
                    Assert.False(servers.Wait("Bot@USWest: /ban Bot@USWest", 100));
                }
                finally { Click(form, "mnuDisconnect"); form.Dispose(); }
            }
        }

        [Fact]
        public void ChannelCommands_SayWhisperGiveopsJoinHomeAccess()
        {
            using (StubServers servers = new StubServers())
            {
                frmMain form = LoggedOn(servers);
                try
                {
                    // /say sends the rest of the line to the channel as plain text.
                    Type(form, "/say hello all");
                    Assert.True(servers.Wait("Bot@USWest: hello all"));
                    // /whisper goes out as "/w" with the name as typed; no realm is added.
                    Type(form, "/whisper Alice psst");
                    Assert.True(servers.Wait("Bot@USWest: /w Alice psst"));
                    // /giveops designates Alice and then resigns, so the bot's operator bit (flag
                    // 2) ends cleared.
                    Type(form, "/giveops Alice");
                    Assert.True(servers.Wait("Bot@USWest: /designate Alice"));
                    Assert.True(servers.Wait("Bot@USWest: /resign"));
                    Assert.True(TestUtil.Pump(() => (form.Connection.BotVariables.Flags & 2) == 0));
                    Type(form, "/join Other");
                    // The label shows the channel and its user count: Other holds only the bot,
                    // and Home holds the bot and Alice.
                    Assert.True(TestUtil.Pump(() => form.lblChannel.Text == "Other (1)"));
                    Type(form, "/home");
                    Assert.True(TestUtil.Pump(() => form.lblChannel.Text == "Home (2)"));
                    // The console's own access level is reported as 1000.
                    Type(form, "/access");
                    Assert.True(Says(form, "(Forsaken Console) Forsaken Console => 1000"));
                }
                finally { Click(form, "mnuDisconnect"); form.Dispose(); }
            }
        }
    }
}
