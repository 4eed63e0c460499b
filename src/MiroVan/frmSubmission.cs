/*
 * Edits the submission row returned by the main window's SubmitRow through a tabbed dialog. The
 * constructor loads that row into the text boxes and the status combo via ShowData, which throws
 * when there is no current row, so the form cannot be built without a selected record. ReadData
 * converts the boxes back into typed column values, turning empty text into DBNull. OK and Check
 * call ReadData, and Check then reloads the boxes. Cancel, Undo and any close not started by OK or
 * Cancel call the main window's undo handler, and the btnClosing flag keeps the Closing handler
 * from undoing a close that OK has already begun.
 */
namespace MiroVan
{
	using System;
	using System.Data;
	using System.Windows.Forms;
	using System.ComponentModel;

	using Reuse;

	public class frmSubmission : System.Windows.Forms.Form
	{
		/// <summary>
		/// Help provider whose namespace is set in the constructor; the topic keyword and navigator
		/// are attached to the form in InitializeComponent.
		/// </summary>
		private System.Windows.Forms.HelpProvider Helper;
		private System.Windows.Forms.TabControl tabSite;
		private System.Windows.Forms.TabPage tpSub;
		private System.Windows.Forms.TabPage tpApp;
		private System.Windows.Forms.TabPage tpRev;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox txtSMDOMAIN;
		private System.Windows.Forms.TextBox txtPID;
		private System.Windows.Forms.TextBox txtSubDate;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.ComboBox cmbStatus;
		private System.Windows.Forms.TextBox txtUserName;
		private System.Windows.Forms.TextBox txtLastChanged;
		private System.Windows.Forms.TextBox txtSubNote;
		private System.Windows.Forms.TextBox txtEWaitDay;
		private System.Windows.Forms.TextBox txtSmUnused3;
		private System.Windows.Forms.TextBox txtSmUnused2;
		private System.Windows.Forms.TextBox txtSmUnused1;
		private System.Windows.Forms.TextBox txtPageURL;
		private System.Windows.Forms.TextBox txtFndDate;
		private System.Windows.Forms.TextBox txtPubDate;
		private System.Windows.Forms.TextBox txtVisitorVote;
		private System.Windows.Forms.TextBox txtEditorVote;
		private System.Windows.Forms.TextBox txtSaleTotal;
		private System.Windows.Forms.TextBox txtDownTotal;
		private System.Windows.Forms.TextBox txtVisitTotal;
		private System.Windows.Forms.TextBox txtSaleRate;
		private System.Windows.Forms.TextBox txtDownRate;
		private System.Windows.Forms.TextBox txtVisitRate;
		private System.Windows.Forms.TextBox txtPageRank;
		private System.Windows.Forms.TextBox txtSmRevDate;
		private System.Windows.Forms.Button btnUndo;
		private System.Windows.Forms.Button btnCheck;
		/// <summary>
		/// Designer container, disposed in Dispose when it was created.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set by OK and Cancel just before they call Close, so frmSubmission_Closing can tell
		/// their close apart from the title-bar close and run the cancel path only for the latter.
		/// </summary>
		bool btnClosing = false;

		public frmSubmission() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Fill Status Combo Box
			KBFConn.RefillCombo(cmbStatus, "KStatus","","StDesc","Status","X");

			// Throws when there is no current submission row, so a caller must select a record
			// before constructing the form.
			ShowData();
			Helper.HelpNamespace = KBFConn.FilePath(KBFConn.strHelp);
			// Hooked after ShowData, so a throw from ShowData leaves no Closing handler attached.
			this.Closing +=new System.ComponentModel.CancelEventHandler(frmSubmission_Closing);
		}

		private void ShowData()
		{
			// The shared flag stays raised while the row is copied into the controls and is
			// lowered again before the throw below as well as at the end.
			KBFConn.NoEvent=true;
			
			// Find current submission row to be displayed
			DataRow currRow = KBFMisc.AppWindow.SubmitRow(); 
			if ( currRow != null )
			{
				string strTxt;

				// DBNull.ToString() gives an empty string, so a null column shows an empty box,
				// and ReadData turns that empty box back into DBNull.
				strTxt = currRow["SMDOMAIN"].ToString();
				txtSMDOMAIN.Text = strTxt;
				strTxt = currRow["PID"].ToString();
				txtPID.Text = strTxt;
				strTxt = currRow["SUBDATE"].ToString();
				txtSubDate.Text = strTxt;
				strTxt = currRow["Status"].ToString(); 
				// Status is selected by value, not by display text, so it matches the combo's
				// value member.
				cmbStatus.SelectedValue = strTxt;
				strTxt = currRow["EWaitDay"].ToString();
				txtEWaitDay.Text =strTxt;
				strTxt = currRow["SubNote"].ToString();
				txtSubNote.Text =strTxt;
				strTxt = currRow["USERNAME"].ToString();
				txtUserName.Text =strTxt;
				strTxt = currRow["LastChanged"].ToString();
				txtLastChanged.Text =strTxt;

				strTxt = currRow["PubDate"].ToString();
				txtPubDate.Text =strTxt;
				strTxt = currRow["FndDate"].ToString();
				txtFndDate.Text =strTxt;
				strTxt = currRow["PageURL"].ToString();
				txtPageURL.Text =strTxt;
				strTxt = currRow["SmUnused1"].ToString();
				txtSmUnused1.Text =strTxt;
				strTxt = currRow["SmUnused2"].ToString();
				txtSmUnused2.Text =strTxt;
				strTxt = currRow["SmUnused3"].ToString();
				txtSmUnused3.Text =strTxt;
				strTxt = currRow["SmRevDate"].ToString();
				txtSmRevDate.Text =strTxt;
				strTxt = currRow["PageRank"].ToString();
				txtPageRank.Text =strTxt;
				strTxt = currRow["VisitRate"].ToString();
				txtVisitRate.Text =strTxt;
				strTxt = currRow["DownRate"].ToString();
				txtDownRate.Text =strTxt;
				strTxt = currRow["SaleRate"].ToString();
				txtSaleRate.Text =strTxt;

				strTxt = currRow["VisitTotal"].ToString();
				txtVisitTotal.Text =strTxt;
				strTxt = currRow["DownTotal"].ToString();
				txtDownTotal.Text =strTxt;
				strTxt = currRow["SaleTotal"].ToString();
				txtSaleTotal.Text =strTxt;
				strTxt = currRow["EditorVote"].ToString();
				txtEditorVote.Text =strTxt;
				strTxt = currRow["VisitorVote"].ToString();
				txtVisitorVote.Text =strTxt;
			}
			else
			{
				KBFConn.NoEvent=false;
				throw new Exception("Current submission record is empty, select a valid record to update.");
			}

			KBFConn.NoEvent=false;
		}

		/// <summary>
		/// Copies each editable control back into the row that ShowData reads, converting by column
		/// type. Fields are written one at a time, so when a conversion throws, the columns before
		/// it already hold the new values and the shared NoEvent flag is still raised.
		/// </summary>
		private void ReadData()	// Read back user input and set to data row
		{
			KBFConn.NoEvent=true;
			DataRow currRow = KBFMisc.AppWindow.SubmitRow();

			// Each assignment follows one pattern: empty text becomes DBNull.Value; otherwise the
			// text, or its converted value, is boxed to object so that both branches of the
			// conditional share a type.
			currRow["SMDOMAIN"]= (txtSMDOMAIN.Text == "" ? DBNull.Value : (object) txtSMDOMAIN.Text);
			currRow["PID"] = (txtPID.Text == "" ? DBNull.Value : (object) txtPID.Text);
			// Convert.ToDateTime parses with the current culture; unparsable text throws
			// FormatException.
			currRow["SUBDATE"] = ( txtSubDate.Text == "" ? DBNull.Value : (object) Convert.ToDateTime(txtSubDate.Text)	);
			// A missing selection or an empty value is stored as DBNull. Any other selected value
			// is stored as the object itself, without converting it to a string.
			currRow["Status"] = ( cmbStatus.SelectedValue == null || cmbStatus.SelectedValue.ToString() == "" ? DBNull.Value : cmbStatus.SelectedValue );
			// Convert.ToSingle accepts exponents, so "1e2" becomes 100f and shows as "100" when
			// ShowData reloads it.
			currRow["EWaitDay"] = ( txtEWaitDay.Text == "" ? DBNull.Value : (object) Convert.ToSingle(txtEWaitDay.Text));
			currRow["SubNote"] = ( txtSubNote.Text == "" ? DBNull.Value : (object) txtSubNote.Text);

			currRow["PubDate"] = ( txtPubDate.Text == "" ? DBNull.Value : (object) Convert.ToDateTime(txtPubDate.Text));
			currRow["FndDate"] = ( txtFndDate.Text == "" ? DBNull.Value : (object) Convert.ToDateTime(txtFndDate.Text));
			currRow["PageURL"] = ( txtPageURL.Text == "" ? DBNull.Value : (object) txtPageURL.Text);
			currRow["SmUnused1"] = ( txtSmUnused1.Text =="" ? DBNull.Value : (object) txtSmUnused1.Text);
			currRow["SmUnused2"] = ( txtSmUnused2.Text =="" ? DBNull.Value : (object) txtSmUnused2.Text);
			currRow["SmUnused3"] = ( txtSmUnused3.Text =="" ? DBNull.Value : (object) txtSmUnused3.Text);
			currRow["SmRevDate"] = ( txtSmRevDate.Text =="" ? DBNull.Value : (object) Convert.ToDateTime(txtSmRevDate.Text) );
			currRow["PageRank"] = ( txtPageRank.Text =="" ? DBNull.Value : (object) Convert.ToSingle(txtPageRank.Text));			
			currRow["VisitRate"] = ( txtVisitRate.Text == "" ? DBNull.Value : (object) Convert.ToSingle(txtVisitRate.Text));
			currRow["DownRate"] = ( txtDownRate.Text == "" ? DBNull.Value : (object) Convert.ToSingle(txtDownRate.Text));
			currRow["SaleRate"] = ( txtSaleRate.Text == "" ? DBNull.Value : (object) Convert.ToSingle(txtSaleRate.Text));

			// Totals must be whole numbers within Int32 range: "12.5" throws FormatException and
			// "3000000000" throws OverflowException.
			currRow["VisitTotal"] = ( txtVisitTotal.Text == "" ? DBNull.Value : (object) Convert.ToInt32(txtVisitTotal.Text));
			currRow["DownTotal"] = ( txtDownTotal.Text == "" ? DBNull.Value : (object) Convert.ToInt32(txtDownTotal.Text));
			currRow["SaleTotal"] = ( txtSaleTotal.Text == "" ? DBNull.Value : (object) Convert.ToInt32(txtSaleTotal.Text));
			// The two vote fields are written as text, unlike the numeric fields above.
			currRow["EditorVote"] = ( txtEditorVote.Text =="" ? DBNull.Value : (object) txtEditorVote.Text );
			currRow["VisitorVote"] = ( txtVisitorVote.Text =="" ? DBNull.Value : (object) txtVisitorVote.Text );

			KBFConn.NoEvent=false;
		}
		/// <summary>
		/// Standard form disposal: the designer components are released only on an explicit
		/// dispose, then the base form is disposed.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Form Designer support.
		/// Do not change the contents of this method
		/// with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Helper = new HelpProvider();
			tabSite = new TabControl();
			tpSub = new TabPage();
			cmbStatus = new ComboBox();
			label14 = new Label();
			txtUserName = new TextBox();
			label13 = new Label();
			txtLastChanged = new TextBox();
			label6 = new Label();
			txtSubNote = new TextBox();
			label7 = new Label();
			txtEWaitDay = new TextBox();
			label4 = new Label();
			label5 = new Label();
			txtSubDate = new TextBox();
			label3 = new Label();
			txtPID = new TextBox();
			label2 = new Label();
			txtSMDOMAIN = new TextBox();
			tpApp = new TabPage();
			groupBox1 = new GroupBox();
			label24 = new Label();
			txtSmUnused3 = new TextBox();
			label23 = new Label();
			txtSmUnused2 = new TextBox();
			label22 = new Label();
			txtSmUnused1 = new TextBox();
			label10 = new Label();
			txtPageURL = new TextBox();
			label11 = new Label();
			txtFndDate = new TextBox();
			label12 = new Label();
			txtPubDate = new TextBox();
			tpRev = new TabPage();
			label21 = new Label();
			txtVisitorVote = new TextBox();
			label18 = new Label();
			txtEditorVote = new TextBox();
			label19 = new Label();
			txtSaleTotal = new TextBox();
			label20 = new Label();
			txtDownTotal = new TextBox();
			label15 = new Label();
			txtVisitTotal = new TextBox();
			label16 = new Label();
			txtSaleRate = new TextBox();
			label17 = new Label();
			txtDownRate = new TextBox();
			label1 = new Label();
			txtVisitRate = new TextBox();
			label8 = new Label();
			txtPageRank = new TextBox();
			label9 = new Label();
			txtSmRevDate = new TextBox();
			btnOK = new Button();
			btnCancel = new Button();
			btnUndo = new Button();
			btnCheck = new Button();
			tabSite.SuspendLayout();
			tpSub.SuspendLayout();
			tpApp.SuspendLayout();
			groupBox1.SuspendLayout();
			tpRev.SuspendLayout();
			SuspendLayout();
			// 
			// tabSite
			// 
			tabSite.Controls.Add(tpSub);
			tabSite.Controls.Add(tpApp);
			tabSite.Controls.Add(tpRev);
			tabSite.Location = new System.Drawing.Point(5, 5);
			tabSite.Name = "tabSite";
			tabSite.SelectedIndex = 0;
			tabSite.Size = new System.Drawing.Size(350, 350);
			tabSite.TabIndex = 24;
			// 
			// tpSub
			// 
			tpSub.Controls.Add(cmbStatus);
			tpSub.Controls.Add(label14);
			tpSub.Controls.Add(txtUserName);
			tpSub.Controls.Add(label13);
			tpSub.Controls.Add(txtLastChanged);
			tpSub.Controls.Add(label6);
			tpSub.Controls.Add(txtSubNote);
			tpSub.Controls.Add(label7);
			tpSub.Controls.Add(txtEWaitDay);
			tpSub.Controls.Add(label4);
			tpSub.Controls.Add(label5);
			tpSub.Controls.Add(txtSubDate);
			tpSub.Controls.Add(label3);
			tpSub.Controls.Add(txtPID);
			tpSub.Controls.Add(label2);
			tpSub.Controls.Add(txtSMDOMAIN);
			tpSub.Location = new System.Drawing.Point(4, 22);
			tpSub.Name = "tpSub";
			tpSub.Size = new System.Drawing.Size(342, 324);
			tpSub.TabIndex = 0;
			tpSub.Text = "Submission";
			// 
			// cmbStatus
			// 
			cmbStatus.BackColor = System.Drawing.Color.LightCyan;
			cmbStatus.Location = new System.Drawing.Point(155, 90);
			cmbStatus.Name = "cmbStatus";
			cmbStatus.Size = new System.Drawing.Size(175, 21);
			cmbStatus.TabIndex = 33;
			// 
			// label14
			// 
			label14.Location = new System.Drawing.Point(155, 140);
			label14.Name = "label14";
			label14.Size = new System.Drawing.Size(50, 20);
			label14.TabIndex = 15;
			label14.Text = "User:";
			// 
			// txtUserName
			// 
			txtUserName.BackColor = System.Drawing.SystemColors.Control;
			txtUserName.Enabled = false;
			txtUserName.Location = new System.Drawing.Point(210, 140);
			txtUserName.Name = "txtUserName";
			txtUserName.Size = new System.Drawing.Size(120, 20);
			txtUserName.TabIndex = 14;
			txtUserName.Text = "";
			// 
			// label13
			// 
			label13.Location = new System.Drawing.Point(15, 295);
			label13.Name = "label13";
			label13.Size = new System.Drawing.Size(105, 20);
			label13.TabIndex = 13;
			label13.Text = "Last change date";
			// 
			// txtLastChanged
			// 
			txtLastChanged.BackColor = System.Drawing.SystemColors.Control;
			txtLastChanged.Enabled = false;
			txtLastChanged.Location = new System.Drawing.Point(125, 295);
			txtLastChanged.Name = "txtLastChanged";
			txtLastChanged.Size = new System.Drawing.Size(205, 20);
			txtLastChanged.TabIndex = 12;
			txtLastChanged.Text = "";
			// 
			// label6
			// 
			label6.Location = new System.Drawing.Point(15, 140);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(135, 20);
			label6.TabIndex = 11;
			label6.Text = "Submission note:";
			// 
			// txtSubNote
			// 
			txtSubNote.BackColor = System.Drawing.Color.LightCyan;
			txtSubNote.Location = new System.Drawing.Point(15, 165);
			txtSubNote.Multiline = true;
			txtSubNote.Name = "txtSubNote";
			txtSubNote.ScrollBars = ScrollBars.Vertical;
			txtSubNote.Size = new System.Drawing.Size(315, 125);
			txtSubNote.TabIndex = 10;
			txtSubNote.Text = "";
			// 
			// label7
			// 
			label7.Location = new System.Drawing.Point(15, 115);
			label7.Name = "label7";
			label7.Size = new System.Drawing.Size(135, 20);
			label7.TabIndex = 9;
			label7.Text = "Estimated wait (days):";
			// 
			// txtEWaitDay
			// 
			txtEWaitDay.BackColor = System.Drawing.Color.LightCyan;
			txtEWaitDay.Location = new System.Drawing.Point(155, 115);
			txtEWaitDay.Name = "txtEWaitDay";
			txtEWaitDay.Size = new System.Drawing.Size(175, 20);
			txtEWaitDay.TabIndex = 8;
			txtEWaitDay.Text = "";
			// 
			// label4
			// 
			label4.Location = new System.Drawing.Point(15, 90);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(135, 20);
			label4.TabIndex = 7;
			label4.Text = "Submission status:";
			// 
			// label5
			// 
			label5.Location = new System.Drawing.Point(15, 65);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(135, 20);
			label5.TabIndex = 5;
			label5.Text = "Submission date:";
			// 
			// txtSubDate
			// 
			txtSubDate.BackColor = System.Drawing.Color.LightCyan;
			txtSubDate.Location = new System.Drawing.Point(155, 65);
			txtSubDate.Name = "txtSubDate";
			txtSubDate.Size = new System.Drawing.Size(175, 20);
			txtSubDate.TabIndex = 4;
			txtSubDate.Text = "";
			// 
			// label3
			// 
			label3.Location = new System.Drawing.Point(15, 40);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(135, 20);
			label3.TabIndex = 3;
			label3.Text = "Profile ID:";
			// 
			// txtPID
			// 
			txtPID.BackColor = System.Drawing.Color.LightCyan;
			txtPID.Location = new System.Drawing.Point(155, 40);
			txtPID.Name = "txtPID";
			txtPID.Size = new System.Drawing.Size(175, 20);
			txtPID.TabIndex = 2;
			txtPID.Text = "";
			// 
			// label2
			// 
			label2.Location = new System.Drawing.Point(15, 15);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(135, 20);
			label2.TabIndex = 1;
			label2.Text = "Site domain address:";
			// 
			// txtSMDOMAIN
			// 
			txtSMDOMAIN.BackColor = System.Drawing.Color.LightCyan;
			txtSMDOMAIN.Location = new System.Drawing.Point(155, 15);
			txtSMDOMAIN.Name = "txtSMDOMAIN";
			txtSMDOMAIN.Size = new System.Drawing.Size(175, 20);
			txtSMDOMAIN.TabIndex = 0;
			txtSMDOMAIN.Text = "";
			// 
			// tpApp
			// 
			tpApp.Controls.Add(groupBox1);
			tpApp.Controls.Add(label10);
			tpApp.Controls.Add(txtPageURL);
			tpApp.Controls.Add(label11);
			tpApp.Controls.Add(txtFndDate);
			tpApp.Controls.Add(label12);
			tpApp.Controls.Add(txtPubDate);
			tpApp.Location = new System.Drawing.Point(4, 22);
			tpApp.Name = "tpApp";
			tpApp.Size = new System.Drawing.Size(342, 324);
			tpApp.TabIndex = 1;
			tpApp.Text = "Approval";
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(label24);
			groupBox1.Controls.Add(txtSmUnused3);
			groupBox1.Controls.Add(label23);
			groupBox1.Controls.Add(txtSmUnused2);
			groupBox1.Controls.Add(label22);
			groupBox1.Controls.Add(txtSmUnused1);
			groupBox1.Location = new System.Drawing.Point(5, 170);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(330, 105);
			groupBox1.TabIndex = 16;
			groupBox1.TabStop = false;
			groupBox1.Text = "Unused Fields You may Use";
			// 
			// label24
			// 
			label24.Location = new System.Drawing.Point(10, 75);
			label24.Name = "label24";
			label24.Size = new System.Drawing.Size(136, 20);
			label24.TabIndex = 17;
			label24.Text = "Unused field 3:";
			// 
			// txtSmUnused3
			// 
			txtSmUnused3.BackColor = System.Drawing.Color.LightCyan;
			txtSmUnused3.Location = new System.Drawing.Point(150, 75);
			txtSmUnused3.Name = "txtSmUnused3";
			txtSmUnused3.Size = new System.Drawing.Size(170, 20);
			txtSmUnused3.TabIndex = 16;
			txtSmUnused3.Text = "";
			// 
			// label23
			// 
			label23.Location = new System.Drawing.Point(10, 50);
			label23.Name = "label23";
			label23.Size = new System.Drawing.Size(136, 20);
			label23.TabIndex = 15;
			label23.Text = "Unused field 2:";
			// 
			// txtSmUnused2
			// 
			txtSmUnused2.BackColor = System.Drawing.Color.LightCyan;
			txtSmUnused2.Location = new System.Drawing.Point(150, 50);
			txtSmUnused2.Name = "txtSmUnused2";
			txtSmUnused2.Size = new System.Drawing.Size(170, 20);
			txtSmUnused2.TabIndex = 14;
			txtSmUnused2.Text = "";
			// 
			// label22
			// 
			label22.Location = new System.Drawing.Point(10, 25);
			label22.Name = "label22";
			label22.Size = new System.Drawing.Size(136, 20);
			label22.TabIndex = 13;
			label22.Text = "Unused field 1:";
			// 
			// txtSmUnused1
			// 
			txtSmUnused1.BackColor = System.Drawing.Color.LightCyan;
			txtSmUnused1.Location = new System.Drawing.Point(150, 25);
			txtSmUnused1.Name = "txtSmUnused1";
			txtSmUnused1.Size = new System.Drawing.Size(170, 20);
			txtSmUnused1.TabIndex = 12;
			txtSmUnused1.Text = "";
			// 
			// label10
			// 
			label10.Location = new System.Drawing.Point(15, 65);
			label10.Name = "label10";
			label10.Size = new System.Drawing.Size(216, 20);
			label10.TabIndex = 15;
			label10.Text = "Page URL on which the site is published:";
			// 
			// txtPageURL
			// 
			txtPageURL.BackColor = System.Drawing.Color.LightCyan;
			txtPageURL.Location = new System.Drawing.Point(15, 85);
			txtPageURL.Name = "txtPageURL";
			txtPageURL.Size = new System.Drawing.Size(315, 20);
			txtPageURL.TabIndex = 14;
			txtPageURL.Text = "";
			// 
			// label11
			// 
			label11.Location = new System.Drawing.Point(15, 40);
			label11.Name = "label11";
			label11.Size = new System.Drawing.Size(136, 20);
			label11.TabIndex = 13;
			label11.Text = "Found Date:";
			// 
			// txtFndDate
			// 
			txtFndDate.BackColor = System.Drawing.Color.LightCyan;
			txtFndDate.Location = new System.Drawing.Point(155, 40);
			txtFndDate.Name = "txtFndDate";
			txtFndDate.Size = new System.Drawing.Size(175, 20);
			txtFndDate.TabIndex = 12;
			txtFndDate.Text = "";
			// 
			// label12
			// 
			label12.Location = new System.Drawing.Point(15, 15);
			label12.Name = "label12";
			label12.Size = new System.Drawing.Size(136, 20);
			label12.TabIndex = 11;
			label12.Text = "Publish Date:";
			// 
			// txtPubDate
			// 
			txtPubDate.BackColor = System.Drawing.Color.LightCyan;
			txtPubDate.Location = new System.Drawing.Point(155, 15);
			txtPubDate.Name = "txtPubDate";
			txtPubDate.Size = new System.Drawing.Size(175, 20);
			txtPubDate.TabIndex = 10;
			txtPubDate.Text = "";
			// 
			// tpRev
			// 
			tpRev.Controls.Add(label21);
			tpRev.Controls.Add(txtVisitorVote);
			tpRev.Controls.Add(label18);
			tpRev.Controls.Add(txtEditorVote);
			tpRev.Controls.Add(label19);
			tpRev.Controls.Add(txtSaleTotal);
			tpRev.Controls.Add(label20);
			tpRev.Controls.Add(txtDownTotal);
			tpRev.Controls.Add(label15);
			tpRev.Controls.Add(txtVisitTotal);
			tpRev.Controls.Add(label16);
			tpRev.Controls.Add(txtSaleRate);
			tpRev.Controls.Add(label17);
			tpRev.Controls.Add(txtDownRate);
			tpRev.Controls.Add(label1);
			tpRev.Controls.Add(txtVisitRate);
			tpRev.Controls.Add(label8);
			tpRev.Controls.Add(txtPageRank);
			tpRev.Controls.Add(label9);
			tpRev.Controls.Add(txtSmRevDate);
			tpRev.Location = new System.Drawing.Point(4, 22);
			tpRev.Name = "tpRev";
			tpRev.Size = new System.Drawing.Size(342, 324);
			tpRev.TabIndex = 2;
			tpRev.Text = "Review";
			// 
			// label21
			// 
			label21.Location = new System.Drawing.Point(15, 240);
			label21.Name = "label21";
			label21.Size = new System.Drawing.Size(135, 20);
			label21.TabIndex = 35;
			label21.Text = "Visitor vote:";
			// 
			// txtVisitorVote
			// 
			txtVisitorVote.BackColor = System.Drawing.Color.LightCyan;
			txtVisitorVote.Location = new System.Drawing.Point(155, 240);
			txtVisitorVote.Name = "txtVisitorVote";
			txtVisitorVote.Size = new System.Drawing.Size(175, 20);
			txtVisitorVote.TabIndex = 34;
			txtVisitorVote.Text = "";
			// 
			// label18
			// 
			label18.Location = new System.Drawing.Point(15, 215);
			label18.Name = "label18";
			label18.Size = new System.Drawing.Size(135, 20);
			label18.TabIndex = 33;
			label18.Text = "Editor vote:";
			// 
			// txtEditorVote
			// 
			txtEditorVote.BackColor = System.Drawing.Color.LightCyan;
			txtEditorVote.Location = new System.Drawing.Point(155, 215);
			txtEditorVote.Name = "txtEditorVote";
			txtEditorVote.Size = new System.Drawing.Size(175, 20);
			txtEditorVote.TabIndex = 32;
			txtEditorVote.Text = "";
			// 
			// label19
			// 
			label19.Location = new System.Drawing.Point(15, 190);
			label19.Name = "label19";
			label19.Size = new System.Drawing.Size(135, 20);
			label19.TabIndex = 31;
			label19.Text = "Sales total:";
			// 
			// txtSaleTotal
			// 
			txtSaleTotal.BackColor = System.Drawing.Color.LightCyan;
			txtSaleTotal.Location = new System.Drawing.Point(155, 190);
			txtSaleTotal.Name = "txtSaleTotal";
			txtSaleTotal.Size = new System.Drawing.Size(175, 20);
			txtSaleTotal.TabIndex = 30;
			txtSaleTotal.Text = "";
			// 
			// label20
			// 
			label20.Location = new System.Drawing.Point(15, 165);
			label20.Name = "label20";
			label20.Size = new System.Drawing.Size(135, 20);
			label20.TabIndex = 29;
			label20.Text = "Download total:";
			// 
			// txtDownTotal
			// 
			txtDownTotal.BackColor = System.Drawing.Color.LightCyan;
			txtDownTotal.Location = new System.Drawing.Point(155, 165);
			txtDownTotal.Name = "txtDownTotal";
			txtDownTotal.Size = new System.Drawing.Size(175, 20);
			txtDownTotal.TabIndex = 28;
			txtDownTotal.Text = "";
			// 
			// label15
			// 
			label15.Location = new System.Drawing.Point(15, 140);
			label15.Name = "label15";
			label15.Size = new System.Drawing.Size(135, 20);
			label15.TabIndex = 27;
			label15.Text = "Visit total";
			// 
			// txtVisitTotal
			// 
			txtVisitTotal.BackColor = System.Drawing.Color.LightCyan;
			txtVisitTotal.Location = new System.Drawing.Point(155, 140);
			txtVisitTotal.Name = "txtVisitTotal";
			txtVisitTotal.Size = new System.Drawing.Size(175, 20);
			txtVisitTotal.TabIndex = 26;
			txtVisitTotal.Text = "";
			// 
			// label16
			// 
			label16.Location = new System.Drawing.Point(15, 115);
			label16.Name = "label16";
			label16.Size = new System.Drawing.Size(135, 20);
			label16.TabIndex = 25;
			label16.Text = "Sales rate from page:";
			// 
			// txtSaleRate
			// 
			txtSaleRate.BackColor = System.Drawing.Color.LightCyan;
			txtSaleRate.Location = new System.Drawing.Point(155, 115);
			txtSaleRate.Name = "txtSaleRate";
			txtSaleRate.Size = new System.Drawing.Size(175, 20);
			txtSaleRate.TabIndex = 24;
			txtSaleRate.Text = "";
			// 
			// label17
			// 
			label17.Location = new System.Drawing.Point(15, 90);
			label17.Name = "label17";
			label17.Size = new System.Drawing.Size(135, 20);
			label17.TabIndex = 23;
			label17.Text = "Download rate from page:";
			// 
			// txtDownRate
			// 
			txtDownRate.BackColor = System.Drawing.Color.LightCyan;
			txtDownRate.Location = new System.Drawing.Point(155, 90);
			txtDownRate.Name = "txtDownRate";
			txtDownRate.Size = new System.Drawing.Size(175, 20);
			txtDownRate.TabIndex = 22;
			txtDownRate.Text = "";
			// 
			// label1
			// 
			label1.Location = new System.Drawing.Point(15, 65);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(135, 20);
			label1.TabIndex = 21;
			label1.Text = "Visit rate of the link page:";
			// 
			// txtVisitRate
			// 
			txtVisitRate.BackColor = System.Drawing.Color.LightCyan;
			txtVisitRate.Location = new System.Drawing.Point(155, 65);
			txtVisitRate.Name = "txtVisitRate";
			txtVisitRate.Size = new System.Drawing.Size(175, 20);
			txtVisitRate.TabIndex = 20;
			txtVisitRate.Text = "";
			// 
			// label8
			// 
			label8.Location = new System.Drawing.Point(15, 40);
			label8.Name = "label8";
			label8.Size = new System.Drawing.Size(135, 20);
			label8.TabIndex = 19;
			label8.Text = "Page rank of link page:";
			// 
			// txtPageRank
			// 
			txtPageRank.BackColor = System.Drawing.Color.LightCyan;
			txtPageRank.Location = new System.Drawing.Point(155, 40);
			txtPageRank.Name = "txtPageRank";
			txtPageRank.Size = new System.Drawing.Size(175, 20);
			txtPageRank.TabIndex = 18;
			txtPageRank.Text = "";
			// 
			// label9
			// 
			label9.Location = new System.Drawing.Point(15, 15);
			label9.Name = "label9";
			label9.Size = new System.Drawing.Size(135, 20);
			label9.TabIndex = 17;
			label9.Text = "Submission review date:";
			// 
			// txtSmRevDate
			// 
			txtSmRevDate.BackColor = System.Drawing.Color.LightCyan;
			txtSmRevDate.Location = new System.Drawing.Point(155, 15);
			txtSmRevDate.Name = "txtSmRevDate";
			txtSmRevDate.Size = new System.Drawing.Size(175, 20);
			txtSmRevDate.TabIndex = 16;
			txtSmRevDate.Text = "";
			// 
			// btnOK
			// 
			btnOK.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			btnOK.FlatStyle = FlatStyle.System;
			btnOK.Location = new System.Drawing.Point(185, 360);
			btnOK.Name = "btnOK";
			btnOK.Size = new System.Drawing.Size(75, 25);
			btnOK.TabIndex = 25;
			btnOK.Text = "OK";
			btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			btnCancel.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.FlatStyle = FlatStyle.System;
			btnCancel.Location = new System.Drawing.Point(280, 360);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(70, 25);
			btnCancel.TabIndex = 26;
			btnCancel.Text = "Cancel";
			btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnUndo
			// 
			btnUndo.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			btnUndo.FlatStyle = FlatStyle.System;
			btnUndo.Location = new System.Drawing.Point(100, 360);
			btnUndo.Name = "btnUndo";
			btnUndo.Size = new System.Drawing.Size(70, 25);
			btnUndo.TabIndex = 28;
			btnUndo.Text = "Undo";
			btnUndo.Click+=new EventHandler(btnUndo_Click);
			// 
			// btnCheck
			// 
			btnCheck.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			btnCheck.FlatStyle = FlatStyle.System;
			btnCheck.Location = new System.Drawing.Point(10, 360);
			btnCheck.Name = "btnCheck";
			btnCheck.Size = new System.Drawing.Size(70, 25);
			btnCheck.TabIndex = 29;
			btnCheck.Text = "Check";
			btnCheck.Click+=new EventHandler(btnCheck_Click);
			// 
			// frmSubmission
			// 
			AcceptButton = btnOK;
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			CancelButton = btnCancel;
			ClientSize = new System.Drawing.Size(357, 391);
			Controls.Add(btnCheck);
			Controls.Add(btnUndo);
			Controls.Add(btnCancel);
			Controls.Add(btnOK);
			Controls.Add(tabSite);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			HelpButton = true;
			Helper.SetHelpKeyword(this, "start/update-submisssion-info.html");
			Helper.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmSubmission";
			Helper.SetShowHelp(this, true);
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Submission Info";
			tabSite.ResumeLayout(false);
			tpSub.ResumeLayout(false);
			tpApp.ResumeLayout(false);
			groupBox1.ResumeLayout(false);
			tpRev.ResumeLayout(false);
			ResumeLayout(false);

		}
		#endregion

		private void cmbCateg_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}


		/// <summary>
		/// The caller's ShowDialog returns OK once this handler has written the values to the row.
		/// btnOK has no DialogResult of its own: Mono raises Closing as soon as one is set, before
		/// this handler runs. A failed ReadData lowers NoEvent and closes without the flag, which
		/// undoes it.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try { ReadData(); } catch { KBFConn.NoEvent=false; this.Close(); throw; }		// only update Wnd Data, not to SMC database yet

			// Must be set before Close: the Closing handler runs inside Close and would otherwise
			// undo the values just read.
			btnClosing = true;	// the window is being closed from OK button or Cancel button, not Window cross
			DialogResult = DialogResult.OK;
			this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// The edits are reverted through the main window's undo handler before the form
			// closes, so the row goes back to its earlier values.
			KBFMisc.AppWindow.btnUndo2_Click(null,null);
			btnClosing = true;
			this.Close();
		}

		// Undo change
		private void btnUndo_Click(object sender, EventArgs e)
		{
			// After the main window reverts the row, ShowData reloads every box from it, so the
			// form matches the restored values.
			KBFMisc.AppWindow.btnUndo2_Click(null, null);
			ShowData();
		}

		/// <summary>
		/// Validates by writing the row and reading it back. A successful pass shows the values as
		/// the row now stores them, for example a page rank typed as "1e2" comes back as "100".
		/// </summary>
		private void btnCheck_Click(object sender, EventArgs e)
		{
			try
			{
				ReadData();  // only update Wnd Data, not to SMC database yet
				ShowData();
			}
			catch (Exception exc)
			{
				// Conversion errors from ReadData and the empty-row exception from ShowData both
				// end here as a message box, and the form stays open with NoEvent lowered.
				KBFConn.NoEvent=false;
				KPrompt.Inform(exc.Message.ToString(),"Submission Error");
			}
		}

		/// <summary>
		/// Runs for every close, including those started by OK and Cancel through Close.
		/// </summary>
		private void frmSubmission_Closing(object sender, CancelEventArgs e)
		{	// closing the window other than by OK or Cancel discards the changes, as Cancel does.
			if ( ! btnClosing)
                btnCancel_Click(null, null);
		}
	}
}
