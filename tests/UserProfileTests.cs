using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Destiny.Tests
{
    public class UserProfileTests
    {
        // The window the program opens next from its queue.
        static T Opened<T>() where T : Form
        {
            T f = null;
            // The window is assigned inside the lambda so the form found there is returned; Pump
            // keeps processing messages so a queued window can open, and the assert fails after
            // ten seconds.
            Assert.True(TestUtil.Pump(() => (f = Application.OpenForms.OfType<T>().FirstOrDefault()) != null, 10000));
            return f;
        }

        /// <summary>
        /// Reads the text of a private TextBox found by its field name.
        /// </summary>
        static string Box(Form f, string name)
        {
            return TestUtil.Field<TextBox>(f, name).Text;
        }

        static void Menu(frmMain form, string item)
        {
            // PerformClick runs the same handler a user's click would.
            TestUtil.Field<ToolStripMenuItem>(form, item).PerformClick();
        }

        [Fact]
        public void ViewProfile_OpensTheListedUsersProfile_ReadOnly()
        {
            TestUtil.NewWorkDir();
            using (StubServers servers = new StubServers())
            {
                // The profile's fields are pipe-separated and scripted before the connection, so
                // they are in place when the bot asks.
                servers.Script("profile Alice female|Lisbon|plays at night");
                servers.Script("join Alice Home");
                frmMain form = StubServers.Connect("Client=STAR");
                frmProfile profile = null;
                try
                {
                    Assert.True(StubServers.LoggedOn(form));
                    // Two entries means the bot itself plus the scripted user.
                    Assert.True(TestUtil.Pump(() => form.lvUsers.Items.Count == 2));
                    form.lvUsers.Items.Cast<ListViewItem>().First(i => i.Text == "Alice@USWest").Selected = true;
                    Menu(form, "mnuViewProfile");
                    profile = Opened<frmProfile>();
                    Assert.Equal("Alice@USWest", TestUtil.Field<Label>(profile, "lblUsername").Text);
                    // The three boxes are joined with spaces so one assert checks that each field
                    // landed in its own box.
                    Assert.Equal("female Lisbon plays at night", Box(profile, "txtSex") + " " + Box(profile, "txtLocation") + " " + Box(profile, "txtDescription"));
                    // Another user's profile opens read-only, with Save hidden.
                    Assert.True(TestUtil.Field<TextBox>(profile, "txtLocation").ReadOnly);
                    Assert.False(TestUtil.Field<Button>(profile, "btnSave").Visible);
                }
                finally { profile?.Dispose(); Menu(form, "mnuDisconnect"); form.Dispose(); }
            }
        }

        // WAR3 asks with SID_PROFILE, whose reply has a clan tag and no sex: the first row shows
        // the tag, read-only, and Save writes the other two keys.
        [Theory]
        [InlineData("Client=STAR", "Sex:")]
        [InlineData("Client=WAR3", "Clan:")]
        public void EditProfile_SavesTheBotsProfile_AndTheNextViewShowsIt(string client, string first)
        {
            TestUtil.NewWorkDir();
            using (StubServers servers = new StubServers())
            {
                // The bot's own profile is scripted, so Edit Profile starts from known values.
                servers.Script("profile Bot male|Home|old words");
                frmMain form = StubServers.Connect(client);
                frmProfile profile = null;
                try
                {
                    Assert.True(StubServers.LoggedOn(form));
                    Menu(form, "mnuEditProfile");
                    profile = Opened<frmProfile>();
                    Assert.Equal(first, TestUtil.Field<Label>(profile, "lblSex").Text);
                    // Only the clan row is read-only; under STAR the first row is the editable sex
                    // field.
                    Assert.Equal(first == "Clan:", TestUtil.Field<TextBox>(profile, "txtSex").ReadOnly);
                    Assert.Equal("Home old words", Box(profile, "txtLocation") + " " + Box(profile, "txtDescription"));
                    TestUtil.Field<TextBox>(profile, "txtLocation").Text = "Oslo";
                    TestUtil.Field<TextBox>(profile, "txtDescription").Text = "new words";
                    TestUtil.Field<Button>(profile, "btnSave").PerformClick();
                    // Save closes the window, and the wait ends once no profile window is open.
                    Assert.True(TestUtil.Pump(() => Application.OpenForms.OfType<frmProfile>().Count() == 0));

                    Menu(form, "mnuEditProfile");
                    profile = Opened<frmProfile>();
                    Assert.Equal("Oslo new words", Box(profile, "txtLocation") + " " + Box(profile, "txtDescription"));
                    // The bot's own profile stays editable.
                    Assert.False(TestUtil.Field<TextBox>(profile, "txtDescription").ReadOnly);
                }
                finally { profile?.Dispose(); Menu(form, "mnuDisconnect"); form.Dispose(); }
            }
        }

        // Later sends nothing, so the next logon asks again; an empty address is refused.
        [Fact]
        public void AccountWithoutEmail_IsAskedForOne_AndRegisterSendsIt()
        {
            TestUtil.NewWorkDir();
            using (StubServers servers = new StubServers())
            {
                frmMain form = StubServers.Connect("Username=Carol", "Password=carol");
                frmRegisterEmail email = null;
                try
                {
                    Assert.True(StubServers.LoggedOn(form));
                    email = Opened<frmRegisterEmail>();
                    // The connection's flag stays set while the dialog is open, and both Later and
                    // a sent address clear it.
                    Assert.True(form.Connection.RegisteringEmail);
                    TestUtil.Field<Button>(email, "btnLater").PerformClick();
                    Assert.True(email.IsDisposed);
                    Assert.False(form.Connection.RegisteringEmail);

                    Menu(form, "mnuReconnect");
                    Assert.True(StubServers.LoggedOn(form));
                    email = Opened<frmRegisterEmail>();
                    TestUtil.Field<Button>(email, "btnRegister").PerformClick();
                    // Register with an empty box leaves the dialog open.
                    Assert.False(email.IsDisposed);
                    TestUtil.Field<TextBox>(email, "txtEmail").Text = "carol@example.com";
                    TestUtil.Field<Button>(email, "btnRegister").PerformClick();
                    Assert.True(servers.Wait("EMAIL Carol carol@example.com"));
                    Assert.False(form.Connection.RegisteringEmail);
                }
                finally { email?.Dispose(); Menu(form, "mnuDisconnect"); form.Dispose(); }
            }
        }
    }
}
