using System.Windows.Forms;

namespace Destiny {
    class clsComboBox : ComboBox {
        public frmMain frmmain = null;
        public clsComboBox() : base() {
        }

        /// <summary>
        /// While frmmain is set, Enter goes to the main window's handler and is marked handled, and
        /// other keys pass through.
        /// </summary>
        protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e) {
            if (frmmain != null && e.KeyChar == '\r') {
                frmmain.cboText_KeyPress(null, new KeyPressEventArgs('\r'));
                e.Handled = true;
            }
            else {
                base.OnKeyPress(e);
            }
        }
    }
}
