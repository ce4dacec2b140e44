/*
 * Copies every field of the main form's Settings into its control when the form is built, and on
 * Save writes them all back in one pass and persists them with Settings.Save. Save also compares
 * the old and new logging state, stopping logging before the values change and starting it
 * afterwards. It then sets the main window's opacity. Cancel and Escape close the form without
 * touching Settings.
 */
using System;
using System.Windows.Forms;

namespace Destiny
{
	/// <summary>
	/// Edits the profile's settings. Menu items select a page through Tabs: 0 Account, 1
	/// Miscellaneous, 2 Functions, 3 Messages, 4 Weblogin, 5 Sovereign Network. Nothing is kept
	/// until Save.
	/// </summary>
	class frmOptions : Form
	{
		/// <summary>
		/// The owning main form; its Settings object is both the source and the destination of
		/// every value here, and the main form receives the logging and opacity changes.
		/// </summary>
		frmMain frmmain;

		#region Controls
		/// <summary>
		/// Public so code outside the form can pick the page; the indices follow the order in which
		/// the pages are added to Tabs in InitializeComponent.
		/// </summary>
		public TabControl Tabs;
		private TabPage tabAccount;
		private TabPage tabMiscellaneous;
		private TabPage tabFunctions;
		private TabPage tabMessages;
		private TabPage tabWeblogin;
		private TabPage tabSovereignNetwork;
		private Label lblUsername;
		private TextBox txtUsername;
		private Label lblPassword;
		private TextBox txtPassword;
		private Label lblCDKey;
		private TextBox txtCDKey;
		private Label lblClient;
		private ComboBox cboClient;
		private Label lblHomeChannel;
		private TextBox txtHomeChannel;
		private Label lblBNETServer;
		private TextBox txtBNETServer;
		private Label lblBNLSServer;
		private TextBox txtBNLSServer;
		private Label lblSOVServer;
		private TextBox txtSOVServer;
		private CheckBox chkChatLogging;
		private CheckBox chkHTMLChatLogging;
		private CheckBox chkWhisperResponses;
		private CheckBox chkFiltering;
		private CheckBox chkHybridFiltering;
		private CheckBox chkTrayPopups;
		private CheckBox chkAutoConnect;
		private CheckBox chkDisplayMallet;
		private CheckBox chkFadeAnimation;
		private CheckBox chkWindowTransparency;
		private Label lblTrigger;
		private TextBox txtTrigger;
		private Label lblQueueIncrease;
		private NumericUpDown nudQueueIncrease;
		private CheckBox chkFloodban;
		private CheckBox chkPlugBan;
		private CheckBox chkLockdown;
		private CheckBox chkMimicBan;
		private CheckBox chkRepeatBan;
		private CheckBox chkSpamBan;
		private CheckBox chkActionFloodBan;
		private Label lblPingBan;
		private TextBox txtPingBan;
		private Label lblPingBanHint;
		private CheckBox chkIdleEnable;
		private Label lblIdleMinutes;
		private NumericUpDown nudIdleMinutes;
		private Label lblIdleMessage;
		private TextBox txtIdleMessage;
		private CheckBox chkGreetEnable;
		private Label lblGreetMessage;
		private TextBox txtGreetMessage;
		private CheckBox chkWebloginEnable;
		private Label lblWebloginServer;
		private TextBox txtWebloginServer;
		private Label lblWebloginTag;
		private TextBox txtWebloginTag;
		private CheckBox chkWebloginLoginOnJoin;
		private CheckBox chkWebloginLoginOnTalk;
		private CheckBox chkWebloginShowOnJoin;
		private CheckBox chkWebloginShowOnTalk;
		private Label lblSOVUsername;
		private TextBox txtSOVUsername;
		private Label lblSOVPassword;
		private TextBox txtSOVPassword;
		private Label lblSOVHomeChannel;
		private TextBox txtSOVHomeChannel;
		private Button cmdSave;
		private Button cmdCancel;
		#endregion

		/// <summary>
		/// The controls are filled only after InitializeComponent, because the control fields stay
		/// null until it runs.
		/// </summary>
		public frmOptions(frmMain frm)
		{
			frmmain = frm;
			InitializeComponent();

			clsSettings Settings = frmmain.Settings;
			txtUsername.Text = Settings.Username;
			txtPassword.Text = Settings.Password;
			txtCDKey.Text = Settings.CDKey;
			// The combo box is a DropDownList of eight client codes, and Save reads
			// cboClient.Text. So Save can only store one of those codes, or an empty string when
			// nothing is selected.
			cboClient.SelectedItem = Settings.Client;
			txtHomeChannel.Text = Settings.HomeChannel;
			txtBNETServer.Text = Settings.BNETServer;
			txtBNLSServer.Text = Settings.BNLSServer;
			txtSOVServer.Text = Settings.SOVServer;
			chkChatLogging.Checked = Settings.ChatLogging;
			chkHTMLChatLogging.Checked = Settings.HTMLChatLogging;
			chkWhisperResponses.Checked = Settings.WhisperResponses;
			chkFiltering.Checked = Settings.Filtering;
			chkHybridFiltering.Checked = Settings.HybridFiltering;
			chkTrayPopups.Checked = Settings.TrayPopups;
			chkAutoConnect.Checked = Settings.AutoConnect;
			chkDisplayMallet.Checked = Settings.DisplayMallet;
			chkFadeAnimation.Checked = Settings.FadeAnimation;
			chkWindowTransparency.Checked = Settings.WindowTransparency;
			txtTrigger.Text = Settings.Trigger;
			// InitializeComponent gives both numeric boxes the full int range, so any stored value
			// is accepted here and the casts back to int in Save stay in range.
			nudQueueIncrease.Value = Settings.QueueIncrease;
			chkFloodban.Checked = Settings.Floodban;
			chkPlugBan.Checked = Settings.PlugBan;
			chkLockdown.Checked = Settings.Lockdown;
			chkMimicBan.Checked = Settings.MimicBan;
			chkRepeatBan.Checked = Settings.RepeatBan;
			chkSpamBan.Checked = Settings.SpamBan;
			chkActionFloodBan.Checked = Settings.ActionFloodBan;
			// Kept as raw text; this form does not check it against the <N, >N or =N form shown by
			// lblPingBanHint.
			txtPingBan.Text = Settings.PingBan;
			chkIdleEnable.Checked = Settings.IdleEnable;
			nudIdleMinutes.Value = Settings.IdleMinutes;
			txtIdleMessage.Text = Settings.IdleMessage;
			chkGreetEnable.Checked = Settings.GreetEnable;
			txtGreetMessage.Text = Settings.GreetMessage;
			chkWebloginEnable.Checked = Settings.WebloginEnable;
			txtWebloginServer.Text = Settings.WebloginServer;
			txtWebloginTag.Text = Settings.WebloginTag;
			chkWebloginLoginOnJoin.Checked = Settings.WebloginLoginOnJoin;
			chkWebloginLoginOnTalk.Checked = Settings.WebloginLoginOnTalk;
			chkWebloginShowOnJoin.Checked = Settings.WebloginShowOnJoin;
			chkWebloginShowOnTalk.Checked = Settings.WebloginShowOnTalk;
			txtSOVUsername.Text = Settings.SOVUsername;
			txtSOVPassword.Text = Settings.SOVPassword;
			txtSOVHomeChannel.Text = Settings.SOVHomeChannel;
		}

		/// <summary>
		/// Connection values take effect on the next connect, which reads them from Settings.
		/// Logging and transparency are applied to the main window here.
		/// </summary>
		private void cmdSave_Click(object sender, EventArgs e)
		{
			clsSettings Settings = frmmain.Settings;
			// Captured before ChatLogging is overwritten below, because it is the only record of
			// the old state, and that state decides whether to stop or start logging.
			bool WasChatLogging = Settings.ChatLogging;
			// Logging stops before HTMLChatLogging changes, so the stop line matches the open
			// log file.
			if ((WasChatLogging) && (!chkChatLogging.Checked))
			{
				frmmain.StopLogging();
			}
			Settings.Username = txtUsername.Text;
			Settings.Password = txtPassword.Text;
			Settings.CDKey = txtCDKey.Text;
			Settings.Client = cboClient.Text;
			Settings.HomeChannel = txtHomeChannel.Text;
			Settings.BNETServer = txtBNETServer.Text;
			Settings.BNLSServer = txtBNLSServer.Text;
			Settings.SOVServer = txtSOVServer.Text;
			Settings.ChatLogging = chkChatLogging.Checked;
			// clsSettings.Load turns logging on whenever HTML logging is set, so HTML logging is only
			// kept with logging on; otherwise logging turned off here would be back after a restart.
			Settings.HTMLChatLogging = (chkChatLogging.Checked) && (chkHTMLChatLogging.Checked);
			Settings.WhisperResponses = chkWhisperResponses.Checked;
			Settings.Filtering = chkFiltering.Checked;
			Settings.HybridFiltering = chkHybridFiltering.Checked;
			Settings.TrayPopups = chkTrayPopups.Checked;
			Settings.AutoConnect = chkAutoConnect.Checked;
			Settings.DisplayMallet = chkDisplayMallet.Checked;
			Settings.FadeAnimation = chkFadeAnimation.Checked;
			Settings.WindowTransparency = chkWindowTransparency.Checked;
			Settings.Trigger = txtTrigger.Text;
			Settings.QueueIncrease = (int)nudQueueIncrease.Value;
			Settings.Floodban = chkFloodban.Checked;
			Settings.PlugBan = chkPlugBan.Checked;
			Settings.Lockdown = chkLockdown.Checked;
			Settings.MimicBan = chkMimicBan.Checked;
			Settings.RepeatBan = chkRepeatBan.Checked;
			Settings.SpamBan = chkSpamBan.Checked;
			Settings.ActionFloodBan = chkActionFloodBan.Checked;
			Settings.PingBan = txtPingBan.Text;
			Settings.IdleEnable = chkIdleEnable.Checked;
			Settings.IdleMinutes = (int)nudIdleMinutes.Value;
			Settings.IdleMessage = txtIdleMessage.Text;
			Settings.GreetEnable = chkGreetEnable.Checked;
			Settings.GreetMessage = txtGreetMessage.Text;
			Settings.WebloginEnable = chkWebloginEnable.Checked;
			Settings.WebloginServer = txtWebloginServer.Text;
			Settings.WebloginTag = txtWebloginTag.Text;
			Settings.WebloginLoginOnJoin = chkWebloginLoginOnJoin.Checked;
			Settings.WebloginLoginOnTalk = chkWebloginLoginOnTalk.Checked;
			Settings.WebloginShowOnJoin = chkWebloginShowOnJoin.Checked;
			Settings.WebloginShowOnTalk = chkWebloginShowOnTalk.Checked;
			Settings.SOVUsername = txtSOVUsername.Text;
			Settings.SOVPassword = txtSOVPassword.Text;
			Settings.SOVHomeChannel = txtSOVHomeChannel.Text;
			Settings.Save();

			// StartLogging runs after Save, with every new value, including HTMLChatLogging,
			// already in Settings. Tracing the two flags: on to off only stops, off to on only
			// starts, and on to on makes neither call. So changing HTML logging alone does not
			// reopen the log here.
			if ((!WasChatLogging) && (Settings.ChatLogging))
			{
				frmmain.StartLogging();
			}
			// Applied at once, so the main window shows the setting without a restart.
			if (Settings.WindowTransparency)
			{
				frmmain.Opacity = 0.9;
			}
			else
			{
				frmmain.Opacity = 1.0;
			}
			// The form closes only after every value has been written and saved.
			this.Close();
		}

		/// <summary>
		/// Leaves Settings and the main form untouched; CancelButton routes Escape here too.
		/// </summary>
		private void cmdCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// The order in which pages are added here sets the Tabs indices, and AcceptButton makes
		/// Enter run Save.
		/// </summary>
		private void InitializeComponent()
		{
			this.Tabs = new System.Windows.Forms.TabControl();
			this.tabAccount = new System.Windows.Forms.TabPage();
			this.tabMiscellaneous = new System.Windows.Forms.TabPage();
			this.tabFunctions = new System.Windows.Forms.TabPage();
			this.tabMessages = new System.Windows.Forms.TabPage();
			this.tabWeblogin = new System.Windows.Forms.TabPage();
			this.tabSovereignNetwork = new System.Windows.Forms.TabPage();
			this.lblUsername = new System.Windows.Forms.Label();
			this.txtUsername = new System.Windows.Forms.TextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.lblCDKey = new System.Windows.Forms.Label();
			this.txtCDKey = new System.Windows.Forms.TextBox();
			this.lblClient = new System.Windows.Forms.Label();
			this.cboClient = new System.Windows.Forms.ComboBox();
			this.lblHomeChannel = new System.Windows.Forms.Label();
			this.txtHomeChannel = new System.Windows.Forms.TextBox();
			this.lblBNETServer = new System.Windows.Forms.Label();
			this.txtBNETServer = new System.Windows.Forms.TextBox();
			this.lblBNLSServer = new System.Windows.Forms.Label();
			this.txtBNLSServer = new System.Windows.Forms.TextBox();
			this.lblSOVServer = new System.Windows.Forms.Label();
			this.txtSOVServer = new System.Windows.Forms.TextBox();
			this.chkChatLogging = new System.Windows.Forms.CheckBox();
			this.chkHTMLChatLogging = new System.Windows.Forms.CheckBox();
			this.chkWhisperResponses = new System.Windows.Forms.CheckBox();
			this.chkFiltering = new System.Windows.Forms.CheckBox();
			this.chkHybridFiltering = new System.Windows.Forms.CheckBox();
			this.chkTrayPopups = new System.Windows.Forms.CheckBox();
			this.chkAutoConnect = new System.Windows.Forms.CheckBox();
			this.chkDisplayMallet = new System.Windows.Forms.CheckBox();
			this.chkFadeAnimation = new System.Windows.Forms.CheckBox();
			this.chkWindowTransparency = new System.Windows.Forms.CheckBox();
			this.lblTrigger = new System.Windows.Forms.Label();
			this.txtTrigger = new System.Windows.Forms.TextBox();
			this.lblQueueIncrease = new System.Windows.Forms.Label();
			this.nudQueueIncrease = new System.Windows.Forms.NumericUpDown();
			this.chkFloodban = new System.Windows.Forms.CheckBox();
			this.chkPlugBan = new System.Windows.Forms.CheckBox();
			this.chkLockdown = new System.Windows.Forms.CheckBox();
			this.chkMimicBan = new System.Windows.Forms.CheckBox();
			this.chkRepeatBan = new System.Windows.Forms.CheckBox();
			this.chkSpamBan = new System.Windows.Forms.CheckBox();
			this.chkActionFloodBan = new System.Windows.Forms.CheckBox();
			this.lblPingBan = new System.Windows.Forms.Label();
			this.txtPingBan = new System.Windows.Forms.TextBox();
			this.lblPingBanHint = new System.Windows.Forms.Label();
			this.chkIdleEnable = new System.Windows.Forms.CheckBox();
			this.lblIdleMinutes = new System.Windows.Forms.Label();
			this.nudIdleMinutes = new System.Windows.Forms.NumericUpDown();
			this.lblIdleMessage = new System.Windows.Forms.Label();
			this.txtIdleMessage = new System.Windows.Forms.TextBox();
			this.chkGreetEnable = new System.Windows.Forms.CheckBox();
			this.lblGreetMessage = new System.Windows.Forms.Label();
			this.txtGreetMessage = new System.Windows.Forms.TextBox();
			this.chkWebloginEnable = new System.Windows.Forms.CheckBox();
			this.lblWebloginServer = new System.Windows.Forms.Label();
			this.txtWebloginServer = new System.Windows.Forms.TextBox();
			this.lblWebloginTag = new System.Windows.Forms.Label();
			this.txtWebloginTag = new System.Windows.Forms.TextBox();
			this.chkWebloginLoginOnJoin = new System.Windows.Forms.CheckBox();
			this.chkWebloginLoginOnTalk = new System.Windows.Forms.CheckBox();
			this.chkWebloginShowOnJoin = new System.Windows.Forms.CheckBox();
			this.chkWebloginShowOnTalk = new System.Windows.Forms.CheckBox();
			this.lblSOVUsername = new System.Windows.Forms.Label();
			this.txtSOVUsername = new System.Windows.Forms.TextBox();
			this.lblSOVPassword = new System.Windows.Forms.Label();
			this.txtSOVPassword = new System.Windows.Forms.TextBox();
			this.lblSOVHomeChannel = new System.Windows.Forms.Label();
			this.txtSOVHomeChannel = new System.Windows.Forms.TextBox();
			this.cmdSave = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.Tabs.SuspendLayout();
			this.tabAccount.SuspendLayout();
			this.tabMiscellaneous.SuspendLayout();
			this.tabFunctions.SuspendLayout();
			this.tabMessages.SuspendLayout();
			this.tabWeblogin.SuspendLayout();
			this.tabSovereignNetwork.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudQueueIncrease)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudIdleMinutes)).BeginInit();
			this.SuspendLayout();
			// 
			// Tabs
			// 
			this.Tabs.Controls.Add(this.tabAccount);
			this.Tabs.Controls.Add(this.tabMiscellaneous);
			this.Tabs.Controls.Add(this.tabFunctions);
			this.Tabs.Controls.Add(this.tabMessages);
			this.Tabs.Controls.Add(this.tabWeblogin);
			this.Tabs.Controls.Add(this.tabSovereignNetwork);
			this.Tabs.Location = new System.Drawing.Point(6, 6);
			this.Tabs.Name = "Tabs";
			this.Tabs.SelectedIndex = 0;
			this.Tabs.Size = new System.Drawing.Size(468, 246);
			this.Tabs.TabIndex = 0;
			// 
			// tabAccount
			// 
			this.tabAccount.BackColor = System.Drawing.Color.Black;
			this.tabAccount.Controls.Add(this.lblUsername);
			this.tabAccount.Controls.Add(this.txtUsername);
			this.tabAccount.Controls.Add(this.lblPassword);
			this.tabAccount.Controls.Add(this.txtPassword);
			this.tabAccount.Controls.Add(this.lblCDKey);
			this.tabAccount.Controls.Add(this.txtCDKey);
			this.tabAccount.Controls.Add(this.lblClient);
			this.tabAccount.Controls.Add(this.cboClient);
			this.tabAccount.Controls.Add(this.lblHomeChannel);
			this.tabAccount.Controls.Add(this.txtHomeChannel);
			this.tabAccount.Controls.Add(this.lblBNETServer);
			this.tabAccount.Controls.Add(this.txtBNETServer);
			this.tabAccount.Controls.Add(this.lblBNLSServer);
			this.tabAccount.Controls.Add(this.txtBNLSServer);
			this.tabAccount.Controls.Add(this.lblSOVServer);
			this.tabAccount.Controls.Add(this.txtSOVServer);
			this.tabAccount.Location = new System.Drawing.Point(4, 22);
			this.tabAccount.Name = "tabAccount";
			this.tabAccount.Size = new System.Drawing.Size(460, 220);
			this.tabAccount.Text = "Account";
			// 
			// lblUsername
			// 
			this.lblUsername.Location = new System.Drawing.Point(8, 13);
			this.lblUsername.Name = "lblUsername";
			this.lblUsername.Size = new System.Drawing.Size(102, 13);
			this.lblUsername.Text = "Username:";
			// 
			// txtUsername
			// 
			this.txtUsername.Location = new System.Drawing.Point(112, 10);
			this.txtUsername.Name = "txtUsername";
			this.txtUsername.Size = new System.Drawing.Size(336, 20);
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(8, 40);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(102, 13);
			this.lblPassword.Text = "Password:";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(112, 37);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(336, 20);
			// 
			// lblCDKey
			// 
			this.lblCDKey.Location = new System.Drawing.Point(8, 67);
			this.lblCDKey.Name = "lblCDKey";
			this.lblCDKey.Size = new System.Drawing.Size(102, 13);
			this.lblCDKey.Text = "CD key:";
			// 
			// txtCDKey
			// 
			this.txtCDKey.Location = new System.Drawing.Point(112, 64);
			this.txtCDKey.Name = "txtCDKey";
			this.txtCDKey.Size = new System.Drawing.Size(336, 20);
			// 
			// lblClient
			// 
			this.lblClient.Location = new System.Drawing.Point(8, 94);
			this.lblClient.Name = "lblClient";
			this.lblClient.Size = new System.Drawing.Size(102, 13);
			this.lblClient.Text = "Client:";
			// 
			// cboClient
			// 
			this.cboClient.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboClient.Location = new System.Drawing.Point(112, 91);
			this.cboClient.Name = "cboClient";
			this.cboClient.Size = new System.Drawing.Size(80, 21);
			this.cboClient.Items.AddRange(new object[] {
						"STAR",
						"SEXP",
						"W2BN",
						"D2DV",
						"D2XP",
						"JSTR",
						"WAR3",
						"W3XP"});
			// 
			// lblHomeChannel
			// 
			this.lblHomeChannel.Location = new System.Drawing.Point(8, 121);
			this.lblHomeChannel.Name = "lblHomeChannel";
			this.lblHomeChannel.Size = new System.Drawing.Size(102, 13);
			this.lblHomeChannel.Text = "Home channel:";
			// 
			// txtHomeChannel
			// 
			this.txtHomeChannel.Location = new System.Drawing.Point(112, 118);
			this.txtHomeChannel.Name = "txtHomeChannel";
			this.txtHomeChannel.Size = new System.Drawing.Size(336, 20);
			// 
			// lblBNETServer
			// 
			this.lblBNETServer.Location = new System.Drawing.Point(8, 148);
			this.lblBNETServer.Name = "lblBNETServer";
			this.lblBNETServer.Size = new System.Drawing.Size(102, 13);
			this.lblBNETServer.Text = "Battle.net server:";
			// 
			// txtBNETServer
			// 
			this.txtBNETServer.Location = new System.Drawing.Point(112, 145);
			this.txtBNETServer.Name = "txtBNETServer";
			this.txtBNETServer.Size = new System.Drawing.Size(336, 20);
			// 
			// lblBNLSServer
			// 
			this.lblBNLSServer.Location = new System.Drawing.Point(8, 175);
			this.lblBNLSServer.Name = "lblBNLSServer";
			this.lblBNLSServer.Size = new System.Drawing.Size(102, 13);
			this.lblBNLSServer.Text = "BNLS server:";
			// 
			// txtBNLSServer
			// 
			this.txtBNLSServer.Location = new System.Drawing.Point(112, 172);
			this.txtBNLSServer.Name = "txtBNLSServer";
			this.txtBNLSServer.Size = new System.Drawing.Size(336, 20);
			// 
			// lblSOVServer
			// 
			this.lblSOVServer.Location = new System.Drawing.Point(8, 202);
			this.lblSOVServer.Name = "lblSOVServer";
			this.lblSOVServer.Size = new System.Drawing.Size(102, 13);
			this.lblSOVServer.Text = "SOV server:";
			// 
			// txtSOVServer
			// 
			this.txtSOVServer.Location = new System.Drawing.Point(112, 199);
			this.txtSOVServer.Name = "txtSOVServer";
			this.txtSOVServer.Size = new System.Drawing.Size(336, 20);
			// 
			// tabMiscellaneous
			// 
			this.tabMiscellaneous.BackColor = System.Drawing.Color.Black;
			this.tabMiscellaneous.Controls.Add(this.chkChatLogging);
			this.tabMiscellaneous.Controls.Add(this.chkHTMLChatLogging);
			this.tabMiscellaneous.Controls.Add(this.chkWhisperResponses);
			this.tabMiscellaneous.Controls.Add(this.chkFiltering);
			this.tabMiscellaneous.Controls.Add(this.chkHybridFiltering);
			this.tabMiscellaneous.Controls.Add(this.chkTrayPopups);
			this.tabMiscellaneous.Controls.Add(this.chkAutoConnect);
			this.tabMiscellaneous.Controls.Add(this.chkDisplayMallet);
			this.tabMiscellaneous.Controls.Add(this.chkFadeAnimation);
			this.tabMiscellaneous.Controls.Add(this.chkWindowTransparency);
			this.tabMiscellaneous.Controls.Add(this.lblTrigger);
			this.tabMiscellaneous.Controls.Add(this.txtTrigger);
			this.tabMiscellaneous.Controls.Add(this.lblQueueIncrease);
			this.tabMiscellaneous.Controls.Add(this.nudQueueIncrease);
			this.tabMiscellaneous.Location = new System.Drawing.Point(4, 22);
			this.tabMiscellaneous.Name = "tabMiscellaneous";
			this.tabMiscellaneous.Size = new System.Drawing.Size(460, 220);
			this.tabMiscellaneous.Text = "Miscellaneous";
			// 
			// chkChatLogging
			// 
			this.chkChatLogging.Location = new System.Drawing.Point(8, 10);
			this.chkChatLogging.Name = "chkChatLogging";
			this.chkChatLogging.Size = new System.Drawing.Size(165, 17);
			this.chkChatLogging.Text = "Chat logging";
			// 
			// chkHTMLChatLogging
			// 
			this.chkHTMLChatLogging.Location = new System.Drawing.Point(8, 33);
			this.chkHTMLChatLogging.Name = "chkHTMLChatLogging";
			this.chkHTMLChatLogging.Size = new System.Drawing.Size(165, 17);
			this.chkHTMLChatLogging.Text = "HTML chat logging";
			// 
			// chkWhisperResponses
			// 
			this.chkWhisperResponses.Location = new System.Drawing.Point(8, 56);
			this.chkWhisperResponses.Name = "chkWhisperResponses";
			this.chkWhisperResponses.Size = new System.Drawing.Size(165, 17);
			this.chkWhisperResponses.Text = "Whisper responses";
			// 
			// chkFiltering
			// 
			this.chkFiltering.Location = new System.Drawing.Point(8, 79);
			this.chkFiltering.Name = "chkFiltering";
			this.chkFiltering.Size = new System.Drawing.Size(165, 17);
			this.chkFiltering.Text = "Filtering";
			// 
			// chkHybridFiltering
			// 
			this.chkHybridFiltering.Location = new System.Drawing.Point(8, 102);
			this.chkHybridFiltering.Name = "chkHybridFiltering";
			this.chkHybridFiltering.Size = new System.Drawing.Size(165, 17);
			this.chkHybridFiltering.Text = "Hybrid filtering";
			// 
			// chkTrayPopups
			// 
			this.chkTrayPopups.Location = new System.Drawing.Point(200, 10);
			this.chkTrayPopups.Name = "chkTrayPopups";
			this.chkTrayPopups.Size = new System.Drawing.Size(165, 17);
			this.chkTrayPopups.Text = "Tray popups";
			// 
			// chkAutoConnect
			// 
			this.chkAutoConnect.Location = new System.Drawing.Point(200, 33);
			this.chkAutoConnect.Name = "chkAutoConnect";
			this.chkAutoConnect.Size = new System.Drawing.Size(165, 17);
			this.chkAutoConnect.Text = "Connect on start";
			// 
			// chkDisplayMallet
			// 
			this.chkDisplayMallet.Location = new System.Drawing.Point(200, 56);
			this.chkDisplayMallet.Name = "chkDisplayMallet";
			this.chkDisplayMallet.Size = new System.Drawing.Size(165, 17);
			this.chkDisplayMallet.Text = "Display mallet";
			// 
			// chkFadeAnimation
			// 
			this.chkFadeAnimation.Location = new System.Drawing.Point(200, 79);
			this.chkFadeAnimation.Name = "chkFadeAnimation";
			this.chkFadeAnimation.Size = new System.Drawing.Size(165, 17);
			this.chkFadeAnimation.Text = "Fade animation";
			// 
			// chkWindowTransparency
			// 
			this.chkWindowTransparency.Location = new System.Drawing.Point(200, 102);
			this.chkWindowTransparency.Name = "chkWindowTransparency";
			this.chkWindowTransparency.Size = new System.Drawing.Size(165, 17);
			this.chkWindowTransparency.Text = "Window transparency";
			// 
			// lblTrigger
			// 
			this.lblTrigger.Location = new System.Drawing.Point(8, 133);
			this.lblTrigger.Name = "lblTrigger";
			this.lblTrigger.Size = new System.Drawing.Size(102, 13);
			this.lblTrigger.Text = "Trigger:";
			// 
			// txtTrigger
			// 
			this.txtTrigger.Location = new System.Drawing.Point(112, 130);
			this.txtTrigger.Name = "txtTrigger";
			this.txtTrigger.Size = new System.Drawing.Size(40, 20);
			// 
			// lblQueueIncrease
			// 
			this.lblQueueIncrease.Location = new System.Drawing.Point(8, 160);
			this.lblQueueIncrease.Name = "lblQueueIncrease";
			this.lblQueueIncrease.Size = new System.Drawing.Size(102, 13);
			this.lblQueueIncrease.Text = "Queue increase:";
			// 
			// nudQueueIncrease
			// 
			this.nudQueueIncrease.Location = new System.Drawing.Point(112, 157);
			this.nudQueueIncrease.Maximum = int.MaxValue;
			this.nudQueueIncrease.Minimum = int.MinValue;
			this.nudQueueIncrease.Name = "nudQueueIncrease";
			this.nudQueueIncrease.Size = new System.Drawing.Size(60, 20);
			// 
			// tabFunctions
			// 
			this.tabFunctions.BackColor = System.Drawing.Color.Black;
			this.tabFunctions.Controls.Add(this.chkFloodban);
			this.tabFunctions.Controls.Add(this.chkPlugBan);
			this.tabFunctions.Controls.Add(this.chkLockdown);
			this.tabFunctions.Controls.Add(this.chkMimicBan);
			this.tabFunctions.Controls.Add(this.chkRepeatBan);
			this.tabFunctions.Controls.Add(this.chkSpamBan);
			this.tabFunctions.Controls.Add(this.chkActionFloodBan);
			this.tabFunctions.Controls.Add(this.lblPingBan);
			this.tabFunctions.Controls.Add(this.txtPingBan);
			this.tabFunctions.Controls.Add(this.lblPingBanHint);
			this.tabFunctions.Location = new System.Drawing.Point(4, 22);
			this.tabFunctions.Name = "tabFunctions";
			this.tabFunctions.Size = new System.Drawing.Size(460, 220);
			this.tabFunctions.Text = "Functions";
			// 
			// chkFloodban
			// 
			this.chkFloodban.Location = new System.Drawing.Point(8, 10);
			this.chkFloodban.Name = "chkFloodban";
			this.chkFloodban.Size = new System.Drawing.Size(165, 17);
			this.chkFloodban.Text = "Flood ban";
			// 
			// chkPlugBan
			// 
			this.chkPlugBan.Location = new System.Drawing.Point(8, 33);
			this.chkPlugBan.Name = "chkPlugBan";
			this.chkPlugBan.Size = new System.Drawing.Size(165, 17);
			this.chkPlugBan.Text = "Plug ban";
			// 
			// chkLockdown
			// 
			this.chkLockdown.Location = new System.Drawing.Point(8, 56);
			this.chkLockdown.Name = "chkLockdown";
			this.chkLockdown.Size = new System.Drawing.Size(165, 17);
			this.chkLockdown.Text = "Lockdown";
			// 
			// chkMimicBan
			// 
			this.chkMimicBan.Location = new System.Drawing.Point(8, 79);
			this.chkMimicBan.Name = "chkMimicBan";
			this.chkMimicBan.Size = new System.Drawing.Size(165, 17);
			this.chkMimicBan.Text = "Mimic ban";
			// 
			// chkRepeatBan
			// 
			this.chkRepeatBan.Location = new System.Drawing.Point(200, 10);
			this.chkRepeatBan.Name = "chkRepeatBan";
			this.chkRepeatBan.Size = new System.Drawing.Size(165, 17);
			this.chkRepeatBan.Text = "Repeat ban";
			// 
			// chkSpamBan
			// 
			this.chkSpamBan.Location = new System.Drawing.Point(200, 33);
			this.chkSpamBan.Name = "chkSpamBan";
			this.chkSpamBan.Size = new System.Drawing.Size(165, 17);
			this.chkSpamBan.Text = "Spam ban";
			// 
			// chkActionFloodBan
			// 
			this.chkActionFloodBan.Location = new System.Drawing.Point(200, 56);
			this.chkActionFloodBan.Name = "chkActionFloodBan";
			this.chkActionFloodBan.Size = new System.Drawing.Size(165, 17);
			this.chkActionFloodBan.Text = "Action flood ban";
			// 
			// lblPingBan
			// 
			this.lblPingBan.Location = new System.Drawing.Point(8, 108);
			this.lblPingBan.Name = "lblPingBan";
			this.lblPingBan.Size = new System.Drawing.Size(102, 13);
			this.lblPingBan.Text = "Ping ban:";
			// 
			// txtPingBan
			// 
			this.txtPingBan.Location = new System.Drawing.Point(112, 105);
			this.txtPingBan.Name = "txtPingBan";
			this.txtPingBan.Size = new System.Drawing.Size(60, 20);
			// 
			// lblPingBanHint
			// 
			this.lblPingBanHint.Location = new System.Drawing.Point(180, 108);
			this.lblPingBanHint.Name = "lblPingBanHint";
			this.lblPingBanHint.Size = new System.Drawing.Size(160, 13);
			this.lblPingBanHint.Text = "(<N, >N or =N; empty is off)";
			// 
			// tabMessages
			// 
			this.tabMessages.BackColor = System.Drawing.Color.Black;
			this.tabMessages.Controls.Add(this.chkIdleEnable);
			this.tabMessages.Controls.Add(this.lblIdleMinutes);
			this.tabMessages.Controls.Add(this.nudIdleMinutes);
			this.tabMessages.Controls.Add(this.lblIdleMessage);
			this.tabMessages.Controls.Add(this.txtIdleMessage);
			this.tabMessages.Controls.Add(this.chkGreetEnable);
			this.tabMessages.Controls.Add(this.lblGreetMessage);
			this.tabMessages.Controls.Add(this.txtGreetMessage);
			this.tabMessages.Location = new System.Drawing.Point(4, 22);
			this.tabMessages.Name = "tabMessages";
			this.tabMessages.Size = new System.Drawing.Size(460, 220);
			this.tabMessages.Text = "Messages";
			// 
			// chkIdleEnable
			// 
			this.chkIdleEnable.Location = new System.Drawing.Point(8, 10);
			this.chkIdleEnable.Name = "chkIdleEnable";
			this.chkIdleEnable.Size = new System.Drawing.Size(165, 17);
			this.chkIdleEnable.Text = "Idle message";
			// 
			// lblIdleMinutes
			// 
			this.lblIdleMinutes.Location = new System.Drawing.Point(8, 38);
			this.lblIdleMinutes.Name = "lblIdleMinutes";
			this.lblIdleMinutes.Size = new System.Drawing.Size(102, 13);
			this.lblIdleMinutes.Text = "Every (minutes):";
			// 
			// nudIdleMinutes
			// 
			this.nudIdleMinutes.Location = new System.Drawing.Point(112, 35);
			this.nudIdleMinutes.Maximum = int.MaxValue;
			this.nudIdleMinutes.Minimum = int.MinValue;
			this.nudIdleMinutes.Name = "nudIdleMinutes";
			this.nudIdleMinutes.Size = new System.Drawing.Size(60, 20);
			// 
			// lblIdleMessage
			// 
			this.lblIdleMessage.Location = new System.Drawing.Point(8, 65);
			this.lblIdleMessage.Name = "lblIdleMessage";
			this.lblIdleMessage.Size = new System.Drawing.Size(102, 13);
			this.lblIdleMessage.Text = "Idle message:";
			// 
			// txtIdleMessage
			// 
			this.txtIdleMessage.Location = new System.Drawing.Point(112, 62);
			this.txtIdleMessage.Name = "txtIdleMessage";
			this.txtIdleMessage.Size = new System.Drawing.Size(336, 20);
			// 
			// chkGreetEnable
			// 
			this.chkGreetEnable.Location = new System.Drawing.Point(8, 97);
			this.chkGreetEnable.Name = "chkGreetEnable";
			this.chkGreetEnable.Size = new System.Drawing.Size(165, 17);
			this.chkGreetEnable.Text = "Greet message";
			// 
			// lblGreetMessage
			// 
			this.lblGreetMessage.Location = new System.Drawing.Point(8, 125);
			this.lblGreetMessage.Name = "lblGreetMessage";
			this.lblGreetMessage.Size = new System.Drawing.Size(102, 13);
			this.lblGreetMessage.Text = "Greet message:";
			// 
			// txtGreetMessage
			// 
			this.txtGreetMessage.Location = new System.Drawing.Point(112, 122);
			this.txtGreetMessage.Name = "txtGreetMessage";
			this.txtGreetMessage.Size = new System.Drawing.Size(336, 20);
			// 
			// tabWeblogin
			// 
			this.tabWeblogin.BackColor = System.Drawing.Color.Black;
			this.tabWeblogin.Controls.Add(this.chkWebloginEnable);
			this.tabWeblogin.Controls.Add(this.lblWebloginServer);
			this.tabWeblogin.Controls.Add(this.txtWebloginServer);
			this.tabWeblogin.Controls.Add(this.lblWebloginTag);
			this.tabWeblogin.Controls.Add(this.txtWebloginTag);
			this.tabWeblogin.Controls.Add(this.chkWebloginLoginOnJoin);
			this.tabWeblogin.Controls.Add(this.chkWebloginLoginOnTalk);
			this.tabWeblogin.Controls.Add(this.chkWebloginShowOnJoin);
			this.tabWeblogin.Controls.Add(this.chkWebloginShowOnTalk);
			this.tabWeblogin.Location = new System.Drawing.Point(4, 22);
			this.tabWeblogin.Name = "tabWeblogin";
			this.tabWeblogin.Size = new System.Drawing.Size(460, 220);
			this.tabWeblogin.Text = "Weblogin";
			// 
			// chkWebloginEnable
			// 
			this.chkWebloginEnable.Location = new System.Drawing.Point(8, 10);
			this.chkWebloginEnable.Name = "chkWebloginEnable";
			this.chkWebloginEnable.Size = new System.Drawing.Size(165, 17);
			this.chkWebloginEnable.Text = "Weblogin";
			// 
			// lblWebloginServer
			// 
			this.lblWebloginServer.Location = new System.Drawing.Point(8, 38);
			this.lblWebloginServer.Name = "lblWebloginServer";
			this.lblWebloginServer.Size = new System.Drawing.Size(102, 13);
			this.lblWebloginServer.Text = "Server:";
			// 
			// txtWebloginServer
			// 
			this.txtWebloginServer.Location = new System.Drawing.Point(112, 35);
			this.txtWebloginServer.Name = "txtWebloginServer";
			this.txtWebloginServer.Size = new System.Drawing.Size(336, 20);
			// 
			// lblWebloginTag
			// 
			this.lblWebloginTag.Location = new System.Drawing.Point(8, 65);
			this.lblWebloginTag.Name = "lblWebloginTag";
			this.lblWebloginTag.Size = new System.Drawing.Size(102, 13);
			this.lblWebloginTag.Text = "Tag:";
			// 
			// txtWebloginTag
			// 
			this.txtWebloginTag.Location = new System.Drawing.Point(112, 62);
			this.txtWebloginTag.Name = "txtWebloginTag";
			this.txtWebloginTag.Size = new System.Drawing.Size(336, 20);
			// 
			// chkWebloginLoginOnJoin
			// 
			this.chkWebloginLoginOnJoin.Location = new System.Drawing.Point(8, 97);
			this.chkWebloginLoginOnJoin.Name = "chkWebloginLoginOnJoin";
			this.chkWebloginLoginOnJoin.Size = new System.Drawing.Size(165, 17);
			this.chkWebloginLoginOnJoin.Text = "Log in on join";
			// 
			// chkWebloginLoginOnTalk
			// 
			this.chkWebloginLoginOnTalk.Location = new System.Drawing.Point(8, 120);
			this.chkWebloginLoginOnTalk.Name = "chkWebloginLoginOnTalk";
			this.chkWebloginLoginOnTalk.Size = new System.Drawing.Size(165, 17);
			this.chkWebloginLoginOnTalk.Text = "Log in on talk";
			// 
			// chkWebloginShowOnJoin
			// 
			this.chkWebloginShowOnJoin.Location = new System.Drawing.Point(200, 97);
			this.chkWebloginShowOnJoin.Name = "chkWebloginShowOnJoin";
			this.chkWebloginShowOnJoin.Size = new System.Drawing.Size(165, 17);
			this.chkWebloginShowOnJoin.Text = "Show on join";
			// 
			// chkWebloginShowOnTalk
			// 
			this.chkWebloginShowOnTalk.Location = new System.Drawing.Point(200, 120);
			this.chkWebloginShowOnTalk.Name = "chkWebloginShowOnTalk";
			this.chkWebloginShowOnTalk.Size = new System.Drawing.Size(165, 17);
			this.chkWebloginShowOnTalk.Text = "Show on talk";
			// 
			// tabSovereignNetwork
			// 
			this.tabSovereignNetwork.BackColor = System.Drawing.Color.Black;
			this.tabSovereignNetwork.Controls.Add(this.lblSOVUsername);
			this.tabSovereignNetwork.Controls.Add(this.txtSOVUsername);
			this.tabSovereignNetwork.Controls.Add(this.lblSOVPassword);
			this.tabSovereignNetwork.Controls.Add(this.txtSOVPassword);
			this.tabSovereignNetwork.Controls.Add(this.lblSOVHomeChannel);
			this.tabSovereignNetwork.Controls.Add(this.txtSOVHomeChannel);
			this.tabSovereignNetwork.Location = new System.Drawing.Point(4, 22);
			this.tabSovereignNetwork.Name = "tabSovereignNetwork";
			this.tabSovereignNetwork.Size = new System.Drawing.Size(460, 220);
			this.tabSovereignNetwork.Text = "Sovereign Network";
			// 
			// lblSOVUsername
			// 
			this.lblSOVUsername.Location = new System.Drawing.Point(8, 13);
			this.lblSOVUsername.Name = "lblSOVUsername";
			this.lblSOVUsername.Size = new System.Drawing.Size(102, 13);
			this.lblSOVUsername.Text = "Username:";
			// 
			// txtSOVUsername
			// 
			this.txtSOVUsername.Location = new System.Drawing.Point(112, 10);
			this.txtSOVUsername.Name = "txtSOVUsername";
			this.txtSOVUsername.Size = new System.Drawing.Size(336, 20);
			// 
			// lblSOVPassword
			// 
			this.lblSOVPassword.Location = new System.Drawing.Point(8, 40);
			this.lblSOVPassword.Name = "lblSOVPassword";
			this.lblSOVPassword.Size = new System.Drawing.Size(102, 13);
			this.lblSOVPassword.Text = "Password:";
			// 
			// txtSOVPassword
			// 
			this.txtSOVPassword.Location = new System.Drawing.Point(112, 37);
			this.txtSOVPassword.Name = "txtSOVPassword";
			this.txtSOVPassword.PasswordChar = '*';
			this.txtSOVPassword.Size = new System.Drawing.Size(336, 20);
			// 
			// lblSOVHomeChannel
			// 
			this.lblSOVHomeChannel.Location = new System.Drawing.Point(8, 67);
			this.lblSOVHomeChannel.Name = "lblSOVHomeChannel";
			this.lblSOVHomeChannel.Size = new System.Drawing.Size(102, 13);
			this.lblSOVHomeChannel.Text = "Home channel:";
			// 
			// txtSOVHomeChannel
			// 
			this.txtSOVHomeChannel.Location = new System.Drawing.Point(112, 64);
			this.txtSOVHomeChannel.Name = "txtSOVHomeChannel";
			this.txtSOVHomeChannel.Size = new System.Drawing.Size(336, 20);
			// 
			// cmdSave
			// 
			this.cmdSave.Location = new System.Drawing.Point(318, 258);
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.Size = new System.Drawing.Size(75, 23);
			this.cmdSave.TabIndex = 1;
			this.cmdSave.Text = "&Save";
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Location = new System.Drawing.Point(399, 258);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.TabIndex = 2;
			this.cmdCancel.Text = "&Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// frmOptions
			// 
			this.AcceptButton = this.cmdSave;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(480, 290);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdSave);
			this.Controls.Add(this.Tabs);
			this.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmOptions";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Options";
			this.Tabs.ResumeLayout(false);
			this.tabAccount.ResumeLayout(false);
			this.tabAccount.PerformLayout();
			this.tabMiscellaneous.ResumeLayout(false);
			this.tabMiscellaneous.PerformLayout();
			this.tabFunctions.ResumeLayout(false);
			this.tabFunctions.PerformLayout();
			this.tabMessages.ResumeLayout(false);
			this.tabMessages.PerformLayout();
			this.tabWeblogin.ResumeLayout(false);
			this.tabWeblogin.PerformLayout();
			this.tabSovereignNetwork.ResumeLayout(false);
			this.tabSovereignNetwork.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudQueueIncrease)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudIdleMinutes)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
