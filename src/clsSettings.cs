using System;
using System.IO;

namespace Destiny {
    /// <summary>
    /// Profile settings kept as key=value lines in a text file. The field initializers are the
    /// defaults that remain for any key the file lacks. A setting survives a save and reload only
    /// if Save writes it and Load's switch has a case for it.
    /// </summary>
    class clsSettings {
        string Filename;
        public string Username = "";
        public string Password = "";
        public string CDKey = "";
        public string Client = "WAR3";
        public string HomeChannel = "";
        public string BNETServer = "uswest.battle.net";
        public string BNLSServer = "hdx.jbls.org";
        public string SOVServer = "sov.example";
        public string SOCKS4Proxy = "";
        public bool ChatLogging = true;
        public bool WhisperResponses = false;
        public string Trigger = "!";
        public bool Filtering = true;
        public bool TrayPopups = true;
        public bool HTMLChatLogging = true;
        public bool FadeAnimation = true;
        public bool WindowTransparency = true;
        public bool AutoConnect = false;
        public string SOVUsername = "";
        public string SOVPassword = "";
        public string SOVHomeChannel = "";
        public int QueueIncrease = 0;
        public bool DisplaySelf = true;
        public bool DisplayChannel = true;
        public bool DisplayWhispers = true;
        public bool DisplayServerError = true;
        public bool DisplayServerInfo = true;
        public bool DisplayUserJoin = true;
        public bool DisplayUserLeave = true;
        public bool DisplayUserInChannel = true;
        public bool HybridFiltering = false;
        public bool DisplayMallet = false;
        public bool SpeakLeet = false;
        public bool SpeakAlternate = false;
        public bool SpeakReverse = false;
        public bool IdleEnable = false;
        public int IdleMinutes = 15;
        public string IdleMessage = "/me is a $bot v$version.";
        public bool GreetEnable = false;
        public string GreetMessage = "/w $username it is $time on $date.";
        public bool WebloginEnable = false;
        public string WebloginServer = "";
        public string WebloginTag = "";
        public bool WebloginLoginOnJoin = false;
        public bool WebloginLoginOnTalk = false;
        public bool WebloginShowOnJoin = false;
        public bool WebloginShowOnTalk = false;
        public bool Floodban = false;
        public string PingBan = "";
        public bool PlugBan = false;
        public bool Lockdown = false;
        public bool MimicBan = false;
        public bool RepeatBan = false;
        public bool SpamBan = false;
        public bool ActionFloodBan = false;
        public bool TakeoverProtection = false;
        public bool ParanoidBan = false;
        public bool AutoUnban = false;
        public bool Botlock = false;
        /// <summary>
        /// Any failure in Load is swallowed here, so a missing file leaves every default in place.
        /// A bad value stops reading at that line: settings read before it keep their file values,
        /// and those after it keep defaults. ".ini" is appended, so pass the profile name without
        /// an extension.
        /// </summary>
        public clsSettings(string filename) {
            // save the filename
            Filename = filename + ".ini";

            // Load the settings
            try { Load(); }
            catch (Exception) { }
        }

        /// <summary>
        /// Throws if the file cannot be opened, or if a boolean or integer value does not parse.
        /// </summary>
        private void Load() {
            StreamReader sr;
            try { sr = File.OpenText(Filename); }
            catch (Exception) { throw new Exception("Error opening settings file."); }

            // Lines without '=' never reach the switch, so the banner, blank lines and [section]
            // headers that Save writes are skipped. The reader is closed even when a value does
            // not parse and the load stops.
            try {
            while (!sr.EndOfStream) {
                string Line = sr.ReadLine();
                //Check to see if there is an "=" in the configuration setting
                if (Line.IndexOf("=") > -1) {
                    // The key is the text before the first '=' and is matched exactly, keeping
                    // case and spaces. "Username = bob" has the key "Username " and is ignored.
                    string SettingKey = Line.Split('=')[0];
                    // The value is everything after the first '=', so values may themselves
                    // contain '='. For "Trigger==" the trigger becomes "=".
                    Line = Line.Substring(Line.IndexOf('=') + 1);

                    // Unknown keys fall to default and are ignored. If a key appears twice, the
                    // later line wins.
                    switch (SettingKey) {
                        case "Username":
                            Username = Line;
                            break;
                        case "Password":
                            Password = Line;
                            break;
                        case "CDKey":
                            CDKey = Line;
                            break;
                        case "Client":
                            Client = Line;
                            break;
                        case "HomeChannel":
                            HomeChannel = Line;
                            break;
                        case "BNETServer":
                            BNETServer = Line;
                            break;
                        case "BNLSServer":
                            BNLSServer = Line;
                            break;
                        case "SOVServer":
                            SOVServer = Line;
                            break;
                        case "SOCKS4Proxy":
                            SOCKS4Proxy = Line;
                            break;
                        // Convert.ToBoolean accepts "True" or "False" in any case. Any other text,
                        // including an empty value, throws FormatException and ends the load.
                        case "ChatLogging":
                            ChatLogging = Convert.ToBoolean(Line);
                            break;
                        case "WhisperResponses":
                            WhisperResponses = Convert.ToBoolean(Line);
                            break;
                        case "Trigger":
                            Trigger = Line;
                            break;
                        case "SpeakLeet":
                            SpeakLeet = Convert.ToBoolean(Line);
                            break;
                        case "SpeakAlternate":
                            SpeakAlternate = Convert.ToBoolean(Line);
                            break;
                        case "SpeakReverse":
                            SpeakReverse = Convert.ToBoolean(Line);
                            break;
                        case "DisplaySelf":
                            DisplaySelf = Convert.ToBoolean(Line);
                            break;
                        case "DisplayChannel":
                            DisplayChannel = Convert.ToBoolean(Line);
                            break;
                        case "DisplayWhispers":
                            DisplayWhispers = Convert.ToBoolean(Line);
                            break;
                        case "DisplayServerError":
                            DisplayServerError = Convert.ToBoolean(Line);
                            break;
                        case "DisplayServerInfo":
                            DisplayServerInfo = Convert.ToBoolean(Line);
                            break;
                        case "DisplayUserJoin":
                            DisplayUserJoin = Convert.ToBoolean(Line);
                            break;
                        case "DisplayUserLeave":
                            DisplayUserLeave = Convert.ToBoolean(Line);
                            break;
                        case "DisplayUserInChannel":
                            DisplayUserInChannel = Convert.ToBoolean(Line);
                            break;
                        case "Floodban":
                            Floodban = Convert.ToBoolean(Line);
                            break;
                        case "Filtering":
                            Filtering = Convert.ToBoolean(Line);
                            break;
                        case "TrayPopups":
                            TrayPopups = Convert.ToBoolean(Line);
                            break;
                        case "PingBan":
                            PingBan = Line;
                            break;
                        case "PlugBan":
                            PlugBan = Convert.ToBoolean(Line);
                            break;
                        case "Lockdown":
                            Lockdown = Convert.ToBoolean(Line);
                            break;
                        case "AutoConnect":
                            AutoConnect = Convert.ToBoolean(Line);
                            break;
                        case "SOVUsername":
                            SOVUsername = Line;
                            break;
                        case "SOVPassword":
                            SOVPassword = Line;
                            break;
                        case "SOVHomeChannel":
                            SOVHomeChannel = Line;
                            break;
                        case "DisplayMallet":
                            DisplayMallet = Convert.ToBoolean(Line);
                            break;
                        case "WebloginEnable":
                            WebloginEnable = Convert.ToBoolean(Line);
                            break;
                        case "WebloginServer":
                            WebloginServer = Line;
                            break;
                        case "WebloginTag":
                            WebloginTag = Line;
                            break;
                        case "WebloginLoginOnJoin":
                            WebloginLoginOnJoin = Convert.ToBoolean(Line);
                            break;
                        case "WebloginLoginOnTalk":
                            WebloginLoginOnTalk = Convert.ToBoolean(Line);
                            break;
                        case "WebloginShowOnJoin":
                            WebloginShowOnJoin = Convert.ToBoolean(Line);
                            break;
                        case "WebloginShowOnTalk":
                            WebloginShowOnTalk = Convert.ToBoolean(Line);
                            break;
                        case "IdleEnable":
                            IdleEnable = Convert.ToBoolean(Line);
                            break;
                        // Convert.ToInt32 throws on empty or non-numeric text and on values
                        // outside the int range. There is no range check, so zero or negative
                        // minutes are accepted.
                        case "IdleMinutes":
                            IdleMinutes = Convert.ToInt32(Line);
                            break;
                        case "IdleMessage":
                            IdleMessage = Line;
                            break;
                        case "GreetEnable":
                            GreetEnable = Convert.ToBoolean(Line);
                            break;
                        case "GreetMessage":
                            GreetMessage = Line;
                            break;
                        case "QueueIncrease":
                            QueueIncrease = Convert.ToInt32(Line);
                            break;
                        case "MimicBan":
                            MimicBan = Convert.ToBoolean(Line);
                            break;
                        case "RepeatBan":
                            RepeatBan = Convert.ToBoolean(Line);
                            break;
                        case "SpamBan":
                            SpamBan = Convert.ToBoolean(Line);
                            break;
                        case "HybridFiltering":
                            HybridFiltering = Convert.ToBoolean(Line);
                            break;
                        case "HTMLChatLogging":
                            HTMLChatLogging = Convert.ToBoolean(Line);
                            break;
                        case "FadeAnimation":
                            FadeAnimation = Convert.ToBoolean(Line);
                            break;
                        case "WindowTransparency":
                            WindowTransparency = Convert.ToBoolean(Line);
                            break;
                        case "ActionFloodBan":
                            ActionFloodBan = Convert.ToBoolean(Line);
                            break;
                        case "TakeoverProtection":
                            TakeoverProtection = Convert.ToBoolean(Line);
                            break;
                        case "ParanoidBan":
                            ParanoidBan = Convert.ToBoolean(Line);
                            break;
                        case "AutoUnban":
                            AutoUnban = Convert.ToBoolean(Line);
                            break;
                        case "Botlock":
                            Botlock = Convert.ToBoolean(Line);
                            break;
                        default:
                            break;
                    }
                }
            }
            } finally { sr.Close(); }

            // This runs after every line is read, so HTML logging turns plain logging on whatever
            // the key order in the file. HTMLChatLogging=True with ChatLogging=False loads with
            // both true.
            if (HTMLChatLogging)
                ChatLogging = true;
        }

        /// <summary>
        /// Rewrites the whole file from the current fields. Throws if the file cannot be created
        /// or written.
        /// </summary>
        public void Save() {
            StreamWriter sw;
            // File.CreateText truncates an existing file, so any key not written below is lost on
            // save.
            try { sw = File.CreateText(Filename); }
            catch (Exception) { throw new Exception("Error opening settings file."); }

            // Values are written as they are, so a value holding a line break is read back as two
            // lines. Booleans come out as "True" or "False", which Load reads back.
            try {
                sw.WriteLine("********************");
                sw.WriteLine("*   Forsaken Ops   *");
                sw.WriteLine("*  Profile Config  *");
                sw.WriteLine("********************");
                sw.WriteLine();
                sw.WriteLine("[Account Settings]");
                sw.WriteLine("Username=" + Username);
                sw.WriteLine("Password=" + Password);
                sw.WriteLine("CDKey=" + CDKey);
                sw.WriteLine("Client=" + Client);
                sw.WriteLine("HomeChannel=" + HomeChannel);
                sw.WriteLine("BNETServer=" + BNETServer);
                sw.WriteLine("BNLSServer=" + BNLSServer);
                sw.WriteLine("SOVServer=" + SOVServer);
                sw.WriteLine("SOCKS4Proxy=" + SOCKS4Proxy);
                sw.WriteLine();
                sw.WriteLine("[Miscellaneous Settings]");
                sw.WriteLine("ChatLogging=" + ChatLogging);
                sw.WriteLine("HTMLChatLogging=" + HTMLChatLogging);
                sw.WriteLine("WhisperResponses=" + WhisperResponses);
                sw.WriteLine("Trigger=" + Trigger);
                sw.WriteLine("Filtering=" + Filtering);
                sw.WriteLine("HybridFiltering=" + HybridFiltering);
                sw.WriteLine("TrayPopups=" + TrayPopups);
                sw.WriteLine("AutoConnect=" + AutoConnect);
                sw.WriteLine("QueueIncrease=" + QueueIncrease);
                sw.WriteLine();
                sw.WriteLine("[Sovereign Network Settings]");
                sw.WriteLine("SOVUsername=" + SOVUsername);
                sw.WriteLine("SOVPassword=" + SOVPassword);
                sw.WriteLine("SOVHomeChannel=" + SOVHomeChannel);
                sw.WriteLine();
                sw.WriteLine("[Display Settings]");
                sw.WriteLine("SpeakLeet=" + SpeakLeet);
                sw.WriteLine("SpeakAlternate=" + SpeakAlternate);
                sw.WriteLine("SpeakReverse=" + SpeakReverse);
                sw.WriteLine("DisplaySelf=" + DisplaySelf);
                sw.WriteLine("DisplayChannel=" + DisplayChannel);
                sw.WriteLine("DisplayWhispers=" + DisplayWhispers);
                sw.WriteLine("DisplayServerError=" + DisplayServerError);
                sw.WriteLine("DisplayServerInfo=" + DisplayServerInfo);
                sw.WriteLine("DisplayUserJoin=" + DisplayUserJoin);
                sw.WriteLine("DisplayUserLeave=" + DisplayUserLeave);
                sw.WriteLine("DisplayUserInChannel=" + DisplayUserInChannel);
                sw.WriteLine("DisplayMallet=" + DisplayMallet);
                sw.WriteLine("FadeAnimation=" + FadeAnimation);
                sw.WriteLine("WindowTransparency=" + WindowTransparency);
                sw.WriteLine();
                sw.WriteLine("[Idle Message Settings]");
                sw.WriteLine("IdleEnable=" + IdleEnable);
                sw.WriteLine("IdleMinutes=" + IdleMinutes);
                sw.WriteLine("IdleMessage=" + IdleMessage);
                sw.WriteLine();
                sw.WriteLine("[Greet Message Settings]");
                sw.WriteLine("GreetEnable=" + GreetEnable);
                sw.WriteLine("GreetMessage=" + GreetMessage);
                sw.WriteLine();
                // No keys are written under this header.
                sw.WriteLine("[Quick Channel Settings]");
                sw.WriteLine();
                sw.WriteLine("[Weblogin Settings]");
                sw.WriteLine("WebloginEnable=" + WebloginEnable);
                sw.WriteLine("WebloginServer=" + WebloginServer);
                sw.WriteLine("WebloginTag=" + WebloginTag);
                sw.WriteLine("WebloginLoginOnJoin=" + WebloginLoginOnJoin);
                sw.WriteLine("WebloginLoginOnTalk=" + WebloginLoginOnTalk);
                sw.WriteLine("WebloginShowOnJoin=" + WebloginShowOnJoin);
                sw.WriteLine("WebloginShowOnTalk=" + WebloginShowOnTalk);
                sw.WriteLine();
                sw.WriteLine("[Moderation Settings]");
                sw.WriteLine("Floodban=" + Floodban);
                sw.WriteLine("PingBan=" + PingBan);
                sw.WriteLine("PlugBan=" + PlugBan);
                sw.WriteLine("Lockdown=" + Lockdown);
                sw.WriteLine("MimicBan=" + MimicBan);
                sw.WriteLine("RepeatBan=" + RepeatBan);
                sw.WriteLine("SpamBan=" + SpamBan);
                sw.WriteLine("ActionFloodBan=" + ActionFloodBan);
                sw.WriteLine("TakeoverProtection=" + TakeoverProtection);
                sw.WriteLine("ParanoidBan=" + ParanoidBan);
                sw.WriteLine("AutoUnban=" + AutoUnban);
                sw.WriteLine("Botlock=" + Botlock);
            }
            // A failed write closes the file and throws, as a failed create does; the file then
            // holds only the lines written before the failure.
            catch (Exception) { sw.Close(); throw new Exception("Error writing settings file."); }
            sw.Close();
        }
    }
}
