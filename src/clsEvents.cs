using System;
using System.Collections;
using System.Net;
using System.Windows.Forms;
using System.Drawing;

namespace Destiny
{
    /// <summary>
    /// Turns chat-service events into UI updates, ban commands and bookkeeping for a single
    /// connection.
    /// </summary>
    class clsEvents
    {
        private clsConnection Connection;
        private string lvUsersToolTip = "$username\n\n$fullclient\n\nClient:\t$product\nPing:\t$ping\nFlags:\t$flags";

        //Action Flood
        private ArrayList LastAction_Username = new ArrayList();
        private ArrayList LastAction_TickCount = new ArrayList();
        public ArrayList JoinedUserListItem = new ArrayList();
        public ArrayList JoinedUserListItem_TickCount = new ArrayList();

        public enum KeyCheck
        {
            KeyAccepted,
            CheckRevisionFailure,
            KeyBad,
            WrongProduct,
            KeyBanned,
            KeyInUse,
            VersionCheckFailed
        }

        public clsEvents(clsConnection connection)
        {
            Connection = connection;
        }
        public void BNLSConnecting()
        {
            Connection.frmmain.AddChat(frmMain.AddChatType.Info, "(BNLS) Connecting...", frmMain.AddChatColor.Info);
        }
        public void BNLSConnected()
        {
            Connection.frmmain.AddChat(frmMain.AddChatType.Info, "(BNLS) Connected.", frmMain.AddChatColor.OK);

            if (Connection.frmmain.Settings.TrayPopups == true)
            {
                Connection.frmmain.TrayIcon.ShowBalloonTip(5, "Forsaken Ops", "Connected to BNLS", ToolTipIcon.None);
            }
        }
        public void BNETConnecting()
        {
            Connection.frmmain.AddChat(frmMain.AddChatType.Info, "(BNET) Connecting...", frmMain.AddChatColor.Info);
            if (Connection.frmmain.Settings.TrayPopups == true)
            {
                Connection.frmmain.TrayIcon.ShowBalloonTip(5, "Forsaken Ops", "Connecting to Battle.net", ToolTipIcon.None);
            }
        }
        public void BNETConnected()
        {
            Connection.frmmain.AddChat(frmMain.AddChatType.Info, "(BNET) Connected.", frmMain.AddChatColor.OK);

            if (Connection.frmmain.Settings.TrayPopups == true)
            {
                Connection.frmmain.TrayIcon.ShowBalloonTip(5, "Forsaken Ops", "Connected to Battle.net", ToolTipIcon.None);
            }
        }
        public void KeyCheckResult(KeyCheck Result, string Info)
        {
            switch (Result)
            {
                case KeyCheck.CheckRevisionFailure:
                    Connection.frmmain.AddChat(frmMain.AddChatType.Info, "(BNET) [Key Check] CDKey check failed.", frmMain.AddChatColor.Error);
                    // Every failed key check closes the connection. KeyAccepted is the only result
                    // that leaves it open.
                    Connection.Close(true, 0, true);
                    break;
                case KeyCheck.KeyAccepted:
                    Connection.frmmain.AddChat(frmMain.AddChatType.Info, "(BNET) [Key Check] CDKey accepted.", frmMain.AddChatColor.OK);
                    break;
                case KeyCheck.KeyBad:
                    Connection.frmmain.AddChat(frmMain.AddChatType.Info, "(BNET) [Key Check] CDKey is bad.", frmMain.AddChatColor.Error);
                    Connection.Close(true, 0, true);
                    break;
                case KeyCheck.KeyBanned:
                    Connection.frmmain.AddChat(frmMain.AddChatType.Info, "(BNET) [Key Check] CDKey is banned.", frmMain.AddChatColor.Error);
                    Connection.Close(true, 0, true);
                    break;
                case KeyCheck.KeyInUse:
                    Connection.frmmain.AddChat(frmMain.AddChatType.Info, "(BNET) [Key Check] CDKey is in use by '" + Info + "'.", frmMain.AddChatColor.Error);
                    Connection.Close(true, 0, true);
                    break;
                case KeyCheck.VersionCheckFailed:
                    Connection.frmmain.AddChat(frmMain.AddChatType.Info, "(BNET) [Key Check] CDKey version check failed.", frmMain.AddChatColor.Error);
                    Connection.Close(true, 0, true);
                    break;
                case KeyCheck.WrongProduct:
                    Connection.frmmain.AddChat(frmMain.AddChatType.Info, "(BNET) [Key Check] CDKey is for another product.", frmMain.AddChatColor.Error);
                    Connection.Close(true, 0, true);
                    break;
            }
        }
        public void LogonFailure()
        {
            Connection.frmmain.AddChat(frmMain.AddChatType.Info, "(BNET) [Logon] Logon failed due to an invalid username or password.", frmMain.AddChatColor.Error);
            Connection.Close(true, 0, true);
        }
        public void LoggedOnAs(string Username)
        {
            Connection.frmmain.AddChat(frmMain.AddChatType.Info, "(BNET) [Logon] Logged on as '" + Username + "'.", frmMain.AddChatColor.OK);

            //Queueing is cranked up right after logon
            Connection.QueueSentLines = 2;
            Connection.QueueSentSize = 2 * Connection.QueueMaxLineSize;
            Connection.AdaptiveQueueMultiplier = 4;
            Connection.frmmain.AddChat(frmMain.AddChatType.Info, "Queue delays have been inflated. Normal queueing will resume within 30 seconds.", frmMain.AddChatColor.Info);

            // Username holds the suffixed form used for lookups, and DisplayUsername holds the
            // name as the server sent it. Later comparisons depend on using the right one.
            Connection.BotVariables.Username = Connection.Functions.UsernameSuffix(Username, null);
            Connection.BotVariables.DisplayUsername = Username;
            Connection.BotVariables.Banned_Users.Clear();
            Connection.BotVariables.LastWhisperUser = "";
            Connection.BotVariables.LastWhisperMessage = "";
            Connection.frmmain.Text = "Forsaken Ops ~ Online as: '" + Username + "'";
            Connection.frmmain.TrayIcon.Text = "Forsaken Ops [" + Username + "]";
            Connection.Connected = true;
            Connection.ConnectedOnce = true;

            // Runs last, after the connected state and names are set.
            Connection.Parse.SendSOV0x50();

        }
        public void UserInChannel(string Username, string Product, long Flags, long Ping, string Message)
        {
            Username = Username.Replace("*", "");
            string Suffixed = Connection.Functions.UsernameSuffix(Username, null);

            // After RemoveAt the loop still moves on to i+1, so a duplicate sitting right next to
            // a removed item would be skipped.
            for (int i = 0; i < Connection.frmmain.lvUsers.Items.Count; i++)
            {
                //If the user is already in the listview then remove them and add them back
                if (Connection.frmmain.lvUsers.Items[i].Text == Username)
                {
                    Connection.frmmain.lvUsers.Items.RemoveAt(i);
                }
            }
            // Channel_Users, Channel_Ping, Channel_Flags, Channel_LastActivity and
            // Channel_UserFiltered are parallel lists. Every insert or remove must touch all five
            // at the same index, or later lookups read another user's data.
            for (int i = 0; i < Connection.BotVariables.Channel_Users.Count; i++)
            {
                if (Suffixed == (string)Connection.BotVariables.Channel_Users[i])
                {
                    Connection.BotVariables.Channel_Users.RemoveAt(i);
                    Connection.BotVariables.Channel_Ping.RemoveAt(i);
                    Connection.BotVariables.Channel_Flags.RemoveAt(i);
                    Connection.BotVariables.Channel_LastActivity.RemoveAt(i);
                    Connection.BotVariables.Channel_UserFiltered.RemoveAt(i);
                    break;
                }
            }

            //Add the user to the listview
            ListViewItem NewUser = new ListViewItem();
            NewUser.Text = Username;

            if (Product == Connection.vClient)
            {
                NewUser.ForeColor = System.Drawing.Color.WhiteSmoke;
            }
            else
            {
                NewUser.ForeColor = System.Drawing.Color.Yellow;
            }
            NewUser.ToolTipText = lvUsersToolTip.Replace("$username", Username);
            NewUser.ToolTipText = NewUser.ToolTipText.Replace("$product", Product);
            NewUser.ToolTipText = NewUser.ToolTipText.Replace("$fullclient", Connection.Functions.GetClientName(Product));
            NewUser.ToolTipText = NewUser.ToolTipText.Replace("$flags", Flags.ToString());
            NewUser.ToolTipText = NewUser.ToolTipText.Replace("$ping", Ping.ToString());
            if (Product == "WAR3" || Product == "W3XP")
            {
                try
                {
                    // Only reads the fourth space-separated word when it exists. The catch guards
                    // against a null Message.
                    if (Message.Split(' ').GetUpperBound(0) >= 3)
                    {
                        NewUser.ToolTipText += "\n\nClan:\t" + Connection.Functions.ReverseString(Message.Split(' ')[3]);
                    }
                }
                catch (Exception)
                {
                    NewUser.ToolTipText += "\n\nClan:\t<None>";
                }
            }

            int IconIndex = Connection.Functions.GetIconIndex(Username, Product, Flags, Ping, Message);

            NewUser.ImageIndex = IconIndex;
            AddChannelUser(NewUser, Suffixed, Ping, Flags, IconIndex);

            if (Connection.frmmain.Settings.Filtering == true)
            {
                bool Filtered = false;

                //If we can't identify the user or they're not in the safelist, then do user checks
                if (!Connection.frmmain.UserTracker.IsSafe(Suffixed))
                {
                    //AutoBan
                    if (Connection.Functions.AM_BanUsername != "")
                    {
                        if (Connection.Functions.Like(Suffixed, Connection.Functions.AM_BanUsername))
                        {
                            Filtered = true;
                        }
                    }

                    //Check the username for bad randomness
                    if (Connection.Functions.IsRandomUsername(Suffixed.Substring(0, Suffixed.IndexOf('@'))))
                    {
                        Filtered = true;
                    }

                    //Check for a 4,5,6,7 digit name namespace
                    if (Connection.Functions.LoadNumericCheck(Suffixed))
                    {
                        Filtered = true;
                    }

                    //Check action flooding
                    if (UserActionFlooding(Suffixed) == true)
                    {
                        Filtered = true;
                        if (Connection.frmmain.Settings.ActionFloodBan)
                        {
                            Connection.SendChat("/ban " + Suffixed + " Action Flood");
                        }
                    }

                    //If this user fails the filtering set them to filtered
                    if (Filtered)
                    {
                        // The user was just added, so the search finds their new slot, whether
                        // that is 0 or the last one.
                        for (int i = 0; i < Connection.BotVariables.Channel_Users.Count; i++)
                        {
                            if ((string)Connection.BotVariables.Channel_Users[i] == Suffixed)
                            {
                                Connection.BotVariables.Channel_UserFiltered[i] = true;
                                break;
                            }
                        }

                        //Do not display this user in the chat window
                        return;
                    }
                }
            }

            //Add to chat
            Connection.frmmain.AddChat(frmMain.AddChatType.UserInChannel, Username + " [", frmMain.AddChatColor.UserInChannel, Ping.ToString(), frmMain.AddChatColor.UserJoinsInfo, "] is in the channel using '", frmMain.AddChatColor.UserInChannel, Connection.Functions.GetClientName(Product), frmMain.AddChatColor.UserJoinsInfo, "'.", frmMain.AddChatColor.UserInChannel);
        }
        public void UserJoins(string Username, string Message, long Flags, string Product, long Ping)
        {
            Username = Username.Replace("*", "");
            string Suffixed = Connection.Functions.UsernameSuffix(Username, null);
            UInt32 CurrentTick = (UInt32)Environment.TickCount;

            //AccountManager
            Connection.Functions.Automation_Join(Suffixed, Ping, Flags);

            bool Banned = false;
            //FloodBan
            if (Connection.frmmain.Settings.Floodban)
            {
                //Autoban username
                if (Connection.Functions.AM_BanUsername != "")
                {
                    if (Connection.Functions.Like(Suffixed, Connection.Functions.AM_BanUsername))
                    {
                        Connection.SendChat("/ban " + Suffixed + " Floodban - U");
                        Connection.Functions.AM_BanUsernameTick = CurrentTick;
                        Banned = true;
                    }
                }
                //Check for ban username expiry
                if (CurrentTick - Connection.Functions.AM_BanUsernameTick >= (180 * 1000))
                {
                    Connection.Functions.AM_BanUsername = "";
                    Connection.Functions.AM_BanUsernameTick = 0;
                }


                //Multi username banning
                for (int i = (Connection.Functions.AM_BanUsernames.Count - 1); i >= 0; i--)
                {
                    if (Connection.Functions.Like(Suffixed, (string)Connection.Functions.AM_BanUsernames[i]))
                    {
                        Connection.SendChat("/ban " + Suffixed + " Floodban - M");
                        Connection.Functions.AM_BanUsernamesTick[i] = CurrentTick;
                        Banned = true;
                    }
                    //Check for ban username expiry
                    if (CurrentTick - (UInt32)Connection.Functions.AM_BanUsernamesTick[i] >= (180 * 1000))
                    {
                        Connection.Functions.AM_BanUsernames.RemoveAt(i);
                        Connection.Functions.AM_BanUsernamesTick.RemoveAt(i);
                    }
                }

                //Autoban ping
                try
                {
                    if (Connection.Functions.AM_BanPing != "")
                    {
                        // The rule is one comparison character followed by a number. For example,
                        // "<50" bans pings below 50 and "=0" bans a ping of exactly 0. A bad
                        // number makes Convert throw, and the catch skips the rule.
                        switch (Connection.Functions.AM_BanPing.Substring(0, 1))
                        {
                            case "<":
                                if (Ping < Convert.ToInt64(Connection.Functions.AM_BanPing.Substring(1)))
                                {
                                    Connection.SendChat("/ban " + Suffixed + " Floodban - P");
                                    Banned = true;
                                }
                                break;
                            case ">":
                                if (Ping > Convert.ToInt64(Connection.Functions.AM_BanPing.Substring(1)))
                                {
                                    Connection.SendChat("/ban " + Suffixed + " Floodban - P");
                                    Banned = true;
                                }
                                break;
                            case "=":
                                if (Ping == Convert.ToInt64(Connection.Functions.AM_BanPing.Substring(1)))
                                {
                                    Connection.SendChat("/ban " + Suffixed + " Floodban - P");
                                    Banned = true;
                                }
                                break;
                        }
                    }
                }
                catch (Exception) { }

                //Autoban random
                if (Connection.Functions.AM_BanRandom == true)
                {
                    if (Connection.Functions.IsRandom(Suffixed.Substring(0, Suffixed.IndexOf('@'))))
                    {
                        Connection.SendChat("/ban " + Suffixed + " Floodban - R");
                        Banned = true;
                    }
                }

                //Autoban plugs
                if (Connection.Functions.AM_BanPlug == true)
                {
                    // Flag 0x10 is tested as the plug flag, the same bit that PlugBan checks
                    // further down.
                    if ((Flags & 0x10) == 0x10)
                    {
                        Connection.SendChat("/ban " + Suffixed + " Floodban - F");
                        Banned = true;
                    }
                }

                //LoadedNumericCheck autoban
                if (Connection.Functions.LoadNumericCheck(Suffixed))
                {
                    Connection.SendChat("/ban " + Suffixed + " Floodban - L");
                    Banned = true;
                }
            }

            //Add the user to the listview
            ListViewItem NewUser = new ListViewItem();
            NewUser.Text = Username;
            if (Product == Connection.vClient)
            {
                NewUser.ForeColor = System.Drawing.Color.WhiteSmoke;
            }
            else
            {
                NewUser.ForeColor = System.Drawing.Color.Yellow;
            }
            NewUser.ToolTipText = lvUsersToolTip.Replace("$username", Username);
            NewUser.ToolTipText = NewUser.ToolTipText.Replace("$product", Product);
            NewUser.ToolTipText = NewUser.ToolTipText.Replace("$fullclient", Connection.Functions.GetClientName(Product));
            NewUser.ToolTipText = NewUser.ToolTipText.Replace("$flags", Flags.ToString());
            NewUser.ToolTipText = NewUser.ToolTipText.Replace("$ping", Ping.ToString());

            if (Product == "WAR3" || Product == "W3XP")
            {
                try
                {
                    if (Message.Split(' ').GetUpperBound(0) >= 3) //(ie. 4 indexes 0 to 3)
                    {
                        NewUser.ToolTipText += "\n\nClan:\t" + Connection.Functions.ReverseString(Message.Split(' ')[3]);
                    }
                }
                catch (Exception)
                {
                    NewUser.ToolTipText += "\n\nClan:\t<None>";
                }
            }

            int IconIndex = Connection.Functions.GetIconIndex(Username, Product, Flags, Ping, Message);

            NewUser.ImageIndex = IconIndex;
            AddChannelUser(NewUser, Suffixed, Ping, Flags, IconIndex);

            if (Connection.frmmain.Settings.Filtering == true)
            {
                bool Filtered = false;

                //If we can't identify the user or they're not in the safelist, then do user checks
                if (!Connection.frmmain.UserTracker.IsSafe(Suffixed))
                {
                    //Check action flooding
                    if (UserActionFlooding(Suffixed) == true)
                    {
                        Filtered = true;
                        if (Connection.frmmain.Settings.ActionFloodBan)
                        {
                            Connection.SendChat("/ban " + Suffixed + " Action Flood");
                        }
                    }

                    //If this user fails the filtering set them to filtered
                    if (Filtered)
                    {
                        for (int i = 0; i < Connection.BotVariables.Channel_Users.Count; i++)
                        {
                            if ((string)Connection.BotVariables.Channel_Users[i] == Suffixed)
                            {
                                Connection.BotVariables.Channel_UserFiltered[i] = true;
                                break;
                            }
                        }

                        //Do not display, track or greet this user
                        goto SkipChat;
                    }
                }
            }

            //Add to chat
            Connection.frmmain.AddChat(frmMain.AddChatType.UserJoins, Username + " [", frmMain.AddChatColor.UserJoins, Ping.ToString(), frmMain.AddChatColor.UserJoinsInfo, "] has joined the channel using '", frmMain.AddChatColor.UserJoins, Connection.Functions.GetClientName(Product), frmMain.AddChatColor.UserJoinsInfo, "'.", frmMain.AddChatColor.UserJoins);

            //Track user
            Connection.frmmain.UserTracker.Update(Suffixed,Connection.frmmain.UserTracker.IsSafe(Suffixed),Product,Ping,DateTime.Now.ToLongTimeString(),DateTime.Now.ToShortDateString());

            //Greet
            if (Connection.frmmain.Settings.GreetEnable)
            {
                string formattedgreet = Connection.frmmain.Settings.GreetMessage;
                formattedgreet = formattedgreet.Replace("$time", DateTime.Now.ToLongTimeString());
                formattedgreet = formattedgreet.Replace("$date", DateTime.Now.ToShortDateString());
                formattedgreet = formattedgreet.Replace("$username", Username);
                formattedgreet = formattedgreet.Replace("$uptime", Connection.Functions.GetUptime((UInt32)Environment.TickCount - Connection.ConnectionTick));
                formattedgreet = formattedgreet.Replace("$botusername", Connection.BotVariables.DisplayUsername);
                formattedgreet = formattedgreet.Replace("$bot", "Forsaken Ops (Destiny Class)");
                formattedgreet = formattedgreet.Replace("$version", "0.4.4");
                Connection.SendChat(formattedgreet);
            }
            SkipChat:

            //Action flood tracking
            UserActionTracking(Suffixed);

            // Skips the database, IP, ping, plug and lockdown bans when a floodban already fired,
            // so the same user is not queued for two bans.
            if (!Banned)
            {
                //Check if the user is in the ban database + check if they're exiled
                int Access = Connection.frmmain.Database.DatabaseMatch(Suffixed);
                // DatabaseMatch reports ban kinds as negative codes: -1 autoban, -2 tagban, -3
                // exile.
                if (Access == -1)
                {
                    Connection.SendChat("/ban " + Username + " AUTOBAN");
                }
                if (Access == -3)
                {
                    Connection.SendChat("/ban " + Username + " EXILED");
                }
                if (Access == -2)
                {
                    Connection.SendChat("/ban " + Username + " TAGBAN");
                }

                //IPBan
                if ((Flags & 0x20) == 0x20)
                {
                    Connection.SendChat("/ban " + Username + " IPBan");
                }

                //Ping
                try
                {
                    if (Connection.frmmain.Settings.PingBan != "")
                    {
                        switch (Connection.frmmain.Settings.PingBan.Substring(0, 1))
                        {
                            case "<":
                                if (Ping < Convert.ToInt64(Connection.frmmain.Settings.PingBan.Substring(1)))
                                {
                                    Connection.SendChat("/ban " + Suffixed + " Ping");
                                }
                                break;
                            case ">":
                                if (Ping > Convert.ToInt64(Connection.frmmain.Settings.PingBan.Substring(1)))
                                {
                                    Connection.SendChat("/ban " + Suffixed + " Ping");
                                }
                                break;
                            case "=":
                                if (Ping == Convert.ToInt64(Connection.frmmain.Settings.PingBan.Substring(1)))
                                {
                                    Connection.SendChat("/ban " + Suffixed + " Ping");
                                }
                                break;
                        }
                    }
                }
                catch (Exception) { }

                //Plugs
                if (Connection.frmmain.Settings.PlugBan)
                {
                    if ((Flags & 0x10) == 0x10)
                    {
                        Connection.SendChat("/ban " + Suffixed + " Plug");
                    }
                }

                //Lockdown
                if (Connection.frmmain.Settings.Lockdown)
                {
                    Connection.SendChat("/ban " + Suffixed + " Lockdown");
                }
            }

            //Web login
            if (Connection.frmmain.Settings.WebloginEnable == true)
            {
                // Only users whose name contains the configured tag trigger the request. The
                // request is fired off and never waited on.
                if (Username.IndexOf(Connection.frmmain.Settings.WebloginTag) > -1)
                {
                    WebClient WC = new WebClient();
                    if (Connection.frmmain.Settings.WebloginLoginOnJoin == true)
                    {
                        if (Connection.frmmain.Settings.WebloginShowOnJoin == true)
                        {
                            // Sends only the part of the name before '@'. It is not URL-encoded.
                            WC.DownloadStringAsync(new Uri("http://" + Connection.frmmain.Settings.WebloginServer + "/WebLogin.php?Username=" + Username.Split('@')[0] + "&ShowOnline=1"), null);
                        }
                        else
                        {
                            WC.DownloadStringAsync(new Uri("http://" + Connection.frmmain.Settings.WebloginServer + "/WebLogin.php?Username=" + Username.Split('@')[0] + "&ShowOnline=0"), null);
                        }
                    }
                }
            }
        }
        public void UserLeaves(string Username, long Flags, long Ping)
        {
            Username = Username.Replace("*", "");
            string Suffixed = Connection.Functions.UsernameSuffix(Username, null);

            //Remove from listview
            for (int i = 0; i < Connection.frmmain.lvUsers.Items.Count; i++)
            {
                if (Connection.frmmain.lvUsers.Items[i].Text == Username)
                {
                    Connection.frmmain.lvUsers.Items.RemoveAt(i);
                }
            }
            // Removes the user from all five parallel lists at the same index, keeping their
            // filtered flag for the check below.
            bool WasFiltered = false;
            for (int i = 0; i < Connection.BotVariables.Channel_Users.Count; i++)
            {
                if (Suffixed == (string)Connection.BotVariables.Channel_Users[i])
                {
                    WasFiltered = (bool)Connection.BotVariables.Channel_UserFiltered[i];
                    Connection.BotVariables.Channel_Users.RemoveAt(i);
                    Connection.BotVariables.Channel_Ping.RemoveAt(i);
                    Connection.BotVariables.Channel_Flags.RemoveAt(i);
                    Connection.BotVariables.Channel_LastActivity.RemoveAt(i);
                    Connection.BotVariables.Channel_UserFiltered.RemoveAt(i);
                    break;
                }
            }
            Connection.frmmain.lblChannel.Text = Connection.BotVariables.Channel + " (" + Connection.frmmain.lvUsers.Items.Count + ")";

            if (Connection.frmmain.Settings.Filtering)
            {
                if (!Connection.frmmain.UserTracker.IsSafe(Suffixed))
                {
                    //Check if this user was filtered
                    if (WasFiltered)
                    {
                        goto SkipChat;
                    }

                    if (UserActionFlooding(Suffixed) == true)
                    {
                        if (Connection.frmmain.Settings.ActionFloodBan)
                        {
                            Connection.SendChat("/ban " + Suffixed + " Action Flood");
                        }
                        goto SkipChat;
                    }
                }
            }

            //Add to chat
            Connection.frmmain.AddChat(frmMain.AddChatType.UserLeaves, Username + " has left the channel.", frmMain.AddChatColor.UserLeaves);
            SkipChat:

            //Action flood tracking
            UserActionTracking(Suffixed);

            try
            {
                //Remove queued kicks and bans for this user
                if (Connection.Functions.AM_Detected == true)
                {
                    // Walks backwards because entries are removed. Queue, Queue_TTL and Queue_Tick
                    // are parallel and must be removed together.
                    for (int i = Connection.Queue.Count - 1; i >= 0; i--)
                    {
                        // Lowercases the whole line before splitting, so "/BAN" and "/ban" are
                        // treated the same.
                        string[] Words = ((string)Connection.Queue[i]).ToLower().Split(' ');
                        switch (Words[0])
                        {
                            case "/ban":
                            case "/kick":
                                // A kick or ban line with no target makes Words[1] throw, and the
                                // surrounding catch stops the cleanup.
                                // Floodbans are queued under the suffixed name, database and IP
                                // bans under the name as sent.
                                if (Words[1].ToLower() == Suffixed.ToLower() || Words[1].ToLower() == Username.ToLower())
                                {
                                    Connection.Queue.RemoveAt(i);
                                    Connection.Queue_TTL.RemoveAt(i);
                                    Connection.Queue_Tick.RemoveAt(i);
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception) { }

            //AccountManager
            Connection.Functions.Automation_Leave(Suffixed);
        }
        public void WhisperFrom(string Username, long Flags, long Ping, string Message)
        {
            UInt32 CurrentTick = (UInt32)Environment.TickCount;

            Username = Username.Replace("*", "");
            string Suffixed = Connection.Functions.UsernameSuffix(Username, null);

            //AccountManager
            Connection.Functions.Automation_Whisper(Username, Flags, Ping);

            //------------------------------------------
            //Check for SelfPings (sneaky way to reply to a whisper whilst ignoring user checks)
            if (Connection.SelfPing && Username == Connection.BotVariables.DisplayUsername && Message == ("Self-Ping " + Connection.SelfPingValue))
            {
                Connection.SelfPing = false;
                // Unsigned difference in milliseconds. For example, 1500 - 1200 gives "300".
                string TimeTaken = (CurrentTick - Connection.SelfPingTickCount).ToString();
                Connection.SendText(Connection.SelfPingUsername, Connection.Commands.TextMask(sResponses.Default.SelfPing, new string[] { TimeTaken }), false, Connection.SelfPingInputType);
            }
            else
            {
                if (Connection.frmmain.Settings.Filtering && !Connection.frmmain.UserTracker.IsSafe(Suffixed))
                {
                    //--------------------------------------
                    //Username
                    if (Connection.Functions.AMW_Username != "" && Connection.Functions.Like(Suffixed, Connection.Functions.AMW_Username) || Connection.Functions.AMW_Random && Connection.Functions.IsRandomOR(Suffixed.Substring(0, Suffixed.IndexOf('@'))))
                        goto SkipChat;

                    try
                    {
                        if (Connection.Functions.AMW_Ping != "")
                        {
                            switch (Connection.Functions.AMW_Ping.Substring(0, 1))
                            {
                                case "<":
                                    if (Ping < Convert.ToInt64(Connection.Functions.AMW_Ping.Substring(1))) { goto SkipChat; }
                                    break;
                                case ">":
                                    if (Ping > Convert.ToInt64(Connection.Functions.AMW_Ping.Substring(1))) { goto SkipChat; }
                                    break;
                                case "=":
                                    if (Ping == Convert.ToInt64(Connection.Functions.AMW_Ping.Substring(1))) { goto SkipChat; }
                                    break;
                            }
                        }
                    }
                    catch (Exception) { }

                    //Plugs
                    if (Connection.Functions.AMW_Plug && ((Flags & 0x10) == 0x10))
                        goto SkipChat;

                    //LoadedNumericCheck
                    if (Connection.Functions.LoadNumericCheck(Suffixed) == true)
                        goto SkipChat;
                }

                //------------------------------------------
                //Add to chat
                Connection.frmmain.AddChat(frmMain.AddChatType.WhisperFrom, "«From " + Username + "» " + Message, frmMain.AddChatColor.WhisperFrom);
            }
            SkipChat:

            //Action flood tracking
            for (int i = 0; i < Connection.BotVariables.Channel_Users.Count; i++)
            {
                if ((string)Connection.BotVariables.Channel_Users[i] == Suffixed)
                {
                    Connection.BotVariables.Channel_LastActivity[i] = CurrentTick;
                    break;
                }
            }

            //Run commands
            Connection.Functions.RunCommands(Suffixed, Message, Flags, Ping, clsFunctions.InputType.Whisper);

            //Set LAST
            Connection.BotVariables.LastWhisperUser = Username;
            Connection.BotVariables.LastWhisperMessage = "[" + DateTime.Now.ToLongTimeString() + "] " + Message;
        }
        public void UserTalk(string Username, long Flags, long Ping, string Message)
        {
            UInt32 CurrentTick = (UInt32)Environment.TickCount;

            Username = Username.Replace("*", "");
            string Suffixed = Connection.Functions.UsernameSuffix(Username, null);

            //AccountManager
            bool AM_Chatted = Connection.Functions.Automation_Talk(Suffixed, Message);

            if (Connection.frmmain.Settings.Filtering)
            {
                if (!Connection.frmmain.UserTracker.IsSafe(Suffixed))
                {
                    //Check if this user was filtered
                    for (int i = 0; i < Connection.BotVariables.Channel_Users.Count; i++)
                    {
                        // For an already filtered user under hybrid filtering, each new message
                        // that no filter covers is learned as a new filter. That hides repeats of
                        // it from anyone.
                        if ((string)Connection.BotVariables.Channel_Users[i] == Suffixed && (bool)Connection.BotVariables.Channel_UserFiltered[i] == true)
                        {
                            if (Connection.frmmain.Settings.HybridFiltering == true)
                            {
                                for (int j = 0; j < Connection.frmmain.Filters.Count; j++)
                                {
                                    if (Message.IndexOf((string)Connection.frmmain.Filters[j]) > -1)
                                    {
                                        goto SkipChat;
                                    }
                                }
                                // Adds the whole message text as a substring filter. There is no
                                // limit on how many filters can build up.
                                Connection.frmmain.Filters.Add(Message);
                            }
                            goto SkipChat;
                        }
                    }

                    //Check hybrid filtering
                    if (Connection.frmmain.Settings.HybridFiltering == true)
                    {
                        for (int i = 0; i < Connection.frmmain.Filters.Count; i++)
                        {
                            if (Message.IndexOf((string)Connection.frmmain.Filters[i]) > -1)
                            {
                                goto SkipChat;
                            }
                        }
                    }
                    //Check if the message was from/to a managed user
                    if (AM_Chatted == true)
                        goto SkipChat;

                    //Check action flooding
                    if (UserActionFlooding(Suffixed) == true)
                    {
                        if (Connection.frmmain.Settings.ActionFloodBan)
                        {
                            Connection.SendChat("/ban " + Suffixed + " Action Flood");
                        }
                        goto SkipChat;
                    }
                }
            }

            // Checks run in priority order from 0x1 to 0x2, so a user with several flags gets the
            // colour of the first one that matches.
            if ((Flags & 0x1) == 0x1)
            {
                Connection.frmmain.AddChat(frmMain.AddChatType.UserTalk, "«" + Username + "» " + Message, frmMain.AddChatColor.Bliz_Admin);
            }
            else if ((Flags & 0x8) == 0x8)
            {
                Connection.frmmain.AddChat(frmMain.AddChatType.UserTalk, "«" + Username + "» " + Message, frmMain.AddChatColor.Bliz_Admin);
            }
            else if ((Flags & 0x40) == 0x40)
            {
                Connection.frmmain.AddChat(frmMain.AddChatType.UserTalk, "«" + Username + "» " + Message, frmMain.AddChatColor.Guest);
            }
            else if ((Flags & 0x4) == 0x4)
            {
                Connection.frmmain.AddChat(frmMain.AddChatType.UserTalk, "«" + Username + "» " + Message, frmMain.AddChatColor.Speaker);
            }
            else if ((Flags & 0x2) == 0x2)
            {
                Connection.frmmain.AddChat(frmMain.AddChatType.UserTalk, "«" + Username + "» " + Message, frmMain.AddChatColor.OperatorTalk);
            }
            else
            {
                Connection.frmmain.AddChat(frmMain.AddChatType.UserTalk, "«" + Username + "»", frmMain.AddChatColor.UserBracket, " " + Message, frmMain.AddChatColor.UserTalk);
            }
            SkipChat:

            //Update the last action tick
            for (int i = 0; i < Connection.BotVariables.Channel_Users.Count; i++)
            {
                if ((string)Connection.BotVariables.Channel_Users[i] == Suffixed)
                {
                    Connection.BotVariables.Channel_LastActivity[i] = CurrentTick;
                    break;
                }
            }

            //Run commands
            Connection.Functions.RunCommands(Suffixed, Message, Flags, Ping, clsFunctions.InputType.Talk);

            //Quiet time
            if (Connection.frmmain.Settings.ParanoidBan && !Connection.frmmain.UserTracker.IsSafe(Suffixed) && Connection.frmmain.Database.Database(Suffixed, true) == 0)
            {
                Connection.SendChat("/ban " + Suffixed + " Quiet Time");
            }

            //Web login, as UserJoins does for a joining user
            if (Connection.frmmain.Settings.WebloginEnable && Connection.frmmain.Settings.WebloginLoginOnTalk && Username.IndexOf(Connection.frmmain.Settings.WebloginTag) > -1)
            {
                new WebClient().DownloadStringAsync(new Uri("http://" + Connection.frmmain.Settings.WebloginServer + "/WebLogin.php?Username=" + Username.Split('@')[0] + "&ShowOnline=" + (Connection.frmmain.Settings.WebloginShowOnTalk ? "1" : "0")), null);
            }

            //Action flood tracking
            UserActionTracking(Suffixed);
        }
        public void Broadcast(string Message)
        {
            Connection.frmmain.AddChat(frmMain.AddChatType.Info, "(BNET) [Broadcast] " + Message, frmMain.AddChatColor.Broadcast);
        }
        public void JoinedChannel(long Flags, long Ping, string Message)
        {
            // Saved before it is overwritten, so it can serve as the rejoin target.
            string PreviousChannel = Connection.BotVariables.Channel;

            //Update the channel
            Connection.BotVariables.Channel = Message;
            Connection.frmmain.lblChannel.Text = Message + " (0)";

            //Clear the userlist
            Connection.frmmain.lvUsers.Items.Clear();
            Connection.BotVariables.Channel_Users.Clear();
            Connection.BotVariables.Channel_Ping.Clear();
            Connection.BotVariables.Channel_Flags.Clear();
            Connection.BotVariables.Channel_LastActivity.Clear();
            Connection.BotVariables.Channel_UserFiltered.Clear();

            Connection.frmmain.AddChat(frmMain.AddChatType.ChannelJoin, "(BNET) Joined channel: '" + Message + "'.", frmMain.AddChatColor.ChannelJoin);
            //Update my flags
            Connection.BotVariables.Flags = Flags;

            //Clear banned users
            Connection.BotVariables.Banned_Users.Clear();

            //check if the channel your joining is The Void and you were previously in a channel
            if (Message == "The Void" && PreviousChannel != "" && !Connection.Rejoin)
            {
                Connection.SendChat("/join " + PreviousChannel);
            }
            // A rejoin ends once a channel other than The Void is joined.
            if (Message != "The Void")
            {
                Connection.Rejoin = false;
            }
        }
        public void FlagsUpdate(string Username, string Message, long Flags, string Product, long Ping)
        {
            Username = Username.Replace("*", "");
            string Suffixed = Connection.Functions.UsernameSuffix(Username, null);

            //Takeover protection: runs before the new flags are stored, because SendChat never
            //bans a user already listed as an operator
            if (Connection.frmmain.Settings.TakeoverProtection && (Flags & 0x2) == 0x2 && Suffixed != Connection.BotVariables.Username && !Connection.frmmain.UserTracker.IsSafe(Suffixed))
            {
                Connection.SendChat("/ban " + Suffixed + " Takeover");
            }

            //Add the user to the listview
            int IconIndex = Connection.Functions.GetIconIndex(Username, Product, Flags, Ping, "");

            ListViewItem NewUser = new ListViewItem();
            NewUser.Text = Username;
            if (Product == Connection.vClient)
            {
                NewUser.ForeColor = System.Drawing.Color.WhiteSmoke;
            }
            else
            {
                NewUser.ForeColor = System.Drawing.Color.Yellow;
            }
            NewUser.ToolTipText = lvUsersToolTip.Replace("$username", Username);
            NewUser.ToolTipText = NewUser.ToolTipText.Replace("$product", Product);
            NewUser.ToolTipText = NewUser.ToolTipText.Replace("$fullclient", Connection.Functions.GetClientName(Product));
            NewUser.ToolTipText = NewUser.ToolTipText.Replace("$flags", Flags.ToString());
            NewUser.ToolTipText = NewUser.ToolTipText.Replace("$ping", Ping.ToString());
            if (Product == "WAR3" || Product == "W3XP")
            {
                try
                {
                    NewUser.ToolTipText += "\n\nClan:\t" + Connection.Functions.ReverseString(Message.Split(' ')[3]);
                }
                catch (Exception)
                {
                    NewUser.ToolTipText += "\n\nClan:\t<None>";
                }
            }

            NewUser.ImageIndex = IconIndex;
            bool Found = false;

            for (int i = 0; i < Connection.frmmain.lvUsers.Items.Count; i++)
            {
                if (Connection.frmmain.lvUsers.Items[i].Text == Username)
                {
                    Found = true;
                    //Don't update if the icon hasn't changed
                    if (IconIndex == Connection.frmmain.lvUsers.Items[i].ImageIndex)
                    {
                        break;
                    }

                    Connection.frmmain.lvUsers.Items[i].ImageIndex = IconIndex;
                    Connection.frmmain.lvUsers.Items[i].ToolTipText = NewUser.ToolTipText;
                    Connection.BotVariables.Channel_Flags[i] = Flags;
                    Connection.BotVariables.Channel_Ping[i] = Ping;

                    //Sort admins to the top of the list
                    if (IconIndex <= 5)
                    {
                        // Inserting at 0 shifts the old item to i+1, so that index is removed
                        // next. The filtered state is copied from index i before the parallel
                        // inserts shift it.
                        Connection.frmmain.lvUsers.Items.Insert(0, NewUser);
                        Connection.frmmain.lvUsers.Items[(i + 1)].Remove();
                        Connection.BotVariables.Channel_Users.Insert(0, Suffixed);
                        Connection.BotVariables.Channel_Ping.Insert(0, Ping);
                        Connection.BotVariables.Channel_Flags.Insert(0, Flags);
                        Connection.BotVariables.Channel_LastActivity.Insert(0, (UInt32)Environment.TickCount);
                        Connection.BotVariables.Channel_UserFiltered.Insert(0, (bool)Connection.BotVariables.Channel_UserFiltered[i]);
                        Connection.BotVariables.Channel_Users.RemoveAt(i + 1);
                        Connection.BotVariables.Channel_Ping.RemoveAt(i + 1);
                        Connection.BotVariables.Channel_Flags.RemoveAt(i + 1);
                        Connection.BotVariables.Channel_LastActivity.RemoveAt(i + 1);
                        Connection.BotVariables.Channel_UserFiltered.RemoveAt(i + 1);
                    }
                    break;
                }
            }

            //Take a chance and if user didnt join before, add them
            if (Found == false)
            {
                // Same placement as UserInChannel, in the list view and the five parallel lists.
                AddChannelUser(NewUser, Suffixed, Ping, Flags, IconIndex);
            }

            //If this flag updates us update our flags
            if (Suffixed == Connection.BotVariables.Username)
            {
                Connection.BotVariables.Flags = Flags;
            }

            //Validate IPBan
            if ((Flags & 0x20) == 0x20)
            {
                Connection.SendChat("/ban " + Username + " IPBan");
            }
        }
        public void WhisperTo(string Username, long Flags, long Ping, string Message)
        {
            Username = Username.Replace("*", "");

            //------------------------------------------
            //Hide SelfPings
            if (!(Connection.SelfPing && Username == Connection.BotVariables.DisplayUsername && Message == ("Self-Ping " + Connection.SelfPingValue)))
            {
                Connection.frmmain.AddChat(frmMain.AddChatType.WhisperTo, "«To " + Username + "» " + Message, frmMain.AddChatColor.WhisperTo);
            }
        }
        public void ServerInfo(long Flags, long Ping, string Message)
        {
            // An empty message is not shown but is still parsed.
            if (Message.Length > 0)
                Connection.frmmain.AddChat(frmMain.AddChatType.ServerInfo, "(BNET) " + Message, frmMain.AddChatColor.ServerInfo);
            Connection.Functions.ParseServerInfo(Message, Flags);
            //Sweep
            if (Connection.Commands.SweepMode > 0)
                Connection.Commands.SweepInfo(Message);
        }
        public void ServerError(string Message)
        {
            Connection.frmmain.AddChat(frmMain.AddChatType.ServerError, "(BNET) " + Message, frmMain.AddChatColor.ServerError);
        }
        public void UserEmote(string Username, long Flags, long Ping, string Message)
        {
            UInt32 CurrentTick = (UInt32)Environment.TickCount;

            Username = Username.Replace("*", "");
            string Suffixed = Connection.Functions.UsernameSuffix(Username, null);

            //AccountManager
            bool AM_Chatted = Connection.Functions.Automation_Talk(Suffixed, Message);

            if (Connection.frmmain.Settings.Filtering)
            {
                if (!Connection.frmmain.UserTracker.IsSafe(Suffixed))
                {
                    //Check if this user was filtered
                    for (int i = 0; i < Connection.BotVariables.Channel_Users.Count; i++)
                    {
                        if ((string)Connection.BotVariables.Channel_Users[i] == Suffixed && (bool)Connection.BotVariables.Channel_UserFiltered[i] == true)
                        {
                            goto SkipChat;
                        }
                    }

                    //Check if the message was from/to a managed user
                    if (AM_Chatted == true)
                        goto SkipChat;

                    //Check action flooding
                    if (UserActionFlooding(Suffixed) == true)
                    {
                        if (Connection.frmmain.Settings.ActionFloodBan)
                        {
                            Connection.SendChat("/ban " + Suffixed + " Action Flood");
                        }
                        goto SkipChat;
                    }
                }
            }

            if ((Flags & 0x1) == 0x1)
            {
                Connection.frmmain.AddChat(frmMain.AddChatType.UserEmote, "«", frmMain.AddChatColor.UserEmote, Username, frmMain.AddChatColor.Bliz_Admin, " " + Message, frmMain.AddChatColor.UserEmote, "»", frmMain.AddChatColor.Bliz_Admin);
            }
            else if ((Flags & 0x8) == 0x8)
            {
                Connection.frmmain.AddChat(frmMain.AddChatType.UserEmote, "«", frmMain.AddChatColor.UserEmote, Username, frmMain.AddChatColor.Bliz_Admin, " " + Message, frmMain.AddChatColor.UserEmote, "»", frmMain.AddChatColor.Bliz_Admin);
            }
            else if ((Flags & 0x40) == 0x40)
            {
                Connection.frmmain.AddChat(frmMain.AddChatType.UserEmote, "«", frmMain.AddChatColor.UserEmote, Username, frmMain.AddChatColor.Guest, " " + Message, frmMain.AddChatColor.UserEmote, "»", frmMain.AddChatColor.Guest);
            }
            else if ((Flags & 0x4) == 0x4)
            {
                Connection.frmmain.AddChat(frmMain.AddChatType.UserEmote, "«", frmMain.AddChatColor.UserEmote, Username, frmMain.AddChatColor.Speaker, " " + Message, frmMain.AddChatColor.UserEmote, "»", frmMain.AddChatColor.Speaker);
            }
            else if ((Flags & 0x2) == 0x2)
            {
                Connection.frmmain.AddChat(frmMain.AddChatType.UserEmote, "«", frmMain.AddChatColor.UserEmote, Username, frmMain.AddChatColor.OperatorTalk, " " + Message, frmMain.AddChatColor.UserEmote, "»", frmMain.AddChatColor.OperatorTalk);
            }
            else
            {
                Connection.frmmain.AddChat(frmMain.AddChatType.UserEmote, "«" + Username, frmMain.AddChatColor.UserBracket, " " + Message, frmMain.AddChatColor.UserEmote, "»", frmMain.AddChatColor.UserBracket);
            }
            SkipChat:

            //Update the last action tick
            for (int i = 0; i < Connection.BotVariables.Channel_Users.Count; i++)
            {
                if ((string)Connection.BotVariables.Channel_Users[i] == Suffixed)
                {
                    Connection.BotVariables.Channel_LastActivity[i] = CurrentTick;
                    break;
                }
            }

            //Run commands
            Connection.Functions.RunCommands(Suffixed, Message, Flags, Ping, clsFunctions.InputType.Talk);

            //Action flood tracking
            UserActionTracking(Suffixed);
        }
        public void ChannelPrivate(string Message)
        {
            Connection.frmmain.AddChat(frmMain.AddChatType.ServerError, "(BNET) " + Message, frmMain.AddChatColor.ServerError);
        }

        /// <summary>
        /// Icon indexes 0 to 5 go to the top of both the list view and the parallel lists, so
        /// the two stay in the same order.
        /// </summary>
        private void AddChannelUser(ListViewItem NewUser, string Suffixed, long Ping, long Flags, int IconIndex)
        {
            if (IconIndex <= 5)
            {
                Connection.frmmain.lvUsers.Items.Insert(0, NewUser);
                Connection.BotVariables.Channel_Users.Insert(0, Suffixed);
                Connection.BotVariables.Channel_Ping.Insert(0, Ping);
                Connection.BotVariables.Channel_Flags.Insert(0, Flags);
                Connection.BotVariables.Channel_LastActivity.Insert(0, (UInt32)Environment.TickCount);
                Connection.BotVariables.Channel_UserFiltered.Insert(0, false);
            }
            else
            {
                Connection.frmmain.lvUsers.Items.Add(NewUser);
                Connection.BotVariables.Channel_Users.Add(Suffixed);
                Connection.BotVariables.Channel_Ping.Add(Ping);
                Connection.BotVariables.Channel_Flags.Add(Flags);
                Connection.BotVariables.Channel_LastActivity.Add((UInt32)Environment.TickCount);
                Connection.BotVariables.Channel_UserFiltered.Add(false);
            }
            Connection.frmmain.lblChannel.Text = Connection.BotVariables.Channel + " (" + Connection.frmmain.lvUsers.Items.Count + ")";
        }

        //Action flood tracking
        private void UserActionTracking(string Username)
        {
            // Records one action per user and ages out stale entries. UserActionFlooding reads
            // this list, so tracking must run after the flood check or the current action would
            // always count as a flood.
            bool Updated = false;
            UInt32 CurrentTick = (UInt32)Environment.TickCount;

            // Walks backwards so RemoveAt does not shift entries that are still to be visited.
            for (int i = (LastAction_Username.Count - 1); i >= 0; i--)
            {
                if ((string)LastAction_Username[i] == Username)
                {
                    LastAction_TickCount[i] = CurrentTick;
                    Updated = true;
                }
                // Entries older than 250 ms are dropped on every call, so the list holds only
                // actions from the last quarter second. Unsigned subtraction keeps the age right
                // across a TickCount wrap: 5 - 4294967290 gives 11.
                if (CurrentTick - (UInt32)LastAction_TickCount[i] >= 250)
                {
                    LastAction_Username.RemoveAt(i);
                    LastAction_TickCount.RemoveAt(i);
                }
            }
            // New names are appended only after the pruning pass, so a fresh entry is never pruned
            // on the same call.
            if (Updated == false)
            {
                LastAction_Username.Add(Username);
                LastAction_TickCount.Add(CurrentTick);
            }
        }
        /// <summary>
        /// Read-only check against the action list and never changes it. Callers run it before
        /// UserActionTracking for the same event.
        /// </summary>
        private bool UserActionFlooding(string Username)
        {
            UInt32 CurrentTick = (UInt32)Environment.TickCount;

            for (int i = (LastAction_Username.Count - 1); i >= 0; i--)
            {
                // A user counts as flooding when their last recorded action is at most 125 ms old.
                if ((string)LastAction_Username[i] == Username && CurrentTick - (UInt32)LastAction_TickCount[i] <= 125)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
