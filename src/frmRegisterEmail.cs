/*
 * Collects an email address for the connected account and sends it as packet 0x59, or closes the
 * window without sending anything.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Destiny
{
	/// <summary>
	/// Asked for by the server (SID_SETEMAIL) for an account without an email address. Register
	/// sends the address; Later sends nothing. Closing either way ends Connection.RegisteringEmail.
	/// </summary>
	class frmRegisterEmail : Form
	{
		clsConnection Connection;

		#region Controls
		private Label lblInfo;
		private TextBox txtEmail;
		private Button btnRegister;
		private Button btnLater;
		#endregion

		public frmRegisterEmail(clsConnection connection)
		{
			InitializeComponent();
			Connection = connection;
		}

		private void btnRegister_Click(object sender, EventArgs e)
		{
			// An empty box does nothing and keeps the dialog open, so pressing Enter (the
			// AcceptButton) on an empty box is ignored.
			if (txtEmail.Text == "") return;
			clsPacketBuffer Buffer = new clsPacketBuffer(Connection);
			Buffer.InsertNTString(txtEmail.Text);
			Buffer.SendPacketBNET(0x59);
			Close();
		}

		private void btnLater_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// This also runs for Escape, which CancelButton maps to Later, and for the title-bar close
		/// button.
		/// </summary>
		private void frmRegisterEmail_FormClosed(object sender, FormClosedEventArgs e)
		{
			Connection.RegisteringEmail = false;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblInfo = new System.Windows.Forms.Label();
			this.txtEmail = new System.Windows.Forms.TextBox();
			this.btnRegister = new System.Windows.Forms.Button();
			this.btnLater = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblInfo
			// 
			this.lblInfo.ForeColor = System.Drawing.Color.LightSeaGreen;
			this.lblInfo.Location = new System.Drawing.Point(8, 8);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(284, 30);
			this.lblInfo.TabIndex = 0;
			this.lblInfo.Text = "This account has no email address. Enter one to register it with the account:";
			// 
			// txtEmail
			// 
			this.txtEmail.BackColor = System.Drawing.Color.Black;
			this.txtEmail.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtEmail.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.txtEmail.Location = new System.Drawing.Point(8, 42);
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.Size = new System.Drawing.Size(284, 21);
			this.txtEmail.TabIndex = 1;
			// 
			// btnRegister
			// 
			this.btnRegister.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnRegister.ForeColor = System.Drawing.Color.LightSeaGreen;
			this.btnRegister.Location = new System.Drawing.Point(144, 70);
			this.btnRegister.Name = "btnRegister";
			this.btnRegister.Size = new System.Drawing.Size(72, 23);
			this.btnRegister.TabIndex = 2;
			this.btnRegister.Text = "&Register";
			this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
			// 
			// btnLater
			// 
			this.btnLater.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnLater.ForeColor = System.Drawing.Color.LightSeaGreen;
			this.btnLater.Location = new System.Drawing.Point(220, 70);
			this.btnLater.Name = "btnLater";
			this.btnLater.Size = new System.Drawing.Size(72, 23);
			this.btnLater.TabIndex = 3;
			this.btnLater.Text = "&Later";
			this.btnLater.Click += new System.EventHandler(this.btnLater_Click);
			// 
			// frmRegisterEmail
			// 
			this.AcceptButton = this.btnRegister;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.CancelButton = this.btnLater;
			this.ClientSize = new System.Drawing.Size(300, 100);
			this.Controls.Add(this.btnLater);
			this.Controls.Add(this.btnRegister);
			this.Controls.Add(this.txtEmail);
			this.Controls.Add(this.lblInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmRegisterEmail";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Register Email";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmRegisterEmail_FormClosed);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
