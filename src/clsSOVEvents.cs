using System;
using System.Drawing;
using System.Windows.Forms;
using Destiny;

namespace Destiny
{
    /// <summary>
    /// Turns events from the linked side network into updates of the main window's user list,
    /// channel label and chat pane.
    /// </summary>
    class clsSOVEvents
    {
        clsConnection Connection;
        
        /// <summary>
        /// The $ tokens are replaced one by one per user. $product is filled from the event's
        /// Message text.
        /// </summary>
        string lvSOVUsersToolTip = "$username\n\nClient:\t$product\nPing:\t$ping\nFlags:\t$flags";

        public clsSOVEvents(clsConnection connection)
        {
            this.Connection = connection;
        }

        /// <summary>
        /// Any existing row for the user is removed first, so a repeated listing replaces the row
        /// instead of adding a second one.
        /// </summary>
        public void UserInChannel(string Username, long Flags, long Ping, string Message)
        {
            for (int i = 0; i < Connection.frmmain.lvSOVUsers.Items.Count; i++)
                if (Connection.frmmain.lvSOVUsers.Items[i].Text == Username) { Connection.frmmain.lvSOVUsers.Items.RemoveAt(i); break; }

            ListViewItem item = new ListViewItem();
            item.Text = Username;
            item.ForeColor = Color.WhiteSmoke;
            item.ToolTipText = lvSOVUsersToolTip.Replace("$username", Username);
            item.ToolTipText = item.ToolTipText.Replace("$product", Message);
            item.ToolTipText = item.ToolTipText.Replace("$flags", Flags.ToString());
            item.ToolTipText = item.ToolTipText.Replace("$ping", Ping.ToString());

            int iconIndex = Connection.Functions.GetSOVIconIndex(Username, Message, Flags, Ping);

            item.ImageIndex = iconIndex;
            // Icon indexes up to 46 go to the top of the list and all others go to the bottom. So
            // users whose client or flags map to a low icon stay above the rest.
            if (iconIndex <= 46)
                Connection.frmmain.lvSOVUsers.Items.Insert(0, item);
            else
                Connection.frmmain.lvSOVUsers.Items.Add(item);

            // The label shows the channel name and the current row count, for example "Lobby (3)".
            Connection.frmmain.lblSOVChannel.Text = Connection.BotVariables.SOVChannel + " (" + Connection.frmmain.lvSOVUsers.Items.Count + ")";
        }

        /// <summary>
        /// The steps are the same as in UserInChannel: drop any old row, build a new one and place
        /// it by icon index.
        /// </summary>
        public void UserJoin(string Username, long Flags, long Ping, string Message)
        {
            for (int i = 0; i < Connection.frmmain.lvSOVUsers.Items.Count; i++)
                if (Connection.frmmain.lvSOVUsers.Items[i].Text == Username) { Connection.frmmain.lvSOVUsers.Items.RemoveAt(i); break; }

            ListViewItem item = new ListViewItem();
            item.Text = Username;
            item.ForeColor = Color.WhiteSmoke;
            item.ToolTipText = lvSOVUsersToolTip.Replace("$username", Username);
            item.ToolTipText = item.ToolTipText.Replace("$product", Message);
            item.ToolTipText = item.ToolTipText.Replace("$flags", Flags.ToString());
            item.ToolTipText = item.ToolTipText.Replace("$ping", Ping.ToString());

            int iconIndex = Connection.Functions.GetSOVIconIndex(Username, Message, Flags, Ping);

            item.ImageIndex = iconIndex;
            if (iconIndex <= 46)
                Connection.frmmain.lvSOVUsers.Items.Insert(0, item);
            else
                Connection.frmmain.lvSOVUsers.Items.Add(item);

            Connection.frmmain.lblSOVChannel.Text = Connection.BotVariables.SOVChannel + " (" + Connection.frmmain.lvSOVUsers.Items.Count + ")";
        }

        /// <summary>
        /// A user who is not in the list leaves it unchanged, but the count label is still
        /// refreshed.
        /// </summary>
        public void UserLeave(string Username, long Flags, long Ping, string Message)
        {
            for (int i = 0; i < Connection.frmmain.lvSOVUsers.Items.Count; i++)
                if (Connection.frmmain.lvSOVUsers.Items[i].Text == Username) { Connection.frmmain.lvSOVUsers.Items.RemoveAt(i); break; }

            Connection.frmmain.lblSOVChannel.Text = Connection.BotVariables.SOVChannel + " (" + Connection.frmmain.lvSOVUsers.Items.Count + ")";
        }

        public void WhisperFrom(string Username, long Flags, long Ping, string Message)
        {
            Connection.frmmain.AddChat(frmMain.AddChatType.SOVInfo, new object[4] { "(SOV)", frmMain.AddChatColor.SOVTag, " «From " + Username + "» " + Message, frmMain.AddChatColor.WhisperFrom });
        }

        public void WhisperTo(string Username, long Flags, long Ping, string Message)
        {
            Connection.frmmain.AddChat(frmMain.AddChatType.SOVInfo, new object[4] { "(SOV)", frmMain.AddChatColor.SOVTag, " «To " + Username + "» " + Message, frmMain.AddChatColor.WhisperTo });
        }

        public void UserTalk(string Username, long Flags, long Ping, string Message)
        {
            Connection.frmmain.AddChat(frmMain.AddChatType.SOVInfo, new object[6] { "(SOV)", frmMain.AddChatColor.SOVTag, " «" + Username + "»", frmMain.AddChatColor.SOVUserBracket, " " + Message, frmMain.AddChatColor.SOVUserTalk });
        }

        public void UserEmote(string Username, long Flags, long Ping, string Message)
        {
            // The closing bracket comes after the message, so an emote reads as «name message».
            Connection.frmmain.AddChat(frmMain.AddChatType.SOVInfo, new object[6] { "(SOV)", frmMain.AddChatColor.SOVTag, " «" + Username, frmMain.AddChatColor.SOVUserBracket, " " + Message + "»", frmMain.AddChatColor.SOVUserEmote });
        }

        /// <summary>
        /// Entering a channel starts a fresh user list. The count is set to 0 until user events
        /// fill the list again.
        /// </summary>
        public void JoinedChannel(string Message)
        {
            Connection.BotVariables.SOVChannel = Message;
            Connection.frmmain.lblSOVChannel.Text = Message + " (0)";
            Connection.frmmain.lvSOVUsers.Items.Clear();
            Connection.frmmain.AddChat(frmMain.AddChatType.SOVInfo, new object[4] { "(SOV)", frmMain.AddChatColor.SOVTag, " Joined Channel: '" + Message + "'.", frmMain.AddChatColor.SOVChannelJoin });
        }

        public void Broadcast(string Message)
        {
            Connection.frmmain.AddChat(frmMain.AddChatType.SOVInfo, new object[4] { "(SOV)", frmMain.AddChatColor.SOVTag, " [Server Broadcast] '" + Message + "'.", frmMain.AddChatColor.SOVBroadcast });
        }

        /// <summary>
        /// Only existing rows are changed. An update for a user who is not listed adds nothing.
        /// </summary>
        public void FlagsUpdate(string Username, long Flags, long Ping, string Message)
        {
            ListViewItem item = new ListViewItem();
            item.Text = Username;
            item.ForeColor = Color.WhiteSmoke;
            item.ToolTipText = lvSOVUsersToolTip.Replace("$username", Username);
            item.ToolTipText = item.ToolTipText.Replace("$product", Message);
            item.ToolTipText = item.ToolTipText.Replace("$flags", Flags.ToString());
            item.ToolTipText = item.ToolTipText.Replace("$ping", Ping.ToString());

            int iconIndex = Connection.Functions.GetSOVIconIndex(Username, Message, Flags, Ping);

            item.ImageIndex = iconIndex;

            for (int i = 0; i < Connection.frmmain.lvSOVUsers.Items.Count; i++)
                if (Connection.frmmain.lvSOVUsers.Items[i].Text == Username)
                {
                    Connection.frmmain.lvSOVUsers.Items[i].ImageIndex = iconIndex;
                    Connection.frmmain.lvSOVUsers.Items[i].ToolTipText = item.ToolTipText;
                    // Inserting at 0 moves the old row down to i + 1, so that index is removed to
                    // leave one row for the user. A higher icon index only changes the icon and
                    // tooltip and keeps the row where it is.
                    if (iconIndex <= 46)
                    {
                        Connection.frmmain.lvSOVUsers.Items.Insert(0, item);
                        Connection.frmmain.lvSOVUsers.Items[i + 1].Remove();
                    }
                }
        }

        public void ServerInfo(string Message)
        {
            Connection.frmmain.AddChat(frmMain.AddChatType.SOVInfo, new object[4] { "(SOV)", frmMain.AddChatColor.SOVTag, " " + Message, frmMain.AddChatColor.SOVInfo });
        }

        public void ServerError(string Message)
        {
            Connection.frmmain.AddChat(frmMain.AddChatType.SOVInfo, new object[4] { "(SOV)", frmMain.AddChatColor.SOVTag, " " + Message, frmMain.AddChatColor.SOVError });
        }

    }
}
