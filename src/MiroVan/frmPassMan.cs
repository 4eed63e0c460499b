/*
 * Shows the current user's KUInfo rows in a grid bound to the typed KUinfo data set, and writes
 * grid edits back through one OleDb data adapter. The constructor points the connection at
 * KBFConn's data, filters the select by the current user and loads once. After that, Save sends
 * only changed rows and Undo reverts to the last load or save. The SPasswd column holds encrypted
 * text, which is decrypted into a hidden text box as the grid row changes and is shown only after
 * the user's own password is checked. Sign-in and XML export or import work on the selected row or
 * on the whole table.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using Reuse;

namespace MiroVan
{
	public class frmPassMan : System.Windows.Forms.Form
	{
		/// <summary>
		/// Grid row whose password was last decrypted into txtPass. It starts at -1, so the first
		/// move to any row, row 0 for example, always differs and loads that row.
		/// </summary>
		private int row = -1;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommand1;
		private System.Data.OleDb.OleDbCommand oleDbInsertCommand1;
		private System.Data.OleDb.OleDbCommand oleDbUpdateCommand1;
		private System.Data.OleDb.OleDbCommand oleDbDeleteCommand1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbDataAdapter oleDbDataAdapter1;
		/// <summary>
		/// Data set the grid shows. LoadDataSet refills it in place, and its row states decide what
		/// Save writes and what Undo reverts.
		/// </summary>
		private KUinfo objKUinfo;
		private System.Windows.Forms.Button btnUpdate;
		private System.Windows.Forms.Button btnCancelAll;
		private System.Windows.Forms.DataGrid grdKUInfo;
		private System.Windows.Forms.DataGridTableStyle objTableStylegrdKUInfoKUInfo;
		private System.Windows.Forms.DataGridTextBoxColumn objColumnStylegrdKUInfoSMDOMAIN;
		private System.Windows.Forms.DataGridTextBoxColumn objColumnStylegrdKUInfoSPasswd;
		private System.Windows.Forms.DataGridTextBoxColumn objColumnStylegrdKUInfoSUid;
		private System.Windows.Forms.DataGridTextBoxColumn objColumnStylegrdKUInfoSignInUrl;
		private System.Windows.Forms.DataGridTextBoxColumn objColumnStylegrdKUInfoUserName;
		private System.Windows.Forms.Button btnShowPass;
		private System.Windows.Forms.TextBox txtPass;
		private System.Windows.Forms.Button btnChangePass;
		private System.Windows.Forms.Label lblPass;
		private System.Windows.Forms.Button btnSign;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.ContextMenu cmSignin;
		private System.Windows.Forms.MenuItem mniNew;
		private System.Windows.Forms.MenuItem mniCurrent;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mnuExim;
		private System.Windows.Forms.MenuItem mnuExportMy;
		private System.Windows.Forms.MenuItem mnuImportMy;
		private System.Windows.Forms.MenuItem mnuExportAll;
		private System.Windows.Forms.MenuItem mnuImportAll;
		private System.Windows.Forms.MenuItem menuItem5;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmPassMan()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Replaces the connection string set in InitializeComponent, which must run first
			// because it creates the connection and commands.
			oleDbConnection1.ConnectionString = KBFConn.ConnData(KBFConn.strKBFSub);
			// The ? is positional in OleDb, so the single parameter added next fills it. A null
			// current user becomes an empty string.
			oleDbSelectCommand1.CommandText = "SELECT LastChanged, SMDOMAIN, SPasswd, SUid, SignInUrl, UserName FROM KUInfo WHERE UserName = ?";
			oleDbSelectCommand1.Parameters.AddWithValue("UserName", KBFConn.fCur.CurUser ?? "");
			// The CurrentCellChanged handler is attached only afterwards, so cell changes raised
			// while the grid binds here are not handled and row stays -1.
			btnLoad_Click(null,null);
			grdKUInfo.CaptionText = KBFConn.fCur.CurUser+"'s Saved Site IDs and Passwords";
			grdKUInfo.CurrentCellChanged+=new EventHandler(grdKUInfo_CurrentCellChanged);
			// Only administrators get the all-users export and import; the per-user items stay
			// enabled for everyone.
			mnuExportAll.Enabled = KBFConn.fCur.CurIsAdmin;
			mnuImportAll.Enabled = KBFConn.fCur.CurIsAdmin;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.oleDbSelectCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbInsertCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbUpdateCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbDeleteCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbDataAdapter1 = new System.Data.OleDb.OleDbDataAdapter();
			this.objKUinfo = new KUinfo();
			this.btnUpdate = new System.Windows.Forms.Button();
			this.btnCancelAll = new System.Windows.Forms.Button();
			this.grdKUInfo = new System.Windows.Forms.DataGrid();
			this.objTableStylegrdKUInfoKUInfo = new System.Windows.Forms.DataGridTableStyle();
			this.objColumnStylegrdKUInfoUserName = new System.Windows.Forms.DataGridTextBoxColumn();
			this.objColumnStylegrdKUInfoSMDOMAIN = new System.Windows.Forms.DataGridTextBoxColumn();
			this.objColumnStylegrdKUInfoSUid = new System.Windows.Forms.DataGridTextBoxColumn();
			this.objColumnStylegrdKUInfoSPasswd = new System.Windows.Forms.DataGridTextBoxColumn();
			this.objColumnStylegrdKUInfoSignInUrl = new System.Windows.Forms.DataGridTextBoxColumn();
			this.btnShowPass = new System.Windows.Forms.Button();
			this.lblPass = new System.Windows.Forms.Label();
			this.txtPass = new System.Windows.Forms.TextBox();
			this.btnChangePass = new System.Windows.Forms.Button();
			this.btnSign = new System.Windows.Forms.Button();
			this.cmSignin = new System.Windows.Forms.ContextMenu();
			this.mniNew = new System.Windows.Forms.MenuItem();
			this.mniCurrent = new System.Windows.Forms.MenuItem();
			this.btnClose = new System.Windows.Forms.Button();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mnuExim = new System.Windows.Forms.MenuItem();
			this.mnuExportMy = new System.Windows.Forms.MenuItem();
			this.mnuImportMy = new System.Windows.Forms.MenuItem();
			this.mnuExportAll = new System.Windows.Forms.MenuItem();
			this.mnuImportAll = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			((System.ComponentModel.ISupportInitialize)(this.objKUinfo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdKUInfo)).BeginInit();
			this.SuspendLayout();
			// 
			// oleDbSelectCommand1
			// 
			this.oleDbSelectCommand1.CommandText = "SELECT LastChanged, SMDOMAIN, SPasswd, SUid, SignInUrl, UserName FROM KUInfo";
			this.oleDbSelectCommand1.Connection = this.oleDbConnection1;
			// 
			// oleDbConnection1
			// 
			this.oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database " +
				"Locking Mode=1;Jet OLEDB:Database Password=\"DB_PASSWORD_PLACEHOLDER\";Data Source=\"L:\\_My_PC_" +
				"LAB\\MiroVan2\\bin\\Debug\\Data\\KBFSub.mdb\";Password=;Jet OLEDB:Engine Type=5;Jet O" +
				"LEDB:Global Bulk Transactions=1;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:Sys" +
				"tem database=;Jet OLEDB:SFP=False;Extended Properties=;Mode=Share Deny None;Jet O" +
				"LEDB:New Database Password=;Jet OLEDB:Create System Database=False;Jet OLEDB:Don\'" +
				"t Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;Use" +
				"r ID=Admin;Jet OLEDB:Encrypt Database=False";
			// 
			// oleDbInsertCommand1
			// 
			this.oleDbInsertCommand1.CommandText = "INSERT INTO KUInfo(LastChanged, SMDOMAIN, SPasswd, SUid, SignInUrl, UserName) VA" +
				"LUES (?, ?, ?, ?, ?, ?)";
			this.oleDbInsertCommand1.Connection = this.oleDbConnection1;
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("LastChanged", System.Data.OleDb.OleDbType.DBDate, 0, "LastChanged"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("SMDOMAIN", System.Data.OleDb.OleDbType.VarWChar, 64, "SMDOMAIN"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("SPasswd", System.Data.OleDb.OleDbType.VarWChar, 32, "SPasswd"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("SUid", System.Data.OleDb.OleDbType.VarWChar, 64, "SUid"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("SignInUrl", System.Data.OleDb.OleDbType.VarWChar, 0, "SignInUrl"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("USERNAME", System.Data.OleDb.OleDbType.VarWChar, 16, "USERNAME"));
			// 
			// oleDbUpdateCommand1
			// 
			this.oleDbUpdateCommand1.CommandText = @"UPDATE KUInfo SET LastChanged = ?, SMDOMAIN = ?, SPasswd = ?, SUid = ?, SignInUrl = ?, UserName = ? WHERE (SUid = ?) AND (SMDOMAIN = ?) AND (UserName = ?)";
			this.oleDbUpdateCommand1.Connection = this.oleDbConnection1;
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("LastChanged", System.Data.OleDb.OleDbType.DBDate, 0, "LastChanged"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("SMDOMAIN", System.Data.OleDb.OleDbType.VarWChar, 64, "SMDOMAIN"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("SPasswd", System.Data.OleDb.OleDbType.VarWChar, 32, "SPasswd"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("SUid", System.Data.OleDb.OleDbType.VarWChar, 64, "SUid"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("SignInUrl", System.Data.OleDb.OleDbType.Variant, 255, "SignInUrl"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("USERNAME", System.Data.OleDb.OleDbType.VarWChar, 16, "USERNAME"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_SUid", System.Data.OleDb.OleDbType.VarWChar, 64, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "SUid", System.Data.DataRowVersion.Original, null));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_SMDOMAIN", System.Data.OleDb.OleDbType.VarWChar, 64, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "SMDOMAIN", System.Data.DataRowVersion.Original, null));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_UserName", System.Data.OleDb.OleDbType.VarWChar, 16, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "USERNAME", System.Data.DataRowVersion.Original, null));
			// 
			// oleDbDeleteCommand1
			// 
			this.oleDbDeleteCommand1.CommandText = "DELETE FROM KUInfo WHERE (SUid = ?) AND (SMDOMAIN = ?) AND (UserName = ?)";
			this.oleDbDeleteCommand1.Connection = this.oleDbConnection1;
			this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("SUid", System.Data.OleDb.OleDbType.VarWChar, 64, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "SUid", System.Data.DataRowVersion.Original, null));
			this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("SMDOMAIN", System.Data.OleDb.OleDbType.VarWChar, 64, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "SMDOMAIN", System.Data.DataRowVersion.Original, null));
			this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("USERNAME", System.Data.OleDb.OleDbType.VarWChar, 16, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "USERNAME", System.Data.DataRowVersion.Original, null));
			// 
			// oleDbDataAdapter1
			// 
			this.oleDbDataAdapter1.DeleteCommand = this.oleDbDeleteCommand1;
			this.oleDbDataAdapter1.InsertCommand = this.oleDbInsertCommand1;
			this.oleDbDataAdapter1.SelectCommand = this.oleDbSelectCommand1;
			this.oleDbDataAdapter1.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																										new System.Data.Common.DataTableMapping("Table", "KUInfo", new System.Data.Common.DataColumnMapping[] {
																																																				 new System.Data.Common.DataColumnMapping("LastChanged", "LastChanged"),
																																																				 new System.Data.Common.DataColumnMapping("SMDOMAIN", "SMDOMAIN"),
																																																				 new System.Data.Common.DataColumnMapping("SPasswd", "SPasswd"),
																																																				 new System.Data.Common.DataColumnMapping("SUid", "SUid"),
																																																				 new System.Data.Common.DataColumnMapping("SignInUrl", "SignInUrl"),
																																																				 new System.Data.Common.DataColumnMapping("USERNAME", "USERNAME")})});
			this.oleDbDataAdapter1.UpdateCommand = this.oleDbUpdateCommand1;
			// 
			// objKUinfo
			// 
			this.objKUinfo.DataSetName = "KUinfo";
			this.objKUinfo.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// btnUpdate
			// 
			this.btnUpdate.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.btnUpdate.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnUpdate.Location = new System.Drawing.Point(8, 336);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.TabIndex = 1;
			this.btnUpdate.Text = "&Save";
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			// 
			// btnCancelAll
			// 
			this.btnCancelAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.btnCancelAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancelAll.Location = new System.Drawing.Point(88, 336);
			this.btnCancelAll.Name = "btnCancelAll";
			this.btnCancelAll.TabIndex = 2;
			this.btnCancelAll.Text = "&Undo";
			this.btnCancelAll.Click += new System.EventHandler(this.btnCancelAll_Click);
			// 
			// grdKUInfo
			// 
			this.grdKUInfo.AlternatingBackColor = System.Drawing.Color.LemonChiffon;
			this.grdKUInfo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.grdKUInfo.BackColor = System.Drawing.Color.LightCyan;
			this.grdKUInfo.BackgroundColor = System.Drawing.SystemColors.Control;
			this.grdKUInfo.CaptionBackColor = System.Drawing.Color.Teal;
			this.grdKUInfo.CaptionFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grdKUInfo.CaptionForeColor = System.Drawing.Color.White;
			this.grdKUInfo.DataMember = "KUInfo";
			this.grdKUInfo.DataSource = this.objKUinfo;
			this.grdKUInfo.FlatMode = true;
			this.grdKUInfo.Font = new System.Drawing.Font("Tahoma", 8F);
			this.grdKUInfo.ForeColor = System.Drawing.Color.Black;
			this.grdKUInfo.GridLineColor = System.Drawing.Color.RoyalBlue;
			this.grdKUInfo.HeaderBackColor = System.Drawing.Color.Black;
			this.grdKUInfo.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grdKUInfo.HeaderForeColor = System.Drawing.Color.White;
			this.grdKUInfo.LinkColor = System.Drawing.Color.Teal;
			this.grdKUInfo.Location = new System.Drawing.Point(10, 8);
			this.grdKUInfo.Name = "grdKUInfo";
			this.grdKUInfo.ParentRowsBackColor = System.Drawing.Color.LightCyan;
			this.grdKUInfo.ParentRowsForeColor = System.Drawing.Color.MidnightBlue;
			this.grdKUInfo.SelectionBackColor = System.Drawing.Color.Teal;
			this.grdKUInfo.SelectionForeColor = System.Drawing.Color.White;
			this.grdKUInfo.Size = new System.Drawing.Size(614, 320);
			this.grdKUInfo.TabIndex = 3;
			this.grdKUInfo.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								  this.objTableStylegrdKUInfoKUInfo});
			// 
			// objTableStylegrdKUInfoKUInfo
			// 
			this.objTableStylegrdKUInfoKUInfo.AlternatingBackColor = System.Drawing.Color.LemonChiffon;
			this.objTableStylegrdKUInfoKUInfo.BackColor = System.Drawing.Color.LightCyan;
			this.objTableStylegrdKUInfoKUInfo.DataGrid = this.grdKUInfo;
			this.objTableStylegrdKUInfoKUInfo.ForeColor = System.Drawing.Color.Black;
			this.objTableStylegrdKUInfoKUInfo.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																														  this.objColumnStylegrdKUInfoUserName,
																														  this.objColumnStylegrdKUInfoSMDOMAIN,
																														  this.objColumnStylegrdKUInfoSUid,
																														  this.objColumnStylegrdKUInfoSPasswd,
																														  this.objColumnStylegrdKUInfoSignInUrl});
			this.objTableStylegrdKUInfoKUInfo.GridLineColor = System.Drawing.Color.RoyalBlue;
			this.objTableStylegrdKUInfoKUInfo.HeaderBackColor = System.Drawing.Color.Black;
			this.objTableStylegrdKUInfoKUInfo.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.objTableStylegrdKUInfoKUInfo.HeaderForeColor = System.Drawing.Color.White;
			this.objTableStylegrdKUInfoKUInfo.LinkColor = System.Drawing.Color.Teal;
			this.objTableStylegrdKUInfoKUInfo.MappingName = "KUInfo";
			this.objTableStylegrdKUInfoKUInfo.SelectionBackColor = System.Drawing.Color.Teal;
			this.objTableStylegrdKUInfoKUInfo.SelectionForeColor = System.Drawing.Color.White;
			// 
			// objColumnStylegrdKUInfoUserName
			// 
			this.objColumnStylegrdKUInfoUserName.Format = "";
			this.objColumnStylegrdKUInfoUserName.FormatInfo = null;
			this.objColumnStylegrdKUInfoUserName.HeaderText = "USERNAME";
			this.objColumnStylegrdKUInfoUserName.MappingName = "USERNAME";
			this.objColumnStylegrdKUInfoUserName.Width = 75;
			// 
			// objColumnStylegrdKUInfoSMDOMAIN
			// 
			this.objColumnStylegrdKUInfoSMDOMAIN.Format = "";
			this.objColumnStylegrdKUInfoSMDOMAIN.FormatInfo = null;
			this.objColumnStylegrdKUInfoSMDOMAIN.HeaderText = "SMDOMAIN";
			this.objColumnStylegrdKUInfoSMDOMAIN.MappingName = "SMDOMAIN";
			this.objColumnStylegrdKUInfoSMDOMAIN.Width = 150;
			// 
			// objColumnStylegrdKUInfoSUid
			// 
			this.objColumnStylegrdKUInfoSUid.Format = "";
			this.objColumnStylegrdKUInfoSUid.FormatInfo = null;
			this.objColumnStylegrdKUInfoSUid.HeaderText = "SUid";
			this.objColumnStylegrdKUInfoSUid.MappingName = "SUid";
			this.objColumnStylegrdKUInfoSUid.Width = 75;
			// 
			// objColumnStylegrdKUInfoSPasswd
			// 
			this.objColumnStylegrdKUInfoSPasswd.Format = "";
			this.objColumnStylegrdKUInfoSPasswd.FormatInfo = null;
			this.objColumnStylegrdKUInfoSPasswd.HeaderText = "SPasswd";
			this.objColumnStylegrdKUInfoSPasswd.MappingName = "SPasswd";
			this.objColumnStylegrdKUInfoSPasswd.ReadOnly = true;
			this.objColumnStylegrdKUInfoSPasswd.Width = 75;
			// 
			// objColumnStylegrdKUInfoSignInUrl
			// 
			this.objColumnStylegrdKUInfoSignInUrl.Format = "";
			this.objColumnStylegrdKUInfoSignInUrl.FormatInfo = null;
			this.objColumnStylegrdKUInfoSignInUrl.HeaderText = "SignInUrl";
			this.objColumnStylegrdKUInfoSignInUrl.MappingName = "SignInUrl";
			this.objColumnStylegrdKUInfoSignInUrl.Width = 400;
			// 
			// btnShowPass
			// 
			this.btnShowPass.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.btnShowPass.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnShowPass.Location = new System.Drawing.Point(248, 336);
			this.btnShowPass.Name = "btnShowPass";
			this.btnShowPass.Size = new System.Drawing.Size(104, 23);
			this.btnShowPass.TabIndex = 4;
			this.btnShowPass.Text = "Show &Password";
			this.btnShowPass.Click += new System.EventHandler(this.btnShowPass_Click);
			// 
			// lblPass
			// 
			this.lblPass.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.lblPass.Location = new System.Drawing.Point(360, 336);
			this.lblPass.Name = "lblPass";
			this.lblPass.Size = new System.Drawing.Size(64, 24);
			this.lblPass.TabIndex = 5;
			this.lblPass.Text = "Password:";
			this.lblPass.Visible = false;
			// 
			// txtPass
			// 
			this.txtPass.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.txtPass.Location = new System.Drawing.Point(416, 336);
			this.txtPass.Name = "txtPass";
			this.txtPass.Size = new System.Drawing.Size(96, 20);
			this.txtPass.TabIndex = 6;
			this.txtPass.Text = "";
			this.txtPass.Visible = false;
			// 
			// btnChangePass
			// 
			this.btnChangePass.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.btnChangePass.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnChangePass.Location = new System.Drawing.Point(520, 336);
			this.btnChangePass.Name = "btnChangePass";
			this.btnChangePass.Size = new System.Drawing.Size(104, 23);
			this.btnChangePass.TabIndex = 7;
			this.btnChangePass.Text = "&Change Password";
			this.btnChangePass.Visible = false;
			this.btnChangePass.Click += new System.EventHandler(this.btnChangePass_Click);
			// 
			// btnSign
			// 
			this.btnSign.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.btnSign.ContextMenu = this.cmSignin;
			this.btnSign.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSign.Location = new System.Drawing.Point(168, 336);
			this.btnSign.Name = "btnSign";
			this.btnSign.TabIndex = 8;
			this.btnSign.Text = "Sign-&in";
			this.btnSign.Click += new System.EventHandler(this.btnSign_Click);
			// 
			// cmSignin
			// 
			this.cmSignin.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.mniNew,
																					 this.mniCurrent});
			// 
			// mniNew
			// 
			this.mniNew.Index = 0;
			this.mniNew.Text = "New Tab";
			this.mniNew.Click += new System.EventHandler(this.mniNew_Click);
			// 
			// mniCurrent
			// 
			this.mniCurrent.Index = 1;
			this.mniCurrent.Text = "Current Tab";
			this.mniCurrent.Click += new System.EventHandler(this.mniCurrent_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(-100, -100);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(35, 30);
			this.btnClose.TabIndex = 20;
			this.btnClose.Text = "X";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuExim});
			// 
			// mnuExim
			// 
			this.mnuExim.Index = 0;
			this.mnuExim.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuExportMy,
																					this.mnuImportMy,
																					this.menuItem5,
																					this.mnuExportAll,
																					this.mnuImportAll});
			this.mnuExim.Text = "Export/Import";
			// 
			// mnuExportMy
			// 
			this.mnuExportMy.Index = 0;
			this.mnuExportMy.Text = "Export my Passwords...";
			this.mnuExportMy.Click += new System.EventHandler(this.mnuExportMy_Click);
			// 
			// mnuImportMy
			// 
			this.mnuImportMy.Index = 1;
			this.mnuImportMy.Text = "Import my Passwords...";
			this.mnuImportMy.Click += new System.EventHandler(this.mnuImportMy_Click);
			// 
			// mnuExportAll
			// 
			this.mnuExportAll.Index = 3;
			this.mnuExportAll.Text = "Export all Passwords...";
			this.mnuExportAll.Click += new System.EventHandler(this.mnuExportAll_Click);
			// 
			// mnuImportAll
			// 
			this.mnuImportAll.Index = 4;
			this.mnuImportAll.Text = "Import all Passwords...";
			this.mnuImportAll.Click += new System.EventHandler(this.mnuImportAll_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 2;
			this.menuItem5.Text = "-";
			// 
			// frmPassMan
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(632, 366);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.txtPass);
			this.Controls.Add(this.btnSign);
			this.Controls.Add(this.btnChangePass);
			this.Controls.Add(this.btnShowPass);
			this.Controls.Add(this.btnUpdate);
			this.Controls.Add(this.btnCancelAll);
			this.Controls.Add(this.grdKUInfo);
			this.Controls.Add(this.lblPass);
			this.Menu = this.mainMenu1;
			this.Name = "frmPassMan";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Password Manager";
			((System.ComponentModel.ISupportInitialize)(this.objKUinfo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdKUInfo)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region DataAccess
		public void FillDataSet(KUinfo dataSet)
		{
			// Constraints are off while rows are filled and switched back on in finally, which
			// checks the whole filled set. The connection is always closed there, even when Fill
			// fails.
			dataSet.EnforceConstraints = false;
			try
			{
				this.oleDbConnection1.Open();
				this.oleDbDataAdapter1.Fill(dataSet);

			}
			catch (System.Exception error)
			{
				throw(error);
			}
			finally
			{
				dataSet.EnforceConstraints = true;
				this.oleDbConnection1.Close();
			}
		}

		public void UpdateDataSource(KUinfo ChangedRows)
		{
			try
			{
				if (ChangedRows != null)
				{
					this.oleDbConnection1.Open();
					// Update runs the insert, update or delete command for each row's state.
					// Update and delete match on the original SUid, SMDOMAIN and USERNAME values,
					// so editing those columns still finds the stored row.
					this.oleDbDataAdapter1.Update(ChangedRows);
				}
			}
			catch (System.Exception error)
			{
				throw(error);
			}
			finally
			{
				this.oleDbConnection1.Close();
			}
		}

		public void LoadDataSet()
		{
			// Filling a separate set first means a failed query throws before objKUinfo is
			// cleared, so the rows on screen survive a load error.
			KUinfo dataSetKUInfo = new KUinfo();

			try
			{
				this.FillDataSet(dataSetKUInfo);
			}
			catch (System.Exception error)
			{
				throw(error);
			}

			try
			{
				this.grdKUInfo.DataSource = null;
				this.objKUinfo.Clear();

				this.objKUinfo.Merge(dataSetKUInfo);

				this.grdKUInfo.SetDataBinding(objKUinfo, "KUInfo");
			}
			catch (System.Exception error)
			{
				throw(error);
			}
		}
		public void UpdateDataSet()
		{
			KUinfo ChangedRows = new KUinfo();
			// Commits a cell that is still being edited in the grid; without this, GetChanges
			// would miss the value the user last typed.
			this.BindingContext[objKUinfo, "KUInfo"].EndCurrentEdit();

			// GetChanges is null when nothing was added, changed or deleted, which skips the
			// database call.
			ChangedRows = (KUinfo)this.objKUinfo.GetChanges();
			if (ChangedRows != null)
				try
				{
					UpdateDataSource(ChangedRows);
					// Rows are marked unchanged only after the write succeeds, so a failed save
					// leaves them pending for another try or for Undo.
					this.objKUinfo.AcceptChanges();
				}
				catch (System.Exception error)
				{
					throw(error);
				}
		}

		#endregion

		#region Event handlers

		private void btnCancelAll_Click(object sender, System.EventArgs e)
		{
			// Also reverts passwords set with Change Password that were not yet saved.
			this.objKUinfo.RejectChanges();
		}


		private void btnLoad_Click(object sender, System.EventArgs e)
		{
			try
			{
				LoadDataSet();
			}
			catch (System.Exception error)
			{
				System.Windows.Forms.MessageBox.Show(error.Message);
			}
		}


		private void btnUpdate_Click(object sender, System.EventArgs e)
		{
			try
			{
				UpdateDataSet();
			}
			catch (System.Exception error)
			{
				System.Windows.Forms.MessageBox.Show(error.Message);
			}

		}
		#endregion

		private void btnShowPass_Click(object sender, System.EventArgs e)
		{
			// Hiding needs no check; only showing does. For example, while the password is hidden,
			// a correct password sets show to true and the three controls turn visible, whereas a
			// wrong password or a cancelled prompt leaves them hidden.
			bool show = this.lblPass.Visible;
			if (!show)
			{
				string strPass = KPrompt.AskInput(@"Enter your PriterioForm Password:","Authorise","");
				if (KPrompt.InputDialogResult == DialogResult.OK)
				{
					if (!KBFConn.UserValid(KBFConn.fCur.CurUser,strPass))
					{
						KPrompt.Inform("Enter correct password","Invalid Password");
						show = false;
					}
					else
						show = true;
				}
			}
			if (show)
			{
				this.lblPass.Visible = !lblPass.Visible;
				this.txtPass.Visible = !txtPass.Visible;
				this.btnChangePass.Visible = !btnChangePass.Visible;
	
				this.btnShowPass.Text = (txtPass.Visible)?@"Hide &Pasword":@"Show &Pasword";
			}
		}

		private void grdKUInfo_CurrentCellChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Reloads only on a row change, so moving between cells of one row keeps any text
				// typed into txtPass. Column 3 is SPasswd in the table style's order.
				if (row != grdKUInfo.CurrentCell.RowNumber)
				{
					row = grdKUInfo.CurrentCell.RowNumber;
					txtPass.Text = KCrypt.DecrPwd(grdKUInfo[row,3].ToString());
				}
			}
			catch{ txtPass.Text = ""; }
		}

		private void btnChangePass_Click(object sender, System.EventArgs e)
		{
			try
			{
				row = grdKUInfo.CurrentCell.RowNumber;
				// Stores the encrypted text in the data set only, and it reaches the database on
				// Save. SPasswd is read-only in the grid, so this is how the form edits it, and
				// any exception here is reported.
				grdKUInfo[row,3] = KCrypt.EncrPwd(txtPass.Text);
			}
			catch (System.Exception error) { KPrompt.Oops(error.Message, "Change Password"); }
		}

		private void btnSign_Click(object sender, System.EventArgs e)
		{
			// A plain click uses a new tab; the button's context menu also offers the current tab.
			mniNew_Click(null,null);
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		private void mniNew_Click(object sender, System.EventArgs e)
		{
			row = grdKUInfo.CurrentCell.RowNumber;
			if (row >= this.BindingContext[objKUinfo, "KUInfo"].Count) return;
			// Column 4 is SignInUrl and column 2 is SUid, so AutoSignIn gets the site URL, true
			// for a new tab, and the SUid value.
			string strSite = grdKUInfo[row,4].ToString();
			string strUid = grdKUInfo[row,2].ToString();
			KBFMisc.AppWindow.AutoSignIn(strSite,true,strUid);
		}

		private void mniCurrent_Click(object sender, System.EventArgs e)
		{
			row = grdKUInfo.CurrentCell.RowNumber;
			if (row >= this.BindingContext[objKUinfo, "KUInfo"].Count) return;
			string strSite = grdKUInfo[row,4].ToString();
			string strUid = grdKUInfo[row,2].ToString();
			// Same as mniNew_Click, but passes false for the current tab.
			KBFMisc.AppWindow.AutoSignIn(strSite,false,strUid);
		}

		private void mnuExportMy_Click(object sender, System.EventArgs e)
		{
			try 
			{
				string fn = KFile.OpenKPF("Export User's Passwords...",true,KBFConn.fCur.CurUser + ".upw.xml",".upw",10);
				if (fn != "")
				{
					// Single quotes in the user name are doubled so that it stays inside the SQL
					// string literal. An empty file name skips the export, and any exception is
					// reported.
					KXml.SingleTable2XML(KBFConn.Conn,"SELECT * FROM KUInfo WHERE USERNAME='"+(KBFConn.fCur.CurUser ?? "").Replace("'","''")+"'","KUInfo",fn);
					KPrompt.Inform("Your passwords exported successfully","Export User's Password");
				}
			}
			catch (System.Exception error) { KPrompt.Oops(error.Message, "Export User's Password"); }		
		}

		private void mnuImportMy_Click(object sender, System.EventArgs e)
		{
			try 
			{
				string fn = KFile.OpenKPF("Import User's Passwords...",false,KBFConn.fCur.CurUser + ".upw.xml",".upw",10);
				if (fn != "")
				{
					KXml.XML2SingleTable(KBFConn.Conn,"KUInfo",fn,3,KBFConn.fCur.CurUser ?? "");
					// LoadDataSet clears objKUinfo before refilling it, so this reload also drops
					// any unsaved grid edits.
					btnLoad_Click(null,null);//refresh with new data
					KPrompt.Inform("Your passwords imported successfully","Import User's Password");
				}
			}
			catch (System.Exception error) { KPrompt.Oops(error.Message, "Import User's Password"); }		
		}

		private void mnuExportAll_Click(object sender, System.EventArgs e)
		{
			try 
			{
				string fn = KFile.OpenKPF("Export All Passwords...",true,"Allusers.apw.xml",".apw",11);
				if (fn != "")
				{
					// Selects every user's rows with no filter.
					KXml.SingleTable2XML(KBFConn.Conn,"SELECT * FROM KUinfo","KUInfo",fn);
					KPrompt.Inform("All user's passwords exported successfully","Export All Passwords");
				}			
			}
			catch (System.Exception error) { KPrompt.Oops(error.Message, "Export All Passwords"); }		
		}

		private void mnuImportAll_Click(object sender, System.EventArgs e)
		{
			try 
			{
				string fn = KFile.OpenKPF("Import All Passwords...",false,"Allusers.apw.xml",".apw",11);
				if (fn != "")
				{
					// Same call as the per-user import, but it keeps every user's rows of the file.
					KXml.XML2SingleTable(KBFConn.Conn,"KUInfo",fn,3);
					btnLoad_Click(null,null);
					KPrompt.Inform("All passwords imported successfully","Import All Password");
				}			
			}
			catch (System.Exception error) { KPrompt.Oops(error.Message, "Import All Password"); }		
		}
	}
}
