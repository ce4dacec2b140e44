using System;
using System.Windows.Forms;

namespace Destiny
{
    class frmOptions : Form
    {
        public TabControl Tabs = new TabControl();
        public frmOptions(frmMain frm)
        {
        }
    }
}
