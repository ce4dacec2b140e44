using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Destiny.Tests
{
    public class OptionsTests
    {
        static T F<T>(object o, string name) { return TestUtil.Field<T>(o, name); }

        [Fact]
        public void DisplayAndChatOptionsMenus_FollowLoadedSettings()
        {
            TestUtil.NewWorkDir();
            File.WriteAllText("Main.ini", "DisplaySelf=False\nSpeakLeet=True\n");
            frmMain form = TestUtil.StartMain();
            try
            {
                ToolStripMenuItem self = F<ToolStripMenuItem>(form, "mnuChatMessagesSelf");
                Assert.False(self.Checked);
                Assert.True(F<ToolStripMenuItem>(form, "mnu1337Speak").Checked);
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
                Assert.Equal("Forsaken Ops (Destiny Class) v0.4.4", F<Label>(a, "lblName").Text + " " + F<Label>(a, "lblVersion").Text);
                F<Button>(a, "cmdClose").PerformClick();
                Assert.True(a.IsDisposed);
            }
            finally { form.Dispose(); }
        }
    }
}
