/*
 * Opens frmOptions through the main window's menus, sets controls found by field name, and presses
 * Save or Cancel. The results are checked in Main.ini, in a new clsSettings that rereads that
 * file, in the form's Settings, in the logging messages and in the opacity. F shortens
 * TestUtil.Field. Open returns the dialog the main window holds in its frmoptions field. The last
 * two tests check the menu checkmarks set from loaded settings and the About dialog.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Destiny.Tests
{
    public class OptionsTests
    {
        static T F<T>(object o, string name) { return TestUtil.Field<T>(o, name); }

        static frmOptions Open(frmMain form, string menu)
        {
            F<ToolStripMenuItem>(form, menu).PerformClick();
            return F<frmOptions>(form, "frmoptions");
        }

        [Fact]
        public void SettingsMenus_OpenTheirPages_SaveKeepsAValueFromEachPage()
        {
            TestUtil.NewWorkDir();
            frmMain form = TestUtil.StartMain();
            frmOptions o = null;
            try
            {
                string[] menus = { "mnuOptions", "mnuMiscellaneous", "mnuFunctions", "mnuMessages", "mnuWeblogin", "mnuSovereignNetwork" };
                for (int i = 0; i < menus.Length; i++)
                {
                    if (o != null) o.Close();
                    o = Open(form, menus[i]);
                    // The menus are listed in tab order, so menu i must open page i. The previous
                    // dialog is closed first.
                    Assert.Equal(i, o.Tabs.SelectedIndex);
                }
                // One value is set on each page, so saving shows that every page is stored.
                F<ComboBox>(o, "cboClient").SelectedItem = "D2XP";
                F<NumericUpDown>(o, "nudQueueIncrease").Value = 3;
                F<TextBox>(o, "txtPingBan").Text = "<300";
                // A NumericUpDown throws if a value is outside its range, so this line also shows
                // the maximum is at least 20000.
                F<NumericUpDown>(o, "nudIdleMinutes").Value = 20000;
                F<CheckBox>(o, "chkWebloginShowOnTalk").Checked = true;
                F<TextBox>(o, "txtSOVHomeChannel").Text = "Op Home";
                F<Button>(o, "cmdSave").PerformClick();

                Assert.True(o.IsDisposed);
                string ini = File.ReadAllText("Main.ini");
                foreach (string line in new[] { "Client=D2XP", "QueueIncrease=3", "PingBan=<300", "IdleMinutes=20000", "WebloginShowOnTalk=True", "SOVHomeChannel=Op Home" })
                    Assert.Contains(line, ini);
                // Rereading with a new clsSettings shows the values load back, not just that they
                // appear in the text.
                clsSettings s = new clsSettings("Main");
                Assert.Equal("D2XP", s.Client);
                Assert.Equal(3, s.QueueIncrease);
                Assert.Equal("<300", s.PingBan);
                Assert.Equal(20000, s.IdleMinutes);
                Assert.True(s.WebloginShowOnTalk);
                Assert.Equal("Op Home", s.SOVHomeChannel);
            }
            finally { if (o != null) o.Dispose(); form.Dispose(); }
        }

        [Fact]
        public void Save_StopsAndStartsLoggingAndSetsOpacity_CancelKeepsNothing()
        {
            TestUtil.NewWorkDir();
            frmMain form = TestUtil.StartMain();
            frmOptions o = null;
            try
            {
                // Defaults log as HTML; turning logging off must last although Load lets HTML
                // logging turn it back on.
                o = Open(form, "mnuOptions");
                F<CheckBox>(o, "chkChatLogging").Checked = false;
                F<CheckBox>(o, "chkWindowTransparency").Checked = false;
                F<Button>(o, "cmdSave").PerformClick();
                Assert.True(TestUtil.Pump(() => TestUtil.Chat(form).Contains("Chat logging stopped.")));
                // With transparency off, the window is fully opaque.
                Assert.Equal(1.0, form.Opacity);
                Assert.False(new clsSettings("Main").ChatLogging);
                // The one file under Logs/Main is HTML, so the stop marker follows the end of a
                // tag.
                string log = File.ReadAllText(Directory.GetFiles(Path.Combine("Logs", "Main"))[0]);
                Assert.Contains("\">+++ Logging Stopped", log);

                o = Open(form, "mnuOptions");
                F<CheckBox>(o, "chkChatLogging").Checked = true;
                F<TextBox>(o, "txtUsername").Text = "nobody";
                F<Button>(o, "cmdCancel").PerformClick();
                // Cancel kept neither the username nor the logging change.
                Assert.Equal("", form.Settings.Username);
                Assert.False(form.Settings.ChatLogging);

                o = Open(form, "mnuOptions");
                F<CheckBox>(o, "chkChatLogging").Checked = true;
                F<Button>(o, "cmdSave").PerformClick();
                // The last "started" must come after the first "stopped", so logging has been
                // restarted.
                Assert.True(TestUtil.Pump(() => TestUtil.Chat(form).LastIndexOf("Chat logging started.") > TestUtil.Chat(form).IndexOf("Chat logging stopped.")));
            }
            finally { if (o != null) o.Dispose(); form.Dispose(); }
        }

        [Fact]
        public void DisplayAndChatOptionsMenus_FollowLoadedSettings()
        {
            TestUtil.NewWorkDir();
            // Written before the form loads, so the menu checkmarks must come from these settings.
            File.WriteAllText("Main.ini", "DisplaySelf=False\nSpeakLeet=True\n");
            frmMain form = TestUtil.StartMain();
            try
            {
                ToolStripMenuItem self = F<ToolStripMenuItem>(form, "mnuChatMessagesSelf");
                Assert.False(self.Checked);
                Assert.True(F<ToolStripMenuItem>(form, "mnu1337Speak").Checked);
                // Clicking the item turns the setting back on.
                self.PerformClick();
                Assert.True(form.Settings.DisplaySelf);
            }
            finally { form.Dispose(); }
        }

        [Fact]
        public void HelpAbout_ShowsPictureNameAndVersion_CloseCloses()
        {
            TestUtil.NewWorkDir();
            frmMain form = TestUtil.StartMain();
            try
            {
                F<ToolStripMenuItem>(form, "mnuAbout").PerformClick();
                frmAbout a = F<frmAbout>(form, "frmabout");
                Assert.True(a.Visible);
                Assert.NotNull(F<PictureBox>(a, "picLogo").Image);
                // The name and version labels are joined with a space.
                Assert.Equal("Forsaken Ops (Destiny Class) v0.4.4", F<Label>(a, "lblName").Text + " " + F<Label>(a, "lblVersion").Text);
                F<Button>(a, "cmdClose").PerformClick();
                Assert.True(a.IsDisposed);
            }
            finally { form.Dispose(); }
        }
    }
}
