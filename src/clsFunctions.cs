using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace Destiny
{
	/// <summary>
	/// Helper routines for one connection: icon selection, realm naming, flood and random-name
	/// detection, safelist checks and chat command dispatch. All list state is per instance and
	/// none of it is locked.
	/// </summary>
	internal class clsFunctions
	{
		private clsConnection Connection;

		/// <summary>
		/// Bit values of the user flags field; GetIconIndex and the flood checks test these same
		/// bits as raw numbers.
		/// </summary>
		public enum FlagType
		{
			Bliz_Rep = 0x1,
			BNET_Admin = 0x8,
			Operator = 0x2,
			Speaker = 0x4,
			Guest = 0x40,
			Squelched = 0x20,
			No_UDP = 0x10
		}
		
		/// <summary>
		/// Indexes into the icon image list, so the order and values must match the image order.
		/// </summary>
		public enum Icons
		{
			Mod1 = 0,
			Mod2 = 1,
			BNET = 2,
			BLIZ = 3,
			Glasses = 4,
			Speaker = 5,
			Lag1 = 6,
			Lag2 = 7,
			Lag3 = 8,
			Lag4 = 9,
			Lag5 = 10,
			Lag6 = 11,
			DRTL = 12,
			D2DV = 13,
			D2XP = 14,
			STAR = 15,
			SEXP = 16,
			SEXP0 = 17,
			SEXP1 = 18,
			SEXP2 = 19,
			SEXP3 = 20,
			SEXP4 = 21,
			SEXP5 = 22,
			SEXP6 = 23,
			SEXP7 = 24,
			SEXP8 = 25,
			SEXP9 = 26,
			SEXP10 = 27,
			SEXPLadder = 28,
			W2BN = 29,
			WAR3 = 30,
			W3XP1 = 31,
			W3XP2 = 32,
			JSTR = 33,
			CHAT = 34,
			SPWN = 35,
			JSPWN = 36,
			SSHR = 37,
			DSHW = 38,
			Squelch = 39,
			Check = 40,
			X = 41,
			Creator = 42,
			God = 43
		}

		/// <summary>
		/// Numbering continues from Icons (last is 43), so both sets can share one image list.
		/// </summary>
		public enum SOVIcons
		{
			Sysop = 44,
			Admin = 45,
			Operator = 46,
			Sovereign = 47,
			Chat = 48,
			Unknown = 49,
			Ignored = 50
		}

		// Automatic Protection System vars

		public bool AM_Detected;
		/// <summary>
		/// Tick counts are Environment.TickCount cast to uint, so differences taken by subtraction
		/// stay correct when the counter wraps.
		/// </summary>
		public uint AM_LastDetected;
		/// <summary>
		/// The AMJ_ lists run in parallel: index i in each describes the same join. They must be
		/// added to and trimmed together.
		/// </summary>
		private ArrayList AMJ_Users = new ArrayList();
		private ArrayList AMJ_TickCounts = new ArrayList();
		private ArrayList AMJ_Pings = new ArrayList();
		private ArrayList AMJ_Flags = new ArrayList();
		public string AM_BanUsername = "";
		public ArrayList AM_BanUsernames = new ArrayList();
		public ArrayList AM_BanUsernamesTick = new ArrayList();
		public uint AM_BanUsernameTick;
		public string AM_BanPing = "";
		public bool AM_BanRandom;
		public bool AM_BanPlug;
		public bool AM_BanShortVisit;
		public bool AM_SpamBan;
		/// <summary>
		/// Parallel lists for recent chat lines. Each is trimmed to 10 on its own, and they stay
		/// aligned only because all three grow together.
		/// </summary>
		private ArrayList AMT_Users = new ArrayList();
		private ArrayList AMT_Messages = new ArrayList();
		private ArrayList AMT_TickCounts = new ArrayList();
		public bool AM_MimicBan;
		public bool AM_RepeatBan;

		private ArrayList AML_TickCounts = new ArrayList(); //LockDown

		// Whisper Protection System

		public string AMW_Username = "";
		public bool AMW_Random;
		public string AMW_Ping = "";
		public bool AMW_Plug;

		/// <summary>
		/// Parallel lists for recent whispers, capped at 10 entries.
		/// </summary>
		private ArrayList AMW_Users = new ArrayList();
		private ArrayList AMW_Pings = new ArrayList();
		private ArrayList AMW_Flags = new ArrayList();
		private ArrayList AMW_TickCounts = new ArrayList();
		private ArrayList AMW_Usernames = new ArrayList();

		// Safelist System
		
		private ArrayList CS_LastUsers = new ArrayList();
		private ArrayList CS_LastTimes = new ArrayList();

		// Misc
		
		private Regex objAlphaPattern = new Regex(@"[^a-z,A-Z]");
		private Regex objNumericPattern = new Regex("[^0-9]");
		private Regex objAlphaUpperPattern = new Regex("[^A-Z]");
		private Regex objAlphaLowerPattern = new Regex(@"[^a-z]");

		/// <summary>
		/// Small caches of earlier IsRandom2 and IsRandom3 results, keyed by exact text, with
		/// string and result lists kept in step.
		/// </summary>
		private ArrayList IR2_Strings = new ArrayList();
		private ArrayList IR2_Bool = new ArrayList();
		private ArrayList IR3_Strings = new ArrayList();
		private ArrayList IR3_Bool = new ArrayList();

		public enum InputType
		{
			Console = 0,
			Talk = 1,
			Whisper = 2,
			SOVNetwork = 3
		}

		/// <summary>
		/// Names whose next database safelist check is skipped once; CheckSafelist removes a name
		/// when it uses it.
		/// </summary>
		public ArrayList SafelistOverride = new ArrayList();

		private string[] patterns = new string[6];
		private Regex[] RegPatterns = new Regex[6];

		public clsFunctions(clsConnection connection)
		{
			Connection = connection;
			// Patterns run over the V/C form made by IsRandom3. The leading and trailing '.' need
			// one more character on each side, so a run at the very start or end of a name does
			// not match.
			patterns = new[]{".VVVV.",".CCCC.CCCC.",".CCC.CCC.",".VV.CCCC.",".CVVV.",".VCCVCCC."};
			RegPatterns = new[]
			              	{
			              		new Regex(patterns[0], RegexOptions.IgnoreCase),
			              		new Regex(patterns[1], RegexOptions.IgnoreCase),
			              		new Regex(patterns[2], RegexOptions.IgnoreCase),
			              		new Regex(patterns[3], RegexOptions.IgnoreCase),
			              		new Regex(patterns[4], RegexOptions.IgnoreCase),
			              		new Regex(patterns[5], RegexOptions.IgnoreCase)
			              	};
		}
		
		/// <summary>
		/// Left-pads to four digits: 7 gives "0007", 123 gives "0123", and 12345 is returned
		/// unchanged.
		/// </summary>
		private string LineFormat(int LineNum)
		{
			switch (LineNum.ToString().Length)
			{
				case 1:
					return "000" + LineNum;
				case 2:
					return "00" + LineNum;
				case 3:
					return "0" + LineNum;
				default:
					return LineNum.ToString();
			}
		}

		private string HexFormat(string HEX)
		{
			if (HEX.Length == 1)
			{
				return "0" + HEX;
			}
			return HEX;
		}

		/// <summary>
		/// Shows control characters (below 32) and codes 128 to 158 as '.', for a printable dump
		/// column.
		/// </summary>
		private string ChrFormat(string CHR)
		{
			if (Convert.ToByte(Convert.ToChar(CHR)) < 32)
			{
				return ".";
			}
			if ((Convert.ToByte(Convert.ToChar(CHR)) > 127) & (Convert.ToByte(Convert.ToChar(CHR)) < 159))
			{
				return ".";
			}
			return CHR;
		}

		private string HexFromInt(int INT)
		{
			return INT.ToString("X");
		}

		/// <summary>
		/// Reads two characters as a little-endian 16-bit value: first char 0x01, second 0x02 gives
		/// 1 + 2*256 = 513. Shorter input gives 0.
		/// </summary>
		public int IntFromWORD(string WORD)
		{
			if (WORD.Length < 2)
			{
				return 0;
			}
			int LValue = (Convert.ToInt32(Convert.ToChar(WORD.Substring(1, 1))));
			int HValue = (Convert.ToInt32(Convert.ToChar(WORD.Substring(0, 1))));
			HValue = HValue + (LValue * 256);
			return HValue;
		}

		/// <summary>
		/// Little-endian 32-bit read: byte 0 is lowest. Input shorter than 4 characters gives 0.
		/// </summary>
		public long LongFromDWORD(string DWORD)
		{
			if (DWORD.Length < 4)
			{
				return 0;
			}
			int L2Value = Convert.ToInt32(Convert.ToChar(DWORD.Substring(3, 1)));
			int L1Value = Convert.ToInt32(Convert.ToChar(DWORD.Substring(2, 1)));
			int LValue = Convert.ToInt32(Convert.ToChar(DWORD.Substring(1, 1)));
			int HValue = Convert.ToInt32(Convert.ToChar(DWORD.Substring(0, 1)));
			HValue = HValue + (LValue * 256) + (L1Value * 256 * 256) + (L2Value * 256 * 256 * 256);
			return HValue;
		}
		
		/// <summary>
		/// Little-endian 64-bit read over 8 characters; shorter input gives 0.
		/// </summary>
		public long LongFromQWORD(string QWORD)
		{
			if (QWORD.Length < 8)
			{
				return 0;
			}
			long L6Value = Convert.ToInt64(Convert.ToChar(QWORD.Substring(7, 1)));
			long L5Value = Convert.ToInt64(Convert.ToChar(QWORD.Substring(6, 1)));
			long L4Value = Convert.ToInt64(Convert.ToChar(QWORD.Substring(5, 1)));
			long L3Value = Convert.ToInt64(Convert.ToChar(QWORD.Substring(4, 1)));
			long L2Value = Convert.ToInt64(Convert.ToChar(QWORD.Substring(3, 1)));
			long L1Value = Convert.ToInt64(Convert.ToChar(QWORD.Substring(2, 1)));
			long LValue = Convert.ToInt64(Convert.ToChar(QWORD.Substring(1, 1)));
			long HValue = Convert.ToInt64(Convert.ToChar(QWORD.Substring(0, 1)));
			HValue = HValue + (LValue * 256) + (L1Value * 256 * 256) + (L2Value * 256 * 256 * 256) + (L3Value * 256 * 256 * 256 * 256) + (L4Value * 256 * 256 * 256 * 256 * 256) + (L5Value * 256 * 256 * 256 * 256 * 256 * 256) + (L6Value * 256 * 256 * 256 * 256 * 256 * 256 * 256);
			return HValue;
		}

		public string ReverseString(string Data)
		{
			char[] charArray = Data.ToCharArray();
			Array.Reverse(charArray);
			return new string(charArray);
		}

		public int Asc(string Value)
		{
			// Code of the first character; an empty string throws.
			return Convert.ToInt32((Value.ToCharArray())[0]);
		}

		public string Chr(int Value)
		{
			return ((char) Value).ToString();
		}

		/// <summary>
		/// Waits while still pumping the message loop, so the form keeps repainting. It is a busy
		/// wait, so it holds the CPU for the whole delay. The uint subtraction survives TickCount
		/// wrapping.
		/// </summary>
		public void Pause(uint Milliseconds)
		{
			uint StartTick = (uint) Environment.TickCount;
			while (((uint) Environment.TickCount - StartTick) < Milliseconds)
			{
				System.Windows.Forms.Application.DoEvents();
			}
		}
		
		public string GetClientName(string Product)
		{
			switch (Product)
			{
				case "STAR":
					return "StarCraft";
				case "SEXP":
					return "StarCraft: Brood War";
				case "SSHR":
					return "StarCraft Shareware";
				case "SPWN":
					return "StarCraft Spawn";
				case "DRTL":
					return "Diablo";
				case "D2DV":
					return "Diablo II";
				case "D2XP":
					return "Diablo II: Lord of Destruction";
				case "W2BN":
					return "WarCraft II: Battle.net Edition";
				case "WAR3":
					return "WarCraft III: Reign of Chaos";
				case "W3XP":
					return "WarCraft III: The Frozen Throne";
				case "CHAT":
					return "Chat";
				default:
					return "Unknown Game";
			}
		}

		/// <summary>
		/// Flag bits are tested from highest rank down, so a user with several bits gets the first
		/// match. Username, product and ping are not used.
		/// </summary>
		public int GetSOVIconIndex(string Username, string Product, long Flags, long Ping)
		{
			if ((Flags & 1) == 1)
				return (int) SOVIcons.Sysop;
			
			if ((Flags & 2) == 2)
				return (int) SOVIcons.Admin;

			if ((Flags & 4) == 4)
				return (int) SOVIcons.Operator;

			return (int) SOVIcons.Sovereign;
		}
		
		/// <summary>
		/// The order of the checks sets precedence: Blizzard rep, then admin, guest, operator,
		/// speaker, squelch, then named users, then the product icon.
		/// </summary>
		public int GetIconIndex(string Username, string Product, long Flags, long Ping, string StatString)
		{
			// 1 = Bliz Rep, 2 = Operator, 4 = Graphical Speaker, 8 = BNET Admin, 64 = Guest, 32 = Squelch, 16 = No UDP
			if ((Flags & 1) == 1)
			{
				return (int) Icons.BLIZ;				
			}
			else if ((Flags & 8) == 8)
			{
				return (int) Icons.BNET;
			}
			else if ((Flags & 64) == 64)
			{
				return (int) Icons.Glasses;
			}
			else if ((Flags & 2) == 2)
			{
				// The DisplayMallet setting chooses between the two operator icons.
				if (!Connection.frmmain.Settings.DisplayMallet)
					return (int) Icons.Mod1;

				return (int) Icons.Mod2;
			}
			else if ((Flags & 4) == 4)
			{
				return (int) Icons.Speaker;
			}
			else if ((Flags & 32) == 32)
			{
				return (int) Icons.Squelch;
			}
			else if (Username == "Maker]Tag[")
			{
				return (int) Icons.Creator;
			}
			else if (Username == "Maker")
			{
				return (int) Icons.Creator;
			}
			else if (Username == "Patron@USWest")
			{
				return (int) Icons.God;
			}

			// An empty stat string is replaced with a default so the Split lookups below have
			// enough fields. With the default, field 3 is "0", which gives SEXP0.
			if (StatString == "")
				StatString = "PXES 0 0 0 0 0 0 0 0 PXES";
			
			switch (Product)
			{
				case "STAR":
					return (int) Icons.STAR;
				case "SEXP":
					// Check to see which Brood War Icon the user should get
					switch (StatString.Split(' ')[3])
					{
						case "0":
							return (int) Icons.SEXP0;
						case "1":
							return (int) Icons.SEXP1;
						case "2":
							return (int) Icons.SEXP2;
						case "3":
							return (int) Icons.SEXP3;
						case "4":
							return (int) Icons.SEXP4;
						case "5":
							return (int) Icons.SEXP5;
						case "6":
							return (int) Icons.SEXP6;
						case "7":
							return (int) Icons.SEXP7;
						case "8":
							return (int) Icons.SEXP8;
						case "9":
							return (int) Icons.SEXP9;
						case "10":
							return (int) Icons.SEXP10;
						default:
							return (int) Icons.SEXP0;
					}
				case "DRTL":
					// Check to see which Diablo Icon the user should get
					switch (StatString.Split(' ')[2])
					{
						case "0":
							return (int) Icons.DSHW; //Shareware needs 0 Diablo Icon
						default:
							return (int) Icons.DRTL;
					}
				case "D2DV":
					return (int) Icons.D2DV;
				case "D2XP":
					return (int) Icons.D2XP;
				case "W2BN":
					return (int) Icons.W2BN;
				case "WAR3":
					return (int) Icons.WAR3;
				case "W3XP":
					return (int) Icons.W3XP1;
				case "CHAT":
					return (int) Icons.CHAT;
				case "JSTR":
					return (int) Icons.JSTR;
				case "SPWN":
					return (int) Icons.SPWN;
				case "JSHR":
					return (int) Icons.JSPWN;
				default:
					// Unknown products show the WAR3 icon.
					return (int) Icons.WAR3;
			}
		}

		/// <summary>
		/// Counts a leave only when the same name joined under 250 ms earlier, a sign of bots that
		/// join and leave at once. The realm part is cut off so names match those logged by
		/// Automation_Join.
		/// </summary>
		public void Automation_Leave(string Username)
		{
			if (Username.IndexOf('@') > -1)
				Username = Username.Substring(0, Username.IndexOf('@'));
			uint TC = (uint) Environment.TickCount;
			for (int i = 0; i < AMJ_Users.Count; i++)
			{
				// Find the user who just left
				if (((string) AMJ_Users[i]) == Username)
				{
					// Find out the difference from this tick count and their join tick count
					if ((TC - (uint) AMJ_TickCounts[i]) < 250)
					{
						AML_TickCounts.Add(TC);
						// Only the first matching join entry is counted.
						break; // Stop this loop, we're done here
					}
				}
			}
			// Keep the list short
			if (AML_TickCounts.Count > 10)
				AML_TickCounts.RemoveAt(0);
			// Figure out how many users left and calculate their time difference
			int Counter = 0;
			// The newest entry is left out of the count. With 3 or more quick leaves inside a
			// minute, and no join flood already flagged, floodban turns on for high ping, random
			// names and short visits.
			for (int i = 0; i < AML_TickCounts.Count - 1; i++)
			{
				// Get difference in time from the current time and the time logged
				if ((TC - (uint) AML_TickCounts[i]) < 60000)
				{
					Counter++;
				}
			}
			if (Counter >= 3 && !AM_Detected)
			{
				AM_BanPing = ">500";
				AM_BanRandom = true;
				AM_BanShortVisit = true;
			}
		}

		/// <summary>
		/// Logs a join and decides whether the last seven joins form a flood. The name is stored
		/// without its realm.
		/// </summary>
		public void Automation_Join(string Username, long Ping, long Flags)
		{
			// Remove the @ and realm
			if (Username.IndexOf('@') > -1)
				Username = Username.Substring(0, Username.IndexOf('@'));
			uint TC = ((uint) Environment.TickCount);
			// Log the user
			AMJ_Users.Add(Username);
			AMJ_TickCounts.Add(TC);
			AMJ_Pings.Add(Ping);
			AMJ_Flags.Add(Flags);
			// keep their lists short and tidy by removing the oldest entry
			if (AMJ_Users.Count > 7)
				AMJ_Users.RemoveAt(0);
			if (AMJ_TickCounts.Count > 7)
				AMJ_TickCounts.RemoveAt(0);
			if (AMJ_Pings.Count > 7)
				AMJ_Pings.RemoveAt(0);
			if (AMJ_Flags.Count > 7)
				AMJ_Flags.RemoveAt(0);
			// Figure out how many users joined and calculate their time difference
			int Counter = 0;
			// Counts neighbouring join pairs under 200 ms apart whose older join is still within 2
			// minutes. Three such pairs need at least four joins, for example at ticks 0, 100, 250
			// and 400.
			for (int i = 0; i < AMJ_TickCounts.Count - 1; i++)
			{
				// Get difference in time from the current time and the time logged
				if (((TC - ((uint) AMJ_TickCounts[i])) < 120000) && (((uint) AMJ_TickCounts[i + 1] - ((uint) AMJ_TickCounts[i])) < 200))
				{
					Counter++;
				}
			}
			if (Counter >= 3)
			{
				AM_Detected = true;
				AM_LastDetected = TC;
				// See if Username has been mimicked
				if (Like(((string) AMJ_Users[AMJ_Users.Count - 2]), ((string) AMJ_Users[AMJ_Users.Count - 1]).Split('#')[0] + "#*"))
				{
					if (AM_BanUsername == "")
					{
						AM_BanUsername = ((string) AMJ_Users[AMJ_Users.Count - 1]).Split('#')[0] + "#*";
						AM_BanUsernameTick = TC;
					}
					else
					{
						// Before a new pattern replaces the current one, the current one is saved
						// once in AM_BanUsernames so ProcessFloodban keeps applying it.
						bool AlreadyAdded = false;
						for (int i = 0; i < AM_BanUsernames.Count; i++)
						{
							if (((string) AM_BanUsernames[i]) == AM_BanUsername)
							{
								AlreadyAdded = true;
								break;
							}
						}
						if (!AlreadyAdded)
						{
							AM_BanUsernames.Add(AM_BanUsername);
							AM_BanUsernamesTick.Add(AM_BanUsernameTick);
						}
						AM_BanUsername = ((string) AMJ_Users[AMJ_Users.Count - 1]).Split('#')[0] + "#*";
						AM_BanUsernameTick = TC;
					}
				}
				// See if the people who joined all have the same alliance, if so then ban for / ping, if not ped
				long AvgPing = 0;
				for (int i = 0; i < AMJ_Pings.Count; i++)
				{
					AvgPing = AvgPing + ((long) AMJ_Pings[i]);
				}
				AvgPing = AvgPing / AMJ_Pings.Count;
				// Averages above 1200 are halved first: an average of 1500 becomes 750 and gives
				// ">600". Averages from 0 up to 400 leave AM_BanPing as it was.
				if (AvgPing > 1200)
					AvgPing = AvgPing / 2;
				if (AvgPing > 1000)
					AM_BanPing = ">1000";
				else if (AvgPing > 800)
					AM_BanPing = ">800";
				else if (AvgPing > 600)
					AM_BanPing = ">600";
				else if (AvgPing > 400)
					AM_BanPing = ">400";
				else if (AvgPing < 0)
					AM_BanPing = "<0";
				else if (AvgPing == 0)
					AM_BanPing = "=0";
				
				//See if the usernames are all random, if so ban for random
				int RandCounter = 0;
				// The newest name is left out; three or more random-looking names among the rest
				// turn on the random ban.
				for (int i = 0; i < (AMJ_Users.Count - 1); i++)
				{
					if (IsRandom((string) AMJ_Users[i]))
					{
						RandCounter++;
					}
				}
				if (RandCounter >= 3)
				{
					AM_BanRandom = true;
				}
				else
				{
					AM_BanRandom = false;
				}

				//See whether to plug ban
				int PlugCounter = 0;
				// Flag 16 means no UDP (a plug). Three or more such users among the logged joins
				// turn on the plug ban.
				for (int i = 0; i < (AMJ_Users.Count - 1); i++)
				{
					if ((((long) AMJ_Flags[i]) & 16) == 16) // No UDP == 16
					{
						PlugCounter++;
					}
				}
				if (PlugCounter >= 3)
				{
					AM_BanPlug = true;
				}
				else
				{
					AM_BanPlug = false;
				}

				//See if short visit
				int ShortVisitCounter = 0;
				// A short-visit ban is used only when none of the four other tests produced
				// anything to ban on.
				if (AM_BanUsername != "") // IF the wildcard reflection caught
					ShortVisitCounter++;
				if (AM_BanPing != "") // IF the average ping caught
					ShortVisitCounter++;
				if (AM_BanRandom) // IF more than 3 usernames were random
					ShortVisitCounter++;
				if (AM_BanPlug) // IF more than 3 people had no upd [plug]
					ShortVisitCounter++;
				if (ShortVisitCounter < 1)
				{
					AM_BanShortVisit = true;
				}
				else
				{
					AM_BanShortVisit = false;
				}
			}
		}

		/// <summary>
		/// Whisper flood check. It runs on the whispers logged before this one, so the current
		/// whisper counts only from the next call on, and it needs at least five logged first.
		/// </summary>
		public void Automation_Whisper(string Username, long Flags, long Ping)
		{
			if (AMW_Users.Count >= 5)
			{
				int Counter = 0;
				for (int i = 0; i < (AMW_TickCounts.Count - 1); i++)
				{
					// Get difference in time from the current time and the time logged
					if (((uint) AMW_TickCounts[i + 1] - ((uint) AMW_TickCounts[i])) <= 300)
					{
						Counter++;
					}
				}
				if (Counter >= 3)
				{
					// 3 or more messages received seperately by less than 1/3 of a second

					// See if Username has been mimicked
					if (Like(((string) AMW_Users[AMW_Users.Count - 2]), ((string) AMW_Users[AMW_Users.Count - 1]).Split('#')[0] + "#*"))
					{
						if (AMW_Username == "")
						{
							AMW_Username = ((string) AMW_Users[AMW_Users.Count - 1]).Split('#')[0] + "#*";
						}
						else
						{
							bool AlreadyAdded = false;
							for (int i = 0; i < AMW_Usernames.Count; i++)
							{
								if (((string) AMW_Usernames[i]) == AMW_Username)
								{
									AlreadyAdded = true;
									break;
								}
							}
							if (!AlreadyAdded)
							{
								AMW_Usernames.Add(AMW_Username);
							}
							AMW_Username = ((string) AMW_Users[AMW_Users.Count - 1]).Split('#')[0] + "#*";
						}
					}

					// See if the people who whispered all have the same alliance, if so then ban for / ping, if not ped
					long AvgPing = 0;
					for (int i = 0; i < AMW_Pings.Count; i++)
					{
						AvgPing = AvgPing + ((long) AMW_Pings[i]);
					}
					// Unlike the join check, high averages are not halved here.
					AvgPing = AvgPing / AMW_Pings.Count;
					if (AvgPing > 1000)
						AMW_Ping = ">1000";
					else if (AvgPing > 800)
						AMW_Ping = ">800";
					else if (AvgPing > 600)
						AMW_Ping = ">600";
					else if (AvgPing > 400)
						AMW_Ping = ">400";
					else if (AvgPing < 0)
						AMW_Ping = "<0";
					else if (AvgPing == 0)
						AMW_Ping = "=0";

					//See if the usernames are all random, if so ban for random

					int RandCounter = 0;
					// The newest logged whisper is left out of the random and plug counts.
					for (int i = 0; i < (AMW_Users.Count - 1); i++)
					{
						if (IsRandom((string) AMW_Users[i]))
						{
							RandCounter++;
						}
					}
					if (RandCounter >= 3)
					{
						AMW_Random = true;
					}
					else
					{
						AMW_Random = false;
					}

					//See whether to plug ban
					int PlugCounter = 0;
					for (int i = 0; i < (AMW_Users.Count - 1); i++)
					{
						if ((((long) AMW_Flags[i]) & 16) == 16) // No UDP == 16
						{
							PlugCounter++;
						}
					}
					if (PlugCounter >= 3)
					{
						AMW_Plug = true;
					}
					else
					{
						AMW_Plug = false;
					}
				}
				else
				{
					// When there is no flood, all whisper ban state is cleared, including the
					// saved patterns.
					AMW_Username = "";
					AMW_Random = false;
					AMW_Ping = "";
					AMW_Plug = false;
					AMW_Usernames.Clear();
				}
			}

			//Shift their message into the collection, we'll remove the oldest one later
			AMW_Users.Add(Username);
			AMW_Pings.Add(Ping);
			AMW_Flags.Add(Flags);
			AMW_TickCounts.Add(((uint) Environment.TickCount));

			//Remove their old message if applicable
			if (AMW_Users.Count > 10)
				AMW_Users.RemoveAt(0);
			if (AMW_Pings.Count > 10)
				AMW_Pings.RemoveAt(0);
			if (AMW_Flags.Count > 10)
				AMW_Flags.RemoveAt(0);
			if (AMW_TickCounts.Count > 10)
				AMW_TickCounts.RemoveAt(0);
		}
		
		/// <summary>
		/// Checks a chat line for spam, mimicry and repeats. It returns true when a ban was
		/// triggered; in that case the line is not logged.
		/// </summary>
		public bool Automation_Talk(string Username, string Message)
		{
			uint TC = (uint) Environment.TickCount;
			if (AMT_Users.Count >= 5)
			{
				int Counter = 0;
				// Four or more neighbouring gaps of 300 ms or less across the last ten lines mark
				// a spam flood. The ban is sent only if the SpamBan setting is on.
				for (int i = 0; i < (AMT_TickCounts.Count - 1); i++)
				{
					// Get difference in time from the current time and the time logged
					if (((uint) AMT_TickCounts[i + 1] - (uint) AMT_TickCounts[i]) <= 300)
						Counter++;
				}
				if (Counter >= 4)
				{
					AM_SpamBan = true;
					AM_Detected = true;
					AM_LastDetected = TC;
					//4 or more messages received seperately by less than 1/3 of a second						
					if (Connection.frmmain.Settings.SpamBan)
						Connection.SendChat("/ban " + Username + " Spam");
				}
				
				// See if the message was mimicked [with a 3 second threshold]						
				for (int i = 0; i < AMT_Messages.Count; i++)
				{
					if (((string) AMT_Messages[i]) == Message)
					{
						// Another user sending the same text within 3 seconds counts as a mimic;
						// the same user within 1 second counts as a repeat.
						if (((string) AMT_Users[i] != Username) && ((TC - (uint) AMT_TickCounts[i]) <= 3000))
						{
							AM_MimicBan = true;
							AM_Detected = true;
							AM_LastDetected = TC;
							
							if (Connection.frmmain.Settings.MimicBan)
								Connection.SendChat("/ban " + Username + " Mimic");
							return true;
							
						}
						else if (((string) AMT_Users[i] == Username) && ((TC - (uint) AMT_TickCounts[i]) <= 1000))
						{
							AM_RepeatBan = true;
							AM_Detected = true;
							AM_LastDetected = TC;

							if (Connection.frmmain.Settings.RepeatBan)
								Connection.SendChat("/ban " + Username + " Repeat");
							return true;
						}
					}
				}
			}

			// Logging happens last, so the checks above compare only against earlier lines.
			AMT_Users.Add(Username);
			AMT_Messages.Add(Message);
			AMT_TickCounts.Add(TC);
			if (AMT_Users.Count > 10)
				AMT_Users.RemoveAt(0);
			if (AMT_Messages.Count > 10)
				AMT_Messages.RemoveAt(0);
			if (AMT_TickCounts.Count > 10)
				AMT_TickCounts.RemoveAt(0);

			return false;
		}

		/// <summary>
		/// Takes the part just before the last separator: "Name#3@USWest" splits into Name, 3,
		/// USWest and gives 3, so the result is true. A part that is not a number makes Convert
		/// throw.
		/// </summary>
		public bool LoadNumericCheck(string Username)
		{
			if (Username.IndexOf("#") > -1)
			{
				string[] Temp = Username.Split('#', '@');
				int TempNum = Convert.ToInt32(Temp[Temp.GetUpperBound(0) - 1]);
				if (TempNum > 2)
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Turns a VB-style Like pattern into a regex: each literal character becomes a
		/// one-character class and '*' becomes ".*". "Bob#*" becomes "^[B][o][b][#].*$". Matching
		/// ignores case.
		/// </summary>
		public bool Like(string StringToCompare, string Pattern) // Visual Basic's [Like] operator
		{
			string Temp = "";
			for (int i = 0; i < Pattern.Length; i++)
			{
				if ((Pattern.Substring(i, 1) != "*"))
				{
					Temp = Temp + "[" + Regex.Escape(Pattern.Substring(i, 1)) + "]";
				}
				else
				{
					Temp = Temp + "." + Pattern.Substring(i, 1);
				}
			}
			Pattern = Temp;
			if (Pattern.Substring(0, 1) == "[")
			{
				Pattern = "^" + Pattern;
			}
			if ((Pattern.Substring(Pattern.Length - 2, 1) != "*"))
			{
				Pattern += "$";
			}
			return new Regex(Pattern.ToLower(), RegexOptions.IgnoreCase).IsMatch(StringToCompare);
		}

		/// <summary>
		/// A name counts as random only when both the character-mix test and the vowel-pattern test
		/// agree.
		/// </summary>
		public bool IsRandom(string Username)
		{
			if (IsRandom2(Username) && IsRandom3(Username))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public bool IsRandomOR(string Username)
		{
			if (IsRandom2(Username) || IsRandom3(Username))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// True when at least two of the three tests agree.
		/// </summary>
		public bool IsRandomUsername(string Username)
		{
			bool R1 = IsRandom1(Username);
			bool R2 = IsRandom2(Username);
			bool R3 = IsRandom3(Username);
			if ((R1 && R2) || (R2 && R3) || (R1 && R3))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Random when vowels per consonant are at most 2/3. Digits count as consonants and 'y' as
		/// a vowel. For example, 2 vowels and 8 consonants gives 0.25, so the name is random. Names
		/// under 8 characters, or containing any listed punctuation, are never random.
		/// </summary>
		public bool IsRandom1(string Username)
		{
			double MinVowelRatio = 2.0 / 3.0; // 2 / 3 = consonants outnumber vowels by 2:3 in English system
			double VowelCount = 0, ConsoCount = 0;

			if (Username.Length < 8)
				return false; // Older usernames are generally not random

			for (int i = 0; i < Username.Length; i++)
			{
				switch (Username.Substring(i, 1).ToLower())
				{
					case "a":
					case "e":
					case "i":
					case "o":
					case "u":
					case "y": //treat this as a vowel
						VowelCount = VowelCount + 1;
						break;
					case "q":
					case "w":
					case "r":
					case "t":
					case "p":
					case "s":
					case "d":
					case "f":
					case "g":
					case "h":
					case "j":
					case "k":
					case "l":
					case "z":
					case "x":
					case "c":
					case "v":
					case "b":
					case "n":
					case "m":
					case "1":
					case "2":
					case "3":
					case "4":
					case "5":
					case "6":
					case "7":
					case "8":
					case "9":
					case "0":
						ConsoCount = ConsoCount + 1;
						break;
					case "]":
					case "[":
					case "{":
					case "}":
					case "!":
					case "$":
					case "%":
					case "^":
					case "&":
					case "*":
					case "(":
					case ")":
					case ",":
					case ".":
					case "<":
					case ">":
					case "?":
					case ";":
					case "'":
					case ":":
					case "\"":
						return false;
				}
			}

			double Ratio = VowelCount / ConsoCount;
			if (Ratio > MinVowelRatio)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Adds a realm suffix when the name has none. A name with a space, or one already ending
		/// in a known realm, is returned unchanged.
		/// </summary>
		public string UsernameSuffix(string Username, string Username2)
		{
			if (Username.IndexOf(' ') > -1)
			{
				return Username;
			}
			switch (ReverseString((ReverseString(Username).Split('@'))[0]).ToLower())
			{
				case "uswest":
				case "lordaeron":
				case "useast":
				case "azeroth":
				case "europe":
				case "northrend":
				case "asia":
				case "kalimdor":
					return Username;
				default:
					// With Username2, its realm is copied; a non-realm ending in Username2 falls
					// through and the name is returned without a suffix.
					if (Username2 != null)
					{
						switch (ReverseString((ReverseString(Username2).Split('@'))[0]).ToLower())
						{
							case "uswest":
								return Username + "@USWest";
							case "lordaeron":
								return Username + "@Lordaeron";
							case "useast":
								return Username + "@USEast";
							case "azeroth":
								return Username + "@Azeroth";
							case "europe":
								return Username + "@Europe";
							case "northrend":
								return Username + "@Northrend";
							case "asia":
								return Username + "@Asia";
							case "kalimdor":
								return Username + "@Kalimdor";
						}
					}
					else
					{
						// Warcraft III clients get the Warcraft III realm name paired with the
						// server region; other clients get the region name itself.
						if ((Connection.vClient == "WAR3") | (Connection.vClient == "W3XP"))
						{
							switch (GetBNETServerName(Connection.vBNETServer))
							{
								case "USWest":
									return Username + "@Lordaeron";
								case "USEast":
									return Username + "@Azeroth";
								case "Europe":
									return Username + "@Northrend";
								case "Asia":
									return Username + "@Kalimdor";
							}
						}
						else
						{
							return Username + "@" + GetBNETServerName(Connection.vBNETServer);
						}
					}
					return Username;
			}
		}
		
		/// <summary>
		/// Maps a host name or address to its region name. Anything not listed is returned
		/// unchanged, so callers can end up with a raw address as a suffix.
		/// </summary>
		public string GetBNETServerName(string IP)
		{
			switch (IP)
			{
				case "uswest.battle.net":
				case "63.241.83.7":
				case "63.241.83.8":
				case "63.241.83.9":
				case "63.241.83.11":
				case "63.241.83.12":
				case "63.241.83.13":
				case "63.241.83.107":
				case "63.241.83.108":
				case "63.241.83.109":
				case "63.241.83.110":
				case "63.241.83.111":
				case "63.241.83.112":
					return "USWest";
				case "useast.battle.net":
				case "63.240.202.120":
				case "63.240.202.121":
				case "63.240.202.122":
				case "63.240.202.126":
				case "63.240.202.127":
				case "63.240.202.128":
				case "63.240.202.129":
				case "63.240.202.130":
				case "63.240.202.131":
				case "63.240.202.134":
				case "63.240.202.138":
				case "63.240.202.139":
					return "USEast";
				case "europe.battle.net":
				case "213.248.106.65":
				case "213.248.106.66":
				case "213.248.106.67":
				case "213.248.106.68":
				case "213.248.106.200":
				case "213.248.106.201":
				case "213.248.106.202":
				case "213.248.106.204":
					return "Europe";
				case "asia.battle.net":
				case "211.233.0.49":
				case "211.233.0.50":
				case "211.233.0.51":
				case "211.233.0.52":
				case "211.233.0.53":
				case "211.233.0.54":
				case "211.233.0.55":
				case "211.233.0.56":
				case "211.233.0.57":
				case "211.233.0.58":
				case "211.233.0.59":
				case "211.233.0.60":
				case "211.233.0.61":
				case "211.233.0.62":
				case "211.233.0.63":
				case "211.233.0.64":
				case "211.233.0.72":
				case "211.233.0.73":
				case "211.233.0.74":
				case "211.233.0.75":
				case "211.233.0.76":
				case "211.233.0.78":
				case "211.233.0.79":
				case "211.233.0.80":
					return "Asia";
				default:
					return IP;
			}
		}

		/// <summary>
		/// Returns true when the user should be spared. The name is given a realm suffix first so
		/// it compares with suffixed lists.
		/// </summary>
		public bool CheckSafelist(string Username, bool NoCheck)
		{
			uint TC = (uint) Environment.TickCount;
			Username = UsernameSuffix(Username, null);

			for (int i = 0; i < CS_LastUsers.Count; i++)
			{
				if ((Username.ToLower() == ((string) CS_LastUsers[i]).ToLower()) && ((TC - (uint) CS_LastTimes[i]) <= 750))
				{
					// A hit refreshes the time, so a name that keeps coming up stays inside the
					// 750 ms window.
					CS_LastTimes[i] = TC; //In the event someone spams a person with the same username
					return true;
				}
			}

			for (int i = 0; i < Connection.BotVariables.Channel_Users.Count; i++)
			{
				// Channel operators (flag 2) are always safe. This exact match is case-sensitive,
				// unlike the recent-name check above.
				if ((Username == (string) Connection.BotVariables.Channel_Users[i]) && ((((long) Connection.BotVariables.Channel_Flags[i]) & clsBotVariables.BNET_USER_FLAGS.BNET_USER_FLAG_OPERATOR) == clsBotVariables.BNET_USER_FLAGS.BNET_USER_FLAG_OPERATOR))
				{
					return true;
				}
			}
			
			// With NoCheck set, the override list and the database are skipped entirely.
			if (!NoCheck)
			{
				bool Overridden = false;
				for (int i = 0; i < SafelistOverride.Count; i++)
				{
					if (Username == (string) SafelistOverride[i])
					{
						// An override is used up on first use, so it skips the database check only
						// once.
						SafelistOverride.RemoveAt(i);
						Overridden = true;
						break;
					}
				}
				
				if (!Overridden && Connection.frmmain.Database.DatabaseMatch(Username) > 0)
				{
					return true;
				}
			}

			CS_LastUsers.Add(Username);
			CS_LastTimes.Add(TC);

			// Both lists are trimmed together so the indexes stay aligned.
			if (CS_LastUsers.Count > 20)
			{
				CS_LastUsers.RemoveAt(0);
				CS_LastTimes.RemoveAt(0);
			}

			return false;
		}
		
		public string ConvertToLeet(string Text)
		{
			string newText = Text;

			newText = newText.Replace('l', '1');
			newText = newText.Replace('L', '1');
			// 'r' becomes two characters, "|2". It is replaced before the digit replacements,
			// which never add an r.
			newText = newText.Replace("r", "|2");
			newText = newText.Replace("R", "|2");
			newText = newText.Replace('e', '3');
			newText = newText.Replace('E', '3');
			newText = newText.Replace('i', '1');
			newText = newText.Replace('I', '1');
			newText = newText.Replace('s', '5');
			newText = newText.Replace('S', '5');
			newText = newText.Replace('a', '4');
			newText = newText.Replace('A', '4');
			newText = newText.Replace('g', '9');
			newText = newText.Replace('G', '9');
			newText = newText.Replace('t', '7');
			newText = newText.Replace('T', '7');
			newText = newText.Replace('o', '0');
			newText = newText.Replace('O', '0');
			
			return newText;
		}
		
		/// <summary>
		/// Even indexes are upper case and odd ones lower: "hello" becomes "HeLlO".
		/// </summary>
		public string ConvertToAlternate(string Text)
		{
			string newText = "";
			for (int i = 0; i < Text.Length; i++)
			{
				if ((i % 2) == 1)
				{
					newText = newText + Text.Substring(i, 1).ToLower();
				}
				else
				{
					newText = newText + Text.Substring(i, 1).ToUpper();
				}
			}
			return newText;
		}

		/// <summary>
		/// Output is nine key characters, each 'Z' shifted by one of nine offsets from -10 to 9,
		/// then for each input character a marker letter and the character code plus the matching
		/// offset.
		/// </summary>
		public string Encrypt(string Data, bool Encrypt)
		{
			uint i;
			string Binary = "";
			string Final = "";
			string Reference = "Z";
			// A quote is appended and the loop stops one character early, so the quote itself is
			// never encoded.
			Data = Data + Chr(34);

			if ((Encrypt))
			{
				System.Random Rand = new Random();
				int R1 = Rand.Next(-10, 10);
				int R2 = Rand.Next(-10, 10);
				int R3 = Rand.Next(-10, 10);
				int R4 = Rand.Next(-10, 10);
				int R5 = Rand.Next(-10, 10);
				int R6 = Rand.Next(-10, 10);
				int R7 = Rand.Next(-10, 10);
				int R8 = Rand.Next(-10, 10);
				int R9 = Rand.Next(-10, 10);
				for (i = 0; i < Data.Length - 1; i++)
				{
					string Temp = Asc(Data.Substring((int) i, 1)).ToString();
					Temp = Temp.Substring(0, 1);
					// The marker letter comes from the first decimal digit of the code: 'A' is 65,
					// so it takes "A" and adds R6.
					switch (Temp)
					{
						case "1":
							Binary = Binary + "S" + (Asc(Data.Substring((int) i, 1)) + R1);
							break;
						case "2":
							Binary = Binary + "O" + (Asc(Data.Substring((int) i, 1)) + R2);
							break;
						case "3":
							Binary = Binary + "V" + (Asc(Data.Substring((int) i, 1)) + R3);
							break;
						case "4":
							Binary = Binary + "E" + (Asc(Data.Substring((int) i, 1)) + R4);
							break;
						case "5":
							Binary = Binary + "R" + (Asc(Data.Substring((int) i, 1)) + R5);
							break;
						case "6":
							Binary = Binary + "A" + (Asc(Data.Substring((int) i, 1)) + R6);
							break;
						case "7":
							Binary = Binary + "I" + (Asc(Data.Substring((int) i, 1)) + R7);
							break;
						case "8":
							Binary = Binary + "G" + (Asc(Data.Substring((int) i, 1)) + R8);
							break;
						case "9":
							Binary = Binary + "N" + (Asc(Data.Substring((int) i, 1)) + R9);
							break;
					}
				}
				Final = Final + Chr(Asc(Reference) + R1);
				Final = Final + Chr(Asc(Reference) + R2);
				Final = Final + Chr(Asc(Reference) + R3);
				Final = Final + Chr(Asc(Reference) + R4);
				Final = Final + Chr(Asc(Reference) + R5);
				Final = Final + Chr(Asc(Reference) + R6);
				Final = Final + Chr(Asc(Reference) + R7);
				Final = Final + Chr(Asc(Reference) + R8);
				Final = Final + Chr(Asc(Reference) + R9);
				Final = Final + Binary;
			}
			else
			{
				// Decoding splits the nine key characters apart with dots and finds each offset by
				// trying shifts until the character maps back to 'Z'.
				string Total = Data.Substring(0, 9);
				int D;
				for (i = (uint) (Total.Length - 1); i > 0; i-- )
				{
					Total = Total.Substring(0, (int) i) + "." + Total.Substring((int) i);
				}
				string[] Values = Total.Split('.');
				int P1 = 0, P2 = 0, P3 = 0, P4 = 0, P5 = 0, P6 = 0, P7 = 0, P8 = 0, P9 = 0;
				for (i = (uint) Values.GetLowerBound(0); i <= Values.GetUpperBound(0); i++)
				{
					int j = -11;
					bool Brk = false;
					while (j <= 10 && !Brk)
					{
						j = j + 1;
						if (Chr(Asc(Values[i]) + j) == Reference)
						{
							Brk = true;
						}
					}
					Brk = false;
					switch (i)
					{
						case 0:
							P1 = -j;
							break;
						case 1:
							P2 = -j;
							break;
						case 2:
							P3 = -j;
							break;
						case 3:
							P4 = -j;
							break;
						case 4:
							P5 = -j;
							break;
						case 5:
							P6 = -j;
							break;
						case 6:
							P7 = -j;
							break;
						case 7:
							P8 = -j;
							break;
						case 8:
							P9 = -j;
							break;
					}
				}
				Data = Data.Substring(9);
				for (uint j = 0; j < Data.Length; j++)
				{
					D = 0;
					try
					{
						// Reads the number after a marker letter, trying three digits, then two,
						// then one.
						D = System.Convert.ToInt32(Data.Substring((int)j + 1, 3));
					}
					catch (Exception)
					{
						try
						{
							D = System.Convert.ToInt32(Data.Substring((int)j + 1, 2));
						}
						catch (Exception)
						{
							try
							{
								D = System.Convert.ToInt32(Data.Substring((int)j + 1, 1));
							}
							catch (Exception)
							{
							}
						}
					}
					if (Like(D.ToString(), "#[QWERTYUIO]#"))
					{
						continue;
					}
					while (!IsNumeric(D.ToString()))
					{
						D = System.Convert.ToInt32(D.ToString().Substring(0, D.ToString().Length - 1));
					}
					switch(Data.Substring((int) j, 1))
					{
						case "S":
							Final = Final + Chr(D - P1);
							break;
						case "O":
							Final = Final + Chr(D - P2);
							break;
						case "V":
							Final = Final + Chr(D - P3);
							break;
						case "E":
							Final = Final + Chr(D - P4);
							break;
						case "R":
							Final = Final + Chr(D - P5);
							break;
						case "A":
							Final = Final + Chr(D - P6);
							break;
						case "I":
							Final = Final + Chr(D - P7);
							break;
						case "G":
							Final = Final + Chr(D - P8);
							break;
						case "N":
							Final = Final + Chr(D - P9);
							break;
					}
				}
			}
			return Final;
		}

		/// <summary>
		/// True only for strings of ASCII digits; an empty string also gives true.
		/// </summary>
		public bool IsNumeric(string strToCheck)
		{
			Regex objNumericPattern = new Regex("[^0-9]");
			return (!objNumericPattern.IsMatch(strToCheck));
		}

		/// <summary>
		/// Only messages from users with flag 2 are read, and all errors are swallowed. The banned
		/// name is the first word; a leading comma is removed before the safelist check.
		/// </summary>
		public void ParseServerInfo(string Message, long Flags)
		{
			try
			{
				if (((Flags & 2) == 2))
				{
					if (Message.IndexOf("was banned by") > -1)
					{
						string UserName = ((Message.Split(' '))[0]);
						string Admin = ((Message.Split(' '))[4]);
						string Reason = "";
						if (Message.Split(' ').GetUpperBound(0) > 4)
						{
							Admin = Admin.Substring(0, Admin.Length);
							Reason = Message.Substring(UserName.Length + Admin.Length + "was banned by".Length + 4);
							Reason = Reason.Substring(0, Reason.Length - 2);
						}
						// Floodbans are listed by frmMain's tmrUsersBanned.
						if (Reason.StartsWith("Floodban"))
						{
							Connection.UsersBanned.Add(UserName);
						}
						// Auto-unban undoes a ban made by anyone but the bot. With no reason the
						// banner's name keeps the closing '.'.
						if (Connection.frmmain.Settings.AutoUnban && Admin != Connection.BotVariables.DisplayUsername && Admin != Connection.BotVariables.DisplayUsername + ".")
						{
							Connection.SendChat("/unban " + UserName);
						}
						if (UserName.Substring(0, 1) == ",")
						{
							Connection.Functions.CheckSafelist(UserName.Substring(1), true);
						}
						else
						{
							Connection.Functions.CheckSafelist(UserName, true);
						}
						// The banned list stays free of case-insensitive duplicates.
						bool AlreadyAdded = false;
						for (int i = 0; i < Connection.BotVariables.Banned_Users.Count; i++)
						{
							if ((((string) Connection.BotVariables.Banned_Users[i]).ToLower() == UserName.ToLower()))
							{
								AlreadyAdded = true;
								break;
							}
						}
						if (!AlreadyAdded)
						{
							Connection.BotVariables.Banned_Users.Add(UserName);
						}
						try
						{
							// Runs backwards so RemoveAt does not shift entries not yet visited.
							// Queue, Queue_TTL and Queue_Tick are parallel and must be trimmed
							// together.
							for (int i = Connection.Queue.Count - 1; i >= 0; i--)
							{
								if (((string) Connection.Queue[i]).Split(' ')[0].ToLower() == "/kick" || ((string) Connection.Queue[i]).Split(' ')[0].ToLower() == "/ban")
								{
									if (((string) Connection.Queue[i]).Split(' ')[1].ToLower() == UserName.ToLower())
									{
										Connection.Queue.RemoveAt(i);
										Connection.Queue_TTL.RemoveAt(i);
										Connection.Queue_Tick.RemoveAt(i);
									}
								}
							}
						}
						catch (Exception)
						{
						}
					}
					if (Message.IndexOf("was unbanned by") > -1)
					{
						// The unbanned name is matched both with a realm suffix and as written,
						// and only the first match is removed.
						string UserName = UsernameSuffix(((Message.Split(' '))[0]), null); // Suffix username w/ alliance
						string Admin = ((Message.Split(' '))[4]);
						for (int i = 0; i < Connection.BotVariables.Banned_Users.Count; i++)
						{
							if ((((string) Connection.BotVariables.Banned_Users[i]).ToLower() == UserName.ToLower()) || (((string) Connection.BotVariables.Banned_Users[i]).ToLower() == Message.Split(' ')[0].ToLower()))
							{
								Connection.BotVariables.Banned_Users.RemoveAt(i);
								i--;
								break;
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}
		
		/// <summary>
		/// Applies all current floodban rules to every user in the channel. It does nothing while
		/// the Floodban setting is off.
		/// </summary>
		public void ProcessFloodban()
		{
			if (Connection.frmmain.Settings.Floodban)
			{
				uint TC = (uint) Environment.TickCount;
				for (int i = 0; i < Connection.BotVariables.Channel_Users.Count; i++)
				{
					string Username = (string) Connection.BotVariables.Channel_Users[i];
					long Ping = (long) Connection.BotVariables.Channel_Ping[i];
					if (Connection.Functions.AM_BanUsername != "")
					{
						if (Like(Username, AM_BanUsername))
						{
							Connection.SendChat("/ban " + Username + " Floodban - U");
							// A match resets the tick, so the pattern stays active for 3 minutes
							// after its last match.
							AM_BanUsernameTick = TC;
						}
					}
					if ((TC - AM_BanUsernameTick) >= 180000)
					{
						AM_BanUsername = "";
						AM_BanUsernameTick = 0;
					}
					// Backwards loop for the same reason: expired entries are removed from both
					// parallel lists during the scan.
					for (int j = AM_BanUsernames.Count - 1; j >= 0; j--)
					{
						if (Like(Username, (string) AM_BanUsernames[j]))
						{
							Connection.SendChat("/ban " + Username + " Floodban - M");
							AM_BanUsernamesTick[j] = TC;
						}
						if ((TC - ((uint) AM_BanUsernamesTick[j])) >= 180000)
						{
							AM_BanUsernames.RemoveAt(j);
							AM_BanUsernamesTick.RemoveAt(j);
						}
					}

					// A malformed ping rule makes Convert throw; that error is swallowed so the
					// other checks still run.
					try
					{
						if (Connection.Functions.AM_BanPing != "")
						{
							switch (Connection.Functions.AM_BanPing.Substring(0, 1))
							{
								case "<":
									if (Ping < System.Convert.ToInt64(Connection.Functions.AM_BanPing.Substring(1)))
									{
										Connection.SendChat("/ban " + Username + " Floodban - P");
									}
									break;
								case ">":
									if (Ping > System.Convert.ToInt64(Connection.Functions.AM_BanPing.Substring(1)))
									{
										Connection.SendChat("/ban " + Username + " Floodban - P");
									}
									break;
								case "=":
									if (Ping == System.Convert.ToInt64(Connection.Functions.AM_BanPing.Substring(1)))
									{
										Connection.SendChat("/ban " + Username + " Floodban - P");
									}
									break;
							}
						}
					}
					catch (Exception)
					{
					}
					
					if (Connection.Functions.AM_BanRandom)
					{
						// Only the part before '@' is tested, so the name is expected to carry a
						// realm suffix; without '@' Substring throws.
						if (Connection.Functions.IsRandom((Username.Substring(0, (Username.IndexOf('@'))))))
						{
							Connection.SendChat("/ban " + Username + " Floodban - R");
						}
					}

					if (Connection.Functions.LoadNumericCheck(Username))
					{
						Connection.SendChat("/ban " + Username + " Floodban - L");
					}
				}
			}
		}

		/// <summary>
		/// Each character must be a digit and the input needs at least 4 characters; otherwise ""
		/// is returned. Each character is processed (Method % 10) + 1 times.
		/// </summary>
		public string HashData(string Hash, int Method)
		{
			try
			{
				
				int Return = 0;
				for (int i = 0; i < Hash.Length; i++)
				{
					for (int j = 0; j <= (Method % 10); j++)
					{
						Return = Return + System.Convert.ToInt32(Hash.Substring(i, 1));
						Return = Return + System.Convert.ToInt32(Hash.Substring(3, 1));
						Return = Return - System.Convert.ToInt32(Hash.Substring(2, 1));
						Return = Return + System.Convert.ToInt32(Hash.Substring(3, 1));
						Return = Return - System.Convert.ToInt32(Hash.Substring(1, 1));
					}
				}
				return Return.ToString();
			}
			catch (Exception)
			{
				return "";
			}
		}

		/// <summary>
		/// Swaps between a region name and its paired Warcraft III realm, such as USWest and
		/// Lordaeron. Unknown endings are returned unchanged.
		/// </summary>
		public string UsernameSuffixOpposite(string Username)
		{
			switch (ReverseString((ReverseString(Username).Split('@'))[0]).ToLower())
			{
				case "uswest":
					return (Username.Split('@'))[0] + "@Lordaeron";
				case "lordaeron":
					return (Username.Split('@'))[0] + "@USWest";
				case "useast":
					return (Username.Split('@'))[0] + "@Azeroth";
				case "azeroth":
					return (Username.Split('@'))[0] + "@USEast";
				case "europe":
					return (Username.Split('@'))[0] + "@Northrend";
				case "northrend":
					return (Username.Split('@'))[0] + "@Europe";
				case "asia":
					return (Username.Split('@'))[0] + "@Kalimdor";
				case "kalimdor":
					return (Username.Split('@'))[0] + "@Asia";
				default:
					return Username;
			}
		}
		
		/// <summary>
		/// Drops milliseconds and lists only the non-zero parts: 90061000 gives "1 day, 1 hr, 1
		/// min, 1 sec". Zero gives "".
		/// </summary>
		public string GetUptime(uint milliseconds)
		{
			uint seconds;
			int minutes = 0, hours = 0, days = 0;
			seconds = milliseconds / 1000; //Get raw seconds
			for (; seconds >= 60; seconds -= 60)
			{
				minutes++;
			}
			for (; minutes >= 60; minutes -= 60)
			{
				hours++;
			}
			for (; hours >= 24; hours -= 24)
			{
				days++;
			}				
			string output = "";
			if (days > 0 && output == "")
				output = output + days ;
			else if (days > 0 && output != "")
				output = output + ", " + days;			
			if (days == 1)
				output = output + " day";
			else if (days > 1)
				output = output + " days";
			if (hours > 0 && output == "")
				output = output + hours;
			else if (hours > 0 && output != "")
				output = output + ", " + hours;			
			if (hours == 1)
				output = output + " hr";
			else if (hours > 1)
				output = output + " hrs";
			if (minutes > 0 && output == "")
				output = output + minutes;
			else if (minutes > 0 && output != "")
				output = output + ", " + minutes;
			if (minutes == 1)
				output = output + " min";
			else if (minutes > 1)
				output = output + " mins";
			if (seconds > 0 && output == "")
				output = output + seconds;
			else if (seconds > 0 && output != "")
				output = output + ", " + seconds;
			if (seconds == 1)
				output = output + " sec";
			else if (seconds > 1)
				output = output + " secs";
			return output;
		}

		/// <summary>
		/// Scores neighbouring character pairs: a letter then a digit adds 2, a digit then a letter
		/// adds 4, upper then lower adds 1, lower then upper adds 2. A score of 3 or more is
		/// random. "ab1c" scores 2 + 4 = 6.
		/// </summary>
		public bool IsRandom2(string Text)
		{
			for(int i = 0; i < IR2_Strings.Count; i++)
			{
				if (Text == ((string) IR2_Strings[i]))
				{
					return (bool)IR2_Bool[i];
				}
			}
			
			int TestValue = 0;
			for (int j = 0; j < Text.Length - 1; j++)
			{
				// Exits early once the score reaches 6, without reading the rest of the name.
				if (TestValue >= 6)
				{
					IR2_Strings.Add(Text);
					IR2_Bool.Add(true);
					// Trimming at 10 after an add keeps the cache at nine entries at most.
					if(IR2_Strings.Count >= 10)
					{
						IR2_Strings.RemoveAt(0);
						IR2_Bool.RemoveAt(0);
					}
					return true;
				}
				if (!(objAlphaPattern.IsMatch(Text.Substring(j, 1))))
				{
					if (!(objNumericPattern.IsMatch(Text.Substring(j + 1, 1))))
					{
						TestValue = TestValue + 2;
					}
				}
				else
				{
					if (!(objNumericPattern.IsMatch(Text.Substring(j, 1))) && !(objAlphaPattern.IsMatch(Text.Substring(j + 1, 1))))
					{
						TestValue = TestValue + 4;
					}
				}
				if (!(objAlphaUpperPattern.IsMatch(Text.Substring(j, 1))))
				{
					if (!(objAlphaLowerPattern.IsMatch(Text.Substring(j + 1, 1))))
					{
						TestValue = TestValue + 1;
					}
				}
				else
				{
					if (!(objAlphaLowerPattern.IsMatch(Text.Substring(j, 1))) && !(objAlphaUpperPattern.IsMatch(Text.Substring(j + 1, 1))))
					{
						TestValue = TestValue + 2;
					}
				}
			}
			if (TestValue >= 3)
			{
				IR2_Strings.Add(Text);
				IR2_Bool.Add(true);
				if(IR2_Strings.Count >= 10)
				{
					IR2_Strings.RemoveAt(0);
					IR2_Bool.RemoveAt(0);
				}
				return true;
			}
			
			IR2_Strings.Add(Text);
			IR2_Bool.Add(false);
			if(IR2_Strings.Count >= 10)
			{
				IR2_Strings.RemoveAt(0);
				IR2_Bool.RemoveAt(0);
			}			
			return false;
		}

		public bool IsRandom3(string Text)
		{
			for(int i = 0; i < IR3_Strings.Count; i++)
			{
				if (Text == ((string) IR3_Strings[i]))
				{
					return (bool)IR3_Bool[i];
				}
			}
			
			// Keeps only letters, as V for a vowel or C for a consonant; here 'y' is a consonant.
			// Digits and symbols are dropped, so "ab1c" becomes "VCC".
			string TempText = "";
			for (int i = 0; i < Text.Length; i++)
			{
				switch (Text.Substring(i, 1).ToLower())
				{
					case "a":
					case "e":
					case "i":
					case "o":
					case "u":
						TempText = TempText + "V";
						break;
					case "q":
					case "w":
					case "r":
					case "t":
					case "p":
					case "s":
					case "d":
					case "f":
					case "g":
					case "h":
					case "j":
					case "k":
					case "l":
					case "z":
					case "x":
					case "c":
					case "v":
					case "b":
					case "n":
					case "m":
					case "y":
						TempText = TempText + "C";
						break;
				}
			}
			for (int i = 0; i <= RegPatterns.GetUpperBound(0); i++)
			{
				if(RegPatterns[i].IsMatch(TempText))
				{
					IR3_Strings.Add(Text);
					IR3_Bool.Add(true);
					if(IR3_Strings.Count >= 10)
					{
						IR3_Strings.RemoveAt(0);
						IR3_Bool.RemoveAt(0);
					}
					return true;
				}
			}
			
			IR3_Strings.Add(Text);
			IR3_Bool.Add(false);
			if(IR3_Strings.Count >= 10)
			{
				IR3_Strings.RemoveAt(0);
				IR3_Bool.RemoveAt(0);
			}			
			return false;
		}

		/// <summary>
		/// Turns each character into a three-digit code, zeroes every third digit, swaps random
		/// positions 20 times, and returns the swap list (each index + 50 as a character) and the
		/// digits shifted up by 10.
		/// </summary>
		public string[] Encode(string Text)
		{
			string Final = "";
			for (int i = 0; i < Text.Length; i++)
			{
				Final = Final + Pad(((int) Text.Substring(i, 1).ToCharArray()[0]).ToString(), 3);
			}
			string[] Return = new string[Final.Length];
			for (int i = 0; i < Final.Length; i++)
			{
				if ((i % 3) == 2)
				{
					Return[i] = "0";
				}
				else
				{
					Return[i] = Final.Substring(i, 1);
				}
			}
			System.Random Rand = new Random();
			int Passes = 20;
			int[] P1 = new int[Passes];
			int[] P2 = new int[Passes];
			for (int i = 0; i < Passes; i++)
			{
				P1[i] = Rand.Next(Final.Length);
				P2[i] = Rand.Next(Final.Length);
				string Temp = Return[P1[i]];
				Return[P1[i]] = Return[P2[i]];
				Return[P2[i]] = Temp;
			}
			string Positions = "";
			for (int i = 0; i < Passes; i++)
			{
				Positions = Positions + ((char)(P1[i] + 50)).ToString() + ((char)(P2[i] + 50)).ToString();
			}
			
			Final = "";
			for (int j = 0; j < Return.GetUpperBound(0) + 1; j++)
			{
				Final = Final + Return[j];
			}
			
			string R2 = "";
			for (int i = 0; i < Final.Length; i++)
			{
				R2 = R2 + ((char)(Convert.ToInt32(Final.Substring(i, 1)) + 10)).ToString();
			}
			return new[] {Positions, R2};
		}

		private string Pad(string Number, int PadSize)
		{
			while (Number.Length < PadSize)
			{
				Number = "0" + Number;
			}
			return Number;
		}
		
		// Returns true if command WAS found, so we don't say [Destiny] Invalid Commend - e!ping;!db !users
		public bool RunCommands(string Username, string Message, long Flags, long Ping, Destiny.clsFunctions.InputType inputtype)
		{
			// We'll just assume it's nothing until otherwise noted
			bool isCommand = false;
			int DB = Connection.frmmain.Database.Database(Username, true);
			if (DB == 0)
			{
				return isCommand;
			}
			// While the bot is locked, callers below the console's level are ignored.
			if (Connection.frmmain.Settings.Botlock && DB < 1000)
			{
				return isCommand;
			}

			// Users with value 1000 or 10000 always use "/" as the trigger, not the configured
			// one.
			if (DB == 1000 || DB == 10000)
			{
				Connection.Commands.Trigger_Character = "/";
			}
			else
			{
				Connection.Commands.Trigger_Character = Connection.frmmain.Settings.Trigger;
			}

			// Goes on only when the line starts with the trigger and the first character is not
			// "?".
			if ((Message.Substring(0, 1) != Connection.Commands.Trigger_Character | Message.Substring(0, 1) == "?") == false)
			{
				bool DoubleTrigger = false;
				try
				{
					// A doubled trigger is passed on to the handlers as a flag, and both
					// characters are removed from the line. A one-character line throws here, and
					// that returns false.
					if (Message.Substring(0, 2) == Connection.Commands.Trigger_Character + Connection.Commands.Trigger_Character)
					{
						DoubleTrigger = true;
						Connection.Commands.Trigger_Character = Connection.Commands.Trigger_Character + Connection.Commands.Trigger_Character;
					}
				}
				catch (Exception)
				{
					return false; //This code is to catch (most cases) of index out of bounds exceptions
				}
				Message = Message.Substring((Connection.Commands.Trigger_Character).Length);
				// Several commands can be chained with "; "; each runs in turn, and any one being
				// handled makes the whole result true.
				string[] Commands_CM = System.Text.RegularExpressions.Regex.Split(Message, "; ");
				
				for (int i = Commands_CM.GetLowerBound(0); i <= Commands_CM.GetUpperBound(0); i++)
				{
					bool Trigger_Boolean = false;
					string[] Commands_SP = Commands_CM[i].Split(" ".ToCharArray());
					
					switch (Commands_SP[0].ToLower())
					{
						case "trigger":
						case "trig":
						case "t":
							Trigger_Boolean = Connection.Commands.Trigger(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "about":
						case "version":
						case "ver":
							Trigger_Boolean = Connection.Commands.About(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "clearqueue":
						case "cq":
						case "silentclearqueue":
						case "scq":
							Trigger_Boolean = Connection.Commands.ClearQueue(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "whoami":
						case "access":
						case "a":
						case "find":
							Trigger_Boolean = Connection.Commands.Access(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "say":
						case "talk":
							Trigger_Boolean = Connection.Commands.Say(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "useradd":
						case "add":
						case "userset":
						case "set":
						case "setuser": //Transition support
						case "s":
							Trigger_Boolean = Connection.Commands.Add(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "userdelete":
						case "userremove":
						case "deleteuser":
						case "removeuser":
						case "delete":
						case "remove":
						case "del":
						case "rem":
							Trigger_Boolean = Connection.Commands.Delete(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "ban":
						case "b":
							Trigger_Boolean = Connection.Commands.Ban(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "unban":
						case "uban":
						case "ub":
						case "u":
							Trigger_Boolean = Connection.Commands.Unban(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "kick":
						case "k":
							Trigger_Boolean = Connection.Commands.Kick(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "selfping":
						case "sp":
							Trigger_Boolean = Connection.Commands.SelfPing(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;                        
						case "time":
						case "date":
							Trigger_Boolean = Connection.Commands.TimeDate(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "bancount":
						case "bc":
							Trigger_Boolean = Connection.Commands.BanCount(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "banned":
						case "usersbanned":
						case "bannedlist":
							Trigger_Boolean = Connection.Commands.Banned(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "lastwhisper":
						case "lw":
							Trigger_Boolean = Connection.Commands.LastWhisper(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "uptime":
						case "botuptime":
							Trigger_Boolean = Connection.Commands.Uptime(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "ping":
						case "pingme":
							Trigger_Boolean = Connection.Commands.Ping(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "shamans":
							Trigger_Boolean = Connection.Commands.Shamans(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "invite":
							Trigger_Boolean = Connection.Commands.Invite(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "floodban":
						case "fb":
						case "am":
							Trigger_Boolean = Connection.Commands.Floodban(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "takeoverprotection":
						case "ctp":
							Trigger_Boolean = Connection.Commands.TakeoverProtection(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "pingban":
						case "pingb":
						case "pb":
							Trigger_Boolean = Connection.Commands.PingBan(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "plugban":
						case "plugb":
							Trigger_Boolean = Connection.Commands.PlugBan(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "quiettimeban":
						case "quiettime":
						case "qtb":
						case "qt":
							Trigger_Boolean = Connection.Commands.ParanoidBan(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "lockdown":
						case "ld":
						case "l":
							Trigger_Boolean = Connection.Commands.Lockdown(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "bansweep":
						case "sweep1":
						case "ipsweep":
						case "sweep2":
						case "banipsweep":
						case "sweep3":
							Trigger_Boolean = Connection.Commands.Sweep(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "reply":
						case "r":
							Trigger_Boolean = Connection.Commands.Reply(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "whisper":
							Trigger_Boolean = Connection.Commands.Whisper(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "whisperresponses":
						case "wr":
						case "whispercommands":
						case "whispercmds":
						case "wc":
							Trigger_Boolean = Connection.Commands.WhisperResponses(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "ipban":
						case "ip":
							Trigger_Boolean = Connection.Commands.IPBan(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "unipban":
						case "unip":
							Trigger_Boolean = Connection.Commands.UnIPBan(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "settrigger":
						case "settrig":
						case "st":
							Trigger_Boolean = Connection.Commands.SetTrigger(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "allcommands":
						case "allcmds":
							// allcommands lists commands as if for value 10000; later commands in
							// the same line keep the caller's own value.
							Trigger_Boolean = Connection.Commands.Commands_Command(Username, 10000, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "commands":
						case "cmds":
						case "help":
						case "?":
							Trigger_Boolean = Connection.Commands.Commands_Command(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "status":
							Trigger_Boolean = Connection.Commands.Status(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "wipebanned":
						case "clearbanned":
						case "clearbannedlist":
							Trigger_Boolean = Connection.Commands.ClearBanned(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "designate":
						case "des":
							Trigger_Boolean = Connection.Commands.Designate(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "giveops":
						case "ops":
						case "op":
							Trigger_Boolean = Connection.Commands.Giveops(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "reconnect":
						case "rc":
							Trigger_Boolean = Connection.Commands.Reconnect(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "home":
							Trigger_Boolean = Connection.Commands.Home(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "resign":
							Trigger_Boolean = Connection.Commands.Resign(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "join":
						case "j":
							Trigger_Boolean = Connection.Commands.Join(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "exit":
						case "close":
						case "shutdown":
						case "quit":
							Trigger_Boolean = Connection.Commands.Shutdown(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "autounban":
						case "autoub":
						case "aub":
							Trigger_Boolean = Connection.Commands.AutoUnban(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "weblogin":
						case "weblogon":
						case "wl":
							Trigger_Boolean = Connection.Commands.Login(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "lock":
						case "bl":
						case "block":
						case "botlock":
							Trigger_Boolean = Connection.Commands.Botlock(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "setrank":
							Trigger_Boolean = Connection.Commands.SetRank(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "accept":
							Trigger_Boolean = Connection.Commands.Accept(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "member":
						case "memberinfo":
						case "mi":
						case "userinfo":
							Trigger_Boolean = Connection.Commands.UserInfo(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "mp3":
							Trigger_Boolean = Connection.Commands.MP3(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "play":
							Trigger_Boolean = Connection.Commands.Play(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "stop":
							Trigger_Boolean = Connection.Commands.Stop(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "pause":
							Trigger_Boolean = Connection.Commands.Pause(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "previous":
						case "prev":
							Trigger_Boolean = Connection.Commands.Previous(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "next":
							Trigger_Boolean = Connection.Commands.Next(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "loadwinamp":
							Trigger_Boolean = Connection.Commands.LoadWinamp(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "unloadwinamp":
							Trigger_Boolean = Connection.Commands.UnloadWinamp(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "hidetrayicon":
						case "hidetray":
						case "hide":
							Trigger_Boolean = Connection.Commands.HideTrayIcon(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "showtrayicon":
						case "showtray":
						case "show":
							Trigger_Boolean = Connection.Commands.ShowTrayIcon(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "rejoin":
							Trigger_Boolean = Connection.Commands.Rejoin(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "traynotify":
						case "traypopup":
						case "notify":
						case "popup":
							Trigger_Boolean = Connection.Commands.TrayNotify(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "sendsovereign":
						case "sovereign":
						case "sov":
						case "2":
							Trigger_Boolean = Connection.Commands.SendSovereign(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "sovrc":
						case "rcsov":
						case "reconnectsov":
						case "reconnectsovereign":
							Trigger_Boolean = Connection.Commands.ReconnectSovereign(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype); 
							break;
						case "mimicban":
						case "mb":
							Trigger_Boolean = Connection.Commands.MimicBan(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "repeatban":
						case "rb":
							Trigger_Boolean = Connection.Commands.RepeatBan(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "spamban":
						case "sb":
							Trigger_Boolean = Connection.Commands.SpamBan(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "actionfloodban":
						case "actionflood":
						case "afb":
						case "ab":
							Trigger_Boolean = Connection.Commands.ActionFloodBan(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "safetags":
						case "safelist":
							Trigger_Boolean = Connection.Commands.Safetags(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "safeadd":
							Trigger_Boolean = Connection.Commands.SafeAdd(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "safedel":
						case "safedelete":
							Trigger_Boolean = Connection.Commands.SafeDelete(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "tagbans":
							Trigger_Boolean = Connection.Commands.Tagbans(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "tagbanadd":
						case "tagadd":
							Trigger_Boolean = Connection.Commands.TagbanAdd(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "tagbandelete":
						case "tagbandel":
						case "tagdelete":
						case "tagdel":
							Trigger_Boolean = Connection.Commands.TagbanDelete(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "autobanadd":
						case "abadd":
						case "autobans":
						case "autoban":
							Trigger_Boolean = Connection.Commands.Autoban(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
						case "autobandelete":
						case "autobandel":
						case "abdelete":
						case "abdel":
							Trigger_Boolean = Connection.Commands.AutobanDelete(Username, DB, Commands_CM[i], Commands_SP, Connection.Commands.Trigger_Character, DoubleTrigger, inputtype);
							break;
					}
					if (Trigger_Boolean)
					{
						isCommand = true;
					}
				}
			}
			return isCommand;
		}
	}
}
