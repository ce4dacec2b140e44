using System;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;
using System.IO;
using System.Diagnostics;
using System.Threading;

namespace Destiny {
    /// <summary>
    /// Drives a running Winamp by sending window messages to its main window, and starts it as a
    /// new process when needed. Every call except SendCommandMessage uses hWndWinAMP as last set,
    /// so FindWindow must be called again after Winamp restarts.
    /// </summary>
    class clsWinamp {
        #region " DLL Imports and Constant Declarations "

        /******************************************************************************/


        // Window messages
        private const int WM_COMMAND = 0x111;
        /// <summary>
        /// WM_USER requests carry the request code in lParam and its argument in wParam. WM_COMMAND
        /// carries a menu command id from Commands in wParam.
        /// </summary>
        private const int WM_USER = 0x400;

        // Others
        private const string vbQuote = "\"";

        // Waveform Formats
        private const int WAVE_FORMAT_1M08 = 0x1;
        private const int WAVE_FORMAT_1M16 = 0x4;
        private const int WAVE_FORMAT_1S08 = 0x2;
        private const int WAVE_FORMAT_1S16 = 0x8;
        private const int WAVE_FORMAT_2M08 = 0x10;
        private const int WAVE_FORMAT_2M16 = 0x40;
        private const int WAVE_FORMAT_2S08 = 0x20;
        private const int WAVE_FORMAT_2S16 = 0x80;
        private const int WAVE_FORMAT_4M08 = 0x100;
        private const int WAVE_FORMAT_4M16 = 0x400;
        private const int WAVE_FORMAT_4S08 = 0x200;
        private const int WAVE_FORMAT_4S16 = 0x800;

        // Capability Flags
        private const int WAVECAPS_LRVOLUME = 0x8;
        private const int WAVECAPS_PITCH = 0x1;
        private const int WAVECAPS_PLAYBACKRATE = 0x2;
        private const int WAVECAPS_SAMPLEACCURATE = 0x20;
        private const int WAVECAPS_SYNC = 0x10;
        private const int WAVECAPS_VOLUME = 0x4;


        /******************************************************************************/
        #region " DLL Function Imports "
            [DllImport("user32")]
            private static extern int FindWindow(string lpClassName, string lpWindowName);

            [DllImport("user32")]
            private static extern int SendMessage(int hwnd, int wMsg, int wParam, int lParam);

            [DllImport("user32")]
            private static extern ushort GetWindowText(int hwnd, StringBuilder lpString, int nMaxCount);

            [DllImport("user32")]
            private static extern ushort GetWindowTextLength(int hwnd);

            [DllImport("winmm")]
            private static extern ushort waveOutGetVolume(int uDeviceID, out uint lpdwVolume);

            [DllImport("winmm")]
            private static extern ushort waveOutGetDevCaps(int uDeviceID, ref WAVEOUTCAPS lpCaps, int uSize);

            [DllImport("winmm")]
            private static extern ushort waveOutGetNumDevs();
        #endregion
        /******************************************************************************/

        #endregion

        #region " Public Enumerations "

        public enum Commands:int
        {
            /// <summary>
            /// Menu command ids sent with WM_COMMAND. Each value must equal Winamp's own id for
            /// that action.
            /// </summary>
            PrevTrack = 40044, // WINAMP_PREV_TRACK
            NextTrack = 40048, // WINAMP_NEXT_TRACK
            Play = 40045, // WINAMP_PLAY
            Pause = 40046, // WINAMP_PAUSE
            Stop = 40047, // WINAMP_STOP
            FadeOutStop = 40147, // WINAMP_STOP_FADE_OUT
            StopAfterTrack = 40157, // WINAMP_PLAY_STOP_AFTER_TRACK
            FastForward = 40148, // WINAMP_FAST_FWD
            FastRewind = 40144, // WINAMP_FAST_REV
            PlayListHome = 40154, // WINAMP_PLAYLIST_HOME
            DialogOpenFile = 40029, // WINAMP_FILE_PLAY
            DialogOpenURL = 40155, // WINAMP_ACTIVATE_OPENURL
            DialogFileInfo = 40188, // WINAMP_FILE_INFOBOX
            TimeDisplayElapsed = 40037, // WINAMP_OPTIONS_ELAPSED
            TimeDisplayRemaining = 40038, // WINAMP_OPTIONS_REMAIN
            TogglePreferences = 40012, // WINAMP_OPEN_PREFS
            DialogVisualOptions = 40190, // WINAMP_OPTIONS_VISPRIORITY
            DialogVisualPluginOptions = 40191, // WINAMP_OPTIONS_PEFFORMANCE
            StartVisualPlugin = 40192, // WINAMP_VISPLUGIN_START
            ToggleAbout = 40041, // WINAMP_HELP_ABOUT
            ToggleAutoScroll = 40189, // IDC_AUTO
            ToggleAlwaysOnTop = 40019, // WINAMP_OPTIONS_ALWAYS_ON_TOP
            ToggleWindowShade = 40064, // WINAMP_OPTIONS_WINDOWSHADE
            TogglePlayListWindowShade = 40266, // WINAMP_OPTIONS_PLEDIT
            ToggleDoublSize = 40165, // WINAMP_OPTIONS_DBLSIZE
            ToggleEQ = 40036, // WINAMP_OPTIONS_EQ
            TogglePlayList = 40040, // WINAMP_OPTIONS_PLEDIT
            ToggleMainWindow = 40258, // WINAMP_OPTIONS_MAIN
            ToggleMiniBrowser = 40298, // WINAMP_SHOW_MINIBROWSER
            ToggleEasyMode = 40186, // WINAMP_OPTIONS_EASY_MODE
            VolumeUp = 40058, // WINAMP_VOLUMEUP
            VolumeDown = 40059, // WINAMP_VOLUMEDOWN
            ToggleRepear = 40022, // WINAMP_OPTIONS_REPEAT
            ToggleShuffle = 40023, // WINAMP_OPTIONS_SHUFFLE
            DialogJumpToTime = 40193, // WINAMP_JUMP_TO_TRACK_TIME
            DialogJumpToFile = 40194, // WINAMP_JUMP_TO_FILE
            DialogSkinSelector = 40219, // WINAMP_OPTIONS_SKINSELECTOR
            DialogConfigureVisualPlugin = 40221, // WINAMP_CONFIG_VISPLUGIN
            ReloadSkin = 40291,
            Close = 40001 // WINAMP_CLOSE
        }

        public enum PlayStatus : int
        {
            /// <summary>
            /// These are this class's own values. Status maps Winamp's raw replies onto them, and
            /// those raw codes differ (1 playing, 3 paused).
            /// </summary>
            Playing = 0, // Winamp is now playing a track.
            Stopped = 1, // Playback has been stopped.
            Paused = 2, // Playback has been paused.
        }

        public enum UserMessages : int
        {
            // These are all of the internal Messages available in WinAMP
            GetVersion = 0x0,
            ClearPlayList = 0x65,
            GetStatus = 0x68, // 104
            GetTrackPosition = 0x69, // 105
            /// <summary>
            /// Both names share code 105. wParam 0 asks for the position in milliseconds, and
            /// wParam 1 asks for the length in seconds.
            /// </summary>
            GetTrackLength = 0x69, // 105
            SeekToPosition = 0x6A, // 106
            SetVolume = 0x7A, // 122
            SetBallance = 0x7B, // 123
            /// <summary>
            /// GetEQData (127) with wParam 0-9 reads a band and with 10 reads the preamp. It also
            /// selects that slot, and the next SetEQData (128) writes to the selected slot.
            /// </summary>
            GetEQData = 0x7F, // 127
            SetEQData = 0x80
        }
        #endregion

        #region " Private Member Variables "
        int m_hWndWinAMP;
        #endregion
        /******************************************************************************/

        #region " Public Properties "

        public int hWndWinAMP
        {

            get { return m_hWndWinAMP; }

            set { m_hWndWinAMP = value; }

        }


        /// <summary>
        /// With window text "3. Song - Winamp" this returns "Song". It returns "" when the text has
        /// no ". ", because IndexOf's -1 plus 2 gives 1.
        /// </summary>
        public string SongTitle
        {

            get
            {

                // Returns the title of the active song in the playlist

                int Length = GetWindowTextLength(hWndWinAMP) + 1;

                // The extra character from the length above leaves room for the terminating null
                // that GetWindowText writes.
                StringBuilder sbText = new StringBuilder(Length);
                GetWindowText(hWndWinAMP, sbText, Length);

                int pos = sbText.ToString().IndexOf(". ") + 2;
                if (pos == 1) {
                    return "";
                }

                return sbText.ToString().Substring(pos, sbText.ToString().IndexOf(" - Winamp") - pos);

            }

        }
        #endregion

        #region " Public Methods "

        #region " Window Handling "
            /// <summary>
            ///     Searches for WinAmp.  If WinAMP is open, the hWnd will be set.
            /// </summary>
            public bool FindWindow()
            {
                // Returns True if a WinAmp window handle is found.
                // hWnd is accessible through objects property.
                hWndWinAMP = FindWindow("Winamp v1.x", null);
                // True when a window of class "Winamp v1.x" exists. The handle is kept for later
                // calls.
                return hWndWinAMP > 0;
            }
        #endregion

        #region " Equalizer Control "

        /// <summary>
        ///     Sets the EQ settings on WINAMP  0 to 9 are 0 to 200 db
        /// </summary>
        /// <param name="EQIndex">EQ Value</param>
        /// <param name="EQValue">0-9</param>
        public void SetEQ(int EQIndex, int EQValue)
        {
            // Set EQ values 0 to 9 are 0 to 200 db

            // 31 63 125 250 500 1K 2K 4K 8K 16K



            if (EQIndex < 0 | EQIndex > 9)
            {
                throw new Exception("EQIndex out of range.");
            }
            // Band values use Winamp's 0-63 scale.
            if (EQValue < 0 | EQValue > 63)
            {
                throw new Exception("EQValue out of range.");
            }

            // Order matters: message 127 selects band EQIndex, then 128 writes EQValue into that
            // band.
            SendMessage(hWndWinAMP, WM_USER, EQIndex, (int)UserMessages.GetEQData);
            SendMessage(hWndWinAMP, WM_USER, EQValue, (int)UserMessages.SetEQData);
        }

        /// <summary>
        ///     Gets or Sets the value of the EQ PreAmp
        /// </summary>
        /// <returns>PreAmp EQ Level</returns>
        /// <param name="PreAmpValue">0 to 20db  (Values 0 to 63 are accepted)</param>
        /// <remarks>
        ///     PreAmp values can be anything from 0 to 20db but you must use 0 to 63 for some reason.
        /// </remarks>
        public int PreAmp
        {

            // wParam 10 addresses the preamp rather than one of the bands 0-9.
            get
            {

                // Returns current EQ value:
                return SendMessage(hWndWinAMP, WM_USER, 10, (int)UserMessages.GetEQData);

            }

            set
            {

                if (value < 0 | value > 63)
                {
                    throw new Exception("PreAmpValue is out of range.");
                }

                // This read sends message 127 with wParam 10, which selects the preamp so that the
                // next 128 writes to it rather than to whichever band was selected last.
                int CurrPreAmp = PreAmp;

                SendMessage(hWndWinAMP, WM_USER, value, (int)UserMessages.SetEQData);

            }

        }

        /// <summary>
        ///     Clears the current playlist.
        /// </summary>
        public void ClearPlaylist()
        {

            SendMessage(hWndWinAMP, WM_USER, 0, (int)UserMessages.ClearPlayList);

        }

        /// <summary>
        ///     Returns the stopped,paused,or playing states of Winamp.
        /// </summary>
        public PlayStatus Status
        {

            get
            {

                // Raw reply: 1 is playing, 3 is paused, and anything else is reported as stopped.
                int intStatus = SendMessage(hWndWinAMP, WM_USER, 0, (int)UserMessages.GetStatus);

                if (intStatus == 1)
                {
                    return PlayStatus.Playing;
                }
                else if (intStatus == 3)
                {
                    return PlayStatus.Paused;
                }
                else
                {
                    return PlayStatus.Stopped;
                }

            }

        }

        /// <summary>
        ///     Retrieves the position of the current track in seconds.  Returns -1 is nothing is playing.
        /// </summary>
        public float TrackPosition
        {

            get
            {

                int pos = SendMessage(hWndWinAMP, WM_USER, 0, (int)UserMessages.GetTrackPosition);
                if (pos != -1)
                {
                    // Integer division drops the fraction before the float conversion: 61500 ms
                    // gives 61.
                    return pos / 1000;
                }
                else
                {
                    return -1;
                }

            }

        }

        /// <summary>
        ///     Gets the EQ level in db.  EQIndex must be in the range of 0 to 9 (There are 10 EQ levels)
        /// </summary>
        /// <returns>EQ level for a given point in db</returns>
        /// <param name="EQIndex">EQ Valie.  Must be 0 to 9</param>
        /// <remarks>
        /// </remarks>
        public int GetEQ(int EQIndex)
        {

            if (EQIndex < 0 | EQIndex > 9)
            {
                throw new Exception("EQIndex is out of range.");
            }

            return SendMessage(hWndWinAMP, WM_USER, EQIndex, (int)UserMessages.GetEQData);

        }

        #endregion

        #region " Playback Control "

        /// <summary>
        ///     Sets and gets the volume for winamp.  The range is 0-255
        /// </summary>
        public int Volume
        {

            // Reads the system wave output volume through the wave mapper (device -1), not
            // Winamp's own volume. It can therefore differ from the value last set.
            get
            {

                uint CurrVol, LVol, RVol;
                WAVEOUTCAPS woc = new WAVEOUTCAPS();

                // Sized to the field's SizeConst of 32 so the struct marshals at its declared
                // size.
                woc.szPname = new char[32];

                waveOutGetDevCaps(-1, ref woc, Marshal.SizeOf(woc));

                int cVol;

                // Devices that support separate left and right volume pack left in the low word
                // and right in the high word.
                if ((woc.dwSupport & WAVECAPS_LRVOLUME) == WAVECAPS_LRVOLUME)
                {
                    cVol = 2;
                }
                else
                {
                    cVol = 1;
                }

                waveOutGetVolume(-1, out CurrVol);

                if (cVol == 1)
                {
                    CurrVol = CurrVol & 0xFFFF;
                }
                else
                {
                    LVol = CurrVol & 0xFFFF;
                    RVol = CurrVol & 0xFFFF0000 / 0x10000;
                    CurrVol = LVol;
                }

                // The high byte of the left or mono word is returned: a word of 0xFFFF gives 255.
                return (int)CurrVol >> 8;

            }

            set
            {

                if (value < 0 | value > 255)
                {
                    throw new Exception("Volume out of range.");
                }

                // Winamp takes 0-255 for this request.
                SendMessage(hWndWinAMP, WM_USER, value, (int)UserMessages.SetVolume);

            }

        }

        /// <summary>
        ///     Sets the balance of the output device by adjusting the balance of the channels.
        /// </summary>
        /// <param name="Balance">Range is -127 to 127</param>
        public int Balance
        {
            set
            {
                if (value < -127 | value > 127)
                {
                    throw new Exception("Ballance is out of range.");
                }
                int newValue;
                if (value < 0)
                {
                    // Negative balances map into 128-254: -1 becomes 254 and -127 becomes 128.
                    // Values 0-127 pass unchanged.
                    newValue = 255 + value;
                }
                else
                {
                    newValue = value;
                }
                SendMessage(hWndWinAMP, WM_USER, newValue, (int)UserMessages.SetBallance);

            }

        }

        /// <summary>
        ///     Seeks to a given position in the active media.
        /// </summary>
        /// <param name="PositionInSec">Position in seconds</param>
        public void SeekToPosition(int PositionInSec)
        {
            // TrackLength is in seconds, matching PositionInSec, and a TrackLength of -1 rejects
            // every position. The message takes milliseconds, so 90 s is sent as 90000.
            if (PositionInSec < 0 | PositionInSec > TrackLength)
            {
                throw new Exception("PositionInSec is out of range.");
            }
            SendMessage(hWndWinAMP, WM_USER, PositionInSec * 1000, (int)UserMessages.SeekToPosition);
        }

        /// <summary>
        ///     Returns the length of the current playing media.  Returns -1 on a stream which cannot be determined.
        /// </summary>
        public int TrackLength
        {
            get
            {
                // wParam 1 asks for the length in seconds rather than the position.
                return SendMessage(hWndWinAMP, WM_USER, 1, (int)UserMessages.GetTrackLength);

            }
        }

        public string Version
        {

            get
            {

                int Ver = SendMessage(hWndWinAMP, WM_USER, 0, (int)UserMessages.GetVersion);

                string sVer;
                // The reply's hex digits are split into dotted parts. A reply of three hex digits
                // or fewer gives "Unknown".
                string Outp = Ver.ToString("X");

                if (Outp.Length > 3)
                {
                    sVer = Outp.Substring(0, 1) + ".";
                    sVer = sVer + Outp.Substring(1, 2) + ".";
                    sVer = sVer + Outp.Substring(2, Outp.Length - 2);
                    return sVer;
                }
                else
                {
                    return "Unknown";
                }

            }

        }

        #endregion

        #region " WinAMP Actions "

        /// <summary>
        ///     Opens the given file in WinAMP if it exists.
        /// </summary>
        /// 
        /// <param name="filename">The filename of the file to open</param>
        /// <returns>True if the file exists and is opened, False otherwise</returns>
        /// <remarks>
        /// </remarks>
        public bool OpenFile(string filename)
        {
            return OpenFile(filename, ProcessWindowStyle.Minimized);

        }

        /// <summary>
        /// Opens a given file in winamp and gives you options.
        /// </summary>
        /// <param name="filename">The file to open</param>
        /// <param name="WindowStyle">A ProcessWindowStyle that dictates how the window appears</param>
        /// <returns>True on success, false otherwise</returns>
        /// <remarks>
        /// You can hide the window
        /// </remarks>
        public bool OpenFile(string filename, ProcessWindowStyle WindowStyle)
        {
            if (File.Exists(filename)) {
                // Launches a new Winamp process with /ADD and the quoted path. It returns true as
                // soon as the process is started, without waiting for the file to be queued.
                // Resolving WinAmpPath throws if Winamp cannot be found.
                StartWinAmp("/ADD \"" + filename + "\"", WindowStyle);
                return true;
            }
            else {
                return false;
            }
        }

        public void Start()
        {
            Start(true);
        }

        public void Start(bool wait)
        {
            StartWinAmp("", System.Diagnostics.ProcessWindowStyle.Normal);
            long startTicks;
            startTicks = DateTime.Now.Ticks;
            if (wait == true) {
                // Waits at most 100,000,000 ticks, which is 10 seconds at 100 ns per tick,
                // checking every 100 ms. Each check also refreshes hWndWinAMP.
                while (this.FindWindow() == false & (DateTime.Now.Ticks -startTicks) < 100000000) {
                    
                    System.Threading.Thread.Sleep(100);
                }

            }
        }

        private string m_WinAmpPath = "";

        /// <summary>
        ///     Returns the path to the WinAmp EXE
        /// </summary>
        public string WinAmpPath
        {
            get
            {
                string strWinAmpStartPath;
                string strPath = "";

                // An empty m_WinAmpPath means no path has been found yet. Once it is set, it is
                // returned without searching again.
                if (m_WinAmpPath.Equals("")) {
                    // Did we already search for this?  If so return the preset value.

                    try {
                        // OpenSubKey returns null for a missing key, so a gap anywhere in this
                        // chain throws, and the catch below moves on to the next method.
                        strWinAmpStartPath = Registry.ClassesRoot.OpenSubKey("Applications")
                            .OpenSubKey("Winamp.exe")
                            .OpenSubKey("shell")
                            .OpenSubKey("open")
                            .OpenSubKey("command").GetValue("").ToString();

                        // Drops a trailing  "%1" placeholder and then the quotes, leaving the bare
                        // exe path. A command shorter than 5 characters throws here and is caught
                        // below.
                        if (strWinAmpStartPath.Substring(strWinAmpStartPath.Length - 5, 5).Equals(" \"%1\"")) {
                            strWinAmpStartPath = strWinAmpStartPath.Substring(0, strWinAmpStartPath.Length - 5);
                        }

                        strWinAmpStartPath = strWinAmpStartPath.Replace(vbQuote, "");

                        if (File.Exists(strWinAmpStartPath)) {
                            m_WinAmpPath = strWinAmpStartPath;
                            // Save the value found
                            return m_WinAmpPath;
                        }
                    }
                    catch (Exception ex) {
                        // Couldn't find it.  Continue searching
                    }

                    //find by looking in the obvious spot
                    string strFilename = "";
                    try {
                        strFilename = "C:\\Program Files\\WinAmp\\WinAmp.exe";
                        if (File.Exists(strFilename)) {
                            m_WinAmpPath = strFilename;
                            // Save the value found
                            return m_WinAmpPath;
                        }
                    }
                    catch (Exception ex) {
                        // Couldn't find it.  Continue searching
                    }

                    // Couldn't get path AND COULDNT GET TO WINAMP

                    //find by slow technique

                    try {
                        // Try to find the file the slow way
                        strPath = FindFile("WinAmp.exe", "C:\\Program Files");

                        if (!strPath.Equals("")) {
                            m_WinAmpPath = strPath;
                            // Save the value found
                            return strPath;
                        }
                    }
                    catch (Exception ex) {
                        // Couldn't find it.  Continue searching
                    }

                    // This last attempt walks all of C:\ recursively and can take a long time.
                    try {
                        // Try to find the file the slow way
                        strPath = FindFile("WinAmp.exe");

                        if (!strPath.Equals("")) {
                            m_WinAmpPath = strPath;
                            // Save the value found
                            return strPath;
                        }
                    }
                    catch (Exception ex) {
                        // Couldn't find it either... Just throw an exeption now.
                    }

                    // No way its been found now
                    // Just throw an exception
                    throw new Exception("WinAmp Could Not Be Found");

                }
                else {
                    // Return the value found
                    return m_WinAmpPath;
                }
            }

            // A path that does not exist is ignored, so the previous value or the search still
            // applies.
            set
            {

                // Allows you to override the path for WinAmp
                if (File.Exists(value)) {
                    m_WinAmpPath = value;
                }

            }

        }
        #endregion

        #region " GUI Controls "
            /// <summary>
            /// Looks the window up again before each command, so it still works after Winamp
            /// restarts and does nothing when Winamp is not running.
            /// </summary>
            public void SendCommandMessage(Commands CommandMessage)
            {

                // This function sends a WM_COMMAND message to the WinAMP window
                // using my preset constants.

                if (FindWindow()) {

                    SendMessage(hWndWinAMP, WM_COMMAND, (int)CommandMessage, 0);

                }

            }


            public void Play()
            {
                SendCommandMessage(Commands.Play);
            }

            public void Pause()
            {
                SendCommandMessage(Commands.Pause);
            }

            public void Stop()
            {
                SendCommandMessage(Commands.Stop);
            }
        #endregion

        #endregion
        /******************************************************************************/

        public clsWinamp()
        {

            // If WinAMP is already open, it will set the hWnd accordingly.
            FindWindow();

        }
        /******************************************************************************/


        #region " private methods "

        /// <summary>
        ///     Attempts to find a file (filename) within a directory (path) and its subdirectories
        /// </summary>
        /// <param name="filename">The name of the file for which to search</param>
        /// <param name="path">The directory to search</param>
        /// <returns>Returns the full path of the filename of a match is found.  Otherwise a empty string is returned.</returns>
        /// <remarks>
        /// Default search path is 'C:\'.
        /// Throws an exception is permission is denied or if the filename is or path is nothing.
        /// </remarks>
        private static string FindFile(string filename)
        {
            return FindFile(filename, "C:\\");
        }

        /// <summary>
        /// Searches depth-first: this folder, then each subfolder in order, returning the first
        /// match. Exceptions from Directory.GetDirectories, such as on a folder the user cannot
        /// read, are not caught here and end the whole search.
        /// </summary>
        private static string FindFile(string filename, string path)
        {
            string strFile = path + Path.DirectorySeparatorChar + filename;
            if (File.Exists(strFile)) {
                // We're done..  Found the file.  We return the path the the file set back up the stack with the return statements
                return strFile;
            }
            else {
                // File was not found in this directory..  Try any subdirectories
                // This will be done via recursion using this function.
                foreach (string strSubDir in Directory.GetDirectories(path)) {
                    strFile = FindFile(filename, strSubDir);
                    if (!strFile.Equals("")) {
                        // We're done..  Found the file.  We return the path the the file set back up the stack with the return statements
                        return strFile;
                    }
                }
            }

            // Never fount it.
            // Return blank string
            return "";



        }

        /// <summary>
        /// Reading WinAmpPath may search the disk, and it throws if Winamp is not found.
        /// </summary>
        private void StartWinAmp(string args, System.Diagnostics.ProcessWindowStyle WindowStyle)
        {
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
            startInfo.FileName = WinAmpPath;
            startInfo.Arguments = args;
            startInfo.WindowStyle = WindowStyle;
            p.StartInfo = startInfo;
            p.Start();
            p.Dispose();
        }
        #endregion

        /******************************************************************************/


        struct WAVEOUTCAPS
        {
            /// <summary>
            /// Field order and sizes must match the native structure, because Marshal.SizeOf of
            /// this struct is passed to waveOutGetDevCaps as its size.
            /// </summary>
            public ushort wMid;
            public ushort wPid;
            public uint vDriverVersion;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public char[] szPname;
            public uint dwFormats;
            public ushort wChannels;
            public uint dwSupport;
        }
    }
}
