using System;
using System.Windows.Forms;

namespace Destiny
{
    static class Program
    {
        /// <summary>
        /// The first form has no parent; it reads Profiles.txt and opens the other profiles.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new frmMain(null, ""));
        }
    }
}
