/*
 * Holds one integer threshold per named entry, read through the shared Default instance. Each
 * property is application-scoped and has a compiled-in default string, which the settings system
 * converts to int. A value in the application config file replaces that default. No property has a
 * setter, so the program cannot raise or lower a threshold through them at run time. Every default
 * is a multiple of ten from 10 to 1000. Only HideTrayIcon, ShowTrayIcon and TrayNotify use 1000.
 */
namespace Destiny {
    /// <summary>
    /// The lowest database access that runs each command. Defaults are compiled in; the application's config file can override each one.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class sAccess : global::System.Configuration.ApplicationSettingsBase {

        /// <summary>
        /// Created once when the type initializes and wrapped by Synchronized, so reads from
        /// different threads go through one locked instance. Every caller of Default sees the same
        /// values.
        /// </summary>
        private static sAccess defaultInstance = ((sAccess)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new sAccess())));

        /// <summary>
        /// Returns the same wrapped instance on every call.
        /// </summary>
        public static sAccess Default {
            get {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Default 10, the lowest default here. Access, BanCount, Commands, MP3, Ping, TimeDate,
        /// Trigger and Uptime share it.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int About {
            get {
                // The indexer returns an object holding the config file's value if one is set, or
                // else the default string converted to int. The cast unboxes it, and every getter
                // below works the same way.
                return ((int)(this["About"]));
            }
        }

        /// <summary>
        /// Default 90. By the class comment's rule, a user at 89 falls short and one at 90 meets
        /// it.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("90")]
        public int Accept {
            get {
                return ((int)(this["Accept"]));
            }
        }

        /// <summary>
        /// Default 10. Although it shares its name with the class, it is a separate entry of its
        /// own, read like all the others.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int Access {
            get {
                return ((int)(this["Access"]));
            }
        }

        /// <summary>
        /// Default 80, equal to Floodban, so at the defaults both need the same level unless the
        /// config file sets them apart.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("80")]
        public int ActionFloodBan {
            get {
                return ((int)(this["ActionFloodBan"]));
            }
        }

        /// <summary>
        /// Default 70, ten below AddTagban. For example, a user at 75 meets Add but not AddTagban.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("70")]
        public int Add {
            get {
                return ((int)(this["Add"]));
            }
        }

        /// <summary>
        /// Default 70, the same as AutobanAdd, AutobanDelete and Autoban. AddAutoban and AutobanAdd
        /// are separate keys, so the config file can give them different values.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("70")]
        public int AddAutoban {
            get {
                return ((int)(this["AddAutoban"]));
            }
        }

        /// <summary>
        /// Default 80, matching TagbanAdd and TagbanDelete but thirty above Tagbans at 50.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("80")]
        public int AddTagban {
            get {
                return ((int)(this["AddTagban"]));
            }
        }

        /// <summary>
        /// Default 70, the level shared by all the Autoban entries except AutoUnban.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("70")]
        public int Autoban {
            get {
                return ((int)(this["Autoban"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("70")]
        public int AutobanAdd {
            get {
                return ((int)(this["AutobanAdd"]));
            }
        }

        /// <summary>
        /// Default 70, equal to AutobanAdd, so at the defaults one level covers both.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("70")]
        public int AutobanDelete {
            get {
                return ((int)(this["AutobanDelete"]));
            }
        }

        /// <summary>
        /// Default 80, ten above the 70 of Autoban and its Add and Delete entries. For example, a
        /// user at 75 meets those but not this one.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("80")]
        public int AutoUnban {
            get {
                return ((int)(this["AutoUnban"]));
            }
        }

        /// <summary>
        /// Default 50, level with Banned, Unban, Kick and ClearQueue.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int Ban {
            get {
                return ((int)(this["Ban"]));
            }
        }

        /// <summary>
        /// Default 10, forty below Ban.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int BanCount {
            get {
                return ((int)(this["BanCount"]));
            }
        }

        /// <summary>
        /// Default 50, while ClearBanned sits thirty higher at 80.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int Banned {
            get {
                return ((int)(this["Banned"]));
            }
        }

        /// <summary>
        /// Default 100, the highest default apart from the 1000 entries. Giveops, SetTrigger and
        /// Shutdown share it.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int Botlock {
            get {
                return ((int)(this["Botlock"]));
            }
        }

        /// <summary>
        /// Default 80. For example, a user at 60 meets Banned's 50 but not this.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("80")]
        public int ClearBanned {
            get {
                return ((int)(this["ClearBanned"]));
            }
        }

        /// <summary>
        /// Default 50, twenty above the 30 of Next, Pause, Play, Previous and Stop.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int ClearQueue {
            get {
                return ((int)(this["ClearQueue"]));
            }
        }

        /// <summary>
        /// Default 10, one of the entries that the lowest default level meets.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int Commands {
            get {
                return ((int)(this["Commands"]));
            }
        }

        /// <summary>
        /// Default 70, the same as Add, so the two are equal unless the config file sets them
        /// apart.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("70")]
        public int Delete {
            get {
                return ((int)(this["Delete"]));
            }
        }

        /// <summary>
        /// Default 90, the same level as Invite, Join, Home and SetRank.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("90")]
        public int Designate {
            get {
                return ((int)(this["Designate"]));
            }
        }

        /// <summary>
        /// Default 80, equal to ActionFloodBan.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("80")]
        public int Floodban {
            get {
                return ((int)(this["Floodban"]));
            }
        }

        /// <summary>
        /// Default 100. For example, a user at 90 meets Designate but falls ten short of this.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int Giveops {
            get {
                return ((int)(this["Giveops"]));
            }
        }

        /// <summary>
        /// Default 1000, shared only with ShowTrayIcon and TrayNotify. It is ten times the 100 of
        /// the next-highest defaults, so a user at 100 still falls short.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public int HideTrayIcon {
            get {
                return ((int)(this["HideTrayIcon"]));
            }
        }

        /// <summary>
        /// Default 90.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("90")]
        public int Home {
            get {
                return ((int)(this["Home"]));
            }
        }

        /// <summary>
        /// Default 60, matching UnIPBan and ten above Ban's 50.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
        public int IPBan {
            get {
                return ((int)(this["IPBan"]));
            }
        }

        /// <summary>
        /// Default 90, equal to Join.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("90")]
        public int Invite {
            get {
                return ((int)(this["Invite"]));
            }
        }

        /// <summary>
        /// Default 90, equal to Rejoin and Invite.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("90")]
        public int Join {
            get {
                return ((int)(this["Join"]));
            }
        }

        /// <summary>
        /// Default 50, the same as Ban.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int Kick {
            get {
                return ((int)(this["Kick"]));
            }
        }

        /// <summary>
        /// Default 60, the same as Whisper and Reply, while WhisperResponses is higher at 80.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
        public int LastWhisper {
            get {
                return ((int)(this["LastWhisper"]));
            }
        }

        /// <summary>
        /// Default 90, paired with UnloadWinamp at 90. MP3 is 10, and Next, Pause, Play, Previous
        /// and Stop are 30.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("90")]
        public int LoadWinamp {
            get {
                return ((int)(this["LoadWinamp"]));
            }
        }

        /// <summary>
        /// Default 80, twenty below Botlock's 100.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("80")]
        public int Lockdown {
            get {
                return ((int)(this["Lockdown"]));
            }
        }

        /// <summary>
        /// Default 50.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int Login {
            get {
                return ((int)(this["Login"]));
            }
        }

        /// <summary>
        /// Default 10, twenty below the 30 of the play-list entries Next, Pause, Play, Previous and
        /// Stop.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int MP3 {
            get {
                return ((int)(this["MP3"]));
            }
        }

        /// <summary>
        /// MimicBan, ParanoidBan, PingBan, PlugBan, RepeatBan and SpamBan all default to 80.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("80")]
        public int MimicBan {
            get {
                return ((int)(this["MimicBan"]));
            }
        }

        /// <summary>
        /// Default 30, as are Pause, Play, Previous and Stop.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int Next {
            get {
                return ((int)(this["Next"]));
            }
        }

        /// <summary>
        /// Default 80.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("80")]
        public int ParanoidBan {
            get {
                return ((int)(this["ParanoidBan"]));
            }
        }

        /// <summary>
        /// Default 30.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int Pause {
            get {
                return ((int)(this["Pause"]));
            }
        }

        /// <summary>
        /// Default 10. PingBan is 80 and SelfPing is 20, and each of the three is its own key.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int Ping {
            get {
                return ((int)(this["Ping"]));
            }
        }

        /// <summary>
        /// Default 80, seventy above Ping.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("80")]
        public int PingBan {
            get {
                return ((int)(this["PingBan"]));
            }
        }

        /// <summary>
        /// Default 30.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int Play {
            get {
                return ((int)(this["Play"]));
            }
        }

        /// <summary>
        /// Default 80.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("80")]
        public int PlugBan {
            get {
                return ((int)(this["PlugBan"]));
            }
        }

        /// <summary>
        /// Default 30.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int Previous {
            get {
                return ((int)(this["Previous"]));
            }
        }

        /// <summary>
        /// Default 90, as is ReconnectSovereign. The config file can change the two independently.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("90")]
        public int Reconnect {
            get {
                return ((int)(this["Reconnect"]));
            }
        }

        /// <summary>
        /// Default 90.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("90")]
        public int ReconnectSovereign {
            get {
                return ((int)(this["ReconnectSovereign"]));
            }
        }

        /// <summary>
        /// Default 90.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("90")]
        public int Rejoin {
            get {
                return ((int)(this["Rejoin"]));
            }
        }

        /// <summary>
        /// Default 80.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("80")]
        public int RepeatBan {
            get {
                return ((int)(this["RepeatBan"]));
            }
        }

        /// <summary>
        /// Default 60, the same as Whisper.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
        public int Reply {
            get {
                return ((int)(this["Reply"]));
            }
        }

        /// <summary>
        /// Default 90.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("90")]
        public int Resign {
            get {
                return ((int)(this["Resign"]));
            }
        }

        /// <summary>
        /// Default 70, together with SafeDelete, and twenty above Safetags at 50.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("70")]
        public int SafeAdd {
            get {
                return ((int)(this["SafeAdd"]));
            }
        }

        /// <summary>
        /// Default 70. For example, a user at 60 meets Safetags but neither SafeAdd nor SafeDelete.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("70")]
        public int SafeDelete {
            get {
                return ((int)(this["SafeDelete"]));
            }
        }

        /// <summary>
        /// Default 50.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int Safetags {
            get {
                return ((int)(this["Safetags"]));
            }
        }

        /// <summary>
        /// Default 40, the only entry at that value. Say2 is a separate key at 90, so the two
        /// levels are fifty apart.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("40")]
        public int Say1 {
            get {
                return ((int)(this["Say1"]));
            }
        }

        /// <summary>
        /// Default 90. For example, a user at 50 meets Say1 but not this.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("90")]
        public int Say2 {
            get {
                return ((int)(this["Say2"]));
            }
        }

        /// <summary>
        /// Default 20, ten above Ping.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20")]
        public int SelfPing {
            get {
                return ((int)(this["SelfPing"]));
            }
        }

        /// <summary>
        /// Default 90, ten below SetTrigger.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("90")]
        public int SetRank {
            get {
                return ((int)(this["SetRank"]));
            }
        }

        /// <summary>
        /// Default 100, while Trigger is 10, so the two differ by ninety at the defaults.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int SetTrigger {
            get {
                return ((int)(this["SetTrigger"]));
            }
        }

        /// <summary>
        /// Default 20, like SelfPing and UserInfo.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20")]
        public int Shamans {
            get {
                return ((int)(this["Shamans"]));
            }
        }

        /// <summary>
        /// Default 1000, equal to HideTrayIcon, so at the defaults both need the same level.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public int ShowTrayIcon {
            get {
                return ((int)(this["ShowTrayIcon"]));
            }
        }

        /// <summary>
        /// Default 100.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int Shutdown {
            get {
                return ((int)(this["Shutdown"]));
            }
        }

        /// <summary>
        /// Default 80.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("80")]
        public int SpamBan {
            get {
                return ((int)(this["SpamBan"]));
            }
        }

        /// <summary>
        /// Default 50.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int Status {
            get {
                return ((int)(this["Status"]));
            }
        }

        /// <summary>
        /// Default 30.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int Stop {
            get {
                return ((int)(this["Stop"]));
            }
        }

        /// <summary>
        /// Default 80.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("80")]
        public int Sweep {
            get {
                return ((int)(this["Sweep"]));
            }
        }

        /// <summary>
        /// Default 80, the same as AddTagban. The config file holds the two under separate names.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("80")]
        public int TagbanAdd {
            get {
                return ((int)(this["TagbanAdd"]));
            }
        }

        /// <summary>
        /// Default 80, equal to TagbanAdd.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("80")]
        public int TagbanDelete {
            get {
                return ((int)(this["TagbanDelete"]));
            }
        }

        /// <summary>
        /// Default 50, thirty below TagbanAdd and TagbanDelete.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int Tagbans {
            get {
                return ((int)(this["Tagbans"]));
            }
        }

        /// <summary>
        /// Default 80.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("80")]
        public int TakeoverProtection {
            get {
                return ((int)(this["TakeoverProtection"]));
            }
        }

        /// <summary>
        /// Default 10.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int TimeDate {
            get {
                return ((int)(this["TimeDate"]));
            }
        }

        /// <summary>
        /// Default 1000, the third entry at that value.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public int TrayNotify {
            get {
                return ((int)(this["TrayNotify"]));
            }
        }

        /// <summary>
        /// Default 10.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int Trigger {
            get {
                return ((int)(this["Trigger"]));
            }
        }

        /// <summary>
        /// Default 60, equal to IPBan.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
        public int UnIPBan {
            get {
                return ((int)(this["UnIPBan"]));
            }
        }

        /// <summary>
        /// Default 50, equal to Ban, so at the defaults any level that meets one meets the other.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public int Unban {
            get {
                return ((int)(this["Unban"]));
            }
        }

        /// <summary>
        /// Default 90.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("90")]
        public int UnloadWinamp {
            get {
                return ((int)(this["UnloadWinamp"]));
            }
        }

        /// <summary>
        /// Default 10.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int Uptime {
            get {
                return ((int)(this["Uptime"]));
            }
        }

        /// <summary>
        /// Default 20.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20")]
        public int UserInfo {
            get {
                return ((int)(this["UserInfo"]));
            }
        }

        /// <summary>
        /// Default 60.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
        public int Whisper {
            get {
                return ((int)(this["Whisper"]));
            }
        }

        /// <summary>
        /// Default 80, twenty above Whisper. For example, a user at 70 meets Whisper but not this.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("80")]
        public int WhisperResponses {
            get {
                return ((int)(this["WhisperResponses"]));
            }
        }
    }
}
