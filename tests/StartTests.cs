using System;
using System.IO;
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
                string[] lines = TestUtil.Chat(form).Split('\n');
                Assert.Contains(lines, l => l.EndsWith("Welcome to Forsaken Ops (Destiny Class) v0.4.4."));
                Assert.Contains(lines, l => l.EndsWith("Loading completed."));
                Assert.Equal("Main", form.ProfileName);
                Assert.True(Directory.Exists(Path.Combine("Logs", "Main")));
            }
            finally { form.Dispose(); }
        }
    }
}
