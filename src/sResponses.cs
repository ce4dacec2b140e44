/*
 * Exposes every chat reply the bot can send as a read-only string property on one shared settings
 * object. The object is created once, wrapped for thread safety and reached through Default. Each
 * getter reads the settings indexer under a key equal to its own property name and casts the
 * result to string. If the configuration has no entry for that key, the value comes from the
 * property's DefaultSettingValueAttribute. Templates hold from zero up to ten numbered $n slots,
 * so a caller has to supply as many values as the text uses, in the order the text places them.
 */
namespace Destiny {
    /// <summary>
    /// Reply templates for the commands; $0, $1... are filled by clsCommands.TextMask. Defaults are compiled in; the application's config file can override each one.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class sResponses : global::System.Configuration.ApplicationSettingsBase {

        /// <summary>
        /// ApplicationSettingsBase.Synchronized returns a thread-safe wrapper around the new
        /// instance. The static initializer runs once, so every reader shares this wrapper and the
        /// values it loads on first access.
        /// </summary>
        private static sResponses defaultInstance = ((sResponses)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new sResponses())));

        /// <summary>
        /// Returns the same wrapper on every call, so all template reads share one loaded set of
        /// values, for example sResponses.Default.Ping.
        /// </summary>
        public static sResponses Default {
            get {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Application scope makes each of these settings read-only at runtime, which matches the
        /// getter-only properties. A changed template takes effect only through the configuration
        /// file, which is read when the settings first load.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Forsaken Ops (Destiny Class) v0.4.4.")]
        public string About {
            get {
                // This literal must match the declared setting name exactly, and every getter
                // below follows the same rule. If a property is renamed without changing its
                // literal, the indexer throws SettingsPropertyNotFoundException on the first read.
                // The cast holds because each setting's type is taken from its string property.
                return ((string)(this["About"]));
            }
        }

        /// <summary>
        /// Two slots. $0 goes before "has access" and $1 after it, so filling "X" and "20" gives "X
        /// has access 20.".
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("$0 has access $1.")]
        public string Access {
            get {
                return ((string)(this["Access"]));
            }
        }

        /// <summary>
        /// One slot after the colon, in the same shape as the other ban switches such as Floodban,
        /// PingBan and SpamBan.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Action flood ban: $0.")]
        public string ActionFloodBan {
            get {
                return ((string)(this["ActionFloodBan"]));
            }
        }

        /// <summary>
        /// Two slots, in the same order as Access: $0 before "set to access" and $1 after it.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("$0 set to access $1.")]
        public string Add {
            get {
                return ((string)(this["Add"]));
            }
        }

        /// <summary>
        /// Takes no slots, so the text is sent exactly as written.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("No matching user was found.")]
        public string AddNotFound {
            get {
                return ((string)(this["AddNotFound"]));
            }
        }

        /// <summary>
        /// One slot, placed at the end before the period.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Your access is too low to change $0.")]
        public string AddTooLow {
            get {
                return ((string)(this["AddTooLow"]));
            }
        }

        /// <summary>
        /// One slot after the colon.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Auto-unban: $0.")]
        public string AutoUnban {
            get {
                return ((string)(this["AutoUnban"]));
            }
        }

        /// <summary>
        /// One slot after the colon. A separate fixed text, NoUsersBanned, also exists for this
        /// subject.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Users banned: $0.")]
        public string BanCount {
            get {
                return ((string)(this["BanCount"]));
            }
        }

        /// <summary>
        /// The text ends with $0 and has no trailing period, so whatever fills the slot closes the
        /// reply as given.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Banned: $0")]
        public string Banned {
            get {
                return ((string)(this["Banned"]));
            }
        }

        /// <summary>
        /// One slot after the colon. The key keeps the lower-case l, so a config entry must be
        /// named Botlock.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Bot lock: $0.")]
        public string Botlock {
            get {
                return ((string)(this["Botlock"]));
            }
        }

        /// <summary>
        /// Fixed text with no slots.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Banned list cleared.")]
        public string ClearBanned {
            get {
                return ((string)(this["ClearBanned"]));
            }
        }

        /// <summary>
        /// Like Banned, $0 is the last thing in the text and no period follows it.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Commands: $0")]
        public string Commands {
            get {
                return ((string)(this["Commands"]));
            }
        }

        /// <summary>
        /// One slot at the start of the text.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("$0 designated.")]
        public string Designate {
            get {
                return ((string)(this["Designate"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Floodban: $0.")]
        public string Floodban {
            get {
                return ((string)(this["Floodban"]));
            }
        }

        /// <summary>
        /// Fixed text. ShowTrayIcon is the matching text for the other direction.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Tray icon hidden.")]
        public string HideTrayIcon {
            get {
                return ((string)(this["HideTrayIcon"]));
            }
        }

        /// <summary>
        /// One slot at the start. UnIPBan uses the same shape.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("$0 IP banned.")]
        public string IPBan {
            get {
                return ((string)(this["IPBan"]));
            }
        }

        /// <summary>
        /// A fixed text that itself names the three ranks and the range 1 to 3. Because it is plain
        /// text, it must be edited by hand to stay in line with whatever ranks are accepted.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Invalid rank: use peon, grunt or shaman (1 to 3).")]
        public string InvalidRank {
            get {
                return ((string)(this["InvalidRank"]));
            }
        }

        /// <summary>
        /// One slot at the start of the text.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("$0 invited to the clan.")]
        public string Invite {
            get {
                return ((string)(this["Invite"]));
            }
        }

        /// <summary>
        /// One slot, placed before the period.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Joined clan $0.")]
        public string InviteAccepted {
            get {
                return ((string)(this["InviteAccepted"]));
            }
        }

        /// <summary>
        /// Two slots: $0 after "from" and $1 after the colon. Nothing follows $1, so the filled
        /// text ends the reply.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Last whisper from $0: $1")]
        public string LastWhisper {
            get {
                return ((string)(this["LastWhisper"]));
            }
        }

        /// <summary>
        /// Fixed text. UnloadWinamp and WinampNotLoaded are the related replies.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Winamp loaded.")]
        public string LoadWinamp {
            get {
                return ((string)(this["LoadWinamp"]));
            }
        }

        /// <summary>
        /// One slot after the colon, the same shape as the ban switches.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Lockdown: $0.")]
        public string Lockdown {
            get {
                return ((string)(this["Lockdown"]));
            }
        }

        /// <summary>
        /// One slot, placed before the period.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Weblogin sent for $0.")]
        public string Login {
            get {
                return ((string)(this["Login"]));
            }
        }

        /// <summary>
        /// $0 ends the text with no period after it, so filling "Track" gives "Now playing: Track".
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Now playing: $0")]
        public string MP3 {
            get {
                return ((string)(this["MP3"]));
            }
        }

        /// <summary>
        /// One slot after the colon.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Mimic ban: $0.")]
        public string MimicBan {
            get {
                return ((string)(this["MimicBan"]));
            }
        }

        /// <summary>
        /// Fixed text with no slots.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Missing parameters.")]
        public string MissingParams {
            get {
                return ((string)(this["MissingParams"]));
            }
        }

        /// <summary>
        /// Fixed text. Previous, Play, Pause and Stop follow the same pattern.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Next track.")]
        public string Next {
            get {
                return ((string)(this["Next"]));
            }
        }

        /// <summary>
        /// Fixed text with no slots.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("No users banned.")]
        public string NoUsersBanned {
            get {
                return ((string)(this["NoUsersBanned"]));
            }
        }

        /// <summary>
        /// The key is NoWAR3Invite, so a config override must use that exact name.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("There is no clan invitation to accept.")]
        public string NoWAR3Invite {
            get {
                return ((string)(this["NoWAR3Invite"]));
            }
        }

        /// <summary>
        /// Fixed text with no slots.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("The bot is not an operator.")]
        public string NotAnOperator {
            get {
                return ((string)(this["NotAnOperator"]));
            }
        }

        /// <summary>
        /// Fixed text. LastWhisper is the two-slot reply used when a whisper exists.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Nobody has whispered the bot.")]
        public string NotWhispered {
            get {
                return ((string)(this["NotWhispered"]));
            }
        }

        /// <summary>
        /// The key is ParanoidBan while the default text says "Quiet time ban". The configuration
        /// is matched by the property name, not by the wording.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Quiet time ban: $0.")]
        public string ParanoidBan {
            get {
                return ((string)(this["ParanoidBan"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Paused.")]
        public string Pause {
            get {
                return ((string)(this["Pause"]));
            }
        }

        /// <summary>
        /// Two slots. Filling $0 with "X" and $1 with "120" gives "X's ping is 120.".
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("$0's ping is $1.")]
        public string Ping {
            get {
                return ((string)(this["Ping"]));
            }
        }

        /// <summary>
        /// One slot after the colon.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Ping ban: $0.")]
        public string PingBan {
            get {
                return ((string)(this["PingBan"]));
            }
        }

        /// <summary>
        /// One slot at the start of the text.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("$0 is not in the channel.")]
        public string PingUserNotFound {
            get {
                return ((string)(this["PingUserNotFound"]));
            }
        }

        /// <summary>
        /// Fixed text with no slots.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Playing.")]
        public string Play {
            get {
                return ((string)(this["Play"]));
            }
        }

        /// <summary>
        /// One slot after the colon.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Plug ban: $0.")]
        public string PlugBan {
            get {
                return ((string)(this["PlugBan"]));
            }
        }

        /// <summary>
        /// Fixed text with no slots.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Previous track.")]
        public string Previous {
            get {
                return ((string)(this["Previous"]));
            }
        }

        /// <summary>
        /// One slot after the colon.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Repeat ban: $0.")]
        public string RepeatBan {
            get {
                return ((string)(this["RepeatBan"]));
            }
        }

        /// <summary>
        /// Two slots. $0 is wrapped in angle brackets and $1 follows after a space, so "A" and "hi"
        /// give "&lt;A&gt; hi".
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<$0> $1")]
        public string Say {
            get {
                return ((string)(this["Say"]));
            }
        }

        /// <summary>
        /// The unit "ms" is part of the text, so $0 should hold only the number. For example, 85
        /// gives "Self-ping: 85 ms.".
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Self-ping: $0 ms.")]
        public string SelfPing {
            get {
                return ((string)(this["SelfPing"]));
            }
        }

        /// <summary>
        /// Two slots: $0 before "set to rank" and $1 after it.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("$0 set to rank $1.")]
        public string SetRank {
            get {
                return ((string)(this["SetRank"]));
            }
        }

        /// <summary>
        /// One slot, placed before the period. The Trigger template reports the same value in a
        /// different phrasing.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Trigger set to $0.")]
        public string SetTrigger {
            get {
                return ((string)(this["SetTrigger"]));
            }
        }

        /// <summary>
        /// Fixed text with no slots.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Tray icon shown.")]
        public string ShowTrayIcon {
            get {
                return ((string)(this["ShowTrayIcon"]));
            }
        }

        /// <summary>
        /// Fixed text with no slots.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Reconnecting to the Sovereign Network.")]
        public string SovereignReconnecting {
            get {
                return ((string)(this["SovereignReconnecting"]));
            }
        }

        /// <summary>
        /// One slot after the colon.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Spam ban: $0.")]
        public string SpamBan {
            get {
                return ((string)(this["SpamBan"]));
            }
        }

        /// <summary>
        /// Ten slots, $0 through $9, filled in the order the labels appear, from Floodban to flood
        /// detected. $8 and $9 sit next to each other with nothing between them, so the value for
        /// $9 is joined straight onto the value for $8 before the final period.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Floodban: $0, ping ban: $1, plug ban: $2, lockdown: $3, mimic ban: $4, repeat ban: $5, spam ban: $6, action flood ban: $7; flood detected: $8$9.")]
        public string Status {
            get {
                return ((string)(this["Status"]));
            }
        }

        /// <summary>
        /// Fixed text with no slots.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Stopped.")]
        public string Stop {
            get {
                return ((string)(this["Stop"]));
            }
        }

        /// <summary>
        /// One slot, placed before the period.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Sweeping $0.")]
        public string Sweep {
            get {
                return ((string)(this["Sweep"]));
            }
        }

        /// <summary>
        /// One slot after the colon.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Takeover protection: $0.")]
        public string TakeoverProtection {
            get {
                return ((string)(this["TakeoverProtection"]));
            }
        }

        /// <summary>
        /// Two slots in a fixed order: $0 after "It is" and $1 after "on".
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("It is $0 on $1.")]
        public string TimeDate {
            get {
                return ((string)(this["TimeDate"]));
            }
        }

        /// <summary>
        /// Fixed text with no slots.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("The tray icon could not be changed.")]
        public string TrayIconError {
            get {
                return ((string)(this["TrayIconError"]));
            }
        }

        /// <summary>
        /// Fixed text. TrayNotifyError is the matching text for when the notice cannot be shown.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Tray notice shown.")]
        public string TrayNotify {
            get {
                return ((string)(this["TrayNotify"]));
            }
        }

        /// <summary>
        /// Fixed text with no slots.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("The tray notice could not be shown.")]
        public string TrayNotifyError {
            get {
                return ((string)(this["TrayNotifyError"]));
            }
        }

        /// <summary>
        /// Fixed text with no slots.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Tray popups are disabled.")]
        public string TrayPopupsDisabled {
            get {
                return ((string)(this["TrayPopupsDisabled"]));
            }
        }

        /// <summary>
        /// $0 is the last thing in the text and no period follows it, so the filled value ends the
        /// reply as given.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("The trigger is $0")]
        public string Trigger {
            get {
                return ((string)(this["Trigger"]));
            }
        }

        /// <summary>
        /// One slot at the start, the same shape as IPBan.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("$0 IP unbanned.")]
        public string UnIPBan {
            get {
                return ((string)(this["UnIPBan"]));
            }
        }

        /// <summary>
        /// Fixed text with no slots.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Winamp unloaded.")]
        public string UnloadWinamp {
            get {
                return ((string)(this["UnloadWinamp"]));
            }
        }

        /// <summary>
        /// One slot after the colon, placed before the period.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Uptime: $0.")]
        public string Uptime {
            get {
                return ((string)(this["Uptime"]));
            }
        }

        /// <summary>
        /// Fixed text with no slots.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("The clan invitation has expired.")]
        public string WAR3InviteExpired {
            get {
                return ((string)(this["WAR3InviteExpired"]));
            }
        }

        /// <summary>
        /// One slot after the colon.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Whisper responses: $0.")]
        public string WhisperResponses {
            get {
                return ((string)(this["WhisperResponses"]));
            }
        }

        /// <summary>
        /// Fixed text with no slots.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Winamp is not loaded.")]
        public string WinampNotLoaded {
            get {
                return ((string)(this["WinampNotLoaded"]));
            }
        }
    }
}
