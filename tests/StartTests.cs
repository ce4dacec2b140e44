using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using Xunit;

namespace Destiny.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_ShowsWelcomeAndLoadingCompletedOnSeparateLines()
        {
            TestUtil.NewWorkDir();
            frmMain form = TestUtil.StartMain();
            try
            {
                // Splitting on the newline and matching each line's end proves the two messages
                // sit on separate lines, whatever comes before each on its line.
                string[] lines = TestUtil.Chat(form).Split('\n');
                Assert.Contains(lines, l => l.EndsWith("Welcome to Forsaken Ops (Destiny Class) v0.4.4."));
                Assert.Contains(lines, l => l.EndsWith("Loading completed."));
                Assert.Equal("Main", form.ProfileName);
                Assert.True(Directory.Exists(Path.Combine("Logs", "Main")));
            }
            finally { form.Dispose(); }
        }

        [Fact]
        public void Start_LoadsTheUsersAndTrackerFilesPastALineThatDoesNotParse()
        {
            TestUtil.NewWorkDir();
            // The first user line has a non-numeric access value, so loading must skip it and
            // still read the next line.
            File.WriteAllText("Main - Users.txt", "Bob@USWest abc\nJoe@USWest 10\n");
            // The first tracker line has "yes" where a boolean is expected, and the second has
            // "True", which parses.
            File.WriteAllText("Main - User Tracker.txt", "Ann@USWest yes WAR3 0 10:00:00 1/2/2024\nSam@USWest True WAR3 0 10:00:00 1/2/2024\n");
            frmMain form = TestUtil.StartMain();
            try
            {
                Assert.Equal(10, form.Database.Database("Joe@USWest", false));
                Assert.True(form.UserTracker.IsSafe("Sam@USWest"));
            }
            finally { form.Dispose(); }
        }

        [Fact]
        public void UserTracker_KeepsTheDateSeenOverAReload_WhenTheTimeHoldsAnAmPmMark()
        {
            TestUtil.NewWorkDir();
            // The culture is saved here and restored in finally, so other tests on this thread
            // keep theirs.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // Under en-US the saved time carries an AM/PM mark, which puts one more
            // space-separated field into each tracker line.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                new clsUserTracker("Main").SetSafe("Sam@USWest", true);
                // The second instance loads the file written by the first and saves it again, so
                // the first line's date must survive that round trip.
                new clsUserTracker("Main").SetSafe("Ann@USWest", true);
                Assert.EndsWith(" " + DateTime.Now.ToShortDateString(), File.ReadAllLines("Main - User Tracker.txt")[0]);
            }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
        }

        /// <summary>
        /// The program in its own process, as start.sh runs it: a user's quit during the send wait
        /// that the logon starts ends the process.
        /// </summary>
        [Fact]
        public void Exit_QuitDuringTheSendWait_EndsTheProgram()
        {
            TestUtil.NewWorkDir();
            using (StubServers servers = new StubServers())
            {
                // AutoConnect lets the separate process log on without a menu click.
                StubServers.Ini("AutoConnect=True");
                File.WriteAllText("Main - Users.txt", "Alice@USWest 100\n");
                Process bot = Process.Start(new ProcessStartInfo("mono", "\"" + typeof(frmMain).Assembly.Location + "\"") { UseShellExecute = false });
                try
                {
                    // The long wait covers process start-up and logon.
                    Assert.True(servers.Wait("JOIN Bot@USWest Home", 30000));
                    servers.Script("join Alice Elsewhere");
                    servers.Script("whisper Alice Bot !say x");
                    Assert.True(servers.Wait("Bot@USWest: x"));
                    servers.Script("whisper Alice Bot !quit");
                    // The finally kills a process that has not exited, so it cannot outlive the
                    // test.
                    Assert.True(bot.WaitForExit(10000));
                }
                finally { if (!bot.HasExited) bot.Kill(); }
            }
        }
    }
}
