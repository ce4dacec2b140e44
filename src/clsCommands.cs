using System;
using System.Collections;

namespace Destiny
{
	class clsCommands
	{
		private clsConnection Connection;
		private clsWinamp Winamp = new clsWinamp();
		public string Trigger_Character = "";

        public clsCommands(clsConnection connection)
        {
            this.Connection = connection;
        }

        //on trigger
        public bool Trigger(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Trigger) {
                return false;
            }
            // The access gate comes first. Returning false means the caller's level was too low,
            // and nothing was sent.
            Connection.SendText(Username, TextMask(sResponses.Default.Trigger, new string[] { Trigger }), RespondVisible, inputtype);
            return true;
        }

        //about command
        public bool About(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.About) {
                return false;
            }
            Connection.SendText(Username, TextMask(sResponses.Default.About, new string[] { }), RespondVisible, inputtype);
            return true;
        }

        //clearqueue command
        public bool ClearQueue(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.ClearQueue) {
                return false;
            }
			// The three queue collections are cleared together so their entries stay lined up by
			// index.
			Connection.Queue.Clear();
            Connection.Queue_TTL.Clear();
            Connection.Queue_Tick.Clear();
			return true;
        }

        //access command
        public bool Access(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Access) {
				return false;
			}
			
			// With only the command word present, the caller's own level is reported.
			if (Params.GetUpperBound(0) < 1) {
				switch (UserAccess) {
					// Levels 4000 and 5000 are shown as names; every other level is shown as its
					// number.
					case 4000:
                        Connection.SendText(Username, Username + " => God", RespondVisible, inputtype);
						break;
					case 5000:
                        Connection.SendText(Username, Username + " => Sexy Beast", RespondVisible, inputtype);
						break;
					default:
                        Connection.SendText(Username, Username + " => " + UserAccess, RespondVisible, inputtype);
						break;
				}
			} else if (Params[1].IndexOf('*') > -1) {				
				
				//decipher access condition
				string AccessCondition = "";
				int CompareValue = 0;
                if (Params.GetUpperBound(0) >= 2 && Params[2].Length >= 1) {
					switch (Params[2].Substring(0, 1)) {
						case "<":
							AccessCondition = "<";
                            CompareValue = Convert.ToInt32(Params[2].Substring(1));
							break;
						case ">":
							AccessCondition = ">";
                            CompareValue = Convert.ToInt32(Params[2].Substring(1));
							break;
						case "=":
							AccessCondition = "=";
                            CompareValue = Convert.ToInt32(Params[2].Substring(1));
							break;
						default:
							AccessCondition = "=";
                            CompareValue = Convert.ToInt32(Params[2]);
							break;
					}
				}
				
				ArrayList Found = Connection.frmmain.Database.DatabaseQuery(Params[1]);
				string Output = "";
				
				// The list is consumed from the front. Every path, including filtered-out entries,
				// must RemoveAt(0) before it continues, otherwise the loop never ends.
				while (Found.Count > 0) {
					string Username2 = (string)Found[0];
					
					// The access level is read from the database without the extra lookup flag
					// that ban and kick pass as true.
					int Access = Connection.frmmain.Database.Database(Username2, false);
					
					string AccessFormatted = Access.ToString();

                    if (AccessCondition != "")
                    {
						switch (AccessCondition) {
							case "<":
                                if (Access >= CompareValue) {
									Found.RemoveAt(0);
									continue;
								}
								break;
							case ">":
                                if (Access <= CompareValue) {
									Found.RemoveAt(0);
									continue;
								}
								break;
							case "=":
							default:
                                if (Access != CompareValue) {
									Found.RemoveAt(0);
									continue;
								}
								break;
						}
					}
					
					// Known negative and low levels are shown as status names. Any other value
					// keeps its number.
					switch (AccessFormatted) {
						case "-3":
							AccessFormatted = "EXILED";
							break;
						case "-2":
							AccessFormatted = "TAGBAN";
							break;
						case "-1":
							AccessFormatted = "AUTOBAN";
							break;
						case "1":
							AccessFormatted = "SAFELIST";
							break;
						case "2":
							AccessFormatted = "SAFETAG";
							break;
					}

                    // Each entry is written with a leading ", ", and the first two characters are
                    // removed afterwards. For example, ", a (1), b (2)" becomes "a (1), b (2)".
                    Output += ", " + Username2 + " (" + AccessFormatted + ")";
					
					Found.RemoveAt(0);
				}
				
				if (Output.Length > 0) {
					Output = Output.Substring(2);
                    Connection.SendText(Username, "Users found: " + Output, RespondVisible, inputtype);
				} else {
                    Connection.SendText(Username, "No users found", RespondVisible, inputtype);
				}
			} else {
                // A name without "*" gets the realm suffix that applies relative to the caller
                // before the lookup.
                Params[1] = Connection.Functions.UsernameSuffix(Params[1], Username);
				
				string Access = Connection.frmmain.Database.Database(Params[1], false).ToString();
				
                // A level of 0 is treated as "not in the database".
                if (Access == "0")
                {
                    Connection.SendText(Username, "No users found", RespondVisible, inputtype);
                }
                else
                {
					switch (Access) {
						case "-2":
							Access = "TAGBAN (-2)";
							break;
						case "-1":
							Access = "AUTOBAN (-1)";
							break;
						case "1":
							Access = "SAFELIST (1)";
							break;
					}
					
                    Connection.SendText(Username, TextMask(sResponses.Default.Access, new string[] { Params[1], Access }), RespondVisible, inputtype);
				}
			}
            
            return true;
        }

        //time command
        public bool TimeDate(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.TimeDate) {
                return false;
            }
            Connection.SendText(Username, TextMask(sResponses.Default.TimeDate, new string[] { DateTime.Now.ToLongTimeString(), DateTime.Now.ToShortDateString() }), RespondVisible, inputtype);
			return true;
        }

        //mp3 command
        public bool MP3(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.MP3) {
                return false;
            }
			// Each music command first checks that the player window exists, and reports when it
			// does not.
			if (!Winamp.FindWindow()) {
                Connection.SendText(Username, TextMask(sResponses.Default.WinampNotLoaded, new string[] { }), RespondVisible, inputtype);
                return true;
            }
            Connection.SendText(Username, TextMask(sResponses.Default.MP3, new string[] { Winamp.SongTitle }), RespondVisible, inputtype);
			return true;
        }

        //play command
        public bool Play(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Play) {
                return false;
            }
			if (!Winamp.FindWindow()) {
                Connection.SendText(Username, TextMask(sResponses.Default.WinampNotLoaded, new string[] { }), RespondVisible, inputtype);
			} else {
				Winamp.SendCommandMessage(clsWinamp.Commands.Play);
                Connection.SendText(Username, TextMask(sResponses.Default.Play, new string[] { }), RespondVisible, inputtype);
			}
			return true;
        }

        //stop command
        public bool Stop(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Stop) {
                return false;
            }
            if (!Winamp.FindWindow()) {
                Connection.SendText(Username, TextMask(sResponses.Default.WinampNotLoaded, new string[] { }), RespondVisible, inputtype);
			} else {
				Winamp.SendCommandMessage(clsWinamp.Commands.Stop);
                Connection.SendText(Username, TextMask(sResponses.Default.Stop, new string[] { }), RespondVisible, inputtype);
			}
			return true;
        }

        //pause command
        public bool Pause(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Pause) {
                return false;
            }
			if (!Winamp.FindWindow()) {
                Connection.SendText(Username, TextMask(sResponses.Default.WinampNotLoaded, new string[] { }), RespondVisible, inputtype);
			} else {
				Winamp.SendCommandMessage(clsWinamp.Commands.Pause);
                Connection.SendText(Username, TextMask(sResponses.Default.Pause, new string[] { }), RespondVisible, inputtype);
			}
			return true;
        }

        //previous command
        public bool Previous(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Previous) {
                return false;
            }
			if (!Winamp.FindWindow()) {
                Connection.SendText(Username, TextMask(sResponses.Default.WinampNotLoaded, new string[] { }), RespondVisible, inputtype);
			} else {
				Winamp.SendCommandMessage(clsWinamp.Commands.PrevTrack);
                Connection.SendText(Username, TextMask(sResponses.Default.Previous, new string[] { }), RespondVisible, inputtype);
			}
			return true;
        }

        //next command
        public bool Next(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Next) {
                return false;
            }
			if (!Winamp.FindWindow()) {
                Connection.SendText(Username, TextMask(sResponses.Default.WinampNotLoaded, new string[] { }), RespondVisible, inputtype);
			} else {
				Winamp.SendCommandMessage(clsWinamp.Commands.NextTrack);
                Connection.SendText(Username, TextMask(sResponses.Default.Next, new string[] { }), RespondVisible, inputtype);
			}
			return true;
        }

        //loadwinamp command
        public bool LoadWinamp(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.LoadWinamp) {
                return false;
            }
			// The player is started only if no window is found, so a running instance is not
			// launched again.
			if (!Winamp.FindWindow()) {
				Winamp.Start(false);
			}
            Connection.SendText(Username, TextMask(sResponses.Default.LoadWinamp, new string[] { }), RespondVisible, inputtype);
			return true;
        }

        //unloadwinamp command
        public bool UnloadWinamp(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.UnloadWinamp) {
                return false;
            }
			if (Winamp.FindWindow()) {
				Winamp.SendCommandMessage(clsWinamp.Commands.Close);
			}
            Connection.SendText(Username, TextMask(sResponses.Default.UnloadWinamp, new string[] { }), RespondVisible, inputtype);
			return true;
        }

        //say command
        public bool Say(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Say1) {
				return false;
			}
            if (Params.GetUpperBound(0) < 1) {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
				return true;
			}
			
			string Output = "";
            try {
                // The text after the command word and one space is sent as typed. If there is
                // nothing after the word, the exception is swallowed and an empty line is sent.
                Output = Message.Substring(Params[0].Length + 1);
			}
            catch (Exception) { }
			
            // Callers at or above Say2 speak without a prefix. Callers below it are wrapped in the
            // Say template, which includes their name.
            if (UserAccess >= sAccess.Default.Say2) {
                Connection.SendChat(Output);
			} else {
                Connection.SendChat(TextMask(sResponses.Default.Say, new string[] { Username, Output }));
			}
			return true;
        }

        //add command
        public bool Add(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Add) {
                return false;
            }
            if (Params.GetUpperBound(0) < 2) {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
                return true;
            }
            // The requested level is capped at 100 first, and then at one below the caller's own
            // level. For example, a caller at 50 asking for 80 ends up at 49. A level that is not
            // numeric throws at this point.
            if (Convert.ToInt32(Params[2]) > 100) {
                Params[2] = "100";
			}
            if (UserAccess <= Convert.ToInt32(Params[2])) {
                Params[2] = (UserAccess - 1).ToString();
			}
            // Autoban (-1) and tagban (-2) each need their own higher access setting, and the
            // request is refused silently if the caller lacks it.
            if (Convert.ToInt32(Params[2]) == -1 && UserAccess < sAccess.Default.AddAutoban) {
				return false;
			}
            if (Convert.ToInt32(Params[2]) == -2 && UserAccess < sAccess.Default.AddTagban) {
				return false;
			}
			
			bool Found = false;
            // Pattern names are left as given. Plain names get the realm suffix.
            if (Params[1].IndexOf('*') < 0) {
                Params[1] = Connection.Functions.UsernameSuffix(Params[1], Username);
			}
			
            // Safelist tags (level 2) are stored directly on the given name, whether or not it is
            // already known. No channel or database search is done for them.
            if (Convert.ToInt32(Params[2]) == 2)
            {
                if (Connection.frmmain.Database.Database(Params[1], false) == 0)
                {
                    Connection.frmmain.Database.Add(Params[1], Convert.ToInt32(Params[2]));
                }
                else
                {
                    Connection.frmmain.Database.Update(Params[1], Convert.ToInt32(Params[2]));
                }

                Connection.SendText(Username, TextMask(sResponses.Default.Add, new string[] { Params[1], Params[2] }), RespondVisible, inputtype);
            }
            else if (Convert.ToInt32(Params[2]) > -2)
            {
                // Only the delete path ("del", level 0) searches the database before the channel.
                if (Params[0] == "del")
                {
                    // first attempt: admits * patterns (e.g. abc*,
                    // matches all database users beginning with abc)
                    ArrayList List = Connection.frmmain.Database.DatabaseQuery(Params[1]);
                    for (int i = 0; i < List.Count; i++)
                    {
                        // Add2 returns true even when it refuses because of rank, so a refused
                        // match still counts as found and stops later stages.
                        if (Add2(Username, UserAccess, (string)List[i], Params, RespondVisible, inputtype))
                        {
                            Found = true;
                        }
                    }
                }

                // second attempt: admits * patterns and looks at
                // current user list (e.g. Clan_Member* would match
                // all users in the channel named Clan_Member...)
                if (!Found)
                {
                    for (int i = 0; i < Connection.BotVariables.Channel_Users.Count; i++)
                    {
                        if (Connection.Functions.Like((string)Connection.BotVariables.Channel_Users[i], Params[1]))
                        {
                            if (Add2(Username, UserAccess, (string)Connection.BotVariables.Channel_Users[i], Params, RespondVisible, inputtype))
                            {
                                Found = true;
                            }
                        }
                    }
                }

                // third attempt: admits * patterns and looks at
                // database list (e.g. Clan_* would match all users
                // in database who belong to that clan.  Now you
                // can change all their ranks at once, *and* change the
                // rank of those people who reside somewhere other than
                // the home channel)
                if (!Found)
                {
                    ArrayList List = Connection.frmmain.Database.DatabaseQuery(Params[1]);
                    for (int i = 0; i < List.Count; i++)
                    {
                        if (Add2(Username, UserAccess, (string)List[i], Params, RespondVisible, inputtype))
                        {
                            Found = true;
                        }
                    }
                }

                // When nothing matched and the name has no "*", a new database entry is created. A
                // pattern is never stored as a name here.
                if (!Found && Params[1].IndexOf('*') < 0)
                {
                    Connection.frmmain.Database.Add(Params[1], Convert.ToInt32(Params[2]));
                    Connection.SendText(Username, TextMask(sResponses.Default.Add, new string[] { Params[1], Params[2] }), RespondVisible, inputtype);
                    Found = true;
                }

                if (!Found)
                {
                    Connection.SendText(Username, TextMask(sResponses.Default.AddNotFound, new string[] { }), RespondVisible, inputtype);
                }
            }
            else
            {
                switch (Convert.ToInt32(Params[2]))
                {
                    case -1:
                        if (Connection.frmmain.Database.Database(Params[1], false) == 0)
                        {
                            Connection.frmmain.Database.Add(Params[1], Convert.ToInt32(Params[2]));
                        }
                        else
                        {
                            Connection.frmmain.Database.Update(Params[1], Convert.ToInt32(Params[2]));
                        }
                        Connection.SendChat("/ban " + Params[1] + " AUTOBAN");
                        break;
                    case 0:
                        Connection.frmmain.Database.Delete(Params[1]);
                        break;
                    default:
                        if (Connection.frmmain.Database.Database(Params[1], false) == 0)
                        {
                            Connection.frmmain.Database.Add(Params[1], Convert.ToInt32(Params[2]));
                        }
                        else
                        {
                            Connection.frmmain.Database.Update(Params[1], Convert.ToInt32(Params[2]));
                        }
                        break;
                }

                Connection.frmmain.Database.Add(Params[1], Convert.ToInt32(Params[2]));
                Connection.SendText(Username, TextMask(sResponses.Default.Add, new string[] { Params[1], Params[2] }), RespondVisible, inputtype);

                // Every current channel user matching the name or pattern is banned with a TAGBAN
                // reason.
                for (int i = 0; i < Connection.BotVariables.Channel_Users.Count; i++)
                {
                    if (Connection.Functions.Like((string)Connection.BotVariables.Channel_Users[i], Params[1]))
                    {
                        Connection.SendChat("/ban " + (string)Connection.BotVariables.Channel_Users[i] + " TAGBAN");
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Applies one level change to a single matched user. It refuses users whose stored level
        /// is equal to or higher than the caller's level, and it reports either the refusal or the
        /// change.
        /// </summary>
        private bool Add2(string Username, int UserAccess, string Username2, string[] Params, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess <= Connection.frmmain.Database.Database(Username2, false))
            {
                Connection.SendText(Username, TextMask(sResponses.Default.AddTooLow, new string[] { Username2 }), RespondVisible, inputtype);
                return true;
            }

            switch (Convert.ToInt32(Params[2]))
            {
                // An autoban is stored and then enforced at once with a ban sent to the channel.
                case -1:
                    if (Connection.frmmain.Database.Database(Username2, false) == 0)
                    {
                        Connection.frmmain.Database.Add(Username2, Convert.ToInt32(Params[2]));
                    }
                    else
                    {
                        Connection.frmmain.Database.Update(Username2, Convert.ToInt32(Params[2]));
                    }
                    Connection.SendChat("/ban " + Username2 + " AUTOBAN");
                    break;
                // Level 0 removes the user from the database instead of storing a 0 entry.
                case 0:
                    Connection.frmmain.Database.Delete(Username2);
                    break;
                default:
                    if (Connection.frmmain.Database.Database(Username2, false) == 0)
                    {
                        Connection.frmmain.Database.Add(Username2, Convert.ToInt32(Params[2]));
                    }
                    else
                    {
                        Connection.frmmain.Database.Update(Username2, Convert.ToInt32(Params[2]));
                    }
                    break;
            }

            Connection.SendText(Username, TextMask(sResponses.Default.Add, new string[] { Username2, Params[2] }), RespondVisible, inputtype);

            return true;
        }

        //delete command
        public bool Delete(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Delete) {
                return false;
            }
            if (Params.GetUpperBound(0) < 1) {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
				return true;
			}
			
            // Deletion is an add at level 0 under the "del" command word, so the database-first
            // search in Add applies.
            Add(Username, UserAccess, Message, new string[] { "del", Params[1], "0" }, Trigger, RespondVisible, inputtype);
            return true;
        }

        //ban command
        public bool Ban(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Ban) {
                return false;
            }
			if (Params.GetUpperBound(0) < 1) {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
				return true;
			}
            // Ban, kick and IP ban need operator status in the channel. Without the flag the
            // server would reject the command.
            if ((Connection.BotVariables.Flags & clsBotVariables.BNET_USER_FLAGS.BNET_USER_FLAG_OPERATOR) != clsBotVariables.BNET_USER_FLAGS.BNET_USER_FLAG_OPERATOR)
            {
                Connection.SendText(Username, TextMask(sResponses.Default.NotAnOperator, new string[] { }), RespondVisible, inputtype);
                return true;
            }

			string Output = "";
            try {
                // The reason is whatever follows "command name " in the message, with the two
                // added characters covering the two spaces. With no reason, the exception is
                // swallowed and the reason stays empty.
                Output = Message.Substring(Params[0].Length + Params[1].Length + 2);
            } catch (Exception) { }
            if (Output.Length > 0)
            {
                Output = " " + Output;
            }
			
            if (Params[1].IndexOf('*') > -1)
            {
                for (int i = 0; i < Connection.BotVariables.Channel_Users.Count; i++)
                {
                    if (Connection.Functions.Like((string)Connection.BotVariables.Channel_Users[i], Params[1]))
                    {
                        // True is passed for this lookup, unlike the database queries elsewhere. A
                        // target at or above the caller's level is skipped and reported.
                        int UserAccess2 = Connection.frmmain.Database.Database((string)Connection.BotVariables.Channel_Users[i], true);
                        if (UserAccess2 >= UserAccess)
                        {
                            Connection.SendText(Username, TextMask(sResponses.Default.AddTooLow, new string[] { (string)Connection.BotVariables.Channel_Users[i] }), RespondVisible, inputtype);
                        }
                        else
                        {
                            // The user is added to SafelistOverride before the ban, so the ban
                            // goes through even if that user is on the safelist.
                            Connection.Functions.SafelistOverride.Add((string)Connection.BotVariables.Channel_Users[i]);
                            Connection.SendChat("/ban " + (string)Connection.BotVariables.Channel_Users[i] + Output);
                        }
                    }
                }
            }
            else
            {
                Params[1] = Connection.Functions.UsernameSuffix(Params[1], Username);
                int UserAccess2 = Connection.frmmain.Database.Database(Params[1], true);
                if (UserAccess2 >= UserAccess)
                {
                    Connection.SendText(Username, TextMask(sResponses.Default.AddTooLow, new string[] { Params[1] }), RespondVisible, inputtype);
                    return true;
                }
                Connection.Functions.SafelistOverride.Add(Params[1]);
                Connection.SendChat("/ban " + Params[1] + Output);			
            }
			
			return true;
        }

        //unban command
        public bool Unban(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Unban) {
                return false;
            }
            if (Params.GetUpperBound(0) < 1) {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
                return true;
            }
            if ((Connection.BotVariables.Flags & clsBotVariables.BNET_USER_FLAGS.BNET_USER_FLAG_OPERATOR) != clsBotVariables.BNET_USER_FLAGS.BNET_USER_FLAG_OPERATOR)
            {
                Connection.SendText(Username, TextMask(sResponses.Default.NotAnOperator, new string[] { }), RespondVisible, inputtype);
                return true;
            }

            if (Params[1].IndexOf('*') < 0)
            {
                Params[1] = Connection.Functions.UsernameSuffix(Params[1], Username);
            }
			
			bool Found = false;
			
			for (int i = 0; i < Connection.BotVariables.Banned_Users.Count; i++) {
				if (Connection.Functions.Like((string)Connection.BotVariables.Banned_Users[i], Params[1])) {
					// A banned name that already carries a realm is unbanned as stored. Otherwise
					// both the suffixed form and the opposite-suffix form are unbanned, because
					// the stored name does not show which one applies.
					if (((string)Connection.BotVariables.Banned_Users[i]).IndexOf('@') > -1) {
						Connection.SendChat("/unban " + (string)Connection.BotVariables.Banned_Users[i]);
					} else {
						string Username_Realm = Connection.Functions.UsernameSuffix((string)Connection.BotVariables.Banned_Users[i], null);
						Connection.SendChat("/unban " + Username_Realm);
						Connection.SendChat("/unban " + Connection.Functions.UsernameSuffixOpposite(Username_Realm));
					}
					Found = true;
				}
			}
			
			// When no tracked ban matched, the name or pattern is still sent to the server in case
			// the ban was not tracked locally.
			if (!Found) {
				Connection.SendChat("/unban " + Params[1]);
			}			
			
			return true;
        }

        //kick command
        public bool Kick(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Kick) {
                return false;
            }
            if (Params.GetUpperBound(0) < 1) {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
				return true;
			}
            if ((Connection.BotVariables.Flags & clsBotVariables.BNET_USER_FLAGS.BNET_USER_FLAG_OPERATOR) != clsBotVariables.BNET_USER_FLAGS.BNET_USER_FLAG_OPERATOR)
            {
                Connection.SendText(Username, TextMask(sResponses.Default.NotAnOperator, new string[] { }), RespondVisible, inputtype);
                return true;
            }

			string Output = "";
            try {
                Output = Message.Substring(Params[0].Length + Params[1].Length + 2);
            } catch (Exception) { }
            if (Output.Length > 0) {
                Output = " " + Output;
            }
			
            if (Params[1].IndexOf('*') > -1)
            {
                for (int i = 0; i < Connection.BotVariables.Channel_Users.Count; i++)
                {
                    if (Connection.Functions.Like((string)Connection.BotVariables.Channel_Users[i], Params[1]))
                    {
                        int UserAccess2 = Connection.frmmain.Database.Database((string)Connection.BotVariables.Channel_Users[i], true);
                        if (UserAccess2 >= UserAccess)
                        {
                            Connection.SendText(Username, TextMask(sResponses.Default.AddTooLow, new string[] { (string)Connection.BotVariables.Channel_Users[i] }), RespondVisible, inputtype);
                        }
                        else
                        {
                            Connection.Functions.SafelistOverride.Add((string)Connection.BotVariables.Channel_Users[i]);
                            Connection.SendChat("/kick " + (string)Connection.BotVariables.Channel_Users[i] + Output);
                        }
                    }
                }
            }
            else
            {
                Params[1] = Connection.Functions.UsernameSuffix(Params[1], Username);
                int UserAccess2 = Connection.frmmain.Database.Database(Params[1], true);
                if (UserAccess2 >= UserAccess)
                {
                    Connection.SendText(Username, TextMask(sResponses.Default.AddTooLow, new string[] { Params[1] }), RespondVisible, inputtype);
                    return true;
                }
                Connection.Functions.SafelistOverride.Add(Params[1]);
                Connection.SendChat("/kick " + Params[1] + Output);
            }

            return true;
        }

        //banned command
        public bool Banned(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Banned) {
                return false;
            }
			
			string Output = "Banned: ";
			
            if (Connection.BotVariables.Banned_Users.Count > 0) {
				for (int i = 0; i < Connection.BotVariables.Banned_Users.Count; i++) {
					if (i == 0) {
						Output = Output + (string)Connection.BotVariables.Banned_Users[i];
					} else {
						Output = Output + ", " + (string)Connection.BotVariables.Banned_Users[i];
					}
				}
                Connection.SendText(Username, TextMask(sResponses.Default.Banned, new string[] { Output }), RespondVisible, inputtype);
			} else {
                Connection.SendText(Username, TextMask(sResponses.Default.NoUsersBanned, new string[] { }), RespondVisible, inputtype);
			}
			return true;
        }

        //lwhisper command
        public bool LastWhisper(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.LastWhisper) {
                return false;
            }
			if (Connection.BotVariables.LastWhisperUser != "") {
                Connection.SendText(Username, TextMask(sResponses.Default.LastWhisper, new string[] { Connection.BotVariables.LastWhisperUser, Connection.BotVariables.LastWhisperMessage }), RespondVisible, inputtype);
			} else {
                Connection.SendText(Username, TextMask(sResponses.Default.NotWhispered, new string[] { }), RespondVisible, inputtype);
			}
			return true;
        }

        //reply command
        public bool Reply(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Reply) {
                return false;
            }
            if (Params.GetUpperBound(0) < 1) {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
                return true;
            }
			if (Connection.BotVariables.LastWhisperUser != "") {
                // The remainder of the message keeps its leading space, which separates the target
                // name from the text.
                Connection.SendChat("/w " + Connection.BotVariables.LastWhisperUser + Message.Substring(Params[0].Length));
			} else {
                Connection.SendText(Username, TextMask(sResponses.Default.NotWhispered, new string[] { }), RespondVisible, inputtype);
			}
			return true;
        }

        //whisper command
        public bool Whisper(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Whisper) {
                return false;
            }
			if (Params.GetUpperBound(0) < 2) {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
				return true;
			}
			
			// This is cut from the original message before the suffix is added to Params[1], so
			// the original lengths are used. The result starts with the space that came before the
			// text.
			string Output = Message.Substring(Params[0].Length + Params[1].Length + 1);
			
            Params[1] = Connection.Functions.UsernameSuffix(Params[1], Username);
			
			Connection.SendChat("/w " + Params[1] + Output);			
			return true;
        }

        //settrigger command
        public bool SetTrigger(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.SetTrigger) {
                return false;
            }
			if (Params.GetUpperBound(0) < 1) {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
				return true;
			}
			// The trigger is saved to settings straight away, so it remains after a restart.
			Connection.frmmain.Settings.Trigger = Params[1];
			Connection.frmmain.Settings.Save();
            Connection.SendText(Username, TextMask(sResponses.Default.SetTrigger, new string[] { Params[1] }), RespondVisible, inputtype);
			return true;
        }

        //floodban command
        public bool Floodban(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Floodban) {
                return false;
            }
			
			if (Params.GetUpperBound(0) < 1) {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
				return true;
			}

			// "on"/"1" and "off"/"0" set the option. Any other word only reports the current
			// state.
			switch (Params[1]) {
				case "on":
				case "1":
					Connection.frmmain.Settings.Floodban = true;
                    Connection.SendText(Username, TextMask(sResponses.Default.Floodban, new string[] { "On" }), RespondVisible, inputtype);
					break;
				case "off":
				case "0":
					Connection.frmmain.Settings.Floodban = false;
                    Connection.SendText(Username, TextMask(sResponses.Default.Floodban, new string[] { "Off" }), RespondVisible, inputtype);
					break;
				default:
					if (Connection.frmmain.Settings.Floodban) {
                        Connection.SendText(Username, TextMask(sResponses.Default.Floodban, new string[] { "On" }), RespondVisible, inputtype);
					} else {
                        Connection.SendText(Username, TextMask(sResponses.Default.Floodban, new string[] { "Off" }), RespondVisible, inputtype);
					}
					break;
			}
			return true;
        }

        //clearbanned command
        public bool ClearBanned(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.ClearBanned) {
                return false;
            }
			// Only the local list of tracked bans is cleared. Server bans are unchanged.
			Connection.BotVariables.Banned_Users.Clear();
            Connection.SendText(Username, TextMask(sResponses.Default.ClearBanned, new string[] { }), RespondVisible, inputtype);
			return true;
        }

        //shutdown command
        public bool Shutdown(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Shutdown) {
                return false;
            }
			System.Windows.Forms.Application.Exit();
			return true;
        }

        //pingban command
        public bool PingBan(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.PingBan) {
                return false;
            }
            if (Params.GetUpperBound(0) < 1) {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
                return true;
            }
			switch (Params[1]) {
				case "?":
					if (Connection.frmmain.Settings.PingBan == "") {
                        Connection.SendText(Username, TextMask(sResponses.Default.PingBan, new string[] { "Off" }), RespondVisible, inputtype);
					} else {
                        Connection.SendText(Username, TextMask(sResponses.Default.PingBan, new string[] { Connection.frmmain.Settings.PingBan }), RespondVisible, inputtype);
					}
					break;
				case "off":
				case "0":
					// Turning the option off sends no reply.
					Connection.frmmain.Settings.PingBan = "";
					break;
				default:
					// A threshold must be a comparison sign followed by a number, such as "<300"
					// or ">500". It is stored as typed and read elsewhere. An empty string means
					// the option is off.
					if ((Params[1].Substring(0, 1) == "<" || Params[1].Substring(0, 1) == ">" || Params[1].Substring(0, 1) == "=") && Connection.Functions.IsNumeric(Params[1].Substring(1))) {
						Connection.frmmain.Settings.PingBan = Params[1];
                        Connection.SendText(Username, TextMask(sResponses.Default.PingBan, new string[] { Connection.frmmain.Settings.PingBan }), RespondVisible, inputtype);
					} else {
                        Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
					}
					break;
			}
			return true;
        }

        //plugban command
        public bool PlugBan(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.PlugBan) {
                return false;
            }
            if (Params.GetUpperBound(0) < 1) {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
                return true;
            }
			switch (Params[1]) {
				case "on":
				case "1":
					Connection.frmmain.Settings.PlugBan = true;
                    Connection.SendText(Username, TextMask(sResponses.Default.PlugBan, new string[] { "On" }), RespondVisible, inputtype);
					break;
				case "off":
				case "0":
					Connection.frmmain.Settings.PlugBan = false;
                    Connection.SendText(Username, TextMask(sResponses.Default.PlugBan, new string[] { "Off" }), RespondVisible, inputtype);
					break;
				default:
					if (Connection.frmmain.Settings.PlugBan) {
                        Connection.SendText(Username, TextMask(sResponses.Default.PlugBan, new string[] { "On" }), RespondVisible, inputtype);
					} else {
                        Connection.SendText(Username, TextMask(sResponses.Default.PlugBan, new string[] { "Off" }), RespondVisible, inputtype);
					}
					break;
			}
			return true;
        }

        //lockdown command
        public bool Lockdown(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Lockdown) {
                return false;
            }
			if (Params.GetUpperBound(0) < 1) {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
				return true;
			}
			switch (Params[1]) {
				case "on":
				case "1":
					Connection.frmmain.Settings.Lockdown = true;
                    Connection.SendText(Username, TextMask(sResponses.Default.Lockdown, new string[] { "On" }), RespondVisible, inputtype);
					break;
				case "off":
				case "0":
					Connection.frmmain.Settings.Lockdown = false;
                    Connection.SendText(Username, TextMask(sResponses.Default.Lockdown, new string[] { "Off" }), RespondVisible, inputtype);
					break;
				default:
					if (Connection.frmmain.Settings.Lockdown) {
                        Connection.SendText(Username, TextMask(sResponses.Default.Lockdown, new string[] { "On" }), RespondVisible, inputtype);
					} else {
                        Connection.SendText(Username, TextMask(sResponses.Default.Lockdown, new string[] { "Off" }), RespondVisible, inputtype);
					}
					break;
			}
			return true;
        }

        //bancount command
        public bool BanCount(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.BanCount) {
                return false;
            }
            Connection.SendText(Username, TextMask(sResponses.Default.BanCount, new string[] { Connection.BotVariables.Banned_Users.Count.ToString() }), RespondVisible, inputtype);
			return true;
        }

        //invite command (warcraft3)
        public bool Invite(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Invite) {
                return false;
            }

            // Clan packets apply only to the WAR3 client. For other clients the command ends
            // quietly and still counts as handled.
            if (Connection.vClient != "WAR3") {
				return true;
            }
			if (Params.GetUpperBound(0) < 1) {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
				return true;
			}
			
			// The clan invite takes the bare account name, so a realm suffix is removed.
			if (Params[1].IndexOf('@') > -1) {
				Params[1] = Params[1].Split('@')[0];
			}
			
            clsPacketBuffer Packet = new clsPacketBuffer(Connection);
            Packet.InsertDWORD(0x01);
            Packet.InsertNTString(Params[1]);
            Packet.SendPacketBNET(0x77);
			
			// Packets sent directly bypass the chat queue, so one line's share of the queue budget
			// is charged by hand to keep later throttling correct. For example, QueueMaxSize 800
			// and QueueMaxLines 4 add 200 to QueueSentSize. This is integer division, and
			// QueueMaxLines must not be zero.
			Connection.QueueSentLines++;
			Connection.QueueSentSize += (Connection.QueueMaxSize / Connection.QueueMaxLines);

            Connection.SendText(Username, TextMask(sResponses.Default.Invite, new string[] { Params[1] }), RespondVisible, inputtype);
			return true;
        }

        //whisperresponses command
        public bool WhisperResponses(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.WhisperResponses) {
                return false;
            }
            if (Params.GetUpperBound(0) < 1) {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
				return true;
			}
			switch (Params[1]) {
				case "on":
				case "1":
					Connection.frmmain.Settings.WhisperResponses = true;
                    Connection.SendText(Username, TextMask(sResponses.Default.WhisperResponses, new string[] { "On" }), RespondVisible, inputtype);
					break;
				case "off":
				case "0":
					Connection.frmmain.Settings.WhisperResponses = false;
                    Connection.SendText(Username, TextMask(sResponses.Default.WhisperResponses, new string[] { "Off" }), RespondVisible, inputtype);
					break;
				default:
					if (Connection.frmmain.Settings.WhisperResponses) {
                        Connection.SendText(Username, TextMask(sResponses.Default.WhisperResponses, new string[] { "On" }), RespondVisible, inputtype);
					} else {
                        Connection.SendText(Username, TextMask(sResponses.Default.WhisperResponses, new string[] { "Off" }), RespondVisible, inputtype);
					}
					break;
			}

			return true;
        }

        //ipban command
        public bool IPBan(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.IPBan) {
                return false;
            }
			if (Params.GetUpperBound(0) < 1) {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
				return true;
			}
            if ((Connection.BotVariables.Flags & clsBotVariables.BNET_USER_FLAGS.BNET_USER_FLAG_OPERATOR) != clsBotVariables.BNET_USER_FLAGS.BNET_USER_FLAG_OPERATOR)
            {
                Connection.SendText(Username, TextMask(sResponses.Default.NotAnOperator, new string[] { }), RespondVisible, inputtype);
                return true;
            }
			
            if (Params[1].IndexOf('*') > -1)
            {
                for (int i = 0; i < Connection.BotVariables.Channel_Users.Count; i++)
                {
                    if (Connection.Functions.Like((string)Connection.BotVariables.Channel_Users[i], Params[1]))
                    {
                        int UserAccess2 = Connection.frmmain.Database.Database((string)Connection.BotVariables.Channel_Users[i], true);
                        if (UserAccess2 >= UserAccess)
                        {
                            Connection.SendText(Username, TextMask(sResponses.Default.AddTooLow, new string[] { (string)Connection.BotVariables.Channel_Users[i] }), RespondVisible, inputtype);
                        }
                        else
                        {
                            // The target is ignored as well as banned. Only this pairing is what
                            // separates an IP ban from a plain ban here.
                            Connection.SendChat("/ignore " + (string)Connection.BotVariables.Channel_Users[i]);
                            Connection.SendChat("/ban " + (string)Connection.BotVariables.Channel_Users[i]);
                            Connection.SendText(Username, TextMask(sResponses.Default.IPBan, new string[] { (string)Connection.BotVariables.Channel_Users[i] }), RespondVisible, inputtype);
                        }
                    }
                }
            }
            else
            {
                Params[1] = Connection.Functions.UsernameSuffix(Params[1], Username);
                int UserAccess2 = Connection.frmmain.Database.Database(Params[1], true);
                if (UserAccess2 >= UserAccess)
                {
                    Connection.SendText(Username, TextMask(sResponses.Default.AddTooLow, new string[] { Params[1] }), RespondVisible, inputtype);
                    return true;
                }
                Connection.SendChat("/ignore " + Params[1]);
                Connection.SendChat("/ban " + Params[1]);
                Connection.SendText(Username, TextMask(sResponses.Default.IPBan, new string[] { Params[1] }), RespondVisible, inputtype);
            }

			return true;
        }

        //unipban command
        public bool UnIPBan(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.UnIPBan) {
                return false;
            }
			if (Params.GetUpperBound(0) < 1) {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
				return true;
			}
            if ((Connection.BotVariables.Flags & clsBotVariables.BNET_USER_FLAGS.BNET_USER_FLAG_OPERATOR) != clsBotVariables.BNET_USER_FLAGS.BNET_USER_FLAG_OPERATOR)
            {
                Connection.SendText(Username, TextMask(sResponses.Default.NotAnOperator, new string[] { }), RespondVisible, inputtype);
                return true;
            }

            if (Params[1].IndexOf('*') < 0)
            {
                Params[1] = Connection.Functions.UsernameSuffix(Params[1], Username);
            }
			
			bool Found = false;
			
			for (int i = 0; i < Connection.BotVariables.Banned_Users.Count; i++) {
				if (Connection.Functions.Like((string)Connection.BotVariables.Banned_Users[i], Params[1])) {
					if (((string)Connection.BotVariables.Banned_Users[i]).IndexOf('@') > -1) {
						Connection.SendChat("/unignore " + (string)Connection.BotVariables.Banned_Users[i]);
						Connection.SendChat("/unban " + (string)Connection.BotVariables.Banned_Users[i]);
                        Connection.SendText(Username, TextMask(sResponses.Default.UnIPBan, new string[] { (string)Connection.BotVariables.Banned_Users[i] }), RespondVisible, inputtype);
					} else {
						string Username_Realm = Connection.Functions.UsernameSuffix((string)Connection.BotVariables.Banned_Users[i], null);
						// Both realm forms are unignored and unbanned, because a stored name
						// without "@" does not show which form was used.
						Connection.SendChat("/unignore " + Username_Realm);
						Connection.SendChat("/unignore " + Connection.Functions.UsernameSuffixOpposite(Username_Realm));
						Connection.SendChat("/unban " + Username_Realm);
						Connection.SendChat("/unban " + Connection.Functions.UsernameSuffixOpposite(Username_Realm));
                        Connection.SendText(Username, TextMask(sResponses.Default.UnIPBan, new string[] { (string)Connection.BotVariables.Banned_Users[i] + "@*" }), RespondVisible, inputtype);
                    }
					Found = true;
				}
			}
			
			// Untracked names are still sent to the server.
			if (!Found) {
				Connection.SendChat("/unignore " + Params[1]);
			}

			if (!Found) {
				Connection.SendChat("/unban " + Params[1]);
			}


            Connection.SendText(Username, TextMask(sResponses.Default.UnIPBan, new string[] { Params[1] }), RespondVisible, inputtype);
			return true;
        }

        //giveops command
        public bool Giveops(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Giveops) {
                return false;
            }
			if (Params.GetUpperBound(0) < 1) {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
				return true;
			}
            Params[1] = Connection.Functions.UsernameSuffix(Params[1], Username);
			// Designate must be sent before resign so operator status passes to the named user
			// when the bot steps down.
			Connection.SendChat("/designate " + Params[1]);
			Connection.SendChat("/resign");
			return true;
        }

        //reconnect command
        public bool Reconnect(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Reconnect) {
                return false;
            }
			// The meaning of the arguments to Close is defined in clsConnection and is not shown
			// here.
			Connection.Close(false, 1, false);
			return true;
        }

        //home command
        public bool Home(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Home) {
                return false;
            }
			Connection.SendChat("/join " + Connection.vHomeChannel);
			return true;
        }

        //resign command
        public bool Resign(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Resign) {
                return false;
            }
			Connection.SendChat("/resign");
			return true;
        }

        //join command
        public bool Join(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Join) {
                return false;
            }
			if (Params.GetUpperBound(0) < 1) {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
				return true;
			}
			Connection.SendChat("/join " + Message.Substring(Params[0].Length + 1));
			return true;
        }

        //designate command
        public bool Designate(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Designate) {
                return false;
            }
			if (Params.GetUpperBound(0) < 1) {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
				return true;
			}
			Params[1] = Connection.Functions.UsernameSuffix(Params[1], Username);
			Connection.SendChat("/designate " + Params[1]);
            Connection.SendText(Username, TextMask(sResponses.Default.Designate, new string[] { Params[1] }), RespondVisible, inputtype);
			return true;
        }

        //setrank command (warcraft3)
        public bool SetRank(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.SetRank) {
                return false;
            }

            if (Connection.vClient != "WAR3") {
				return true;
            }
			if (Params.GetUpperBound(0) < 2) {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
				return true;
			}
			
			if (Params[1].IndexOf('@') > -1) {
				Params[1] = Params[1].Split('@')[0];
			}
			
            clsPacketBuffer Packet = new clsPacketBuffer(Connection);
            // A Rank of 0 means the word was not recognised. Only peon, grunt and shaman, or 1 to
            // 3, are accepted, and case does not matter.
            byte Rank = 0x00;
			switch (Params[2].ToLower()) {
				case "peon":
				case "1":
					Rank = 0x01;
					break;
				case "grunt":
				case "2":
					Rank = 0x02;
					break;
				case "shaman":
				case "3":
					Rank = 0x03;
					break;
			}
			
			if (Rank == 0x00) {
                Connection.SendText(Username, TextMask(sResponses.Default.InvalidRank, new string[] { }), RespondVisible, inputtype);
				return true;
			}
			
			Packet.InsertDWORD(0x01);
			Packet.InsertNTString(Params[1]);
			Packet.InsertByte(Rank);
            Packet.SendPacketBNET(0x7A);
			
			// Charged to the queue budget the same way as the invite packet, because it does not
			// pass through SendChat.
			Connection.QueueSentLines++;
			Connection.QueueSentSize += (Connection.QueueMaxSize / Connection.QueueMaxLines);

			string RankOutput = "";
			switch (Rank) {
				case 0x01:
					RankOutput = "Peon";
					break;
				case 0x02:
					RankOutput = "Grunt";
					break;
				case 0x03:
					RankOutput = "Shaman";
					break;
			}

            Connection.SendText(Username, TextMask(sResponses.Default.SetRank, new string[] { Params[1], RankOutput }), RespondVisible, inputtype);
			return true;
        }

        //uptime command
        public bool Uptime(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Uptime) {
                return false;
            }

            try
            {
                // Both values are taken as uint so the elapsed time stays correct across a
                // TickCount wrap. Any exception from formatting is swallowed, and in that case no
                // reply is sent.
                Connection.SendText(Username, TextMask(sResponses.Default.Uptime, new string[] { Connection.Functions.GetUptime((uint)Environment.TickCount - Connection.ConnectionTick) }), RespondVisible, inputtype);
            }
            catch (Exception) { }
			return true;
        }

        //to clan command (sovereign)
        public bool SendSovereign(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            // Only an exact level of 1000 may use this command. Higher levels are refused as well.
            if (UserAccess != 1000) {
				return false;
			}
			
			if (Params.GetUpperBound(0) < 1) {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
				return true;
			}
			
            clsPacketBuffer Packet = new clsPacketBuffer(Connection);
            // The cut is made after the trigger and the command word together. Any leading space
            // stays in the text sent and echoed.
            Packet.InsertNTString(Message.Substring(Params[0].Length + Trigger.Length));
            Packet.SendPacketSOV(0x30);

            Connection.frmmain.AddChat(frmMain.AddChatType.SOVInfo, "(SOV)", frmMain.AddChatColor.SOVTag, " «" + Connection.BotVariables.SOVUsername + "»", frmMain.AddChatColor.SelfTalk, " " + Message.Substring(Params[0].Length + Trigger.Length), frmMain.AddChatColor.SOVUserTalk);
			return true;
        }

        //traytray command
        public bool HideTrayIcon(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.HideTrayIcon) {
                return false;
            }
			// Hiding or showing the tray icon is allowed only while the main window is hidden.
			if (!Connection.frmmain.Visible) {
				Connection.frmmain.TrayIcon.Visible = false;
                Connection.SendText(Username, TextMask(sResponses.Default.HideTrayIcon, new string[] { }), RespondVisible, inputtype);
            } else {
                Connection.SendText(Username, TextMask(sResponses.Default.TrayIconError, new string[] { }), RespondVisible, inputtype);
			}
			return true;
        }

        //trayshow command
        public bool ShowTrayIcon(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.ShowTrayIcon) {
                return false;
            }
			if (!Connection.frmmain.Visible) {
				Connection.frmmain.TrayIcon.Visible = true;
                Connection.SendText(Username, TextMask(sResponses.Default.ShowTrayIcon, new string[] { }), RespondVisible, inputtype);
            } else {
                Connection.SendText(Username, TextMask(sResponses.Default.TrayIconError, new string[] { }), RespondVisible, inputtype);
			}
			return true;
        }

        //traynotify command
        public bool TrayNotify(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.TrayNotify) {
                return false;
            }
            if (Params.GetUpperBound(0) < 1) {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
				return true;
			}
			if (!Connection.frmmain.Settings.TrayPopups) {
                Connection.SendText(Username, TextMask(sResponses.Default.TrayPopupsDisabled, new string[] { }), RespondVisible, inputtype);
				return true;
			}
			// A notice can only be shown while the tray icon is visible.
			if (Connection.frmmain.TrayIcon.Visible) {
				string NotificationText = "";
                try
                {
					NotificationText = Message.Substring(Params[0].Length + 1);
                }
                catch (Exception) { }
                // The balloon timeout is 5. The title is the caller's name.
                Connection.frmmain.TrayIcon.ShowBalloonTip(5, Username, NotificationText, System.Windows.Forms.ToolTipIcon.None);
                Connection.SendText(Username, TextMask(sResponses.Default.TrayNotify, new string[] { }), RespondVisible, inputtype);
            } else {
                Connection.SendText(Username, TextMask(sResponses.Default.TrayNotifyError, new string[] { }), RespondVisible, inputtype);
			}
			return true;
        }

        //rejoin command
        public bool Rejoin(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Rejoin) {
                return false;
            }
			// The flag is set before leaving the channel so the handlers that see the part and
			// join can tell this is a deliberate rejoin.
			Connection.Rejoin = true;
			// Briefly joining another channel and then returning makes the server send a fresh
			// channel join and user list.
			Connection.SendChat("/join The Void");
			Connection.SendChat("/join " + Connection.BotVariables.Channel);
			return true;
        }

        //selfping command
        public bool SelfPing(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.SelfPing) {
                return false;
            }
			Connection.SelfPing = true;
			Connection.SelfPingUsername = Username;
			Connection.SelfPingInputType = inputtype;
			// The tick is kept as a string so the whisper that comes back can be matched by text.
			// The round-trip time is the difference between this tick and the tick when the
			// whisper returns.
			Connection.SelfPingValue = ((uint)Environment.TickCount).ToString();
			// The bot whispers itself, and the reply is routed back using the SelfPing fields set
			// above. Those fields must be set before this send.
			Connection.SendChat("/w " + Connection.BotVariables.DisplayUsername + " Self-Ping " + Connection.SelfPingValue);
            return true;
        }

        //accept command
        public bool Accept(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Accept) {
                return false;
            }

            if (Connection.vClient != "WAR3") {
				return true;
            }
			// A WAR3ClanInviteTime of zero is the sign that no invite has been recorded. An invite
			// received at the exact tick 0 would be reported as missing.
			if (Connection.Parse.WAR3ClanInviteTime == 0) {
                Connection.SendText(Username, TextMask(sResponses.Default.NoWAR3Invite, new string[] { }), RespondVisible, inputtype);
				return true;
			}
            // The tick difference is cast to uint so the age of the invite stays correct when
            // Environment.TickCount wraps from positive to negative, about every 24.9 days. For
            // example, an invite stored at int.MaxValue - 5000 and read at int.MinValue + 5000
            // gives 10001 ms, not a large negative number. Invites 30000 ms (30 seconds) old or
            // older are refused.
            if ((uint)(Environment.TickCount - Connection.Parse.WAR3ClanInviteTime) >= 30000)
            {
                Connection.SendText(Username, TextMask(sResponses.Default.WAR3InviteExpired, new string[] { }), RespondVisible, inputtype);
				return true;
			}			
			
            clsPacketBuffer Packet = new clsPacketBuffer(Connection);
            // The reply is sent with the same packet ID as the invite that arrived, either 0x79 or
            // 0x72, and always carries the byte 0x06. For any other stored type no packet goes
            // out, but the queue counters are still charged and "accepted" is still reported.
            if (Connection.Parse.WAR3InviteType == 0x79)
            {
                Packet.InsertNonNTString(Connection.Parse.WAR3ClanCookie);
                Packet.InsertNonNTString(Connection.Parse.WAR3ClanTag);
                Packet.InsertNTString(Connection.Parse.WAR3ClanInviter);
                Packet.InsertByte(0x06);
                Packet.SendPacketBNET(0x79);
            }
            else if (Connection.Parse.WAR3InviteType == 0x72)
            {
                Packet.InsertNonNTString(Connection.Parse.WAR3ClanCookie);
                Packet.InsertNonNTString(Connection.Parse.WAR3ClanTag);
                Packet.InsertNTString(Connection.Parse.WAR3ClanInviter);
                Packet.InsertByte(0x06);
                Packet.SendPacketBNET(0x72);
            }

			Connection.QueueSentLines++;
			Connection.QueueSentSize += (Connection.QueueMaxSize / Connection.QueueMaxLines);

            Connection.SendText(Username, TextMask(sResponses.Default.InviteAccepted, new string[] { Connection.Parse.WAR3ClanName }), RespondVisible, inputtype);
			
			return true;
        }

        //shamans command
        public bool Shamans(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Shamans) {
                return false;
            }

            if (Connection.vClient != "WAR3") {
				return true;
			}
			
			// The caller and the input type are stored on Parse so the answer to packet 0x7D,
			// which arrives later, can be sent back to this caller. Another shamans or userinfo
			// call made before the answer arrives overwrites them.
			Connection.Parse.WAR3Username = Username;
			Connection.Parse.WAR3InputType = inputtype;
            clsPacketBuffer Packet = new clsPacketBuffer(Connection);
            Packet.InsertDWORD(0x00);
            Packet.SendPacketBNET(0x7D);
			
			// Charged to the queue budget like the other direct packets.
			Connection.QueueSentLines++;
			Connection.QueueSentSize += (Connection.QueueMaxSize / Connection.QueueMaxLines);
			
			return true;
        }

        //userinfo command
        public bool UserInfo(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.UserInfo) {
                return false;
            }

			if (Params.GetUpperBound(0) < 1) {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
				return true;
			}
			
			// The fields set here must be in place before 0x35 is sent, because the response
			// handler reads them when the reply comes in. GetProfileEdit false marks this as a
			// read of the profile, not an edit. The caller and input type are shared with shamans.
			Connection.Parse.WAR3GetUserInfo = true;
			Connection.Parse.WAR3Username = Username;
			Connection.Parse.WAR3InputType = inputtype;
			// Clan and profile lookups take the bare account name, so any "@realm" suffix is cut
			// off. "name@realm" becomes "name".
			Connection.Parse.GetProfileUsername = Params[1].Split('@')[0];
			Connection.Parse.GetProfileEdit = false;

            clsPacketBuffer Packet = new clsPacketBuffer(Connection);
            Packet.InsertDWORD(0x01);
            Packet.InsertNTString(Params[1].Split('@')[0]);
            Packet.SendPacketBNET(0x35);

			Connection.QueueSentLines++;
			// A profile request is charged half a line's share of the queue budget. For example,
			// 800 / 4 / 2 adds 100.
			Connection.QueueSentSize += (Connection.QueueMaxSize / Connection.QueueMaxLines / 2);
			
			return true;
        }

        //reconnectsov command
        public bool ReconnectSovereign(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.ReconnectSovereign) {
                return false;
            }
			// A reconnect is started, and the reply is sent straight away without waiting for the
			// result.
			Connection.ConnectSOV();
            Connection.SendText(Username, TextMask(sResponses.Default.SovereignReconnecting, new string[] { }), RespondVisible, inputtype);
			return true;
        }

        //mimicban command
        public bool MimicBan(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.MimicBan) {
                return false;
            }
			if (Params.GetUpperBound(0) < 1) {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
				return true;
			}

			switch (Params[1]) {
				case "on":
				case "1":
					Connection.frmmain.Settings.MimicBan = true;
                    Connection.SendText(Username, TextMask(sResponses.Default.MimicBan, new string[] { "On" }), RespondVisible, inputtype);
					break;
				case "off":
				case "0":
					Connection.frmmain.Settings.MimicBan = false;
                    Connection.SendText(Username, TextMask(sResponses.Default.MimicBan, new string[] { "Off" }), RespondVisible, inputtype);
					break;
				default:
					if (Connection.frmmain.Settings.MimicBan) {
                        Connection.SendText(Username, TextMask(sResponses.Default.MimicBan, new string[] { "On" }), RespondVisible, inputtype);
					} else {
                        Connection.SendText(Username, TextMask(sResponses.Default.MimicBan, new string[] { "Off" }), RespondVisible, inputtype);
					}
					break;
			}
			return true;
        }

        //repeatban command
        public bool RepeatBan(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.RepeatBan) {
                return false;
            }
			if (Params.GetUpperBound(0) < 1) {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
				return true;
			}
			switch (Params[1]) {
				case "on":
				case "1":
					Connection.frmmain.Settings.RepeatBan = true;
                    Connection.SendText(Username, TextMask(sResponses.Default.RepeatBan, new string[] { "On" }), RespondVisible, inputtype);
					break;
				case "off":
				case "0":
					Connection.frmmain.Settings.RepeatBan = false;
                    Connection.SendText(Username, TextMask(sResponses.Default.RepeatBan, new string[] { "Off" }), RespondVisible, inputtype);
					break;
				default:
					if (Connection.frmmain.Settings.RepeatBan) {
                        Connection.SendText(Username, TextMask(sResponses.Default.RepeatBan, new string[] { "On" }), RespondVisible, inputtype);
					} else {
                        Connection.SendText(Username, TextMask(sResponses.Default.RepeatBan, new string[] { "Off" }), RespondVisible, inputtype);
					}
					break;
			}
			return true;
        }

        //spamban command
        public bool SpamBan(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.SpamBan) {
                return false;
            }
			if (Params.GetUpperBound(0) < 1) {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
				return true;
			}
			switch (Params[1]) {
				case "on":
				case "1":
					Connection.frmmain.Settings.SpamBan = true;
                    Connection.SendText(Username, TextMask(sResponses.Default.SpamBan, new string[] { "On" }), RespondVisible, inputtype);
					break;
				case "off":
				case "0":
					Connection.frmmain.Settings.SpamBan = false;
                    Connection.SendText(Username, TextMask(sResponses.Default.SpamBan, new string[] { "Off" }), RespondVisible, inputtype);
					break;
				default:
					if (Connection.frmmain.Settings.SpamBan) {
                        Connection.SendText(Username, TextMask(sResponses.Default.SpamBan, new string[] { "On" }), RespondVisible, inputtype);
					} else {
                        Connection.SendText(Username, TextMask(sResponses.Default.SpamBan, new string[] { "Off" }), RespondVisible, inputtype);
					}
					break;
			}
			return true;
        }

        //ping command
        public bool Ping(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Ping) {
                return false;
            }

			if (Params.GetUpperBound(0) < 1) {
				// With no argument, the caller's own ping is looked up. Channel_Ping must hold the
				// same number of entries as Channel_Users, in the same order.
				for (int i = 0; i < Connection.BotVariables.Channel_Users.Count; i++) {
                    if (((string)Connection.BotVariables.Channel_Users[i]).ToLower() == Username.ToLower())
                    {
                        Connection.SendText(Username, TextMask(sResponses.Default.Ping, new string[] { (string)Connection.BotVariables.Channel_Users[i], ((long)Connection.BotVariables.Channel_Ping[i]).ToString() }), RespondVisible, inputtype);
					}
				}
			} else {
				bool Found = false;
				if (Params[1].IndexOf('*') > -1) {
					for (int i = 0; i < Connection.BotVariables.Channel_Users.Count; i++) {
						if (Connection.Functions.Like((string)Connection.BotVariables.Channel_Users[i], Params[1])) {
							Found = true;
                            Connection.SendText(Username, TextMask(sResponses.Default.Ping, new string[] { (string)Connection.BotVariables.Channel_Users[i], ((long)Connection.BotVariables.Channel_Ping[i]).ToString() }), RespondVisible, inputtype);
						}
					}
				} else {
                    // The suffixed name is not assigned back, so the comparison below uses the
                    // name as typed.
                    Connection.Functions.UsernameSuffix(Params[1], Username);
					for (int i = 0; i < Connection.BotVariables.Channel_Users.Count; i++) {
                        if (((string)Connection.BotVariables.Channel_Users[i]).ToLower() == Params[1].ToLower())
                        {
							Found = true;
                            Connection.SendText(Username, TextMask(sResponses.Default.Ping, new string[] { (string)Connection.BotVariables.Channel_Users[i], ((long)Connection.BotVariables.Channel_Ping[i]).ToString() }), RespondVisible, inputtype);
						}
					}
				}
				if (!Found) {
                    Connection.SendText(Username, TextMask(sResponses.Default.PingUserNotFound, new string[] { Params[1] }), RespondVisible, inputtype);
				}
			}
			
			return true;
        }

        //actionflood command
        public bool ActionFloodBan(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.ActionFloodBan) {
                return false;
            }
			if (Params.GetUpperBound(0) < 1) {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
				return true;
			}

			switch (Params[1]) {
				case "on":
				case "1":
					Connection.frmmain.Settings.ActionFloodBan = true;
                    Connection.SendText(Username, TextMask(sResponses.Default.ActionFloodBan, new string[] { "On" }), RespondVisible, inputtype);
					break;
				case "off":
				case "0":
					Connection.frmmain.Settings.ActionFloodBan = false;
                    Connection.SendText(Username, TextMask(sResponses.Default.ActionFloodBan, new string[] { "Off" }), RespondVisible, inputtype);
					break;
				default:
					if (Connection.frmmain.Settings.ActionFloodBan) {
                        Connection.SendText(Username, TextMask(sResponses.Default.ActionFloodBan, new string[] { "On" }), RespondVisible, inputtype);
					} else {
                        Connection.SendText(Username, TextMask(sResponses.Default.ActionFloodBan, new string[] { "Off" }), RespondVisible, inputtype);
					}
					break;
			}
			return true;
        }

        //safetags command
        public bool Safetags(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Safetags) {
				return false;
			}
			
            // This reuses the access listing with a ">0" filter, so every database entry with a
            // positive level is listed.
            Access(Username, UserAccess, Message, new string[] { "/access", "*", ">0" }, Trigger, RespondVisible, inputtype);
            return true;
        }

        //safeadd command
        public bool SafeAdd(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.SafeAdd) {
                return false;
            }
            if (Params.GetUpperBound(0) < 1)
            {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
				return true;
			}
			
            // This is an add at level 2, which takes the direct safelist branch in Add.
            Add(Username, UserAccess, Message, new string[] { "/add", Params[1], "2" }, Trigger, RespondVisible, inputtype);
            return true;
        }

        //safedelete command
        public bool SafeDelete(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.SafeDelete)
            {
                return false;
            }
            if (Params.GetUpperBound(0) < 1)
            {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
                return true;
            }
            // A user whose stored level is equal to or higher than the caller's level cannot be
            // removed.
            if (UserAccess <= Connection.frmmain.Database.Database(Params[1], false))
            {
                Connection.SendText(Username, TextMask(sResponses.Default.AddTooLow, new string[] { Params[1] }), RespondVisible, inputtype);
                return true;
            }

            Connection.frmmain.Database.Delete(Params[1]);
            Connection.SendText(Username, TextMask(sResponses.Default.Add, new string[] { Params[1], "0" }), RespondVisible, inputtype);

            return true;
        }

        //tagbans command
        public bool Tagbans(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Tagbans) {
				return false;
			}
			
            // This lists database entries at level -2.
            Access(Username, UserAccess, Message, new string[] { "/access", "*", "-2" }, Trigger, RespondVisible, inputtype);
            return true;
        }

        //tagbanadd command
        public bool TagbanAdd(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.TagbanAdd) {
                return false;
            }
			if (Params.GetUpperBound(0) < 1) {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
				return true;
			}
			
            // A -2 add takes the final branch of Add and bans matching users in the channel.
            Add(Username, UserAccess, Message, new string[] { "/add", Params[1], "-2" }, Trigger, RespondVisible, inputtype);
            return true;
        }

        //tagbandelete command
        public bool TagbanDelete(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.TagbanDelete)
            {
                return false;
            }
            if (Params.GetUpperBound(0) < 1)
            {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
                return true;
            }
            if (UserAccess <= Connection.frmmain.Database.Database(Params[1], false))
            {
                // Delete needs the caller to outrank the stored level, the same rule Add2 uses.
                Connection.SendText(Username, TextMask(sResponses.Default.AddTooLow, new string[] { Params[1] }), RespondVisible, inputtype);
                return true;
            }

            Connection.frmmain.Database.Delete(Params[1]);
            Connection.SendText(Username, TextMask(sResponses.Default.Add, new string[] { Params[1], "0" }), RespondVisible, inputtype);

            return true;
        }

        //autoban command
        public bool Autoban(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            // With no argument the command lists autobans. With a name it adds one. Each form
            // checks its own access level.
            if (Params.GetUpperBound(0) < 1) {
                if (UserAccess < sAccess.Default.Autoban) {
					return false;
				}
                Access(Username, UserAccess, Message, new string[] { "/access", "*", "-1" }, Trigger, RespondVisible, inputtype);
			} else {
                if (UserAccess < sAccess.Default.AutobanAdd) {
                    return false;
                }
                // A -1 add goes through the search stages and bans each matched user.
                Add(Username, UserAccess, Message, new string[] { "/add", Params[1], "-1" }, Trigger, RespondVisible, inputtype);
			}
            return true;
        }

        //autobandelete command
        public bool AutobanDelete(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.AutobanDelete)
            {
                return false;
            }
            if (Params.GetUpperBound(0) < 1)
            {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
                return true;
            }
            if (UserAccess <= Connection.frmmain.Database.Database(Params[1], false))
            {
                Connection.SendText(Username, TextMask(sResponses.Default.AddTooLow, new string[] { Params[1] }), RespondVisible, inputtype);
                return true;
            }

            Connection.frmmain.Database.Delete(Params[1]);
            Connection.SendText(Username, TextMask(sResponses.Default.Add, new string[] { Params[1], "0" }), RespondVisible, inputtype);

            return true;
        }
		
        //commands command
        public bool Commands_Command(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Commands) {
                return false;
            }
			// Each sAccess level is named after its command. Those at or below the caller's level
			// are listed in alphabetical order.
			ArrayList Allowed = new ArrayList();
			foreach (System.Configuration.SettingsProperty Level in sAccess.Default.Properties) {
				if ((int)sAccess.Default[Level.Name] <= UserAccess) {
					Allowed.Add(Level.Name.ToLower());
				}
			}
			Allowed.Sort();
            Connection.SendText(Username, TextMask(sResponses.Default.Commands, new string[] { String.Join(", ", (string[])Allowed.ToArray(typeof(string))) }), RespondVisible, inputtype);
			return true;
        }

        //status command
        public bool Status(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Status) {
                return false;
            }
			clsSettings Settings = Connection.frmmain.Settings;
			clsFunctions Functions = Connection.Functions;
			// The flood rules that detection has switched on follow its answer, for example
			// "Yes (ping >600, random)".
			string Detected = "";
			if (Functions.AM_BanUsername != "") Detected += ", name " + Functions.AM_BanUsername;
			if (Functions.AM_BanPing != "") Detected += ", ping " + Functions.AM_BanPing;
			if (Functions.AM_BanRandom) Detected += ", random";
			if (Functions.AM_BanPlug) Detected += ", plug";
			if (Functions.AM_BanShortVisit) Detected += ", short visit";
			if (Functions.AM_SpamBan) Detected += ", spam";
			if (Functions.AM_MimicBan) Detected += ", mimic";
			if (Functions.AM_RepeatBan) Detected += ", repeat";
			if (Detected != "") {
				Detected = " (" + Detected.Substring(2) + ")";
			}
            Connection.SendText(Username, TextMask(sResponses.Default.Status, new string[] { Settings.Floodban ? "On" : "Off", Settings.PingBan == "" ? "Off" : Settings.PingBan, Settings.PlugBan ? "On" : "Off", Settings.Lockdown ? "On" : "Off", Settings.MimicBan ? "On" : "Off", Settings.RepeatBan ? "On" : "Off", Settings.SpamBan ? "On" : "Off", Settings.ActionFloodBan ? "On" : "Off", Functions.AM_Detected ? "Yes" : "No", Detected }), RespondVisible, inputtype);
			return true;
        }

        // The sweep waiting for its "/who" answer: 0 none, 1 ban, 2 IP ban. SweepListing is set
        // once the answer's "Users in channel" line has arrived.
        public int SweepMode = 0;
        public bool SweepListing = false;

        //sweep commands
        public bool Sweep(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Sweep) {
                return false;
            }
			if (Params.GetUpperBound(0) < 1) {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
				return true;
			}
            if ((Connection.BotVariables.Flags & clsBotVariables.BNET_USER_FLAGS.BNET_USER_FLAG_OPERATOR) != clsBotVariables.BNET_USER_FLAGS.BNET_USER_FLAG_OPERATOR)
            {
                Connection.SendText(Username, TextMask(sResponses.Default.NotAnOperator, new string[] { }), RespondVisible, inputtype);
                return true;
            }
			// An IP ban already bans, so banipsweep/sweep3 ("both") sends what ipsweep/sweep2 does.
			switch (Params[0].ToLower()) {
				case "bansweep":
				case "sweep1":
					SweepMode = 1;
					break;
				default:
					SweepMode = 2;
					break;
			}
			SweepListing = false;
			// Channel names may hold spaces, so everything after the command word is the channel.
			string Channel = Message.Substring(Params[0].Length + 1);
			Connection.SendChat("/who " + Channel);
            Connection.SendText(Username, TextMask(sResponses.Default.Sweep, new string[] { Channel }), RespondVisible, inputtype);
			return true;
        }

		/// <summary>
		/// Takes each server info line while a sweep waits. After "Users in channel X:" every line
		/// lists up to two users ("[OP], name", operators in brackets), and each one not safelisted
		/// is banned, or ignored and banned as IPBan does. The first line that is not such a list
		/// ends the sweep.
		/// </summary>
		public void SweepInfo(string Message)
		{
			if (Message.StartsWith("Users in channel ")) {
				SweepListing = true;
				return;
			}
			if (!SweepListing) {
				return;
			}
			string[] Users = System.Text.RegularExpressions.Regex.Split(Message, ", ");
			for (int i = 0; i <= Users.GetUpperBound(0); i++) {
				if (Users[i] == "" || Users[i].IndexOf(' ') > -1) {
					SweepMode = 0;
					SweepListing = false;
					return;
				}
			}
			for (int i = 0; i <= Users.GetUpperBound(0); i++) {
				string User = Connection.Functions.UsernameSuffix(Users[i].Trim('[', ']'), null);
				if (Connection.frmmain.UserTracker.IsSafe(User) || Connection.frmmain.Database.DatabaseMatch(User) > 0) {
					continue;
				}
				if (SweepMode == 2) {
					Connection.SendChat("/ignore " + User);
				}
				Connection.SendChat("/ban " + User);
			}
		}

        //takeoverprotection command
        public bool TakeoverProtection(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.TakeoverProtection) {
                return false;
            }
			if (Params.GetUpperBound(0) < 1) {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
				return true;
			}
			switch (Params[1]) {
				case "on":
				case "1":
					Connection.frmmain.Settings.TakeoverProtection = true;
                    Connection.SendText(Username, TextMask(sResponses.Default.TakeoverProtection, new string[] { "On" }), RespondVisible, inputtype);
					break;
				case "off":
				case "0":
					Connection.frmmain.Settings.TakeoverProtection = false;
                    Connection.SendText(Username, TextMask(sResponses.Default.TakeoverProtection, new string[] { "Off" }), RespondVisible, inputtype);
					break;
				default:
					if (Connection.frmmain.Settings.TakeoverProtection) {
                        Connection.SendText(Username, TextMask(sResponses.Default.TakeoverProtection, new string[] { "On" }), RespondVisible, inputtype);
					} else {
                        Connection.SendText(Username, TextMask(sResponses.Default.TakeoverProtection, new string[] { "Off" }), RespondVisible, inputtype);
					}
					break;
			}
			return true;
        }

        //quiettimeban command
        public bool ParanoidBan(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.ParanoidBan) {
                return false;
            }
			if (Params.GetUpperBound(0) < 1) {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
				return true;
			}
			switch (Params[1]) {
				case "on":
				case "1":
					Connection.frmmain.Settings.ParanoidBan = true;
                    Connection.SendText(Username, TextMask(sResponses.Default.ParanoidBan, new string[] { "On" }), RespondVisible, inputtype);
					break;
				case "off":
				case "0":
					Connection.frmmain.Settings.ParanoidBan = false;
                    Connection.SendText(Username, TextMask(sResponses.Default.ParanoidBan, new string[] { "Off" }), RespondVisible, inputtype);
					break;
				default:
					if (Connection.frmmain.Settings.ParanoidBan) {
                        Connection.SendText(Username, TextMask(sResponses.Default.ParanoidBan, new string[] { "On" }), RespondVisible, inputtype);
					} else {
                        Connection.SendText(Username, TextMask(sResponses.Default.ParanoidBan, new string[] { "Off" }), RespondVisible, inputtype);
					}
					break;
			}
			return true;
        }

        //autounban command
        public bool AutoUnban(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.AutoUnban) {
                return false;
            }
			if (Params.GetUpperBound(0) < 1) {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
				return true;
			}
			switch (Params[1]) {
				case "on":
				case "1":
					Connection.frmmain.Settings.AutoUnban = true;
                    Connection.SendText(Username, TextMask(sResponses.Default.AutoUnban, new string[] { "On" }), RespondVisible, inputtype);
					break;
				case "off":
				case "0":
					Connection.frmmain.Settings.AutoUnban = false;
                    Connection.SendText(Username, TextMask(sResponses.Default.AutoUnban, new string[] { "Off" }), RespondVisible, inputtype);
					break;
				default:
					if (Connection.frmmain.Settings.AutoUnban) {
                        Connection.SendText(Username, TextMask(sResponses.Default.AutoUnban, new string[] { "On" }), RespondVisible, inputtype);
					} else {
                        Connection.SendText(Username, TextMask(sResponses.Default.AutoUnban, new string[] { "Off" }), RespondVisible, inputtype);
					}
					break;
			}
			return true;
        }

        //botlock command
        public bool Botlock(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Botlock) {
                return false;
            }
			if (Params.GetUpperBound(0) < 1) {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
				return true;
			}
			switch (Params[1]) {
				case "on":
				case "1":
					Connection.frmmain.Settings.Botlock = true;
                    Connection.SendText(Username, TextMask(sResponses.Default.Botlock, new string[] { "On" }), RespondVisible, inputtype);
					break;
				case "off":
				case "0":
					Connection.frmmain.Settings.Botlock = false;
                    Connection.SendText(Username, TextMask(sResponses.Default.Botlock, new string[] { "Off" }), RespondVisible, inputtype);
					break;
				default:
					if (Connection.frmmain.Settings.Botlock) {
                        Connection.SendText(Username, TextMask(sResponses.Default.Botlock, new string[] { "On" }), RespondVisible, inputtype);
					} else {
                        Connection.SendText(Username, TextMask(sResponses.Default.Botlock, new string[] { "Off" }), RespondVisible, inputtype);
					}
					break;
			}
			return true;
        }

        //weblogin command
        public bool Login(string Username, int UserAccess, string Message, string[] Params, string Trigger, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (UserAccess < sAccess.Default.Login) {
                return false;
            }
			if (Params.GetUpperBound(0) < 1) {
                Connection.SendText(Username, TextMask(sResponses.Default.MissingParams, new string[] { }), RespondVisible, inputtype);
				return true;
			}
			// The request UserJoins sends for a tagged user, fired off and never waited on.
			new System.Net.WebClient().DownloadStringAsync(new Uri("http://" + Connection.frmmain.Settings.WebloginServer + "/WebLogin.php?Username=" + Params[1].Split('@')[0] + "&ShowOnline=" + (Connection.frmmain.Settings.WebloginShowOnJoin ? "1" : "0")), null);
            Connection.SendText(Username, TextMask(sResponses.Default.Login, new string[] { Params[1] }), RespondVisible, inputtype);
			return true;
        }

		/// <summary>
		/// Replaces the placeholders $0, $1, $2 and so on with Params[0], Params[1], Params[2] in
		/// that order. It stops at the first index whose placeholder is absent from the text. For
		/// example, "$0 has $1" with { "bob", "5" } gives "bob has 5". If the text contains "$2"
		/// but Params has only two entries, the index exception is swallowed and the text is
		/// returned with $0 and $1 already replaced.
		/// </summary>
		public string TextMask(string Text, string[] Params)
        {
			string Output = Text;
            int i = 0;
            try
            {
                // The search runs on the partly replaced Output, not on the original Text. A
                // substituted value that itself contains the next "$n" is therefore replaced again
                // on the next pass.
                while (Output.IndexOf("$" + i.ToString()) > -1)
                {
                    // String.Replace swaps every occurrence of the placeholder, so "$0 ... $0"
                    // takes Params[0] twice. Replacing "$1" also rewrites the start of "$10", so
                    // templates with ten or more placeholders are filled as "$1" followed by "0".
                    Output = Output.Replace("$" + i.ToString(), Params[i]);
                    i++;
                }
            }
            catch (Exception) { }

			return Output;
		}
	}
}
