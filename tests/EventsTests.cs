using System;
using System.Linq;
using Xunit;

namespace Destiny.Tests
{
    /// <summary>
    /// clsEvents and clsConnection.SendChat as the parser calls them, on names the server sends
    /// without a realm: the program keeps them as "name@127.0.0.1" (client STAR on 127.0.0.1).
    /// </summary>
    public class EventsTests
    {
        static frmMain Start()
        {
            TestUtil.NewWorkDir();
            frmMain form = TestUtil.StartMain();
            form.Connection = new clsConnection(form);
            form.Connection.vClient = "STAR";
            form.Connection.vBNETServer = "127.0.0.1";
            form.Connection.BotVariables.Flags = 2;
            form.Connection.BotVariables.DisplayUsername = "Bot";
            return form;
        }

        [Fact]
        public void SendChat_LongWhisperGoesOnlyAsWhispers()
        {
            frmMain form = Start();
            try
            {
                string text = string.Join(" ", Enumerable.Repeat("word", 19));
                // The queue pacing holds the second piece back for seconds, so read what was handed
                // to the chat box.
                form.Connection.SendChat("/w bob " + text);
                string[] sent = TestUtil.Field<System.Collections.ArrayList>(form, "AddChatQueueData").Cast<object[]>()
                    .Where(d => "«Bot»".Equals(d[0])).Select(d => ((string)d[2]).Substring(1)).ToArray();
                Assert.Equal(2, sent.Length);
                Assert.All(sent, l => Assert.True(l.StartsWith("/w bob ") && l.Length <= 70, l));
                Assert.Equal(text, string.Join(" ", sent.Select(l => l.Substring(7))));
            }
            finally { form.Dispose(); }
        }
    }
}
