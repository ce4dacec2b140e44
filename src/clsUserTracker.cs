using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace Destiny
{

    /// <summary>
    /// Keeps one record per user across six parallel lists; index i in each list belongs to the
    /// same user, so every add or update must touch all six.
    /// </summary>
    class clsUserTracker
    {
        string Filename;
        ArrayList Usernames = new ArrayList();
        ArrayList Safe = new ArrayList();
        ArrayList Client = new ArrayList();
        ArrayList Ping = new ArrayList();
        ArrayList TimeSeen = new ArrayList();
        ArrayList DateSeen = new ArrayList();

        public clsUserTracker(string filename)
        {
            // The profile name becomes a prefix, so "Main" gives "Main - User Tracker.txt".
            Filename = filename + " - User Tracker.txt";
            try
            {
                Load();
            }
            catch (Exception)
            {
            }
        }



        private void Load()
        {
            Usernames.Clear();
            Safe.Clear();
            Client.Clear();
            Ping.Clear();
            TimeSeen.Clear();
            DateSeen.Clear();

            if (!File.Exists(Filename))
            {
                return;
            }

            StreamReader sr;
            try
            {
                sr = File.OpenText(Filename);
            }
            catch (Exception)
            {
                return;
            }

            // Each line is six space-separated fields: name, trusted flag, client, latency, time
            // seen, date seen. The date is the last field and the time is all between, so a time
            // holding a space (such as "10:15:00 PM") reads back whole.
            while (sr.EndOfStream == false)
            {
                string line = sr.ReadLine();

                String[] Detail = line.Split(' ');
                // A line with fewer than six fields stops loading; that line and every line after
                // it are skipped.
                if (Detail.GetUpperBound(0) < 5)
                {
                    sr.Close();
                    return;
                }
                // A line whose flag or latency does not parse is skipped; the lines after it
                // still load.
                bool safe;
                long ping;
                if (!Boolean.TryParse(Detail[1], out safe) || !Int64.TryParse(Detail[3], out ping))
                    continue;
                Usernames.Add(Detail[0]);
                Safe.Add(safe);
                Client.Add(Detail[2]);
                Ping.Add(ping);
                TimeSeen.Add(String.Join(" ", Detail, 4, Detail.Length - 5));
                DateSeen.Add(Detail[Detail.Length - 1]);
            }

            sr.Close();
        }

        private void Save()
        {
            StreamWriter sw;
            try
            {
                // CreateText overwrites the whole file, so every save rewrites all records.
                sw = File.CreateText(Filename);
            }
            catch (Exception)
            {
                return;
            }

            try
            {
                for (int i = 0; i < Usernames.Count; i++)
                {
                    // Spaces inside any field but the time would split it on reload and shift the
                    // later fields.
                    sw.WriteLine(Usernames[i] + " " + Safe[i].ToString() + " " + Client[i] + " " + Ping[i].ToString() + " " + TimeSeen[i] + " " + DateSeen[i]);
                }
            }
            catch (Exception)
            {
            }

            sw.Close();
        }


        public void Update(string Username, bool safe, string client, long ping, string timeseen, string dateseen)
        {
            for (int i = 0; i < Usernames.Count; i++)
            {
                // Names match without regard to case; the stored spelling is kept, not replaced.
                if (((String)Usernames[i]).ToLower() == Username.ToLower())
                {
                    Safe[i] = safe;
                    Client[i] = client;
                    Ping[i] = ping;
                    TimeSeen[i] = timeseen;
                    DateSeen[i] = dateseen;
                    Save();
                    return;
                }
            }

            Usernames.Add(Username);
            Safe.Add(safe);
            Client.Add(client);
            Ping.Add(ping);
            TimeSeen.Add(timeseen);
            DateSeen.Add(dateseen);
            Save();
        }

        public void SetSafe(string Username, bool safe)
        {
            for (int i = 0; i < Usernames.Count; i++)
            {
                if (((String)Usernames[i]).ToLower() == Username.ToLower())
                {
                    Safe[i] = safe;
                    Save();
                    return;
                }
            }

            // An unknown user gets an empty client, zero latency and the current time and date.
            Usernames.Add(Username);
            Safe.Add(safe);
            Client.Add("");
            Ping.Add((long)0);
            TimeSeen.Add(DateTime.Now.ToLongTimeString());
            DateSeen.Add(DateTime.Now.ToShortDateString());
            Save();
        }

        public Boolean IsSafe(string Username)
        {
            for (int i = 0; i < Usernames.Count; i++)
            {
                if (((String)Usernames[i]).ToLower() == Username.ToLower())
                {
                    return ((bool)Safe[i]);
                }
            }
            // Users never recorded count as not trusted.
            return false;
        }
    }
}
