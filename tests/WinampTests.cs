using System;
using System.IO;
using Xunit;

namespace Destiny.Tests
{
    public class WinampTests
    {
        const string State = "/tmp/winamp-stub.state";

        static bool Says(frmMain form, string text)
        {
            // Fifteen seconds covers replies that are queued before they reach the chat box.
            return TestUtil.Pump(() => TestUtil.Chat(form).Contains(text), 15000);
        }

        [Fact]
        public void MediaCommands_DriveThePlayer_FromConsoleAndChannelUser()
        {
            TestUtil.NewWorkDir();
            File.Delete(State);
            frmMain form = TestUtil.StartMain();
            try
            {
                form.Connection = new clsConnection(form);
                clsFunctions f = form.Connection.Functions;
                f.RunCommands("Forsaken Console", "/mp3", 0, 0, clsFunctions.InputType.Console);
                // Before the player is loaded, the command answers with a notice and no track.
                Assert.True(Says(form, "(Forsaken Console) Winamp is not loaded."));

                f.RunCommands("Forsaken Console", "/loadwinamp", 0, 0, clsFunctions.InputType.Console);
                // Loading the player creates the state file.
                Assert.True(TestUtil.Pump(() => File.Exists(State)));
                f.RunCommands("Forsaken Console", "/mp3", 0, 0, clsFunctions.InputType.Console);
                Assert.True(Says(form, "Now playing: Stand-in Track One"));

                f.RunCommands("Forsaken Console", "/next", 0, 0, clsFunctions.InputType.Console);
                f.RunCommands("Forsaken Console", "/pause", 0, 0, clsFunctions.InputType.Console);
                // string.Join with start 1 and count 2 takes the state file's second and third
                // lines, which are checked after each pair of commands.
                Assert.Equal("2 3", string.Join(" ", File.ReadAllLines(State), 1, 2));
                f.RunCommands("Forsaken Console", "/stop", 0, 0, clsFunctions.InputType.Console);
                f.RunCommands("Forsaken Console", "/prev", 0, 0, clsFunctions.InputType.Console);
                Assert.Equal("1 0", string.Join(" ", File.ReadAllLines(State), 1, 2));
                f.RunCommands("Forsaken Console", "/play", 0, 0, clsFunctions.InputType.Console);
                Assert.Equal("1", File.ReadAllLines(State)[2]);

                // A channel user with access gets the answer in the channel; without access, nothing.
                form.Database.Add("Bob@USWest", 10);
                // A true return means the command ran for this user.
                Assert.True(f.RunCommands("Bob@USWest", "!mp3", 0, 0, clsFunctions.InputType.Talk));
                Assert.True(Says(form, " Now playing: Stand-in Track One"));
                Assert.False(f.RunCommands("Bob@USWest", "!next", 0, 0, clsFunctions.InputType.Talk));

                // The idle message's $mp3 names the same track.
                form.Settings.IdleEnable = true;
                form.Settings.IdleMinutes = 1;
                form.Settings.IdleMessage = "listening to $mp3";
                // Marking the connection live with a fresh last-received time lets the minute
                // timer send the idle message.
                form.Connection.Connected = true;
                form.Connection.BNET_LastReceived = (uint)Environment.TickCount;
                // The private timer handler is invoked directly with null arguments, so the test
                // does not wait a minute.
                typeof(frmMain).GetMethod("timMinute_Tick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { null, null });
                Assert.True(Says(form, "listening to Stand-in Track One"));

                f.RunCommands("Forsaken Console", "/unloadwinamp", 0, 0, clsFunctions.InputType.Console);
                // Unloading removes the state file.
                Assert.False(File.Exists(State));
            }
            finally { File.Delete(State); form.Dispose(); }
        }
    }
}
