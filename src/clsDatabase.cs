using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using Destiny;

namespace Destiny
{
    /// <summary>
    /// The access list is kept in two parallel lists, where DB_Users[i] goes with DB_Access[i].
    /// Every change must add or remove from both at the same index.
    /// </summary>
    class clsDatabase
    {
        string Filename;
        public ArrayList DB_Users = new ArrayList();
        public ArrayList DB_Access = new ArrayList();

        public clsDatabase(string filename)
        {
            // Each profile has its own file, for example "Main - Users.txt" for the filename
            // "Main".
            this.Filename = filename + " - Users.txt";
            LoadDatabase();
        }

        private void LoadDatabase()
        {
            DB_Users.Clear();
            DB_Access.Clear();

            StreamReader Reader;

            try
            {
                // If the file is missing or cannot be opened, the lists stay empty.
                Reader = File.OpenText(this.Filename);
            }
            catch (Exception)
            {
                return;
            }

            while (!Reader.EndOfStream)
            {
                string inLine = Reader.ReadLine();
                string[] Fields = inLine.Split(' ');

                // Reading stops at the first line with fewer than two space-separated fields.
                // Lines after it are not loaded.
                if (Fields.GetUpperBound(0) < 1)
                {
                    Reader.Close();
                    return;
                }

                // A line whose access is not a number is skipped; the lines after it still load.
                int Access;
                if (!int.TryParse(Fields[1], out Access))
                    continue;

                // Access read from the file is capped at 100. Values set through Update are not
                // capped.
                if (Access > 100)
                    Access = 100;

                DB_Users.Add(Fields[0]);
                DB_Access.Add(Access);
            }
            Reader.Close();
        }

        private void SaveDatabase()
        {
            StreamWriter Writer;
  
            try
            {
                // The whole file is rewritten from the lists on every save.
                Writer = File.CreateText(this.Filename);
            }
            catch (Exception)
            {
                return;
            }
            
            try
            {
                for (int i = 0; i < DB_Users.Count; i++)
                {
                    Writer.WriteLine(DB_Users[i] + " " + (int)DB_Access[i]);
                }
            }
            catch (Exception)
            {
            }
            Writer.Close();
        }

        public void Clear()
        {
            DB_Users.Clear();
            DB_Access.Clear();
            SaveDatabase();
        }

        public void Add(string Username, int Access)
        {
            Update(Username, Access);
        }

        public void Update(string Username, int Access)
        {
            // Names are compared without regard to case. The last matching entry gets the new
            // access level.
            for (int i = DB_Users.Count-1; i >= 0; i--)
                if ((DB_Users[i] as string).ToLower() == Username.ToLower())
                {
                    DB_Access[i] = Access;
                    SaveDatabase();
                    return;
                }

            DB_Users.Add(Username);
            DB_Access.Add(Access);
            SaveDatabase();
        }

        public void Delete(string Username)
        {
            // All entries whose names differ only in case are removed, not just the first one.
            for (int i = DB_Users.Count - 1; i >= 0; i--)
                if ((DB_Users[i] as string).ToLower() == Username.ToLower())
                {
                    DB_Users.RemoveAt(i);
                    DB_Access.RemoveAt(i);
                }

            SaveDatabase();
        }

		/// <summary>
		/// Exact lookup. Only the first space-separated word of the name is used, except for the
		/// two console names, which contain spaces. Returns 0 for a name that is not listed.
		/// </summary>
		public int Database(string Username, bool Authenticate)
		{
			int i;

			if (Username != "Forsaken Console" && Username != "Sovereign Network")
				Username = Username.Split(' ')[0];

			// The fixed accounts are checked only when Authenticate is true. Otherwise they are
			// looked up in the file like any other name.
			if (Authenticate)
			switch (Username)
			{
				case "Sovereign Network":
					return 10000;
				case "Forsaken Console":
					return 1000;
				case "Warden@Lordaeron":
				case "Ranger@USWest":
				case "Warden]CLN[@Lordaeron":
				case "Warden]CLN[@Azeroth":
				case "Warden]CLN[@Kalimdor":
				case "Warden]CLN[@Northrend":
					return 5000;
                case "Sentry@USWest":
                case "Sentry]GRP[@USEast":
					return 4000;
				case "Banned1@USWest":
				case "Banned2@Lordaeron":
				case "Banned3@Asia":
				case "Banned4@Azeroth":
				case "Banned5@Northrend":
				case "Banned6@USWest":
					return -3;
			}

			for (i = 0; i < DB_Users.Count; i++)
				if (Username.ToLower() == (DB_Users[i] as string).ToLower())
					return (int)DB_Access[i];

			return 0; // not found in database
		}

        /// <summary>
        /// Each stored name is used as the input and the query as the wildcard pattern. Both are
        /// lowercased, so "bob*" matches "Bob@USWest".
        /// </summary>
        public ArrayList DatabaseQuery(string Query)
        {
            ArrayList Matches = new ArrayList();

            for (int i = 0; i < DB_Users.Count; i++)
            {
                if (Like((DB_Users[i].ToString()).ToLower(), Query.ToLower()))
                {
                    Matches.Add(DB_Users[i]);
                }
            }

            return Matches;
        }

		/// <summary>
		/// Wildcard lookup. Each stored entry is a pattern, and the highest access of all matching
		/// entries is returned. The result is -4 when nothing matches, and no Authenticate switch
		/// applies here.
		/// </summary>
		public int DatabaseMatch(string Username)
		{
			int HighestAccess, i;

			if (Username != "Forsaken Console" && Username != "Sovereign Network")
				Username = Username.Split(' ')[0];
			HighestAccess = -4;

			switch (Username)
			{
				case "Sovereign Network":
					return 10000;
				case "Forsaken Console":
					return 1000;
				case "Warden@Lordaeron":
				case "Ranger@USWest":
				case "Warden]CLN[@Lordaeron":
				case "Warden]CLN[@Azeroth":
				case "Warden]CLN[@Kalimdor":
				case "Warden]CLN[@Northrend":
					return 5000;
				case "Banned1@USWest":
				case "Banned2@Lordaeron":
				case "Banned3@Asia":
				case "Banned4@Azeroth":
				case "Banned5@Northrend":
				case "Banned6@USWest":
					return -3;
			}

			for (i = 0; i < DB_Users.Count; i++)
				if (Like(Username, (string)DB_Users[i]) && (int)DB_Access[i] > HighestAccess)
					HighestAccess = (int)DB_Access[i];

			return HighestAccess;
		}

		/// <summary>
		/// Builds a regex in which each character other than * becomes a one-character class, escaped
		/// so that \ and ^ stand for themselves, and each * becomes ".*". The match ignores case. For
		/// example, "bob*" becomes "^[b][o][b].*".
		/// </summary>
		bool Like(string StringToCompare, string Pattern)
		{
			string RegString = "";

			for (int i = 0; i < Pattern.Length; i++)
			{
				if (Pattern.Substring(i, 1) != "*")
				{
					RegString += "[";
					RegString += Regex.Escape(Pattern.Substring(i, 1));
					RegString += "]";
				}
				else
				{
					RegString += ".";
					RegString += Pattern.Substring(i, 1);
				}
			}

			Pattern = RegString;

			// The pattern is anchored at the start only when it does not begin with *.
			if (Pattern.Substring(0, 1) == "[")
				Pattern = "^" + Pattern;

			// The second-to-last character is the * of ".*", so a pattern ending in * is left open
			// at the end and all others get "$".
			if (Pattern.Substring(Pattern.Length - 2, 1) != "*")
				Pattern = Pattern + "$";

			Regex Match = new System.Text.RegularExpressions.Regex(Pattern.ToLower(), System.Text.RegularExpressions.RegexOptions.IgnoreCase);

			return Match.IsMatch(StringToCompare);
		}
	}
}
