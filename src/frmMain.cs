using System;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.IO;

namespace Destiny
{
	/// <summary>
	/// Main window for one login profile. The first form (no parent) owns Profiles.txt and the
	/// profile manager; each extra profile gets its own hidden frmMain.
	/// </summary>
	class frmMain : Form
	{
		#region Enumerators/Structs/Classes
		/// <summary>
		/// Only the types tested in AddChat's switch can be hidden by display settings. Every other
		/// type is always queued.
		/// </summary>
		public enum AddChatType
		{
			Startup,
			BotInfo,
			Info,
			Error,
			ChannelJoin,
			LoggedOnAs,
			UserTalk,
			SelfTalk,
			CommandResponse,
			AutoFilter,
			UserEmote,
			UserJoins,
			UserLeaves,
			UserInChannel,
			ServerError,
			ServerInfo,
			WhisperFrom,
			WhisperTo,
			SOVInfo // SOV only information
		}

		/// <summary>
		/// The position of each value matters: GetColor switches on the numeric value (OK = 0
		/// through SOVBroadcast = 32). Inserting or reordering values changes the colours.
		/// </summary>
		public enum AddChatColor
		{
			OK,
			Info,
			Error,
			ChannelJoin,
			LoggedOnAs,
			UserTalk,
			UserBracket,
			OperatorTalk,
			SelfTalk,
			CommandResponse,
			AutoFilter,
			UserEmote,
			UserJoins,
			UserJoinsInfo,
			UserLeaves,
			UserInChannel,
			ServerError,
			ServerInfo,
			WhisperFrom,
			WhisperTo,
			Bliz_Admin,
			Speaker,
			Guest,
			Broadcast,
			SOVUserTalk,
			SOVUserBracket,
			SOVOK,
			SOVInfo,
			SOVError,
			SOVChannelJoin,
			SOVTag,
			SOVUserEmote,
			SOVBroadcast
		}
		#endregion

		#region Variables
		public clsConnection Connection;
		public clsSettings Settings;
		public clsDatabase Database;
		public clsUserTracker UserTracker;
		public bool DebugMode = false;
		public static bool Exiting = false;

		clsFunctions Functions = new clsFunctions(null);
		/// <summary>
		/// These two lists are parallel queues: index i of the type list goes with index i of the
		/// data list. They must only grow and shrink together.
		/// </summary>
		ArrayList AddChatQueueType = new ArrayList();
		ArrayList AddChatQueueData = new ArrayList();

		/// <summary>
		/// One entry is picked at random when a BNLS connection has not come up within 10 seconds
		/// (see timMain_Tick).
		/// </summary>
		public string[] BNLSServers = new string[] { "hdx.jbls.org", "jbls.org", "bnls-alt.example", "logon.berserkerjbls.com", "bnls.botclan.example" };

		/// <summary>
		/// Counts minutes since the last idle message, because timMinute ticks once a minute.
		/// </summary>
		int IdleCount = 0;
		StreamWriter ChatLog;
		bool Logging = false;

		// Filters
		public ArrayList Filters = new ArrayList();

		// Add frmMain as a class, that way there's no limit on the number of profiles
		public frmMain frmParent;
		public string ProfileName;
		/// <summary>
		/// This list instance is shared by every profile form after LoadMenus. Index 0 is always
		/// the first form.
		/// </summary>
		public ArrayList ProfileForms = new ArrayList();
		ArrayList ProfileMenus = new ArrayList();

		// Form Vars
		frmOptions frmoptions;
		frmAbout frmabout;
		frmDatabase frmdatabase;
		frmProfileManager frmprofilemanager;
		frmFilters frmfilters;
		#endregion

		#region Controls
		private System.ComponentModel.IContainer components;
		private RichTextBox txtChat;
		private MenuStrip menuStrip1;
		private ToolStripMenuItem mainToolStripMenuItem;
		private ToolStripMenuItem mnuConnect;
		private ToolStripMenuItem mnuDisconnect;
		private ToolStripMenuItem mnuReconnect;
		private ToolStripSeparator toolStripMenuItem1;
		private ToolStripMenuItem mnuExit;
		private ComboBox cboTextLeft;
		private clsComboBox cboText;
		private ComboBox cboTextRight;
		private ToolStripMenuItem mnuProfiles;
		private ToolStripMenuItem settingsToolStripMenuItem;
		private ToolStripMenuItem chatOptionsToolStripMenuItem;
		private ToolStripMenuItem quickChannelsToolStripMenuItem;
		private ToolStripMenuItem helpToolStripMenuItem;
		private Timer timMain;
		private ColumnHeader Username;
		private ToolStripMenuItem mnuReadme;
		private ToolStripMenuItem mnuForums;
		private ToolStripSeparator toolStripMenuItem2;
		private ToolStripMenuItem mnuAbout;
		private ToolStripMenuItem mnuOptions;
		private ToolStripMenuItem mnuDatabase;
		private ToolStripMenuItem mnuSovereignNetwork;
		private ToolStripSeparator toolStripMenuItem3;
		private ImageList IL;
		public ListView lvUsers;
		private Timer timMinute;
		private ToolStripMenuItem mnu1337Speak;
		private ToolStripMenuItem mnuAlternateSpeak;
		private ToolStripMenuItem mnuReverseSpeak;
		private ToolStripMenuItem displayToolStripMenuItem;
		private ToolStripMenuItem chatMessagesToolStripMenuItem;
		private ToolStripMenuItem mnuChatMessagesSelf;
		private ToolStripMenuItem mnuChatMessagesChannel;
		private ToolStripMenuItem mnuChatMessagesWhispers;
		private ToolStripMenuItem informationMessagesToolStripMenuItem;
		private ToolStripMenuItem mnuInfoMessagesServerInfo;
		private ToolStripMenuItem mnuInfoMessagesServerError;
		private ToolStripMenuItem eventsToolStripMenuItem;
		private ToolStripMenuItem mnuEventsUserInChannel;
		private ToolStripMenuItem mnuEventsUserJoin;
		private ToolStripMenuItem mnuEventsUserLeave;
		public Timer timAutomation;
		private ToolStripMenuItem mnuFunctions;
		private ToolStripMenuItem mnuWeblogin;
		private ToolStripMenuItem mnuMessages;
		public NotifyIcon TrayIcon;
		private ContextMenuStrip mnulvUsersPopup;
		private ToolStripMenuItem mnuWhisper;
		private ToolStripSeparator toolStripMenuItem7;
		private ToolStripMenuItem mnuKick;
		private ToolStripMenuItem mnuBan;
		private ToolStripMenuItem mnuIPBan;
		private ToolStripSeparator toolStripMenuItem8;
		private ToolStripMenuItem mnuAutoban;
		private ToolStripMenuItem mnuSquelch;
		private ToolStripMenuItem mnuUnsquelch;
		private ToolStripSeparator toolStripMenuItem5;
		private ToolStripMenuItem mnuViewProfile;
		private Timer timUpdate;
		private Timer timFunctions;
		public Timer timReconnect;
		private Timer timSOVChat;
		private Timer timUserWatch;
		private ToolStripSeparator toolStripMenuItem4;
		private ToolStripMenuItem mnuProfileManager;
		private TabControl ListviewTabs;
		private TabPage BNET;
		private TabPage SOV;
		private Label lblAMDetected;
		public Label lblChannel;
		private Timer tmrUsersBanned;
		public Label lblSOVChannel;
		public ListView lvSOVUsers;
		private ColumnHeader columnHeader1;
		private ToolStripMenuItem mnuEditProfile;
		private ToolStripSeparator toolStripMenuItem6;
		private ToolStripMenuItem mnuMarkAsSafe;
		private Timer timSecond;
		private ToolStripMenuItem mnuFilters;
		private ToolStripMenuItem mnuMiscellaneous;
		#endregion

		/// <summary>
		/// A null parent marks the first form. Only that form reads Profiles.txt, so child forms do
		/// not recurse into creating more forms.
		/// </summary>
		public frmMain(frmMain frmparent, string profilename)
		{
			InitializeComponent();

			System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;

			// Should this be the initial form? Or does this form have a parent?
			if (frmparent == null)
			{
				frmParent = this;
			}
			else
			{
				frmParent = frmparent;
				ProfileName = profilename;
			}
			// The first line of Profiles.txt names the first form's profile, so a missing file is
			// seeded with one profile.
			if (!File.Exists("Profiles.txt"))
			{
				StreamWriter SW = File.CreateText("Profiles.txt");
				SW.WriteLine("Main");
				SW.Close();
			}
			try
			{
				if (frmparent == null)
				{
					LoadProfiles();
				}
			}
			catch (Exception)
			{
				// An empty Profiles.txt also ends here, because LoadProfiles reads entry 0
				// unconditionally.
				AddChat(frmMain.AddChatType.Error, "(Forsaken Ops) Error occurred while loading profiles.", AddChatColor.Error);
			}
			cboText.frmmain = this;
		}

		//============================================================
		// Profile Manager
		//============================================================
		public void LoadProfiles()
		{
			ArrayList ProfileNames = new ArrayList();
			StreamReader SR;
			int x, y;

			try
			{
				SR = File.OpenText("Profiles.txt");
			}
			catch (Exception)
			{
				throw new Exception("Error opening profiles file.");
			}

			while (!SR.EndOfStream)
			{
				ProfileNames.Add(SR.ReadLine());
			}
			SR.Close();

			ProfileName = (string)ProfileNames[0];
			ProfileMenus.Clear();
			// Existing forms are kept in a copy so that profiles still listed reuse their window
			// instead of being recreated.
			ArrayList ClonedProfileForms = (ArrayList)ProfileForms.Clone();
			ProfileForms.Clear();

			for (x = 0; x < ProfileNames.Count; x++)
			{
				if (x > 0)
				{
					bool ProfileFormsFound = false;
					int ProfileFormIndex = 0;
					for (y = 0; y < ClonedProfileForms.Count; y++)
					{
						if (((frmMain)ClonedProfileForms[y]).ProfileName == (string)ProfileNames[x])
						{
							ProfileFormsFound = true;
							ProfileFormIndex = y;
							break;
						}
					}
					if (ProfileFormsFound)
					{
						// Adds only when slot x is still empty, which keeps ProfileForms
						// index-aligned with ProfileNames.
						if (ProfileForms.Count - 1 < x)
						{
							ProfileForms.Add((frmMain)ClonedProfileForms[ProfileFormIndex]);
						}
					}
					else
					{
						// Show() is needed so the Load handler runs and creates Settings and
						// Database. Opacity 0 keeps the window from flashing before it is hidden.
						if (ProfileForms.Count - 1 < x)
						{
							// Let's set this up so the formnotload event doesn't run the console commands
							ProfileForms.Add(new frmMain(this, (string)ProfileNames[x]));
							((frmMain)ProfileForms[x]).Opacity = 0;
							((frmMain)ProfileForms[x]).Show();
							((frmMain)ProfileForms[x]).Visible = false;
							((frmMain)ProfileForms[x]).Opacity = 1;
						}
					}
				}
				else
				{
					ProfileForms.Add(this);
				}
				ProfileMenus.Add(new ToolStripMenuItem());
				((ToolStripMenuItem)ProfileMenus[x]).Text = (string)ProfileNames[x];
				((ToolStripMenuItem)ProfileMenus[x]).Click += new EventHandler(this.mnuProfile_Click);
				mnuProfiles.DropDownItems.Add((ToolStripMenuItem)ProfileMenus[x]);
			}
			// Every form rebuilds its menu from the same list, so all profile menus match.
			for (x = 0; x < ProfileForms.Count; x++)
			{
				((frmMain)ProfileForms[x]).LoadMenus(ProfileForms);
			}
			for (x = 0; x < mnuProfiles.DropDownItems.Count; x++)
			{
				if (mnuProfiles.DropDownItems[x].Text == ProfileName)
				{
					// The entry for the current profile is disabled, so a profile cannot switch to
					// itself.
					mnuProfiles.DropDownItems[x].Enabled = false;
					break;
				}
			}
			GC.Collect();
		}

		/// <summary>
		/// Rebuilds this form's Profiles menu and adopts the shared form list by reference.
		/// </summary>
		public void LoadMenus(ArrayList profileforms)
		{
			mnuProfiles.DropDownItems.Clear();
			ProfileForms = profileforms;

			ProfileMenus.Clear();
			for (int x = 0; x < ProfileForms.Count; x++)
			{
				ProfileMenus.Add(new ToolStripMenuItem());
				((ToolStripMenuItem)ProfileMenus[x]).Text = ((frmMain)ProfileForms[x]).ProfileName;
				((ToolStripMenuItem)ProfileMenus[x]).Click += new EventHandler(this.mnuProfile_Click);
				mnuProfiles.DropDownItems.Add((ToolStripMenuItem)ProfileMenus[x]);
			}
			for (int x = 0; x < mnuProfiles.DropDownItems.Count; x++)
			{
				if (mnuProfiles.DropDownItems[x].Text == ProfileName)
				{
					mnuProfiles.DropDownItems[x].Enabled = false;
					break;
				}
			}
		}

		/// <summary>
		/// Swaps the visible window to the chosen profile, keeping the same position and size.
		/// </summary>
		private void mnuProfile_Click(object sender, EventArgs e)
		{
			for (int x = 0; x < ProfileForms.Count; x++)
			{
				if (((frmMain)ProfileForms[x]).ProfileName == ((ToolStripMenuItem)sender).Text)
				{
					if ((Settings.FadeAnimation) && (Settings.WindowTransparency))
					{
						// Fades out in 0.1 steps about 10 ms apart. This runs only when both fade
						// and transparency are enabled.
						for (double y = 0.9; y > 0.1; y -= 0.1)
						{
							this.Opacity = y;
							Functions.Pause(10);
						}
					}
					this.Visible = false;
					((frmMain)ProfileForms[x]).Location = this.Location;
					((frmMain)ProfileForms[x]).Size = this.Size;
					((frmMain)ProfileForms[x]).TopMost = true;
					if (Settings.FadeAnimation)
					{
						((frmMain)ProfileForms[x]).Opacity = 0.1;
					}
					((frmMain)ProfileForms[x]).Visible = true;
					((frmMain)ProfileForms[x]).TopMost = false;
					((frmMain)ProfileForms[x]).Focus();
					if ((Settings.FadeAnimation) && (Settings.WindowTransparency))
					{
						for (double y = 0; y < 0.9; y += 0.1)
						{
							((frmMain)ProfileForms[x]).Opacity = y;
							Functions.Pause(10);
						}
					}
					else if (Settings.WindowTransparency)
					{
						((frmMain)ProfileForms[x]).Opacity = 0.9;
					}
					else
					{
						((frmMain)ProfileForms[x]).Opacity = 1;
					}


					// Re-enables this profile's entry and disables the target's own entry, so each
					// form's menu blocks only itself.
					for (int y = 0; y < mnuProfiles.DropDownItems.Count; y++)
					{
						if (mnuProfiles.DropDownItems[y].Text == ProfileName)
						{
							mnuProfiles.DropDownItems[y].Enabled = true;
							break;
						}
					}
					for (int y = 0; y < ((frmMain)ProfileForms[x]).mnuProfiles.DropDownItems.Count; y++)
					{
						if (((frmMain)ProfileForms[x]).mnuProfiles.DropDownItems[y].Text == ((frmMain)ProfileForms[x]).ProfileName)
						{
							((frmMain)ProfileForms[x]).mnuProfiles.DropDownItems[y].Enabled = false;
							break;
						}
					}

					break;
				}
			}
		}

		//============================================================
		// Add Chat
		//============================================================
		public void AddChat(AddChatType Type, params object[] Data)
		{
			// Data holds pairs: an even index is the text, the following odd index is its
			// AddChatColor. Filtered types are dropped here, before they reach the queue.
			switch (Type)
			{
				case AddChatType.SelfTalk:
					if (!Settings.DisplaySelf) return;
					break;
				case AddChatType.UserTalk:
					if (!Settings.DisplayChannel) return;
					break;
				case AddChatType.WhisperFrom:
				case AddChatType.WhisperTo:
					if (!Settings.DisplayWhispers) return;
					break;
				case AddChatType.ServerError:
					if (!Settings.DisplayServerError) return;
					break;
				case AddChatType.ServerInfo:
					if (!Settings.DisplayServerInfo) return;
					break;
				case AddChatType.UserJoins:
					if (!Settings.DisplayUserJoin) return;
					break;
				case AddChatType.UserLeaves:
					if (!Settings.DisplayUserLeave) return;
					break;
				case AddChatType.UserInChannel:
					if (!Settings.DisplayUserInChannel) return;
					break;
			}

			AddChatQueueType.Add(Type);
			AddChatQueueData.Add(Data);
		}

		/// <summary>
		/// Draws at most one queued line per timMain tick, then writes it to the log.
		/// </summary>
		private void ProcessAddChat()
		{
			if ((AddChatQueueType.Count <= 0) || (AddChatQueueData.Count <= 0)) return;
			// If the parallel lists ever disagree in length, both are cleared, because the pairing
			// can no longer be trusted.
			if (AddChatQueueType.Count != AddChatQueueData.Count)
			{
				AddChatQueueType.Clear();
				AddChatQueueData.Clear();
			}

			try
			{
				AddChatType Type;
				object[] Data;

				try
				{
					Type = (AddChatType)AddChatQueueType[0];
					Data = (object[])AddChatQueueData[0];
				}
				catch (Exception)
				{
					// A malformed entry is still removed, so one bad item cannot block the queue.
					AddChatQueueType.RemoveAt(0);
					AddChatQueueData.RemoveAt(0);
					return;
				}
				AddChatQueueType.RemoveAt(0);
				AddChatQueueData.RemoveAt(0);

				// The separator goes before each new line rather than after, so the box never ends
				// in a blank line.
				if (txtChat.Text.Length > 0)
				{
					txtChat.SelectionStart = txtChat.Text.Length;
					txtChat.SelectedText = "\n";
				}

				string LogData = "";
				txtChat.SelectionStart = txtChat.Text.Length;
				string TimeStamp = System.DateTime.Now.ToLongTimeString();
				// "M" marks a 12-hour AM/PM time. Milliseconds are inserted before the suffix,
				// e.g. "3:04:05 PM" at 7 ms becomes "3:04:05.007 PM". Otherwise they are appended.
				if (TimeStamp.IndexOf("M") > -1)
				{
					TimeStamp = TimeStamp.Replace(" AM", "." + MillisecondFormat(System.DateTime.Now.Millisecond) + " AM");
					TimeStamp = TimeStamp.Replace(" PM", "." + MillisecondFormat(System.DateTime.Now.Millisecond) + " PM");
				}
				else
				{
					TimeStamp = TimeStamp + "." + MillisecondFormat(System.DateTime.Now.Millisecond);
				}
				txtChat.SelectedText = "[" + TimeStamp + "] ";
				SelectLast(("[" + TimeStamp + "] ").Length);
				txtChat.SelectionColor = Color.DimGray;
				// The plain-text log gets the timestamp without milliseconds.
				LogData = "[" + System.DateTime.Now.ToLongTimeString() + "] ";
				// Steps two at a time over (text, colour) pairs. An odd-length Data array throws
				// on Data[x + 1], and the outer catch drops that line.
				for (int x = Data.GetLowerBound(0); x < Data.GetUpperBound(0) + 1; x += 2)
				{
					txtChat.SelectionStart = txtChat.Text.Length;
					txtChat.SelectedText = Data[x].ToString();
					SelectLast(Data[x].ToString().Length);
					txtChat.SelectionColor = GetColor((int)Data[x + 1]);
					if (Type == AddChatType.BotInfo)
					{
						txtChat.SelectionFont = new Font("Tahoma", 6.75f, FontStyle.Bold | FontStyle.Italic);
					}
					LogData += Data[x].ToString();
				}

				// textbox resizing
				if (txtChat.Lines.GetUpperBound(0) >= 250)
				{
					// Once the box holds more than 250 lines, the first line (including its "\n")
					// is selected. Only the RTF up to the second closing brace is written back, so
					// that line's text is removed: one old line goes for each new one.
					txtChat.SelectionStart = 0;
					txtChat.SelectionLength = txtChat.Text.IndexOf("\n", 0) + 1;
					string[] TextRTF = txtChat.SelectedRtf.Split('}');
					txtChat.SelectedRtf = TextRTF[0] + "}" + TextRTF[1] + "}";
				}
				try
				{
					txtChat.SelectionStart = txtChat.Text.Length;
					txtChat.ScrollToCaret();
				}
				catch (Exception)
				{
				}

				if (Settings.HTMLChatLogging)
				{
					// HTML logging receives the raw pairs so it can keep per-segment colours.
					LogTextHTML(Type, Data);
				}
				else
				{
					LogText(LogData);
				}
			}
			catch (Exception)
			{
			}
		}


		/// <summary>
		/// Selects the last Length characters of the chat box, so the text just added can be
		/// coloured: Mono ignores a colour set on an empty selection.
		/// </summary>
		private void SelectLast(int Length)
		{
			txtChat.SelectionStart = txtChat.Text.Length - Length;
			txtChat.SelectionLength = Length;
		}

		/// <summary>
		/// Pads to three digits: 7 becomes "007", 42 becomes "042", 123 stays "123".
		/// </summary>
		private string MillisecondFormat(int Millisecond)
		{
			switch (Millisecond.ToString().Length)
			{
				case 1: return "00" + Millisecond.ToString();
				case 2: return "0" + Millisecond.ToString();
				default: return Millisecond.ToString();
			}
		}

		/// <summary>
		/// Maps an AddChatColor numeric value to a display colour. Any value outside 0–32 falls
		/// back to gray.
		/// </summary>
		private Color GetColor(int color)
		{
			switch (color)
			{
				case 0: // 0 = normal green text
					return Color.LimeGreen;
				case 1: // 1 = yellow text
				case 27:
				case 31:
					return Color.Yellow;
				case 2: // 2 = red text
				case 16:
				case 28:
					return Color.Red;
				case 3: // 3 = channel message (green)
				case 4:
				case 29:
					return Color.LightGreen;
				case 5: // 5 = user pseudo-bracketed tales
				case 24:
					return Color.White;
				case 6: // 6 = userslist (gold)
				case 25:
					return Color.Khaki;
				case 7: // 7 = admin bracketed talks
					return Color.White;
				case 8: // 8 = more communication related stuff
					return Color.LightBlue;
				case 9: // 9 = emotes (bright blue)
					return Color.LightBlue;
				case 10:
					return Color.LightBlue;
				case 11: // 11 = whispers (yellow)
					return Color.Yellow;
				case 12: // 12 = announcements (green)
				case 26:
					return Color.LimeGreen;
				case 13: // 13 = broadcasts
					return Color.LightGoldenrodYellow;
				case 14: // 14 = dark gray
					return Color.LightGray;
				case 15: // 15 = channel join (green)
					return Color.LimeGreen;
				case 17: // 17 = communication related stuff (whisper from, broadcasts)
					return Color.CadetBlue;
				case 18:
				case 19:
					return Color.Violet;
				case 20: // 20 = user emotes (dark turquoise)
					return Color.LightSeaGreen;
				case 21: // 21 = battle.net says such and such rank
					return Color.LightSalmon;
				case 22: // 22 = dark slate blue
					return Color.LightSteelBlue;
				case 23: // 23 = broadcast: by Blizzard
				case 32:
					return Color.Orange;
				case 30: // 30 = SOV communications related stuff
					return Color.LightSeaGreen;
				default:
					return Color.Gray;
			}
		}

		/// <summary>
		/// Runs with a 1 ms interval and is the main pump for chat output and the outgoing send
		/// queues.
		/// </summary>
		public void timMain_Tick(object sender, EventArgs e)
		{
			try
			{
				ProcessAddChat();
			}
			catch (Exception)
			{
			}
			if (Connection != null)
			{
				try
				{
					Connection.ProcessQueue();
				}
				catch (Exception)
				{
				}
				try
				{
					Connection.ProcessQueueTTL();
				}
				catch (Exception)
				{
				}

				try
				{
					// The tick difference is taken in uint, so it stays correct when TickCount
					// wraps: start 4294967000 and now 704 give 1000 ms. The check applies only
					// before the first successful connect, and not while email registration is
					// pending.
					if (!Connection.ConnectedOnce && !Connection.Connected && Connection.StartConnectTick != 0 && !Connection.RegisteringEmail && ((uint)System.Environment.TickCount - Connection.StartConnectTick) >= 10000)
					{
						Random r = new Random();
						Connection.vBNLSServer = BNLSServers[r.Next(0, BNLSServers.Length)];
						AddChat(frmMain.AddChatType.Info, "(Forsaken Ops) BNLS server taking too long to connect.", AddChatColor.Info);
						AddChat(frmMain.AddChatType.Info, "(Forsaken Ops) Automatically selecting new BNLS server.", AddChatColor.Info);
						Connection.ConnectSOV();
						// The start tick is reset so the next server also gets a full 10 seconds.
						Connection.StartConnectTick = (uint)System.Environment.TickCount;
					}
				}
				catch (Exception)
				{
				}

				try
				{
					// Forms queued by the connection are shown from this UI timer, one of each
					// kind per tick.
					if (Connection.ProfileViewers.Count > 0)
					{
						((frmProfile)Connection.ProfileViewers[0]).Show();
						Connection.ProfileViewers.RemoveAt(0);
					}

					if (Connection.RegisterEmails.Count > 0)
					{
						((frmRegisterEmail)Connection.RegisterEmails[0]).Show();
						Connection.RegisterEmails.RemoveAt(0);
					}
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Settings must load first: logging, auto-connect and transparency below all read it.
		/// </summary>
		private void frmMain_Load(object sender, EventArgs e)
		{
			AddChat(AddChatType.Startup, "Welcome to Forsaken Ops (Destiny Class) v0.4.4.", AddChatColor.OK);
			AddChat(frmMain.AddChatType.Info, "Loading configuration...", AddChatColor.Info);
			try
			{
				Settings = new clsSettings(ProfileName);
			}
			catch (Exception)
			{
				AddChat(frmMain.AddChatType.Error, "(Forsaken Ops) Error occurred while loading settings.", AddChatColor.Error);
			}
			// The Display and Chat Options ticks follow the loaded settings.
			mnuChatMessagesSelf.Checked = Settings.DisplaySelf;
			mnuChatMessagesChannel.Checked = Settings.DisplayChannel;
			mnuChatMessagesWhispers.Checked = Settings.DisplayWhispers;
			mnuInfoMessagesServerInfo.Checked = Settings.DisplayServerInfo;
			mnuInfoMessagesServerError.Checked = Settings.DisplayServerError;
			mnuEventsUserInChannel.Checked = Settings.DisplayUserInChannel;
			mnuEventsUserJoin.Checked = Settings.DisplayUserJoin;
			mnuEventsUserLeave.Checked = Settings.DisplayUserLeave;
			mnu1337Speak.Checked = Settings.SpeakLeet;
			mnuAlternateSpeak.Checked = Settings.SpeakAlternate;
			mnuReverseSpeak.Checked = Settings.SpeakReverse;
			try
			{
				Database = new clsDatabase(ProfileName);
			}
			catch (Exception)
			{
				AddChat(frmMain.AddChatType.Error, "(Forsaken Ops) Error occurred while loading database.", AddChatColor.Error);
			}

			try
			{
				UserTracker = new clsUserTracker(ProfileName);
			}
			catch (Exception)
			{
				AddChat(frmMain.AddChatType.Error, "(Forsaken Ops) Error occurred while loading user tracker.", AddChatColor.Error);
			}

			// The filters file holds one filter per line.
			try
			{
				StreamReader SR = File.OpenText(ProfileName + " - Filters.txt");
				while (!SR.EndOfStream)
				{
					Filters.Add(SR.ReadLine());
				}
				SR.Close();
			}
			catch (Exception)
			{
				AddChat(frmMain.AddChatType.Error, "(Forsaken Ops) Error occurred while loading filters.", AddChatColor.Error);
			}

			// Missing files are expected on a new profile, so this is reported in Info colour
			// despite the Error type.
			if (!File.Exists(ProfileName + ".ini") || !File.Exists(ProfileName + " - Users.txt") || !File.Exists(ProfileName + " - Filters.txt"))
			{
				AddChat(frmMain.AddChatType.Error, "(Forsaken Ops) Errors occurred while attempting to load one or more files. If this is your first time using Forsaken Ops, you can ignore this message.", AddChatColor.Info);
			}
			if (Settings.ChatLogging)
			{
				StartLogging();
			}

			AddChat(AddChatType.Info, "Loading completed.", AddChatColor.OK);

			if (Settings.AutoConnect)
			{
				this.mnuConnect_Click(null, null);
			}
			if (Settings.WindowTransparency)
			{
				this.Opacity = 0.9;
			}
			else
			{
				this.Opacity = 1.0;
			}
		}

		/// <summary>
		/// The close is cancelled up front. Only a confirmed close proceeds, and then
		/// Application.Exit shuts down every profile form together.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// Application.Exit closes each form through here again: let those closes through
			// rather than exiting again (under Mono that recursed until the stack overflowed).
			if (Exiting) return;
			e.Cancel = true;
			if ((this.mnuProfiles.DropDownItems.Count > 1) && MessageBox.Show(null, "More than one profile is open. Close?", "Forsaken Ops", MessageBoxButtons.YesNo) == DialogResult.No) return;
			Exiting = true;
			// Under Mono the DoEvents of a pacing wait would take the quit message that
			// Application.Exit posts, and the program would stay: the last wait exits instead.
			if (clsConnection.Waits == 0) Application.Exit();
			base.OnClosing(e);
		}

		/// <summary>
		/// Rewrites the whole filters file, one filter per line. If the file cannot be created,
		/// nothing is saved.
		/// </summary>
		public void SaveFilters()
		{
			StreamWriter SW;
			try
			{
				SW = File.CreateText(ProfileName + " - Filters.txt");
			}
			catch (Exception)
			{
				return;
			}
			try
			{
				for (int x = 0; x < Filters.Count; x++)
				{
					SW.WriteLine((string)Filters[x]);
				}
			}
			catch (Exception)
			{
			}
			SW.Close();
		}

		/// <summary>
		/// Builds a fresh connection from the current settings each time, so changed options apply
		/// on the next connect.
		/// </summary>
		private void mnuConnect_Click(object sender, EventArgs e)
		{
			this.mnuConnect.Enabled = false;
			this.mnuDisconnect.Enabled = true;
			this.mnuReconnect.Enabled = true;

			Connection = new clsConnection(this);
			Connection.vUsername = Settings.Username;
			Connection.vPassword = Settings.Password;
			Connection.vCDKey = Settings.CDKey;
			Connection.vClient = Settings.Client;
			Connection.vHomeChannel = Settings.HomeChannel;
			Connection.vBNETServer = Settings.BNETServer;
			Connection.vBNLSServer = Settings.BNLSServer;
			Connection.vSOVServer = Settings.SOVServer;

			Connection.ConnectSOV();
			GC.Collect();
		}

		/// <summary>
		/// Runs once a minute.
		/// </summary>
		private void timMinute_Tick(object sender, EventArgs e)
		{
			if ((Connection != null) && (Connection.Connected))
			{
				// If nothing has been received for 150000 ms (2.5 minutes), the connection is
				// treated as lost.
				if (((uint)System.Environment.TickCount - Connection.BNET_LastReceived) >= 150000)
				{
					AddChat(frmMain.AddChatType.BotInfo, "(Forsaken Ops) The connection to Battle.net appears to be lost.", AddChatColor.Info);
					Connection.Close(false, 1, true);
				}
			}
			if (Connection != null)
			{
				try
				{
					Connection.ProcessAdaptiveQueue();
				}
				catch (Exception) { }
			}
			try
			{
				// Idle messages need a whole-minute interval from 1 to 10079. 10080 minutes (one
				// week) or more disables them.
				if ((Connection != null) && (Connection.Connected) && (Settings.IdleEnable) && (Convert.ToInt32(Settings.IdleMinutes) > 0) && (Convert.ToInt32(Settings.IdleMinutes) < 10080))
				{
					IdleCount++;
					if (IdleCount >= Convert.ToInt32(Settings.IdleMinutes))
					{
						clsWinamp Winamp = new clsWinamp();

						string Message = Settings.IdleMessage;
						// Supported placeholders: $time, $date, $username, $uptime, $bot, $version
						// and $mp3. $mp3 becomes "(None)" when no Winamp window is found.
						Message = Message.Replace("$time", System.DateTime.Now.ToLongTimeString());
						Message = Message.Replace("$date", System.DateTime.Now.ToShortDateString());
						Message = Message.Replace("$username", Connection.BotVariables.DisplayUsername);
						Message = Message.Replace("$uptime", Connection.Functions.GetUptime((uint)System.Environment.TickCount - Connection.ConnectionTick));
						Message = Message.Replace("$bot", "Forsaken Ops (Destiny Class)");
						Message = Message.Replace("$version", "0.4.4");
						if (Winamp.FindWindow())
						{
							Message = Message.Replace("$mp3", Winamp.SongTitle);
						}
						else
						{
							Message = Message.Replace("$mp3", "(None)");
						}

						Connection.SendChat(Message);
						IdleCount = 0;
					}
				}
			}
			catch (Exception)
			{
			}
			GC.Collect();
		}

		/// <summary>
		/// Opens a per-profile log named month-day-year (no zero padding) under
		/// Logs\&lt;profile&gt;\, appending to an existing file for the same day.
		/// </summary>
		public void StartLogging()
		{
			string Filename = Path.Combine(Path.Combine("Logs", ProfileName), System.DateTime.Now.Month.ToString()) + "-" + System.DateTime.Now.Day + "-" + System.DateTime.Now.Year;
			if (Settings.HTMLChatLogging)
			{
				Filename += ".html";
			}
			else
			{
				Filename += ".txt";
			}
			if (!Directory.Exists("Logs"))
			{
				Directory.CreateDirectory("Logs");
			}
			if (!Directory.Exists(Path.Combine("Logs", ProfileName)))
			{
				Directory.CreateDirectory(Path.Combine("Logs", ProfileName));
			}

			try
			{
				ChatLog = File.AppendText(Filename);
			}
			catch (Exception)
			{
				try
				{
					ChatLog = File.CreateText(Filename);
				}
				catch (Exception)
				{
				}
			}
			// Logging is marked on even when both opens fail. Writers check ChatLog for null, so
			// they then write nothing.
			Logging = true;
			if (Settings.HTMLChatLogging)
			{
				try
				{
					if (ChatLog != null)
					{
						try
						{
							ChatLog.WriteLine("<body bgcolor=\"#101010\">");
							ChatLog.Flush();
						}
						catch (Exception) { }
					}
				}
				catch (Exception)
				{
				}
				LogTextHTML(frmMain.AddChatType.Info, "--- Logging Started at " + System.DateTime.Now.ToShortTimeString() + " on " + System.DateTime.Now.ToShortDateString() + " ---", frmMain.AddChatColor.Info);
			}
			else
			{
				LogText("--- Logging Started at " + System.DateTime.Now.ToShortTimeString() + " on " + System.DateTime.Now.ToShortDateString() + " ---");
			}
			AddChat(frmMain.AddChatType.Info, "Chat logging started.", AddChatColor.Info);
		}

		/// <summary>
		/// The stop marker is written before the file is closed.
		/// </summary>
		public void StopLogging()
		{
			if (Settings.HTMLChatLogging)
			{
				LogTextHTML(frmMain.AddChatType.Info, "+++ Logging Stopped at " + System.DateTime.Now.ToShortTimeString() + " on " + System.DateTime.Now.ToShortDateString() + " +++", frmMain.AddChatColor.Info);
			}
			else
			{
				LogText("+++ Logging Stopped at " + System.DateTime.Now.ToShortTimeString() + " on " + System.DateTime.Now.ToShortDateString() + " +++");
			}
			AddChat(frmMain.AddChatType.Info, "Chat logging stopped.", AddChatColor.Info);
			try
			{
				ChatLog.Close();
			}
			catch (Exception)
			{
			}
			Logging = false;
		}

		public void LogText(string Text)
		{
			try
			{
				if (ChatLog != null)
				{
					try
					{
						ChatLog.WriteLine(Text);
						ChatLog.Flush();
					}
					catch (Exception) { }
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Writes one HTML line with a colour per segment. BotInfo lines are italicised to match
		/// the chat box.
		/// </summary>
		public void LogTextHTML(AddChatType Type, params object[] Data)
		{
			string LogData = "";
			int x;
			string Text = "";
			string TimeStamp = System.DateTime.Now.ToLongTimeString();
			if (TimeStamp.IndexOf("M") > -1)
			{
				TimeStamp = TimeStamp.Replace(" AM", "." + MillisecondFormat(System.DateTime.Now.Millisecond) + " AM");
				TimeStamp = TimeStamp.Replace(" PM", "." + MillisecondFormat(System.DateTime.Now.Millisecond) + " PM");
			}
			else
			{
				TimeStamp = TimeStamp + "." + MillisecondFormat(System.DateTime.Now.Millisecond);
			}
			LogData = LogData + "<font color=\"" + System.Drawing.ColorTranslator.ToHtml(Color.DimGray) + "\">[" + TimeStamp + "] </font>";
			for (x = Data.GetLowerBound(0); x < Data.GetUpperBound(0) + 1; x += 2)
			{
				Text = "";
				Text = Text + "<font color=\"" + System.Drawing.ColorTranslator.ToHtml(GetColor((int)Data[x + 1])) + "\">" + HtmlText(Data[x]) + "</font>";
				if (Type == AddChatType.BotInfo)
				{
					LogData = LogData + "<i>" + Text + "</i>";
				}
				else
				{
					LogData += Text;
				}
			}
			// This runs after escaping, so « and » in chat text end up as literal angle brackets
			// in the HTML log.
			LogData = LogData.Replace("«", "&lt;");
			LogData = LogData.Replace("»", "&gt;");

			try
			{
				if (ChatLog != null)
				{
					try
					{
						ChatLog.WriteLine(LogData + "<br />");
						ChatLog.Flush();
					}
					catch (Exception) { }
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// "&amp;" must be replaced first. Otherwise the entities produced by the later
		/// replacements would be escaped again.
		/// </summary>
		private static string HtmlText(object value)
		{
			return Convert.ToString(value).Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
		}

		private void mnuDisconnect_Click(object sender, EventArgs e)
		{
			this.mnuConnect.Enabled = true;
			this.mnuDisconnect.Enabled = false;
			this.mnuReconnect.Enabled = false;

			if (Connection != null)
			{
				Connection.Close(true, 0, true);
				Connection = null;
				GC.Collect();
			}
			else
			{
				// With no connection, Disconnect still cancels any pending automatic reconnect.
				timReconnect.Enabled = false;
			}
		}

		/// <summary>
		/// Disconnect runs first so the old connection is closed before Connect replaces it.
		/// </summary>
		private void mnuReconnect_Click(object sender, EventArgs e)
		{
			this.mnuDisconnect_Click(null, null);
			this.mnuConnect_Click(null, null);
		}

		private void mnuExit_Click(object sender, EventArgs e)
		{
			Application.Exit();
		}

		/// <summary>
		/// The interval doubles as state. 1 means watching for flood/load detection; 120000 means
		/// cooling down after a detection.
		/// </summary>
		private void timAutomation_Tick(object sender, EventArgs e)
		{
			try
			{
				if (Connection != null)
				{
					if (timAutomation.Interval == 1)
					{
						if (Connection.Functions.AM_Detected)
						{
							// this is so that if the function is still being handled, it
							// won't automatically reset while it's running
							timAutomation.Interval = 120000;
							// Toggling Enabled restarts the countdown with the new interval.
							timAutomation.Enabled = false;
							timAutomation.Enabled = true;

							if (DebugMode)
							{
								AddChat(frmMain.AddChatType.Info, "Automation: Flood/Load Detected", AddChatColor.Info);
							}
							this.lblAMDetected.Text = "Flood/Load Detected";
							this.lblAMDetected.ForeColor = System.Drawing.Color.IndianRed;
						}
					}
					else
					{
						// Waits until 2 minutes have passed since the last detection. A later
						// detection pushes the reset back.
						if ((uint)System.Environment.TickCount - Connection.Functions.AM_LastDetected < 120000) return;
						Connection.Functions.AM_Detected = false;
						Connection.Functions.AM_BanPing = "";
						Connection.Functions.AM_BanPlug = false;
						Connection.Functions.AM_BanRandom = false;
						Connection.Functions.AM_BanShortVisit = false;
						Connection.Functions.AM_BanUsername = "";
						Connection.Functions.AM_MimicBan = false;
						Connection.Functions.AM_RepeatBan = false;
						Connection.Functions.AM_SpamBan = false;
						timAutomation.Interval = 1;
						timAutomation.Enabled = false;
						timAutomation.Enabled = true;

						if (DebugMode)
						{
							AddChat(frmMain.AddChatType.Info, "Automation: Flood/Load Detection Timed Out", AddChatColor.Info);
						}
						// Black hands the label back to timUserWatch, which resumes showing the
						// ban count. IndianRed keeps it from doing so.
						this.lblAMDetected.ForeColor = System.Drawing.Color.Black;
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Each display toggle mirrors its check mark into Settings and saves immediately. AddChat
		/// reads these flags.
		/// </summary>
		private void mnuChatMessagesSelf_Click(object sender, EventArgs e)
		{
			mnuChatMessagesSelf.Checked = !mnuChatMessagesSelf.Checked;
			this.Settings.DisplaySelf = mnuChatMessagesSelf.Checked;
			Settings.Save();
		}

		private void mnuChatMessagesChannel_Click(object sender, EventArgs e)
		{
			mnuChatMessagesChannel.Checked = !mnuChatMessagesChannel.Checked;
			this.Settings.DisplayChannel = mnuChatMessagesChannel.Checked;
			Settings.Save();
		}

		private void mnuChatMessagesWhispers_Click(object sender, EventArgs e)
		{
			mnuChatMessagesWhispers.Checked = !mnuChatMessagesWhispers.Checked;
			this.Settings.DisplayWhispers = mnuChatMessagesWhispers.Checked;
			Settings.Save();
		}

		private void mnuInfoMessagesServerInfo_Click(object sender, EventArgs e)
		{
			mnuInfoMessagesServerInfo.Checked = !mnuInfoMessagesServerInfo.Checked;
			this.Settings.DisplayServerInfo = mnuInfoMessagesServerInfo.Checked;
			Settings.Save();
		}

		private void mnuInfoMessagesServerError_Click(object sender, EventArgs e)
		{
			mnuInfoMessagesServerError.Checked = !mnuInfoMessagesServerError.Checked;
			this.Settings.DisplayServerError = mnuInfoMessagesServerError.Checked;
			Settings.Save();
		}

		private void mnuEventsUserInChannel_Click(object sender, EventArgs e)
		{
			mnuEventsUserInChannel.Checked = !mnuEventsUserInChannel.Checked;
			this.Settings.DisplayUserInChannel = mnuEventsUserInChannel.Checked;
			Settings.Save();
		}

		private void mnuEventsUserJoin_Click(object sender, EventArgs e)
		{
			mnuEventsUserJoin.Checked = !mnuEventsUserJoin.Checked;
			this.Settings.DisplayUserJoin = mnuEventsUserJoin.Checked;
			Settings.Save();
		}

		private void mnuEventsUserLeave_Click(object sender, EventArgs e)
		{
			mnuEventsUserLeave.Checked = !mnuEventsUserLeave.Checked;
			this.Settings.DisplayUserLeave = mnuEventsUserLeave.Checked;
			Settings.Save();
		}

		private void mnu1337Speak_Click(object sender, EventArgs e)
		{
			this.mnu1337Speak.Checked = !this.mnu1337Speak.Checked;
			this.Settings.SpeakLeet = this.mnu1337Speak.Checked;
			this.Settings.Save();
		}

		private void mnuAlternateSpeak_Click(object sender, EventArgs e)
		{
			this.mnuAlternateSpeak.Checked = !this.mnuAlternateSpeak.Checked;
			this.Settings.SpeakAlternate = this.mnuAlternateSpeak.Checked;
			this.Settings.Save();
		}

		private void mnuReverseSpeak_Click(object sender, EventArgs e)
		{
			this.mnuReverseSpeak.Checked = !this.mnuReverseSpeak.Checked;
			this.Settings.SpeakReverse = this.mnuReverseSpeak.Checked;
			this.Settings.Save();
		}

		private void mnuOptions_Click(object sender, EventArgs e)
		{
			if ((frmoptions == null) || (!frmoptions.Visible))
			{
				frmoptions = new frmOptions(this);
				frmoptions.Show();
			}
		}

		private void mnuSovereignNetwork_Click(object sender, EventArgs e)
		{
			if ((frmoptions == null) || (!frmoptions.Visible))
			{
				frmoptions = new frmOptions(this);
				frmoptions.Show();
				// Tab indexes follow frmOptions' tab order: 1 Miscellaneous, 2 Functions, 3
				// Messages, 4 Weblogin, 5 SOV. If the window is already open, the tab is not
				// switched.
				frmoptions.Tabs.SelectTab(5);
			}
		}

		private void mnuFunctions_Click(object sender, EventArgs e)
		{
			if ((frmoptions == null) || (!frmoptions.Visible))
			{
				frmoptions = new frmOptions(this);
				frmoptions.Show();
				frmoptions.Tabs.SelectTab(2);
			}
		}

		private void mnuMessages_Click(object sender, EventArgs e)
		{
			if ((frmoptions == null) || (!frmoptions.Visible))
			{
				frmoptions = new frmOptions(this);
				frmoptions.Show();
				frmoptions.Tabs.SelectTab(3);
			}
		}

		private void mnuWeblogin_Click(object sender, EventArgs e)
		{
			if ((frmoptions == null) || (!frmoptions.Visible))
			{
				frmoptions = new frmOptions(this);
				frmoptions.Show();
				frmoptions.Tabs.SelectTab(4);
			}
		}

		/// <summary>
		/// Only Enter sends, and only while connected. Other keys are left to the combo box.
		/// </summary>
		public void cboText_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (Connection == null) return;
			if (!Connection.Connected) return;
			if (e.KeyChar == '\r')
			{
				if ((Connection != null) && (cboText.Text.Length > 0))
				{
					string Message = cboText.Text;
					// Transforms apply in order: leet, alternate, then reverse.
					if (Settings.SpeakLeet)
					{
						Message = Connection.Functions.ConvertToLeet(Message);
					}
					if (Settings.SpeakAlternate)
					{
						Message = Connection.Functions.ConvertToAlternate(Message);
					}
					if (Settings.SpeakReverse)
					{
						Message = Connection.Functions.ReverseString(Message);
					}
					// The prefix and suffix boxes are added after the transforms, so they are sent
					// unchanged.
					Message = cboTextLeft.Text + Message + cboTextRight.Text;

					bool CommandRan = false;
					// Tab 0 is the BNET list, and its text goes to Battle.net. The SOV tab routes
					// everything through the /sov console command.
					if (ListviewTabs.SelectedIndex == 0)
					{
						// Message is non-empty here because cboText was checked, so Substring(0, 1)
						// cannot fail. A "/" line that no command handles is sent as plain chat.
						if (Message.Substring(0, 1) == "/")
						{
							CommandRan = Connection.Functions.RunCommands("Forsaken Console", Message, 0, 0, clsFunctions.InputType.Console);
						}
						if (!CommandRan)
						{
							Connection.SendChat(Message);
						}
					}
					else
					{
						CommandRan = Connection.Functions.RunCommands("Forsaken Console", "/sov " + Message, 0, 0, clsFunctions.InputType.Console);
					}
					UpdateTextboxes();
					cboText.Text = "";
				}
			}
		}

		/// <summary>
		/// Keeps up to 50 history entries per box, newest first. Text already in the list is not
		/// added again and keeps its position.
		/// </summary>
		private void UpdateTextboxes()
		{
			if (cboTextLeft.Text != "")
			{
				bool LeftFound = false;
				for (int x = 0; x < cboTextLeft.Items.Count; x++)
				{
					if ((string)cboTextLeft.Items[x] == cboTextLeft.Text)
					{
						LeftFound = true;
						break;
					}
				}
				if (!LeftFound)
				{
					// At 50 entries the new text is inserted and the oldest removed, so the count
					// stays at 50.
					if (cboTextLeft.Items.Count >= 50)
					{
						cboTextLeft.Items.Insert(0, cboTextLeft.Text);
						cboTextLeft.Items.RemoveAt(cboTextLeft.Items.Count - 1);
					}
					else
					{
						cboTextLeft.Items.Insert(0, cboTextLeft.Text);
					}
				}
			}
			if (cboTextRight.Text != "")
			{
				bool RightFound = false;
				for (int x = 0; x < cboTextRight.Items.Count; x++)
				{
					if ((string)cboTextRight.Items[x] == cboTextRight.Text)
					{
						RightFound = true;
						break;
					}
				}
				if (!RightFound)
				{
					if (cboTextRight.Items.Count >= 50)
					{
						cboTextRight.Items.Insert(0, cboTextRight.Text);
						cboTextRight.Items.RemoveAt(cboTextRight.Items.Count - 1);
					}
					else
					{
						cboTextRight.Items.Insert(0, cboTextRight.Text);
					}
				}
			}
			if (cboText.Text != "")
			{
				for (int x = 0; x < cboText.Items.Count; x++)
				{
					if ((string)cboText.Items[x] == cboText.Text)
					{
						return;
					}
				}
				if (cboText.Items.Count >= 50)
				{
					cboText.Items.Insert(0, cboText.Text);
					cboText.Items.RemoveAt(cboText.Items.Count - 1);
				}
				else
				{
					cboText.Items.Insert(0, cboText.Text);
				}
			}
		}

		private void TrayIcon_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				this.TrayIcon.Visible = false;
				this.Show();
				// Toggling TopMost on and off brings the window to the front.
				this.TopMost = true;
				this.TopMost = false;
				this.Focus();
			}
		}

		private void frmMain_Resize(object sender, EventArgs e)
		{
			if (this.WindowState == FormWindowState.Minimized)
			{
				// The state is reset to Normal before hiding, so restoring from the tray shows a
				// normal window.
				this.WindowState = FormWindowState.Normal;
				this.Hide();
				TrayIcon.Visible = true;
			}
		}

		/// <summary>
		/// The popup appears only when a user is selected. MultiSelect is off, so it shows at most
		/// once.
		/// </summary>
		private void lvUsers_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				try
				{
					for (int x = 0; x < lvUsers.Items.Count; x++)
					{
						if (lvUsers.Items[x].Selected)
						{
							mnulvUsersPopup.Show(lvUsers, new Point(e.X, e.Y));
						}
					}
				}
				catch (Exception)
				{
				}
				cboText.Focus();
			}
		}

		private void lvUsers_DoubleClick(object sender, EventArgs e)
		{
			for (int x = 0; x < lvUsers.Items.Count; x++)
			{
				if (lvUsers.Items[x].Selected)
				{
					cboText.Text = cboText.Text + lvUsers.Items[x].Text;
				}
			}
			cboText.Focus();
			cboText.SelectionStart = cboText.Text.Length;
		}

		/// <summary>
		/// With an empty input box this pre-fills "/w name ". Otherwise the box text is whispered
		/// to the selected user at once.
		/// </summary>
		private void mnuWhisper_Click(object sender, EventArgs e)
		{
			string Data = cboText.Text;
			for (int x = 0; x < lvUsers.Items.Count; x++)
			{
				if (lvUsers.Items[x].Selected)
				{
					if (cboText.Text == "")
					{
						cboText.Text = "/w " + lvUsers.Items[x].Text + " ";
					}
					else
					{
						Connection.SendChat("/w " + lvUsers.Items[x].Text + " " + Data);
						cboText.Text = "";
					}
				}
			}
			cboText.Focus();
			cboText.SelectionStart = cboText.Text.Length;
		}

		private void mnuKick_Click(object sender, EventArgs e)
		{
			try
			{
				if (Connection != null)
				{
					for (int x = 0; x < lvUsers.Items.Count; x++)
					{
						if (lvUsers.Items[x].Selected)
						{
							Connection.SendChat("/kick " + lvUsers.Items[x].Text);
						}
					}
				}
			}
			catch (Exception)
			{
			}
			cboText.Focus();
			cboText.SelectionStart = cboText.Text.Length;
		}

		private void mnuBan_Click(object sender, EventArgs e)
		{
			try
			{
				if (Connection != null)
				{
					for (int x = 0; x < lvUsers.Items.Count; x++)
					{
						if (lvUsers.Items[x].Selected)
						{
							Connection.SendChat("/ban " + lvUsers.Items[x].Text);
						}
					}
				}
			}
			catch (Exception)
			{
			}
			cboText.Focus();
			cboText.SelectionStart = cboText.Text.Length;
		}

		private void mnuIPBan_Click(object sender, EventArgs e)
		{
			try
			{
				if (Connection != null)
				{
					for (int x = 0; x < lvUsers.Items.Count; x++)
					{
						if (lvUsers.Items[x].Selected)
						{
							Connection.SendChat("/squelch " + lvUsers.Items[x].Text);
						}
					}
				}
			}
			catch (Exception)
			{
			}
			cboText.Focus();
			cboText.SelectionStart = cboText.Text.Length;
		}

		private void mnuAutoban_Click(object sender, EventArgs e)
		{
			try
			{
				if (Connection != null)
				{
					for (int x = 0; x < lvUsers.Items.Count; x++)
					{
						if (lvUsers.Items[x].Selected)
						{
							// Passes the arguments "add", the name and "-1" to the database add
							// command as if typed at the console.
							Connection.Commands.Add("Forsaken Console", Database.Database("Forsaken Console", true), "", ("add " + lvUsers.Items[x].Text + " -1").Split(' '), "/", false, clsFunctions.InputType.Console);
						}
					}
				}
			}
			catch (Exception)
			{
			}
			cboText.Focus();
			cboText.SelectionStart = cboText.Text.Length;
		}

		private void mnuSquelch_Click(object sender, EventArgs e)
		{
			try
			{
				if (Connection != null)
				{
					for (int x = 0; x < lvUsers.Items.Count; x++)
					{
						if (lvUsers.Items[x].Selected)
						{
							Connection.SendChat("/squelch " + lvUsers.Items[x].Text);
						}
					}
				}
			}
			catch (Exception)
			{
			}
			cboText.Focus();
			cboText.SelectionStart = cboText.Text.Length;
		}

		private void mnuUnsquelch_Click(object sender, EventArgs e)
		{
			try
			{
				if (Connection != null)
				{
					for (int x = 0; x < lvUsers.Items.Count; x++)
					{
						if (lvUsers.Items[x].Selected)
						{
							Connection.SendChat("/unsquelch " + lvUsers.Items[x].Text);
						}
					}
				}
			}
			catch (Exception)
			{
			}
			cboText.Focus();
			cboText.SelectionStart = cboText.Text.Length;
		}

		private void mnuViewProfile_Click(object sender, EventArgs e)
		{
			try
			{
				if (Connection != null)
				{
					for (int x = 0; x < lvUsers.Items.Count; x++)
					{
						if (lvUsers.Items[x].Selected)
						{
							clsPacketBuffer Buffer = new clsPacketBuffer(Connection);

							if (Connection.vClient.ToUpper() == "WAR3")
							{
								Connection.Parse.GetProfileUsername = lvUsers.Items[x].Text;
								Connection.Parse.GetProfileEdit = false;

								// WAR3 uses packet 0x35 with only the name. Other clients use
								// 0x26.
								Buffer.InsertDWORD(1);
								Buffer.InsertNTString(lvUsers.Items[x].Text);

								Buffer.SendPacketBNET(0x35);
							}
							else
							{
								Connection.Parse.GetProfileUsername = lvUsers.Items[x].Text;
								Connection.Parse.GetProfileEdit = false;

								// The first two DWORDs match what follows: one name and three
								// keys.
								Buffer.InsertDWORD(1);
								Buffer.InsertDWORD(3);
								Buffer.InsertDWORD(2);
								Buffer.InsertNTString(lvUsers.Items[x].Text);
								Buffer.InsertNTString("profile\\sex");
								Buffer.InsertNTString("profile\\location");
								Buffer.InsertNTString("profile\\description");
								Buffer.SendPacketBNET(0x26);
							}
							// The request is charged to the send queue as one line plus half an
							// average line's bytes. For example, a maximum of 600 bytes over 6
							// lines adds 600 / 6 / 2 = 50.
							Connection.QueueSentLines++;
							Connection.QueueSentSize += Connection.QueueMaxSize / Connection.QueueMaxLines / 2;
						}
					}
				}
			}
			catch (Exception)
			{
			}
			cboText.Focus();
			cboText.SelectionStart = cboText.Text.Length;
		}

		/// <summary>
		/// Every 10 seconds, SOV packet 0x01 is re-sent, but only when the channel or flags changed
		/// since the last send.
		/// </summary>
		private void timUpdate_Tick(object sender, EventArgs e)
		{
			try
			{
				if (Connection != null)
				{
					if (((Connection.BotVariables.Channel != Connection.BotVariables.SOV0x01_LastChannel) || (Connection.BotVariables.Flags != Connection.BotVariables.SOV0x01_LastFlags)))
					{
						Connection.Parse.SendSOV0x01();
						Connection.BotVariables.SOV0x01_LastChannel = Connection.BotVariables.Channel;
						Connection.BotVariables.SOV0x01_LastFlags = Connection.BotVariables.Flags;

						if (DebugMode)
						{
							AddChat(frmMain.AddChatType.Info, "SOV Update: Updated Channel and Mode", AddChatColor.UserTalk);
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Every 15 seconds. Channel_Users and Channel_Ping are parallel and indexed the same.
		/// </summary>
		private void timFunctions_Tick(object sender, EventArgs e)
		{
			// Function checks
			try
			{
				if (Connection != null)
				{
					// = Floodban ==============================================
					try
					{
						Connection.Functions.ProcessFloodban();
					}
					catch (Exception) { }
					for (int x = 0; x < Connection.BotVariables.Channel_Users.Count; x++)
					{
						string Username = (string)Connection.BotVariables.Channel_Users[x];
						Int64 BnetPing = (Int64)Connection.BotVariables.Channel_Ping[x];
						// = Autoping ==============================================
						try
						{
							if (Connection.frmmain.Settings.PingBan != "")
							{
								// PingBan is an operator followed by a number: "<N", ">N" or "=N".
								// "<10" bans pings below 10. Any other first character does
								// nothing. A non-numeric rest throws and skips only that user.
								switch (Connection.frmmain.Settings.PingBan.Substring(0, 1))
								{
									case "<": // Less than
										if ((BnetPing < Convert.ToInt64(Connection.frmmain.Settings.PingBan.Substring(1))))
										{
											Connection.SendChat("/ban " + Username + " Ping");
										}
										break;
									case ">": // Greater Than
										if ((BnetPing > Convert.ToInt64(Connection.frmmain.Settings.PingBan.Substring(1))))
										{
											Connection.SendChat("/ban " + Username + " Ping");
										}
										break;
									case "=": // Equal To
										if (BnetPing == Convert.ToInt64(Connection.frmmain.Settings.PingBan.Substring(1)))
										{
											Connection.SendChat("/ban " + Username + " Ping");
										}
										break;
								}
							}
						}
						catch (Exception)
						{
						}
						// = Lockdown ==============================================
						if (Connection.frmmain.Settings.Lockdown)
						{
							Connection.SendChat("/ban " + Username + " Lockdown");
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Selecting text with the left button copies it straight to the clipboard.
		/// </summary>
		private void txtChat_MouseUp(object sender, MouseEventArgs e)
		{
			// Copy selected text to clipboard
			if ((e.Button == MouseButtons.Left) && (txtChat.SelectedText.Length > 0))
			{
				Clipboard.Clear();
				Clipboard.SetText(txtChat.SelectedText);
			}
		}

		private void txtChat_LinkClicked(object sender, LinkClickedEventArgs e)
		{
			try
			{
				// Hyperlink click event
				if (e.LinkText.Substring(0, 7).ToLower() == "http://")
				{
					Help.ShowHelp(this, e.LinkText);
				}
				if (e.LinkText.Substring(0, 4).ToLower() == "www.")
				{
					Help.ShowHelp(this, e.LinkText);
				}
				if (e.LinkText.Substring(0, 6).ToLower() == "ftp://")
				{
					Help.ShowHelp(this, e.LinkText);
				}
				if (e.LinkText.Substring(0, 7).ToLower() == "mailto:")
				{
					Help.ShowHelp(this, e.LinkText);
				}
				if (e.LinkText.Substring(0, 7).ToLower() == "file:\\\\")
				{
					Help.ShowHelp(this, "file://" + e.LinkText.Substring(7));
				}
			}
			catch (Exception)
			{
			}
			cboText.Focus();
		}

		private void mnuAbout_Click(object sender, EventArgs e)
		{
			if ((frmabout == null) || (!frmabout.Visible))
			{
				frmabout = new frmAbout();
				frmabout.Show();
			}
		}

		private void mnuForums_Click(object sender, EventArgs e)
		{
			Help.ShowHelp(this, "http://botclan.example/forums");
		}

		/// <summary>
		/// One-shot: the timer is always disabled after a tick. A connection that has come back up
		/// is left as is.
		/// </summary>
		private void timReconnect_Tick(object sender, EventArgs e)
		{
			// reconnect if client not connected, otherwise stop trying to reconnect
			try
			{
				if (Connection == null || !Connection.Connected)
				{
					Connection = null;
					GC.Collect();
					this.mnuReconnect_Click(null, null);
				}
			}
			catch (Exception)
			{
			}
			this.timReconnect.Enabled = false;
		}

		/// <summary>
		/// The interval doubles as state. 1 means no login sent yet; 2 means login sent.
		/// </summary>
		private void timSOVChat_Tick(object sender, EventArgs e)
		{
			// just send the account info, everything else is handled by the response codes
			try
			{
				if (Connection != null)
				{
					if (timSOVChat.Interval == 1)
					{
						// A login is sent only with username, password and home channel all set,
						// on an open SOV socket, and when not already marked connected.
						if ((Settings.SOVUsername != "") && (Settings.SOVPassword != "") && (Settings.SOVHomeChannel != "") && (Connection.sckSOV.Connected) && (!Connection.BotVariables.SOVChatConnected))
						{
							// this is so that if the function is still being handled, it
							// won't automatically reset while it's running
							timSOVChat.Interval = 2;
							timSOVChat.Enabled = false;
							timSOVChat.Enabled = true;

							clsPacketBuffer Buffer = new clsPacketBuffer(Connection);
							// The two Encode results are written index 1 first, then index 0.
							string[] PassEncoded = Connection.Functions.Encode(Settings.SOVPassword);

							Buffer.InsertNTString(Settings.SOVUsername);
							Buffer.InsertNTString(PassEncoded[1]);
							Buffer.InsertNTString(PassEncoded[0]);
							Buffer.SendPacketSOV(0x21);

							// Marked connected as soon as the login is sent, so it is not sent
							// again each tick.
							Connection.BotVariables.SOVChatConnected = true;
						}
					}
					else
					{
						// Clearing any SOV credential returns to the unsent state and drops the
						// SOV session.
						if ((Settings.SOVUsername == "") || (Settings.SOVPassword == "") || (Settings.SOVHomeChannel == ""))
						{
							timSOVChat.Interval = 1;
							timSOVChat.Enabled = false;
							timSOVChat.Enabled = true;
							Connection.SOVDisconnected();
						}
						else if ((!Connection.BotVariables.SOVChatConnected) && (Connection.sckSOV.Connected))
						{
							// send the account info, just in-case
							clsPacketBuffer Buffer = new clsPacketBuffer(Connection);
							string[] PassEncoded = Connection.Functions.Encode(Settings.SOVPassword);

							Buffer.InsertNTString(Settings.SOVUsername);
							Buffer.InsertNTString(PassEncoded[1]);
							Buffer.InsertNTString(PassEncoded[0]);
							Buffer.SendPacketSOV(0x21);

							Connection.BotVariables.SOVChatConnected = true;
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		private void mnuDatabase_Click(object sender, EventArgs e)
		{
			if ((frmdatabase == null) || (!frmdatabase.Visible))
			{
				frmdatabase = new frmDatabase(this);
				frmdatabase.Show();
			}
		}

		private void timUserWatch_Tick(object sender, EventArgs e)
		{
			try
			{
				if (Connection != null)
				{
					try
					{
						if (Connection.BotVariables.Channel_Users.Count > 0)
						{
							for (int x = 0; x < Connection.BotVariables.Channel_Users.Count; x++)
							{
								// Assumes lvUsers rows line up by index with Channel_Users. A
								// filtered user stays IndianRed until timSecond clears it for
								// safelisted users.
								if (this.lvUsers.Items[x].ForeColor != Color.IndianRed)
								{
									if ((bool)Connection.BotVariables.Channel_UserFiltered[x])
									{
										if (this.lvUsers.Items[x].ForeColor != Color.IndianRed)
										{
											this.lvUsers.Items[x].ForeColor = Color.IndianRed;
										}
									}
									else if ((string)Connection.BotVariables.Channel_Users[x] != Connection.BotVariables.Username && ((uint)System.Environment.TickCount - (uint)Connection.BotVariables.Channel_LastActivity[x]) >= 180000)
									{
										// white smoke -> slate gray
										// yellow -> dark khaki
										if (this.lvUsers.Items[x].ForeColor == Color.WhiteSmoke)
										{
											this.lvUsers.Items[x].ForeColor = Color.SlateGray;
										}
										if (this.lvUsers.Items[x].ForeColor == Color.Yellow)
										{
											this.lvUsers.Items[x].ForeColor = Color.DarkKhaki;
										}
									}
									else
									{
										// slate gray -> white smoke
										// dark khaki -> yellow
										if (this.lvUsers.Items[x].ForeColor == Color.SlateGray)
										{
											this.lvUsers.Items[x].ForeColor = Color.WhiteSmoke;
										}
										if (this.lvUsers.Items[x].ForeColor == Color.DarkKhaki)
										{
											this.lvUsers.Items[x].ForeColor = Color.Yellow;
										}
									}
								}
							}
						}
					}
					catch (Exception)
					{
					}

					// The ban count is shown only while no flood/load warning is on the label.
					if (lblAMDetected.ForeColor == Color.Black || lblAMDetected.ForeColor == Color.LightSeaGreen)
					{
						lblAMDetected.Text = "Ban Count: " + Connection.BotVariables.Banned_Users.Count.ToString();
						this.lblAMDetected.ForeColor = Color.LightSeaGreen;
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Only the first form owns the profile manager. Child forms forward to it.
		/// </summary>
		public void mnuProfileManager_Click(object sender, EventArgs e)
		{
			if (this != frmParent)
			{
				frmParent.mnuProfileManager_Click(null, null);
				return;
			}
			if ((frmprofilemanager == null) || (!frmprofilemanager.Visible))
			{
				frmprofilemanager = new frmProfileManager(frmParent);
				frmprofilemanager.Show();
			}
		}

		/// <summary>
		/// Every 2 seconds, drains the ban list into one line, e.g. "a" and "b" give "(Floodban)
		/// Users Banned: a, b".
		/// </summary>
		private void tmrUsersBanned_Tick(object sender, EventArgs e)
		{
			try
			{
				if (Connection != null)
				{
					if (Connection.UsersBanned.Count > 0)
					{
						string Data = "";
						while (Connection.UsersBanned.Count > 0)
						{
							if (Data == "")
							{
								Data = (string)Connection.UsersBanned[0];
							}
							else
							{
								Data += ", " + (string)Connection.UsersBanned[0];
							}
							Connection.UsersBanned.RemoveAt(0);
						}
						AddChat(frmMain.AddChatType.ServerInfo, "(Floodban) Users Banned: " + Data, AddChatColor.ServerInfo);
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Requests the bot's own profile with the edit flag set. The packet layout is the same as
		/// View Profile.
		/// </summary>
		private void mnuEditProfile_Click(object sender, EventArgs e)
		{
			if ((Connection != null && Connection.Connected))
			{
				Connection.Parse.GetProfileEdit = true;
				Connection.Parse.GetProfileUsername = Connection.vUsername;

				clsPacketBuffer Buffer = new clsPacketBuffer(Connection);

				if (Connection.vClient.ToUpper() == "WAR3")
				{
					Buffer.InsertDWORD(1);
					Buffer.InsertNTString(Connection.vUsername);

					Buffer.SendPacketBNET(0x35);
				}
				else
				{
					Buffer.InsertDWORD(1);
					Buffer.InsertDWORD(3);
					Buffer.InsertDWORD(2);
					Buffer.InsertNTString(Connection.vUsername);
					Buffer.InsertNTString("profile\\sex");
					Buffer.InsertNTString("profile\\location");
					Buffer.InsertNTString("profile\\description");
					Buffer.SendPacketBNET(0x26);
				}

				Connection.QueueSentLines++;
				Connection.QueueSentSize += Connection.QueueMaxSize / Connection.QueueMaxLines / 2;
			}
		}

		/// <summary>
		/// Safelisting is stored under the name returned by UsernameSuffix, not the raw list text.
		/// </summary>
		private void mnuMarkAsSafe_Click(object sender, EventArgs e)
		{
			try
			{
				if (Connection != null)
				{
					for (int x = 0; x < lvUsers.Items.Count; x++)
					{
						if (lvUsers.Items[x].Selected)
						{
							UserTracker.SetSafe(Connection.Functions.UsernameSuffix(lvUsers.Items[x].Text, null), true);
						}
					}
				}
			}
			catch (Exception)
			{
			}
			cboText.Focus();
			cboText.SelectionStart = cboText.Text.Length;
		}

		/// <summary>
		/// Changing tabs also changes where Enter sends text (see cboText_KeyPress).
		/// </summary>
		private void ListviewTabs_SelectedIndexChanged(object sender, EventArgs e)
		{
			cboText.Focus();
			cboText.SelectionStart = cboText.Text.Length;
		}

		/// <summary>
		/// Joined users show up only after 200 ms in the pending list. Icons 0–5 (moderator, BNET,
		/// BLIZ, glasses, speaker) go at the top, others at the bottom.
		/// </summary>
		private void ProcessAddUsers()
		{
			uint TickCount = (uint)System.Environment.TickCount;
			for (int x = 0; x < Connection.Events.JoinedUserListItem.Count; x++)
			{
				ListViewItem LVI = (ListViewItem)Connection.Events.JoinedUserListItem[x];
				if (TickCount - (int)Connection.Events.JoinedUserListItem_TickCount[x] < 200) continue;

				if (LVI.ImageIndex <= 5)
				{
					this.lvUsers.Items.Insert(0, LVI);
				}
				else
				{
					this.lvUsers.Items.Add(LVI);
				}

				Connection.Events.JoinedUserListItem.RemoveAt(x);
				Connection.Events.JoinedUserListItem_TickCount.RemoveAt(x);
				// Steps back after removing, so the entry that moved into index x is not skipped.
				x--;
			}
		}

		private void timSecond_Tick(object sender, EventArgs e)
		{
			try
			{
				for (int x = 0; x < lvUsers.Items.Count; x++)
				{
					// Safelisted users lose the filtered colour and flag within a second.
					if (this.lvUsers.Items[x].ForeColor == Color.IndianRed)
					{
						if (Connection.frmmain.UserTracker.IsSafe(Connection.Functions.UsernameSuffix(this.lvUsers.Items[x].Text, null)))
						{
							this.lvUsers.Items[x].ForeColor = Color.WhiteSmoke;
							Connection.BotVariables.Channel_UserFiltered[x] = false;
						}
					}
				}
			}
			catch (Exception)
			{
			}
			try
			{
				if (Connection != null)
				{
					// The safelist override list is cleared once it reaches 50 entries.
					if (this.Connection.Functions.SafelistOverride.Count >= 50)
					{
						this.Connection.Functions.SafelistOverride.Clear();
					}
				}
			}
			catch (Exception)
			{
			}
		}

		private void mnuFilters_Click(object sender, EventArgs e)
		{
			if ((frmfilters == null) || (!frmfilters.Visible))
			{
				frmfilters = new frmFilters(this);
				frmfilters.Show();
			}
		}

		private void mnuMiscellaneous_Click(object sender, EventArgs e)
		{
			if ((frmoptions == null) || (!frmoptions.Visible))
			{
				frmoptions = new frmOptions(this);
				frmoptions.Show();
				frmoptions.Tabs.SelectTab(1);
			}
		}

		#region Form Designer Stuff

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.txtChat = new System.Windows.Forms.RichTextBox();
			this.lvUsers = new System.Windows.Forms.ListView();
			this.Username = new System.Windows.Forms.ColumnHeader();
			this.IL = new System.Windows.Forms.ImageList(this.components);
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.mainToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuConnect = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDisconnect = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuReconnect = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuProfiles = new System.Windows.Forms.ToolStripMenuItem();
			this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuOptions = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuMiscellaneous = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFunctions = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuMessages = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuWeblogin = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSovereignNetwork = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuDatabase = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFilters = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuProfileManager = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuEditProfile = new System.Windows.Forms.ToolStripMenuItem();
			this.chatOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnu1337Speak = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAlternateSpeak = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuReverseSpeak = new System.Windows.Forms.ToolStripMenuItem();
			this.displayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.chatMessagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuChatMessagesSelf = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuChatMessagesChannel = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuChatMessagesWhispers = new System.Windows.Forms.ToolStripMenuItem();
			this.informationMessagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuInfoMessagesServerInfo = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuInfoMessagesServerError = new System.Windows.Forms.ToolStripMenuItem();
			this.eventsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEventsUserInChannel = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEventsUserJoin = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEventsUserLeave = new System.Windows.Forms.ToolStripMenuItem();
			this.quickChannelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuReadme = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuForums = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.cboTextLeft = new System.Windows.Forms.ComboBox();
			this.cboText = new Destiny.clsComboBox();
			this.cboTextRight = new System.Windows.Forms.ComboBox();
			this.timMain = new System.Windows.Forms.Timer(this.components);
			this.timMinute = new System.Windows.Forms.Timer(this.components);
			this.timAutomation = new System.Windows.Forms.Timer(this.components);
			this.TrayIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.mnulvUsersPopup = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuWhisper = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuKick = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuBan = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuIPBan = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAutoban = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuMarkAsSafe = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuSquelch = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuUnsquelch = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuViewProfile = new System.Windows.Forms.ToolStripMenuItem();
			this.timUpdate = new System.Windows.Forms.Timer(this.components);
			this.timFunctions = new System.Windows.Forms.Timer(this.components);
			this.timReconnect = new System.Windows.Forms.Timer(this.components);
			this.timSOVChat = new System.Windows.Forms.Timer(this.components);
			this.timUserWatch = new System.Windows.Forms.Timer(this.components);
			this.ListviewTabs = new System.Windows.Forms.TabControl();
			this.BNET = new System.Windows.Forms.TabPage();
			this.lblChannel = new System.Windows.Forms.Label();
			this.SOV = new System.Windows.Forms.TabPage();
			this.lblSOVChannel = new System.Windows.Forms.Label();
			this.lvSOVUsers = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.lblAMDetected = new System.Windows.Forms.Label();
			this.tmrUsersBanned = new System.Windows.Forms.Timer(this.components);
			this.timSecond = new System.Windows.Forms.Timer(this.components);
			this.menuStrip1.SuspendLayout();
			this.mnulvUsersPopup.SuspendLayout();
			this.ListviewTabs.SuspendLayout();
			this.BNET.SuspendLayout();
			this.SOV.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtChat
			// 
			this.txtChat.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.txtChat.BackColor = System.Drawing.Color.Black;
			this.txtChat.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtChat.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtChat.ForeColor = System.Drawing.Color.Lime;
			this.txtChat.Location = new System.Drawing.Point(0, 24);
			this.txtChat.Name = "txtChat";
			this.txtChat.ReadOnly = true;
			this.txtChat.Size = new System.Drawing.Size(430, 238);
			this.txtChat.TabIndex = 3;
			this.txtChat.Text = "";
			this.txtChat.MouseUp += new System.Windows.Forms.MouseEventHandler(this.txtChat_MouseUp);
			this.txtChat.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.txtChat_LinkClicked);
			// 
			// lvUsers
			// 
			this.lvUsers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.lvUsers.BackColor = System.Drawing.Color.Black;
			this.lvUsers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																			this.Username});
			this.lvUsers.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lvUsers.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.lvUsers.FullRowSelect = true;
			this.lvUsers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvUsers.Location = new System.Drawing.Point(-1, 15);
			this.lvUsers.MultiSelect = false;
			this.lvUsers.Name = "lvUsers";
			this.lvUsers.ShowItemToolTips = true;
			this.lvUsers.Size = new System.Drawing.Size(149, 187);
			this.lvUsers.SmallImageList = this.IL;
			this.lvUsers.TabIndex = 5;
			this.lvUsers.UseCompatibleStateImageBehavior = false;
			this.lvUsers.View = System.Windows.Forms.View.Details;
			this.lvUsers.DoubleClick += new System.EventHandler(this.lvUsers_DoubleClick);
			this.lvUsers.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvUsers_MouseUp);
			// 
			// Username
			// 
			this.Username.Text = "Username";
			this.Username.Width = 120;
			// 
			// IL
			// 
			this.IL.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IL.ImageStream")));
			this.IL.TransparentColor = System.Drawing.Color.Transparent;
			this.IL.Images.SetKeyName(0, "Moderator.jpg");
			this.IL.Images.SetKeyName(1, "Moderator-2.bmp");
			this.IL.Images.SetKeyName(2, "BNET.bmp");
			this.IL.Images.SetKeyName(3, "BLIZ.bmp");
			this.IL.Images.SetKeyName(4, "Glasses.bmp");
			this.IL.Images.SetKeyName(5, "Speaker.bmp");
			this.IL.Images.SetKeyName(6, "1Green.jpg");
			this.IL.Images.SetKeyName(7, "2Green.jpg");
			this.IL.Images.SetKeyName(8, "3Yellow.bmp");
			this.IL.Images.SetKeyName(9, "4Yellow.bmp");
			this.IL.Images.SetKeyName(10, "5Red.bmp");
			this.IL.Images.SetKeyName(11, "6Red.bmp");
			this.IL.Images.SetKeyName(12, "DRTL.bmp");
			this.IL.Images.SetKeyName(13, "D2DV.bmp");
			this.IL.Images.SetKeyName(14, "D2XP.bmp");
			this.IL.Images.SetKeyName(15, "STAR.bmp");
			this.IL.Images.SetKeyName(16, "SEXP.bmp");
			this.IL.Images.SetKeyName(17, "SEXP0.bmp");
			this.IL.Images.SetKeyName(18, "SEXP1.bmp");
			this.IL.Images.SetKeyName(19, "SEXP2.bmp");
			this.IL.Images.SetKeyName(20, "SEXP3.bmp");
			this.IL.Images.SetKeyName(21, "SEXP4.bmp");
			this.IL.Images.SetKeyName(22, "SEXP5.bmp");
			this.IL.Images.SetKeyName(23, "SEXP6.bmp");
			this.IL.Images.SetKeyName(24, "SEXP7.bmp");
			this.IL.Images.SetKeyName(25, "SEXP8.bmp");
			this.IL.Images.SetKeyName(26, "SEXP9.bmp");
			this.IL.Images.SetKeyName(27, "SEXP10.bmp");
			this.IL.Images.SetKeyName(28, "SEXP Ladder.bmp");
			this.IL.Images.SetKeyName(29, "W2BN.bmp");
			this.IL.Images.SetKeyName(30, "WarCraft III.jpg");
			this.IL.Images.SetKeyName(31, "Frozen Throne.jpg");
			this.IL.Images.SetKeyName(32, "W3XP.bmp");
			this.IL.Images.SetKeyName(33, "JSTR.bmp");
			this.IL.Images.SetKeyName(34, "CHAT.bmp");
			this.IL.Images.SetKeyName(35, "SPWN.bmp");
			this.IL.Images.SetKeyName(36, "JSPWN.bmp");
			this.IL.Images.SetKeyName(37, "SSHR.bmp");
			this.IL.Images.SetKeyName(38, "DSHW.bmp");
			this.IL.Images.SetKeyName(39, "Squelch.bmp");
			this.IL.Images.SetKeyName(40, "Check.bmp");
			this.IL.Images.SetKeyName(41, "X.bmp");
			this.IL.Images.SetKeyName(42, "Creator.bmp");
			this.IL.Images.SetKeyName(43, "godbt5.png");
			this.IL.Images.SetKeyName(44, "Sysop3.png");
			this.IL.Images.SetKeyName(45, "Admin.png");
			this.IL.Images.SetKeyName(46, "Sysop2.png");
			this.IL.Images.SetKeyName(47, "Chat1.png");
			this.IL.Images.SetKeyName(48, "Unknown.png");
			this.IL.Images.SetKeyName(49, "Ignored.png");
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
																			this.mainToolStripMenuItem,
																			this.mnuProfiles,
																			this.settingsToolStripMenuItem,
																			this.chatOptionsToolStripMenuItem,
																			this.displayToolStripMenuItem,
																			this.quickChannelsToolStripMenuItem,
																			this.helpToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(578, 24);
			this.menuStrip1.TabIndex = 6;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// mainToolStripMenuItem
			// 
			this.mainToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
																				this.mnuConnect,
																				this.mnuDisconnect,
																				this.mnuReconnect,
																				this.toolStripMenuItem1,
																				this.mnuExit});
			this.mainToolStripMenuItem.Name = "mainToolStripMenuItem";
			this.mainToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
			this.mainToolStripMenuItem.Text = "&Main";
			// 
			// mnuConnect
			// 
			this.mnuConnect.Name = "mnuConnect";
			this.mnuConnect.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Control)));
			this.mnuConnect.Size = new System.Drawing.Size(207, 22);
			this.mnuConnect.Text = "&Connect";
			this.mnuConnect.Click += new System.EventHandler(this.mnuConnect_Click);
			// 
			// mnuDisconnect
			// 
			this.mnuDisconnect.Enabled = false;
			this.mnuDisconnect.Name = "mnuDisconnect";
			this.mnuDisconnect.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Shift)
												| System.Windows.Forms.Keys.Control)));
			this.mnuDisconnect.Size = new System.Drawing.Size(207, 22);
			this.mnuDisconnect.Text = "&Disconnect";
			this.mnuDisconnect.Click += new System.EventHandler(this.mnuDisconnect_Click);
			// 
			// mnuReconnect
			// 
			this.mnuReconnect.Enabled = false;
			this.mnuReconnect.Name = "mnuReconnect";
			this.mnuReconnect.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Shift)
												| System.Windows.Forms.Keys.Control)));
			this.mnuReconnect.Size = new System.Drawing.Size(207, 22);
			this.mnuReconnect.Text = "&Reconnect";
			this.mnuReconnect.Click += new System.EventHandler(this.mnuReconnect_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(204, 6);
			// 
			// mnuExit
			// 
			this.mnuExit.Name = "mnuExit";
			this.mnuExit.Size = new System.Drawing.Size(207, 22);
			this.mnuExit.Text = "E&xit";
			this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
			// 
			// mnuProfiles
			// 
			this.mnuProfiles.Name = "mnuProfiles";
			this.mnuProfiles.Size = new System.Drawing.Size(58, 20);
			this.mnuProfiles.Text = "&Profiles";
			// 
			// settingsToolStripMenuItem
			// 
			this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
																				  this.mnuOptions,
																				  this.mnuMiscellaneous,
																				  this.mnuFunctions,
																				  this.mnuMessages,
																				  this.mnuWeblogin,
																				  this.mnuSovereignNetwork,
																				  this.toolStripMenuItem3,
																				  this.mnuDatabase,
																				  this.mnuFilters,
																				  this.mnuProfileManager,
																				  this.toolStripMenuItem4,
																				  this.mnuEditProfile});
			this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
			this.settingsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
			this.settingsToolStripMenuItem.Text = "&Settings";
			// 
			// mnuOptions
			// 
			this.mnuOptions.Name = "mnuOptions";
			this.mnuOptions.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control)));
			this.mnuOptions.Size = new System.Drawing.Size(199, 22);
			this.mnuOptions.Text = "&Options";
			this.mnuOptions.Click += new System.EventHandler(this.mnuOptions_Click);
			// 
			// mnuMiscellaneous
			// 
			this.mnuMiscellaneous.Name = "mnuMiscellaneous";
			this.mnuMiscellaneous.Size = new System.Drawing.Size(199, 22);
			this.mnuMiscellaneous.Text = "Miscellaneous";
			this.mnuMiscellaneous.Click += new System.EventHandler(this.mnuMiscellaneous_Click);
			// 
			// mnuFunctions
			// 
			this.mnuFunctions.Name = "mnuFunctions";
			this.mnuFunctions.Size = new System.Drawing.Size(199, 22);
			this.mnuFunctions.Text = "&Functions";
			this.mnuFunctions.Click += new System.EventHandler(this.mnuFunctions_Click);
			// 
			// mnuMessages
			// 
			this.mnuMessages.Name = "mnuMessages";
			this.mnuMessages.Size = new System.Drawing.Size(199, 22);
			this.mnuMessages.Text = "&Messages";
			this.mnuMessages.Click += new System.EventHandler(this.mnuMessages_Click);
			// 
			// mnuWeblogin
			// 
			this.mnuWeblogin.Name = "mnuWeblogin";
			this.mnuWeblogin.Size = new System.Drawing.Size(199, 22);
			this.mnuWeblogin.Text = "&Weblogin";
			this.mnuWeblogin.Click += new System.EventHandler(this.mnuWeblogin_Click);
			// 
			// mnuSovereignNetwork
			// 
			this.mnuSovereignNetwork.Name = "mnuSovereignNetwork";
			this.mnuSovereignNetwork.Size = new System.Drawing.Size(199, 22);
			this.mnuSovereignNetwork.Text = "&Sovereign Network";
			this.mnuSovereignNetwork.Click += new System.EventHandler(this.mnuSovereignNetwork_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(196, 6);
			// 
			// mnuDatabase
			// 
			this.mnuDatabase.Name = "mnuDatabase";
			this.mnuDatabase.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control)));
			this.mnuDatabase.Size = new System.Drawing.Size(199, 22);
			this.mnuDatabase.Text = "&Database";
			this.mnuDatabase.Click += new System.EventHandler(this.mnuDatabase_Click);
			// 
			// mnuFilters
			// 
			this.mnuFilters.Name = "mnuFilters";
			this.mnuFilters.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F | System.Windows.Forms.Keys.Control)));
			this.mnuFilters.Size = new System.Drawing.Size(199, 22);
			this.mnuFilters.Text = "Filters";
			this.mnuFilters.Click += new System.EventHandler(this.mnuFilters_Click);
			// 
			// mnuProfileManager
			// 
			this.mnuProfileManager.Name = "mnuProfileManager";
			this.mnuProfileManager.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control)));
			this.mnuProfileManager.Size = new System.Drawing.Size(199, 22);
			this.mnuProfileManager.Text = "&Profile Manager";
			this.mnuProfileManager.Click += new System.EventHandler(this.mnuProfileManager_Click);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(196, 6);
			// 
			// mnuEditProfile
			// 
			this.mnuEditProfile.Name = "mnuEditProfile";
			this.mnuEditProfile.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Control)));
			this.mnuEditProfile.Size = new System.Drawing.Size(199, 22);
			this.mnuEditProfile.Text = "Edit P&rofile";
			this.mnuEditProfile.Click += new System.EventHandler(this.mnuEditProfile_Click);
			// 
			// chatOptionsToolStripMenuItem
			// 
			this.chatOptionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
																				   this.mnu1337Speak,
																				   this.mnuAlternateSpeak,
																				   this.mnuReverseSpeak});
			this.chatOptionsToolStripMenuItem.Name = "chatOptionsToolStripMenuItem";
			this.chatOptionsToolStripMenuItem.Size = new System.Drawing.Size(89, 20);
			this.chatOptionsToolStripMenuItem.Text = "&Chat Options";
			// 
			// mnu1337Speak
			// 
			this.mnu1337Speak.Name = "mnu1337Speak";
			this.mnu1337Speak.Size = new System.Drawing.Size(156, 22);
			this.mnu1337Speak.Text = "&1337 Speak";
			this.mnu1337Speak.Click += new System.EventHandler(this.mnu1337Speak_Click);
			// 
			// mnuAlternateSpeak
			// 
			this.mnuAlternateSpeak.Name = "mnuAlternateSpeak";
			this.mnuAlternateSpeak.Size = new System.Drawing.Size(156, 22);
			this.mnuAlternateSpeak.Text = "&Alternate Speak";
			this.mnuAlternateSpeak.Click += new System.EventHandler(this.mnuAlternateSpeak_Click);
			// 
			// mnuReverseSpeak
			// 
			this.mnuReverseSpeak.Name = "mnuReverseSpeak";
			this.mnuReverseSpeak.Size = new System.Drawing.Size(156, 22);
			this.mnuReverseSpeak.Text = "&Reverse Speak";
			this.mnuReverseSpeak.Click += new System.EventHandler(this.mnuReverseSpeak_Click);
			// 
			// displayToolStripMenuItem
			// 
			this.displayToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
																				   this.chatMessagesToolStripMenuItem,
																				   this.informationMessagesToolStripMenuItem,
																				   this.eventsToolStripMenuItem});
			this.displayToolStripMenuItem.Name = "displayToolStripMenuItem";
			this.displayToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
			this.displayToolStripMenuItem.Text = "Display";
			// 
			// chatMessagesToolStripMenuItem
			// 
			this.chatMessagesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
																					this.mnuChatMessagesSelf,
																					this.mnuChatMessagesChannel,
																					this.mnuChatMessagesWhispers});
			this.chatMessagesToolStripMenuItem.Name = "chatMessagesToolStripMenuItem";
			this.chatMessagesToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
			this.chatMessagesToolStripMenuItem.Text = "&Chat Messages";
			// 
			// mnuChatMessagesSelf
			// 
			this.mnuChatMessagesSelf.Checked = true;
			this.mnuChatMessagesSelf.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mnuChatMessagesSelf.Name = "mnuChatMessagesSelf";
			this.mnuChatMessagesSelf.Size = new System.Drawing.Size(122, 22);
			this.mnuChatMessagesSelf.Text = "&Self";
			this.mnuChatMessagesSelf.Click += new System.EventHandler(this.mnuChatMessagesSelf_Click);
			// 
			// mnuChatMessagesChannel
			// 
			this.mnuChatMessagesChannel.Checked = true;
			this.mnuChatMessagesChannel.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mnuChatMessagesChannel.Name = "mnuChatMessagesChannel";
			this.mnuChatMessagesChannel.Size = new System.Drawing.Size(122, 22);
			this.mnuChatMessagesChannel.Text = "&Channel";
			this.mnuChatMessagesChannel.Click += new System.EventHandler(this.mnuChatMessagesChannel_Click);
			// 
			// mnuChatMessagesWhispers
			// 
			this.mnuChatMessagesWhispers.Checked = true;
			this.mnuChatMessagesWhispers.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mnuChatMessagesWhispers.Name = "mnuChatMessagesWhispers";
			this.mnuChatMessagesWhispers.Size = new System.Drawing.Size(122, 22);
			this.mnuChatMessagesWhispers.Text = "&Whispers";
			this.mnuChatMessagesWhispers.Click += new System.EventHandler(this.mnuChatMessagesWhispers_Click);
			// 
			// informationMessagesToolStripMenuItem
			// 
			this.informationMessagesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
																						   this.mnuInfoMessagesServerInfo,
																						   this.mnuInfoMessagesServerError});
			this.informationMessagesToolStripMenuItem.Name = "informationMessagesToolStripMenuItem";
			this.informationMessagesToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
			this.informationMessagesToolStripMenuItem.Text = "&Information Messages";
			// 
			// mnuInfoMessagesServerInfo
			// 
			this.mnuInfoMessagesServerInfo.Checked = true;
			this.mnuInfoMessagesServerInfo.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mnuInfoMessagesServerInfo.Name = "mnuInfoMessagesServerInfo";
			this.mnuInfoMessagesServerInfo.Size = new System.Drawing.Size(134, 22);
			this.mnuInfoMessagesServerInfo.Text = "Server &Info";
			this.mnuInfoMessagesServerInfo.Click += new System.EventHandler(this.mnuInfoMessagesServerInfo_Click);
			// 
			// mnuInfoMessagesServerError
			// 
			this.mnuInfoMessagesServerError.Checked = true;
			this.mnuInfoMessagesServerError.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mnuInfoMessagesServerError.Name = "mnuInfoMessagesServerError";
			this.mnuInfoMessagesServerError.Size = new System.Drawing.Size(134, 22);
			this.mnuInfoMessagesServerError.Text = "Server &Error";
			this.mnuInfoMessagesServerError.Click += new System.EventHandler(this.mnuInfoMessagesServerError_Click);
			// 
			// eventsToolStripMenuItem
			// 
			this.eventsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
																				this.mnuEventsUserInChannel,
																				this.mnuEventsUserJoin,
																				this.mnuEventsUserLeave});
			this.eventsToolStripMenuItem.Name = "eventsToolStripMenuItem";
			this.eventsToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
			this.eventsToolStripMenuItem.Text = "&Events";
			// 
			// mnuEventsUserInChannel
			// 
			this.mnuEventsUserInChannel.Checked = true;
			this.mnuEventsUserInChannel.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mnuEventsUserInChannel.Name = "mnuEventsUserInChannel";
			this.mnuEventsUserInChannel.Size = new System.Drawing.Size(157, 22);
			this.mnuEventsUserInChannel.Text = "User &In Channel";
			this.mnuEventsUserInChannel.Click += new System.EventHandler(this.mnuEventsUserInChannel_Click);
			// 
			// mnuEventsUserJoin
			// 
			this.mnuEventsUserJoin.Checked = true;
			this.mnuEventsUserJoin.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mnuEventsUserJoin.Name = "mnuEventsUserJoin";
			this.mnuEventsUserJoin.Size = new System.Drawing.Size(157, 22);
			this.mnuEventsUserJoin.Text = "User &Join";
			this.mnuEventsUserJoin.Click += new System.EventHandler(this.mnuEventsUserJoin_Click);
			// 
			// mnuEventsUserLeave
			// 
			this.mnuEventsUserLeave.Checked = true;
			this.mnuEventsUserLeave.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mnuEventsUserLeave.Name = "mnuEventsUserLeave";
			this.mnuEventsUserLeave.Size = new System.Drawing.Size(157, 22);
			this.mnuEventsUserLeave.Text = "User &Leave";
			this.mnuEventsUserLeave.Click += new System.EventHandler(this.mnuEventsUserLeave_Click);
			// 
			// quickChannelsToolStripMenuItem
			// 
			this.quickChannelsToolStripMenuItem.Name = "quickChannelsToolStripMenuItem";
			this.quickChannelsToolStripMenuItem.Size = new System.Drawing.Size(102, 20);
			this.quickChannelsToolStripMenuItem.Text = "&Quick Channels";
			this.quickChannelsToolStripMenuItem.Visible = false;
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
																			this.mnuReadme,
																			this.mnuForums,
																			this.toolStripMenuItem2,
																			this.mnuAbout});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.helpToolStripMenuItem.Text = "&Help";
			// 
			// mnuReadme
			// 
			this.mnuReadme.Enabled = false;
			this.mnuReadme.Name = "mnuReadme";
			this.mnuReadme.ShortcutKeys = System.Windows.Forms.Keys.F2;
			this.mnuReadme.Size = new System.Drawing.Size(136, 22);
			this.mnuReadme.Text = "&Readme";
			// 
			// mnuForums
			// 
			this.mnuForums.Name = "mnuForums";
			this.mnuForums.ShortcutKeys = System.Windows.Forms.Keys.F1;
			this.mnuForums.Size = new System.Drawing.Size(136, 22);
			this.mnuForums.Text = "&Forums";
			this.mnuForums.Click += new System.EventHandler(this.mnuForums_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(133, 6);
			// 
			// mnuAbout
			// 
			this.mnuAbout.Name = "mnuAbout";
			this.mnuAbout.Size = new System.Drawing.Size(136, 22);
			this.mnuAbout.Text = "&About";
			this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
			// 
			// cboTextLeft
			// 
			this.cboTextLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cboTextLeft.BackColor = System.Drawing.Color.Black;
			this.cboTextLeft.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboTextLeft.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.cboTextLeft.FormattingEnabled = true;
			this.cboTextLeft.Location = new System.Drawing.Point(0, 268);
			this.cboTextLeft.Name = "cboTextLeft";
			this.cboTextLeft.Size = new System.Drawing.Size(121, 21);
			this.cboTextLeft.TabIndex = 1;
			// 
			// cboText
			// 
			this.cboText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.cboText.BackColor = System.Drawing.Color.Black;
			this.cboText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboText.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.cboText.FormattingEnabled = true;
			this.cboText.Location = new System.Drawing.Point(127, 268);
			this.cboText.Name = "cboText";
			this.cboText.Size = new System.Drawing.Size(324, 21);
			this.cboText.TabIndex = 0;
			this.cboText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboText_KeyPress);
			// 
			// cboTextRight
			// 
			this.cboTextRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cboTextRight.BackColor = System.Drawing.Color.Black;
			this.cboTextRight.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboTextRight.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.cboTextRight.FormattingEnabled = true;
			this.cboTextRight.Location = new System.Drawing.Point(457, 268);
			this.cboTextRight.Name = "cboTextRight";
			this.cboTextRight.Size = new System.Drawing.Size(121, 21);
			this.cboTextRight.TabIndex = 2;
			// 
			// timMain
			// 
			this.timMain.Enabled = true;
			this.timMain.Interval = 1;
			this.timMain.Tick += new System.EventHandler(this.timMain_Tick);
			// 
			// timMinute
			// 
			this.timMinute.Enabled = true;
			this.timMinute.Interval = 60000;
			this.timMinute.Tick += new System.EventHandler(this.timMinute_Tick);
			// 
			// timAutomation
			// 
			this.timAutomation.Enabled = true;
			this.timAutomation.Interval = 1;
			this.timAutomation.Tick += new System.EventHandler(this.timAutomation_Tick);
			// 
			// TrayIcon
			// 
			this.TrayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("TrayIcon.Icon")));
			this.TrayIcon.Text = "Forsaken Ops";
			this.TrayIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.TrayIcon_MouseDoubleClick);
			// 
			// mnulvUsersPopup
			// 
			this.mnulvUsersPopup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
																			 this.mnuWhisper,
																			 this.toolStripMenuItem7,
																			 this.mnuKick,
																			 this.mnuBan,
																			 this.mnuIPBan,
																			 this.mnuAutoban,
																			 this.toolStripMenuItem6,
																			 this.mnuMarkAsSafe,
																			 this.toolStripMenuItem8,
																			 this.mnuSquelch,
																			 this.mnuUnsquelch,
																			 this.toolStripMenuItem5,
																			 this.mnuViewProfile});
			this.mnulvUsersPopup.Name = "mnulvUsersPopup";
			this.mnulvUsersPopup.Size = new System.Drawing.Size(143, 226);
			// 
			// mnuWhisper
			// 
			this.mnuWhisper.Name = "mnuWhisper";
			this.mnuWhisper.Size = new System.Drawing.Size(142, 22);
			this.mnuWhisper.Text = "Whisper";
			this.mnuWhisper.Click += new System.EventHandler(this.mnuWhisper_Click);
			// 
			// toolStripMenuItem7
			// 
			this.toolStripMenuItem7.Name = "toolStripMenuItem7";
			this.toolStripMenuItem7.Size = new System.Drawing.Size(139, 6);
			// 
			// mnuKick
			// 
			this.mnuKick.Name = "mnuKick";
			this.mnuKick.Size = new System.Drawing.Size(142, 22);
			this.mnuKick.Text = "Kick";
			this.mnuKick.Click += new System.EventHandler(this.mnuKick_Click);
			// 
			// mnuBan
			// 
			this.mnuBan.Name = "mnuBan";
			this.mnuBan.Size = new System.Drawing.Size(142, 22);
			this.mnuBan.Text = "Ban";
			this.mnuBan.Click += new System.EventHandler(this.mnuBan_Click);
			// 
			// mnuIPBan
			// 
			this.mnuIPBan.Name = "mnuIPBan";
			this.mnuIPBan.Size = new System.Drawing.Size(142, 22);
			this.mnuIPBan.Text = "IPBan";
			this.mnuIPBan.Click += new System.EventHandler(this.mnuIPBan_Click);
			// 
			// mnuAutoban
			// 
			this.mnuAutoban.Name = "mnuAutoban";
			this.mnuAutoban.Size = new System.Drawing.Size(142, 22);
			this.mnuAutoban.Text = "Autoban";
			this.mnuAutoban.Click += new System.EventHandler(this.mnuAutoban_Click);
			// 
			// toolStripMenuItem6
			// 
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			this.toolStripMenuItem6.Size = new System.Drawing.Size(139, 6);
			// 
			// mnuMarkAsSafe
			// 
			this.mnuMarkAsSafe.Name = "mnuMarkAsSafe";
			this.mnuMarkAsSafe.Size = new System.Drawing.Size(142, 22);
			this.mnuMarkAsSafe.Text = "Mark As Safe";
			this.mnuMarkAsSafe.Click += new System.EventHandler(this.mnuMarkAsSafe_Click);
			// 
			// toolStripMenuItem8
			// 
			this.toolStripMenuItem8.Name = "toolStripMenuItem8";
			this.toolStripMenuItem8.Size = new System.Drawing.Size(139, 6);
			// 
			// mnuSquelch
			// 
			this.mnuSquelch.Name = "mnuSquelch";
			this.mnuSquelch.Size = new System.Drawing.Size(142, 22);
			this.mnuSquelch.Text = "Squelch";
			this.mnuSquelch.Click += new System.EventHandler(this.mnuSquelch_Click);
			// 
			// mnuUnsquelch
			// 
			this.mnuUnsquelch.Name = "mnuUnsquelch";
			this.mnuUnsquelch.Size = new System.Drawing.Size(142, 22);
			this.mnuUnsquelch.Text = "Unsquelch";
			this.mnuUnsquelch.Click += new System.EventHandler(this.mnuUnsquelch_Click);
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new System.Drawing.Size(139, 6);
			// 
			// mnuViewProfile
			// 
			this.mnuViewProfile.Name = "mnuViewProfile";
			this.mnuViewProfile.Size = new System.Drawing.Size(142, 22);
			this.mnuViewProfile.Text = "View Profile";
			this.mnuViewProfile.Click += new System.EventHandler(this.mnuViewProfile_Click);
			// 
			// timUpdate
			// 
			this.timUpdate.Enabled = true;
			this.timUpdate.Interval = 10000;
			this.timUpdate.Tick += new System.EventHandler(this.timUpdate_Tick);
			// 
			// timFunctions
			// 
			this.timFunctions.Enabled = true;
			this.timFunctions.Interval = 15000;
			this.timFunctions.Tick += new System.EventHandler(this.timFunctions_Tick);
			// 
			// timReconnect
			// 
			this.timReconnect.Interval = 30000;
			this.timReconnect.Tick += new System.EventHandler(this.timReconnect_Tick);
			// 
			// timSOVChat
			// 
			this.timSOVChat.Enabled = true;
			this.timSOVChat.Interval = 1;
			this.timSOVChat.Tick += new System.EventHandler(this.timSOVChat_Tick);
			// 
			// timUserWatch
			// 
			this.timUserWatch.Enabled = true;
			this.timUserWatch.Tick += new System.EventHandler(this.timUserWatch_Tick);
			// 
			// ListviewTabs
			// 
			this.ListviewTabs.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			this.ListviewTabs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.ListviewTabs.Controls.Add(this.BNET);
			this.ListviewTabs.Controls.Add(this.SOV);
			this.ListviewTabs.Location = new System.Drawing.Point(426, 35);
			this.ListviewTabs.Multiline = true;
			this.ListviewTabs.Name = "ListviewTabs";
			this.ListviewTabs.SelectedIndex = 0;
			this.ListviewTabs.Size = new System.Drawing.Size(155, 227);
			this.ListviewTabs.TabIndex = 7;
			this.ListviewTabs.SelectedIndexChanged += new System.EventHandler(this.ListviewTabs_SelectedIndexChanged);
			// 
			// BNET
			// 
			this.BNET.BackColor = System.Drawing.Color.Black;
			this.BNET.Controls.Add(this.lblChannel);
			this.BNET.Controls.Add(this.lvUsers);
			this.BNET.Location = new System.Drawing.Point(4, 4);
			this.BNET.Name = "BNET";
			this.BNET.Padding = new System.Windows.Forms.Padding(3);
			this.BNET.Size = new System.Drawing.Size(147, 201);
			this.BNET.TabIndex = 0;
			this.BNET.Text = "BNET";
			// 
			// lblChannel
			// 
			this.lblChannel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblChannel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblChannel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblChannel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(192)), ((System.Byte)(0)));
			this.lblChannel.Location = new System.Drawing.Point(0, 0);
			this.lblChannel.Name = "lblChannel";
			this.lblChannel.Size = new System.Drawing.Size(148, 15);
			this.lblChannel.TabIndex = 6;
			this.lblChannel.Text = "Offline";
			this.lblChannel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// SOV
			// 
			this.SOV.BackColor = System.Drawing.Color.Black;
			this.SOV.Controls.Add(this.lblSOVChannel);
			this.SOV.Controls.Add(this.lvSOVUsers);
			this.SOV.Location = new System.Drawing.Point(4, 4);
			this.SOV.Name = "SOV";
			this.SOV.Padding = new System.Windows.Forms.Padding(3);
			this.SOV.Size = new System.Drawing.Size(147, 201);
			this.SOV.TabIndex = 1;
			this.SOV.Text = "SOV";
			// 
			// lblSOVChannel
			// 
			this.lblSOVChannel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblSOVChannel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblSOVChannel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSOVChannel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(192)), ((System.Byte)(0)));
			this.lblSOVChannel.Location = new System.Drawing.Point(0, 0);
			this.lblSOVChannel.Name = "lblSOVChannel";
			this.lblSOVChannel.Size = new System.Drawing.Size(148, 15);
			this.lblSOVChannel.TabIndex = 8;
			this.lblSOVChannel.Text = "Offline";
			this.lblSOVChannel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lvSOVUsers
			// 
			this.lvSOVUsers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.lvSOVUsers.BackColor = System.Drawing.Color.Black;
			this.lvSOVUsers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																			this.columnHeader1});
			this.lvSOVUsers.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lvSOVUsers.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.lvSOVUsers.FullRowSelect = true;
			this.lvSOVUsers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvSOVUsers.Location = new System.Drawing.Point(-1, 15);
			this.lvSOVUsers.MultiSelect = false;
			this.lvSOVUsers.Name = "lvSOVUsers";
			this.lvSOVUsers.ShowItemToolTips = true;
			this.lvSOVUsers.Size = new System.Drawing.Size(149, 187);
			this.lvSOVUsers.SmallImageList = this.IL;
			this.lvSOVUsers.TabIndex = 7;
			this.lvSOVUsers.UseCompatibleStateImageBehavior = false;
			this.lvSOVUsers.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Username";
			this.columnHeader1.Width = 120;
			// 
			// lblAMDetected
			// 
			this.lblAMDetected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblAMDetected.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblAMDetected.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAMDetected.ForeColor = System.Drawing.Color.LightSeaGreen;
			this.lblAMDetected.Location = new System.Drawing.Point(430, 24);
			this.lblAMDetected.Name = "lblAMDetected";
			this.lblAMDetected.Size = new System.Drawing.Size(148, 15);
			this.lblAMDetected.TabIndex = 9;
			this.lblAMDetected.Text = "Ban Count: 0";
			this.lblAMDetected.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tmrUsersBanned
			// 
			this.tmrUsersBanned.Enabled = true;
			this.tmrUsersBanned.Interval = 2000;
			this.tmrUsersBanned.Tick += new System.EventHandler(this.tmrUsersBanned_Tick);
			// 
			// timSecond
			// 
			this.timSecond.Enabled = true;
			this.timSecond.Interval = 1000;
			this.timSecond.Tick += new System.EventHandler(this.timSecond_Tick);
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(578, 290);
			this.Controls.Add(this.lblAMDetected);
			this.Controls.Add(this.cboTextRight);
			this.Controls.Add(this.cboText);
			this.Controls.Add(this.cboTextLeft);
			this.Controls.Add(this.txtChat);
			this.Controls.Add(this.menuStrip1);
			this.Controls.Add(this.ListviewTabs);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Forsaken Ops";
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.Resize += new System.EventHandler(this.frmMain_Resize);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.mnulvUsersPopup.ResumeLayout(false);
			this.ListviewTabs.ResumeLayout(false);
			this.BNET.ResumeLayout(false);
			this.SOV.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#endregion
	}
}
