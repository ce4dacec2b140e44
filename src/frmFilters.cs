using System;
using System.Windows.Forms;

namespace Destiny
{
    class frmFilters : Form
    {

        public frmFilters(frmMain frm)
        {
        }
    }
}
