using System;
using System.Windows.Forms;

namespace Destiny
{
    class frmProfile : Form
    {
    }
}
