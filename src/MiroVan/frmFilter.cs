/*
 * Edits a working copy (fTmp) of the global filter KBFConn.fCur, which is cloned when the dialog
 * opens, so the main list is untouched until Apply. Change handlers write each control's value
 * into fTmp. RefreshGUI, ShowFilters and ShowSQL copy fTmp back into the controls. The three tabs
 * match filter modes 0, 1 and 2: field filters, ad hoc SQL text, and preset rows kept in the
 * "KFilter" table of KBFConn.dataSetKFilter and shown in dgPreset. Preset actions briefly swap
 * fTmp.CurFilterID to work on the selected row, then restore it. Apply copies fTmp into fCur and
 * refills the site list only when IsFilterDue finds a change.
 */
namespace MiroVan {
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
/// <summary>
/// Summary description for frmFilter.
/// </summary>
public class frmFilter : Form {
	private HelpProvider Helper;
	private System.Windows.Forms.Label label4;
	private System.Windows.Forms.ComboBox cmbPaid;
	private System.Windows.Forms.Label label3;
	private System.Windows.Forms.ComboBox cmbReci;
	private System.Windows.Forms.Label label2;
	private System.Windows.Forms.ComboBox cmbFree;
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.ComboBox cmbCID;
	private System.Windows.Forms.TabPage tpgSQL;
	private System.Windows.Forms.Button btnCheck;
	private System.Windows.Forms.TextBox txtSubmitFilter;
	private System.Windows.Forms.Label label8;
	private System.Windows.Forms.TextBox txtSiteFilter;
	private System.Windows.Forms.Label label7;
	private System.Windows.Forms.TextBox txtOrder;
	private System.Windows.Forms.Label label6;
	private System.Windows.Forms.GroupBox gbSite;
	private System.Windows.Forms.TabControl tabFilter;
	private System.Windows.Forms.TabPage tpgFilter;
	private System.Windows.Forms.TabPage tpgPreset;
	private System.Windows.Forms.Button btnAppend;
	private System.Windows.Forms.Label label9;
	private System.Windows.Forms.ComboBox cmbIsVal;
	private System.Windows.Forms.Label label10;
	private System.Windows.Forms.ComboBox cmbIsFld;
	private System.Windows.Forms.GroupBox gbSubmit;
	private System.Windows.Forms.CheckBox chkSDateTo;
	private System.Windows.Forms.CheckBox chkSDateFrom;
	private System.Windows.Forms.Label label11;
	private System.Windows.Forms.TextBox txtUser;
	private System.Windows.Forms.DateTimePicker dtpTo;
	private System.Windows.Forms.DateTimePicker dtpFrom;
	private System.Windows.Forms.Label label5;
	private System.Windows.Forms.ComboBox cmbStatus;
	private System.Windows.Forms.GroupBox gbSort;
	private System.Windows.Forms.RadioButton rbAlexa;
	private System.Windows.Forms.RadioButton rbGPR;
	private System.Windows.Forms.RadioButton rbDomain;
	private System.Windows.Forms.RadioButton rbFWD;
	private System.Windows.Forms.GroupBox gbOrder;
	private System.Windows.Forms.RadioButton rbDesc;
	private System.Windows.Forms.RadioButton rbAsc;
	private System.Windows.Forms.GroupBox gbUse;
	private System.Windows.Forms.RadioButton rbCSQL;
	private System.Windows.Forms.RadioButton rbCFSO;
	private System.Windows.Forms.Button btnClear;
	private System.Windows.Forms.DataGrid dgPreset;
	private System.Windows.Forms.DataGridTableStyle KFilter;
	private System.Windows.Forms.DataGridTextBoxColumn FilterID;
	private System.Windows.Forms.DataGridTextBoxColumn FilterDesc;
	private System.Windows.Forms.DataGridTextBoxColumn SiteOrder;
	private System.Windows.Forms.DataGridTextBoxColumn SiteFilter;
	private System.Windows.Forms.DataGridTextBoxColumn SubmitFilter;
	private System.Windows.Forms.TextBox txtPreset;
	private System.Windows.Forms.Button btnGenerate;
	private System.Windows.Forms.Button btnEdit;
	private System.Windows.Forms.Button btnLoad;
	private System.Windows.Forms.Button btnSave;
	private System.Windows.Forms.Button btnCancel;
	private System.Windows.Forms.Button btnOK;
	private System.Windows.Forms.RadioButton rbPSQL;
	/// <summary>
	/// The instance made here is replaced in the constructor by a clone of KBFConn.fCur. Every edit
	/// in the dialog lands here and reaches fCur only through Apply.
	/// </summary>
	private KBFilter fTmp = new KBFilter();
	private System.Windows.Forms.MainMenu mainMenu1;
	private System.Windows.Forms.MenuItem mnuDefault;
	private System.Windows.Forms.MenuItem mnuSaveDefa;
	private System.Windows.Forms.MenuItem mnuLoadDefa;
	private System.Windows.Forms.ComboBox cmbProf;
	private System.Windows.Forms.Label label12;
	private System.Windows.Forms.ComboBox cmbScope;
	private System.Windows.Forms.Label label13;
	private System.Windows.Forms.CheckBox chkPScope;
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.Container components = null;

	/// <summary>
	/// Wires the value-change handlers, then takes the working copy and fills the controls. The
	/// clone must come before RefreshGUI, because RefreshGUI reads fTmp.
	/// </summary>
	public frmFilter() {
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();

		// Event handlers
		cmbStatus.SelectedValueChanged += new EventHandler(cmbStatus_SelectedValueChanged);
		cmbCID.SelectedValueChanged += new EventHandler(cmbCID_SelectedValueChanged);
		dgPreset.CurrentCellChanged += new EventHandler(dgPreset_CurrentCellChanged);

		// Init fTmp
		fTmp = KBFConn.fCur.Clone();
		RefreshGUI();
		Helper.HelpNamespace = KBFConn.FilePath(KBFConn.strHelp);
	}
	/// <summary>
	/// RefillCombo can change a combo's selection and so fire its handler, which overwrites the
	/// matching fTmp field. For that reason each value is saved in curVal before the refill, then
	/// put back into both the control and fTmp.
	/// </summary>
	void RefreshGUI() {
		// Combos
		string curVal = fTmp.CurCID;
		KBFConn.RefillCombo(cmbCID, "KSClass", "", "Class", "CID", "WHERE ID=1");
		cmbCID.SelectedValue = curVal;
		fTmp.CurCID = curVal;
		curVal = fTmp.CurFree;
		KBFConn.RefillCombo(cmbFree, "Dummy", "WHERE ID=1 OR ID=2", "ODesc", "", "X");
		cmbFree.Text = curVal;
		fTmp.CurFree = curVal;
		curVal = fTmp.CurReci;
		KBFConn.RefillCombo(cmbReci, "Dummy", "WHERE ID=1 OR ID=2", "ODesc", "", "X");
		cmbReci.Text = curVal;
		fTmp.CurReci = curVal;
		curVal = fTmp.CurPaid;
		KBFConn.RefillCombo(cmbPaid, "Dummy", "WHERE ID=1 OR ID=2", "ODesc", "", "X");
		cmbPaid.Text = curVal;
		fTmp.CurPaid = curVal;
		curVal = fTmp.CurStatus;
		KBFConn.RefillCombo(cmbStatus, "KStatus", "", "StDesc", "Status", "WHERE ID=1 OR ID=3");
		cmbStatus.SelectedValue = curVal;
		fTmp.CurStatus = curVal;
		
		// Profile and Scope combos
		curVal = fTmp.CurPID;
		KBFConn.RefillCombo(cmbProf, "KProfile", "", "PID", "", "WHERE ID=1");
		cmbProf.Text = curVal;
		fTmp.CurPID = curVal;
		curVal = fTmp.CurSCID;
		KBFConn.RefillCombo(cmbScope, "KScope", "", "Scope", "SCID", "WHERE ID=1");
		cmbScope.SelectedValue = curVal;
		fTmp.CurSCID = curVal;
		// When the profile-scope box is ticked and the profile has a scope, that scope replaces
		// the chosen one. From the constructor the box still holds its designer default
		// (unchecked), so this branch is skipped there.
		if (chkPScope.Checked  &&  KBFConn.CurPSCID != "") {
			curVal = KBFConn.CurPSCID;
			cmbScope.SelectedValue = curVal;
			fTmp.CurSCID = curVal;
		}

		// Controls
		KBFConn.RefillKFilter(dgPreset);
		// Runs after every combo is filled, so the SelectedValue assignments in ShowFilters can
		// find their items.
		ShowFilters();
		ShowSQL(false);
	}
	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing ) {
		if( disposing ) {
			if(components != null) {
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
	private void InitializeComponent() {
            this.Helper = new System.Windows.Forms.HelpProvider();
            this.tabFilter = new System.Windows.Forms.TabControl();
            this.tpgFilter = new System.Windows.Forms.TabPage();
            this.chkPScope = new System.Windows.Forms.CheckBox();
            this.cmbScope = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cmbProf = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.gbOrder = new System.Windows.Forms.GroupBox();
            this.rbDesc = new System.Windows.Forms.RadioButton();
            this.rbAsc = new System.Windows.Forms.RadioButton();
            this.gbSort = new System.Windows.Forms.GroupBox();
            this.rbAlexa = new System.Windows.Forms.RadioButton();
            this.rbGPR = new System.Windows.Forms.RadioButton();
            this.rbDomain = new System.Windows.Forms.RadioButton();
            this.rbFWD = new System.Windows.Forms.RadioButton();
            this.gbSubmit = new System.Windows.Forms.GroupBox();
            this.chkSDateTo = new System.Windows.Forms.CheckBox();
            this.chkSDateFrom = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbStatus = new System.Windows.Forms.ComboBox();
            this.gbSite = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbPaid = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbReci = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbFree = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbCID = new System.Windows.Forms.ComboBox();
            this.tpgSQL = new System.Windows.Forms.TabPage();
            this.txtSubmitFilter = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtSiteFilter = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtOrder = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbIsFld = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbIsVal = new System.Windows.Forms.ComboBox();
            this.btnAppend = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.tpgPreset = new System.Windows.Forms.TabPage();
            this.txtPreset = new System.Windows.Forms.TextBox();
            this.dgPreset = new System.Windows.Forms.DataGrid();
            this.KFilter = new System.Windows.Forms.DataGridTableStyle();
            this.FilterID = new System.Windows.Forms.DataGridTextBoxColumn();
            this.FilterDesc = new System.Windows.Forms.DataGridTextBoxColumn();
            this.SiteOrder = new System.Windows.Forms.DataGridTextBoxColumn();
            this.SiteFilter = new System.Windows.Forms.DataGridTextBoxColumn();
            this.SubmitFilter = new System.Windows.Forms.DataGridTextBoxColumn();
            this.btnCheck = new System.Windows.Forms.Button();
            this.btnGenerate = new System.Windows.Forms.Button();
            this.btnLoad = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.gbUse = new System.Windows.Forms.GroupBox();
            this.rbPSQL = new System.Windows.Forms.RadioButton();
            this.rbCSQL = new System.Windows.Forms.RadioButton();
            this.rbCFSO = new System.Windows.Forms.RadioButton();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mnuDefault = new System.Windows.Forms.MenuItem();
            this.mnuSaveDefa = new System.Windows.Forms.MenuItem();
            this.mnuLoadDefa = new System.Windows.Forms.MenuItem();
            this.tabFilter.SuspendLayout();
            this.tpgFilter.SuspendLayout();
            this.gbOrder.SuspendLayout();
            this.gbSort.SuspendLayout();
            this.gbSubmit.SuspendLayout();
            this.gbSite.SuspendLayout();
            this.tpgSQL.SuspendLayout();
            this.tpgPreset.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgPreset)).BeginInit();
            this.gbUse.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabFilter
            // 
            this.tabFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabFilter.Controls.Add(this.tpgFilter);
            this.tabFilter.Controls.Add(this.tpgSQL);
            this.tabFilter.Controls.Add(this.tpgPreset);
            this.tabFilter.Location = new System.Drawing.Point(0, 0);
            this.tabFilter.Name = "tabFilter";
            this.tabFilter.SelectedIndex = 0;
            this.tabFilter.Size = new System.Drawing.Size(350, 354);
            this.tabFilter.TabIndex = 13;
            this.tabFilter.SelectedIndexChanged += new System.EventHandler(this.tabFilter_SelectedIndexChanged);
            // 
            // tpgFilter
            // 
            this.tpgFilter.Controls.Add(this.chkPScope);
            this.tpgFilter.Controls.Add(this.cmbScope);
            this.tpgFilter.Controls.Add(this.label13);
            this.tpgFilter.Controls.Add(this.cmbProf);
            this.tpgFilter.Controls.Add(this.label12);
            this.tpgFilter.Controls.Add(this.gbOrder);
            this.tpgFilter.Controls.Add(this.gbSort);
            this.tpgFilter.Controls.Add(this.gbSubmit);
            this.tpgFilter.Controls.Add(this.gbSite);
            this.tpgFilter.Location = new System.Drawing.Point(4, 22);
            this.tpgFilter.Name = "tpgFilter";
            this.tpgFilter.Size = new System.Drawing.Size(342, 328);
            this.tpgFilter.TabIndex = 1;
            this.tpgFilter.Text = "Filter && Sort";
            this.tpgFilter.Visible = false;
            // 
            // chkPScope
            // 
            this.chkPScope.Cursor = System.Windows.Forms.Cursors.Default;
            this.chkPScope.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkPScope.Location = new System.Drawing.Point(10, 295);
            this.chkPScope.Name = "chkPScope";
            this.chkPScope.Size = new System.Drawing.Size(160, 20);
            this.chkPScope.TabIndex = 38;
            this.chkPScope.Text = "Active Profile Scope";
            this.chkPScope.CheckedChanged += new System.EventHandler(this.chkPScope_CheckedChanged);
            // 
            // cmbScope
            // 
            this.cmbScope.BackColor = System.Drawing.Color.LightCyan;
            this.cmbScope.Location = new System.Drawing.Point(175, 295);
            this.cmbScope.MaxDropDownItems = 16;
            this.cmbScope.Name = "cmbScope";
            this.cmbScope.Size = new System.Drawing.Size(160, 21);
            this.cmbScope.TabIndex = 36;
            this.cmbScope.Text = "(Any)";
            this.cmbScope.SelectedIndexChanged += new System.EventHandler(this.cmbScope_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(175, 280);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(160, 20);
            this.label13.TabIndex = 37;
            this.label13.Text = "Scope:";
            // 
            // cmbProf
            // 
            this.cmbProf.BackColor = System.Drawing.Color.LightCyan;
            this.cmbProf.Location = new System.Drawing.Point(175, 255);
            this.cmbProf.MaxDropDownItems = 16;
            this.cmbProf.Name = "cmbProf";
            this.cmbProf.Size = new System.Drawing.Size(160, 21);
            this.cmbProf.TabIndex = 34;
            this.cmbProf.Text = "(Any)";
            this.cmbProf.SelectedIndexChanged += new System.EventHandler(this.cmbProf_SelectedIndexChanged);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(175, 240);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(160, 20);
            this.label12.TabIndex = 35;
            this.label12.Text = "Profile:";
            // 
            // gbOrder
            // 
            this.gbOrder.Controls.Add(this.rbDesc);
            this.gbOrder.Controls.Add(this.rbAsc);
            this.gbOrder.Location = new System.Drawing.Point(175, 175);
            this.gbOrder.Name = "gbOrder";
            this.gbOrder.Size = new System.Drawing.Size(165, 60);
            this.gbOrder.TabIndex = 4;
            this.gbOrder.TabStop = false;
            this.gbOrder.Text = "Sort Order";
            // 
            // rbDesc
            // 
            this.rbDesc.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbDesc.Location = new System.Drawing.Point(10, 35);
            this.rbDesc.Name = "rbDesc";
            this.rbDesc.Size = new System.Drawing.Size(145, 20);
            this.rbDesc.TabIndex = 14;
            this.rbDesc.Text = "Descending";
            this.rbDesc.CheckedChanged += new System.EventHandler(this.rbDesc_CheckedChanged);
            // 
            // rbAsc
            // 
            this.rbAsc.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbAsc.Location = new System.Drawing.Point(10, 15);
            this.rbAsc.Name = "rbAsc";
            this.rbAsc.Size = new System.Drawing.Size(145, 20);
            this.rbAsc.TabIndex = 13;
            this.rbAsc.Text = "Ascending";
            this.rbAsc.CheckedChanged += new System.EventHandler(this.rbAsc_CheckedChanged);
            // 
            // gbSort
            // 
            this.gbSort.Controls.Add(this.rbAlexa);
            this.gbSort.Controls.Add(this.rbGPR);
            this.gbSort.Controls.Add(this.rbDomain);
            this.gbSort.Controls.Add(this.rbFWD);
            this.gbSort.Location = new System.Drawing.Point(5, 175);
            this.gbSort.Name = "gbSort";
            this.gbSort.Size = new System.Drawing.Size(163, 100);
            this.gbSort.TabIndex = 3;
            this.gbSort.TabStop = false;
            this.gbSort.Text = "Sort by";
            // 
            // rbAlexa
            // 
            this.rbAlexa.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbAlexa.Location = new System.Drawing.Point(10, 55);
            this.rbAlexa.Name = "rbAlexa";
            this.rbAlexa.Size = new System.Drawing.Size(145, 20);
            this.rbAlexa.TabIndex = 11;
            this.rbAlexa.Text = "Alexa Rank";
            this.rbAlexa.CheckedChanged += new System.EventHandler(this.rbAlexa_CheckedChanged);
            // 
            // rbGPR
            // 
            this.rbGPR.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbGPR.Location = new System.Drawing.Point(10, 35);
            this.rbGPR.Name = "rbGPR";
            this.rbGPR.Size = new System.Drawing.Size(145, 20);
            this.rbGPR.TabIndex = 10;
            this.rbGPR.Text = "Google PR";
            this.rbGPR.CheckedChanged += new System.EventHandler(this.rbGPR_CheckedChanged);
            // 
            // rbDomain
            // 
            this.rbDomain.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbDomain.Location = new System.Drawing.Point(10, 15);
            this.rbDomain.Name = "rbDomain";
            this.rbDomain.Size = new System.Drawing.Size(145, 20);
            this.rbDomain.TabIndex = 9;
            this.rbDomain.Text = "Site Address";
            this.rbDomain.CheckedChanged += new System.EventHandler(this.rbDomain_CheckedChanged);
            // 
            // rbFWD
            // 
            this.rbFWD.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbFWD.Location = new System.Drawing.Point(10, 75);
            this.rbFWD.Name = "rbFWD";
            this.rbFWD.Size = new System.Drawing.Size(145, 20);
            this.rbFWD.TabIndex = 12;
            this.rbFWD.Text = "Free Waiting";
            this.rbFWD.CheckedChanged += new System.EventHandler(this.rbFWD_CheckedChanged);
            // 
            // gbSubmit
            // 
            this.gbSubmit.Controls.Add(this.chkSDateTo);
            this.gbSubmit.Controls.Add(this.chkSDateFrom);
            this.gbSubmit.Controls.Add(this.label11);
            this.gbSubmit.Controls.Add(this.txtUser);
            this.gbSubmit.Controls.Add(this.dtpTo);
            this.gbSubmit.Controls.Add(this.dtpFrom);
            this.gbSubmit.Controls.Add(this.label5);
            this.gbSubmit.Controls.Add(this.cmbStatus);
            this.gbSubmit.Location = new System.Drawing.Point(175, 0);
            this.gbSubmit.Name = "gbSubmit";
            this.gbSubmit.Size = new System.Drawing.Size(165, 175);
            this.gbSubmit.TabIndex = 2;
            this.gbSubmit.TabStop = false;
            this.gbSubmit.Text = "Submit Filter";
            // 
            // chkSDateTo
            // 
            this.chkSDateTo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkSDateTo.Location = new System.Drawing.Point(10, 95);
            this.chkSDateTo.Name = "chkSDateTo";
            this.chkSDateTo.Size = new System.Drawing.Size(145, 15);
            this.chkSDateTo.TabIndex = 27;
            this.chkSDateTo.Text = "Submission Date To";
            this.chkSDateTo.CheckedChanged += new System.EventHandler(this.chkSDateTo_CheckedChanged);
            // 
            // chkSDateFrom
            // 
            this.chkSDateFrom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkSDateFrom.Location = new System.Drawing.Point(10, 55);
            this.chkSDateFrom.Name = "chkSDateFrom";
            this.chkSDateFrom.Size = new System.Drawing.Size(145, 15);
            this.chkSDateFrom.TabIndex = 26;
            this.chkSDateFrom.Text = "Submission Date From";
            this.chkSDateFrom.CheckedChanged += new System.EventHandler(this.chkSDateFrom_CheckedChanged);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(10, 130);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(145, 15);
            this.label11.TabIndex = 25;
            this.label11.Text = "Submitted by:";
            // 
            // txtUser
            // 
            this.txtUser.BackColor = System.Drawing.Color.LightCyan;
            this.txtUser.Location = new System.Drawing.Point(10, 145);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(145, 20);
            this.txtUser.TabIndex = 8;
            this.txtUser.Text = "";
            this.txtUser.TextChanged += new System.EventHandler(this.txtUser_TextChanged);
            // 
            // dtpTo
            // 
            this.dtpTo.CalendarMonthBackground = System.Drawing.Color.LightCyan;
            this.dtpTo.Enabled = false;
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpTo.Location = new System.Drawing.Point(10, 110);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(145, 20);
            this.dtpTo.TabIndex = 7;
            this.dtpTo.ValueChanged += new System.EventHandler(this.dtpTo_ValueChanged);
            // 
            // dtpFrom
            // 
            this.dtpFrom.CalendarMonthBackground = System.Drawing.Color.LightCyan;
            this.dtpFrom.Enabled = false;
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFrom.Location = new System.Drawing.Point(10, 70);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(145, 20);
            this.dtpFrom.TabIndex = 6;
            this.dtpFrom.ValueChanged += new System.EventHandler(this.dtpFrom_ValueChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(10, 15);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(140, 15);
            this.label5.TabIndex = 21;
            this.label5.Text = "Submission Status:";
            // 
            // cmbStatus
            // 
            this.cmbStatus.BackColor = System.Drawing.Color.LightCyan;
            this.cmbStatus.Location = new System.Drawing.Point(10, 30);
            this.cmbStatus.MaxDropDownItems = 16;
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new System.Drawing.Size(145, 21);
            this.cmbStatus.TabIndex = 5;
            this.cmbStatus.Text = "(Any)";
            // 
            // gbSite
            // 
            this.gbSite.Controls.Add(this.label4);
            this.gbSite.Controls.Add(this.cmbPaid);
            this.gbSite.Controls.Add(this.label3);
            this.gbSite.Controls.Add(this.cmbReci);
            this.gbSite.Controls.Add(this.label2);
            this.gbSite.Controls.Add(this.cmbFree);
            this.gbSite.Controls.Add(this.label1);
            this.gbSite.Controls.Add(this.cmbCID);
            this.gbSite.Location = new System.Drawing.Point(5, 0);
            this.gbSite.Name = "gbSite";
            this.gbSite.Size = new System.Drawing.Size(163, 175);
            this.gbSite.TabIndex = 1;
            this.gbSite.TabStop = false;
            this.gbSite.Text = "Site Filter";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(10, 130);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(140, 15);
            this.label4.TabIndex = 8;
            this.label4.Text = "Paid Submission:";
            // 
            // cmbPaid
            // 
            this.cmbPaid.BackColor = System.Drawing.Color.LightCyan;
            this.cmbPaid.Location = new System.Drawing.Point(10, 145);
            this.cmbPaid.MaxDropDownItems = 16;
            this.cmbPaid.Name = "cmbPaid";
            this.cmbPaid.Size = new System.Drawing.Size(145, 21);
            this.cmbPaid.TabIndex = 4;
            this.cmbPaid.Text = "(Any)";
            this.cmbPaid.SelectedIndexChanged += new System.EventHandler(this.cmbPaid_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(10, 95);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(140, 15);
            this.label3.TabIndex = 6;
            this.label3.Text = "Reciprocal Submission:";
            // 
            // cmbReci
            // 
            this.cmbReci.BackColor = System.Drawing.Color.LightCyan;
            this.cmbReci.Location = new System.Drawing.Point(10, 110);
            this.cmbReci.MaxDropDownItems = 16;
            this.cmbReci.Name = "cmbReci";
            this.cmbReci.Size = new System.Drawing.Size(145, 21);
            this.cmbReci.TabIndex = 3;
            this.cmbReci.Text = "(Any)";
            this.cmbReci.SelectedIndexChanged += new System.EventHandler(this.cmbReci_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(10, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(140, 15);
            this.label2.TabIndex = 4;
            this.label2.Text = "Free Submission:";
            // 
            // cmbFree
            // 
            this.cmbFree.BackColor = System.Drawing.Color.LightCyan;
            this.cmbFree.Location = new System.Drawing.Point(10, 70);
            this.cmbFree.MaxDropDownItems = 16;
            this.cmbFree.Name = "cmbFree";
            this.cmbFree.Size = new System.Drawing.Size(145, 21);
            this.cmbFree.TabIndex = 2;
            this.cmbFree.Text = "(Any)";
            this.cmbFree.SelectedIndexChanged += new System.EventHandler(this.cmbFree_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(140, 15);
            this.label1.TabIndex = 2;
            this.label1.Text = "Site Category:";
            // 
            // cmbCID
            // 
            this.cmbCID.BackColor = System.Drawing.Color.LightCyan;
            this.cmbCID.Location = new System.Drawing.Point(10, 30);
            this.cmbCID.MaxDropDownItems = 16;
            this.cmbCID.Name = "cmbCID";
            this.cmbCID.Size = new System.Drawing.Size(145, 21);
            this.cmbCID.TabIndex = 1;
            this.cmbCID.Text = "(Any)";
            // 
            // tpgSQL
            // 
            this.tpgSQL.Controls.Add(this.txtSubmitFilter);
            this.tpgSQL.Controls.Add(this.label8);
            this.tpgSQL.Controls.Add(this.txtSiteFilter);
            this.tpgSQL.Controls.Add(this.label7);
            this.tpgSQL.Controls.Add(this.txtOrder);
            this.tpgSQL.Controls.Add(this.label6);
            this.tpgSQL.Controls.Add(this.label10);
            this.tpgSQL.Controls.Add(this.cmbIsFld);
            this.tpgSQL.Controls.Add(this.label9);
            this.tpgSQL.Controls.Add(this.cmbIsVal);
            this.tpgSQL.Controls.Add(this.btnAppend);
            this.tpgSQL.Controls.Add(this.btnEdit);
            this.tpgSQL.Location = new System.Drawing.Point(4, 22);
            this.tpgSQL.Name = "tpgSQL";
            this.tpgSQL.Size = new System.Drawing.Size(342, 328);
            this.tpgSQL.TabIndex = 2;
            this.tpgSQL.Text = "Adhoc SQL";
            this.tpgSQL.Visible = false;
            // 
            // txtSubmitFilter
            // 
            this.txtSubmitFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSubmitFilter.BackColor = System.Drawing.Color.LightCyan;
            this.txtSubmitFilter.Location = new System.Drawing.Point(5, 240);
            this.txtSubmitFilter.Multiline = true;
            this.txtSubmitFilter.Name = "txtSubmitFilter";
            this.txtSubmitFilter.ReadOnly = true;
            this.txtSubmitFilter.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSubmitFilter.Size = new System.Drawing.Size(335, 85);
            this.txtSubmitFilter.TabIndex = 5;
            this.txtSubmitFilter.Text = "";
            this.txtSubmitFilter.TextChanged += new System.EventHandler(this.txtSubmitFilter_TextChanged);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(5, 225);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(152, 16);
            this.label8.TabIndex = 4;
            this.label8.Text = "Submission Filter:";
            // 
            // txtSiteFilter
            // 
            this.txtSiteFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSiteFilter.BackColor = System.Drawing.Color.LightCyan;
            this.txtSiteFilter.Location = new System.Drawing.Point(5, 135);
            this.txtSiteFilter.Multiline = true;
            this.txtSiteFilter.Name = "txtSiteFilter";
            this.txtSiteFilter.ReadOnly = true;
            this.txtSiteFilter.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSiteFilter.Size = new System.Drawing.Size(335, 85);
            this.txtSiteFilter.TabIndex = 4;
            this.txtSiteFilter.Text = "";
            this.txtSiteFilter.TextChanged += new System.EventHandler(this.txtSiteFilter_TextChanged);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(5, 120);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(152, 16);
            this.label7.TabIndex = 2;
            this.label7.Text = "Site Filter:";
            // 
            // txtOrder
            // 
            this.txtOrder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOrder.BackColor = System.Drawing.Color.LightCyan;
            this.txtOrder.Location = new System.Drawing.Point(165, 20);
            this.txtOrder.Multiline = true;
            this.txtOrder.Name = "txtOrder";
            this.txtOrder.ReadOnly = true;
            this.txtOrder.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtOrder.Size = new System.Drawing.Size(175, 95);
            this.txtOrder.TabIndex = 3;
            this.txtOrder.Text = "";
            this.txtOrder.TextChanged += new System.EventHandler(this.txtOrder_TextChanged);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(170, 5);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(152, 16);
            this.label6.TabIndex = 0;
            this.label6.Text = "Order by:";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(5, 5);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(140, 15);
            this.label10.TabIndex = 12;
            this.label10.Text = "Choose Field:";
            // 
            // cmbIsFld
            // 
            this.cmbIsFld.BackColor = System.Drawing.Color.LightCyan;
            this.cmbIsFld.Items.AddRange(new object[] {
                "IsFreeSub",
                "IsReciSub",
                "IsPaidSub",
                "IsEmailSub",
                "IsRegReqd",
                "IsUidReqd",
                "IsPwdReqd",
                "IsCodeReqd",
                "IsFreeMulti",
                "IsFreeDeep",
                "IsEnglish",
                "IsInactive",
                "IsProblem",
                "IsExcluded",
                "IsConfReqd",
                "IsNotifyAccept",
                "IsFreeDirect",
                "IsPRPassing",
                "IsVisitCounter",
                "IsDownCounter",
                "IsEditorVote",
                "IsVisitorVote",
                "IsLocalDL",
                "IsPadSup",
                "IsAutoSub"});
            this.cmbIsFld.Location = new System.Drawing.Point(5, 20);
            this.cmbIsFld.MaxDropDownItems = 16;
            this.cmbIsFld.Name = "cmbIsFld";
            this.cmbIsFld.Size = new System.Drawing.Size(145, 21);
            this.cmbIsFld.TabIndex = 1;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(5, 45);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(140, 15);
            this.label9.TabIndex = 14;
            this.label9.Text = "Choose Value:";
            // 
            // cmbIsVal
            // 
            this.cmbIsVal.BackColor = System.Drawing.Color.LightCyan;
            this.cmbIsVal.Items.AddRange(new object[] {
                "(Any)",
                "(Known)",
                "(Unknown)",
                "Confirmed No",
                "Confirmed Yes",
                "Possibly No",
                "Possibly Yes"});
            this.cmbIsVal.Location = new System.Drawing.Point(5, 60);
            this.cmbIsVal.MaxDropDownItems = 16;
            this.cmbIsVal.Name = "cmbIsVal";
            this.cmbIsVal.Size = new System.Drawing.Size(145, 21);
            this.cmbIsVal.TabIndex = 2;
            this.cmbIsVal.Text = "(Any)";
            // 
            // btnAppend
            // 
            this.btnAppend.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnAppend.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAppend.Location = new System.Drawing.Point(5, 90);
            this.btnAppend.Name = "btnAppend";
            this.btnAppend.Size = new System.Drawing.Size(70, 25);
            this.btnAppend.TabIndex = 6;
            this.btnAppend.Text = "Append";
            this.btnAppend.Click += new System.EventHandler(this.btnAppend_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEdit.Location = new System.Drawing.Point(80, 90);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(70, 25);
            this.btnEdit.TabIndex = 8;
            this.btnEdit.Text = "Edit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // tpgPreset
            // 
            this.tpgPreset.Controls.Add(this.txtPreset);
            this.tpgPreset.Controls.Add(this.dgPreset);
            this.tpgPreset.Location = new System.Drawing.Point(4, 22);
            this.tpgPreset.Name = "tpgPreset";
            this.tpgPreset.Size = new System.Drawing.Size(342, 328);
            this.tpgPreset.TabIndex = 4;
            this.tpgPreset.Text = "Preset SQL";
            // 
            // txtPreset
            // 
            this.txtPreset.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPreset.BackColor = System.Drawing.SystemColors.Control;
            this.txtPreset.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtPreset.Location = new System.Drawing.Point(2, 240);
            this.txtPreset.Multiline = true;
            this.txtPreset.Name = "txtPreset";
            this.txtPreset.ReadOnly = true;
            this.txtPreset.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtPreset.Size = new System.Drawing.Size(338, 85);
            this.txtPreset.TabIndex = 1;
            this.txtPreset.Text = "";
            // 
            // dgPreset
            // 
            this.dgPreset.AllowSorting = false;
            this.dgPreset.AlternatingBackColor = System.Drawing.Color.LightCyan;
            this.dgPreset.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgPreset.BackColor = System.Drawing.Color.LightCyan;
            this.dgPreset.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgPreset.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgPreset.CaptionBackColor = System.Drawing.Color.Teal;
            this.dgPreset.CaptionFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dgPreset.CaptionForeColor = System.Drawing.Color.White;
            this.dgPreset.CaptionText = "Site Filters";
            this.dgPreset.DataMember = "";
            this.dgPreset.FlatMode = true;
            this.dgPreset.Font = new System.Drawing.Font("Tahoma", 8F);
            this.dgPreset.ForeColor = System.Drawing.Color.Black;
            this.dgPreset.GridLineColor = System.Drawing.Color.RoyalBlue;
            this.dgPreset.HeaderBackColor = System.Drawing.Color.Black;
            this.dgPreset.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.dgPreset.HeaderForeColor = System.Drawing.Color.White;
            this.dgPreset.LinkColor = System.Drawing.Color.Teal;
            this.dgPreset.Location = new System.Drawing.Point(2, 3);
            this.dgPreset.Name = "dgPreset";
            this.dgPreset.ParentRowsBackColor = System.Drawing.Color.LightCyan;
            this.dgPreset.ParentRowsForeColor = System.Drawing.Color.MidnightBlue;
            this.dgPreset.PreferredRowHeight = 55;
            this.dgPreset.SelectionBackColor = System.Drawing.Color.Teal;
            this.dgPreset.SelectionForeColor = System.Drawing.Color.PaleGreen;
            this.dgPreset.Size = new System.Drawing.Size(338, 235);
            this.dgPreset.TabIndex = 0;
            this.dgPreset.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
                this.KFilter});
            // 
            // KFilter
            // 
            this.KFilter.AlternatingBackColor = System.Drawing.Color.LemonChiffon;
            this.KFilter.BackColor = System.Drawing.Color.LightCyan;
            this.KFilter.DataGrid = this.dgPreset;
            this.KFilter.ForeColor = System.Drawing.Color.Black;
            this.KFilter.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
                this.FilterID,
                this.FilterDesc,
                this.SiteOrder,
                this.SiteFilter,
                this.SubmitFilter});
            this.KFilter.GridLineColor = System.Drawing.Color.RoyalBlue;
            this.KFilter.HeaderBackColor = System.Drawing.Color.Black;
            this.KFilter.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.KFilter.HeaderForeColor = System.Drawing.Color.White;
            this.KFilter.LinkColor = System.Drawing.Color.Teal;
            this.KFilter.MappingName = "KFilter";
            this.KFilter.PreferredRowHeight = 55;
            this.KFilter.SelectionBackColor = System.Drawing.Color.Teal;
            this.KFilter.SelectionForeColor = System.Drawing.Color.White;
            // 
            // FilterID
            // 
            this.FilterID.Format = "";
            this.FilterID.FormatInfo = null;
            this.FilterID.HeaderText = "FILTERID";
            this.FilterID.MappingName = "FILTERID";
            this.FilterID.Width = 75;
            // 
            // FilterDesc
            // 
            this.FilterDesc.Format = "";
            this.FilterDesc.FormatInfo = null;
            this.FilterDesc.HeaderText = "FilterDesc";
            this.FilterDesc.MappingName = "FilterDesc";
            this.FilterDesc.Width = 225;
            // 
            // SiteOrder
            // 
            this.SiteOrder.Format = "";
            this.SiteOrder.FormatInfo = null;
            this.SiteOrder.HeaderText = "SiteOrder";
            this.SiteOrder.MappingName = "SiteOrder";
            this.SiteOrder.Width = 150;
            // 
            // SiteFilter
            // 
            this.SiteFilter.Format = "";
            this.SiteFilter.FormatInfo = null;
            this.SiteFilter.HeaderText = "SiteFilter";
            this.SiteFilter.MappingName = "SiteFilter";
            this.SiteFilter.Width = 250;
            // 
            // SubmitFilter
            // 
            this.SubmitFilter.Format = "";
            this.SubmitFilter.FormatInfo = null;
            this.SubmitFilter.HeaderText = "SubmitFilter";
            this.SubmitFilter.MappingName = "SubmitFilter";
            this.SubmitFilter.Width = 250;
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnCheck.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCheck.Location = new System.Drawing.Point(355, 235);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(105, 25);
            this.btnCheck.TabIndex = 25;
            this.btnCheck.Text = "Count";
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnGenerate
            // 
            this.btnGenerate.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnGenerate.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnGenerate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnGenerate.Location = new System.Drawing.Point(355, 50);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Size = new System.Drawing.Size(105, 25);
            this.btnGenerate.TabIndex = 19;
            this.btnGenerate.Text = "Generate Filter";
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            // 
            // btnLoad
            // 
            this.btnLoad.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnLoad.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnLoad.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnLoad.Location = new System.Drawing.Point(355, 110);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(105, 25);
            this.btnLoad.TabIndex = 21;
            this.btnLoad.Text = "Load Preset";
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnSave.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(355, 80);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(105, 25);
            this.btnSave.TabIndex = 20;
            this.btnSave.Text = "Save Preset";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnOK.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(355, 280);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(105, 25);
            this.btnOK.TabIndex = 26;
            this.btnOK.Text = "Apply";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // gbUse
            // 
            this.gbUse.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.gbUse.Controls.Add(this.rbPSQL);
            this.gbUse.Controls.Add(this.rbCSQL);
            this.gbUse.Controls.Add(this.rbCFSO);
            this.gbUse.Location = new System.Drawing.Point(355, 150);
            this.gbUse.Name = "gbUse";
            this.gbUse.Size = new System.Drawing.Size(105, 80);
            this.gbUse.TabIndex = 16;
            this.gbUse.TabStop = false;
            this.gbUse.Text = "Active Filter";
            // 
            // rbPSQL
            // 
            this.rbPSQL.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbPSQL.Location = new System.Drawing.Point(10, 55);
            this.rbPSQL.Name = "rbPSQL";
            this.rbPSQL.Size = new System.Drawing.Size(90, 20);
            this.rbPSQL.TabIndex = 24;
            this.rbPSQL.Text = "Preset SQL";
            this.rbPSQL.CheckedChanged += new System.EventHandler(this.rbPSQL_CheckedChanged);
            // 
            // rbCSQL
            // 
            this.rbCSQL.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbCSQL.Location = new System.Drawing.Point(10, 35);
            this.rbCSQL.Name = "rbCSQL";
            this.rbCSQL.Size = new System.Drawing.Size(90, 20);
            this.rbCSQL.TabIndex = 23;
            this.rbCSQL.Text = "Adhoc SQL";
            this.rbCSQL.CheckedChanged += new System.EventHandler(this.rbCSQL_CheckedChanged);
            // 
            // rbCFSO
            // 
            this.rbCFSO.Checked = true;
            this.rbCFSO.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbCFSO.Location = new System.Drawing.Point(10, 15);
            this.rbCFSO.Name = "rbCFSO";
            this.rbCFSO.Size = new System.Drawing.Size(90, 20);
            this.rbCFSO.TabIndex = 22;
            this.rbCFSO.TabStop = true;
            this.rbCFSO.Text = "Filter && Sort";
            this.rbCFSO.CheckedChanged += new System.EventHandler(this.rbCFSO_CheckedChanged);
            // 
            // btnClear
            // 
            this.btnClear.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnClear.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClear.Location = new System.Drawing.Point(355, 20);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(105, 25);
            this.btnClear.TabIndex = 18;
            this.btnClear.Text = "Clear Filter";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnCancel.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(355, 310);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(105, 25);
            this.btnCancel.TabIndex = 27;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                this.mnuDefault});
            // 
            // mnuDefault
            // 
            this.mnuDefault.Index = 0;
            this.mnuDefault.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                this.mnuSaveDefa,
                this.mnuLoadDefa});
            this.mnuDefault.Text = "Default";
            // 
            // mnuSaveDefa
            // 
            this.mnuSaveDefa.Index = 0;
            this.mnuSaveDefa.Text = "Save Default";
            this.mnuSaveDefa.Click += new System.EventHandler(this.mnuSaveDefa_Click);
            // 
            // mnuLoadDefa
            // 
            this.mnuLoadDefa.Index = 1;
            this.mnuLoadDefa.Text = "Load Default";
            this.mnuLoadDefa.Click += new System.EventHandler(this.mnuLoadDefa_Click);
            // 
            // frmFilter
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(464, 353);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.gbUse);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tabFilter);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnLoad);
            this.Controls.Add(this.btnGenerate);
            this.Controls.Add(this.btnCheck);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Helper.SetHelpKeyword(this, "detail/create-site-filters.html");
            this.Helper.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "frmFilter";
            this.Helper.SetShowHelp(this, true);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Filter and Sort";
            this.tabFilter.ResumeLayout(false);
            this.tpgFilter.ResumeLayout(false);
            this.gbOrder.ResumeLayout(false);
            this.gbSort.ResumeLayout(false);
            this.gbSubmit.ResumeLayout(false);
            this.gbSite.ResumeLayout(false);
            this.tpgSQL.ResumeLayout(false);
            this.tpgPreset.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgPreset)).EndInit();
            this.gbUse.ResumeLayout(false);
            this.ResumeLayout(false);
        }
	#endregion

	/// <summary>
	/// Keeps the mode radios, button captions and enabled states in step with the tab. Checking a
	/// mode radio runs its handler, which sets fTmp.CurFilterMode to the same index. Save and Load
	/// work only on the preset tab (index 2).
	/// </summary>
	private void tabFilter_SelectedIndexChanged(object sender, System.EventArgs e) {
		// Refresh Load and Save buttons
		int tabIndex = tabFilter.SelectedIndex;
		btnSave.Enabled = (tabIndex == 2);
		btnLoad.Enabled = (tabIndex == 2);
		rbCFSO.Checked = (tabIndex == 0);
		rbCSQL.Checked = (tabIndex == 1);
		rbPSQL.Checked = (tabIndex == 2);
		btnGenerate.Text = (tabIndex<2) ? "Generate Filter" : "Create Preset";
		btnClear.Text = (tabIndex<2) ? "Clear Filter" : "Delete Preset";
		btnCheck.Text = (tabIndex==0) ? "Count Filter" : ((tabIndex==1) ? "Count Adhoc" : "Count Preset");
	}

	/// <summary>
	/// On tabs 0 and 1, builds SQL from the field filters and shows it read-only on the ad hoc tab.
	/// On tab 2, adds a preset row holding the current SQL texts. The row count read before
	/// AddRecord is the new row's index: with 4 rows, the new row is index 4. The row is not stored
	/// until Save Preset.
	/// </summary>
	private void btnGenerate_Click(object sender, System.EventArgs e) {
		// Append record or generate automatic SQL
		if (tabFilter.SelectedIndex < 2) {
                    fTmp.GenerateAutoSQL();
                    ShowSQL(false);
                    tabFilter.SelectedIndex=1;
		} else {
                    int lastRecord = KBFConn.dataSetKFilter.Tables["KFilter"].Rows.Count;
                    KBFConn.AddRecord(2, dgPreset, KBFConn.dataSetKFilter, "KFilter");
                    DataRow dr = KBFConn.dataSetKFilter.Tables["KFilter"].Rows[lastRecord];
                    dr["SiteOrder"] = txtOrder.Text;
                    dr["SiteFilter"] = txtSiteFilter.Text;
                    dr["SubmitFilter"] = txtSubmitFilter.Text;
		}
	}

	/// <summary>
	/// Unlocks the SQL text boxes for typing, but only while the ad hoc tab is showing.
	/// </summary>
	private void btnEdit_Click(object sender, System.EventArgs e) {
		if (tabFilter.SelectedIndex == 1) ShowSQL(true);
	}

	/// <summary>
	/// On tabs 0 and 1, resets fTmp. Unticking chkPScope also re-enables cmbScope and clears
	/// CurIsProfScope through its handler. On tab 2, deletes the selected preset instead.
	/// </summary>
	private void btnClear_Click(object sender, System.EventArgs e) {
		if (tabFilter.SelectedIndex < 2) {
                    fTmp.ClearFilter();
                    chkPScope.Checked = false;
                    ShowFilters();
                    ShowSQL(false);
		} else {
                    KBFConn.DelRecord(2, dgPreset);
                    row = -1;
                    dgPreset_CurrentCellChanged(null, null);
		}
	}

	private void btnSave_Click(object sender, System.EventArgs e) {
		KBFConn.SaveRecord(2, dgPreset);
	}

	/// <summary>
	/// Copies the selected preset's order, site filter and submit filter into the ad hoc fields.
	/// The preset getters read CurFilterID, so the ID is set to the row's ID for the calls and then
	/// put back, leaving the active preset unchanged. Moving to tab 1 also switches the mode to ad
	/// hoc.
	/// </summary>
	private void btnLoad_Click(object sender, System.EventArgs e) {
		// Check for valid record
		DataRow dr = FilterRow();
		if (dr != null) {
                    string curFilterID = fTmp.CurFilterID;
                    fTmp.CurFilterID = dr["FILTERID"].ToString();
                    fTmp.CurSiteOrder = fTmp.SiteOrderPreset();
                    fTmp.CurSiteFilter = fTmp.SiteFilterPreset();
                    fTmp.CurSubmitFilter = fTmp.SubmitFilterPreset();
                    fTmp.CurFilterID = curFilterID;
                    ShowSQL(true);
                    tabFilter.SelectedIndex=1;
		}
	}

	/// <summary>
	/// Returns true when the site SQL built from fTmp differs from the applied one, when fCur was
	/// never applied, or when the profile-scope flag differs. Example: same SQL, fCur applied and
	/// the same flag gives false, so Apply leaves the list as it is.
	/// </summary>
	private bool IsFilterDue() {
		// Check SQL statement change from Site, or filter not yet applied
		bool isOld = (fTmp.SiteSQL("*",true) != KBFConn.fCur.SiteSQL("*",true)) ||
			!KBFConn.fCur.IsApplied;
		// Check SQL statement change from profile/scope
		isOld = isOld ||
			fTmp.CurIsProfScope != KBFConn.fCur.CurIsProfScope;
		return isOld;
	}

	/// <summary>
	/// Both flags are set before IsFilterDue runs so that they take part in the comparison. fCur
	/// receives a clone, so later edits in this dialog cannot leak into the applied filter. The
	/// main site list is then refilled and a site reselected.
	/// </summary>
	private void Apply() {
            // Apply SQL to Filter
            fTmp.CurIsFiltered = true;
            fTmp.CurIsProfScope = chkPScope.Checked;
            if (IsFilterDue()) {
                KBFConn.fCur = fTmp.Clone();
                KBFConn.RefillSiteList(KBFMisc.AppWindow.lstSite, true);
                KBFMisc.AppWindow.SelectSite();
            }
	}

	/// <summary>
	/// In preset mode, the selected grid row's ID becomes the active preset. With no valid row, the
	/// previous ID stays. AfterFilterApply is called whether or not Apply changed anything.
	/// </summary>
	private void btnOK_Click(object sender, System.EventArgs e) {
		// Try to apply same filter to fCur
		if (rbPSQL.Checked) {
                    DataRow dr = FilterRow();
                    if (dr != null) fTmp.CurFilterID = dr["FILTERID"].ToString();
		}
		Apply();
		KBFMisc.AppWindow.AfterFilterApply();
		Close();
	}

	/// <summary>
	/// Closing without Apply drops fTmp and leaves fCur as it was.
	/// </summary>
	private void btnCancel_Click(object sender, System.EventArgs e) {
		Close();
	}

	/// <summary>
	/// Stores the chosen flag field and value, rebuilds the site filter text from them, then reuses
	/// the Edit path to show the SQL as editable.
	/// </summary>
	private void btnAppend_Click(object sender, System.EventArgs e) {
		// Insert new filter into WHERE 
		fTmp.CurIsFld = cmbIsFld.Text;
		fTmp.CurIsVal = cmbIsVal.Text;
		fTmp.CurSiteFilter = fTmp.SiteFilter(true);
		btnEdit_Click(null,null);
	}

	/// <summary>
	/// Counts matches for the mode of the current tab. On tab 1, the three SQL parts are shown
	/// again after counting. On tab 2, CurFilterID is swapped to the selected row for the count and
	/// then restored, as in btnLoad_Click.
	/// </summary>
	private void btnCheck_Click(object sender, System.EventArgs e) {
            switch (tabFilter.SelectedIndex) {
                case 0: {
                    fTmp.CountSQL(true);
                    break;
                }
                case 1: {
                    fTmp.CountSQL(true);
                    txtOrder.Text = fTmp.CurSiteOrder;
                    txtSiteFilter.Text = fTmp.CurSiteFilter;
                    txtSubmitFilter.Text = fTmp.CurSubmitFilter;
                    break;
                }
                case 2: {
                    DataRow dr = FilterRow();
                    if (dr != null) {
                        string curFilterID = fTmp.CurFilterID;
                        fTmp.CurFilterID = dr["FILTERID"].ToString();
                        fTmp.CountSQL(true);
                        fTmp.CurFilterID = curFilterID;
                    }
                    break;
                }
            }
	}

	/// <summary>
	/// CurOrder is an empty string for ascending, and " DESC" with a leading space for descending.
	/// </summary>
	private void rbAsc_CheckedChanged(object sender, System.EventArgs e) {
		fTmp.CurOrder = "";
	}

	private void rbDesc_CheckedChanged(object sender, System.EventArgs e) {
		fTmp.CurOrder = " DESC";
	}

	/// <summary>
	/// The sort radios store a column name in CurSort. ShowFilters maps it back through MapSort to
	/// index 0 to 3 in the order Domain, GPR, Alexa, FWD.
	/// </summary>
	private void rbDomain_CheckedChanged(object sender, System.EventArgs e) {
		fTmp.CurSort = "STDOMAIN";
	}

	private void rbGPR_CheckedChanged(object sender, System.EventArgs e) {
		fTmp.CurSort = "GooglePR";
	}

	private void rbAlexa_CheckedChanged(object sender, System.EventArgs e) {
		fTmp.CurSort = "AlexaRank";
	}

	private void rbFWD_CheckedChanged(object sender, System.EventArgs e) {
		fTmp.CurSort = "FreeWaitDay";
	}

	private void cmbFree_SelectedIndexChanged(object sender, System.EventArgs e) {
		fTmp.CurFree = cmbFree.Text;
	}

	private void cmbReci_SelectedIndexChanged(object sender, System.EventArgs e) {
		fTmp.CurReci = cmbReci.Text;
	}
	
	private void cmbPaid_SelectedIndexChanged(object sender, System.EventArgs e) {
		fTmp.CurPaid = cmbPaid.Text;
	}

	/// <summary>
	/// Stores the bound value, not the display text as the Free, Reciprocal and Paid combos do.
	/// </summary>
	private void cmbStatus_SelectedValueChanged(object sender, System.EventArgs e) {
		fTmp.CurStatus = cmbStatus.SelectedValue.ToString();
	}

	/// <summary>
	/// The box both flags the lower date bound and enables its picker. The picker's value stays in
	/// fTmp even while the box is unticked.
	/// </summary>
	private void chkSDateFrom_CheckedChanged(object sender, System.EventArgs e) {
		fTmp.CurIsSDFrom = chkSDateFrom.Checked;
		dtpFrom.Enabled = chkSDateFrom.Checked;
	}

	private void dtpFrom_ValueChanged(object sender, System.EventArgs e) {
		fTmp.CurSDFrom = dtpFrom.Value;
	}

	private void chkSDateTo_CheckedChanged(object sender, System.EventArgs e) {
		fTmp.CurIsSDTo = chkSDateTo.Checked;
		dtpTo.Enabled = chkSDateTo.Checked;
	}

	private void dtpTo_ValueChanged(object sender, System.EventArgs e) {
		fTmp.CurSDTo = dtpTo.Value;
	}

	private void txtUser_TextChanged(object sender, System.EventArgs e) {
		fTmp.CurFilterUser = txtUser.Text;
	}

	/// <summary>
	/// Turns fTmp's stored strings into control states. Setting each control fires its handler,
	/// which writes the value back into fTmp. Setting SelectedIndex from CurFilterMode (0 to 2)
	/// runs the tab handler. The loop selects the grid row whose FILTERID equals CurFilterID; if
	/// several match, the last one wins, and if none match, the selection stays.
	/// </summary>
	private void ShowFilters() {
            // String to boolean values GUI
            int cRb = fTmp.MapSort();
            rbDomain.Checked = cRb==0;
            rbGPR.Checked = cRb==1;
            rbAlexa.Checked = cRb==2;
            rbFWD.Checked = cRb==3;
            cRb = fTmp.MapOrder();
            rbAsc.Checked = cRb==0;
            rbDesc.Checked = cRb==1;
            cmbCID.SelectedValue = fTmp.CurCID;
            cmbFree.Text = fTmp.MapYN(fTmp.CurFree);
            cmbReci.Text = fTmp.MapYN(fTmp.CurReci);
            cmbPaid.Text = fTmp.MapYN(fTmp.CurPaid);
            cmbStatus.SelectedValue = fTmp.CurStatus;
            chkSDateFrom.Checked = fTmp.CurIsSDFrom;
            dtpFrom.Value = fTmp.CurSDFrom;
            chkSDateTo.Checked = fTmp.CurIsSDTo;
            dtpTo.Value = fTmp.CurSDTo;
            txtUser.Text = fTmp.CurFilterUser;
            cmbIsFld.Text = fTmp.CurIsFld;
            cmbIsVal.Text = fTmp.MapYN(fTmp.CurIsVal);
            tabFilter.SelectedIndex = fTmp.CurFilterMode;
            int lastRecord = KBFConn.dataSetKFilter.Tables["KFilter"].DefaultView.Count;
            cmbProf.Text = fTmp.CurPID;
            chkPScope.Checked = fTmp.CurIsProfScope;
            cmbScope.SelectedValue = fTmp.CurSCID;
            for (int ctr=0; ctr < lastRecord; ctr++) {
                if (KBFConn.dataSetKFilter.Tables["KFilter"].DefaultView[ctr]["FILTERID"].ToString() ==
                    fTmp.CurFilterID) dgPreset.CurrentRowIndex = ctr;
            }
	}

	/// <summary>
	/// With edited true the boxes are writable and light cyan; otherwise they are read-only in the
	/// control colour. Setting Text fires the TextChanged handlers, which store the same strings
	/// back in fTmp.
	/// </summary>
	private void ShowSQL(bool edited) {
            // Show textboxes
            txtOrder.ReadOnly = !edited;
            txtOrder.BackColor = (txtOrder.ReadOnly) ? SystemColors.Control : Color.LightCyan;
            txtSiteFilter.ReadOnly = !edited;
            txtSiteFilter.BackColor = (txtSiteFilter.ReadOnly) ? SystemColors.Control : Color.LightCyan;
            txtSubmitFilter.ReadOnly = !edited;
            txtSubmitFilter.BackColor = (txtSubmitFilter.ReadOnly) ? SystemColors.Control : Color.LightCyan;
            txtOrder.Text = fTmp.CurSiteOrder;
            txtSiteFilter.Text = fTmp.CurSiteFilter;
            txtSubmitFilter.Text = fTmp.CurSubmitFilter;
	}

	private void txtOrder_TextChanged(object sender, System.EventArgs e) {
            fTmp.CurSiteOrder = txtOrder.Text;
	}

	private void txtSiteFilter_TextChanged(object sender, System.EventArgs e) {
            fTmp.CurSiteFilter = txtSiteFilter.Text;
	}

	private void txtSubmitFilter_TextChanged(object sender, System.EventArgs e) {
            fTmp.CurSubmitFilter = txtSubmitFilter.Text;
	}

	/// <summary>
	/// Returns the grid's current row only when its index is between 0 and the count of rows the
	/// grid shows (the table's default view) minus 1, and null otherwise. Example: index -1 (no
	/// selection) or index 5 in a 5-row view gives null.
	/// </summary>
	public DataRow FilterRow() {
            // Returns selected filter
            DataView drs = KBFConn.dataSetKFilter.Tables["KFilter"].DefaultView;
            int rec = dgPreset.CurrentRowIndex;
            return (rec>-1 && drs.Count>rec) ? drs[rec].Row : null;
	}

	/// <summary>
	/// Resets the Append choices: no field selected, value "(Any)".
	/// </summary>
	private void ClearAppendSQL()
	{
            cmbIsFld.SelectedIndex = -1;
            cmbIsVal.Text="(Any)";
	}

	/// <summary>
	/// Loads the saved default into fTmp, then redraws every control and the SQL boxes from it.
	/// </summary>
	private void GetSQL() {
            // load default filter from user data table
            fTmp.GetUserData();
            ShowFilters();
            ShowSQL(false);
	}

	/// <summary>
	/// CurFilterMode values 0, 1 and 2 match the tab indices that ShowFilters restores.
	/// </summary>
	private void rbCFSO_CheckedChanged(object sender, System.EventArgs e) {
            fTmp.CurFilterMode = 0; // Filter and Sort
            btnCheck.Text = "Count Filter";
        }

	private void rbCSQL_CheckedChanged(object sender, System.EventArgs e) {
            fTmp.CurFilterMode = 1; // Adhoc SQL
            btnCheck.Text = "Count Adhoc";
	}

	private void rbPSQL_CheckedChanged(object sender, System.EventArgs e) {
            fTmp.CurFilterMode = 2; // Preset SQL
            btnCheck.Text = "Count Preset";
       }

	/// <summary>
	/// Stores the bound category value, not its display text.
	/// </summary>
	private void cmbCID_SelectedValueChanged(object sender, System.EventArgs e) {
            fTmp.CurCID = cmbCID.SelectedValue.ToString();
        }

	private void cmbProf_SelectedIndexChanged(object sender, System.EventArgs e) {
            fTmp.CurPID = cmbProf.Text;
        }

	private void cmbScope_SelectedIndexChanged(object sender, System.EventArgs e) {
		fTmp.CurSCID = cmbScope.SelectedValue.ToString();
	}
	/// <summary>
	/// When the current row number equals the cached one, the earlier text is shown unchanged;
	/// deleting a preset clears the cache.
	/// </summary>
	private string status="";
	private int row=-1;
	/// <summary>
	/// Builds a five-line summary of the current preset. Column indices 0 to 4 follow the
	/// table-style order: FILTERID, FilterDesc, SiteOrder, SiteFilter, SubmitFilter.
	/// </summary>
	private void dgPreset_CurrentCellChanged(object sender, System.EventArgs e) {
		if (row != dgPreset.CurrentCell.RowNumber) {
			row = dgPreset.CurrentCell.RowNumber;
			status = "";
			status += "1. Filter ID...........: " + dgPreset[row,0].ToString() + "\r\n";
			status += "2. Filter Description..: " + dgPreset[row,1].ToString() + "\r\n";
			status += "3. Site Order..........: " + dgPreset[row,2].ToString() + "\r\n";
			status += "4. Site Filter.........: " + dgPreset[row,3].ToString() + "\r\n";
			status += "5. Submit Filter.......: " + dgPreset[row,4].ToString();
		}
		txtPreset.Text = status;
	}

	/// <summary>
	/// Records the selected preset's ID, if any, and then saves the whole of fTmp as the user
	/// default that GetSQL reads back.
	/// </summary>
	private void mnuSaveDefa_Click(object sender, System.EventArgs e) {
            DataRow dr = FilterRow();
            if (dr != null) fTmp.CurFilterID = dr["FILTERID"].ToString();
            fTmp.SetUserData();
	}

	private void mnuLoadDefa_Click(object sender, System.EventArgs e) {
            GetSQL();
	}

	/// <summary>
	/// While ticked, the scope combo is locked because the active profile's scope is used instead
	/// (see RefreshGUI).
	/// </summary>
	private void chkPScope_CheckedChanged(object sender, System.EventArgs e) {
		cmbScope.Enabled = !chkPScope.Checked;
		fTmp.CurIsProfScope = chkPScope.Checked;
	}

    }
}
