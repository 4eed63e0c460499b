/*
 * Runs a Manage Databases dialog whose buttons start maintenance jobs on the OleDb databases and
 * log each step to a list box, and the selected log line is copied into a text box. Delete, count,
 * backup, restore and the all-entries export and import work through the seventeen-table list in
 * tabDel. The parallel arrays isFac and tabKeys decide whether factory rows are filtered out and
 * which key argument each table gets when its keys are renumbered on import. Every import follows
 * one pattern: fill the live tables, write their schema to a temp file, load the chosen XML into a
 * second DataSet built from that schema, renumber keys, merge, then write back table by table in
 * fill order. The confirmed handlers run each job under a wait cursor and report failure in a
 * popup as well as in the log.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Data.OleDb;
using System.Xml;
using ADOX;
using Reuse;
namespace MiroVan
{	
	// ----------------------------------------
	// Manage Databases
	// ----------------------------------------
	public class frmDatabase : Form
	{
		// Data Tables for User Deletion
		static string[] tabDel	= {"KScope","KScript","KField", "KCust", "KFilter","KProject","KStatus","KSClass",
					"KFieldVals","KProfile","KUser","KSite","KPField","KPProfs","KSField","KSubmit","KUInfo"};
		/// <summary>
		/// Parallel to tabDel by index, and all three arrays hold 17 entries. Entry k is passed as
		/// the last argument to KXml.PrimaryKey when ImportUserData renumbers table k, so
		/// KFieldVals at index 8 gets 4. KSite at index 11 goes through PrimaryKeyShifted instead,
		/// so its entry is not used.
		/// </summary>
		static int[] tabKeys	= {1,2,1,1,1,1,1,1,4,1,1,1,2,2,2,3,3};
		/// <summary>
		/// True adds WHERE IsFactory=False to delete, count and export, which leaves factory rows
		/// alone. The last two, KSubmit and KUInfo, are false, so every row in them is affected. A
		/// new table must be added at the same index in all three arrays.
		/// </summary>
		static bool[] isFac		= {true,true,true,true,true,true,true,true,
					   true,true,true,true,true,true,true,false,false};
		
		private System.Windows.Forms.HelpProvider Helper;
        private Button btnCompact;
        private Button btnBackup;
        private Button btnDelete;
        private Button btnRestore;
        /// <summary>
        /// Running log of every job; each entry is one line of text.
        /// </summary>
        private ListBox lstMsg;
        /// <summary>
        /// Shows the full text of the log line selected in lstMsg.
        /// </summary>
        private TextBox txtMsg;
		private Button btnClear;
		private Button btnCount;
		
		/// <summary>
		/// Holds the schema files written during imports; it ends in a backslash because file names
		/// are appended directly, and the Temp folder must exist or the import fails at
		/// WriteXmlSchema.
		/// </summary>
		private string tempPath = System.Windows.Forms.Application.StartupPath + @"\Temp\";
        private Button btnExportConf;
        private Button btnImportConf;
        private Button btnImportSub;
        private Button btnExportSub;

        private Button btnImportAll;
        private Button btnExportAll;
        private Button btnImportSites;
        private Button btnExportSites;
		private Button btnClose;
		
		/// <summary>
		/// Re-entrancy guard for the Resize handler.
		/// </summary>
		private bool inside = false;
		/// <summary>
		/// Margins captured at Load: width and height the form has beyond lstMsg, and the gap
		/// between lstMsg and txtMsg.
		/// </summary>
		private int dw, dh, dt;
		/// <summary>
		/// Form size at Load, used as the minimum size.
		/// </summary>
		private int w0, h0;
		private System.ComponentModel.Container components = null;

		#region Initialization
		/// <summary>
		/// Resize is hooked here, and its handler depends on the sizes captured in
		/// frmDatabase_Load, which stay zero until Load runs.
		/// </summary>
		public frmDatabase()
		{
			InitializeComponent();
			this.Resize += new System.EventHandler(this.frmDatabase_Resize);
			// Helper is created inside InitializeComponent, so the help file can only be set after
			// that call.
			Helper.HelpNamespace = KBFConn.FilePath(KBFConn.strHelp);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();

			base.Dispose( disposing );
		}
		#endregion

		#region Form Controls
		/// <summary>
		/// btnClose sits off-screen at (-100,-100) and is the CancelButton, so Escape closes the
		/// dialog with DialogResult.Cancel without a visible button; F1 opens the manage-databases
		/// help topic.
		/// </summary>
		private void InitializeComponent() {
			Helper = new System.Windows.Forms.HelpProvider();
            this.btnCompact = new System.Windows.Forms.Button();
            this.btnBackup = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnRestore = new System.Windows.Forms.Button();
            this.lstMsg = new System.Windows.Forms.ListBox();
            this.txtMsg = new System.Windows.Forms.TextBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnCount = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnExportConf = new System.Windows.Forms.Button();
            this.btnImportConf = new System.Windows.Forms.Button();
            this.btnImportSub = new System.Windows.Forms.Button();
            this.btnExportSub = new System.Windows.Forms.Button();
            this.btnImportAll = new System.Windows.Forms.Button();
            this.btnExportAll = new System.Windows.Forms.Button();
            this.btnImportSites = new System.Windows.Forms.Button();
            this.btnExportSites = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnCompact
            // 
            this.btnCompact.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCompact.Location = new System.Drawing.Point(8, 8);
            this.btnCompact.Name = "btnCompact";
            this.btnCompact.Size = new System.Drawing.Size(240, 24);
            this.btnCompact.TabIndex = 0;
            this.btnCompact.Text = "Compact Databases...";
            this.btnCompact.Click += new System.EventHandler(this.btnCompact_Click);
            // 
            // btnBackup
            // 
            this.btnBackup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBackup.Location = new System.Drawing.Point(8, 40);
            this.btnBackup.Name = "btnBackup";
            this.btnBackup.Size = new System.Drawing.Size(120, 24);
            this.btnBackup.TabIndex = 1;
            this.btnBackup.Text = "Backup User Data...";
            this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.Location = new System.Drawing.Point(8, 64);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(240, 24);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "Delete User Data...";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnRestore
            // 
            this.btnRestore.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRestore.Location = new System.Drawing.Point(8, 88);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(120, 24);
            this.btnRestore.TabIndex = 3;
            this.btnRestore.Text = "Restore User Data...";
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // lstMsg
            // 
            this.lstMsg.BackColor = System.Drawing.Color.LightCyan;
            this.lstMsg.Location = new System.Drawing.Point(256, 8);
            this.lstMsg.Name = "lstMsg";
            this.lstMsg.Size = new System.Drawing.Size(312, 160);
            this.lstMsg.TabIndex = 4;
            this.lstMsg.SelectedIndexChanged += new System.EventHandler(this.lstMsg_SelectedIndexChanged);
            // 
            // txtMsg
            // 
            this.txtMsg.BackColor = System.Drawing.SystemColors.Control;
            this.txtMsg.Location = new System.Drawing.Point(256, 176);
            this.txtMsg.Multiline = true;
            this.txtMsg.Name = "txtMsg";
            this.txtMsg.Size = new System.Drawing.Size(312, 88);
            this.txtMsg.TabIndex = 6;
            this.txtMsg.Text = "";
            // 
            // btnClear
            // 
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClear.Location = new System.Drawing.Point(8, 136);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(240, 24);
            this.btnClear.TabIndex = 7;
            this.btnClear.Text = "Clear Messages";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnCount
            // 
            this.btnCount.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCount.Location = new System.Drawing.Point(8, 112);
            this.btnCount.Name = "btnCount";
            this.btnCount.Size = new System.Drawing.Size(240, 24);
            this.btnCount.TabIndex = 8;
            this.btnCount.Text = "Count User Data";
            this.btnCount.Click += new System.EventHandler(this.btnCount_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(-100, -100);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(36, 31);
            this.btnClose.TabIndex = 20;
            this.btnClose.Text = "X";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnExportConf
            // 
            this.btnExportConf.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnExportConf.Location = new System.Drawing.Point(8, 168);
            this.btnExportConf.Name = "btnExportConf";
            this.btnExportConf.Size = new System.Drawing.Size(240, 24);
            this.btnExportConf.TabIndex = 21;
            this.btnExportConf.Text = "Export Configuration...";
            this.btnExportConf.Click += new System.EventHandler(this.btnExportConf_Click);
            // 
            // btnImportConf
            // 
            this.btnImportConf.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnImportConf.Location = new System.Drawing.Point(8, 192);
            this.btnImportConf.Name = "btnImportConf";
            this.btnImportConf.Size = new System.Drawing.Size(240, 24);
            this.btnImportConf.TabIndex = 22;
            this.btnImportConf.Text = "Import Configuration...";
            this.btnImportConf.Click += new System.EventHandler(this.btnImportConf_Click);
            // 
            // btnImportSub
            // 
            this.btnImportSub.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnImportSub.Location = new System.Drawing.Point(128, 240);
            this.btnImportSub.Name = "btnImportSub";
            this.btnImportSub.Size = new System.Drawing.Size(120, 24);
            this.btnImportSub.TabIndex = 24;
            this.btnImportSub.Text = "Import Submission...";
            this.btnImportSub.Click += new System.EventHandler(this.btnImportSub_Click);
            // 
            // btnExportSub
            // 
            this.btnExportSub.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnExportSub.Location = new System.Drawing.Point(128, 216);
            this.btnExportSub.Name = "btnExportSub";
            this.btnExportSub.Size = new System.Drawing.Size(120, 24);
            this.btnExportSub.TabIndex = 23;
            this.btnExportSub.Text = "Export Submission...";
            this.btnExportSub.Click += new System.EventHandler(this.btnExportSub_Click);
            // 
            // btnImportAll
            // 
            this.btnImportAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnImportAll.Location = new System.Drawing.Point(128, 88);
            this.btnImportAll.Name = "btnImportAll";
            this.btnImportAll.Size = new System.Drawing.Size(120, 24);
            this.btnImportAll.TabIndex = 26;
            this.btnImportAll.Text = "Import All Entries...";
            this.btnImportAll.Click += new System.EventHandler(this.btnImportAll_Click);
            // 
            // btnExportAll
            // 
            this.btnExportAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnExportAll.Location = new System.Drawing.Point(128, 40);
            this.btnExportAll.Name = "btnExportAll";
            this.btnExportAll.Size = new System.Drawing.Size(120, 24);
            this.btnExportAll.TabIndex = 25;
            this.btnExportAll.Text = "Export All Entries...";
            this.btnExportAll.Click += new System.EventHandler(this.btnExportAll_Click);
            // 
            // btnImportSites
            // 
            this.btnImportSites.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnImportSites.Location = new System.Drawing.Point(8, 240);
            this.btnImportSites.Name = "btnImportSites";
            this.btnImportSites.Size = new System.Drawing.Size(120, 24);
            this.btnImportSites.TabIndex = 28;
            this.btnImportSites.Text = "Import Sites...";
            this.btnImportSites.Click += new System.EventHandler(this.btnImportSites_Click);
            // 
            // btnExportSites
            // 
            this.btnExportSites.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnExportSites.Location = new System.Drawing.Point(8, 216);
            this.btnExportSites.Name = "btnExportSites";
            this.btnExportSites.Size = new System.Drawing.Size(120, 24);
            this.btnExportSites.TabIndex = 27;
            this.btnExportSites.Text = "Export Sites...";
            this.btnExportSites.Click += new System.EventHandler(this.btnExportSites_Click);
            // 
            // frmDatabase
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(578, 272);
            this.Controls.Add(this.btnImportSites);
            this.Controls.Add(this.btnExportSites);
            this.Controls.Add(this.btnImportAll);
            this.Controls.Add(this.btnExportAll);
            this.Controls.Add(this.btnImportSub);
            this.Controls.Add(this.btnExportSub);
            this.Controls.Add(this.btnImportConf);
            this.Controls.Add(this.btnExportConf);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnCount);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.txtMsg);
            this.Controls.Add(this.lstMsg);
            this.Controls.Add(this.btnRestore);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnBackup);
            this.Controls.Add(this.btnCompact);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Helper.SetHelpKeyword(this, "detail/manage-databases.html");
            this.Helper.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.MinimizeBox = false;
            this.Name = "frmDatabase";
            this.Helper.SetShowHelp(this, true);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Manage Databases";
            this.Load += new System.EventHandler(this.frmDatabase_Load);
            this.ResumeLayout(false);

		}
		#endregion
		
		#region Controller
		// ---------------------
		// Message Handling
		// ---------------------
		private void MsgClear()	{
			// Empties both the log and the detail box; earlier job output is lost.
			lstMsg.Items.Clear();
			txtMsg.Text = "";
		}
		
		private void MsgShow(string msg, string cap)
		{
			// The popup comes first, so the log line appears only after the user dismisses it.
			Reuse.KPrompt.InformEx(msg, cap);
			lstMsg.Items.Add(cap + ": " + msg);
		}

		private void MsgError(string msg, string cap)
		{
			Reuse.KPrompt.Oops(msg, cap);
			// Log entries get an "Error: " prefix so failures stand out from progress lines.
			lstMsg.Items.Add("Error: " + cap + ": " + msg);
		}

		private void MsgAdd(string msg)
		{
			// Logs without a popup; used for the per-table progress lines.
			lstMsg.Items.Add(msg);
		}
		
		// -------------------------
		// Compact Databases
		// -------------------------
		private void btnCompact_Click(object sender, System.EventArgs e) {
			// Declining returns before any cursor or log change.
			if(!Reuse.KPrompt.AskYN("You have requested to COMPACT the " +
                       "Databases. Continue?", "Compact Database")) {
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            string cap = "Database Compaction", msg = "";

            // A blank line separates this run from earlier output in the log.
            MsgAdd("");
            MsgAdd("*** " + cap + " ***");

            try {
                // All four compactions share one try, so a failure stops the ones after it and
                // only that error is reported.
                string file = KBFConn.strKBFSub;
                string path = KBFConn.DataPath(file);
                string conn = KBFConn.ConnData(file);
                Reuse.KData.CompactDB(file, path, conn);

                file = KBFConn.strKBFSite;
                path = KBFConn.DataPath(file);
                conn = KBFConn.ConnData(file);
                Reuse.KData.CompactDB(file, path, conn);

                file = KBFConn.strKBFUser;
                // The user database is reached through BackPath and ConnBack, the same file that
                // backup, delete, count and restore use.
                path = KBFConn.BackPath(file);
                conn = KBFConn.ConnBack(file);
                Reuse.KData.CompactDB(file, path, conn);

                file = KBFConn.strKBFOpts;
                path = KBFConn.DataPath(file);
                // The options database uses its own ConnOpts connection string, with the usual
                // data path.
                conn = KBFConn.ConnOpts(file);
                Reuse.KData.CompactDB(file, path, conn);

                msg = "Databases Compacted Successfully";
                MsgShow(msg, cap);
            } catch (Exception x) {
                MsgError(x.Message, cap);
            }
            Cursor.Current = Cursors.Default;
		}

		// -------------------------
		// Backup User Data
		// -------------------------
		private void btnBackup_Click(object sender, System.EventArgs e) {
			string cap = "User Data Backup", msg = "";
			
			// The prompt names the backup file, because BackupUserData clears its old B_ rows
			// before copying.
			if(!Reuse.KPrompt.AskYN("You have requested to BACKUP user created records.\nThis will overwrite old backup records in\n" + 
						KBFConn.BackPath(KBFConn.strKBFUser) + "\nAre you sure you want to continue?", cap))
				return;

			Cursor.Current = Cursors.WaitCursor;
			MsgAdd("*** " + cap + " ***");

			try {
				// Per-table failures are only logged inside BackupUserData, so the success popup
				// can still appear after some tables failed.
				BackupUserData();
				msg = "User Created Records Backedup Successfully in the file: " + KBFConn.BackPath(KBFConn.strKBFUser);
				MsgShow(msg, cap);
			}
			catch(Exception x) {
				MsgError(x.Message, cap);
			}
			Cursor.Current = Cursors.Default;
		}

		// -------------------------
		// Delete User Data
		// -------------------------
		private void btnDelete_Click(object sender, System.EventArgs e) {
			string cap = "Delete User Data";
			
			if(!Reuse.KPrompt.AskYN("You have requested to permanently DELETE user created records.\nIt is recommended that you take a backup of your data before deleting.\nAre you sure you want to continue?",cap))
				return;
			
			Cursor.Current = Cursors.WaitCursor;
			MsgAdd("*** " + cap + " ***");
			
			try {
				// Per-table errors are logged and swallowed, so only a connection failure reaches
				// the catch below.
				DeleteUserData();				
				MsgShow("User Created Records Deleted Successfully",cap);
			}
			catch(Exception x) {
				MsgError(x.Message,cap);
			}
			Cursor.Current = Cursors.Default;
		}

		// -------------------------
		// Restore User Data
		// -------------------------
		private void btnRestore_Click(object sender, System.EventArgs e) {
			string cap = "Restore User Data";
			
			if(!Reuse.KPrompt.AskYN("You have requested to RESTORE user created records from backup. Continue?", cap))
				return;
			
			Cursor.Current = Cursors.WaitCursor;			
			MsgAdd("");
			MsgAdd("*** " + cap + " ***");			

			try {
				// Like backup and delete, a table that fails only adds a log line, and the success
				// message still follows.
				RestoreUserData();				
				MsgShow("User Created Records Restored Successfully",cap);
			}
			catch(Exception x) {
				MsgError(x.Message,cap);
			}
			Cursor.Current = Cursors.Default;
		}

		// --------------------------
		// Delete User Created Data
		// --------------------------
		public void DeleteUserData() {
			// Works on the user database through the backup connection; if Open throws, nothing is
			// deleted and the exception reaches btnDelete_Click.
			string connDel = KBFConn.ConnBack(KBFConn.strKBFUser);
			OleDbConnection connUsr = new OleDbConnection(connDel);
			connUsr.Open();
			
			// remove user created tables data
			for(int k=0; k<tabDel.Length; k++) {
				MsgAdd("---------------------");
				string strSql = "", strWhere = "";
				int i=0;

				// Each table has its own try, so a missing table or a failed delete is logged and
				// the loop goes on to the next.
				try {
					OleDbCommand cmdUsr = connUsr.CreateCommand();
					// For KScope this builds "DELETE FROM KScope WHERE IsFactory=False;"; for
					// KSubmit it builds "DELETE FROM KSubmit;".
					strWhere = (isFac[k]?" WHERE IsFactory=False;":";");
					strSql = "DELETE FROM " + tabDel[k] + strWhere;
					cmdUsr.CommandText = strSql;
					MsgAdd(strSql);
					// ExecuteNonQuery returns the number of rows removed, which is logged.
					i = cmdUsr.ExecuteNonQuery();
					MsgAdd(i.ToString() + " records deleted from " + tabDel[k]);
				} catch(Exception e) {
					MsgAdd(e.Message);
				}
			}
			connUsr.Close();
		}
				
		// -------------------------
		// Count User Backup Entries
		// -------------------------
		public void CountUserData() {
			// Read-only counterpart of DeleteUserData: same connection, tables and filters, but it
			// counts instead of deleting.
			string connUsr = KBFConn.ConnBack(KBFConn.strKBFUser);
			OleDbConnection conn = new OleDbConnection(connUsr);
			conn.Open();
			
			// Count user records in each table
			for(int k=0; k<tabDel.Length; k++) {
				MsgAdd("---------------------");
				string strSql = "", strWhere = "";
				int i=0;

				try {
					OleDbCommand cmd = conn.CreateCommand();
					strWhere = (isFac[k]?" WHERE IsFactory=False;":";");
					strSql = "SELECT COUNT(*) FROM " + tabDel[k] + strWhere;
					cmd.CommandText = strSql;
					MsgAdd(strSql);
					// ExecuteScalar returns the single COUNT(*) value as an object, and
					// Convert.ToInt32 turns it into an int for the log.
					i = Convert.ToInt32(cmd.ExecuteScalar());
					MsgAdd(i.ToString() + " user records found in " + tabDel[k]);
				} catch(Exception e) {
					MsgAdd(e.Message);
				}
			}
			conn.Close();
		}

		// ---------------------------------------
		// Restore User Created Data from Backup
		// ---------------------------------------
		public void RestoreUserData() {
			// Copies every B_ table back into its Q_ table on the user database.
			string connUsr = KBFConn.ConnBack(KBFConn.strKBFUser);
			OleDbConnection conn = new OleDbConnection(connUsr);
			conn.Open();
			
			// restore user created tables data
			for(int k=tabDel.Length-1; k>=0; k--) {
				// Runs from KUInfo at index 16 down to KScope at index 0, the reverse of the order
				// used by delete and backup.
				MsgAdd("---------------------");
				string strSql = "";
				int i=0;

				try {
					OleDbCommand cmd = conn.CreateCommand();
					// Rows are appended: nothing is deleted from Q_ first and no IsFactory filter
					// applies. Rows already in the target stay, and key clashes appear as that
					// table's error line.
					strSql = "INSERT INTO Q_" + tabDel[k] + " SELECT * FROM B_" + tabDel[k];
					cmd.CommandText = strSql;
					MsgAdd(strSql);
					i = cmd.ExecuteNonQuery();
					MsgAdd(i.ToString() + " records restored in " + tabDel[k]);
				} catch(Exception e) {
					MsgAdd(e.Message);
				}
			}
			conn.Close();
		}

		// ---------------------------------------
		// Export All User Entries to a KPF File
		// ---------------------------------------
		public void ExportUserData() {
			// Nothing happens unless the file dialog returns a non-empty name.
			try {
				string fname = KFile.OpenKPF("Export User Data...", true, 
							     "Userdata.dat.xml", ".cfg", 7);

				if(fname != "") {
                    DataSet dst = new DataSet(KBFMisc.XmlDb);
					dst.Clear();
					
					OleDbDataAdapter dad = new OleDbDataAdapter();
					dad.SelectCommand = new OleDbCommand();
					dad.SelectCommand.Connection = KBFConn.Conn;
					
					string strConn = KBFConn.ConnData(KBFConn.strKBFSub);
					
					for(int i=0; i<tabDel.Length; i++) {
						// Each table fills a DataSet table of the same name, with the same factory
						// filter as delete and count.
						dad.SelectCommand.CommandText = "SELECT * FROM " + tabDel[i] + (isFac[i]?" WHERE IsFactory=False;":";");
						dad.Fill(dst, tabDel[i]);
					}
					
					// The whole DataSet is serialised to one XML text and written to the chosen
					// file.
					string strXML = KXml.ConvertDataSetToXML(dst);
					KFile.Text2File(strXML, fname);
					MsgAdd("User data exported successfully");
				}
			} catch (Exception e) {
				// Only logged; unlike the confirmed jobs there is no popup.
				MsgAdd(e.Message.ToString());
			}
		}

		// -------------------------------------
		// Import User Entries from a KPF File
		// -------------------------------------
		private void ImportUserData() {
			// Appends every table in an all-entries XML file to the live database.
			try {
				string fName = KFile.OpenKPF("Import User Entries...", false, 
					     "Userdata.dat.xml", ".sub", 7);

				if(fName != "") {
                    // current dataset
                    DataSet mDS = new DataSet(KBFMisc.XmlDb);

					// load current dataset
					OleDbDataAdapter[] mDad = new OleDbDataAdapter[tabDel.Length];
					// i is declared outside the loop because the update step below reuses it.
					int i = 0;
					for(; i<tabDel.Length; i++) {
						mDad[i] = new OleDbDataAdapter();
						// Unlike the export there is no filter here, so factory rows are loaded
						// too and the merged DataSet holds the full current tables.
						mDad[i].SelectCommand = new OleDbCommand("SELECT * FROM " + tabDel[i], KBFConn.Conn);
						mDad[i].Fill(mDS, tabDel[i]);
					}

					// The live schema is written to disk so the incoming data can be read against
					// the same tables and columns.
					string fSchema = tempPath + "~entries.xsd";
					mDS.WriteXmlSchema(fSchema);

					// surrogate dataset (to be appended to current dataset)
                    DataSet dst = new DataSet(KBFMisc.XmlDb);
					// Because dst takes its schema from mDS, its tables have the same names,
					// columns and order as mDS before the file is read.
					dst.ReadXmlSchema(fSchema);

					// remove old ud_id key
					// fold in temporary id's
					ReadXmlFile(dst, fName, XmlReadMode.InferSchema);
					// Tables in dst keep tabDel order because mDS was filled in that order, so
					// index i and tabKeys[i] refer to the same table.
					for(i=0; i<tabDel.Length; i++) {
						if (tabDel[i] == "KSite")
							KXml.PrimaryKeyShifted(dst, i, 1);
						else
							KXml.PrimaryKey(dst, i, tabKeys[i]);
					}
					
					// === append surrogate ===========================
					mDS.Merge(dst);
					
					// === update db ==================================
					// $critical : parent to child updates only
					for(i=0; i<tabDel.Length-1; i++)
						KData.UpdateData(mDad[i], mDS, false, i, true);
					// The loop above leaves i at tabDel.Length-1 (16, KUInfo), so only that last
					// table is updated with false as the final argument; every other table gets
					// true.
					KData.UpdateData(mDad[i], mDS, false, i, false);
					MsgAdd("User entries imported successfully");
				}
			} catch (Exception e) {
				// Any failure in reading, renumbering, merging or updating ends the import with
				// just a log line.
				MsgAdd(e.Message.ToString());
			}
		}

		// ---------------------------------------
		// Backup User Created Data
		// ---------------------------------------
		public void BackupUserData() {
			// Walks the user database's ADOX catalog and copies user rows from each linked table
			// into its B_ backup table.
			Catalog cat = new Catalog();
			Table tbl;
			string backConn = KBFConn.ConnBack(KBFConn.strKBFUser);
			// The ADOX interop setter for ActiveConnection; the catalog then lists that database's
			// tables.
			cat.let_ActiveConnection(backConn);
			
			OleDbConnection conn = new OleDbConnection(backConn);
			conn.Open();
			for (int i=0; i<cat.Tables.Count; i++) {
				tbl = cat.Tables[i];
				// Only tables whose ADOX type is LINK are backed up; all other tables are skipped.
				if(tbl.Type == "LINK") {
					MsgAdd("---------------------");
					string strWhere=";";
					int n;
					// Searches the columns for IsFactory; if there is none, strWhere stays ";" and
					// every row is copied.
					for(n=tbl.Columns.Count-1; n>=0; n--) {
						string colname = tbl.Columns[n].Name;
						// -- has isfactory column --
						if(colname == "IsFactory") {
							strWhere = " WHERE IsFactory=False;";
							break;
						}
					}

					string strSql = "";
					int k=0;
				
					try {
						// -- Delete old backup records --
						OleDbCommand cmd = conn.CreateCommand();
						// Old backup rows go first, then live rows are copied. For linked table
						// KSite that is "DELETE FROM B_KSite;" followed by "INSERT INTO B_KSite
						// SELECT * FROM Q_KSite WHERE IsFactory=False;".
						strSql = "DELETE FROM B_" + tbl.Name + ";";
						cmd.CommandText = strSql;
						MsgAdd(strSql);
						k = cmd.ExecuteNonQuery();
						MsgAdd(k.ToString() + " old backup records deleted from " + tbl.Name);

						// -- Backup current records --
						strSql = "INSERT INTO B_" + tbl.Name + " SELECT * FROM Q_" + tbl.Name + strWhere;
						cmd.CommandText = strSql;
						MsgAdd(strSql);
						k = cmd.ExecuteNonQuery();
						MsgAdd(k.ToString() + " records backed up in B_" + tbl.Name);
					} catch(Exception x) {
						// A failing table is logged and the catalog loop goes on.
						MsgAdd(x.Message);
					}
				}
			}
			conn.Close();
			// Drops the catalog reference once the connection is closed.
			cat = null;
		}

		// --------------------------------------------
		// Read an XML file without resolving entities
		// --------------------------------------------
		private static void ReadXmlFile(DataSet dst, string fName, XmlReadMode mode) {
			// Used by every import to load the chosen file into a DataSet.
			XmlReaderSettings settings = new XmlReaderSettings();
			// DTDs in the file are skipped, not processed.
			settings.DtdProcessing = DtdProcessing.Ignore;
			// With no resolver, external resources named in the file are never fetched.
			settings.XmlResolver = null;
			// The using block closes the file even if ReadXml throws; the exception still reaches
			// the caller's catch.
			using (XmlReader reader = XmlReader.Create(fName, settings))
				dst.ReadXml(reader, mode);
		}
		
		// -------------------
		// Message Handling
		// -------------------
		private void lstMsg_SelectedIndexChanged(object sender, System.EventArgs e) {
			// SelectedItem is null when nothing is selected, for example after the log is cleared.
			if (lstMsg.SelectedItem != null)
				txtMsg.Text = lstMsg.SelectedItem.ToString();
		}

		private void btnClear_Click(object sender, System.EventArgs e) {
			MsgClear();
		}

		private void frmDatabase_Resize(object sender, System.EventArgs e) {
			// Setting Width or Height below raises Resize again; the flag makes that nested call
			// return at once.
			if(inside) return;
			inside = true;
			// Clamps to the size captured at Load, so the form never gets smaller than its
			// designed size.
			this.Width = (this.Width<w0? w0: this.Width);
			this.Height = (this.Height<h0? h0: this.Height);
			// With lstMsg at 312 wide and, say, a 594-pixel form at Load, dw is 282, so a form
			// widened to 800 gives lstMsg 518.
			lstMsg.Width = this.Width - dw;
			lstMsg.Height = this.Height - dh;
			txtMsg.Width = lstMsg.Width;
			// Keeps txtMsg below the list with the original gap, which is 176-8-160 = 8 with the
			// designer values.
			txtMsg.Top = lstMsg.Top + lstMsg.Height + dt;
			inside = false;
		}

		private void frmDatabase_Load(object sender, System.EventArgs e) {
			w0 = this.Width;
			h0 = this.Height;
			// These margins must be taken before any resize, while the controls still have their
			// designer sizes.
			dw = this.Width - lstMsg.Width;
			dh = this.Height - lstMsg.Height;
			dt = txtMsg.Top - lstMsg.Top - lstMsg.Height;
		}

		/// <summary>
		/// No confirmation is asked, because counting changes no data.
		/// </summary>
		private void btnCount_Click(object sender, System.EventArgs e) {
			string cap = "Count User Data";
			Cursor.Current = Cursors.WaitCursor;
			MsgAdd("");
			MsgAdd("*** " + cap + " ***");

			try {
				CountUserData();
			}
			catch(Exception x) {
				// Reached only if the connection fails, because per-table errors are logged inside
				// CountUserData.
				MsgError(x.Message, cap);
			}
			Cursor.Current = Cursors.Default;	
		}

		private void btnClose_Click(object sender, System.EventArgs e) {
			Close();
		}

		// -------------------------------
		// Export Configuration XML File
		// -------------------------------
		private void ExportConfig()	{
			// Exports the non-factory rows of five configuration tables, each ordered by its key
			// columns.
			try {
				string fname = KFile.OpenKPF("Export Configuration...", true, 
							     "Configuration.cfg.xml", ".cfg", 4);

				if(fname != "") {
                    DataSet dst = new DataSet(KBFMisc.XmlDb);
					dst.Clear();
					
					OleDbDataAdapter dad = new OleDbDataAdapter();
					dad.SelectCommand = new OleDbCommand();
					dad.SelectCommand.Connection = KBFConn.Conn;
					
					// NOT IsFactory selects the same rows as IsFactory=False in the other queries.
					dad.SelectCommand.CommandText = "SELECT * FROM KProfile WHERE NOT IsFactory ORDER BY PID";
					dad.Fill(dst, "KProfile");

					dad.SelectCommand.CommandText = "SELECT * FROM KPField WHERE NOT IsFactory ORDER BY PID,FID";
					dad.Fill(dst, "KPField");

					dad.SelectCommand.CommandText = "SELECT * FROM KCust WHERE NOT IsFactory ORDER BY CUSTID";
					dad.Fill(dst, "KCust");
						
					dad.SelectCommand.CommandText = "SELECT * FROM KProject WHERE NOT IsFactory ORDER BY PRJID";
					dad.Fill(dst, "KProject");

					dad.SelectCommand.CommandText = "SELECT * FROM KPProfs WHERE NOT IsFactory ORDER BY PRJID,PID";
					dad.Fill(dst,"KPProfs");

					string strXML = KXml.ConvertDataSetToXML(dst);
					KFile.Text2File(strXML, fname);
					MsgAdd("Configuration exported successfully");
				}
			} catch (Exception e) {
				MsgAdd(e.Message.ToString());
			}
		}

		// -------------------------------
		// Import Configuration XML File
		// -------------------------------
		private void ImportConfig()	{
			try {
				string fName = KFile.OpenKPF("Import Configuration...", false, 
							     "Configuration.cfg.xml", ".cfg", 4);

				if(fName != "") {
					// current dataset
                    DataSet mDS = new DataSet(KBFMisc.XmlDb);
			
					// load current dataset
					OleDbDataAdapter profAdp = new OleDbDataAdapter();
					OleDbDataAdapter pfieldAdp = new OleDbDataAdapter();
					OleDbDataAdapter custAdp = new OleDbDataAdapter();
					OleDbDataAdapter projAdp = new OleDbDataAdapter();
					OleDbDataAdapter pprofAdp = new OleDbDataAdapter();
			
					// Fill order fixes the DataSet table indexes: KProfile 0, KPField 1, KCust 2,
					// KProject 3, KPProfs 4, which the renumbering and update calls below depend on.
					profAdp.SelectCommand = new OleDbCommand("SELECT * FROM KProfile", KBFConn.Conn);
					profAdp.Fill(mDS, "KProfile");

					pfieldAdp.SelectCommand = new OleDbCommand("SELECT * FROM KPField", KBFConn.Conn);
					pfieldAdp.Fill(mDS, "KPField");

					custAdp.SelectCommand = new OleDbCommand("SELECT * FROM KCust", KBFConn.Conn);
					custAdp.Fill(mDS, "KCust");

					projAdp.SelectCommand = new OleDbCommand("SELECT * FROM KProject", KBFConn.Conn);
					projAdp.Fill(mDS, "KProject");

					pprofAdp.SelectCommand = new OleDbCommand("SELECT * FROM KPProfs", KBFConn.Conn);
					pprofAdp.Fill(mDS, "KPProfs");
			
					// Same schema round-trip as ImportUserData, using its own temp file name.
					string fSchema = tempPath + "~configurations.xsd";
					mDS.WriteXmlSchema(fSchema);
		
					// surrogate dataset (to be appended to current dataset)
                    DataSet dst = new DataSet(KBFMisc.XmlDb);
					dst.ReadXmlSchema(fSchema);

					// remove old ud_id key; fold in temporary id's
					ReadXmlFile(dst, fName, XmlReadMode.InferSchema);
					// KPField and KPProfs get 2 as their key argument; the other three tables get 1.
					KXml.PrimaryKey(dst, 0, 1);
					KXml.PrimaryKey(dst, 1, 2);
					KXml.PrimaryKey(dst, 2, 1);
					KXml.PrimaryKey(dst, 3, 1);
					KXml.PrimaryKey(dst, 4, 2);
					
					// === append surrogate ===========================
					mDS.Merge(dst);
					
					// === update db ==================================
					// $critical : parent to child updates only
					KData.UpdateData(profAdp, mDS, false, 0, true);
					KData.UpdateData(pfieldAdp, mDS, false, 1, true);
					KData.UpdateData(custAdp, mDS, false, 2, true);
					// KPProfs, the last table, is the only one updated with false as the final
					// argument.
					KData.UpdateData(projAdp, mDS, false, 3, true);
					KData.UpdateData(pprofAdp, mDS, false, 4, false);
					MsgAdd("Configuration imported successfully");
				}
			} catch (Exception e) {
				MsgAdd(e.Message.ToString());
			}
		}

		// --------------------------
		// Export Config Button
		// --------------------------
		private void btnExportConf_Click(object sender, System.EventArgs e)	{
			// These button handlers call straight through with no confirmation, wait cursor or
			// popup; the result shows only in the log.
			ExportConfig();
		}

		// --------------------------
		// Import Config Button
		// --------------------------
		private void btnImportConf_Click(object sender, System.EventArgs e)	{
			ImportConfig();
		}
		
		
		// --------------------------------
		// Export Submissions XML File
		// --------------------------------
		private void ExportSubmission()	{
			// Unlike the other exports, submissions have no factory filter, so every row is
			// written.
			try {
				string fname = KFile.OpenKPF("Export Submission...", true, 
							     "Submissions.sub.xml", ".sub", 5);

				if(fname != "") {
                    DataSet dst = new DataSet(KBFMisc.XmlDb);
					dst.Clear();

					OleDbDataAdapter dad = new OleDbDataAdapter();
					dad.SelectCommand = new OleDbCommand();
					dad.SelectCommand.Connection = KBFConn.Conn;
					
					// Rows are ordered by SMDOMAIN, then PID, then SUBDATE.
					dad.SelectCommand.CommandText = "SELECT * FROM KSubmit ORDER BY SMDOMAIN, PID, SUBDATE";
					dad.Fill(dst, "KSubmit");
					
					string strXML = KXml.ConvertDataSetToXML(dst);
					KFile.Text2File(strXML, fname);
					MsgAdd("Submissions exported successfully");
				}
			} catch (Exception e) {
				MsgAdd(e.Message.ToString());
			}
		}


		// ------------------------
		// Import Submissions
		// ------------------------
		private void ImportSubmission()	{
			try {
				string fName = KFile.OpenKPF("Import Submission...", false, 
							     "Submissions.sub.xml", ".sub", 5);

				if(fName != "") {
					// current dataset
                    DataSet mDS = new DataSet(KBFMisc.XmlDb);
		
					//load current dataset
					OleDbDataAdapter mDad = new OleDbDataAdapter();
					// The whole KSubmit table is loaded so the merge adds to the current rows.
					mDad.SelectCommand = new OleDbCommand("SELECT * FROM KSubmit", KBFConn.Conn);
					mDad.Fill(mDS, "KSubmit");
		
					string fSchema = tempPath + "~submissions.xsd";
					mDS.WriteXmlSchema(fSchema);

					// surrogate dataset (to be appended to current dataset)
                    DataSet dst = new DataSet(KBFMisc.XmlDb);
					dst.ReadXmlSchema(fSchema);

					// remove old ud_id key
					// fold in temporary id's
					ReadXmlFile(dst, fName, XmlReadMode.InferSchema);
					// KSubmit gets 3, the same value tabKeys holds for it at index 15.
					KXml.PrimaryKey(dst, 0, 3);
					
					// === append surrogate ===========================
					mDS.Merge(dst);
					
					// === update db ==================================
					KData.UpdateData(mDad, mDS, false, 0, false);
					MsgAdd("Submissions imported successfully");
				}
			} catch (Exception e) {
				MsgAdd(e.Message.ToString());
			}
		}


		// ------------------------
		// Export Sites
		// ------------------------
		private void ExportSites() {
			try {
				string fname = KFile.OpenKPF("Export Sites...", true, "Sites.sit.xml", ".sit", 6);

				if(fname != "") {
                    DataSet dst = new DataSet(KBFMisc.XmlDb);
					dst.Clear();

					OleDbDataAdapter dad = new OleDbDataAdapter();
					dad.SelectCommand = new OleDbCommand();
					dad.SelectCommand.Connection = KBFConn.Conn;
					
					// Only non-factory sites are written, ordered by STDOMAIN.
					dad.SelectCommand.CommandText = "SELECT * FROM KSite WHERE NOT IsFactory ORDER BY STDOMAIN";
					dad.Fill(dst, "KSite");

					string strXML = KXml.ConvertDataSetToXML(dst);
					KFile.Text2File(strXML, fname);
					MsgAdd("Sites exported successfully");
				}
			} catch (Exception e) {
				MsgAdd(e.Message.ToString());
			}
		}


		// ------------------------
		// Import Sites
		// ------------------------
		private void ImportSites() {
			try {
				string fName = KFile.OpenKPF("Import Sites...", false, "Sites.sit.xml", ".sit", 6);

				if(fName != "") {
					// current dataset
                    DataSet mDS = new DataSet(KBFMisc.XmlDb);
		
					// load current dataset
					OleDbDataAdapter mDad = new OleDbDataAdapter();
					// The whole KSite table is loaded, factory rows included, before the file is
					// merged in.
					mDad.SelectCommand = new OleDbCommand("SELECT * FROM KSite", KBFConn.Conn);
					mDad.Fill(mDS, "KSite");
		
					string fSchema = tempPath + "~sites.xsd";
					mDS.WriteXmlSchema(fSchema);
		
					// surrogate dataset (to be appended to current dataset)
                    DataSet dst = new DataSet(KBFMisc.XmlDb);
					dst.ReadXmlSchema(fSchema);

					// remove old ud_id key
					// fold in temporary id's
					ReadXmlFile(dst, fName, XmlReadMode.InferSchema);
					// Sites use PrimaryKeyShifted, just like KSite in ImportUserData.
					KXml.PrimaryKeyShifted(dst, 0, 1);
					
					// === append surrogate ===========================
					mDS.Merge(dst);
					
					// === update db ==================================
					KData.UpdateData(mDad, mDS, false, 0, false);
					// Logged only after UpdateData returns without throwing.
					MsgAdd("Sites imported successfully");
				}
			} catch (Exception e) {
				MsgAdd(e.Message.ToString());
			}
		}

		// --------------------------
		// Export Submission Button
		// --------------------------
		private void btnExportSub_Click(object sender, System.EventArgs e) {
			ExportSubmission();
		}

		// --------------------------
		// Import Submission Button
		// --------------------------
		private void btnImportSub_Click(object sender, System.EventArgs e) {
			ImportSubmission();
		}

		// --------------------------
		// Export All Entries Button
		// --------------------------
		private void btnExportAll_Click(object sender, System.EventArgs e) {
			ExportUserData();
		}

		// --------------------------
		// Import All Entries Button
		// --------------------------
		private void btnImportAll_Click(object sender, System.EventArgs e) {
			ImportUserData();
		}

		// --------------------------
		// Export Sites Button
		// --------------------------
		private void btnExportSites_Click(object sender, System.EventArgs e) {
			ExportSites();
		}

		// --------------------------
		// Import Sites Button
		// --------------------------
		private void btnImportSites_Click(object sender, System.EventArgs e) {
			ImportSites();
		}
	}
	#endregion
}
