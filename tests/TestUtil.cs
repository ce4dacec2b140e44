using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Destiny.Tests
{
    /// <summary>
    /// Helpers shared by the tests: a fresh working folder (the program keeps its files in the
    /// current folder), a message pump, and a look at the chat box.
    /// </summary>
    static class TestUtil
    {
        public static string NewWorkDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "destiny-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
            return dir;
        }

        public static bool Pump(Func<bool> until, int milliseconds = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (until()) return true;
                System.Threading.Thread.Sleep(5);
            }
            return until();
        }

        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        /// <summary>
        /// Opens the send budget and holds off the pacing wait, so every line goes out at once.
        /// </summary>
        public static void Unpaced(clsConnection connection)
        {
            connection.QueueMaxLines = 1000;
            connection.QueueMaxSize = 100000;
            typeof(clsConnection).GetField("Queueing", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(connection, true);
        }

        public static string Chat(frmMain form)
        {
            return Field<RichTextBox>(form, "txtChat").Text;
        }

        /// <summary>
        /// Starts the first form as Program.Main does and waits for its start-up lines.
        /// </summary>
        public static frmMain StartMain()
        {
            frmMain form = new frmMain(null, "");
            form.Show();
            Pump(() => Chat(form).Contains("Loading completed."));
            return form;
        }
    }
}
