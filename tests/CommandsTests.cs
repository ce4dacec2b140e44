/*
 * Exercises the command handler and the event handlers of a connection that never goes online.
 * Start builds the form with a fresh clsConnection, opens its pacing, makes the bot a channel
 * operator and stores two users with known access. Run passes a line to RunCommands as console
 * input or as channel talk, depending on the caller's name, and its result says whether the line
 * was accepted at the caller's access. Events are fed straight into clsEvents, and because chat
 * shows the lines the bot sends as "«Bot» ..." text, every outcome is read from the chat box.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Destiny.Tests
{
    public class CommandsTests
    {
        /// <summary>
        /// The console's caller name; Run uses it to pick the console input type over talk.
        /// </summary>
        const string Console = "Forsaken Console";

        // A fresh bot, channel operator, with Bob (100) and Joe (10) in the database. The send
        // budget is opened and the pacing wait held off, so every line shows at once.
        static frmMain Start()
        {
            TestUtil.NewWorkDir();
            frmMain form = TestUtil.StartMain();
            form.Connection = new clsConnection(form);
            TestUtil.Unpaced(form.Connection);
            // Flags 2 is the operator bit, which the moderation commands below need.
            form.Connection.BotVariables.Flags = 2;
            // Chat labels the bot's own lines with this name, which is why the asserts look for
            // «Bot».
            form.Connection.BotVariables.DisplayUsername = "Bot";
            form.Database.Add("Bob@USWest", 100);
            form.Database.Add("Joe@USWest", 10);
            return form;
        }

        static bool Run(frmMain form, string user, string line)
        {
            // The two zeros are passed as they stand for every call.
            return form.Connection.Functions.RunCommands(user, line, 0, 0, user == Console ? clsFunctions.InputType.Console : clsFunctions.InputType.Talk);
        }

        static bool Says(frmMain form, string text)
        {
            // Uses Pump's default timeout.
            return TestUtil.Pump(() => TestUtil.Chat(form).Contains(text));
        }

        [Fact]
        public void Commands_ListsTheWordsTheCallersLevelAllows()
        {
            frmMain form = Start();
            try
            {
                // The console sees every command, including ones such as botlock that Joe's level
                // hides.
                Assert.True(Run(form, Console, "/commands"));
                Assert.True(Says(form, "(Forsaken Console) Commands: about, accept, access,"));
                Assert.Contains("botlock", TestUtil.Chat(form));
                Assert.True(Run(form, "Joe@USWest", "!help"));
                // !help is answered with Joe's shorter list, sent to the channel as the bot.
                Assert.True(Says(form, "«Bot» Commands: about, access, bancount, commands"));
                // Adding Joe again replaces his access with 5, and at that level the command list
                // is refused.
                form.Database.Add("Joe@USWest", 5);
                Assert.False(Run(form, "Joe@USWest", "!cmds"));
            }
            finally { form.Dispose(); }
        }

        [Fact]
        public void AllCommands_ListsEveryWord_ButTheRestOfTheLineKeepsTheCallersLevel()
        {
            frmMain form = Start();
            try
            {
                // Semicolons chain commands on one line. allcmds lists every word, but the ban and
                // add after it still run at Joe's level 10, so Eve is neither banned nor added,
                // and her access reads 0.
                Assert.True(Run(form, "Joe@USWest", "!allcmds; ban Eve@USWest; add Eve@USWest 50"));
                Assert.True(Says(form, "«Bot» Commands: about, accept, access,"));
                Assert.DoesNotContain("/ban Eve", TestUtil.Chat(form));
                Assert.Equal(0, form.Database.Database("Eve@USWest", false));
            }
            finally { form.Dispose(); }
        }

        [Fact]
        public void Access_PatternsAndStoredNamesWithACaretOrBackslash_MatchThemselves()
        {
            frmMain form = Start();
            try
            {
                // ^ and \ are characters that pattern matching could treat as special, yet here
                // they match only themselves.
                form.Database.Add("Ann^@USWest", 20);
                form.Database.Add("Kay\\@USWest", 30);
                // The lower-case pattern still finds Ann^, so matching ignores case, and * covers
                // the rest of the name.
                Assert.True(Run(form, Console, "/access ann^*"));
                Assert.True(Says(form, "Users found: Ann^@USWest (20)"));
                Assert.Equal(30, form.Database.DatabaseMatch("Kay\\@USWest"));
                // Channel patterns (kick, ban) match the same way.
                form.Connection.Events.FlagsUpdate("Ann^", "", 0, "STAR", 0);
                form.Connection.BotVariables.Flags = 2;
                Assert.True(Run(form, Console, "/kick ann^*"));
                // The kick pattern resolves to Ann's full name in the channel.
                Assert.True(Says(form, "/kick Ann^@"));
            }
            finally { form.Dispose(); }
        }

        [Fact]
        public void Status_ReportsTheTogglesAndFloodDetection()
        {
            frmMain form = Start();
            try
            {
                form.Settings.Floodban = true;
                form.Settings.PingBan = ">500";
                form.Connection.Functions.AM_Detected = true;
                form.Connection.Functions.AM_BanRandom = true;
                form.Connection.Functions.AM_SpamBan = true;
                Assert.True(Run(form, Console, "/status"));
                // Only the random and spam kinds are listed because only those two detections are
                // set; every other toggle reads Off.
                Assert.True(Says(form, "(Forsaken Console) Floodban: On, ping ban: >500, plug ban: Off, lockdown: Off, mimic ban: Off, repeat ban: Off, spam ban: Off, action flood ban: Off; flood detected: Yes (random, spam)."));
                // Joe's level is refused status, while Bob's 100 is answered in the channel.
                Assert.False(Run(form, "Joe@USWest", "!status"));
                Assert.True(Run(form, "Bob@USWest", "!status"));
                Assert.True(Says(form, "«Bot» Floodban: On,"));
            }
            finally { form.Dispose(); }
        }

        [Fact]
        public void Sweep_BansOrIPBansTheListedUsersWhoAreNotSafelisted()
        {
            frmMain form = Start();
            try
            {
                form.Database.Add("Sam@USWest", 1);
                Assert.False(Run(form, "Joe@USWest", "!sweep1 Clan X"));
                // The sweep sends "/who Clan X", and the next server lines are read as that
                // listing: a header, then comma-separated names.
                Assert.True(Run(form, Console, "/ipsweep Clan X"));
                clsEvents events = form.Connection.Events;
                events.ServerInfo(0, 0, "Users in channel Clan X:");
                // The brackets around EVE are stripped, and the name is kept in upper case. Sam
                // has database access 1, so he is spared.
                events.ServerInfo(0, 0, "[EVE@USWEST], Sam@USWest");
                events.ServerInfo(0, 0, "No one hears you.");
                // Ann, who comes after an unrelated server line, is not swept.
                events.ServerInfo(0, 0, "Ann@USWest");
                // A ban sweep bans Tim without the ignore that goes before each ban in an IP
                // sweep.
                Assert.True(Run(form, "Bob@USWest", "!bansweep Other"));
                events.ServerInfo(0, 0, "Users in channel Other:");
                events.ServerInfo(0, 0, "Tim@USWest");
                Assert.True(Says(form, "«Bot» /ban Tim@USWest"));
                string chat = TestUtil.Chat(form);
                Assert.Contains("«Bot» /who Clan X", chat);
                Assert.Contains("(Forsaken Console) Sweeping Clan X.", chat);
                Assert.Contains("«Bot» /ignore EVE@USWEST", chat);
                Assert.Contains("«Bot» /ban EVE@USWEST", chat);
                Assert.DoesNotContain("/ban Sam", chat);
                Assert.DoesNotContain("/ban Ann", chat);
                Assert.DoesNotContain("/ignore Tim", chat);
            }
            finally { form.Dispose(); }
        }

        [Fact]
        public void TakeoverProtection_BansAnotherUserWhoGainsOperator()
        {
            frmMain form = Start();
            try
            {
                // The bot's own full name lets takeover protection leave the bot itself alone.
                form.Connection.BotVariables.Username = "Bot@USWest";
                form.UserTracker.SetSafe("Sam@USWest", true);
                Assert.True(Run(form, Console, "/ctp on"));
                Assert.True(form.Settings.TakeoverProtection);
                // Joe cannot change the setting, and Bob's "?" only reports it.
                Assert.False(Run(form, "Joe@USWest", "!ctp off"));
                Assert.True(Run(form, "Bob@USWest", "!takeoverprotection ?"));
                Assert.True(Says(form, "«Bot» Takeover protection: On."));
                clsEvents events = form.Connection.Events;
                foreach (string user in new[] { "Bot@USWest", "Sam@USWest", "Eve@USWest" })
                    events.UserInChannel(user, "WAR3", 0, 0, "");
                // Each user gains the operator flag; Sam is marked safe, the bot is itself, and
                // only Eve is banned, with the reason Takeover.
                foreach (string user in new[] { "Bot@USWest", "Sam@USWest", "Eve@USWest" })
                    events.FlagsUpdate(user, "", 2, "WAR3", 0);
                Assert.True(Says(form, "«Bot» /ban Eve@USWest Takeover"));
                Assert.DoesNotContain("/ban Sam", TestUtil.Chat(form));
                Assert.DoesNotContain("/ban Bot", TestUtil.Chat(form));
            }
            finally { form.Dispose(); }
        }

        [Fact]
        public void QuietTime_BansUnknownUsersWhoTalk()
        {
            frmMain form = Start();
            try
            {
                Assert.False(Run(form, "Joe@USWest", "!qt on"));
                Assert.True(Run(form, "Bob@USWest", "!quiettime on"));
                // The quiet time command sets ParanoidBan.
                Assert.True(form.Settings.ParanoidBan);
                Assert.True(Says(form, "«Bot» Quiet time ban: On."));
                form.UserTracker.SetSafe("Sam@USWest", true);
                clsEvents events = form.Connection.Events;
                events.UserTalk("Joe@USWest", 0, 0, "hello");
                events.UserTalk("Sam@USWest", 0, 0, "hi there");
                // Joe is in the database and Sam is marked safe, so only Eve, who is neither, is
                // banned for talking.
                events.UserTalk("Eve@USWest", 0, 0, "anyone?");
                Assert.True(Says(form, "«Bot» /ban Eve@USWest Quiet Time"));
                Assert.DoesNotContain("/ban Joe", TestUtil.Chat(form));
                Assert.DoesNotContain("/ban Sam", TestUtil.Chat(form));
                Assert.True(Run(form, Console, "/qtb off"));
                Assert.True(Says(form, "(Forsaken Console) Quiet time ban: Off."));
            }
            finally { form.Dispose(); }
        }

        [Fact]
        public void AutoUnban_UndoesBansTheBotDidNotMake_AndFloodbansAreListed()
        {
            frmMain form = Start();
            try
            {
                Assert.False(Run(form, "Joe@USWest", "!aub on"));
                Assert.True(Run(form, Console, "/autounban on"));
                Assert.True(form.Settings.AutoUnban);
                clsEvents events = form.Connection.Events;
                // Type-2 server lines of the form "<user> was banned by <name>" are read as bans.
                // Bans by another name, with or without a reason, are undone, and bans by the bot
                // are kept.
                events.ServerInfo(2, 0, "Eve@USWest was banned by Mallory (spam).");
                events.ServerInfo(2, 0, "Ann@USWest was banned by Mallory.");
                // A ban by the bot whose reason starts with Floodban lists the user under
                // "(Floodban) Users Banned".
                events.ServerInfo(2, 0, "Tim@USWest was banned by Bot (Floodban - U).");
                events.ServerInfo(2, 0, "Sam@USWest was banned by Bot.");
                Assert.True(Says(form, "(Floodban) Users Banned: Tim@USWest"));
                string chat = TestUtil.Chat(form);
                Assert.Contains("«Bot» /unban Eve@USWest", chat);
                Assert.Contains("«Bot» /unban Ann@USWest", chat);
                Assert.DoesNotContain("/unban Tim", chat);
                Assert.DoesNotContain("/unban Sam", chat);
                Assert.True(Run(form, "Bob@USWest", "!autoub ?"));
                Assert.True(Says(form, "«Bot» Auto-unban: On."));
            }
            finally { form.Dispose(); }
        }

        [Fact]
        public void Botlock_IgnoresEveryCallerBelowTheConsole_AndIsSaved()
        {
            frmMain form = Start();
            try
            {
                Assert.False(Run(form, "Joe@USWest", "!lock on"));
                // Once the lock is on, even Bob at 100 can neither unlock it nor run about, and
                // Joe is ignored too.
                Assert.True(Run(form, "Bob@USWest", "!botlock on"));
                Assert.True(Says(form, "«Bot» Bot lock: On."));
                Assert.False(Run(form, "Bob@USWest", "!bl off"));
                Assert.False(Run(form, "Joe@USWest", "!about"));
                // Saving and loading a new "Main" settings object shows that the lock was written
                // out.
                form.Settings.Save();
                Assert.True(new clsSettings("Main").Botlock);
                // The console is still obeyed and can turn the lock off.
                Assert.True(Run(form, Console, "/block off"));
                Assert.True(Says(form, "(Forsaken Console) Bot lock: Off."));
                Assert.True(Run(form, "Joe@USWest", "!about"));
            }
            finally { form.Dispose(); }
        }

        [Fact]
        public void Weblogin_CommandAndTalkingTaggedUser_ReachTheWebServer()
        {
            frmMain form = Start();
            string record = Path.GetFullPath("weblogin.log");
            string stub = Path.Combine(Path.GetDirectoryName(typeof(CommandsTests).Assembly.Location), "../../../../stubs/weblogin/weblogin.py");
            // Starts a Python web server from the source tree on port 8089; it writes each request
            // path it gets into the record file.
            Process server = Process.Start(new ProcessStartInfo("python3", "\"" + stub + "\" 8089 \"" + record + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            try
            {
                // The record file appearing shows that the server is up.
                Assert.True(TestUtil.Pump(() => File.Exists(record)));
                form.Settings.WebloginServer = "127.0.0.1:8089";
                form.Settings.WebloginShowOnJoin = true;
                Assert.False(Run(form, "Joe@USWest", "!wl Eve@USWest"));
                Assert.True(Run(form, Console, "/weblogin Eve@USWest"));
                Assert.True(Says(form, "(Forsaken Console) Weblogin sent for Eve@USWest."));
                // The request carries the name without its realm.
                Assert.True(TestUtil.Pump(() => File.ReadAllText(record) == "/WebLogin.php?Username=Eve&ShowOnline=1\n"));

                form.Settings.WebloginEnable = true;
                form.Settings.WebloginTag = "_T";
                // Ann lacks the "_T" tag, and Tom_T's first line comes before login-on-talk is on,
                // so neither sends a request; EndsWith checks that exactly one new request follows
                // the first.
                form.Connection.Events.UserTalk("Ann@USWest", 0, 0, "hi");
                form.Connection.Events.UserTalk("Tom_T@USWest", 0, 0, "hi");
                form.Settings.WebloginLoginOnTalk = true;
                form.Connection.Events.UserTalk("Tom_T@USWest", 0, 0, "hi again");
                Assert.True(TestUtil.Pump(() => File.ReadAllText(record).EndsWith("=1\n/WebLogin.php?Username=Tom_T&ShowOnline=0\n")));
            }
            finally { server.Kill(); form.Dispose(); }
        }

        [Fact]
        public void Rejoin_ReturnsFromTheVoidAgainAfterTheRejoin()
        {
            frmMain form = Start();
            try
            {
                clsEvents events = form.Connection.Events;
                // The bot starts in Home; /rejoin sends it to The Void and then back to Home.
                events.JoinedChannel(2, 0, "Home");
                Assert.True(Run(form, Console, "/rejoin"));
                events.JoinedChannel(0, 0, "The Void");
                events.JoinedChannel(2, 0, "Home");
                // Arriving back in Home clears the rejoin flag.
                Assert.False(form.Connection.Rejoin);
                events.JoinedChannel(0, 0, "The Void");
                // The later Void arrival also sends "/join Home", so the text splits into 3 pieces
                // around 2 copies of that line.
                Assert.True(TestUtil.Pump(() => TestUtil.Chat(form).Split(new[] { "«Bot» /join Home" }, StringSplitOptions.None).Length == 3));
            }
            finally { form.Dispose(); }
        }

        [Fact]
        public void Mends_LastRandomPatternAndOperatorIcons()
        {
            TestUtil.NewWorkDir();
            frmMain form = TestUtil.StartMain();
            try
            {
                // The connection is only built to reach its Functions and is never given to the
                // form.
                clsFunctions f = new clsConnection(form).Functions;
                Assert.True(f.IsRandom3("xaxxaxxxx"));
                Assert.Equal((int)clsFunctions.Icons.BLIZ, f.GetIconIndex("A", "WAR3", 1, 0, ""));
                // Flag 1 gives the BLIZ icon and flag 2 the Mod1 icon, and with DisplayMallet on,
                // flag 2 gives Mod2.
                Assert.Equal((int)clsFunctions.Icons.Mod1, f.GetIconIndex("A", "WAR3", 2, 0, ""));
                form.Settings.DisplayMallet = true;
                Assert.Equal((int)clsFunctions.Icons.Mod2, f.GetIconIndex("A", "WAR3", 2, 0, ""));
            }
            finally { form.Dispose(); }
        }
    }
}
