/*
 * Invoke reaches the form's private handlers by name. Each test runs in a new work directory, so
 * log files and the viewer's output file start absent. The chat-log test reads the day's file
 * after StopLogging. The tray test steps through the icon's states with console commands. The link
 * test replaces the viewer with a script that records what it was asked to open.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Destiny.Tests
{
    /// <summary>
    /// Jobs of the main window that need no server: chat logging, the tray, Help links.
    /// </summary>
    public class JobsTests
    {
        /// <summary>
        /// Looks the method up by name among instance members, public or not. If the name is
        /// missing, GetMethod returns null and the call throws; an overloaded name makes GetMethod
        /// throw as ambiguous.
        /// </summary>
        static void Invoke(object o, string method, params object[] args)
        {
            o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        [Fact]
        public void ChatLog_IsWrittenPerProfileAndDay_AsTextOrHtml()
        {
            TestUtil.NewWorkDir();
            // Main.ini is written before the form starts, so plain-text logging begins while the
            // form loads.
            File.WriteAllText("Main.ini", "ChatLogging=True\nHTMLChatLogging=False\n");
            frmMain form = TestUtil.StartMain();
            try
            {
                // The file name is month, day and year, unpadded and joined by dashes, so this
                // check depends on the test not crossing midnight.
                string day = Path.Combine("Logs", "Main", DateTime.Now.Month + "-" + DateTime.Now.Day + "-" + DateTime.Now.Year);
                // Stopping writes the stop marker and lets the file be read in full.
                form.StopLogging();
                string text = File.ReadAllText(day + ".txt");
                Assert.Contains("--- Logging Started", text);
                Assert.Contains("] Loading completed.", text);
                Assert.Contains("+++ Logging Stopped", text);

                form.Settings.HTMLChatLogging = true;
                // Restarting after the switch logs to the .html file of the same day.
                form.StartLogging();
                form.AddChat(frmMain.AddChatType.UserTalk, "«Bob» <b>", frmMain.AddChatColor.UserTalk);
                Assert.True(TestUtil.Pump(() => TestUtil.Chat(form).Contains("«Bob» <b>")));
                form.StopLogging();
                string html = File.ReadAllText(day + ".html");
                Assert.StartsWith("<body bgcolor=\"#101010\">", html);
                // In the HTML log the « and » of the chat line are written as escaped angle
                // brackets, and the user's own <b> is escaped too.
                Assert.Contains("&lt;Bob&gt; &lt;b&gt;</font><br />", html);
            }
            finally { form.Dispose(); }
        }

        [Fact]
        public void Tray_CommandsAndDoubleClickRestore()
        {
            TestUtil.NewWorkDir();
            frmMain form = TestUtil.StartMain();
            try
            {
                form.Connection = new clsConnection(form);
                clsFunctions f = form.Connection.Functions;
                f.RunCommands("Forsaken Console", "/hidetray", 0, 0, clsFunctions.InputType.Console);
                // With the icon not shown, /hidetray reports that nothing could change.
                Assert.True(TestUtil.Pump(() => TestUtil.Chat(form).Contains("The tray icon could not be changed.")));

                // Minimizing hides the window to the tray (frmMain_Resize); Xvfb has no window
                // manager to minimize it, so the test starts from that state.
                form.Hide();
                form.TrayIcon.Visible = true;
                f.RunCommands("Forsaken Console", "/notify hello", 0, 0, clsFunctions.InputType.Console);
                f.RunCommands("Forsaken Console", "/hidetray", 0, 0, clsFunctions.InputType.Console);
                Assert.False(form.TrayIcon.Visible);
                f.RunCommands("Forsaken Console", "/notify hello", 0, 0, clsFunctions.InputType.Console);
                f.RunCommands("Forsaken Console", "/showtray", 0, 0, clsFunctions.InputType.Console);
                Assert.True(form.TrayIcon.Visible);
                Assert.True(TestUtil.Pump(() => TestUtil.Chat(form).Contains("Tray notice shown.") && TestUtil.Chat(form).Contains("The tray notice could not be shown.")));

                // A double click brings the window back and takes the icon away.
                Invoke(form, "TrayIcon_MouseDoubleClick", null, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
                Assert.True(form.Visible);
                Assert.False(form.TrayIcon.Visible);
            }
            finally { form.TrayIcon.Visible = false; form.Dispose(); }
        }

        [Fact]
        public void HelpForumsAndChatLinks_OpenInTheViewer()
        {
            TestUtil.NewWorkDir();
            string viewer = Path.Combine(Environment.CurrentDirectory, "viewer.sh");
            // The script appends its arguments to opened.txt beside itself, one line per open.
            File.WriteAllText(viewer, "#!/bin/sh\necho \"$@\" >> \"$(dirname \"$0\")/opened.txt\"\n");
            System.Diagnostics.Process.Start("chmod", "+x " + viewer).WaitForExit();
            // The form opens links through the program named here; the variable is cleared in
            // finally.
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
            frmMain form = TestUtil.StartMain();
            try
            {
                Invoke(form, "mnuForums_Click", null, EventArgs.Empty);
                Invoke(form, "txtChat_LinkClicked", null, new LinkClickedEventArgs("www.example.org"));
                Invoke(form, "txtChat_LinkClicked", null, new LinkClickedEventArgs("file:\\\\notes.txt"));
                // Three opens are expected, one for each call above.
                Assert.True(TestUtil.Pump(() => File.Exists("opened.txt") && File.ReadAllLines("opened.txt").Length == 3));
                string opened = File.ReadAllText("opened.txt");
                Assert.Contains("http://botclan.example/forums", opened);
                Assert.Contains("www.example.org", opened);
                Assert.Contains("file://notes.txt", opened);
            }
            finally { Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", null); form.Dispose(); }
        }
    }
}
