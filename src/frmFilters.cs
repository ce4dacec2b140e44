/*
 * Lists the main form's Filters in a list box and edits that list in place. Add appends the typed
 * text and Remove deletes the selected row. After each change the list box is refilled from
 * Filters, so its rows and indices keep matching.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Destiny
{
	/// <summary>
	/// Edits the profile's substring filters (frmMain.Filters, which hybrid filtering reads and
	/// adds to). Every change rewrites "<profile> - Filters.txt" through frmMain.SaveFilters.
	/// </summary>
	class frmFilters : Form
	{
		frmMain frmmain;

		#region Controls
		private ListBox lstFilters;
		private TextBox txtFilter;
		private Button btnAdd;
		private Button btnRemove;
		#endregion

		public frmFilters(frmMain frm)
		{
			InitializeComponent();
			frmmain = frm;
			LoadFilters();
		}

		/// <summary>
		/// Clears the list before refilling it, so calling this after each change leaves exactly
		/// one row per filter.
		/// </summary>
		private void LoadFilters()
		{
			lstFilters.Items.Clear();
			for (int x = 0; x < frmmain.Filters.Count; x++)
			{
				lstFilters.Items.Add(frmmain.Filters[x]);
			}
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			// Every message contains a blank filter, so it would hide all chat.
			if (txtFilter.Text == "") return;
			frmmain.Filters.Add(txtFilter.Text);
			frmmain.SaveFilters();
			txtFilter.Text = "";
			LoadFilters();
		}

		/// <summary>
		/// The list shows frmMain.Filters in order, so the selected row is the filter's index.
		/// </summary>
		private void btnRemove_Click(object sender, EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, and RemoveAt would throw on that
			// value.
			if (lstFilters.SelectedIndex < 0) return;
			frmmain.Filters.RemoveAt(lstFilters.SelectedIndex);
			frmmain.SaveFilters();
			LoadFilters();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lstFilters = new System.Windows.Forms.ListBox();
			this.txtFilter = new System.Windows.Forms.TextBox();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstFilters
			// 
			this.lstFilters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.lstFilters.BackColor = System.Drawing.Color.Black;
			this.lstFilters.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lstFilters.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.lstFilters.IntegralHeight = false;
			this.lstFilters.Location = new System.Drawing.Point(0, 0);
			this.lstFilters.Name = "lstFilters";
			this.lstFilters.Size = new System.Drawing.Size(300, 200);
			this.lstFilters.TabIndex = 0;
			// 
			// txtFilter
			// 
			this.txtFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
			this.txtFilter.BackColor = System.Drawing.Color.Black;
			this.txtFilter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtFilter.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.txtFilter.Location = new System.Drawing.Point(0, 206);
			this.txtFilter.Name = "txtFilter";
			this.txtFilter.Size = new System.Drawing.Size(300, 21);
			this.txtFilter.TabIndex = 1;
			// 
			// btnAdd
			// 
			this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAdd.ForeColor = System.Drawing.Color.LightSeaGreen;
			this.btnAdd.Location = new System.Drawing.Point(0, 233);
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
			this.btnRemove.Location = new System.Drawing.Point(76, 233);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(72, 23);
			this.btnRemove.TabIndex = 3;
			this.btnRemove.Text = "&Remove";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// frmFilters
			// 
			this.AcceptButton = this.btnAdd;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(300, 258);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.txtFilter);
			this.Controls.Add(this.lstFilters);
			this.Name = "frmFilters";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Filters";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
