/*
 * Drives the database, filters and profile manager windows the way a user would: each window is
 * opened through its Settings menu entry, text is entered, and buttons are clicked. The tests
 * check both the lists in memory and the files written to the work directory. Menu reads the texts
 * of the Profiles menu, which every main window keeps in step with Profiles.txt.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Destiny.Tests
{
    public class ProfileFormsTests
    {
        // Opens a window the way its Settings menu entry does.
        static T Open<T>(frmMain form, string menu, string field)
        {
            TestUtil.Field<ToolStripMenuItem>(form, menu).PerformClick();
            return TestUtil.Field<T>(form, field);
        }

        /// <summary>
        /// Fills the named text box, then clicks the named button, in that order.
        /// </summary>
        static void Enter(Form f, string box, string text, string button)
        {
            TestUtil.Field<TextBox>(f, box).Text = text;
            TestUtil.Field<Button>(f, button).PerformClick();
        }

        static string[] Menu(frmMain f)
        {
            return TestUtil.Field<ToolStripMenuItem>(f, "mnuProfiles").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
        }

        [Fact]
        public void Database_AddChangeRemoveUser_SavesUsersFileAndAccess()
        {
            TestUtil.NewWorkDir();
            frmMain form = TestUtil.StartMain();
            frmDatabase db = Open<frmDatabase>(form, "mnuDatabase", "frmdatabase");
            try
            {
                form.Connection = new clsConnection(form);
                // Whether Bob may run !time by talk depends on his database entry, so this flips
                // with each add and remove below.
                Func<bool> runs = () => form.Connection.Functions.RunCommands("Bob@USWest", "!time", 0, 0, clsFunctions.InputType.Talk);
                Assert.False(runs());
                TestUtil.Field<NumericUpDown>(db, "numAccess").Value = 50;
                Enter(db, "txtUsername", "Bob@USWest", "btnAdd");
                // The users file keeps one line per user: the name, a space, then the access.
                Assert.Equal("Bob@USWest 50", File.ReadAllText("Main - Users.txt").Trim());
                Assert.True(runs());

                // Selecting a row loads its access back into numAccess.
                TestUtil.Field<ListView>(db, "lvDatabase").Items[0].Selected = true;
                Assert.Equal(50, TestUtil.Field<NumericUpDown>(db, "numAccess").Value);
                TestUtil.Field<NumericUpDown>(db, "numAccess").Value = 60;
                // The update is given a lowercase name but changes the existing entry and keeps
                // its stored spelling, so matching ignores case.
                Enter(db, "txtUsername", "bob@uswest", "btnUpdate");
                Assert.Equal("Bob@USWest 60", File.ReadAllText("Main - Users.txt").Trim());

                Enter(db, "txtUsername", "Bob@USWest", "btnRemove");
                Assert.Equal("", File.ReadAllText("Main - Users.txt"));
                Assert.False(runs());
            }
            finally { db.Dispose(); form.Dispose(); }
        }

        [Fact]
        public void Database_RefusesEmptyName_ClearEmptiesFile()
        {
            TestUtil.NewWorkDir();
            frmMain form = TestUtil.StartMain();
            frmDatabase db = Open<frmDatabase>(form, "mnuDatabase", "frmdatabase");
            try
            {
                // An empty name adds nothing.
                Enter(db, "txtUsername", "", "btnAdd");
                Assert.Empty(form.Database.DB_Users);
                Enter(db, "txtUsername", "Ann", "btnAdd");
                // Clear empties both the list and the file.
                TestUtil.Field<Button>(db, "btnClear").PerformClick();
                Assert.Empty(form.Database.DB_Users);
                Assert.Equal("", File.ReadAllText("Main - Users.txt"));
            }
            finally { db.Dispose(); form.Dispose(); }
        }

        [Fact]
        public void Filters_AddAndRemove_SavesFiltersFile_RefusesBlank()
        {
            TestUtil.NewWorkDir();
            frmMain form = TestUtil.StartMain();
            frmFilters ff = Open<frmFilters>(form, "mnuFilters", "frmfilters");
            try
            {
                Enter(ff, "txtFilter", "", "btnAdd");
                Enter(ff, "txtFilter", "buy gold", "btnAdd");
                Assert.Equal(new[] { "buy gold" }, form.Filters.Cast<string>());
                // Filters are saved one per line.
                Assert.Equal(new[] { "buy gold" }, File.ReadAllLines("Main - Filters.txt"));

                TestUtil.Field<ListBox>(ff, "lstFilters").SelectedIndex = 0;
                TestUtil.Field<Button>(ff, "btnRemove").PerformClick();
                Assert.Empty(form.Filters);
                Assert.Equal("", File.ReadAllText("Main - Filters.txt"));
            }
            finally { ff.Dispose(); form.Dispose(); }
        }

        [Fact]
        public void ProfileManager_AddSwitchRemove_KeepsProfilesFileFormsAndMenus()
        {
            TestUtil.NewWorkDir();
            frmMain form = TestUtil.StartMain();
            frmProfileManager pm = Open<frmProfileManager>(form, "mnuProfileManager", "frmprofilemanager");
            frmMain second = null;
            try
            {
                Enter(pm, "txtProfile", "Second", "btnAdd");
                // "second" differs from "Second" only in case and is refused, like the blank name
                // after it, so two profiles remain.
                Enter(pm, "txtProfile", "second", "btnAdd");
                Enter(pm, "txtProfile", "", "btnAdd");
                Assert.Equal(new[] { "Main", "Second" }, File.ReadAllLines("Profiles.txt"));
                Assert.Equal(2, form.ProfileForms.Count);
                // ProfileForms[1] is the main window opened for the new profile.
                second = (frmMain)form.ProfileForms[1];
                Assert.Equal("Second", second.ProfileName);
                Assert.Equal(new[] { "Main", "Second" }, Menu(form));
                Assert.Equal(new[] { "Main", "Second" }, Menu(second));

                // Choosing the second profile in the menu shows its window and hides the first.
                TestUtil.Field<ToolStripMenuItem>(form, "mnuProfiles").DropDownItems[1].PerformClick();
                Assert.True(second.Visible);
                Assert.False(form.Visible);

                ListBox list = TestUtil.Field<ListBox>(pm, "lstProfiles");
                list.SelectedIndex = 0;
                TestUtil.Field<Button>(pm, "btnRemove").PerformClick();
                // Removing Main, at index 0, is refused; the count stays at 2.
                Assert.Equal(2, form.ProfileForms.Count);
                list.SelectedIndex = 1;
                // Removing Second disposes its window and shows Main again.
                TestUtil.Field<Button>(pm, "btnRemove").PerformClick();
                Assert.Equal(new[] { "Main" }, File.ReadAllLines("Profiles.txt"));
                Assert.True(second.IsDisposed);
                Assert.True(form.Visible);
                Assert.Equal(new[] { "Main" }, Menu(form));
            }
            finally { pm.Dispose(); if (second != null) second.Dispose(); form.Dispose(); }
        }
    }
}
