/*
 * Shows the remote agent's database settings as SqlUtil's config getters report them, fills the
 * database list from a server and tests a connection string for a chosen DBMS. The constructor
 * fills every box before the form is shown. Each button builds a new SqlUtil from the server, user
 * and password boxes as they read at the moment of the click, so edits take effect without being
 * saved.
 */
using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace AlneNo.SmartBatch.RemoteAgentConfig {
	/// <summary>
	/// The remote agent's database settings: shows the configured values, lists the databases, tests a connection.
	/// </summary>
	public class FrmConfig : KryptonForm {
		private KryptonLabel lblSqlServer;
		private SbTextBox txtSqlServer;
		private KryptonLabel lblComputer;
		private SbTextBox txtComputer;
		private KryptonLabel lblUser;
		private SbTextBox txtUser;
		private KryptonLabel lblPassword;
		private SbTextBox txtPassword;
		private KryptonLabel lblDatabase;
		private SbComboBox cbDatabase;
		private KryptonLabel lblDbms;
		private SbListBox lbDbms;
		private KryptonLabel lblConnection;
		private SbTextBox txtConnection;
		private KryptonButton btnGetDatabases;
		private KryptonButton btnTest;
		private KryptonButton btnClose;

		public FrmConfig() {
			InitializeComponent();

			txtSqlServer.Text = SqlUtil.GetConfigSqlServerName();
			txtComputer.Text = SqlUtil.GetConfigComputer();
			txtUser.Text = SqlUtil.GetConfigUserName();
			txtPassword.Text = SqlUtil.GetConfigPassword();
			cbDatabase.Text = SqlUtil.GetConfigDatabaseName();
			foreach (DbmsName dbmsName in Enum.GetValues(typeof(DbmsName))) {
				lbDbms.Items.Add(dbmsName);
			}
			// Selecting the first DBMS gives btnTest_Click's cast of SelectedItem a value from the
			// start, since a null there would fail the cast.
			lbDbms.SelectedIndex = 0;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.lblSqlServer = new KryptonLabel();
			this.txtSqlServer = new SbTextBox();
			this.lblComputer = new KryptonLabel();
			this.txtComputer = new SbTextBox();
			this.lblUser = new KryptonLabel();
			this.txtUser = new SbTextBox();
			this.lblPassword = new KryptonLabel();
			this.txtPassword = new SbTextBox();
			this.lblDatabase = new KryptonLabel();
			this.cbDatabase = new SbComboBox();
			this.lblDbms = new KryptonLabel();
			this.lbDbms = new SbListBox();
			this.lblConnection = new KryptonLabel();
			this.txtConnection = new SbTextBox();
			this.btnGetDatabases = new KryptonButton();
			this.btnTest = new KryptonButton();
			this.btnClose = new KryptonButton();
			this.SuspendLayout();
			// 
			// lblSqlServer
			// 
			this.lblSqlServer.Location = new System.Drawing.Point(12, 12);
			this.lblSqlServer.Name = "lblSqlServer";
			this.lblSqlServer.Size = new System.Drawing.Size(90, 20);
			this.lblSqlServer.TabIndex = 0;
			this.lblSqlServer.Values.Text = "SQL Server:";
			// 
			// txtSqlServer
			// 
			this.txtSqlServer.Location = new System.Drawing.Point(110, 12);
			this.txtSqlServer.Name = "txtSqlServer";
			this.txtSqlServer.Size = new System.Drawing.Size(290, 22);
			this.txtSqlServer.TabIndex = 1;
			// 
			// lblComputer
			// 
			this.lblComputer.Location = new System.Drawing.Point(12, 40);
			this.lblComputer.Name = "lblComputer";
			this.lblComputer.Size = new System.Drawing.Size(90, 20);
			this.lblComputer.TabIndex = 2;
			this.lblComputer.Values.Text = "Computer:";
			// 
			// txtComputer
			// 
			this.txtComputer.Location = new System.Drawing.Point(110, 40);
			this.txtComputer.Name = "txtComputer";
			this.txtComputer.Size = new System.Drawing.Size(290, 22);
			this.txtComputer.TabIndex = 3;
			// 
			// lblUser
			// 
			this.lblUser.Location = new System.Drawing.Point(12, 68);
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(90, 20);
			this.lblUser.TabIndex = 4;
			this.lblUser.Values.Text = "User:";
			// 
			// txtUser
			// 
			this.txtUser.Location = new System.Drawing.Point(110, 68);
			this.txtUser.Name = "txtUser";
			this.txtUser.Size = new System.Drawing.Size(290, 22);
			this.txtUser.TabIndex = 5;
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(12, 96);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(90, 20);
			this.lblPassword.TabIndex = 6;
			this.lblPassword.Values.Text = "Password:";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(110, 96);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Size = new System.Drawing.Size(290, 22);
			this.txtPassword.TabIndex = 7;
			this.txtPassword.PasswordChar = '*';
			// 
			// lblDatabase
			// 
			this.lblDatabase.Location = new System.Drawing.Point(12, 124);
			this.lblDatabase.Name = "lblDatabase";
			this.lblDatabase.Size = new System.Drawing.Size(90, 20);
			this.lblDatabase.TabIndex = 8;
			this.lblDatabase.Values.Text = "Database:";
			// 
			// cbDatabase
			// 
			this.cbDatabase.Location = new System.Drawing.Point(110, 124);
			this.cbDatabase.Name = "cbDatabase";
			this.cbDatabase.Size = new System.Drawing.Size(180, 21);
			this.cbDatabase.TabIndex = 9;
			// 
			// lblDbms
			// 
			this.lblDbms.Location = new System.Drawing.Point(12, 152);
			this.lblDbms.Name = "lblDbms";
			this.lblDbms.Size = new System.Drawing.Size(90, 20);
			this.lblDbms.TabIndex = 10;
			this.lblDbms.Values.Text = "DBMS:";
			// 
			// lbDbms
			// 
			this.lbDbms.Location = new System.Drawing.Point(110, 152);
			this.lbDbms.Name = "lbDbms";
			this.lbDbms.Size = new System.Drawing.Size(290, 82);
			this.lbDbms.TabIndex = 11;
			// 
			// lblConnection
			// 
			this.lblConnection.Location = new System.Drawing.Point(12, 240);
			this.lblConnection.Name = "lblConnection";
			this.lblConnection.Size = new System.Drawing.Size(90, 20);
			this.lblConnection.TabIndex = 12;
			this.lblConnection.Values.Text = "Connection:";
			// 
			// txtConnection
			// 
			this.txtConnection.Location = new System.Drawing.Point(110, 240);
			this.txtConnection.Name = "txtConnection";
			this.txtConnection.Size = new System.Drawing.Size(290, 22);
			this.txtConnection.TabIndex = 13;
			// 
			// btnGetDatabases
			// 
			this.btnGetDatabases.Location = new System.Drawing.Point(300, 123);
			this.btnGetDatabases.Name = "btnGetDatabases";
			this.btnGetDatabases.Size = new System.Drawing.Size(100, 24);
			this.btnGetDatabases.TabIndex = 14;
			this.btnGetDatabases.Values.Text = "Get Databases";
			this.btnGetDatabases.Click += new System.EventHandler(this.btnGetDatabases_Click);
			// 
			// btnTest
			// 
			this.btnTest.Location = new System.Drawing.Point(184, 272);
			this.btnTest.Name = "btnTest";
			this.btnTest.Size = new System.Drawing.Size(110, 24);
			this.btnTest.TabIndex = 15;
			this.btnTest.Values.Text = "Test Connection";
			this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(300, 272);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(100, 24);
			this.btnClose.TabIndex = 16;
			this.btnClose.Values.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// FrmConfig
			// 
			this.AcceptButton = this.btnTest;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(412, 308);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnTest);
			this.Controls.Add(this.btnGetDatabases);
			this.Controls.Add(this.txtConnection);
			this.Controls.Add(this.lblConnection);
			this.Controls.Add(this.lbDbms);
			this.Controls.Add(this.lblDbms);
			this.Controls.Add(this.cbDatabase);
			this.Controls.Add(this.lblDatabase);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.txtUser);
			this.Controls.Add(this.lblUser);
			this.Controls.Add(this.txtComputer);
			this.Controls.Add(this.lblComputer);
			this.Controls.Add(this.txtSqlServer);
			this.Controls.Add(this.lblSqlServer);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "FrmConfig";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Remote Agent Database Settings";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnGetDatabases_Click(object sender, System.EventArgs e) {
			try {
				// Cleared first so that a second click replaces the list instead of adding the
				// same names again.
				cbDatabase.Items.Clear();
				new SqlUtil(txtSqlServer.Text, txtUser.Text, txtPassword.Text).GetDatabases(cbDatabase, txtSqlServer.Text, txtUser.Text, txtPassword.Text);
			}
			catch(Exception exception) {
				// A failed lookup is reported in a dialog captioned with the product name, and the
				// form stays open.
				MessageBox.Show(exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void btnTest_Click(object sender, System.EventArgs e) {
			// The connection box, not the server box, supplies the connection string tested. No
			// exception handling wraps this call, unlike the database lookup.
			new SqlUtil(txtSqlServer.Text, txtUser.Text, txtPassword.Text).TestConnection(txtConnection.Text, txtUser.Text, txtPassword.Text, (DbmsName)lbDbms.SelectedItem);
		}

		private void btnClose_Click(object sender, System.EventArgs e) {
			Close();
		}
	}
}
