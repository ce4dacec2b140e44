using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace Destiny
{
	/// <summary>
	/// Edits Profiles.txt for the first form. Line 1 is the first form's own profile, so it stays
	/// first and cannot be removed.
	/// </summary>
	class frmProfileManager : Form
	{
		frmMain frmParent;

		#region Controls
		private ListBox lstProfiles;
		private TextBox txtProfile;
		private Button btnAdd;
		private Button btnRemove;
		#endregion

		public frmProfileManager(frmMain frm)
		{
			InitializeComponent();
			frmParent = frm;

			StreamReader SR = File.OpenText("Profiles.txt");
			while (!SR.EndOfStream)
			{
				lstProfiles.Items.Add(SR.ReadLine());
			}
			SR.Close();
		}

		/// <summary>
		/// Rewrites Profiles.txt from the list. LoadProfiles then opens a hidden frmMain for each
		/// new profile and rebuilds every form's Profiles menu.
		/// </summary>
		private void SaveProfiles()
		{
			StreamWriter SW = File.CreateText("Profiles.txt");
			for (int x = 0; x < lstProfiles.Items.Count; x++)
			{
				SW.WriteLine((string)lstProfiles.Items[x]);
			}
			SW.Close();
			frmParent.LoadProfiles();
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			// FindStringExact ignores case, as the profile's file names do on Windows.
			if (txtProfile.Text == "" || lstProfiles.FindStringExact(txtProfile.Text) != ListBox.NoMatches) return;
			lstProfiles.Items.Add(txtProfile.Text);
			txtProfile.Text = "";
			SaveProfiles();
		}

		/// <summary>
		/// ProfileForms lines up with the lines of Profiles.txt, so the selected row is the
		/// profile's form. Its connection is closed and its window disposed, because closing a
		/// frmMain exits the program.
		/// </summary>
		private void btnRemove_Click(object sender, EventArgs e)
		{
			if (lstProfiles.SelectedIndex < 1) return;
			frmMain frm = (frmMain)frmParent.ProfileForms[lstProfiles.SelectedIndex];
			lstProfiles.Items.RemoveAt(lstProfiles.SelectedIndex);
			SaveProfiles();

			if (frm.Connection != null)
			{
				frm.Connection.Close(true, 0, true);
			}
			// A removed profile that was on screen hands the screen back to the first form.
			if (frm.Visible)
			{
				frmParent.Show();
			}
			frm.Dispose();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lstProfiles = new System.Windows.Forms.ListBox();
			this.txtProfile = new System.Windows.Forms.TextBox();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstProfiles
			// 
			this.lstProfiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.lstProfiles.BackColor = System.Drawing.Color.Black;
			this.lstProfiles.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lstProfiles.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.lstProfiles.IntegralHeight = false;
			this.lstProfiles.Location = new System.Drawing.Point(0, 0);
			this.lstProfiles.Name = "lstProfiles";
			this.lstProfiles.Size = new System.Drawing.Size(200, 150);
			this.lstProfiles.TabIndex = 0;
			// 
			// txtProfile
			// 
			this.txtProfile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.txtProfile.BackColor = System.Drawing.Color.Black;
			this.txtProfile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtProfile.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.txtProfile.Location = new System.Drawing.Point(0, 156);
			this.txtProfile.Name = "txtProfile";
			this.txtProfile.Size = new System.Drawing.Size(200, 21);
			this.txtProfile.TabIndex = 1;
			// 
			// btnAdd
			// 
			this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAdd.ForeColor = System.Drawing.Color.LightSeaGreen;
			this.btnAdd.Location = new System.Drawing.Point(0, 183);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(72, 23);
			this.btnAdd.TabIndex = 2;
			this.btnAdd.Text = "&Add";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnRemove.ForeColor = System.Drawing.Color.LightSeaGreen;
			this.btnRemove.Location = new System.Drawing.Point(76, 183);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(72, 23);
			this.btnRemove.TabIndex = 3;
			this.btnRemove.Text = "&Remove";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// frmProfileManager
			// 
			this.AcceptButton = this.btnAdd;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(200, 208);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.txtProfile);
			this.Controls.Add(this.lstProfiles);
			this.Name = "frmProfileManager";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Profile Manager";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
