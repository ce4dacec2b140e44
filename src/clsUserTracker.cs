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
            catch (Exception e)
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

            StreamReader viewer;
            try
            {
                viewer = File.OpenText(Filename);
            }
            catch (Exception e)
            {
                return;
            }

            // Each line is six space-separated fields: name, trusted flag, client, latency, time
            // seen, date seen.
            while (viewer.EndOfStream == false)
            {
                string line = viewer.ReadLine();

                String[] Detail = line.Split(' ');
                // A line with fewer than six fields stops loading; that line and every line after
                // it are skipped.
                if (Detail.GetUpperBound(0) < 5)
                {
                    viewer.Close();
                    return;
                }
                Usernames.Add(Detail[0]);
                // A field that does not parse throws out of Load, and the constructor swallows it,
                // keeping only the records read so far.
                Safe.Add(Convert.ToBoolean(Detail[1]));
                Client.Add(Detail[2]);
                Ping.Add(Convert.ToInt64(Detail[3]));
                TimeSeen.Add(Detail[4]);
                DateSeen.Add(Detail[5]);
            }

            viewer.Close();
        }

        private void Save()
        {
            StreamWriter sr;
            try
            {
                // CreateText overwrites the whole file, so every save rewrites all records.
                sr = File.CreateText(Filename);
            }
            catch (Exception e)
            {
                return;
            }

            try
            {
                for (int i = 0; i < Usernames.Count; i++)
                {
                    // Spaces inside any field would split it on reload and shift the later fields.
                    sr.WriteLine(Usernames[i] + " " + Safe[i].ToString() + " " + Client[i] + " " + Ping[i].ToString() + " " + TimeSeen[i] + " " + DateSeen[i]);
                }
            }
            catch (Exception e)
            {
            }

            sr.Close();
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
