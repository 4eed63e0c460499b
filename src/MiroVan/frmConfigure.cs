/*
 * Provides a tabbed settings dialog in which each tab edits one table of the local database. A key
 * list on the left and the Add, Copy, Save, Delete, Export and Import buttons at the bottom are
 * shared by all tabs. Each table lives in its own DataSet, filled by ContentRefresh through
 * adapters held by KBFConn; profile fields and project profiles are child tables joined to their
 * parents by DataRelations, so the bound controls follow the row chosen in the key list. Switching
 * tabs runs GetContextObjects, which sets the shared state the buttons read, then SelectKey, which
 * rebinds the key list. FormReload must run with true exactly once, because relations and control
 * bindings are only added on that call.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

using Reuse;

namespace MiroVan
{
	/// <summary>
	/// Summary description for frmConfigure.
	/// </summary>
	public class frmConfigure : System.Windows.Forms.Form
	{
		private System.Windows.Forms.HelpProvider Helper;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// These fields, together with dsTab, are set by GetContextObjects for the current tab and
		/// read by the shared buttons; strKeyField decides which tables btnCopy_Click copies.
		/// </summary>
		private string strTable;
		private string strKeyField;
		private string strWhat;
		private string strExt;
		/// <summary>
		/// Passed unchanged to KFile.OpenKPF for export and import.
		/// </summary>
		private int fIdx;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtFNames;
		private System.Data.DataSet dsTab;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnUpd;
		private System.Windows.Forms.Button btnDel;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.ListBox lstKey;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtPDesc;

		/// <summary>
		/// One DataSet per tab; dsProfiles and dsProjects each also hold a child table and the
		/// relation to it.
		/// </summary>
		DataSet dsProfiles = new DataSet();
		DataSet dsFields = new DataSet();
		DataSet dsCategories = new DataSet();
		DataSet dsStatuses = new DataSet();
		DataSet dsScopes = new DataSet();
		DataSet dsProjects = new DataSet();
		DataSet dsCustomers = new DataSet();

		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.CheckedListBox clstFID;
		private System.Windows.Forms.CheckedListBox clstPFID;
		// The manager each list bound by BindList follows
		private System.Collections.Hashtable listManagers = new System.Collections.Hashtable();
		private System.Windows.Forms.TextBox txtPFValue;
		private System.Windows.Forms.TextBox txtClass;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label lblKeyDesc;
		private System.Windows.Forms.Button btnAllExclude;
		private System.Windows.Forms.Button btnSelExclude;
		private System.Windows.Forms.Button btnSelInclude;
		private System.Windows.Forms.Button btnAllInclude;
		private System.Windows.Forms.CheckBox chkLength;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ColorDialog colorDialog1;
		private System.Windows.Forms.Label lblColor;
		private System.Windows.Forms.TabPage tpFields;
		private System.Windows.Forms.TabPage tpProfiles;
		private System.Windows.Forms.TabPage tpPurposes;
		private System.Windows.Forms.TabPage tpStatuses;
		private System.Windows.Forms.TextBox txtStDesc;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TabPage tpScopes;
		private System.Windows.Forms.TextBox txtScDesc;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox chkManual;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox cmbScope;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.ComboBox cmbScope2;
		private System.Windows.Forms.Button btnCopy;
		private System.Windows.Forms.Button btnExport;
		private System.Windows.Forms.Button btnImport;
		private System.Windows.Forms.OpenFileDialog opfDialog;
		private System.Windows.Forms.LinkLabel lnkProfInfo;
		private System.Windows.Forms.LinkLabel lnkProfValues;
		private System.Windows.Forms.TextBox txtFLabel;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox txtFNote;
		private System.Windows.Forms.CheckBox chkHasList;
		private System.Windows.Forms.LinkLabel lnkUpdProfValues;
		private System.Windows.Forms.TextBox txtListFID;
		private System.Windows.Forms.Label lblLenSpec;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.TextBox txtPNote;
		private System.Windows.Forms.LinkLabel lnkPNote;
		private System.Windows.Forms.LinkLabel linkProfVar;
		private System.Windows.Forms.TabPage tpCustomers;
		private System.Windows.Forms.TabPage tpProjects;
		private System.Windows.Forms.ComboBox cmbCust;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.TextBox txtCustomer;
		private System.Windows.Forms.TextBox txtAddr1;
		private System.Windows.Forms.TextBox txtAddr2;
		private System.Windows.Forms.TextBox txtState;
		private System.Windows.Forms.TextBox txtCity;
		private System.Windows.Forms.TextBox txtWebsite;
		private System.Windows.Forms.TextBox txtPhone;
		private System.Windows.Forms.TextBox txtCountry;
		private System.Windows.Forms.TextBox txtZip;
		private System.Windows.Forms.TextBox txtCustNote;
		private System.Windows.Forms.TextBox txtEmail;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.CheckedListBox clstPPID;
		private System.Windows.Forms.CheckedListBox clstPID;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Button btnAllExclude2;
		private System.Windows.Forms.Button btnSelExclude2;
		private System.Windows.Forms.Button btnSelInclude2;
		private System.Windows.Forms.Button btnAllInclude2;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.TextBox txtPrjNote;
		private System.Windows.Forms.TextBox txtPrjTitle;
		private System.Windows.Forms.ComboBox cmbScope3;
		private System.Windows.Forms.Button btnRefresh;
		
		public frmConfigure()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Each tab's Tag holds the key-list index it last had.
			// tabControl1_SelectedIndexChanged reads it back through Convert.ToInt16, which
			// accepts this int, the designer's string "0", and a null Tag (giving 0).
			this.tabControl1.SelectedTab.Name = "tpProfiles";
			this.tabControl1.SelectedTab.Tag  = 0;

			// The key list has no SelectedIndexChanged handler; mouse and key release are what
			// make SetCurProfile pick up a new selection.
			this.lstKey.MouseUp += new MouseEventHandler(lstKey_MouseUp);
			this.lstKey.KeyUp += new KeyEventHandler(lstKey_KeyUp);
			this.Resize += new EventHandler (frmConfigure_Resize);
			this.KeyDown += new KeyEventHandler (frmConfigure_KeyDown);
			this.Helper.HelpNamespace=KBFConn.FilePath(KBFConn.strHelp);

			// The note box is parked at the top left and stays hidden until lnkPNote toggles it.
			this.txtPNote.Visible = false;
			this.txtPNote.Left = 5;
			this.txtPNote.Top  = 25;
			FormReload(true);
		}

		/// <summary>
		/// Loads all tables and sets the tab context, then, only on the first call, adds the
		/// relations and control bindings. Later calls reuse them, since adding the same relation
		/// name again, or a second binding to the same property, throws. The relations are added
		/// after ContentRefresh because the tables and their columns only exist once the adapters
		/// have filled them.
		/// </summary>
		private void FormReload(bool firsttime)
		{
			GetContextObjects();
			ContentRefresh();
			if(firsttime) 
			{
				dsProfiles.Relations.Add ("KProfileKPField",
					dsProfiles.Tables["KProfile"].Columns["PID"],
					dsProfiles.Tables["KPField"].Columns["PID"]);
				dsProjects.Relations.Add ("KProjectKPProfs",
					dsProjects.Tables["KProject"].Columns["PRJID"],
					dsProjects.Tables["KPProfs"].Columns["PRJID"]);

				txtPDesc.DataBindings.Add (new Binding ("Text", 
					dsProfiles, "KProfile.PDesc"));
				chkLength.DataBindings.Add (new Binding ("Checked", 
					dsProfiles, "KProfile.ShowLen"));
				lblColor.DataBindings.Add (new Binding ("Tag", 
					dsProfiles, "KProfile.FillColor"));
				cmbScope.DataBindings.Add (new Binding ("SelectedValue", 
					dsProfiles, "KProfile.SCID"));
				txtPNote.DataBindings.Add (new Binding ("Text", 
					dsProfiles, "KProfile.PNote"));
				cmbCust.DataBindings.Add (new Binding ("SelectedValue", 
					dsProfiles, "KProfile.CUSTID"));
			}

			// Combo lists are refilled on every call, so customers and scopes added or imported
			// since the last load appear.
			KBFConn.RefillCombo (cmbCust, "KCust", "", "CUSTID", "CUSTID", "X");
			KBFConn.RefillCombo (cmbScope, "KScope", "", "Scope", "SCID", "X");

			// Binding through the relation path shows only the KPField rows of the KProfile row
			// current in lstKey. Both paths start at KProfile in the same DataSet and so share one
			// position.
			BindList(clstPFID, dsProfiles, "KProfile.KProfileKPField.FID", "KProfile.KProfileKPField.FID");
			if(firsttime) 
			{
				txtPFValue.DataBindings.Add (new Binding ("Text", 
					dsProfiles, "KProfile.KProfileKPField.FValue"));
				chkManual.DataBindings.Add (new Binding ("Checked", 
					dsProfiles, "KProfile.KProfileKPField.IsManual"));
			}
			
			if(firsttime) 
			{
				txtFNames.DataBindings.Add (new Binding ("Text", 
					dsFields, "KField.CFNames"));
				txtFLabel.DataBindings.Add (new Binding ("Text", 
					dsFields, "KField.FLabel"));
				txtFNote.DataBindings.Add (new Binding ("Text", 
					dsFields, "KField.FNote"));
				chkHasList.DataBindings.Add (new Binding ("Checked", 
					dsFields, "KField.HasList"));
				txtListFID.DataBindings.Add (new Binding ("Text", 
					dsFields, "KField.ListFID"));

				txtClass.DataBindings.Add (new Binding ("Text", 
					dsCategories, "KSClass.Class"));
				cmbScope2.DataBindings.Add (new Binding ("SelectedValue", 
					dsCategories, "KSClass.SCID"));

				txtCustomer.DataBindings.Add (new Binding ("Text", 
					dsCustomers, "KCust.Customer"));
				txtAddr1.DataBindings.Add (new Binding ("Text", 
					dsCustomers, "KCust.Addr1"));
				txtAddr2.DataBindings.Add (new Binding ("Text", 
					dsCustomers, "KCust.Addr2"));
				txtCity.DataBindings.Add (new Binding ("Text", 
					dsCustomers, "KCust.City"));
				txtState.DataBindings.Add (new Binding ("Text", 
					dsCustomers, "KCust.State"));
				txtZip.DataBindings.Add (new Binding ("Text", 
					dsCustomers, "KCust.Zip"));
				txtCountry.DataBindings.Add (new Binding ("Text", 
					dsCustomers, "KCust.Country"));
				txtPhone.DataBindings.Add (new Binding ("Text", 
					dsCustomers, "KCust.Phone"));
				txtEmail.DataBindings.Add (new Binding ("Text", 
					dsCustomers, "KCust.Email"));
				txtWebsite.DataBindings.Add (new Binding ("Text", 
					dsCustomers, "KCust.Website"));
				txtCustNote.DataBindings.Add (new Binding ("Text", 
					dsCustomers, "KCust.CustNote"));

				txtPrjTitle.DataBindings.Add (new Binding ("Text", 
					dsProjects, "KProject.PrjTitle"));
				txtPrjNote.DataBindings.Add (new Binding ("Text", 
					dsProjects, "KProject.PrjNote"));
			}

			KBFConn.RefillCombo (cmbScope2, "KScope", "", "Scope", "SCID", "X");
			KBFConn.RefillCombo (cmbScope3, "KScope", "", "Scope", "SCID", "X");
			
			if(firsttime) 
			{
				txtStDesc.DataBindings.Add (new Binding ("Text", 
					dsStatuses, "KStatus.StDesc"));

				txtScDesc.DataBindings.Add (new Binding ("Text", 
					dsScopes, "KScope.Scope"));
				cmbScope3.DataBindings.Add (new Binding ("SelectedValue", 
					dsProjects, "KProject.SCID"));
			}

			BindList(clstPPID, dsProjects, "KProject.KProjectKPProfs.PID", "KProject.KProjectKPProfs.PID");

			// Restores the key that is active elsewhere in the application, then SetCurProfile
			// rebuilds the available lists for it. IncludeList2 runs on every tab, so the project
			// tab's list is ready before that tab is shown.
			if (tabControl1.SelectedTab.Name == "tpProfiles") lstKey.Text = KBFConn.fCur.ActivePID;
			if (tabControl1.SelectedTab.Name == "tpProjects") lstKey.Text = KBFConn.fCur.ActivePRJID;
			SetCurProfile();
			IncludeList2();
		}
		/// <summary>
		/// Rereads every table into its DataSet, discarding any unsaved edits because each DataSet
		/// is cleared first. Each select text is set just before Fill, so the shared adapter runs
		/// this full ordered query whatever text it held.
		/// </summary>
		private void ContentRefresh()
		{
			dsProfiles.Clear();
			KBFConn.dadKProfile.SelectCommand.CommandText =
				"SELECT * FROM KProfile ORDER BY PID";
			// Parent tables are filled before their child tables. On a reload, when the relation
			// and its constraint already exist, every child row then finds its parent.
			KBFConn.dadKProfile.Fill (dsProfiles, "KProfile");
			KBFConn.dadKPField.SelectCommand.CommandText =
				"SELECT * FROM KPField ORDER BY PID, FID";
			KBFConn.dadKPField.Fill (dsProfiles, "KPField");

			dsFields.Clear();
			KBFConn.dadKField.SelectCommand.CommandText =
				"SELECT * FROM KField ORDER BY FID";
			KBFConn.dadKField.Fill (dsFields, "KField");

			dsCategories.Clear();
			KBFConn.dadKSClass.SelectCommand.CommandText =
				"SELECT * FROM KSClass ORDER BY CID";
			KBFConn.dadKSClass.Fill (dsCategories, "KSClass");

			dsStatuses.Clear();
			KBFConn.dadKStatus.SelectCommand.CommandText =
				"SELECT * FROM KStatus ORDER BY Status";
			KBFConn.dadKStatus.Fill (dsStatuses, "KStatus");

			dsScopes.Clear();
			KBFConn.dadKScope.SelectCommand.CommandText =
				"SELECT * FROM KScope ORDER BY SCID";
			KBFConn.dadKScope.Fill (dsScopes, "KScope");

			dsCustomers.Clear();
			KBFConn.dadKCust.SelectCommand.CommandText =
				"SELECT * FROM KCust ORDER BY CUSTID";
			KBFConn.dadKCust.Fill (dsCustomers, "KCust");
			
			dsProjects.Clear();
			KBFConn.dadKProject.SelectCommand.CommandText =
				"SELECT * FROM KProject ORDER BY PRJID";
			KBFConn.dadKProject.Fill (dsProjects, "KProject");
			KBFConn.dadKPProfs.SelectCommand.CommandText =
				"SELECT * FROM KPProfs ORDER BY PRJID, PID";
			KBFConn.dadKPProfs.Fill (dsProjects, "KPProfs");
			
			// Rebinding the key list last makes it show the freshly filled table of the current
			// tab.
			SelectKey();
		}

		private void ShowLen() //e.g. "Length: 2-23"
		{
			// Runs on every text change of the value box, so the label tracks the value as it is
			// typed or as the binding loads another row.
			this.lblLenSpec.Text = "Length: " + KString.PickLen (this.txtPFValue.Text);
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
			this.Helper = new System.Windows.Forms.HelpProvider();
			this.txtPDesc = new System.Windows.Forms.TextBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tpProfiles = new System.Windows.Forms.TabPage();
			this.txtPNote = new System.Windows.Forms.TextBox();
			this.label38 = new System.Windows.Forms.Label();
			this.cmbScope = new System.Windows.Forms.ComboBox();
			this.cmbCust = new System.Windows.Forms.ComboBox();
			this.label14 = new System.Windows.Forms.Label();
			this.lnkProfValues = new System.Windows.Forms.LinkLabel();
			this.lnkPNote = new System.Windows.Forms.LinkLabel();
			this.label4 = new System.Windows.Forms.Label();
			this.clstPFID = new System.Windows.Forms.CheckedListBox();
			this.clstFID = new System.Windows.Forms.CheckedListBox();
			this.txtPFValue = new System.Windows.Forms.TextBox();
			this.lblLenSpec = new System.Windows.Forms.Label();
			this.chkManual = new System.Windows.Forms.CheckBox();
			this.lblColor = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.btnAllExclude = new System.Windows.Forms.Button();
			this.btnSelExclude = new System.Windows.Forms.Button();
			this.btnSelInclude = new System.Windows.Forms.Button();
			this.btnAllInclude = new System.Windows.Forms.Button();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.chkLength = new System.Windows.Forms.CheckBox();
			this.tpFields = new System.Windows.Forms.TabPage();
			this.label36 = new System.Windows.Forms.Label();
			this.txtListFID = new System.Windows.Forms.TextBox();
			this.lnkUpdProfValues = new System.Windows.Forms.LinkLabel();
			this.chkHasList = new System.Windows.Forms.CheckBox();
			this.txtFNote = new System.Windows.Forms.TextBox();
			this.txtFLabel = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtFNames = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.tpScopes = new System.Windows.Forms.TabPage();
			this.label34 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txtScDesc = new System.Windows.Forms.TextBox();
			this.tpStatuses = new System.Windows.Forms.TabPage();
			this.label33 = new System.Windows.Forms.Label();
			this.txtStDesc = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.tpPurposes = new System.Windows.Forms.TabPage();
			this.label35 = new System.Windows.Forms.Label();
			this.cmbScope2 = new System.Windows.Forms.ComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.txtClass = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.tpCustomers = new System.Windows.Forms.TabPage();
			this.label39 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.txtCustNote = new System.Windows.Forms.TextBox();
			this.txtEmail = new System.Windows.Forms.TextBox();
			this.txtPhone = new System.Windows.Forms.TextBox();
			this.txtCountry = new System.Windows.Forms.TextBox();
			this.txtZip = new System.Windows.Forms.TextBox();
			this.txtState = new System.Windows.Forms.TextBox();
			this.txtCity = new System.Windows.Forms.TextBox();
			this.txtWebsite = new System.Windows.Forms.TextBox();
			this.txtAddr2 = new System.Windows.Forms.TextBox();
			this.txtAddr1 = new System.Windows.Forms.TextBox();
			this.txtCustomer = new System.Windows.Forms.TextBox();
			this.tpProjects = new System.Windows.Forms.TabPage();
			this.cmbScope3 = new System.Windows.Forms.ComboBox();
			this.label37 = new System.Windows.Forms.Label();
			this.label32 = new System.Windows.Forms.Label();
			this.clstPPID = new System.Windows.Forms.CheckedListBox();
			this.clstPID = new System.Windows.Forms.CheckedListBox();
			this.btnAllExclude2 = new System.Windows.Forms.Button();
			this.btnSelExclude2 = new System.Windows.Forms.Button();
			this.btnSelInclude2 = new System.Windows.Forms.Button();
			this.btnAllInclude2 = new System.Windows.Forms.Button();
			this.label30 = new System.Windows.Forms.Label();
			this.label31 = new System.Windows.Forms.Label();
			this.label29 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.txtPrjNote = new System.Windows.Forms.TextBox();
			this.txtPrjTitle = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnImport = new System.Windows.Forms.Button();
			this.btnExport = new System.Windows.Forms.Button();
			this.btnCopy = new System.Windows.Forms.Button();
			this.btnUpd = new System.Windows.Forms.Button();
			this.btnDel = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lnkProfInfo = new System.Windows.Forms.LinkLabel();
			this.lstKey = new System.Windows.Forms.ListBox();
			this.lblKeyDesc = new System.Windows.Forms.Label();
			this.linkProfVar = new System.Windows.Forms.LinkLabel();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.opfDialog = new System.Windows.Forms.OpenFileDialog();
			this.tabControl1.SuspendLayout();
			this.tpProfiles.SuspendLayout();
			this.tpFields.SuspendLayout();
			this.tpScopes.SuspendLayout();
			this.tpStatuses.SuspendLayout();
			this.tpPurposes.SuspendLayout();
			this.tpCustomers.SuspendLayout();
			this.tpProjects.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtPDesc
			// 
			this.txtPDesc.BackColor = System.Drawing.Color.LightCyan;
			this.txtPDesc.Location = new System.Drawing.Point(5, 25);
			this.txtPDesc.MaxLength = 64;
			this.txtPDesc.Name = "txtPDesc";
			this.txtPDesc.Size = new System.Drawing.Size(440, 20);
			this.txtPDesc.TabIndex = 3;
			this.txtPDesc.Text = "";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tpProfiles);
			this.tabControl1.Controls.Add(this.tpFields);
			this.tabControl1.Controls.Add(this.tpScopes);
			this.tabControl1.Controls.Add(this.tpStatuses);
			this.tabControl1.Controls.Add(this.tpPurposes);
			this.tabControl1.Controls.Add(this.tpCustomers);
			this.tabControl1.Controls.Add(this.tpProjects);
			this.tabControl1.Location = new System.Drawing.Point(160, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(460, 403);
			this.tabControl1.TabIndex = 0;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tpProfiles
			// 
			this.tpProfiles.Controls.Add(this.txtPNote);
			this.tpProfiles.Controls.Add(this.label38);
			this.tpProfiles.Controls.Add(this.cmbScope);
			this.tpProfiles.Controls.Add(this.cmbCust);
			this.tpProfiles.Controls.Add(this.label14);
			this.tpProfiles.Controls.Add(this.lnkProfValues);
			this.tpProfiles.Controls.Add(this.lnkPNote);
			this.tpProfiles.Controls.Add(this.label4);
			this.tpProfiles.Controls.Add(this.clstPFID);
			this.tpProfiles.Controls.Add(this.clstFID);
			this.tpProfiles.Controls.Add(this.txtPFValue);
			this.tpProfiles.Controls.Add(this.lblLenSpec);
			this.tpProfiles.Controls.Add(this.chkManual);
			this.tpProfiles.Controls.Add(this.lblColor);
			this.tpProfiles.Controls.Add(this.label3);
			this.tpProfiles.Controls.Add(this.btnAllExclude);
			this.tpProfiles.Controls.Add(this.btnSelExclude);
			this.tpProfiles.Controls.Add(this.btnSelInclude);
			this.tpProfiles.Controls.Add(this.btnAllInclude);
			this.tpProfiles.Controls.Add(this.label9);
			this.tpProfiles.Controls.Add(this.label8);
			this.tpProfiles.Controls.Add(this.label7);
			this.tpProfiles.Controls.Add(this.txtPDesc);
			this.tpProfiles.Controls.Add(this.label6);
			this.tpProfiles.Controls.Add(this.chkLength);
			this.tpProfiles.Location = new System.Drawing.Point(4, 22);
			this.tpProfiles.Name = "tpProfiles";
			this.tpProfiles.Size = new System.Drawing.Size(452, 377);
			this.tpProfiles.TabIndex = 1;
			this.tpProfiles.Tag = "0";
			this.tpProfiles.Text = "Profiles";
			// 
			// txtPNote
			// 
			this.txtPNote.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.txtPNote.BackColor = System.Drawing.Color.LightCyan;
			this.txtPNote.Location = new System.Drawing.Point(420, 160);
			this.txtPNote.Multiline = true;
			this.txtPNote.Name = "txtPNote";
			this.txtPNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtPNote.Size = new System.Drawing.Size(440, 185);
			this.txtPNote.TabIndex = 27;
			this.txtPNote.Text = "";
			this.txtPNote.Visible = false;
			// 
			// label38
			// 
			this.label38.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label38.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label38.Location = new System.Drawing.Point(120, 5);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(325, 17);
			this.label38.TabIndex = 31;
			this.label38.Text = "Profile is collection of form fields and values with a specific scope.";
			// 
			// cmbScope
			// 
			this.cmbScope.BackColor = System.Drawing.Color.LightCyan;
			this.cmbScope.DropDownWidth = 150;
			this.cmbScope.Location = new System.Drawing.Point(325, 70);
			this.cmbScope.MaxDropDownItems = 16;
			this.cmbScope.Name = "cmbScope";
			this.cmbScope.Size = new System.Drawing.Size(120, 21);
			this.cmbScope.TabIndex = 25;
			// 
			// cmbCust
			// 
			this.cmbCust.BackColor = System.Drawing.Color.LightCyan;
			this.cmbCust.DropDownWidth = 150;
			this.cmbCust.Location = new System.Drawing.Point(325, 185);
			this.cmbCust.MaxDropDownItems = 16;
			this.cmbCust.Name = "cmbCust";
			this.cmbCust.Size = new System.Drawing.Size(120, 21);
			this.cmbCust.TabIndex = 30;
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(325, 165);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(75, 20);
			this.label14.TabIndex = 29;
			this.label14.Text = "Company ID:";
			// 
			// lnkProfValues
			// 
			this.lnkProfValues.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.lnkProfValues.Enabled = false;
			this.lnkProfValues.Location = new System.Drawing.Point(5, 360);
			this.lnkProfValues.Name = "lnkProfValues";
			this.lnkProfValues.Size = new System.Drawing.Size(125, 15);
			this.lnkProfValues.TabIndex = 26;
			this.lnkProfValues.TabStop = true;
			this.lnkProfValues.Text = "Select profile field values";
			this.lnkProfValues.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkProfValues_LinkClicked);
			// 
			// lnkPNote
			// 
			this.lnkPNote.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.lnkPNote.Location = new System.Drawing.Point(140, 360);
			this.lnkPNote.Name = "lnkPNote";
			this.lnkPNote.Size = new System.Drawing.Size(95, 15);
			this.lnkPNote.TabIndex = 28;
			this.lnkPNote.TabStop = true;
			this.lnkPNote.Text = "Show profile note";
			this.lnkPNote.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPNote_LinkClicked);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(330, 50);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(115, 20);
			this.label4.TabIndex = 24;
			this.label4.Text = "Scope of Submission:";
			// 
			// clstPFID
			// 
			this.clstPFID.BackColor = System.Drawing.Color.LightCyan;
			this.clstPFID.Location = new System.Drawing.Point(180, 70);
			this.clstPFID.Name = "clstPFID";
			this.clstPFID.Size = new System.Drawing.Size(140, 139);
			this.clstPFID.TabIndex = 7;
			this.clstPFID.SelectedIndexChanged += new System.EventHandler(this.clstPFID_SelectedIndexChanged);
			// 
			// clstFID
			// 
			this.clstFID.BackColor = System.Drawing.Color.LightCyan;
			this.clstFID.Location = new System.Drawing.Point(5, 70);
			this.clstFID.Name = "clstFID";
			this.clstFID.Size = new System.Drawing.Size(140, 139);
			this.clstFID.TabIndex = 6;
			// 
			// txtPFValue
			// 
			this.txtPFValue.BackColor = System.Drawing.Color.LightCyan;
			this.txtPFValue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtPFValue.Location = new System.Drawing.Point(5, 240);
			this.txtPFValue.Multiline = true;
			this.txtPFValue.Name = "txtPFValue";
			this.txtPFValue.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtPFValue.Size = new System.Drawing.Size(440, 115);
			this.txtPFValue.TabIndex = 8;
			this.txtPFValue.Text = "";
			this.txtPFValue.TextChanged += new System.EventHandler(this.txtPFValue_TextChanged);
			// 
			// lblLenSpec
			// 
			this.lblLenSpec.Location = new System.Drawing.Point(235, 220);
			this.lblLenSpec.Name = "lblLenSpec";
			this.lblLenSpec.Size = new System.Drawing.Size(85, 20);
			this.lblLenSpec.TabIndex = 23;
			this.lblLenSpec.Text = "Length: ";
			// 
			// chkManual
			// 
			this.chkManual.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.chkManual.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkManual.Location = new System.Drawing.Point(345, 360);
			this.chkManual.Name = "chkManual";
			this.chkManual.Size = new System.Drawing.Size(95, 15);
			this.chkManual.TabIndex = 21;
			this.chkManual.Text = "Manual Fill-in";
			// 
			// lblColor
			// 
			this.lblColor.BackColor = System.Drawing.SystemColors.Window;
			this.lblColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblColor.Location = new System.Drawing.Point(420, 125);
			this.lblColor.Name = "lblColor";
			this.lblColor.Size = new System.Drawing.Size(25, 20);
			this.lblColor.TabIndex = 20;
			this.lblColor.Text = " @";
			this.lblColor.Click += new System.EventHandler(this.lblColor_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(325, 125);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 20);
			this.label3.TabIndex = 19;
			this.label3.Text = "Field Background:";
			// 
			// btnAllExclude
			// 
			this.btnAllExclude.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnAllExclude.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAllExclude.Location = new System.Drawing.Point(150, 190);
			this.btnAllExclude.Name = "btnAllExclude";
			this.btnAllExclude.Size = new System.Drawing.Size(25, 20);
			this.btnAllExclude.TabIndex = 15;
			this.btnAllExclude.Text = "<<";
			this.btnAllExclude.Click += new System.EventHandler(this.btnAllExclude_Click);
			// 
			// btnSelExclude
			// 
			this.btnSelExclude.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnSelExclude.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSelExclude.Location = new System.Drawing.Point(150, 140);
			this.btnSelExclude.Name = "btnSelExclude";
			this.btnSelExclude.Size = new System.Drawing.Size(25, 20);
			this.btnSelExclude.TabIndex = 14;
			this.btnSelExclude.Text = "<";
			this.btnSelExclude.Click += new System.EventHandler(this.btnSelExclude_Click);
			// 
			// btnSelInclude
			// 
			this.btnSelInclude.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnSelInclude.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSelInclude.Location = new System.Drawing.Point(150, 115);
			this.btnSelInclude.Name = "btnSelInclude";
			this.btnSelInclude.Size = new System.Drawing.Size(25, 20);
			this.btnSelInclude.TabIndex = 13;
			this.btnSelInclude.Text = ">";
			this.btnSelInclude.Click += new System.EventHandler(this.btnSelInclude_Click);
			// 
			// btnAllInclude
			// 
			this.btnAllInclude.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnAllInclude.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAllInclude.Location = new System.Drawing.Point(150, 70);
			this.btnAllInclude.Name = "btnAllInclude";
			this.btnAllInclude.Size = new System.Drawing.Size(25, 20);
			this.btnAllInclude.TabIndex = 12;
			this.btnAllInclude.Tag = "Copy all selected fields";
			this.btnAllInclude.Text = ">>";
			this.btnAllInclude.Click += new System.EventHandler(this.btnAllInclude_Click);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(5, 220);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(230, 20);
			this.label9.TabIndex = 11;
			this.label9.Text = "Profile Specific Value for the Selected Field:";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(180, 50);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(140, 20);
			this.label8.TabIndex = 10;
			this.label8.Text = "Profile Fields Selected:";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(5, 50);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(140, 20);
			this.label7.TabIndex = 9;
			this.label7.Text = "Select Profile Fields:";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(5, 5);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(115, 20);
			this.label6.TabIndex = 2;
			this.label6.Text = "Description of Profile:";
			// 
			// chkLength
			// 
			this.chkLength.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkLength.Location = new System.Drawing.Point(325, 100);
			this.chkLength.Name = "chkLength";
			this.chkLength.Size = new System.Drawing.Size(115, 20);
			this.chkLength.TabIndex = 18;
			this.chkLength.Text = "Show Field Length";
			// 
			// tpFields
			// 
			this.tpFields.Controls.Add(this.label36);
			this.tpFields.Controls.Add(this.txtListFID);
			this.tpFields.Controls.Add(this.lnkUpdProfValues);
			this.tpFields.Controls.Add(this.chkHasList);
			this.tpFields.Controls.Add(this.txtFNote);
			this.tpFields.Controls.Add(this.txtFLabel);
			this.tpFields.Controls.Add(this.label2);
			this.tpFields.Controls.Add(this.txtFNames);
			this.tpFields.Controls.Add(this.label12);
			this.tpFields.Controls.Add(this.label13);
			this.tpFields.Location = new System.Drawing.Point(4, 22);
			this.tpFields.Name = "tpFields";
			this.tpFields.Size = new System.Drawing.Size(452, 377);
			this.tpFields.TabIndex = 0;
			this.tpFields.Tag = "0";
			this.tpFields.Text = "Fields";
			// 
			// label36
			// 
			this.label36.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label36.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label36.Location = new System.Drawing.Point(310, 25);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(135, 320);
			this.label36.TabIndex = 29;
			this.label36.Text = @"Fields are what you fill-in on the web forms.  PriterioForm group together fields for a particular scope of submission such as directory submission. The fileds on a web form can have different names. PriterioForm uses the pattern defined in the ""Field Common Names"" to match with the fields on a web form. Normally you don't need additional fields to be defined for a particular scope. However, advanced user may fine tune the pattern values. For new submission scope you can create new fields and their name patterns.";
			// 
			// txtListFID
			// 
			this.txtListFID.BackColor = System.Drawing.Color.LightCyan;
			this.txtListFID.Enabled = false;
			this.txtListFID.Location = new System.Drawing.Point(115, 350);
			this.txtListFID.MaxLength = 24;
			this.txtListFID.Name = "txtListFID";
			this.txtListFID.Size = new System.Drawing.Size(110, 20);
			this.txtListFID.TabIndex = 28;
			this.txtListFID.Text = "";
			// 
			// lnkUpdProfValues
			// 
			this.lnkUpdProfValues.Enabled = false;
			this.lnkUpdProfValues.Location = new System.Drawing.Point(235, 355);
			this.lnkUpdProfValues.Name = "lnkUpdProfValues";
			this.lnkUpdProfValues.Size = new System.Drawing.Size(105, 15);
			this.lnkUpdProfValues.TabIndex = 27;
			this.lnkUpdProfValues.TabStop = true;
			this.lnkUpdProfValues.Text = "Update list of values";
			this.lnkUpdProfValues.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkUpdProfValues_LinkClicked);
			// 
			// chkHasList
			// 
			this.chkHasList.Location = new System.Drawing.Point(5, 350);
			this.chkHasList.Name = "chkHasList";
			this.chkHasList.Size = new System.Drawing.Size(115, 20);
			this.chkHasList.TabIndex = 10;
			this.chkHasList.Text = "Has List of Values";
			this.chkHasList.CheckedChanged += new System.EventHandler(this.chkHasList_CheckedChanged);
			// 
			// txtFNote
			// 
			this.txtFNote.BackColor = System.Drawing.Color.LightCyan;
			this.txtFNote.Location = new System.Drawing.Point(5, 245);
			this.txtFNote.Multiline = true;
			this.txtFNote.Name = "txtFNote";
			this.txtFNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtFNote.Size = new System.Drawing.Size(300, 100);
			this.txtFNote.TabIndex = 8;
			this.txtFNote.Text = "";
			// 
			// txtFLabel
			// 
			this.txtFLabel.BackColor = System.Drawing.Color.LightCyan;
			this.txtFLabel.Location = new System.Drawing.Point(5, 200);
			this.txtFLabel.MaxLength = 64;
			this.txtFLabel.Name = "txtFLabel";
			this.txtFLabel.Size = new System.Drawing.Size(300, 20);
			this.txtFLabel.TabIndex = 6;
			this.txtFLabel.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(5, 5);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(170, 16);
			this.label2.TabIndex = 5;
			this.label2.Text = "Field Common Names:";
			// 
			// txtFNames
			// 
			this.txtFNames.BackColor = System.Drawing.Color.LightCyan;
			this.txtFNames.Location = new System.Drawing.Point(5, 25);
			this.txtFNames.Multiline = true;
			this.txtFNames.Name = "txtFNames";
			this.txtFNames.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtFNames.Size = new System.Drawing.Size(300, 150);
			this.txtFNames.TabIndex = 1;
			this.txtFNames.Text = "";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(5, 180);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(170, 16);
			this.label12.TabIndex = 7;
			this.label12.Text = "Field Label:";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(5, 225);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(170, 16);
			this.label13.TabIndex = 9;
			this.label13.Text = "Field Note:";
			// 
			// tpScopes
			// 
			this.tpScopes.Controls.Add(this.label34);
			this.tpScopes.Controls.Add(this.label1);
			this.tpScopes.Controls.Add(this.txtScDesc);
			this.tpScopes.Location = new System.Drawing.Point(4, 22);
			this.tpScopes.Name = "tpScopes";
			this.tpScopes.Size = new System.Drawing.Size(452, 377);
			this.tpScopes.TabIndex = 4;
			this.tpScopes.Tag = "0";
			this.tpScopes.Text = "Scopes";
			// 
			// label34
			// 
			this.label34.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label34.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label34.Location = new System.Drawing.Point(5, 50);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(335, 320);
			this.label34.TabIndex = 10;
			this.label34.Text = "Submission scope is determined by the system or method of submission. Thus an web" +
				"site promotion effort may employ various methods of submission such as direcotor" +
				"y submission, article submission, search engine submission, blog pinging, classi" +
				"fied ad submission, press release submission, software submission, etc.";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(5, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(190, 20);
			this.label1.TabIndex = 9;
			this.label1.Text = "Description of Submission Scope:";
			// 
			// txtScDesc
			// 
			this.txtScDesc.BackColor = System.Drawing.Color.LightCyan;
			this.txtScDesc.Location = new System.Drawing.Point(5, 25);
			this.txtScDesc.MaxLength = 64;
			this.txtScDesc.Name = "txtScDesc";
			this.txtScDesc.Size = new System.Drawing.Size(335, 20);
			this.txtScDesc.TabIndex = 8;
			this.txtScDesc.Text = "";
			// 
			// tpStatuses
			// 
			this.tpStatuses.Controls.Add(this.label33);
			this.tpStatuses.Controls.Add(this.txtStDesc);
			this.tpStatuses.Controls.Add(this.label5);
			this.tpStatuses.Location = new System.Drawing.Point(4, 22);
			this.tpStatuses.Name = "tpStatuses";
			this.tpStatuses.Size = new System.Drawing.Size(452, 377);
			this.tpStatuses.TabIndex = 3;
			this.tpStatuses.Tag = "0";
			this.tpStatuses.Text = "Statuses";
			// 
			// label33
			// 
			this.label33.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label33.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label33.Location = new System.Drawing.Point(5, 50);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(335, 325);
			this.label33.TabIndex = 8;
			this.label33.Text = "Submission status is the state of a submission which you can update in the submis" +
				"sion info. Usually standard statuses are sufficient. However, you can define add" +
				"itional statuses if required.";
			// 
			// txtStDesc
			// 
			this.txtStDesc.BackColor = System.Drawing.Color.LightCyan;
			this.txtStDesc.Location = new System.Drawing.Point(5, 25);
			this.txtStDesc.MaxLength = 32;
			this.txtStDesc.Name = "txtStDesc";
			this.txtStDesc.Size = new System.Drawing.Size(335, 20);
			this.txtStDesc.TabIndex = 7;
			this.txtStDesc.Text = "";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(5, 5);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(190, 20);
			this.label5.TabIndex = 6;
			this.label5.Text = "Description of Submission Status:";
			// 
			// tpPurposes
			// 
			this.tpPurposes.Controls.Add(this.label35);
			this.tpPurposes.Controls.Add(this.cmbScope2);
			this.tpPurposes.Controls.Add(this.label11);
			this.tpPurposes.Controls.Add(this.txtClass);
			this.tpPurposes.Controls.Add(this.label10);
			this.tpPurposes.Location = new System.Drawing.Point(4, 22);
			this.tpPurposes.Name = "tpPurposes";
			this.tpPurposes.Size = new System.Drawing.Size(452, 377);
			this.tpPurposes.TabIndex = 2;
			this.tpPurposes.Tag = "0";
			this.tpPurposes.Text = "Categories";
			// 
			// label35
			// 
			this.label35.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label35.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label35.Location = new System.Drawing.Point(5, 75);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(335, 295);
			this.label35.TabIndex = 28;
			this.label35.Text = "In PriterioForm sites can be categorized within a partcular scope of submission. Ex" +
				"ample - if the scope is for directory submission, sites can be categorized as ge" +
				"neral directory, shopping directory, sports directory, entertainment directory, " +
				"etc.  Normally you may not need additional categories, however, you are free to " +
				"define new ones when required.";
			// 
			// cmbScope2
			// 
			this.cmbScope2.BackColor = System.Drawing.Color.LightCyan;
			this.cmbScope2.Location = new System.Drawing.Point(150, 50);
			this.cmbScope2.MaxDropDownItems = 16;
			this.cmbScope2.Name = "cmbScope2";
			this.cmbScope2.Size = new System.Drawing.Size(190, 21);
			this.cmbScope2.TabIndex = 27;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(5, 50);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(135, 20);
			this.label11.TabIndex = 26;
			this.label11.Text = "Scope of Submission:";
			// 
			// txtClass
			// 
			this.txtClass.BackColor = System.Drawing.Color.LightCyan;
			this.txtClass.Location = new System.Drawing.Point(5, 25);
			this.txtClass.MaxLength = 64;
			this.txtClass.Name = "txtClass";
			this.txtClass.Size = new System.Drawing.Size(335, 20);
			this.txtClass.TabIndex = 5;
			this.txtClass.Text = "";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(5, 5);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(190, 20);
			this.label10.TabIndex = 4;
			this.label10.Text = "Description of Site Category:";
			// 
			// tpCustomers
			// 
			this.tpCustomers.Controls.Add(this.label39);
			this.tpCustomers.Controls.Add(this.label25);
			this.tpCustomers.Controls.Add(this.label26);
			this.tpCustomers.Controls.Add(this.label23);
			this.tpCustomers.Controls.Add(this.label24);
			this.tpCustomers.Controls.Add(this.label21);
			this.tpCustomers.Controls.Add(this.label22);
			this.tpCustomers.Controls.Add(this.label19);
			this.tpCustomers.Controls.Add(this.label20);
			this.tpCustomers.Controls.Add(this.label17);
			this.tpCustomers.Controls.Add(this.label18);
			this.tpCustomers.Controls.Add(this.label16);
			this.tpCustomers.Controls.Add(this.label15);
			this.tpCustomers.Controls.Add(this.txtCustNote);
			this.tpCustomers.Controls.Add(this.txtEmail);
			this.tpCustomers.Controls.Add(this.txtPhone);
			this.tpCustomers.Controls.Add(this.txtCountry);
			this.tpCustomers.Controls.Add(this.txtZip);
			this.tpCustomers.Controls.Add(this.txtState);
			this.tpCustomers.Controls.Add(this.txtCity);
			this.tpCustomers.Controls.Add(this.txtWebsite);
			this.tpCustomers.Controls.Add(this.txtAddr2);
			this.tpCustomers.Controls.Add(this.txtAddr1);
			this.tpCustomers.Controls.Add(this.txtCustomer);
			this.tpCustomers.Location = new System.Drawing.Point(4, 22);
			this.tpCustomers.Name = "tpCustomers";
			this.tpCustomers.Size = new System.Drawing.Size(452, 377);
			this.tpCustomers.TabIndex = 5;
			this.tpCustomers.Text = "Customers";
			// 
			// label39
			// 
			this.label39.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label39.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label39.Location = new System.Drawing.Point(5, 300);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(100, 70);
			this.label39.TabIndex = 32;
			this.label39.Text = "A customer or company can have multiple profiles having various submission scope" +
				"s.";
			this.label39.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label25
			// 
			this.label25.Location = new System.Drawing.Point(110, 5);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(335, 20);
			this.label25.TabIndex = 31;
			this.label25.Text = "Customer/Company Information";
			this.label25.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(5, 275);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(100, 20);
			this.label26.TabIndex = 30;
			this.label26.Text = "Note:";
			this.label26.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(5, 250);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(100, 20);
			this.label23.TabIndex = 29;
			this.label23.Text = "Website:";
			this.label23.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(5, 225);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(100, 20);
			this.label24.TabIndex = 28;
			this.label24.Text = "Email:";
			this.label24.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(5, 200);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(100, 20);
			this.label21.TabIndex = 27;
			this.label21.Text = "Phone:";
			this.label21.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(5, 175);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(100, 20);
			this.label22.TabIndex = 26;
			this.label22.Text = "Country:";
			this.label22.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(5, 150);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(100, 20);
			this.label19.TabIndex = 25;
			this.label19.Text = "Zip:";
			this.label19.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(5, 125);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(100, 20);
			this.label20.TabIndex = 24;
			this.label20.Text = "State:";
			this.label20.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(5, 100);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(100, 20);
			this.label17.TabIndex = 23;
			this.label17.Text = "City:";
			this.label17.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(5, 75);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(100, 20);
			this.label18.TabIndex = 22;
			this.label18.Text = "Address 2:";
			this.label18.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(5, 50);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(100, 20);
			this.label16.TabIndex = 21;
			this.label16.Text = "Address 1:";
			this.label16.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(5, 25);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(100, 20);
			this.label15.TabIndex = 20;
			this.label15.Text = "Company:";
			this.label15.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtCustNote
			// 
			this.txtCustNote.BackColor = System.Drawing.Color.LightCyan;
			this.txtCustNote.Location = new System.Drawing.Point(110, 275);
			this.txtCustNote.Multiline = true;
			this.txtCustNote.Name = "txtCustNote";
			this.txtCustNote.Size = new System.Drawing.Size(335, 95);
			this.txtCustNote.TabIndex = 19;
			this.txtCustNote.Text = "";
			// 
			// txtEmail
			// 
			this.txtEmail.BackColor = System.Drawing.Color.LightCyan;
			this.txtEmail.Location = new System.Drawing.Point(110, 225);
			this.txtEmail.MaxLength = 64;
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.Size = new System.Drawing.Size(335, 20);
			this.txtEmail.TabIndex = 18;
			this.txtEmail.Text = "";
			// 
			// txtPhone
			// 
			this.txtPhone.BackColor = System.Drawing.Color.LightCyan;
			this.txtPhone.Location = new System.Drawing.Point(110, 200);
			this.txtPhone.MaxLength = 64;
			this.txtPhone.Name = "txtPhone";
			this.txtPhone.Size = new System.Drawing.Size(335, 20);
			this.txtPhone.TabIndex = 17;
			this.txtPhone.Text = "";
			// 
			// txtCountry
			// 
			this.txtCountry.BackColor = System.Drawing.Color.LightCyan;
			this.txtCountry.Location = new System.Drawing.Point(110, 175);
			this.txtCountry.MaxLength = 64;
			this.txtCountry.Name = "txtCountry";
			this.txtCountry.Size = new System.Drawing.Size(335, 20);
			this.txtCountry.TabIndex = 16;
			this.txtCountry.Text = "";
			// 
			// txtZip
			// 
			this.txtZip.BackColor = System.Drawing.Color.LightCyan;
			this.txtZip.Location = new System.Drawing.Point(110, 150);
			this.txtZip.MaxLength = 64;
			this.txtZip.Name = "txtZip";
			this.txtZip.Size = new System.Drawing.Size(335, 20);
			this.txtZip.TabIndex = 15;
			this.txtZip.Text = "";
			// 
			// txtState
			// 
			this.txtState.BackColor = System.Drawing.Color.LightCyan;
			this.txtState.Location = new System.Drawing.Point(110, 125);
			this.txtState.MaxLength = 64;
			this.txtState.Name = "txtState";
			this.txtState.Size = new System.Drawing.Size(335, 20);
			this.txtState.TabIndex = 14;
			this.txtState.Text = "";
			// 
			// txtCity
			// 
			this.txtCity.BackColor = System.Drawing.Color.LightCyan;
			this.txtCity.Location = new System.Drawing.Point(110, 100);
			this.txtCity.MaxLength = 64;
			this.txtCity.Name = "txtCity";
			this.txtCity.Size = new System.Drawing.Size(335, 20);
			this.txtCity.TabIndex = 13;
			this.txtCity.Text = "";
			// 
			// txtWebsite
			// 
			this.txtWebsite.BackColor = System.Drawing.Color.LightCyan;
			this.txtWebsite.Location = new System.Drawing.Point(110, 250);
			this.txtWebsite.MaxLength = 64;
			this.txtWebsite.Name = "txtWebsite";
			this.txtWebsite.Size = new System.Drawing.Size(335, 20);
			this.txtWebsite.TabIndex = 12;
			this.txtWebsite.Text = "";
			// 
			// txtAddr2
			// 
			this.txtAddr2.BackColor = System.Drawing.Color.LightCyan;
			this.txtAddr2.Location = new System.Drawing.Point(110, 75);
			this.txtAddr2.MaxLength = 64;
			this.txtAddr2.Name = "txtAddr2";
			this.txtAddr2.Size = new System.Drawing.Size(335, 20);
			this.txtAddr2.TabIndex = 11;
			this.txtAddr2.Text = "";
			// 
			// txtAddr1
			// 
			this.txtAddr1.BackColor = System.Drawing.Color.LightCyan;
			this.txtAddr1.Location = new System.Drawing.Point(110, 50);
			this.txtAddr1.MaxLength = 64;
			this.txtAddr1.Name = "txtAddr1";
			this.txtAddr1.Size = new System.Drawing.Size(335, 20);
			this.txtAddr1.TabIndex = 10;
			this.txtAddr1.Text = "";
			// 
			// txtCustomer
			// 
			this.txtCustomer.BackColor = System.Drawing.Color.LightCyan;
			this.txtCustomer.Location = new System.Drawing.Point(110, 25);
			this.txtCustomer.MaxLength = 64;
			this.txtCustomer.Name = "txtCustomer";
			this.txtCustomer.Size = new System.Drawing.Size(335, 20);
			this.txtCustomer.TabIndex = 9;
			this.txtCustomer.Text = "";
			// 
			// tpProjects
			// 
			this.tpProjects.Controls.Add(this.cmbScope3);
			this.tpProjects.Controls.Add(this.label37);
			this.tpProjects.Controls.Add(this.label32);
			this.tpProjects.Controls.Add(this.clstPPID);
			this.tpProjects.Controls.Add(this.clstPID);
			this.tpProjects.Controls.Add(this.btnAllExclude2);
			this.tpProjects.Controls.Add(this.btnSelExclude2);
			this.tpProjects.Controls.Add(this.btnSelInclude2);
			this.tpProjects.Controls.Add(this.btnAllInclude2);
			this.tpProjects.Controls.Add(this.label30);
			this.tpProjects.Controls.Add(this.label31);
			this.tpProjects.Controls.Add(this.label29);
			this.tpProjects.Controls.Add(this.label27);
			this.tpProjects.Controls.Add(this.label28);
			this.tpProjects.Controls.Add(this.txtPrjNote);
			this.tpProjects.Controls.Add(this.txtPrjTitle);
			this.tpProjects.Location = new System.Drawing.Point(4, 22);
			this.tpProjects.Name = "tpProjects";
			this.tpProjects.Size = new System.Drawing.Size(452, 377);
			this.tpProjects.TabIndex = 6;
			this.tpProjects.Text = "Projects";
			// 
			// cmbScope3
			// 
			this.cmbScope3.BackColor = System.Drawing.Color.LightCyan;
			this.cmbScope3.Location = new System.Drawing.Point(110, 50);
			this.cmbScope3.MaxDropDownItems = 16;
			this.cmbScope3.Name = "cmbScope3";
			this.cmbScope3.Size = new System.Drawing.Size(190, 21);
			this.cmbScope3.TabIndex = 47;
			// 
			// label37
			// 
			this.label37.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label37.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label37.Location = new System.Drawing.Point(5, 100);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(100, 270);
			this.label37.TabIndex = 46;
			this.label37.Text = "A submission project in PriterioForm is collection of profiles having identical sc" +
				"ope. Profiles are grouped together so that all the profiles can be submitted to" +
				" an web form in sequence. A project can be created for a single or multiple cust" +
				"omers. A project can be a significant time saver because multiple submissions in" +
				" a row is possible.";
			this.label37.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label32
			// 
			this.label32.Location = new System.Drawing.Point(5, 50);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(100, 20);
			this.label32.TabIndex = 45;
			this.label32.Text = "Scope of Submisn:";
			this.label32.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// clstPPID
			// 
			this.clstPPID.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left);
			this.clstPPID.BackColor = System.Drawing.Color.LightCyan;
			this.clstPPID.Location = new System.Drawing.Point(295, 185);
			this.clstPPID.Name = "clstPPID";
			this.clstPPID.Size = new System.Drawing.Size(150, 184);
			this.clstPPID.TabIndex = 37;
			this.clstPPID.SelectedIndexChanged += new System.EventHandler(this.clstPPID_SelectedIndexChanged);
			// 
			// clstPID
			// 
			this.clstPID.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left);
			this.clstPID.BackColor = System.Drawing.Color.LightCyan;
			this.clstPID.Location = new System.Drawing.Point(110, 185);
			this.clstPID.Name = "clstPID";
			this.clstPID.Size = new System.Drawing.Size(150, 184);
			this.clstPID.TabIndex = 36;
			// 
			// btnAllExclude2
			// 
			this.btnAllExclude2.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnAllExclude2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAllExclude2.Location = new System.Drawing.Point(265, 315);
			this.btnAllExclude2.Name = "btnAllExclude2";
			this.btnAllExclude2.Size = new System.Drawing.Size(25, 20);
			this.btnAllExclude2.TabIndex = 43;
			this.btnAllExclude2.Text = "<<";
			this.btnAllExclude2.Click += new System.EventHandler(this.btnAllExclude2_Click);
			// 
			// btnSelExclude2
			// 
			this.btnSelExclude2.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnSelExclude2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSelExclude2.Location = new System.Drawing.Point(265, 260);
			this.btnSelExclude2.Name = "btnSelExclude2";
			this.btnSelExclude2.Size = new System.Drawing.Size(25, 20);
			this.btnSelExclude2.TabIndex = 42;
			this.btnSelExclude2.Text = "<";
			this.btnSelExclude2.Click += new System.EventHandler(this.btnSelExclude2_Click);
			// 
			// btnSelInclude2
			// 
			this.btnSelInclude2.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnSelInclude2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSelInclude2.Location = new System.Drawing.Point(265, 235);
			this.btnSelInclude2.Name = "btnSelInclude2";
			this.btnSelInclude2.Size = new System.Drawing.Size(25, 20);
			this.btnSelInclude2.TabIndex = 41;
			this.btnSelInclude2.Text = ">";
			this.btnSelInclude2.Click += new System.EventHandler(this.btnSelInclude2_Click);
			// 
			// btnAllInclude2
			// 
			this.btnAllInclude2.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnAllInclude2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAllInclude2.Location = new System.Drawing.Point(265, 185);
			this.btnAllInclude2.Name = "btnAllInclude2";
			this.btnAllInclude2.Size = new System.Drawing.Size(25, 20);
			this.btnAllInclude2.TabIndex = 40;
			this.btnAllInclude2.Tag = "Copy all selected fields";
			this.btnAllInclude2.Text = ">>";
			this.btnAllInclude2.Click += new System.EventHandler(this.btnAllInclude2_Click);
			// 
			// label30
			// 
			this.label30.Location = new System.Drawing.Point(300, 165);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(145, 20);
			this.label30.TabIndex = 39;
			this.label30.Text = "Profile Profiles Selected:";
			// 
			// label31
			// 
			this.label31.Location = new System.Drawing.Point(110, 165);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(145, 20);
			this.label31.TabIndex = 38;
			this.label31.Text = "Select Project Profiles:";
			// 
			// label29
			// 
			this.label29.Location = new System.Drawing.Point(110, 5);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(335, 20);
			this.label29.TabIndex = 35;
			this.label29.Text = "Project Information";
			this.label29.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label27
			// 
			this.label27.Location = new System.Drawing.Point(5, 75);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(100, 20);
			this.label27.TabIndex = 34;
			this.label27.Text = "Project Note:";
			this.label27.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label28
			// 
			this.label28.Location = new System.Drawing.Point(5, 25);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(100, 20);
			this.label28.TabIndex = 33;
			this.label28.Text = "Project Title:";
			this.label28.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtPrjNote
			// 
			this.txtPrjNote.BackColor = System.Drawing.Color.LightCyan;
			this.txtPrjNote.Location = new System.Drawing.Point(110, 75);
			this.txtPrjNote.Multiline = true;
			this.txtPrjNote.Name = "txtPrjNote";
			this.txtPrjNote.Size = new System.Drawing.Size(335, 85);
			this.txtPrjNote.TabIndex = 32;
			this.txtPrjNote.Text = "";
			// 
			// txtPrjTitle
			// 
			this.txtPrjTitle.BackColor = System.Drawing.Color.LightCyan;
			this.txtPrjTitle.Location = new System.Drawing.Point(110, 25);
			this.txtPrjTitle.MaxLength = 64;
			this.txtPrjTitle.Name = "txtPrjTitle";
			this.txtPrjTitle.Size = new System.Drawing.Size(335, 20);
			this.txtPrjTitle.TabIndex = 31;
			this.txtPrjTitle.Text = "";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnRefresh);
			this.panel1.Controls.Add(this.btnClose);
			this.panel1.Controls.Add(this.btnImport);
			this.panel1.Controls.Add(this.btnExport);
			this.panel1.Controls.Add(this.btnCopy);
			this.panel1.Controls.Add(this.btnUpd);
			this.panel1.Controls.Add(this.btnDel);
			this.panel1.Controls.Add(this.btnAdd);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 403);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(624, 35);
			this.panel1.TabIndex = 13;
			// 
			// btnRefresh
			// 
			this.btnRefresh.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnRefresh.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnRefresh.Location = new System.Drawing.Point(540, 5);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(72, 24);
			this.btnRefresh.TabIndex = 20;
			this.btnRefresh.Text = "Refresh";
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(-100, -100);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(42, 37);
			this.btnClose.TabIndex = 19;
			this.btnClose.Text = "X";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnImport
			// 
			this.btnImport.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnImport.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnImport.Location = new System.Drawing.Point(85, 5);
			this.btnImport.Name = "btnImport";
			this.btnImport.Size = new System.Drawing.Size(70, 25);
			this.btnImport.TabIndex = 18;
			this.btnImport.Text = "Import...";
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// btnExport
			// 
			this.btnExport.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnExport.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnExport.Location = new System.Drawing.Point(10, 5);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(70, 25);
			this.btnExport.TabIndex = 17;
			this.btnExport.Text = "Export...";
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// btnCopy
			// 
			this.btnCopy.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnCopy.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCopy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnCopy.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnCopy.Location = new System.Drawing.Point(190, 5);
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.Size = new System.Drawing.Size(72, 24);
			this.btnCopy.TabIndex = 16;
			this.btnCopy.Text = "Copy";
			this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
			// 
			// btnUpd
			// 
			this.btnUpd.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnUpd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnUpd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnUpd.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnUpd.Location = new System.Drawing.Point(270, 5);
			this.btnUpd.Name = "btnUpd";
			this.btnUpd.Size = new System.Drawing.Size(72, 24);
			this.btnUpd.TabIndex = 15;
			this.btnUpd.Text = "Save";
			this.btnUpd.Click += new System.EventHandler(this.btnUpd_Click);
			// 
			// btnDel
			// 
			this.btnDel.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnDel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnDel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnDel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnDel.Location = new System.Drawing.Point(430, 5);
			this.btnDel.Name = "btnDel";
			this.btnDel.Size = new System.Drawing.Size(72, 24);
			this.btnDel.TabIndex = 14;
			this.btnDel.Text = "Delete";
			this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnAdd.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnAdd.Location = new System.Drawing.Point(350, 5);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(72, 24);
			this.btnAdd.TabIndex = 13;
			this.btnAdd.Text = "Add";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.lnkProfInfo);
			this.panel2.Controls.Add(this.lstKey);
			this.panel2.Controls.Add(this.lblKeyDesc);
			this.panel2.Controls.Add(this.linkProfVar);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(160, 403);
			this.panel2.TabIndex = 14;
			// 
			// lnkProfInfo
			// 
			this.lnkProfInfo.Location = new System.Drawing.Point(5, 10);
			this.lnkProfInfo.Name = "lnkProfInfo";
			this.lnkProfInfo.Size = new System.Drawing.Size(70, 15);
			this.lnkProfInfo.TabIndex = 7;
			this.lnkProfInfo.TabStop = true;
			this.lnkProfInfo.Text = "Show profile";
			this.lnkProfInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkProfInfo_LinkClicked);
			// 
			// lstKey
			// 
			this.lstKey.BackColor = System.Drawing.Color.LightCyan;
			this.lstKey.Location = new System.Drawing.Point(5, 47);
			this.lstKey.Name = "lstKey";
			this.lstKey.Size = new System.Drawing.Size(150, 355);
			this.lstKey.TabIndex = 5;
			// 
			// lblKeyDesc
			// 
			this.lblKeyDesc.Location = new System.Drawing.Point(5, 30);
			this.lblKeyDesc.Name = "lblKeyDesc";
			this.lblKeyDesc.Size = new System.Drawing.Size(175, 20);
			this.lblKeyDesc.TabIndex = 6;
			this.lblKeyDesc.Text = "Field Identity:";
			// 
			// linkProfVar
			// 
			this.linkProfVar.Location = new System.Drawing.Point(75, 10);
			this.linkProfVar.Name = "linkProfVar";
			this.linkProfVar.Size = new System.Drawing.Size(85, 15);
			this.linkProfVar.TabIndex = 8;
			this.linkProfVar.TabStop = true;
			this.linkProfVar.Text = "Show variation";
			this.linkProfVar.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkProfVar_LinkClicked);
			// 
			// frmConfigure
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(624, 438);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Helper.SetHelpKeyword(this, "start/exercise-directory-profile.html");
			this.Helper.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.Helper.SetHelpString(this, "");
			this.MinimizeBox = false;
			this.Name = "frmConfigure";
			this.Helper.SetShowHelp(this, true);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Configure Profiles";
			this.tabControl1.ResumeLayout(false);
			this.tpProfiles.ResumeLayout(false);
			this.tpFields.ResumeLayout(false);
			this.tpScopes.ResumeLayout(false);
			this.tpStatuses.ResumeLayout(false);
			this.tpPurposes.ResumeLayout(false);
			this.tpCustomers.ResumeLayout(false);
			this.tpProjects.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// Points the shared key list at the table of the current tab. The data member path is the
		/// same one that tab's controls are bound with, so moving through the list moves those
		/// controls to the same row.
		/// </summary>
		private void SelectKey()
		{
			switch (this.tabControl1.SelectedTab.Name)
			{
				case "tpProfiles" :
				{
					BindList(lstKey, dsProfiles, "KProfile.PID", "KProfile.PID");
					// Called directly with null arguments so the value-picker link matches the
					// field selected in the newly bound list; the handler ignores its arguments.
					this.clstPFID_SelectedIndexChanged (null, null);
					break;
				}
				case "tpPurposes" :
				{
					BindList(lstKey, dsCategories, "KSClass.CID", "KSClass.CID");
					break;
				}
				case "tpFields" :
				{
					BindList(lstKey, dsFields, "KField.FID", "KField.FID");
					break;
				}
				case "tpStatuses" :
				{
					BindList(lstKey, dsStatuses, "KStatus.STATUS", "KStatus.STATUS");
					break;
				}
				case "tpScopes" :
				{
					// For scopes the list shows SCID, but its SelectedValue is the Scope
					// description.
					BindList(lstKey, dsScopes, "KScope.SCID", "KScope.Scope");
					break;
				}
				case "tpCustomers" :
				{
					BindList(lstKey, dsCustomers, "KCust.CUSTID", "KCust.CUSTID");
					break;
				}
				case "tpProjects" :
				{
					BindList(lstKey, dsProjects, "KProject.PRJID", "KProject.PRJID");
					this.clstPPID_SelectedIndexChanged (null, null);
					break;
				}
			}
		}

		/// <summary>
		/// Saves every DataSet, not just the current tab's, and then reloads them all. Add, Copy
		/// and Delete also call it to commit their changes.
		/// </summary>
		private void btnUpd_Click(object sender, System.EventArgs e)
		{
			try {
				int ki, fi, pi;
                // Indexes are captured before the reload so the same positions can be reselected
                // afterwards; SetSelection skips any that no longer exist.
                GetSelection (out ki, out fi, out pi); //use selected index later
				// Moving each selection away and back commits edits still pending in the bound
				// controls to their rows, so they are included in the writes below.
				// A list of one row cannot move, so each bound table's current edit is ended too.
				MoveSelection();
				foreach (Control c in new Control[] {txtPFValue, txtPDesc, txtFLabel, txtClass, txtStDesc, txtScDesc, txtCustomer, txtPrjTitle})
					c.DataBindings[0].BindingManagerBase.EndCurrentEdit();
				// In both related pairs the child table (KPField, KPProfs) is written before its
				// parent.
				KBFConn.UpdateData (KBFConn.dadKPField, dsProfiles, false, 1, true);
				KBFConn.UpdateData (KBFConn.dadKProfile,    dsProfiles,     false, 0, false);
				KBFConn.UpdateData (KBFConn.dadKField,      dsFields,       false, 0, false);
				KBFConn.UpdateData (KBFConn.dadKSClass,     dsCategories,   false, 0, false);
				KBFConn.UpdateData (KBFConn.dadKStatus,     dsStatuses,     false, 0, false);
				KBFConn.UpdateData (KBFConn.dadKScope,      dsScopes,       false, 0, false);
				KBFConn.UpdateData (KBFConn.dadKCust,       dsCustomers,    false, 0, false);
				KBFConn.UpdateData (KBFConn.dadKPProfs,     dsProjects,     false, 1, true);
				KBFConn.UpdateData (KBFConn.dadKProject,    dsProjects,     false, 0, false);
				this.ContentRefresh();
			    this.SetSelection (ki, fi, pi);
			} 
			catch (Exception oe) 
			{
				// Shows the full exception text. Nothing after the failing call runs, so later
				// tables stay unsaved and no reload happens.
				KPrompt.Oops ("" + oe, "Update Record");
			}
		}

		/// <summary>
		/// Duplicates the selected record under a new key entered by the user, copying rows
		/// directly in the database with KData.CopyRow; for profiles and projects the child rows go
		/// with the parent. lblKeyDesc.Text, set by GetContextObjects, names the record kind in the
		/// prompts.
		/// </summary>
		private void btnCopy_Click(object sender, System.EventArgs e)
		{
			string mybase = lblKeyDesc.Text;
			string copyto = KPrompt.AskInput ("Enter Copied to " + mybase, "Copy " + mybase, "");
			// An empty answer cancels the copy.
			if (copyto != "") 
			{
				if (KPrompt.AskYN("Copy " + mybase + " [" + lstKey.Text + "] to [" + copyto + "]?", "Copy " + mybase))
				{
					try
					{
						// The tables are chosen by strKeyField, so it must match the tab as set by
						// GetContextObjects; an unmatched value copies nothing.
						switch (this.strKeyField)
						{
							case "PID":
							{
								KData.CopyRow ("KProfile",  "PID", lstKey.Text, copyto);
								KData.CopyRow ("KPField",   "PID", lstKey.Text, copyto);
								break;
							}
							case "CID":
							{
								KData.CopyRow ("KSClass",   "CID", lstKey.Text, copyto);
								break;
							}
							case "FID":
							{
								KData.CopyRow ("KField",    "FID", lstKey.Text, copyto);
								break;
							}
							case "Status":
							{
								KData.CopyRow ("KStatus",   "Status", lstKey.Text, copyto);
								break;
							}
							case "SCID":
							{
								KData.CopyRow ("KScope",    "SCID", lstKey.Text, copyto);
								break;
							}
							case "CUSTID":
							{
								KData.CopyRow ("KCust",     "CUSTID", lstKey.Text, copyto);
								break;
							}
							case "PRJID":
							{
								KData.CopyRow ("KProject",  "PRJID", lstKey.Text, copyto);
								KData.CopyRow ("KPProfs",   "PRJID", lstKey.Text, copyto);
								break;
							}
						}

						// Saving and then reloading brings the copied rows, which so far exist
						// only in the database, into the DataSets; the new key is then selected by
						// its text.
						this.btnUpd_Click (null, null);
						this.lstKey.Text = copyto; 
						SetCurProfile();
					}
					catch (System.Data.OleDb.OleDbException oe)
					{
						// Only database errors are caught here; any other exception leaves the
						// handler.
						KPrompt.Oops ("" + oe, "Copy " + mybase);
					}
				}
			}

		}

		/// <summary>
		/// Adds a row that holds only the entered key to the current tab's table; the other columns
		/// keep their defaults. Saving writes the row and reloads, and the new key is then
		/// selected.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			string mybase=lblKeyDesc.Text;                                                                                                        
			string newid = KPrompt.AskInput("Enter " + mybase, "Add " + mybase, "");
			if (newid != "")
			{
				try 
				{
					// A one-element array fills only the first column, so the key column has to be
					// the first column of each table.
					object[] newRow = {newid};
					dsTab.Tables[strTable].Rows.Add(newRow);
					this.btnUpd_Click (null, null);
					this.lstKey.Text = newid; SetCurProfile();
				}
				catch (Exception oe)
				{
					KPrompt.Oops ("" + oe, "Add Record");
				}
			}
		}

		private void btnDel_Click(object sender, System.EventArgs e)
		{
			string mybase=lblKeyDesc.Text;
			if (KPrompt.AskYN("Permanently Delete " + mybase + " [" + lstKey.Text + "]?", "Deleting " + mybase)) 
			{
				try
				{
					// The key list's selected index is used as the row position in the table.
					int i = lstKey.SelectedIndex;
					dsTab.Tables[strTable].Rows[i].Delete();
					// Selecting the previous key before saving makes btnUpd_Click capture and
					// restore that position. Deleting the item at index 3 leaves index 2 selected
					// after the reload, while deleting index 0 keeps index 0.
					if (i>0) lstKey.SelectedIndex=i-1;
					this.btnUpd_Click (null, null);
					this.SetCurProfile();
				}
				catch (Exception oe)
				{
					KPrompt.Oops ("" + oe, "Delete Record");
				}
			}
		}

		/// <summary>
		/// Sets the shared per-tab state that Add, Copy, Delete, Export and Import read: the table
		/// and its DataSet, the key column, the record name used in prompts, the file extension and
		/// the fIdx value. Export and Import are enabled only on the Profiles, Customers and
		/// Projects tabs, the three cases that set IsEX.
		/// </summary>
		private void GetContextObjects()
		{
			bool IsEX = false;
			switch (this.tabControl1.SelectedTab.Name)
			{
				case "tpProfiles" :
				{
					btnUpd.Enabled     = true;
					strTable           = "KProfile";
					strWhat            = "Profile";
					strKeyField        = "PID";
					lblKeyDesc.Text    = "Profile Name";
					dsTab              = dsProfiles;
					IsEX               = true;
					strExt			   = ".prf";
					fIdx               = 1;
					break;
				}
				case "tpFields" :
				{
					btnUpd.Enabled     = true;
					strTable           = "KField";
					strWhat            = "Field";
					strKeyField        = "FID";
					lblKeyDesc.Text    = "Field Name";
					dsTab              = dsFields;
					strExt			   = ".fld";
					fIdx               = 1;
					break;
				}
				case "tpPurposes" :
				{
					btnUpd.Enabled     = true;
					strTable           = "KSClass";
					strWhat            = "Category";
					strKeyField        = "CID";
					lblKeyDesc.Text    = "Site Category ID";
					dsTab              = dsCategories;
					strExt			   = ".cid";
					fIdx               = 1;
					break;
				}
				case "tpStatuses" :
				{
					btnUpd.Enabled     = true;
					strTable           = "KStatus";
					strWhat            = "Submission Status";
					strKeyField        = "Status";
					lblKeyDesc.Text    = "Submission Status";
					dsTab              = dsStatuses;
					strExt			   = ".sts";
					fIdx               = 1;
					break;
				}
				case "tpScopes" :
				{
					btnUpd.Enabled     = true;
					strTable           = "KScope";
					strWhat            = "Submission Scope";
					strKeyField        = "SCID";
					lblKeyDesc.Text    = "Submission Scope";
					dsTab              = dsScopes;
					strExt			   = ".scp";
					fIdx               = 1;
					break;
				}
				case "tpCustomers" :
				{
					btnUpd.Enabled     = true;
					strTable           = "KCust";
					strWhat            = "Company";
					strKeyField        = "CUSTID";
					lblKeyDesc.Text    = "Company ID";
					dsTab              = dsCustomers;
					IsEX               = true;
					strExt			   = ".com";
					fIdx               = 2;
					break;
				}
				case "tpProjects" :
				{
					btnUpd.Enabled     = true;
					strTable           = "KProject";
					strWhat            = "Project";
					strKeyField        = "PRJID";
					lblKeyDesc.Text    = "Project ID";
					dsTab              = dsProjects;
					IsEX               = true;
					strExt			   = ".prj";
					fIdx               = 3;
					break;
				}
			}

			btnExport.Enabled  = IsEX;
			btnImport.Enabled  = IsEX;
		}
		
		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			GetContextObjects();
			SelectKey();
			// Restores the index the tab last had, which SetCurProfile stored in its Tag; the
			// guard avoids setting an index on an empty list.
			if (lstKey.Items.Count > 0)lstKey.SelectedIndex = System.Convert.ToInt16(this.tabControl1.SelectedTab.Tag);

		}

		//uses fields list in KField to generate list of available fields
		private void IncludeList()
		{
			DataRow drow;
			DataRowView drowv;
			string scell;
			string fid;
			bool already;

			// The array is sized to the number of fields, the most that can be available. i tracks
			// the last filled slot, so it stays -1 when the profile already holds every field.
			Array myarray = Array.CreateInstance(typeof(string), dsFields.Tables["KField"].Rows.Count);
			int i = -1;
			//iterate for new items in list
			foreach (object o in dsFields.Tables["KField"].Rows) 
			{
				drow = (DataRow) o;
				scell = drow.ItemArray[0].ToString();

				//iterate for already existing items
				already = false;
				// Compares against the profile's current KPField rows as shown in clstPFID. With
				// fields A, B and C and a profile holding B, clstFID ends up with A and C.
				foreach (object p in clstPFID.Items)
				{
					drowv = (DataRowView) p;
					fid     = drowv.Row.ItemArray[1].ToString(); //2nd column is FID not PFID
					if (fid == scell) {already = true; break; }
				}
				if (!already) { i++; myarray.SetValue (scell, i); };
			}

			//add all of unique new items
			this.clstFID.Items.Clear();
			// clstFID holds plain strings rather than bound rows, so it is rebuilt by hand here
			// and edited item by item in ExcludeInclude.
			for (int j = 0; j <= i; j++) clstFID.Items.Add (myarray.GetValue(j).ToString());
		}
		//uses profiles list in KProfile to generate list of available profiles
		private void IncludeList2()
		{
			DataRow drow;
			DataRowView drowv;
			string scell;
			string pid;
			bool already;

			// Same scheme as IncludeList: profiles not already among the selected project's
			// KPProfs rows are listed in clstPID.
			Array myarray = Array.CreateInstance(typeof(string), dsProfiles.Tables["KProfile"].Rows.Count);
			int i = -1;
			//iterate for new items in list
			foreach (object o in dsProfiles.Tables["KProfile"].Rows) 
			{
				drow = (DataRow) o;
				scell = drow.ItemArray[0].ToString();

				//iterate for already existing items
				already = false;
				foreach (object p in clstPPID.Items)
				{
					drowv = (DataRowView) p;
					pid     = drowv.Row.ItemArray[1].ToString(); //2nd column is PID
					if (pid == scell) {already = true; break; }
				}
				if (!already) { i++; myarray.SetValue (scell, i); };
			}

			//add all of unique new items
			this.clstPID.Items.Clear();
			for (int j = 0; j <= i; j++) clstPID.Items.Add (myarray.GetValue(j).ToString());
		}

		/// <summary>
		/// Moves field identifiers between the available list clstFID (plain strings) and the
		/// profile's list clstPFID (bound to KPField child rows). Adding KPField rows makes them
		/// appear in clstPFID through the relation, and deleting them removes them. Changes stay in
		/// the DataSet until Save.
		/// </summary>
		private void ExcludeInclude (string exin)
		{
			switch (exin)
			{
				case ">>":
				{
					//copy all items to KPField
					foreach (object o in clstFID.Items)
					{
						string fid = o.ToString();
						// The new row holds the current profile key, the field, no value, and
						// false for the two flag columns.
						object[] mynewrow = {lstKey.Text, fid ,null, false, false};
						dsProfiles.Tables["KPField"].Rows.Add (mynewrow);
					}
					//redraw
					clstFID.Items.Clear();
					break;
				}
				case ">" :
				{
					//copy each checked items to KPField
					foreach (object o in clstFID.CheckedItems)
					{
						string fid = o.ToString();
						object[] mynewrow = {lstKey.Text, fid ,null, false, false};
						dsProfiles.Tables["KPField"].Rows.Add (mynewrow);
					}
					//redraw
					while (clstFID.CheckedItems.Count > 0) clstFID.Items.Remove (clstFID.CheckedItems[0]);
					break;
				}
				case "<" :
				{
					//drop each checked items from KPField
					int i = clstPFID.CheckedItems.Count;
					int[] j = new int[i];
					int k = -1;
					// The indices are copied first because each Delete removes an item from the
					// bound list and changes CheckedIndices.
					foreach (int m in clstPFID.CheckedIndices)
					 {
						 k++; j[k] = m;
					 }
					for (k = 0; k < i; k++)
					{
						// Each earlier deletion moves the later items up by one, so the k-th saved
						// index is lowered by k. With indices 1 and 4 checked, item 1 is deleted,
						// then item 3, which was item 4. This relies on the saved indices being in
						// ascending order.
						DataRowView myrowv = (DataRowView)  clstPFID.Items[j[k]-k];
						string fid = myrowv.Row.ItemArray[1].ToString();
						// The field goes back into the available list before its row is deleted,
						// while the row can still be read.
						clstFID.Items.Add (fid);

						myrowv.Delete();
					}
					break;
				}
				case "<<" :
				{
					//drop all items from KPField
					int i = clstPFID.Items.Count;
					for (int j = 0; j < i; j++)
					{
						// Always taking item 0 works because each Delete removes the first item
						// and the next one takes its place.
						DataRowView myrowv = (DataRowView) clstPFID.Items[0];
						string fid = myrowv.Row.ItemArray[1].ToString();
						clstFID.Items.Add (fid);

						myrowv.Delete();
					}
					break;
				}
			}
		}
		/// <summary>
		/// The same moves for projects: clstPID holds available profile keys and clstPPID holds the
		/// project's KPProfs rows. A new row is just the project key and the profile key.
		/// </summary>
		private void ExcludeInclude2 (string exin)
		{
			switch (exin)
			{
				case ">>":
				{
					//copy all items to KPProfs
					foreach (object o in clstPID.Items)
					{
						string pid = o.ToString();
						object[] mynewrow = {lstKey.Text, pid};
						dsProjects.Tables["KPProfs"].Rows.Add (mynewrow);
					}
					//redraw
					clstPID.Items.Clear();
					break;
				}
				case ">" :
				{
					//copy each checked items to KPProfs
					foreach (object o in clstPID.CheckedItems)
					{
						string pid = o.ToString();
						object[] mynewrow = {lstKey.Text, pid};
						dsProjects.Tables["KPProfs"].Rows.Add (mynewrow);
					}
					//redraw
					while (clstPID.CheckedItems.Count > 0) clstPID.Items.Remove (clstPID.CheckedItems[0]);
					break;
				}
				case "<" :
				{
					//drop each checked items from KPProfs
					int i = clstPPID.CheckedItems.Count;
					int[] j = new int[i];
					int k = -1;
					foreach (int m in clstPPID.CheckedIndices)
					{
						k++; j[k] = m;
					}
					for (k = 0; k < i; k++)
					{
						DataRowView myrowv = (DataRowView)  clstPPID.Items[j[k]-k];
						string pid = myrowv.Row.ItemArray[1].ToString();
						clstPID.Items.Add (pid);

						myrowv.Delete();
					}
					break;
				}
				case "<<" :
				{
					//drop all items from KPProfs
					int i = clstPPID.Items.Count;
					for (int j = 0; j < i; j++)
					{
						DataRowView myrowv = (DataRowView) clstPPID.Items[0];
						string pid = myrowv.Row.ItemArray[1].ToString();
						clstPID.Items.Add (pid);

						myrowv.Delete();
					}
					break;
				}
			}
		}
		private void btnAllInclude_Click(object sender, System.EventArgs e)
		{
			ExcludeInclude (">>");
		}

		private void btnSelInclude_Click(object sender, System.EventArgs e)
		{
			ExcludeInclude (">");
		}

		private void btnSelExclude_Click(object sender, System.EventArgs e)
		{
			ExcludeInclude ("<");
		}

		private void btnAllExclude_Click(object sender, System.EventArgs e)
		{
			ExcludeInclude ("<<");
		}

		/// <summary>
		/// The colour is shown as the label's background and stored, encoded by
		/// KInterface.Color2Tag, in its Tag, which is the property bound to KProfile.FillColor; a
		/// Label never validates, so the value is written to the row here.
		/// </summary>
		private void lblColor_Click(object sender, System.EventArgs e)
		{
			if (colorDialog1.ShowDialog() == DialogResult.OK)
			{
				this.lblColor.BackColor = colorDialog1.Color;
				this.lblColor.Tag       = KInterface.Color2Tag (this.lblColor.BackColor);
				this.lblColor.DataBindings["Tag"].WriteValue();
				this.lblColor.DataBindings["Tag"].BindingManagerBase.EndCurrentEdit();
			}
		
		}

		private void lstKey_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.SetCurProfile();
		}

		/// <summary>
		/// Runs after the user picks a key and after Add, Copy and Delete. On the Profiles and
		/// Projects tabs it publishes the key to KBFConn.fCur and rebuilds the available list for
		/// that record. On every tab it saves the index in the tab's Tag so the index can be
		/// restored when the tab is shown again.
		/// </summary>
		private void SetCurProfile()
		{
			if (tabControl1.SelectedTab.Name == "tpProfiles")
			{
				KBFConn.fCur.ActivePID = lstKey.Text;
				// A Tag that is null or cannot be converted leaves the colour unchanged.
				try {lblColor.BackColor = KInterface.Tag2Color (lblColor.Tag.ToString());} catch{};
				IncludeList();
				clstPFID_SelectedIndexChanged (null, null);
			}
			if (tabControl1.SelectedTab.Name == "tpProjects")
			{
				KBFConn.fCur.ActivePRJID = lstKey.Text;
				IncludeList2();
				clstPPID_SelectedIndexChanged (null, null);
			}
			tabControl1.SelectedTab.Tag = lstKey.SelectedIndex;
		}

		private void lstKey_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			this.SetCurProfile();
		}

		private void txtPFValue_TextChanged(object sender, System.EventArgs e)
		{
			this.ShowLen();
		}

		/// <summary>
		/// Changing the selection of a bound list changes the binding position, which ends the edit
		/// of the current row so typed values reach the DataSet; the selection is then set back.
		/// With 5 items and index 2 selected, the selection goes to 3 and back to 2. With index 4,
		/// the last, it goes to 3 and back. With a single item it goes to -1 and back to 0, which
		/// moves no position, so btnUpd_Click also ends the edit of each bound table.
		/// </summary>
		private void MoveSelection()
		{
			int N=0;
			int I=0;

			N = clstPFID.Items.Count;
			I = clstPFID.SelectedIndex;
			if (N > 0 && I < N-1) clstPFID.SelectedIndex = I + 1;
			if (N > 0 && I == N-1) clstPFID.SelectedIndex = I-1;
			clstPFID.SelectedIndex = I;

			N = clstPPID.Items.Count;
			I = clstPPID.SelectedIndex;
			if (N > 0 && I < N-1) clstPPID.SelectedIndex = I + 1;
			if (N > 0 && I == N-1) clstPPID.SelectedIndex = I-1;
			clstPPID.SelectedIndex = I;

			N = lstKey.Items.Count;
			I = lstKey.SelectedIndex;
			if (N > 0 && I < N-1) lstKey.SelectedIndex = I + 1;
			if (N > 0 && I == N-1) lstKey.SelectedIndex = I-1;
			lstKey.SelectedIndex = I;
		}

		private void GetSelection (out int i, out int j, out int k)
		{
			i = lstKey.SelectedIndex;
			j = clstPFID.SelectedIndex;
			k = clstPPID.SelectedIndex;
		}

		/// <summary>
		/// Skips -1, and swallows the error when an index lies past the end of a list that shrank
		/// in the reload.
		/// </summary>
		private void SetSelection (int i, int j, int k)
		{
			try {if (i > -1) lstKey.SelectedIndex = i; } catch {}
			try {if (j > -1) clstPFID.SelectedIndex = j;} catch {}
			try {if (k > -1) clstPPID.SelectedIndex = k;} catch {}
		}

		/// <summary>
		/// Stretches the key list down to the button panel, then sizes the tab control to match it
		/// and to the form's width. The value box grows by the same width and height change, so
		/// widening the tab control by 100 widens txtPFValue by 100.
		/// </summary>
		private void frmConfigure_Resize(object sender, EventArgs e)
		{
			int w = this.tabControl1.Width;
			int h = this.tabControl1.Height;
			this.lstKey.Height = panel1.Top - lstKey.Top;
			this.tabControl1.Height = lstKey.Top + lstKey.Height;
			this.tabControl1.Width = this.Width - tabControl1.Left - 10;
			w = this.tabControl1.Width - w;
			h = this.tabControl1.Height - h;
			this.txtPFValue.Width += w;
			this.txtPFValue.Height += h;
			// The note box keeps its width of 440 and is moved so its right edge lines up with the
			// value box.
			this.txtPNote.Left = txtPFValue.Left + txtPFValue.Width - 440;
			this.txtPNote.Top  = 25;
		}

		private void frmConfigure_KeyDown(object sender, KeyEventArgs e)
		{
			// F1 opens the profile tutorial topic in the help file.
			if (e.KeyCode == Keys.F1) Help.ShowHelp (this, KBFConn.FilePath(KBFConn.strHelp), HelpNavigator.Topic, "tutorial/create-profile.html");
		}

		/// <summary>
		/// Asks for a file name and writes the selected record as XML; a profile or project is
		/// written with its child rows. For profile P1 the suggested name is "Profile P1.prf.xml".
		/// An empty file name means the dialog was cancelled, and any exception ends the export
		/// with an error message.
		/// </summary>
		private void btnExport_Click(object sender, System.EventArgs e)
		{
			try
			{
				string myTitle = "Export " + strWhat + "...";
                string mySuggestion = strWhat + " " + lstKey.Text + strExt + ".xml";

                string myfile  = KFile.OpenKPF (myTitle, true, mySuggestion, strExt, fIdx);
				if (myfile != "") 
				{
					// Single quotes are doubled so the key can sit inside a quoted SQL literal.
					string mykey = lstKey.Text.Replace ("'", "''");
					switch (this.tabControl1.SelectedTab.Name)
					{
						case "tpProfiles" :
						{
							DataSet sqlds = KXml.Tables2DataSet (KBFConn.Conn, "KProfile", "KPField", "PID", "PID", "'" + mykey + "'");
							string strxml = KXml.ConvertDataSetToXML(sqlds);
							KFile.Text2File (strxml, myfile);
							break;
						}
						case "tpCustomers" :
						{
							string sql = "SELECT * FROM KCust WHERE CUSTID = " + "'" + mykey + "'";
							KXml.SingleTable2XML (KBFConn.Conn, sql, "KCust", myfile);
							break;
						}
						case "tpProjects" :
						{
							DataSet sqlds = KXml.Tables2DataSet (KBFConn.Conn, "KProject", "KPProfs", "PRJID", "PRJID", "'" + mykey + "'");
							string strxml = KXml.ConvertDataSetToXML(sqlds);
							KFile.Text2File (strxml, myfile);
							break;
						}
					}
					KPrompt.Inform (strWhat + " " + lstKey.Text + " exported successfully", strWhat + " Export");
				}
			}
			catch (Exception oe)
			{
				KPrompt.Oops ("" + oe, strWhat + " Export");
			}
		}

		/// <summary>
		/// Reads a record file chosen by the user into the database, then reloads the form without
		/// re-adding bindings and reselects the key that was selected before. Any exception ends
		/// the import with an error message.
		/// </summary>
		private void btnImport_Click(object sender, System.EventArgs e)
		{
			try
			{
				string myfile;
				myfile = KFile.OpenKPF ("Import " + strWhat + "...", false, "", strExt, fIdx);
				if (myfile != "") 
				{
					switch (this.tabControl1.SelectedTab.Name)
					{
						case "tpProfiles" :
						{
							KXml.XML2Tables (KBFConn.Conn, "KProfile", "KPField", myfile, 1, 2);
							break;
						}
						case "tpCustomers" :
						{
							KXml.XML2SingleTable (KBFConn.Conn, "KCust", myfile, 1);
							break;
						}
						case "tpProjects" :
						{
							KXml.XML2Tables (KBFConn.Conn, "KProject", "KPProfs", myfile, 1, 2);
							break;
						}
					}

					// The key is saved because FormReload rebinds the list and resets its
					// selection.
					string myname = this.lstKey.Text;
					FormReload (false);
					this.lstKey.Text = myname;
					KPrompt.Inform(strWhat + " in file " + myfile + " imported successfully", strWhat + " Import");
				}
			}
			catch (Exception oe)
			{
				KPrompt.Oops ("" + oe, strWhat + " Import");
			}
		}

		private void lnkProfInfo_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			KBFMisc.AppWindow.mnuProfInfo_Click (null, null);		
		}

		/// <summary>
		/// Opens the value picker for the field chosen in clstPFID, whose identifier
		/// clstPFID_SelectedIndexChanged left in KBFMisc.PrfFID. On OK the picked text is read from
		/// the clipboard and placed after any selected text, because the selection is replaced by
		/// itself plus the new text.
		/// </summary>
		private void lnkProfValues_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			frmPrfvals f = new frmPrfvals ();
			DialogResult r = f.ShowDialog ();
			f.Dispose ();

			if (r == DialogResult.OK)
			{
				/* --- append and paste values */
				IDataObject  x = Clipboard.GetDataObject ();
				string  s = x.GetData (DataFormats.Text).ToString();
				txtPFValue.SelectedText = txtPFValue.SelectedText + s;
				// The box never had the focus, so its binding is written here, as for the colour.
				txtPFValue.DataBindings["Text"].WriteValue();
			}
		}
		
		/// <summary>
		/// Binds a list to a data member path such as "KProfile.PID" or
		/// "KProfile.KProfileKPField.FID" as list controls do on .NET: it shows the rows of the
		/// manager that the controls bound through the same path follow, and choosing an item
		/// moves that manager. Mono's list controls take no such path, so the list is given that
		/// manager's rows on each call, and given them anew when a relation's manager turns to
		/// another parent row.
		/// </summary>
		private void BindList(ListBox lst, DataSet ds, string display, string value)
		{
			string path = display.Substring(0, display.LastIndexOf('.'));
			CurrencyManager cm = (CurrencyManager)BindingContext[ds, path];
			EventHandler bind = delegate
			{
				if (listManagers[lst] != cm || lst.DataSource == cm.List) return;
				lst.DataSource = cm.List;
				lst.DisplayMember = display.Substring(path.Length + 1);
				lst.ValueMember = value.Substring(path.Length + 1);
			};
			if (!listManagers.ContainsKey(lst))
				lst.SelectedIndexChanged += new EventHandler(BoundList_SelectedIndexChanged);
			if (!listManagers.ContainsValue(cm))
				cm.ItemChanged += delegate { bind(null, null); };
			listManagers[lst] = cm;
			// A list given the same rows again would keep the rows of before a reload.
			lst.DataSource = null;
			bind(null, null);
		}

		private void BoundList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int i = ((ListBox)sender).SelectedIndex;
			if (i > -1) ((CurrencyManager)listManagers[sender]).Position = i;
		}

		/// <summary>
		/// Enables the value-picker link only when the selected field has HasList set in KField;
		/// when no row matches, the query's default "False" disables it. For a listed field PrfFID
		/// is its ListFID, or the field itself when ListFID is empty, so a field F1 with no ListFID
		/// uses F1.
		/// </summary>
		private void clstPFID_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Quotes are doubled so the identifier can sit inside the quoted SQL literal.
			string myfid = clstPFID.Text.Replace ("'", "''");
			bool h = System.Convert.ToBoolean (KData.XScaler ("SELECT HasList FROM KField WHERE FID='" + myfid + "'", "False", true));
			this.lnkProfValues.Enabled = h;

			if (h)
			{
				string p = KData.XScaler ("SELECT ListFID FROM KField WHERE FID='" + myfid + "'", "", true);
                KBFMisc.PrfFID = (p == "")? this.clstPFID.Text : p;
			}
		}

		private void lnkUpdProfValues_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// On the Fields tab the key list holds field identifiers, so the selected field is
			// used unless a ListFID is given.
			KBFMisc.PrfFID = (this.txtListFID.Text == "")? this.lstKey.Text : this.txtListFID.Text;
			frmPrfvals frm = new frmPrfvals();
			frm.IsSelectMode = false;
			frm.ShowDialog();
			frm.Dispose();
		}

		private void chkHasList_CheckedChanged(object sender, System.EventArgs e)
		{
			// The link and the ListFID box are usable only while the field is marked as having a
			// list.
			this.lnkUpdProfValues.Enabled = this.chkHasList.Checked;
			this.txtListFID.Enabled       = this.chkHasList.Checked;
		}

		/// <summary>
		/// The button sits off-screen at -100,-100 and is the form's CancelButton, so pressing
		/// Escape closes the form.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();		
		}

		/// <summary>
		/// Shows or hides the note box at the top of the tab, aligned to the right edge of the
		/// value box as in frmConfigure_Resize, and relabels the link to match.
		/// </summary>
		private void lnkPNote_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.txtPNote.Left = txtPFValue.Left + txtPFValue.Width - 440;
			this.txtPNote.Top  = 25;
			this.txtPNote.Visible = !this.txtPNote.Visible;
			this.lnkPNote.Text = (this.txtPNote.Visible? "Hide " : "Show ") + "profile note";
		}

		private void linkProfVar_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			KBFMisc.AppWindow.mnuProfVar_Click (null, null);		
		}

		private void btnAllInclude2_Click(object sender, System.EventArgs e)
		{
			ExcludeInclude2 (">>");
		}

		private void btnSelInclude2_Click(object sender, System.EventArgs e)
		{
			ExcludeInclude2 (">");
		}

		private void btnSelExclude2_Click(object sender, System.EventArgs e)
		{
			ExcludeInclude2 ("<");
		}

		private void btnAllExclude2_Click(object sender, System.EventArgs e)
		{
			ExcludeInclude2 ("<<");
		}

		private void clstPPID_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Rereads all tables and refills the combos, which discards edits not yet saved.
		/// </summary>
		private void btnRefresh_Click(object sender, System.EventArgs e)
		{
			this.FormReload (false);
		}
}
}
