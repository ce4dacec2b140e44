using System;
using System.Windows.Forms;

namespace Destiny
{
    class frmProfileManager : Form
    {

        public frmProfileManager(frmMain frm)
        {
        }
    }
}
