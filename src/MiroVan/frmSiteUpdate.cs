/*
 * Shows a modal dialog that reads and writes the batch site-update settings kept in static fields
 * of KBFMisc. On Load, ShowData copies those statics into the checkboxes and the max-count box. OK
 * writes the choices back as separate booleans and as one bit mask, SiteUpdateFld. Cancel, and any
 * close not started by a button, clears the mask and sets SiteUpdateMax to -1.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
namespace MiroVan
{
	public class frmSiteUpdate : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set just before a button closes the form, so the Closing handler can tell a button close
		/// from a title-bar close.
		/// </summary>
		private bool btnClosing = false;
		
		private System.Windows.Forms.HelpProvider Helper;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox chkGPR;
		private System.Windows.Forms.CheckBox chkAR;
		private System.Windows.Forms.CheckBox chkGBL;
		private System.Windows.Forms.CheckBox chkSD;
		private System.Windows.Forms.CheckBox chkMBL;
		private System.Windows.Forms.CheckBox chkYBL;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.TextBox txtMax;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnFilter;
		private System.Windows.Forms.CheckBox chkStart;
		private System.Windows.Forms.CheckBox chkCDate;
		private System.Windows.Forms.CheckBox chkABL;
		private System.Windows.Forms.CheckBox chkEmail;
		private System.Windows.Forms.CheckBox chkAStatus;
		private System.Windows.Forms.Button btnCheck;
		private System.Windows.Forms.Button btnToggle;
		private System.Windows.Forms.Button btnUncheck;
		private System.Windows.Forms.CheckBox chkNull;
		private System.Windows.Forms.CheckBox chkAIP;
		private System.Windows.Forms.CheckBox chkMIP;
		private System.Windows.Forms.CheckBox chkYIP;
		private System.Windows.Forms.CheckBox chkGIP;
		private System.Windows.Forms.CheckBox chkPow;
		private System.Windows.Forms.CheckBox chkVSubmit;
		private System.Windows.Forms.CheckBox chkVSearch;
		private System.ComponentModel.Container components = null;

		public frmSiteUpdate()
		{
			InitializeComponent();
			
			// Hooked here rather than in the designer code, so every close passes through
			// frmSiteUpdate_Closing.
			this.Closing += new CancelEventHandler(frmSiteUpdate_Closing);
			Helper.HelpNamespace = KBFConn.FilePath(KBFConn.strHelp);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if( components != null )
					components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// The Checked = true defaults set here never reach the user, because frmSiteUpdate_Load
		/// overwrites every checkbox from KBFMisc.
		/// </summary>
		private void InitializeComponent()
		{
			this.Helper = new System.Windows.Forms.HelpProvider();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkVSearch = new System.Windows.Forms.CheckBox();
			this.chkVSubmit = new System.Windows.Forms.CheckBox();
			this.chkPow = new System.Windows.Forms.CheckBox();
			this.chkAIP = new System.Windows.Forms.CheckBox();
			this.chkMIP = new System.Windows.Forms.CheckBox();
			this.chkYIP = new System.Windows.Forms.CheckBox();
			this.chkGIP = new System.Windows.Forms.CheckBox();
			this.chkNull = new System.Windows.Forms.CheckBox();
			this.chkAStatus = new System.Windows.Forms.CheckBox();
			this.chkCDate = new System.Windows.Forms.CheckBox();
			this.chkEmail = new System.Windows.Forms.CheckBox();
			this.chkABL = new System.Windows.Forms.CheckBox();
			this.chkStart = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtMax = new System.Windows.Forms.TextBox();
			this.chkSD = new System.Windows.Forms.CheckBox();
			this.chkMBL = new System.Windows.Forms.CheckBox();
			this.chkYBL = new System.Windows.Forms.CheckBox();
			this.chkGBL = new System.Windows.Forms.CheckBox();
			this.chkAR = new System.Windows.Forms.CheckBox();
			this.chkGPR = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnFilter = new System.Windows.Forms.Button();
			this.btnCheck = new System.Windows.Forms.Button();
			this.btnToggle = new System.Windows.Forms.Button();
			this.btnUncheck = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// Helper
			// 
			this.Helper.SetHelpKeyword(this, "detail/batch-update-sites.html");
			this.Helper.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.Helper.SetShowHelp(this, true);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.chkVSearch);
			this.groupBox1.Controls.Add(this.chkVSubmit);
			this.groupBox1.Controls.Add(this.chkPow);
			this.groupBox1.Controls.Add(this.chkAIP);
			this.groupBox1.Controls.Add(this.chkMIP);
			this.groupBox1.Controls.Add(this.chkYIP);
			this.groupBox1.Controls.Add(this.chkGIP);
			this.groupBox1.Controls.Add(this.chkNull);
			this.groupBox1.Controls.Add(this.chkAStatus);
			this.groupBox1.Controls.Add(this.chkCDate);
			this.groupBox1.Controls.Add(this.chkEmail);
			this.groupBox1.Controls.Add(this.chkABL);
			this.groupBox1.Controls.Add(this.chkStart);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.txtMax);
			this.groupBox1.Controls.Add(this.chkSD);
			this.groupBox1.Controls.Add(this.chkMBL);
			this.groupBox1.Controls.Add(this.chkYBL);
			this.groupBox1.Controls.Add(this.chkGBL);
			this.groupBox1.Controls.Add(this.chkAR);
			this.groupBox1.Controls.Add(this.chkGPR);
			this.groupBox1.Location = new System.Drawing.Point(16, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(424, 272);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Select Fields to Update";
			// 
			// chkVSearch
			// 
			this.chkVSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkVSearch.Location = new System.Drawing.Point(288, 120);
			this.chkVSearch.Name = "chkVSearch";
			this.chkVSearch.Size = new System.Drawing.Size(128, 24);
			this.chkVSearch.TabIndex = 24;
			this.chkVSearch.Text = "Validate Search URL";
			// 
			// chkVSubmit
			// 
			this.chkVSubmit.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkVSubmit.Location = new System.Drawing.Point(288, 96);
			this.chkVSubmit.Name = "chkVSubmit";
			this.chkVSubmit.Size = new System.Drawing.Size(128, 24);
			this.chkVSubmit.TabIndex = 23;
			this.chkVSubmit.Text = "Validate Submit URL";
			// 
			// chkPow
			// 
			this.chkPow.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkPow.Location = new System.Drawing.Point(152, 96);
			this.chkPow.Name = "chkPow";
			this.chkPow.Size = new System.Drawing.Size(128, 24);
			this.chkPow.TabIndex = 22;
			this.chkPow.Text = "Powered by";
			// 
			// chkAIP
			// 
			this.chkAIP.Checked = true;
			this.chkAIP.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkAIP.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkAIP.Location = new System.Drawing.Point(16, 240);
			this.chkAIP.Name = "chkAIP";
			this.chkAIP.Size = new System.Drawing.Size(128, 24);
			this.chkAIP.TabIndex = 21;
			this.chkAIP.Text = "Alexa Indexed";
			// 
			// chkMIP
			// 
			this.chkMIP.Checked = true;
			this.chkMIP.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkMIP.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkMIP.Location = new System.Drawing.Point(16, 216);
			this.chkMIP.Name = "chkMIP";
			this.chkMIP.Size = new System.Drawing.Size(128, 24);
			this.chkMIP.TabIndex = 20;
			this.chkMIP.Text = "MSN Indexed";
			// 
			// chkYIP
			// 
			this.chkYIP.Checked = true;
			this.chkYIP.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkYIP.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkYIP.Location = new System.Drawing.Point(16, 192);
			this.chkYIP.Name = "chkYIP";
			this.chkYIP.Size = new System.Drawing.Size(128, 24);
			this.chkYIP.TabIndex = 19;
			this.chkYIP.Text = "Yahoo Indexed";
			// 
			// chkGIP
			// 
			this.chkGIP.Checked = true;
			this.chkGIP.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkGIP.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkGIP.Location = new System.Drawing.Point(16, 168);
			this.chkGIP.Name = "chkGIP";
			this.chkGIP.Size = new System.Drawing.Size(128, 24);
			this.chkGIP.TabIndex = 18;
			this.chkGIP.Text = "Google Indexed";
			// 
			// chkNull
			// 
			this.chkNull.Checked = true;
			this.chkNull.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkNull.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkNull.Location = new System.Drawing.Point(144, 240);
			this.chkNull.Name = "chkNull";
			this.chkNull.Size = new System.Drawing.Size(192, 24);
			this.chkNull.TabIndex = 17;
			this.chkNull.Text = "Update only when the Value is null";
			// 
			// chkAStatus
			// 
			this.chkAStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkAStatus.Location = new System.Drawing.Point(152, 120);
			this.chkAStatus.Name = "chkAStatus";
			this.chkAStatus.Size = new System.Drawing.Size(128, 24);
			this.chkAStatus.TabIndex = 16;
			this.chkAStatus.Text = "Active Status";
			// 
			// chkCDate
			// 
			this.chkCDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkCDate.Location = new System.Drawing.Point(152, 24);
			this.chkCDate.Name = "chkCDate";
			this.chkCDate.Size = new System.Drawing.Size(128, 24);
			this.chkCDate.TabIndex = 15;
			this.chkCDate.Text = "Domain Create Date";
			// 
			// chkEmail
			// 
			this.chkEmail.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkEmail.Location = new System.Drawing.Point(152, 48);
			this.chkEmail.Name = "chkEmail";
			this.chkEmail.Size = new System.Drawing.Size(128, 24);
			this.chkEmail.TabIndex = 14;
			this.chkEmail.Text = "Contact Email";
			// 
			// chkABL
			// 
			this.chkABL.Checked = true;
			this.chkABL.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkABL.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkABL.Location = new System.Drawing.Point(16, 144);
			this.chkABL.Name = "chkABL";
			this.chkABL.Size = new System.Drawing.Size(128, 24);
			this.chkABL.TabIndex = 13;
			this.chkABL.Text = "Alexa LinksIn";
			// 
			// chkStart
			// 
			this.chkStart.Checked = true;
			this.chkStart.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkStart.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkStart.Location = new System.Drawing.Point(144, 216);
			this.chkStart.Name = "chkStart";
			this.chkStart.Size = new System.Drawing.Size(200, 24);
			this.chkStart.TabIndex = 12;
			this.chkStart.Text = "Start from the begining of the Site list";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(288, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 48);
			this.label1.TabIndex = 7;
			this.label1.Text = "Maximum no of sites to update. Enter 0 to update all filtered sites:";
			// 
			// txtMax
			// 
			this.txtMax.BackColor = System.Drawing.Color.LightCyan;
			this.txtMax.Location = new System.Drawing.Point(288, 72);
			this.txtMax.MaxLength = 4;
			this.txtMax.Name = "txtMax";
			this.txtMax.Size = new System.Drawing.Size(72, 20);
			this.txtMax.TabIndex = 6;
			this.txtMax.Text = "20";
			// 
			// chkSD
			// 
			this.chkSD.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkSD.Location = new System.Drawing.Point(152, 72);
			this.chkSD.Name = "chkSD";
			this.chkSD.Size = new System.Drawing.Size(128, 24);
			this.chkSD.TabIndex = 5;
			this.chkSD.Text = "Site Description";
			// 
			// chkMBL
			// 
			this.chkMBL.Checked = true;
			this.chkMBL.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkMBL.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkMBL.Location = new System.Drawing.Point(16, 120);
			this.chkMBL.Name = "chkMBL";
			this.chkMBL.Size = new System.Drawing.Size(128, 24);
			this.chkMBL.TabIndex = 4;
			this.chkMBL.Text = "MSN Backlinks";
			// 
			// chkYBL
			// 
			this.chkYBL.Checked = true;
			this.chkYBL.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkYBL.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkYBL.Location = new System.Drawing.Point(16, 96);
			this.chkYBL.Name = "chkYBL";
			this.chkYBL.Size = new System.Drawing.Size(128, 24);
			this.chkYBL.TabIndex = 3;
			this.chkYBL.Text = "Yahoo Backlinks";
			// 
			// chkGBL
			// 
			this.chkGBL.Checked = true;
			this.chkGBL.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkGBL.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkGBL.Location = new System.Drawing.Point(16, 72);
			this.chkGBL.Name = "chkGBL";
			this.chkGBL.Size = new System.Drawing.Size(128, 24);
			this.chkGBL.TabIndex = 2;
			this.chkGBL.Text = "Google Backlinks";
			// 
			// chkAR
			// 
			this.chkAR.Checked = true;
			this.chkAR.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkAR.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkAR.Location = new System.Drawing.Point(16, 48);
			this.chkAR.Name = "chkAR";
			this.chkAR.Size = new System.Drawing.Size(128, 24);
			this.chkAR.TabIndex = 1;
			this.chkAR.Text = "Alexa Rank";
			// 
			// chkGPR
			// 
			this.chkGPR.Checked = true;
			this.chkGPR.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkGPR.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkGPR.Location = new System.Drawing.Point(16, 24);
			this.chkGPR.Name = "chkGPR";
			this.chkGPR.Size = new System.Drawing.Size(128, 24);
			this.chkGPR.TabIndex = 0;
			this.chkGPR.Text = "Google PageRank";
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(312, 296);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(64, 32);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(376, 296);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(64, 32);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnFilter
			// 
			this.btnFilter.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnFilter.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnFilter.Location = new System.Drawing.Point(248, 296);
			this.btnFilter.Name = "btnFilter";
			this.btnFilter.Size = new System.Drawing.Size(64, 32);
			this.btnFilter.TabIndex = 3;
			this.btnFilter.Text = "Filter...";
			this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
			// 
			// btnCheck
			// 
			this.btnCheck.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCheck.Location = new System.Drawing.Point(16, 296);
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.Size = new System.Drawing.Size(64, 32);
			this.btnCheck.TabIndex = 6;
			this.btnCheck.Text = "Check";
			this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
			// 
			// btnToggle
			// 
			this.btnToggle.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnToggle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnToggle.Location = new System.Drawing.Point(144, 296);
			this.btnToggle.Name = "btnToggle";
			this.btnToggle.Size = new System.Drawing.Size(64, 32);
			this.btnToggle.TabIndex = 5;
			this.btnToggle.Text = "Toggle";
			this.btnToggle.Click += new System.EventHandler(this.btnToggle_Click);
			// 
			// btnUncheck
			// 
			this.btnUncheck.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnUncheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnUncheck.Location = new System.Drawing.Point(80, 296);
			this.btnUncheck.Name = "btnUncheck";
			this.btnUncheck.Size = new System.Drawing.Size(64, 32);
			this.btnUncheck.TabIndex = 4;
			this.btnUncheck.Text = "Uncheck";
			this.btnUncheck.Click += new System.EventHandler(this.btnUncheck_Click);
			// 
			// frmSiteUpdate
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(450, 344);
			this.Controls.Add(this.btnCheck);
			this.Controls.Add(this.btnToggle);
			this.Controls.Add(this.btnUncheck);
			this.Controls.Add(this.btnFilter);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSiteUpdate";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Site Update";
			this.Load += new System.EventHandler(this.frmSiteUpdate_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// Each field checkbox adds its own power of two to the mask, so every field has its own
		/// bit. For example, GPR, GBL and GIP checked give 1 + 4 + 64 = 69, and all seventeen
		/// checked give 131071.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			KBFMisc.SiteUpdateFld = 0;
			KBFMisc.SiteUpdateFld = (chkGPR.Checked) ? KBFMisc.SiteUpdateFld + 1 : KBFMisc.SiteUpdateFld;
			KBFMisc.SiteUpdateFld = (chkAR.Checked)  ? KBFMisc.SiteUpdateFld + 2 : KBFMisc.SiteUpdateFld;
			KBFMisc.SiteUpdateFld = (chkGBL.Checked) ? KBFMisc.SiteUpdateFld + 4 : KBFMisc.SiteUpdateFld;
			KBFMisc.SiteUpdateFld = (chkYBL.Checked) ? KBFMisc.SiteUpdateFld + 8 : KBFMisc.SiteUpdateFld;
			KBFMisc.SiteUpdateFld = (chkMBL.Checked) ? KBFMisc.SiteUpdateFld + 16: KBFMisc.SiteUpdateFld;
			KBFMisc.SiteUpdateFld = (chkABL.Checked) ? KBFMisc.SiteUpdateFld + 32: KBFMisc.SiteUpdateFld;
			KBFMisc.SiteUpdateFld = (chkGIP.Checked) ? KBFMisc.SiteUpdateFld + 64:  KBFMisc.SiteUpdateFld;
			KBFMisc.SiteUpdateFld = (chkYIP.Checked) ? KBFMisc.SiteUpdateFld + 128: KBFMisc.SiteUpdateFld;
			KBFMisc.SiteUpdateFld = (chkMIP.Checked) ? KBFMisc.SiteUpdateFld + 256: KBFMisc.SiteUpdateFld;
			KBFMisc.SiteUpdateFld = (chkAIP.Checked) ? KBFMisc.SiteUpdateFld + 512: KBFMisc.SiteUpdateFld;
			KBFMisc.SiteUpdateFld = (chkCDate.Checked) ? KBFMisc.SiteUpdateFld + 1024: KBFMisc.SiteUpdateFld;
			KBFMisc.SiteUpdateFld = (chkEmail.Checked) ? KBFMisc.SiteUpdateFld + 2048: KBFMisc.SiteUpdateFld;
			KBFMisc.SiteUpdateFld = (chkSD.Checked) ? KBFMisc.SiteUpdateFld + 4096: KBFMisc.SiteUpdateFld;
			KBFMisc.SiteUpdateFld = (chkPow.Checked) ? KBFMisc.SiteUpdateFld + 8192: KBFMisc.SiteUpdateFld;
			KBFMisc.SiteUpdateFld = (chkAStatus.Checked) ? KBFMisc.SiteUpdateFld + 16384: KBFMisc.SiteUpdateFld;
			KBFMisc.SiteUpdateFld = (chkVSubmit.Checked) ? KBFMisc.SiteUpdateFld + 32768: KBFMisc.SiteUpdateFld;
			KBFMisc.SiteUpdateFld = (chkVSearch.Checked) ? KBFMisc.SiteUpdateFld + 65536: KBFMisc.SiteUpdateFld;
			
			// The label asks for 0 to mean all filtered sites; MaxLength limits the text to four
			// characters.
			KBFMisc.SiteUpdateMax = Convert.ToInt32(txtMax.Text);
			KBFMisc.SiteUpdateStart = chkStart.Checked;
			KBFMisc.SiteUpdateIfNull = chkNull.Checked;
			
			// These flags hold the same choices as the mask and are what ShowData reads back when
			// the dialog next opens.
			KBFMisc.updGPR = chkGPR.Checked;
			KBFMisc.updAR = chkAR.Checked;
			KBFMisc.updGBL = chkGBL.Checked;
			KBFMisc.updYBL = chkYBL.Checked;
			KBFMisc.updMBL = chkMBL.Checked;
			KBFMisc.updABL = chkABL.Checked;
			KBFMisc.updGIP = chkGIP.Checked;
			KBFMisc.updYIP = chkYIP.Checked;
			KBFMisc.updMIP = chkMIP.Checked;
			KBFMisc.updAIP = chkAIP.Checked;
			KBFMisc.updCDate = chkCDate.Checked;
			KBFMisc.updEmail = chkEmail.Checked;
			KBFMisc.updSD = chkSD.Checked;
			KBFMisc.updPow = chkPow.Checked;
			KBFMisc.updAStatus = chkAStatus.Checked;
			KBFMisc.updVSubmit = chkVSubmit.Checked;
			KBFMisc.updVSearch = chkVSearch.Checked;

			// Set before Close so the Closing handler does not run the cancel path over the values
			// just saved.
			btnClosing = true;
			this.Close();
		}
		
		/// <summary>
		/// SiteUpdateFld 0 with SiteUpdateMax -1 marks the dialog as cancelled; the upd flags and
		/// the start/null options stay as they were.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			KBFMisc.SiteUpdateFld = 0;
			KBFMisc.SiteUpdateMax = -1;

			btnClosing = true;
			// Escape also arrives here, since btnCancel is the form's CancelButton.
			this.Close();
		}

		/// <summary>
		/// A close from the title bar or the system menu leaves btnClosing false, so it is routed
		/// through the cancel path and gets the same cancelled values.
		/// </summary>
		private void frmSiteUpdate_Closing(object sender, CancelEventArgs e)
		{
			if (!btnClosing) btnCancel_Click(null, null);
		}

		/// <summary>
		/// Opens the filter dialog modally; its result is not read here.
		/// </summary>
		private void btnFilter_Click(object sender, System.EventArgs e)
		{
			frmFilter fFlt = new frmFilter();
			fFlt.ShowDialog();
			fFlt.Dispose();
		}

		private void frmSiteUpdate_Load(object sender, System.EventArgs e)
		{
			ShowData();
		}
		
		/// <summary>
		/// Restores the last saved choices, so each opening starts from what was chosen before
		/// instead of from the designer defaults.
		/// </summary>
		private void ShowData()
		{
			chkGPR.Checked = KBFMisc.updGPR;
			chkAR.Checked = KBFMisc.updAR;
			chkGBL.Checked = KBFMisc.updGBL;
			chkYBL.Checked = KBFMisc.updYBL;
			chkMBL.Checked = KBFMisc.updMBL;
			chkABL.Checked = KBFMisc.updABL;
			chkGIP.Checked = KBFMisc.updGIP;
			chkYIP.Checked = KBFMisc.updYIP;
			chkMIP.Checked = KBFMisc.updMIP;
			chkAIP.Checked = KBFMisc.updAIP;
			chkCDate.Checked = KBFMisc.updCDate;
			chkEmail.Checked = KBFMisc.updEmail;
			chkSD.Checked = KBFMisc.updSD;
			chkPow.Checked = KBFMisc.updPow;
			chkAStatus.Checked = KBFMisc.updAStatus;
			chkVSubmit.Checked = KBFMisc.updVSubmit;
			chkVSearch.Checked = KBFMisc.updVSearch;

			txtMax.Text = KBFMisc.SiteUpdateMax.ToString();
			chkStart.Checked = KBFMisc.SiteUpdateStart;
			chkNull.Checked  = KBFMisc.SiteUpdateIfNull;
		}

		/// <summary>
		/// A mode of 0 clears all seventeen field checkboxes, 1 checks them all, and any other
		/// value flips each one. chkStart and chkNull are not fields and are never changed.
		/// </summary>
		private void Check(int mode)
		{
			chkGPR.Checked = (mode == 0) ? false : ((mode == 1) ? true : (!chkGPR.Checked));
			chkAR.Checked = (mode == 0) ? false : ((mode == 1) ? true : (!chkAR.Checked));
			chkGBL.Checked = (mode == 0) ? false : ((mode == 1) ? true : (!chkGBL.Checked));
			chkYBL.Checked = (mode == 0) ? false : ((mode == 1) ? true : (!chkYBL.Checked));
			chkMBL.Checked = (mode == 0) ? false : ((mode == 1) ? true : (!chkMBL.Checked));
			chkABL.Checked = (mode == 0) ? false : ((mode == 1) ? true : (!chkABL.Checked));
			chkGIP.Checked = (mode == 0) ? false : ((mode == 1) ? true : (!chkGIP.Checked));
			chkYIP.Checked = (mode == 0) ? false : ((mode == 1) ? true : (!chkYIP.Checked));
			chkMIP.Checked = (mode == 0) ? false : ((mode == 1) ? true : (!chkMIP.Checked));
			chkAIP.Checked = (mode == 0) ? false : ((mode == 1) ? true : (!chkAIP.Checked));
			chkCDate.Checked = (mode == 0) ? false : ((mode == 1) ? true : (!chkCDate.Checked));
			chkEmail.Checked = (mode == 0) ? false : ((mode == 1) ? true : (!chkEmail.Checked));
			chkSD.Checked = (mode == 0) ? false : ((mode == 1) ? true : (!chkSD.Checked));
			chkPow.Checked = (mode == 0) ? false : ((mode == 1) ? true : (!chkPow.Checked));
			chkAStatus.Checked = (mode == 0) ? false : ((mode == 1) ? true : (!chkAStatus.Checked));
			chkVSubmit.Checked = (mode == 0) ? false : ((mode == 1) ? true : (!chkVSubmit.Checked));
			chkVSearch.Checked = (mode == 0) ? false : ((mode == 1) ? true : (!chkVSearch.Checked));
		}
		
		private void btnCheck_Click(object sender, System.EventArgs e) {
			Check(1);
		}

		private void btnUncheck_Click(object sender, System.EventArgs e) {
			Check(0);
		}

		/// <summary>
		/// Mode 2 reaches the flip branch; for example, with only GPR checked, every field except
		/// GPR ends up checked.
		/// </summary>
		private void btnToggle_Click(object sender, System.EventArgs e) {
			Check(2);
		}
	}
}
