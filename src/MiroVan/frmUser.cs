/*
 * Runs the sign-in dialog and the user manager on a single form, working against the KUser table
 * through KBFConn's shared connection. Each menu handler puts the form into a mode by showing or
 * hiding fields and copying its own caption into btnUser. btnUser_Click then picks the action by
 * matching that caption. Each action validates the input and calls one of the *Now methods, which
 * open the connection, run one statement and close it again. The static Success flag records the
 * result. In login-only mode it decides whether the form closes, and whether closing it ends the
 * application.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data.OleDb;
using System.Windows.Forms;
using Reuse;

namespace MiroVan
{
	/// <summary>
	/// Dialog for signing in and managing accounts. Manage must be called before the form is shown,
	/// because frmUser_Load reads manageMode.
	/// </summary>
	public class frmUser : System.Windows.Forms.Form
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// Points the help provider at the help file that KBFConn.FilePath resolves, so F1 and the
		/// help button open keyword pages.
		/// </summary>
		public frmUser()
		{
			InitializeComponent();
			Helper.HelpNamespace = KBFConn.FilePath(KBFConn.strHelp);

            //make txtuser caret begin blinking
            txtUser.Focus();
		}

		/// <summary>
		/// Passing true shows the User menu and keeps the form open after a successful action.
		/// Passing false hides the menu, so only Login is reachable, and a successful login closes
		/// the form.
		/// </summary>
		public void Manage(bool bmng)
		{
			manageMode = bmng;
            mnuUser.Visible = manageMode;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmUser));
			this.Helper = new System.Windows.Forms.HelpProvider();
			this.txtPwd = new System.Windows.Forms.TextBox();
			this.txtUser = new System.Windows.Forms.TextBox();
			this.mnu = new System.Windows.Forms.MainMenu();
			this.mnuUser = new System.Windows.Forms.MenuItem();
			this.mnuLogin = new System.Windows.Forms.MenuItem();
			this.mnuChPwd = new System.Windows.Forms.MenuItem();
			this.mnuSep1 = new System.Windows.Forms.MenuItem();
			this.mnuAdd = new System.Windows.Forms.MenuItem();
			this.mnuUpd = new System.Windows.Forms.MenuItem();
			this.mnuResetPwd = new System.Windows.Forms.MenuItem();
			this.mnuDrop = new System.Windows.Forms.MenuItem();
			this.panel1 = new System.Windows.Forms.Panel();
			this.chkAdmin = new System.Windows.Forms.CheckBox();
			this.txtNewPwd = new System.Windows.Forms.TextBox();
			this.lblNewPwd = new System.Windows.Forms.Label();
			this.btnUser = new System.Windows.Forms.Button();
			this.txtRePwd = new System.Windows.Forms.TextBox();
			this.lblRePwd = new System.Windows.Forms.Label();
			this.lblPwd = new System.Windows.Forms.Label();
			this.lblUser = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtPwd
			// 
			this.txtPwd.BackColor = System.Drawing.Color.LightCyan;
			this.Helper.SetHelpNavigator(this.txtPwd, System.Windows.Forms.HelpNavigator.KeywordIndex);
			this.Helper.SetHelpString(this.txtPwd, "If this is the first time you are using PriterioForm and used ADMIN or GUEST as use" +
				"r ID, do not enter any password, just leave this field blank.");
			this.txtPwd.Location = new System.Drawing.Point(124, 48);
			this.txtPwd.MaxLength = 10;
			this.txtPwd.Name = "txtPwd";
			this.txtPwd.PasswordChar = '*';
			this.Helper.SetShowHelp(this.txtPwd, true);
			this.txtPwd.Size = new System.Drawing.Size(88, 20);
			this.txtPwd.TabIndex = 2;
			this.txtPwd.Text = "";
			// 
			// txtUser
			// 
			this.txtUser.BackColor = System.Drawing.Color.LightCyan;
			this.Helper.SetHelpNavigator(this.txtUser, System.Windows.Forms.HelpNavigator.KeywordIndex);
			this.Helper.SetHelpString(this.txtUser, "If this is the first time you are using PriterioForm try using either ADMIN or GUES" +
				"T as user ID.");
			this.txtUser.Location = new System.Drawing.Point(124, 16);
			this.txtUser.MaxLength = 16;
			this.txtUser.Name = "txtUser";
			this.Helper.SetShowHelp(this.txtUser, true);
			this.txtUser.Size = new System.Drawing.Size(88, 20);
			this.txtUser.TabIndex = 1;
			this.txtUser.Text = "";
			// 
			// mnu
			// 
			this.mnu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				this.mnuUser});
			// 
			// mnuUser
			// 
			this.mnuUser.Index = 0;
			this.mnuUser.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuLogin,
																					this.mnuChPwd,
																					this.mnuSep1,
																					this.mnuAdd,
																					this.mnuUpd,
																					this.mnuResetPwd,
																					this.mnuDrop});
			this.mnuUser.Text = "User";
			// 
			// mnuLogin
			// 
			this.mnuLogin.Index = 0;
			this.mnuLogin.Text = "Login";
			this.mnuLogin.Click += new System.EventHandler(this.mnuLogin_Click);
			// 
			// mnuChPwd
			// 
			this.mnuChPwd.Index = 1;
			this.mnuChPwd.Text = "Change Password";
			this.mnuChPwd.Click += new System.EventHandler(this.mnuChPwd_Click);
			// 
			// mnuSep1
			// 
			this.mnuSep1.Index = 2;
			this.mnuSep1.Text = "-";
			// 
			// mnuAdd
			// 
			this.mnuAdd.Enabled = false;
			this.mnuAdd.Index = 3;
			this.mnuAdd.Text = "Add New User";
			this.mnuAdd.Click += new System.EventHandler(this.mnuAdd_Click);
			// 
			// mnuUpd
			// 
			this.mnuUpd.Enabled = false;
			this.mnuUpd.Index = 4;
			this.mnuUpd.Text = "Update User";
			this.mnuUpd.Click += new System.EventHandler(this.mnuUpd_Click);
			// 
			// mnuResetPwd
			// 
			this.mnuResetPwd.Enabled = false;
			this.mnuResetPwd.Index = 5;
			this.mnuResetPwd.Text = "Reset Password";
			this.mnuResetPwd.Click += new System.EventHandler(this.mnuResetPwd_Click);
			// 
			// mnuDrop
			// 
			this.mnuDrop.Enabled = false;
			this.mnuDrop.Index = 6;
			this.mnuDrop.Text = "Drop User";
			this.mnuDrop.Click += new System.EventHandler(this.mnuDrop_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.chkAdmin,
																				 this.txtNewPwd,
																				 this.lblNewPwd,
																				 this.btnUser,
																				 this.txtRePwd,
																				 this.lblRePwd,
																				 this.txtPwd,
																				 this.lblPwd,
																				 this.txtUser,
																				 this.lblUser});
			this.panel1.Location = new System.Drawing.Point(48, 48);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(224, 192);
			this.panel1.TabIndex = 0;
			// 
			// chkAdmin
			// 
			this.chkAdmin.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkAdmin.Location = new System.Drawing.Point(124, 48);
			this.chkAdmin.Name = "chkAdmin";
			this.chkAdmin.Size = new System.Drawing.Size(88, 16);
			this.chkAdmin.TabIndex = 9;
			this.chkAdmin.Text = "Admin User";
			this.chkAdmin.Visible = false;
			// 
			// txtNewPwd
			// 
			this.txtNewPwd.BackColor = System.Drawing.Color.LightCyan;
			this.txtNewPwd.Location = new System.Drawing.Point(124, 80);
			this.txtNewPwd.MaxLength = 10;
			this.txtNewPwd.Name = "txtNewPwd";
			this.txtNewPwd.PasswordChar = '*';
			this.txtNewPwd.Size = new System.Drawing.Size(88, 20);
			this.txtNewPwd.TabIndex = 3;
			this.txtNewPwd.Text = "";
			this.txtNewPwd.Visible = false;
			// 
			// lblNewPwd
			// 
			this.lblNewPwd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblNewPwd.Location = new System.Drawing.Point(12, 72);
			this.lblNewPwd.Name = "lblNewPwd";
			this.lblNewPwd.Size = new System.Drawing.Size(104, 32);
			this.lblNewPwd.TabIndex = 1;
			this.lblNewPwd.Text = "Enter new password:";
			this.lblNewPwd.Visible = false;
			// 
			// btnUser
			// 
			this.btnUser.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnUser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnUser.Image = ((System.Drawing.Image)(resources.GetObject("btnUser.Image")));
			this.btnUser.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnUser.Location = new System.Drawing.Point(40, 144);
			this.btnUser.Name = "btnUser";
			this.btnUser.Size = new System.Drawing.Size(144, 32);
			this.btnUser.TabIndex = 5;
			this.btnUser.Text = "Login";
			this.btnUser.Click += new System.EventHandler(this.btnUser_Click);
			// 
			// txtRePwd
			// 
			this.txtRePwd.BackColor = System.Drawing.Color.LightCyan;
			this.txtRePwd.Location = new System.Drawing.Point(124, 112);
			this.txtRePwd.MaxLength = 10;
			this.txtRePwd.Name = "txtRePwd";
			this.txtRePwd.PasswordChar = '*';
			this.txtRePwd.Size = new System.Drawing.Size(88, 20);
			this.txtRePwd.TabIndex = 4;
			this.txtRePwd.Text = "";
			this.txtRePwd.Visible = false;
			// 
			// lblRePwd
			// 
			this.lblRePwd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblRePwd.Location = new System.Drawing.Point(12, 104);
			this.lblRePwd.Name = "lblRePwd";
			this.lblRePwd.Size = new System.Drawing.Size(104, 32);
			this.lblRePwd.TabIndex = 4;
			this.lblRePwd.Text = "Re-enter new password:";
			this.lblRePwd.Visible = false;
			// 
			// lblPwd
			// 
			this.lblPwd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblPwd.Location = new System.Drawing.Point(12, 48);
			this.lblPwd.Name = "lblPwd";
			this.lblPwd.Size = new System.Drawing.Size(104, 16);
			this.lblPwd.TabIndex = 6;
			this.lblPwd.Text = "Enter password:";
			// 
			// lblUser
			// 
			this.lblUser.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblUser.Location = new System.Drawing.Point(12, 16);
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(104, 16);
			this.lblUser.TabIndex = 8;
			this.lblUser.Text = "Enter user name:";
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblTitle.Location = new System.Drawing.Point(48, 16);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(224, 32);
			this.lblTitle.TabIndex = 1;
			this.lblTitle.Text = "Login";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(-100, -100);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(32, 27);
			this.btnClose.TabIndex = 20;
			this.btnClose.Text = "X";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmUser
			// 
			this.AcceptButton = this.btnUser;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(322, 259);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnClose,
																		  this.lblTitle,
																		  this.panel1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.Helper.SetHelpKeyword(this, "start/knowboform-login.html");
			this.Helper.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
			this.MaximizeBox = false;
			this.Menu = this.mnu;
			this.MinimizeBox = false;
			this.Name = "frmUser";
			this.Helper.SetShowHelp(this, true);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "PriterioForm Login";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmUser_Load);
			this.Closed += new System.EventHandler(this.frmUser_Closed);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Supplies the per-control help strings and the form's help keyword set in
		/// InitializeComponent.
		/// </summary>
		private System.Windows.Forms.HelpProvider Helper;
		private System.Windows.Forms.MenuItem mnuUser;
		private System.Windows.Forms.MenuItem mnuLogin;
		private System.Windows.Forms.MenuItem mnuChPwd;
		private System.Windows.Forms.MenuItem mnuAdd;
		private System.Windows.Forms.MenuItem mnuDrop;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TextBox txtNewPwd;
		private System.Windows.Forms.Label lblNewPwd;
		private System.Windows.Forms.Button btnUser;
		private System.Windows.Forms.TextBox txtRePwd;
		private System.Windows.Forms.Label lblRePwd;
		private System.Windows.Forms.TextBox txtPwd;
		private System.Windows.Forms.Label lblPwd;
		private System.Windows.Forms.TextBox txtUser;
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.MenuItem mnuResetPwd;
		private System.Windows.Forms.MenuItem mnuSep1;
		private System.Windows.Forms.Label lblTitle;
		/// <summary>
		/// Static, so every instance shares it. btnUser_Click resets it before each action and
		/// frmUser_Closed reads it.
		/// </summary>
		public static bool Success = false;
		private System.Windows.Forms.CheckBox chkAdmin;
		private System.Windows.Forms.MenuItem mnuUpd;
		private System.Windows.Forms.Button btnClose;
		/// <summary>
		/// Set only through Manage. It decides whether success closes the form and whether closing
		/// quits the application.
		/// </summary>
		private bool manageMode = false;
		/// <summary>
		/// Caption for this form's message boxes. DropUser passes the same text as a literal
		/// instead.
		/// </summary>
		private string msgCap = "User Manager";
		private MainMenu mnu;

		#region Events

		/// <summary>
		/// Each mode handler copies its menu text into btnUser.Text. btnUser_Click switches on that
		/// text, so a menu caption and its case label must match exactly or the button does
		/// nothing.
		/// </summary>
		private void mnuLogin_Click(object sender, System.EventArgs e)
		{
			ClearFields();
			txtUser.Text = KBFConn.fCur.CurUser;
			txtUser.Enabled = true;
			btnUser.Text = mnuLogin.Text;
			lblTitle.Text = btnUser.Text;
			lblPwd.Visible = true;
			txtPwd.Visible = true;
			chkAdmin.Visible = false;
			lblNewPwd.Visible = false;
			txtNewPwd.Visible = false;
			lblRePwd.Visible = false;
			txtRePwd.Visible = false;
		}

		private void mnuChPwd_Click(object sender, System.EventArgs e)
		{
			ClearFields();
			txtUser.Text = KBFConn.fCur.CurUser;
			// The current user may change only their own password, so the name box is locked.
			txtUser.Enabled = false;
			btnUser.Text = mnuChPwd.Text;
			lblTitle.Text = btnUser.Text;
			lblPwd.Visible = true;
			txtPwd.Visible = true;
			chkAdmin.Visible = false;
			lblNewPwd.Visible = true;
			txtNewPwd.Visible = true;
			lblRePwd.Visible = true;
			txtRePwd.Visible = true;
		}

		private void mnuResetPwd_Click(object sender, System.EventArgs e)
		{
			ClearFields();
			txtUser.Text = KBFConn.fCur.CurUser;
			txtUser.Enabled = true;
			btnUser.Text = mnuResetPwd.Text;
			lblTitle.Text = btnUser.Text;
			lblPwd.Visible = false;
			txtPwd.Visible = false;
			chkAdmin.Visible = false;
			lblNewPwd.Visible = false;
			txtNewPwd.Visible = false;
			lblRePwd.Visible = false;
			txtRePwd.Visible = false;
		}

		private void mnuAdd_Click(object sender, System.EventArgs e)
		{
			ClearFields();
			txtUser.Text = "";
			txtUser.Enabled = true;
			btnUser.Text = mnuAdd.Text;
			lblTitle.Text = btnUser.Text;
			lblPwd.Visible = false;
			txtPwd.Visible = false;
			// The admin box is shown only to an administrator, and AddNewUserNow stores its value.
			chkAdmin.Visible = UserIsAdmin();
			lblNewPwd.Visible = true;
			txtNewPwd.Visible = true;
			lblRePwd.Visible = true;
			txtRePwd.Visible = true;
		}

		private void mnuUpd_Click(object sender, System.EventArgs e)
		{
			ClearFields();
			txtUser.Text = "";
			txtUser.Enabled = true;
			btnUser.Text = mnuUpd.Text;
			lblTitle.Text = btnUser.Text;
			lblPwd.Visible = false;
			txtPwd.Visible = false;
			chkAdmin.Visible = UserIsAdmin();
			lblNewPwd.Visible = false;
			txtNewPwd.Visible = false;
			lblRePwd.Visible = false;
			txtRePwd.Visible = false;
		}

		private void mnuDrop_Click(object sender, System.EventArgs e)
		{
			ClearFields();
			txtUser.Text = "";
			txtUser.Enabled = true;
			btnUser.Text = mnuDrop.Text;
			lblTitle.Text = btnUser.Text;
			lblPwd.Visible = false;
			txtPwd.Visible = false;
			chkAdmin.Visible = false;
			lblNewPwd.Visible = false;
			txtNewPwd.Visible = false;
			lblRePwd.Visible = false;
			txtRePwd.Visible = false;
		}

		/// <summary>
		/// Every action sets Success to true only on its success path, so a failed attempt leaves
		/// it false.
		/// </summary>
		private void btnUser_Click(object sender, System.EventArgs e)
		{
			Success = false;

			switch (btnUser.Text)
			{
				case "Login":
					Login();
					break;
				case "Change Password":
					ChangePassword();
					break;
				case "Reset Password":
					ResetPassword();
					break;
				case "Add New User":
					AddNewUser();
					break;
				case "Update User":
					UpdateUser();
					break;
				case "Drop User":
					DropUser();
					break;
			}

			// Success in management mode leaves the form open for further actions.
			if(!manageMode && Success)
				this.Close();
		}

		#endregion

		#region Procedures

		private void Login()
		{
			// Names are upper-cased in every action, so "admin" and "ADMIN" refer to the same row.
			// Passwords keep their case.
			string vuser = txtUser.Text.ToUpper();
			string vpwd = txtPwd.Text;
			if(KBFConn.UserValid(vuser, vpwd))
			{
				KBFConn.fCur.CurUser = vuser;
				KBFConn.fCur.GetUserData();
				if (manageMode)
					KPrompt.InformEx(vuser + " successfully logged in.", msgCap);

                // After a login the admin-only menu items are refreshed for the new user.
                SetupMenu();
				Success = true;
			}
			else
				KPrompt.InformEx("Enter user name and password correctly.", msgCap);
		}

        /// <summary>
        /// Enables Add, Update, Reset and Drop only when the current user is an administrator. It
        /// runs on load, after each login and after the current user's own account is dropped.
        /// </summary>
        private void SetupMenu()
        {
            bool uAdmin = UserIsAdmin();
            mnuAdd.Enabled = uAdmin;
            mnuUpd.Enabled = uAdmin;
            mnuResetPwd.Enabled = uAdmin;
            mnuDrop.Enabled = uAdmin;
        }

        private bool UserIsAdmin()
        {
            return KBFConn.fCur.CurIsAdmin;
        }

		/// <summary>
		/// Stores KCrypt.EncrPwd of an empty string without asking for the old password. An empty
		/// name is rejected before the database is touched.
		/// </summary>
		private void ResetPassword()
		{
			string vuser = txtUser.Text.ToUpper();
			if (vuser != "")
				if(ChangePasswordNow(vuser, ""))
				{
					KPrompt.InformEx("[" + vuser + "'s] password has been reset.", msgCap);
					Success = true;
				}
				else
					KPrompt.InformEx("[" + vuser + "'s] password reset unsuccessful.", msgCap);
			else
				KPrompt.InformEx("Enter [user name].", msgCap);
		}
		
		/// <summary>
		/// Writes the admin checkbox value for the named user. The box is hidden from non-admins,
		/// so for them it stays at whatever state it was last left in.
		/// </summary>
		private void UpdateUser()
		{
			string vuser = txtUser.Text.ToUpper();
			if (vuser != "")
				if(UpdateUserNow(vuser, chkAdmin.Checked))
				{
					KPrompt.InformEx("[" + vuser + "'s] record has been updated.", msgCap);
					Success = true;
				}
				else
					KPrompt.InformEx("[" + vuser + "'s] record update was unsuccessful.", msgCap);
			else
				KPrompt.InformEx("Enter [user name].", msgCap);
		}
		
		private void ChangePassword()
		{
			string vuser = txtUser.Text.ToUpper();
			string vpwd = txtPwd.Text;
			string vnewpwd = txtNewPwd.Text;
			string vrenewpwd = txtRePwd.Text;
			// The else clauses bind to the nearest if. The outer message covers both an empty name
			// and a mismatch between the new password and its re-entry, which are checked before
			// the old password is verified.
			if (vuser != "" && vnewpwd == vrenewpwd)
				if (KBFConn.UserValid(vuser, vpwd))
					if(ChangePasswordNow(vuser, vnewpwd))
					{
						// Keeps the cached password of the signed-in session equal to the newly
						// stored encrypted value.
						KBFConn.fCur.CurPwd = KCrypt.EncrPwd(vnewpwd);
						KPrompt.InformEx("[" + vuser + "'s] password has been changed.", msgCap);
						Success = true;
					}
					else
						KPrompt.InformEx("[" + vuser + "'s] password change unsuccessful.", msgCap);
				else
					KPrompt.InformEx("Enter old password correctly.", msgCap);
			else
				KPrompt.InformEx("Enter [user name/old password] and [new password/re-entry] correctly.", msgCap);
		}

		private void AddNewUser()
		{
			string vuser = txtUser.Text.ToUpper();
			string vnewpwd = txtNewPwd.Text;
			string vrenewpwd = txtRePwd.Text;
			// The duplicate check and the insert each open and close the connection separately.
			if(vuser != "" && vnewpwd == vrenewpwd)
				if(!UserExists(vuser))
					if(AddNewUserNow(vuser, vnewpwd, chkAdmin.Checked))
					{
						KPrompt.InformEx("[" + vuser + "] successfully added.", msgCap);
						Success = true;
					}
					else
						KPrompt.InformEx("[" + vuser + "] can't be added.", msgCap);
				else
					KPrompt.InformEx("User [" + vuser + "] already exists.", msgCap);
			else
				KPrompt.InformEx("Enter [user name/old password] and [new password/re-entry] correctly.", msgCap);
		}

		private void DropUser()
		{
			string vuser = txtUser.Text.ToUpper();
			// An empty or unknown name deletes no rows, so it reports failure instead of a
			// separate prompt.
			if(DeleteUserNow(vuser))
			{
				KPrompt.InformEx("[" + vuser + "] successfully dropped.", "User Manager");
				// If the dropped account is the current one, the session switches to GUEST and
				// reloads its data, and the menu and form are set up again for GUEST.
				if(KBFConn.fCur.CurUser == vuser)
				{
					KBFConn.fCur.CurUser = "GUEST";
					KBFConn.fCur.GetUserData();
					SetupMenu();
					mnuLogin_Click(this, EventArgs.Empty);
				}
				Success=true;
			}
			else
				KPrompt.InformEx("[" + vuser + "] can't be dropped.", "User Manager");
		}

		/// <summary>
		/// Counts the rows with this name. Any count above zero means it exists.
		/// </summary>
		private bool UserExists(string puser)
		{
			KBFConn.ConnOpen();
			OleDbCommand comm = KBFConn.Conn.CreateCommand();
			comm.CommandText = "SELECT COUNT(*) FROM KUser WHERE UserName=?;";
			comm.Parameters.AddWithValue("@UserName", puser);
			int userExists;
			try { userExists = System.Convert.ToInt32(comm.ExecuteScalar().ToString()); }
			finally { KBFConn.ConnClose(); }
			return userExists > 0;
		}

		private bool UpdateUserNow(string puser, bool admin)
		{
			bool ret = false;
			KBFConn.ConnOpen();
			try
			{
				OleDbCommand comm = KBFConn.Conn.CreateCommand();
				// The bool is concatenated as "True" or "False" text into the SQL. Only the user
				// name is passed as a parameter.
				comm.CommandText = "UPDATE KUser SET IsAdmin=" + admin + " WHERE UserName=?;";
				comm.Parameters.AddWithValue("@UserName", puser);
				ret = comm.ExecuteNonQuery() == 1;
			}
			catch {}
			KBFConn.ConnClose();
			return ret;
		}

		private bool ChangePasswordNow(string puser, string newpwd)
		{
			bool ret = false;
			KBFConn.ConnOpen();
			try
			{
				OleDbCommand comm = KBFConn.Conn.CreateCommand();
                // OleDb binds ? placeholders by position, not by name, so parameters must be added
                // in the order UserPwd, then UserName.
                comm.CommandText = "UPDATE KUser SET UserPwd=? WHERE UserName=?;";
				comm.Parameters.AddWithValue("@UserPwd", KCrypt.EncrPwd(newpwd));
				comm.Parameters.AddWithValue("@UserName", puser);
				ret = comm.ExecuteNonQuery() == 1;
			}
			catch {}
			KBFConn.ConnClose();
			return ret;
		}

		private bool AddNewUserNow(string newuser, string newpwd, bool admin)
		{
			bool ret = false;
			KBFConn.ConnOpen();
			try
			{
				OleDbCommand comm = KBFConn.Conn.CreateCommand();
                // UserName, UserPwd and IsAdmin are given values, with the password stored encrypted.
                comm.CommandText = "INSERT INTO KUser (UserName,UserPwd,IsAdmin) VALUES(?,?,?);";
				comm.Parameters.AddWithValue("@UserName", newuser.ToUpper());
				comm.Parameters.AddWithValue("@UserPwd", KCrypt.EncrPwd(newpwd));
				comm.Parameters.AddWithValue("@IsAdmin", admin);
				comm.ExecuteNonQuery();
				ret = true;
			}
			catch {}
			KBFConn.ConnClose();
			return ret;
		}

		private bool DeleteUserNow(string user)
		{
			bool ret = false;
			KBFConn.ConnOpen();
			try
			{
				OleDbCommand comm = KBFConn.Conn.CreateCommand();
				// Rows marked IsFactory are never deleted. Success requires exactly one affected
				// row, so an unknown name or a factory account returns false.
				comm.CommandText = "DELETE FROM KUser WHERE UserName=? AND NOT IsFactory;";
				comm.Parameters.AddWithValue("@UserName", user);
				ret = comm.ExecuteNonQuery() == 1;
			}
			catch {}
			KBFConn.ConnClose();
			return ret;
		}

		/// <summary>
		/// Clears only the password boxes. The mode handlers set the user name themselves.
		/// </summary>
		private void ClearFields()
		{
			txtPwd.Text = "";
			txtNewPwd.Text = "";
			txtRePwd.Text = "";
		}

		#endregion

        /// <summary>
        /// The order matters. SetupMenu sets the admin items for the user already signed in,
        /// mnuLogin_Click applies the login layout and fills in the current user, and in login-only
        /// mode the configured last user then overwrites that name.
        /// </summary>
        private void frmUser_Load(object sender, EventArgs e)
        {
            SetupMenu();
            mnuLogin_Click(sender, e);
            if(!manageMode)
                txtUser.Text = KBFMisc.Config.LastUser;
        }

        /// <summary>
        /// In login-only mode, closing without a successful login quits the whole application.
        /// </summary>
        private void frmUser_Closed(object sender, System.EventArgs e)
        {
            if (manageMode) return;
            if (Success == false)
                System.Windows.Forms.Application.Exit();
        }

        /// <summary>
        /// btnClose sits at (-100,-100), off the visible area. As the form's CancelButton it lets
        /// Escape close the dialog.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
     }
}
