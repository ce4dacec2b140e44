using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Destiny.Tests
{
    /// <summary>
    /// Runs the stand-in BNET, BNLS and SOV servers (stubs/servers) for one test: Script writes a
    /// line to its standard input (see Servers.cs), Wait waits for a line of its output, Dispose
    /// stops it.
    /// </summary>
    class StubServers : IDisposable
    {
        Process P;
        List<string> Output = new List<string>();

        public StubServers()
        {
            string exe = Path.Combine(Path.GetDirectoryName(typeof(StubServers).Assembly.Location), "../../../../bin/stubs/servers/Servers.exe");
            P = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
            P.OutputDataReceived += (s, e) => { lock (Output) Output.Add(e.Data ?? ""); };
            P.BeginOutputReadLine();
            if (!Wait("ready")) throw new Exception("stand-in servers did not start");
        }

        public void Script(string line)
        {
            P.StandardInput.WriteLine(line);
            P.StandardInput.Flush();
        }

        public bool Wait(string text, int ms = 10000)
        {
            return TestUtil.Pump(() => { lock (Output) return Output.Any(l => l.Contains(text)); }, ms);
        }

        public void Dispose()
        {
            P.Kill();
            P.WaitForExit();
            P.Dispose();
        }

        /// <summary>
        /// Writes Main.ini pointing every server at 127.0.0.1 with the stand-in's account Bot (extra
        /// lines override).
        /// </summary>
        public static void Ini(params string[] settings)
        {
            File.WriteAllLines("Main.ini", new[] { "Username=Bot", "Password=secret", "CDKey=1234567890123", "Client=WAR3", "HomeChannel=Home", "BNETServer=127.0.0.1", "BNLSServer=127.0.0.1", "SOVServer=127.0.0.1" }.Concat(settings));
        }

        /// <summary>
        /// Writes Main.ini (Ini), starts the form and connects as Main > Connect does.
        /// </summary>
        public static frmMain Connect(params string[] settings)
        {
            Ini(settings);
            frmMain form = TestUtil.StartMain();
            TestUtil.Field<ToolStripMenuItem>(form, "mnuConnect").PerformClick();
            return form;
        }

        /// <summary>
        /// Waits for the logon and the home channel. The queue wait that the logon inflates (about
        /// 35 s) would hold up the test: it is held off until the logon, and the inflated counts
        /// are taken back.
        /// </summary>
        public static bool LoggedOn(frmMain form)
        {
            FieldInfo queueing = typeof(clsConnection).GetField("Queueing", BindingFlags.NonPublic | BindingFlags.Instance);
            Func<bool> hold = () => { if (form.Connection != null) queueing.SetValue(form.Connection, true); return form.Connection != null && form.Connection.Connected; };
            hold();
            if (!TestUtil.Pump(hold, 10000)) return false;
            form.Connection.QueueSentLines = form.Connection.QueueSentSize = 0;
            form.Connection.AdaptiveQueueMultiplier = 1;
            queueing.SetValue(form.Connection, false);
            return TestUtil.Pump(() => form.lblChannel.Text.StartsWith("Home (") && !form.lblChannel.Text.EndsWith("(0)"));
        }
    }
}
