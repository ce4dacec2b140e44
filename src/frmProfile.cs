/*
 * Displays one account's profile fields in a small window and, in edit mode, sends them back to
 * the server. The constructor fills the three boxes and decides which ones are editable.
 * btnSave_Click later reads txtSex.ReadOnly back to decide whether the sex key goes into the
 * packet, so the two must stay in step. Both Save and Close end by closing the form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Destiny
{
	/// <summary>
	/// Shows a user's profile as the profile reply brought it. Opened for editing (the bot's own
	/// profile), Save writes the fields back for the bot's account with SID_WRITEUSERDATA.
	/// </summary>
	class frmProfile : Form
	{
		clsConnection Connection;

		#region Controls
		private Label lblUsername;
		private Label lblSex;
		private Label lblLocation;
		private Label lblDescription;
		private TextBox txtSex;
		private TextBox txtLocation;
		private TextBox txtDescription;
		private Button btnSave;
		private Button btnClose;
		#endregion

		/// <summary>
		/// Clan is null for a SID_READUSERDATA reply. WAR3's SID_PROFILE has a clan tag and no sex:
		/// the first row then shows the tag, read-only, and Save leaves the sex alone.
		/// </summary>
		public frmProfile(clsConnection connection, string Username, bool Edit, string Sex, string Location, string Description, string Clan)
		{
			InitializeComponent();
			Connection = connection;
			this.Text = (Edit ? "Edit Profile: " : "Profile: ") + Username;
			lblUsername.Text = Username;
			// When a clan tag is given, the Sex argument is thrown away, and the box shows the tag
			// under a Clan label instead.
			if (Clan != null)
			{
				lblSex.Text = "Clan:";
				Sex = Clan;
			}
			txtSex.Text = Sex;
			txtLocation.Text = Location;
			txtDescription.Text = Description;
			// This flag is the only record of whether the sex may be written, because Save derives
			// WriteSex from it.
			txtSex.ReadOnly = !Edit || Clan != null;
			txtLocation.ReadOnly = !Edit;
			txtDescription.ReadOnly = !Edit;
			btnSave.Visible = Edit;
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			bool WriteSex = !txtSex.ReadOnly;
			clsPacketBuffer Buffer = new clsPacketBuffer(Connection);
			Buffer.InsertDWORD(1);
			// The packet gives the number of accounts, then the number of keys. The key count must
			// equal the keys and the values that follow it: 3 with sex and 2 without.
			Buffer.InsertDWORD(WriteSex ? 3 : 2);
			Buffer.InsertNTString(Connection.vUsername);
			if (WriteSex) Buffer.InsertNTString("profile\\sex");
			Buffer.InsertNTString("profile\\location");
			Buffer.InsertNTString("profile\\description");
			if (WriteSex) Buffer.InsertNTString(txtSex.Text);
			Buffer.InsertNTString(txtLocation.Text);
			Buffer.InsertNTString(txtDescription.Text);
			Buffer.SendPacketBNET(0x27);
			Close();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblUsername = new System.Windows.Forms.Label();
			this.lblSex = new System.Windows.Forms.Label();
			this.lblLocation = new System.Windows.Forms.Label();
			this.lblDescription = new System.Windows.Forms.Label();
			this.txtSex = new System.Windows.Forms.TextBox();
			this.txtLocation = new System.Windows.Forms.TextBox();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblUsername
			// 
			this.lblUsername.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUsername.ForeColor = System.Drawing.Color.Lime;
			this.lblUsername.Location = new System.Drawing.Point(8, 8);
			this.lblUsername.Name = "lblUsername";
			this.lblUsername.Size = new System.Drawing.Size(284, 18);
			this.lblUsername.TabIndex = 0;
			// 
			// lblSex
			// 
			this.lblSex.ForeColor = System.Drawing.Color.LightSeaGreen;
			this.lblSex.Location = new System.Drawing.Point(8, 37);
			this.lblSex.Name = "lblSex";
			this.lblSex.Size = new System.Drawing.Size(72, 16);
			this.lblSex.TabIndex = 1;
			this.lblSex.Text = "Sex:";
			// 
			// txtSex
			// 
			this.txtSex.BackColor = System.Drawing.Color.Black;
			this.txtSex.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtSex.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.txtSex.Location = new System.Drawing.Point(80, 34);
			this.txtSex.Name = "txtSex";
			this.txtSex.Size = new System.Drawing.Size(212, 21);
			this.txtSex.TabIndex = 2;
			// 
			// lblLocation
			// 
			this.lblLocation.ForeColor = System.Drawing.Color.LightSeaGreen;
			this.lblLocation.Location = new System.Drawing.Point(8, 64);
			this.lblLocation.Name = "lblLocation";
			this.lblLocation.Size = new System.Drawing.Size(72, 16);
			this.lblLocation.TabIndex = 3;
			this.lblLocation.Text = "Location:";
			// 
			// txtLocation
			// 
			this.txtLocation.BackColor = System.Drawing.Color.Black;
			this.txtLocation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtLocation.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.txtLocation.Location = new System.Drawing.Point(80, 61);
			this.txtLocation.Name = "txtLocation";
			this.txtLocation.Size = new System.Drawing.Size(212, 21);
			this.txtLocation.TabIndex = 4;
			// 
			// lblDescription
			// 
			this.lblDescription.ForeColor = System.Drawing.Color.LightSeaGreen;
			this.lblDescription.Location = new System.Drawing.Point(8, 91);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(72, 16);
			this.lblDescription.TabIndex = 5;
			this.lblDescription.Text = "Description:";
			// 
			// txtDescription
			// 
			this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.txtDescription.BackColor = System.Drawing.Color.Black;
			this.txtDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtDescription.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.txtDescription.Location = new System.Drawing.Point(8, 110);
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtDescription.Size = new System.Drawing.Size(284, 112);
			this.txtDescription.TabIndex = 6;
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSave.ForeColor = System.Drawing.Color.LightSeaGreen;
			this.btnSave.Location = new System.Drawing.Point(144, 229);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(72, 23);
			this.btnSave.TabIndex = 7;
			this.btnSave.Text = "&Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnClose.ForeColor = System.Drawing.Color.LightSeaGreen;
			this.btnClose.Location = new System.Drawing.Point(220, 229);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(72, 23);
			this.btnClose.TabIndex = 8;
			this.btnClose.Text = "&Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmProfile
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(300, 260);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.txtLocation);
			this.Controls.Add(this.lblLocation);
			this.Controls.Add(this.txtSex);
			this.Controls.Add(this.lblSex);
			this.Controls.Add(this.lblUsername);
			this.Name = "frmProfile";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Profile";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
