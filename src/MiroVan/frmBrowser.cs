/*
 * The main window. It holds the filtered site list, the profile list of the active project, the
 * browser tabs and the three grids (sites, submissions, form fields of the current site), and its
 * menus reach every job of the program once. The other parts reach it through KBFMisc.AppWindow,
 * which KEntry sets after the constructor, so everything that needs AppWindow runs in Load. Batch
 * jobs run on a worker thread while KInterface.Prog, a modal progress dialog, serves its Invoke
 * calls; the grids are then bound to hidden copies so the worker's row changes do not repaint them.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using mshtml;
using Reuse;

namespace MiroVan
{
	public delegate string DelegateSiteUrl(int index);
	public delegate void DelegateSaveSite();
	public delegate DataRow DelegateSiteRow();
	public delegate string DelegateSiteUrl2(DataRow dr);
	public delegate string DelegateAutoSubmit();

	public class frmBrowser : System.Windows.Forms.Form
	{
		public System.Windows.Forms.ListBox lstSite;
		private System.Windows.Forms.ListBox lstProfs;
		private System.Windows.Forms.TabControl tabBrowser;
		private System.Windows.Forms.TabControl tabGrids;
		private System.Windows.Forms.DataGrid dgSite;
		private System.Windows.Forms.DataGrid dgSubmit;
		private System.Windows.Forms.DataGrid dgFields;
		private System.Windows.Forms.TextBox txtNote;
		private System.Windows.Forms.TextBox txtUrl;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.Button btnSave, btnUndo, btnSave2, btnUndo2, btnSave3;
		private System.Windows.Forms.MenuItem mnuBrowsing, mnuRegular, mnuFiltered, mnuRandom;

		// Grids bound while a batch runs, so the worker thread's changes stay off the screen
		private DataGrid dgSiteBatch = new DataGrid();
		private DataGrid dgSubmitBatch = new DataGrid();
		private DataGrid dgFieldsBatch = new DataGrid();

		private KBFSubmit kbfSubmit;
		private bool batchRunning = false;
		private bool siteDirty = false;
		private bool submitDirty = false;
		private bool fieldDirty = false;

		public frmBrowser()
		{
			InitializeComponent();
			dgSiteBatch.BindingContext = new BindingContext();
			dgSubmitBatch.BindingContext = new BindingContext();
			dgFieldsBatch.BindingContext = new BindingContext();
			// Under Mono a grid without a window handle throws when a refill of its table moves its
			// current row, and keeps the rows of the cleared table; the grids off screen (the hidden
			// tabs', the batch ones) would get no handle
			foreach (DataGrid dg in new DataGrid[] { dgSite, dgSubmit, dgFields, dgSiteBatch, dgSubmitBatch, dgFieldsBatch })
				dg.Handle.ToInt64();
		}

		private void InitializeComponent()
		{
			this.lstSite = new System.Windows.Forms.ListBox();
			this.lstProfs = new System.Windows.Forms.ListBox();
			this.tabBrowser = new System.Windows.Forms.TabControl();
			this.tabGrids = new System.Windows.Forms.TabControl();
			this.dgSite = new System.Windows.Forms.DataGrid();
			this.dgSubmit = new System.Windows.Forms.DataGrid();
			this.dgFields = new System.Windows.Forms.DataGrid();
			this.txtNote = new System.Windows.Forms.TextBox();
			this.txtUrl = new System.Windows.Forms.TextBox();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.imageList = new System.Windows.Forms.ImageList();
			this.mainMenu = new System.Windows.Forms.MainMenu();
			Panel pnlLeft = new Panel();
			Panel pnlBottom = new Panel();
			Splitter splLeft = new Splitter();
			Splitter splBottom = new Splitter();
			Label lblProfs = new Label();
			// 
			// imageList: image 12 is the field marker; all images are blank placeholders
			// 
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			for (int i = 0; i < 13; i++)
				this.imageList.Images.Add(new Bitmap(16, 16));
			// 
			// lstSite, lstProfs
			// 
			this.lstSite.Dock = DockStyle.Fill;
			this.lstSite.IntegralHeight = false;
			this.lstSite.MouseUp += new MouseEventHandler(this.lstSite_MouseUp);
			this.lstSite.KeyUp += new KeyEventHandler(this.lstSite_KeyUp);
			lblProfs.Dock = DockStyle.Bottom;
			lblProfs.Height = 16;
			lblProfs.Text = "Profiles";
			this.lstProfs.Dock = DockStyle.Bottom;
			this.lstProfs.Height = 120;
			this.lstProfs.ContextMenu = KSubmit.contextMenuVLc;
			this.lstProfs.MouseUp += new MouseEventHandler(this.lstProfs_MouseUp);
			pnlLeft.Dock = DockStyle.Left;
			pnlLeft.Width = 180;
			pnlLeft.Controls.Add(this.lstSite);
			pnlLeft.Controls.Add(lblProfs);
			pnlLeft.Controls.Add(this.lstProfs);
			splLeft.Dock = DockStyle.Left;
			// 
			// the grids with their buttons and the note of the current row
			// 
			this.tabGrids.Dock = DockStyle.Fill;
			Button[] b1 = GridPage("Sites", dgSite, new string[] { "Save", "Undo", "New", "Delete" }, new EventHandler(this.btnGrid_Click));
			this.btnSave = b1[0];
			this.btnUndo = b1[1];
			Button[] b2 = GridPage("Submissions", dgSubmit, new string[] { "Save", "Undo", "New", "Delete" }, new EventHandler(this.btnGrid2_Click));
			this.btnSave2 = b2[0];
			this.btnUndo2 = b2[1];
			this.btnSave3 = GridPage("Form Fields", dgFields, new string[] { "Save", "New", "Delete" }, new EventHandler(this.btnGrid3_Click))[0];
			this.tabGrids.SelectedIndexChanged += new EventHandler(this.grid_CurrentCellChanged);
			this.txtNote.Dock = DockStyle.Right;
			this.txtNote.Multiline = true;
			this.txtNote.ReadOnly = true;
			this.txtNote.ScrollBars = ScrollBars.Vertical;
			this.txtNote.Width = 200;
			pnlBottom.Dock = DockStyle.Bottom;
			pnlBottom.Height = 220;
			pnlBottom.Controls.Add(this.tabGrids);
			pnlBottom.Controls.Add(this.txtNote);
			splBottom.Dock = DockStyle.Bottom;
			// 
			// the browser tabs and the address box
			// 
			this.tabBrowser.Dock = DockStyle.Fill;
			this.txtUrl.Dock = DockStyle.Top;
			this.txtUrl.KeyDown += new KeyEventHandler(this.txtUrl_KeyDown);
			// 
			// menus
			// 
			this.mainMenu.MenuItems.Add(NewMenu("&File", new object[] {
				"Manage &Databases...", new EventHandler(this.mnuDatabase_Click),
				"&User Manager...", new EventHandler(this.mnuUsers_Click),
				"E&xit", new EventHandler(this.mnuExit_Click) }));
			MenuItem mnuView = NewMenu("&View", new object[] {
				"&Browse One Site", new EventHandler(this.mnuBrowsing_Click),
				"&Regular Sites", new EventHandler(this.mnuRegular_Click),
				"Apply &Filter", new EventHandler(this.mnuFiltered_Click),
				"Random &Profile Values", new EventHandler(this.mnuRandom_Click) });
			this.mnuBrowsing = mnuView.MenuItems[0];
			this.mnuRegular = mnuView.MenuItems[1];
			this.mnuFiltered = mnuView.MenuItems[2];
			this.mnuRandom = mnuView.MenuItems[3];
			this.mainMenu.MenuItems.Add(mnuView);
			this.mainMenu.MenuItems.Add(NewMenu("&Site", new object[] {
				"&Filter and Sort...", new EventHandler(this.mnuFilter_Click),
				"Apply Filter &Preset...", new EventHandler(this.mnuPreset_Click),
				"&Count Filter Preset...", new EventHandler(this.mnuPresetCount_Click),
				"Site &Details...", new EventHandler(this.mnuSite_Click),
				"Site &Info", new EventHandler(this.mnuSiteInfo_Click),
				"Browse Submit Pa&ge", new EventHandler(this.mnuSubmitPage_Click),
				"Browse Searc&h Page", new EventHandler(this.mnuSearchPage_Click),
				"Save &Thumbnail...", new EventHandler(this.mnuThumb_Click),
				"&Update This Site", new EventHandler(this.mnuSiteUpdate_Click),
				"&Batch Update...", new EventHandler(this.mnuBatchUpdate_Click),
				"&Search Sites for Phrase...", new EventHandler(this.mnuBatchSearch_Click) }));
			this.mainMenu.MenuItems.Add(NewMenu("S&ubmission", new object[] {
				"&Details...", new EventHandler(this.mnuSubmission_Click),
				"&Auto-Submit This Site", new EventHandler(this.mnuAutoSubmit_Click),
				"&Batch Auto-Submit...", new EventHandler(this.mnuBatchSubmit_Click),
				"&Report", new EventHandler(this.mnuSubmitReport_Click),
				"&Export Tab-Delimited...", new EventHandler(this.mnuSubmitExport_Click) }));
			this.mainMenu.MenuItems.Add(NewMenu("F&orm", new object[] {
				"&Fill Form", new EventHandler(this.mnuFill_Click),
				"&Show Markers", new EventHandler(this.mnuMarkers_Click),
				"&Hide Markers", new EventHandler(this.mnuNoMarkers_Click),
				"S&ubmit Form", new EventHandler(this.mnuSubmit_Click),
				"&Register With...", new EventHandler(this.mnuRegWith_Click),
				"Fill Registration &Form", new EventHandler(this.mnuRegFill_Click),
				"Fill From Saved Field &Map", new EventHandler(this.mnuFieldMap_Click) }));
			this.mainMenu.MenuItems.Add(NewMenu("Sign-&in", new object[] {
				"&Sign In to This Site", new EventHandler(this.mnuSignIn_Click),
				"Save Sign-in &Info", new EventHandler(this.mnuSaveSignIn_Click),
				"&Password Manager...", new EventHandler(this.mnuPassMan_Click) }));
			this.mainMenu.MenuItems.Add(NewMenu("&Profile", new object[] {
				"&Configure...", new EventHandler(this.mnuConfigure_Click),
				"Profile &Info", new EventHandler(this.mnuProfInfo_Click),
				"Profile &Variation", new EventHandler(this.mnuProfVar_Click) }));
			this.mainMenu.MenuItems.Add(NewMenu("&Browser", new object[] {
				"&New Tab", new EventHandler(this.mnuNewTab_Click),
				"&Close Tab", new EventHandler(this.mnuCloseTab_Click),
				"&Home", new EventHandler(this.mnuHome_Click) }));
			this.mainMenu.MenuItems.Add(NewMenu("&Help", new object[] {
				"&About...", new EventHandler(this.mnuAbout_Click) }));
			// 
			// frmBrowser
			// 
			this.ClientSize = new System.Drawing.Size(960, 680);
			this.Controls.Add(this.tabBrowser);
			this.Controls.Add(this.txtUrl);
			this.Controls.Add(splBottom);
			this.Controls.Add(pnlBottom);
			this.Controls.Add(splLeft);
			this.Controls.Add(pnlLeft);
			this.Controls.Add(this.statusBar);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Menu = this.mainMenu;
			this.Name = "frmBrowser";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "PriterioForm";
			this.Load += new EventHandler(this.frmBrowser_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmBrowser_Closing);
		}

		/// <summary>
		/// A menu from pairs of item text and click handler.
		/// </summary>
		private static MenuItem NewMenu(string text, object[] items)
		{
			MenuItem mnu = new MenuItem(text);
			for (int i = 0; i < items.Length; i += 2)
				mnu.MenuItems.Add((string)items[i], (EventHandler)items[i + 1]);
			return mnu;
		}

		/// <summary>
		/// A tab page holding the grid above a row of buttons that share one handler; the buttons
		/// are returned in the order of their texts.
		/// </summary>
		private Button[] GridPage(string text, DataGrid dg, string[] buttons, EventHandler click)
		{
			TabPage page = new TabPage(text);
			Panel pnl = new Panel();
			pnl.Dock = DockStyle.Bottom;
			pnl.Height = 30;
			Button[] btns = new Button[buttons.Length];
			for (int i = 0; i < buttons.Length; i++)
			{
				btns[i] = new Button();
				btns[i].Text = buttons[i];
				btns[i].Location = new Point(4 + 80 * i, 4);
				btns[i].Size = new Size(74, 22);
				btns[i].Click += click;
				pnl.Controls.Add(btns[i]);
			}
			dg.Dock = DockStyle.Fill;
			dg.AllowSorting = false;
			dg.CaptionVisible = false;
			dg.CurrentCellChanged += new EventHandler(this.grid_CurrentCellChanged);
			page.Controls.Add(dg);
			page.Controls.Add(pnl);
			this.tabGrids.TabPages.Add(page);
			return btns;
		}

		// ----------------------------------------------------------------
		// Start and close
		// ----------------------------------------------------------------

		private void frmBrowser_Load(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			Directory.CreateDirectory(Application.StartupPath + "\\Temp");
			KBFConn.ConnClose();
			KBFConn.RefreshDataLinks();
			kbfSubmit = new KBFSubmit();
			ReloadProfiles();
			KBFConn.CurDomain = "";
			KBFConn.RefillSiteList(lstSite, KBFConn.fCur.CurIsFiltered);
			SelectSite();
			KBFConn.AddGridEvents();
			if (KBFMisc.Config.ShowHome)
				BrowseUrl(KBFMisc.Opts.KBF_HOME, false);
			ShowChecks();
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Profiles of the active project, the fill and copy menus of the active profile, and the
		/// registration profiles. FillProFields must run before anything touches Profile.
		/// </summary>
		private void ReloadProfiles()
		{
			KBFConn.ProjFilter();
			KBFConn.RefillProfsList(lstProfs);
			KBFConn.FillProFields(KBFConn.fCur.ActivePID);
			KBFConn.FillRegProfiles();
			KBFConn.CheckCurRegPID();
		}

		/// <summary>
		/// After a dialog that may change users, profiles or any table: profiles, list and grids.
		/// </summary>
		private void ReloadAll()
		{
			ReloadProfiles();
			KBFConn.RefillSiteList(lstSite, KBFConn.fCur.CurIsFiltered);
			SelectSite();
			ShowChecks();
		}

		private void ShowChecks()
		{
			mnuBrowsing.Checked = KBFConn.Browsing;
			mnuRegular.Checked = KBFConn.fCur.CurIsRegular;
			mnuFiltered.Checked = KBFConn.fCur.CurIsFiltered;
			mnuRandom.Checked = Profile.random;
		}

		private void frmBrowser_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!AskSave())
			{
				e.Cancel = true;
				return;
			}
			try { KBFConn.fCur.SetUserData(); }
			catch (Exception x) { KPrompt.Oops(x.Message, "Save User Settings"); }
			KBFConn.ConnClose();
		}

		/// <summary>
		/// Asks whether to save the pending grid changes; false when the user cancels.
		/// </summary>
		private bool AskSave()
		{
			if (!(siteDirty || submitDirty || fieldDirty))
				return true;
			switch (KPrompt.AskYNC("Save the changes of " + KBFConn.CurDomain + "?", "Save Changes"))
			{
				case 1:
					if (siteDirty) btnSave_Click(null, null);
					if (submitDirty) btnSave2_Click(null, null);
					if (fieldDirty) btnSave3_Click(null, null);
					return true;
				case 2:
					KBFConn.UndoRecord(0);
					KBFConn.UndoRecord(1);
					KBFConn.dataSetKSField.RejectChanges();
					return true;
			}
			return false;
		}

		// ----------------------------------------------------------------
		// The current site and its grids
		// ----------------------------------------------------------------

		private DataGrid SiteGrid { get { return batchRunning ? dgSiteBatch : dgSite; } }
		private DataGrid SubmitGrid { get { return batchRunning ? dgSubmitBatch : dgSubmit; } }
		private DataGrid FieldsGrid { get { return batchRunning ? dgFieldsBatch : dgFields; } }

		private void lstSite_MouseUp(object sender, MouseEventArgs e)
		{
			if (lstSite.Text != KBFConn.CurDomain) BrowseSite();
		}

		private void lstSite_KeyUp(object sender, KeyEventArgs e)
		{
			if (lstSite.Text != KBFConn.CurDomain) BrowseSite();
		}

		/// <summary>
		/// The user's choice in the list: the site becomes current and its page is shown, unless
		/// the user cancels leaving the previous site. Batches and refills call SelectSite alone.
		/// </summary>
		private void BrowseSite()
		{
			string domain = lstSite.Text;
			SelectSite();
			DataRow dr = SiteRow();
			if (dr != null && KBFConn.CurDomain == domain)
				BrowseUrl("http://" + dr["Www"] + domain, false);
		}

		/// <summary>
		/// Makes the list's current text the current site and refills the three grids with it, or
		/// with the filtered list when not browsing one site. Outside a batch it first asks about
		/// unsaved changes, and Cancel goes back to the previous site.
		/// </summary>
		public void SelectSite()
		{
			if (!batchRunning && !AskSave())
			{
				lstSite.SelectedIndex = lstSite.FindStringExact(KBFConn.CurDomain);
				return;
			}
			KBFConn.CurDomain = lstSite.Text;
			string strDomain = KBFConn.Browsing ? KBFConn.CurDomain : "";
			KBFConn.RefillKSite(SiteGrid, strDomain);
			KBFConn.RefillKSiteSub(SubmitGrid, strDomain, KBFConn.fCur.ActivePID);
			KBFConn.RefillKSField(FieldsGrid, strDomain);
			DataRow dr = SiteRow();
			if (dr != null)
			{
				KBFConn.CurSubmitURL = dr["SubmitURL"].ToString();
				KBFConn.CurSearchURL = dr["SearchURL"].ToString();
				KBFConn.CurAuto = (dr["IsAutoSub"].ToString() == "Y") ? "Y" : "N";
			}
			siteDirty = submitDirty = fieldDirty = false;
			ShowDirty();
			statusBar.Text = KBFConn.CurDomain;
		}

		/// <summary>
		/// The live row of the current domain in the site grid's table, or null.
		/// </summary>
		public DataRow SiteRow()
		{
			DataTable tbl = KBFConn.dataSetKSite.Tables["KSite"];
			if (tbl == null) return null;
			foreach (DataRow dr in tbl.Rows)
				if (dr.RowState != DataRowState.Deleted &&
					string.Compare(dr["STDOMAIN"].ToString(), KBFConn.CurDomain, true) == 0)
					return dr;
			return null;
		}

		/// <summary>
		/// The submission row under the grid's cursor, or null.
		/// </summary>
		public DataRow SubmitRow()
		{
			if (dgSubmit.DataSource == null) return null;
			DataView dv = ((DataTable)dgSubmit.DataSource).DefaultView;
			int rec = dgSubmit.CurrentRowIndex;
			return (rec > -1 && dv.Count > rec) ? dv[rec].Row : null;
		}

		/// <summary>
		/// Writes a value of the site dialog into the current site row; null means unknown.
		/// </summary>
		public void SiteInput(string column, object value)
		{
			DataRow dr = SiteRow();
			if (dr != null)
				dr[column] = (value == null) ? DBNull.Value : value;
		}

		private void grid_CurrentCellChanged(object sender, EventArgs e)
		{
			int i = tabGrids.SelectedIndex;
			DataGrid dg = (i == 0) ? dgSite : dgSubmit;
			if (i > 1 || dg.CurrentRowIndex < 0 || dg.DataSource == null)
				txtNote.Text = "";
			else
				txtNote.Text = (i == 0) ? KBFConn.KSiteInfo(dg.CurrentRowIndex) : KBFConn.KSiteSubInfo(dg.CurrentRowIndex);
		}

		private void EndEdit(DataGrid dg)
		{
			if (dg.DataSource != null)
				BindingContext[dg.DataSource, dg.DataMember].EndCurrentEdit();
		}

		public void btnSave_Click(object sender, EventArgs e)
		{
			EndEdit(SiteGrid);
			KBFConn.SaveRecord(0, SiteGrid);
			SiteIsDirty(false);
			// A new or renamed site shows in the list only after a refill
			if (sender != null)
				KBFConn.RefillSiteList(lstSite, KBFConn.fCur.CurIsFiltered);
		}

		public void btnUndo_Click(object sender, EventArgs e)
		{
			KBFConn.UndoRecord(0);
			SiteIsDirty(false);
		}

		private void btnSave2_Click(object sender, EventArgs e)
		{
			EndEdit(SubmitGrid);
			KBFConn.SaveRecord(1, SubmitGrid);
			SubmitIsDirty(false);
		}

		public void btnUndo2_Click(object sender, EventArgs e)
		{
			KBFConn.UndoRecord(1);
			SubmitIsDirty(false);
		}

		private void btnSave3_Click(object sender, EventArgs e)
		{
			EndEdit(FieldsGrid);
			KBFConn.SaveRecord(3, FieldsGrid);
			FormFieldIsDirty(false);
		}

		private void btnGrid_Click(object sender, EventArgs e)
		{
			switch (((Button)sender).Text)
			{
				case "Save": btnSave_Click(sender, e); break;
				case "Undo": btnUndo_Click(sender, e); break;
				case "New": KBFConn.SelNewRecord(0, dgSite); break;
				case "Delete": KBFConn.DelRecord(0, dgSite); SiteIsDirty(true); break;
			}
		}

		private void btnGrid2_Click(object sender, EventArgs e)
		{
			switch (((Button)sender).Text)
			{
				case "Save": btnSave2_Click(sender, e); break;
				case "Undo": btnUndo2_Click(sender, e); break;
				case "New": KBFConn.AddRecord(1, dgSubmit, KBFConn.dataSetKSiteSub, "KSubmit"); SubmitIsDirty(true); break;
				case "Delete": KBFConn.DelRecord(1, dgSubmit); SubmitIsDirty(true); break;
			}
		}

		private void btnGrid3_Click(object sender, EventArgs e)
		{
			switch (((Button)sender).Text)
			{
				case "Save": btnSave3_Click(sender, e); break;
				case "New": KBFConn.SelNewRecord(3, dgFields); break;
				case "Delete": KBFConn.DelRecord(3, dgFields); FormFieldIsDirty(true); break;
			}
		}

		// The column handlers call these on the batch worker thread too: the flags are set at
		// once and the buttons follow on the UI thread.
		public void SiteIsDirty(bool dirty) { siteDirty = dirty; ShowDirty(); }
		public void SubmitIsDirty(bool dirty) { submitDirty = dirty; ShowDirty(); }
		public void FormFieldIsDirty(bool dirty) { fieldDirty = dirty; ShowDirty(); }

		private void ShowDirty()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(ShowDirty));
				return;
			}
			btnSave.Enabled = btnUndo.Enabled = siteDirty;
			btnSave2.Enabled = btnUndo2.Enabled = submitDirty;
			btnSave3.Enabled = fieldDirty;
		}

		public void SiteStatus(string text)
		{
			string fid = KBFConn.GetFormFID(KBFConn.CurDomain, text);
			statusBar.Text = (fid == "") ? text : text + " = " + fid;
		}

		public Image GetImage(int index)
		{
			return imageList.Images[index];
		}

		// ----------------------------------------------------------------
		// The browser
		// ----------------------------------------------------------------

		private SHDocVw.WebBrowser Browser
		{
			get
			{
				if (tabBrowser.TabCount == 0) NewTab();
				return (SHDocVw.WebBrowser)tabBrowser.SelectedTab.Controls[0];
			}
		}

		private HTMLDocument Doc { get { return Browser.Document; } }

		private void NewTab()
		{
			TabPage page = new TabPage("(blank)");
			SHDocVw.WebBrowser brw = new SHDocVw.WebBrowser();
			brw.Dock = DockStyle.Fill;
			brw.DocumentComplete += new EventHandler(this.Browser_DocumentComplete);
			page.Controls.Add(brw);
			tabBrowser.TabPages.Add(page);
			tabBrowser.SelectedTab = page;
		}

		private void Browser_DocumentComplete(object sender, EventArgs e)
		{
			SHDocVw.WebBrowser brw = (SHDocVw.WebBrowser)sender;
			brw.Parent.Text = (brw.LocationName == "") ? brw.LocationURL : brw.LocationName;
			txtUrl.Text = brw.LocationURL;
		}

		public void BrowseUrl(string url, bool newTab)
		{
			if (newTab) NewTab();
			Browser.Navigate(url);
		}

		/// <summary>
		/// The domain of the page shown, or the current site when no web page is shown.
		/// </summary>
		public string AssumeDomain()
		{
			string url = Browser.LocationURL ?? "";
			return url.StartsWith("http") ? KString.GetDomain(url) : KBFConn.CurDomain;
		}

		private void txtUrl_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter) BrowseUrl(txtUrl.Text, false);
		}

		private void mnuNewTab_Click(object sender, EventArgs e) { BrowseUrl(KBFMisc.Opts.KBF_HOME, true); }
		private void mnuHome_Click(object sender, EventArgs e) { BrowseUrl(KBFMisc.Opts.KBF_HOME, false); }

		private void mnuCloseTab_Click(object sender, EventArgs e)
		{
			if (tabBrowser.TabCount > 0) tabBrowser.TabPages.Remove(tabBrowser.SelectedTab);
		}

		// ----------------------------------------------------------------
		// The current page: fill, markers, submit, sign-in
		// ----------------------------------------------------------------

		private void mnuFill_Click(object sender, EventArgs e) { Profile.FillNow(kbfSubmit.FormInputElements(Doc)); }
		private void mnuMarkers_Click(object sender, EventArgs e) { kbfSubmit.AddMarkers(Doc); }
		private void mnuNoMarkers_Click(object sender, EventArgs e) { kbfSubmit.RemoveMarkers(Doc); }
		private void mnuSubmit_Click(object sender, EventArgs e) { kbfSubmit.FormSubmit(Doc, 0); }

		private void mnuRegWith_Click(object sender, EventArgs e)
		{
			KSubmit.contextMenuReg.Show(this, PointToClient(Cursor.Position));
		}

		/// <summary>
		/// Fills the page from the chosen registration profile, then loads the active one again.
		/// </summary>
		private void mnuRegFill_Click(object sender, EventArgs e)
		{
			KBFConn.FillProFields(KBFConn.fCur.CurRegPID);
			Profile.FillNow(kbfSubmit.FormInputElements(Doc));
			KBFConn.FillProFields(KBFConn.fCur.ActivePID);
		}

		/// <summary>
		/// Fills each profile field into the page field that the site's saved field map names.
		/// </summary>
		private void mnuFieldMap_Click(object sender, EventArgs e)
		{
			ArrayList fie = kbfSubmit.FormInputElements(Doc);
			for (int i = 0; i < KBFConn.drKCPField.Count; i++)
			{
				string fid = KBFConn.drKCPField[i]["FID"].ToString();
				string fname = KBFConn.GetFormFName(KBFConn.CurDomain, fid);
				foreach (IHTMLElement elem in fie)
					if (fname != "" && elem.getAttribute("name", 0).ToString() == fname)
						Profile.FillElem(elem, fid, i);
			}
		}

		public void AutoSignIn(string signInUrl, bool newTab, string suid)
		{
			BrowseUrl(signInUrl, newTab);
			SignIn(suid);
		}

		private void mnuSignIn_Click(object sender, EventArgs e) { SignIn(""); }

		/// <summary>
		/// Fills the page with a saved sign-in of this domain and submits it; with several saved
		/// ids the user picks one.
		/// </summary>
		private void SignIn(string suid)
		{
			ArrayList suids, spwds;
			KBFConn.GetUInfo(out suids, out spwds, suid);
			if (suids.Count == 0)
			{
				KPrompt.Inform("No sign-in info saved for " + AssumeDomain(), "Sign In");
				return;
			}
			int i = 0;
			if (suids.Count > 1)
			{
				ArrayList data = new ArrayList();
				data.Add("User ID");
				data.AddRange(suids);
				i = KPrompt.InfoSel("Choose the user ID to sign in with", "Sign In", data);
				if (i < 0) return;
			}
			kbfSubmit.FillUInfo(kbfSubmit.FormInputElements(Doc), suids[i].ToString(), spwds[i].ToString());
			kbfSubmit.FormSubmit(Doc, 0);
		}

		private void mnuSaveSignIn_Click(object sender, EventArgs e)
		{
			string suid, spwd;
			kbfSubmit.ExtractUInfo(kbfSubmit.FormInputElements(Doc), out suid, out spwd);
			// Without a user id on the page, UpdateLoginInfo says so and saves nothing
			int mode = (suid == "") ? 0 : KPrompt.InfoAct("Update the saved sign-in info of " + AssumeDomain() + ", or create a new one?",
				"Save Sign-in Info", "Update", "Create", "Cancel");
			if (mode < 3)
				KBFConn.UpdateLoginInfo(AssumeDomain(), suid, spwd, Browser.LocationURL, mode);
		}

		private void mnuPassMan_Click(object sender, EventArgs e) { new frmPassMan().Show(this); }

		// ----------------------------------------------------------------
		// Site jobs
		// ----------------------------------------------------------------

		private void mnuFilter_Click(object sender, EventArgs e) { new frmFilter().ShowDialog(this); }

		/// <summary>
		/// frmFilter calls this after applying; it may have replaced fCur with the default one.
		/// </summary>
		public void AfterFilterApply()
		{
			ReloadProfiles();
			SelectSite();
			ShowChecks();
		}

		private void mnuPreset_Click(object sender, EventArgs e)
		{
			string id = KPrompt.AskInput("Filter preset ID:", "Apply Filter Preset", KBFMisc.SiteFilterID ?? "");
			if (id == "") return;
			if (!KBFConn.fCur.ExistPreset(id))
			{
				KPrompt.Oops(id + " is not a filter preset", "Apply Filter Preset");
				return;
			}
			KBFMisc.SiteFilterID = id;
			KBFConn.fCur.ApplyPreset(id);
		}

		private void mnuPresetCount_Click(object sender, EventArgs e)
		{
			string id = KPrompt.AskInput("Filter preset ID:", "Count Filter Preset", KBFMisc.SiteFilterID ?? "");
			if (id != "" && KBFConn.fCur.ExistPreset(id))
				KBFConn.fCur.CountPreset(id);
			else if (id != "")
				KPrompt.Oops(id + " is not a filter preset", "Count Filter Preset");
		}

		private void mnuSite_Click(object sender, EventArgs e)
		{
			if (SiteRow() != null) new frmSite().ShowDialog(this);
		}

		private void mnuSiteInfo_Click(object sender, EventArgs e)
		{
			DataRow dr = SiteRow();
			if (dr == null) return;
			try { BrowseUrl(KBFTurtles.SiteInfoFile(dr["Www"] + KBFConn.CurDomain), false); }
			catch (Exception x) { KPrompt.Oops(x.Message, "Site Info"); }
		}

		private void mnuSubmitPage_Click(object sender, EventArgs e) { BrowseUrl(KBFConn.CurSubmitURL, false); }
		private void mnuSearchPage_Click(object sender, EventArgs e) { BrowseUrl(KBFConn.CurSearchURL, false); }

		private void mnuThumb_Click(object sender, EventArgs e)
		{
			string file = KFile.OpenKPF("Save Thumbnail...", true, KBFConn.CurDomain + ".jpg", ".jpg", 9);
			if (file != "")
				KBFTurtles.SaveThumb(Application.StartupPath + "\\Layout\\SiteInfo.html", file);
		}

		private void mnuSiteUpdate_Click(object sender, EventArgs e)
		{
			DataRow dr = SiteRow();
			if (dr != null && KBFTurtles.Connected())
				SingleSiteUpdate(dr, dr["Www"] + KBFConn.CurDomain);
		}

		/// <summary>
		/// Refreshes the ranking, backlink and description figures of one site on the UI thread,
		/// with a progress dialog shown for the lines the update posts.
		/// </summary>
		public void SingleSiteUpdate(DataRow dr, string url)
		{
			frmProgress prog = new frmProgress("Site Update", KBFMisc.MAX_LOGLIST_SIZE);
			prog.Show(Form.ActiveForm);
			KInterface.Prog = prog;
			try
			{
				// GooglePR, AlexaRank, GoogleBL, YahooBL, MsnBL and StDesc
				SiteStatus(KBFTurtles.Tool_ThisSiteUpdate(4127, new int[17], dr, url, false));
			}
			finally
			{
				KInterface.Prog = null;
				prog.Done();
				prog.Close();
			}
		}

		/// <summary>
		/// How many sites from start a batch takes: max, or all when max is 0, within the list
		/// and the cap.
		/// </summary>
		private int BatchSize(int start, int max, int cap)
		{
			int n = lstSite.Items.Count - start;
			if (max <= 0 || max > n) max = n;
			return Math.Min(max, cap);
		}

		private int BatchStart { get { return Math.Max(lstSite.SelectedIndex, 0); } }

		/// <summary>
		/// Runs the job on a worker thread while the progress dialog, modal, serves its calls to
		/// this window; the job's error, if any, is shown afterwards.
		/// </summary>
		private void RunBatch(string title, ThreadStart job)
		{
			if (!AskSave()) return;
			frmProgress prog = new frmProgress(title, KBFMisc.MAX_LOGLIST_SIZE);
			Exception error = null;
			prog.Load += delegate(object sender, EventArgs e)
			{
				new Thread(delegate()
				{
					try { job(); }
					catch (Exception x) { error = x; }
					finally { prog.BeginInvoke(new MethodInvoker(prog.Done)); }
				}) { IsBackground = true }.Start();
			};
			batchRunning = true;
			KInterface.Prog = prog;
			dgSite.DataSource = dgSubmit.DataSource = dgFields.DataSource = null;
			prog.ShowDialog(this);
			KInterface.Prog = null;
			prog.Dispose();
			batchRunning = false;
			if (error != null) KPrompt.Oops(error.Message, title);
			SelectSite();
		}

		private void mnuBatchUpdate_Click(object sender, EventArgs e)
		{
			if (KBFMisc.SiteUpdateMax < 0) KBFMisc.SiteUpdateMax = 100;
			new frmSiteUpdate().ShowDialog(this);
			int choice = KBFMisc.SiteUpdateFld;
			if (choice == 0 || !KBFTurtles.Connected()) return;
			int start = KBFMisc.SiteUpdateStart ? 0 : BatchStart;
			BatchSiteUpdate(choice, start, BatchSize(start, KBFMisc.SiteUpdateMax, KBFMisc.Opts.MAX_BATCH_UPDATE));
		}

		/// <summary>
		/// Updates the chosen figures of max sites of the list from start, on a worker thread.
		/// </summary>
		public void BatchSiteUpdate(int choice, int start, int max)
		{
			int stop;
			RunBatch("Batch Site Update", delegate() { KBFTurtles.Tool_BatchSiteUpdate(choice, start, max, out stop); });
		}

		private void mnuBatchSearch_Click(object sender, EventArgs e)
		{
			string phrase = KPrompt.AskInput("Phrase to search for on each site:", "Search Sites", KBFMisc.SiteSearchPhrase ?? "");
			if (phrase == "" || !KBFTurtles.Connected()) return;
			KBFMisc.SiteSearchPhrase = phrase;
			int start = BatchStart;
			int max = BatchSize(start, 0, KBFMisc.Opts.MAX_BATCH_SEARCH);
			int stop;
			string report = "";
			// Google, Yahoo and Msn
			RunBatch("Search Sites", delegate() { report = KBFTurtles.Tool_BatchSiteSearch(7, start, max, phrase, "", out stop); });
			if (report != "") BrowseUrl(report, false);
		}

		// ----------------------------------------------------------------
		// Submission jobs
		// ----------------------------------------------------------------

		private void mnuSubmission_Click(object sender, EventArgs e)
		{
			try
			{
				if (new frmSubmission().ShowDialog(this) == DialogResult.OK)
					SubmitIsDirty(true);
			}
			catch (Exception x) { KPrompt.Oops(x.Message, "Submission"); }
		}

		private void mnuAutoSubmit_Click(object sender, EventArgs e) { SiteStatus(AutoSubmit()); }

		/// <summary>
		/// Opens the current site's submit page, fills it from the active profile, submits it when
		/// the site takes automatic submissions, and records the submission. Returns one line for
		/// the batch report; never throws.
		/// </summary>
		public string AutoSubmit()
		{
			string strDomain = KBFConn.CurDomain;
			try
			{
				DataRow dr = SiteRow();
				string url = (dr == null) ? "" : dr["SubmitURL"].ToString();
				if (url == "") return strDomain + ": no submit URL";
				BrowseUrl(url, false);
				Profile.FillNow(kbfSubmit.FormInputElements(Doc));
				if (KBFConn.CurAuto == "Y") kbfSubmit.FormSubmit(Doc, 0);
				int rows = KBFConn.dataSetKSiteSub.Tables["KSubmit"].Rows.Count;
				KBFConn.AddRecord(1, SubmitGrid, KBFConn.dataSetKSiteSub, "KSubmit");
				if (KBFConn.dataSetKSiteSub.Tables["KSubmit"].Rows.Count == rows)
					return strDomain + ": no submission recorded";
				KBFConn.SaveRecord(1, SubmitGrid);
				SubmitIsDirty(false);
				return strDomain + ": form filled (profile " + KBFConn.fCur.ActivePID + ")";
			}
			catch (Exception x) { return strDomain + ": " + x.Message; }
		}

		private void mnuBatchSubmit_Click(object sender, EventArgs e)
		{
			string count = KPrompt.AskInput("Number of sites to submit to, from the current one:", "Batch Auto-Submit",
				KBFMisc.SiteSubmitMax.ToString());
			if (count == "" || !KBFTurtles.Connected()) return;
			KBFMisc.SiteSubmitMax = Convert.ToInt32(count);
			int start = BatchStart;
			int max = BatchSize(start, KBFMisc.SiteSubmitMax, KBFMisc.Opts.MAX_BATCH_SUBMIT);
			int stop;
			string report = "";
			KPrompt.Silent();
			RunBatch("Batch Auto-Submit", delegate() { report = KBFTurtles.Tool_BatchSiteSubmit(start, max, out stop); });
			string msgs = KPrompt.Talk();
			if (report != "") BrowseUrl(report, false);
			if (msgs != "") KPrompt.InformEx(msgs, "Batch Auto-Submit");
		}

		private void mnuSubmitReport_Click(object sender, EventArgs e)
		{
			string path = Application.StartupPath + "\\Temp\\SubmitReport.html";
			if (KPage.GenerateCode(path, "Submission Report", KBFConn.GetSubmitHTM(KBFMisc.SubmitRepFlds ?? "*"), true))
				BrowseUrl(path, false);
		}

		private void mnuSubmitExport_Click(object sender, EventArgs e)
		{
			string file = KFile.OpenKPF("Export Submissions...", true, "Submissions.txt", ".txt", 9);
			if (file != "")
				KFile.Text2File(KBFConn.GetSubmitTDF(KBFMisc.SubmitRepFlds ?? "*"), file);
		}

		// ----------------------------------------------------------------
		// View toggles
		// ----------------------------------------------------------------

		private void mnuBrowsing_Click(object sender, EventArgs e)
		{
			KBFConn.Browsing = !KBFConn.Browsing;
			SelectSite();
			ShowChecks();
		}

		private void mnuRegular_Click(object sender, EventArgs e)
		{
			KBFConn.fCur.CurIsRegular = !KBFConn.fCur.CurIsRegular;
			ReloadAll();
		}

		private void mnuFiltered_Click(object sender, EventArgs e)
		{
			KBFConn.fCur.CurIsFiltered = !KBFConn.fCur.CurIsFiltered;
			ReloadAll();
		}

		private void mnuRandom_Click(object sender, EventArgs e)
		{
			Profile.random = !Profile.random;
			ShowChecks();
		}

		// ----------------------------------------------------------------
		// Profiles and dialogs
		// ----------------------------------------------------------------

		private void lstProfs_MouseUp(object sender, MouseEventArgs e)
		{
			if (lstProfs.Text == "" || lstProfs.Text == KBFConn.fCur.ActivePID) return;
			KBFConn.fCur.ActivePID = lstProfs.Text;
			KBFConn.FillProFields(KBFConn.fCur.ActivePID);
			// The site scope may follow the active profile
			if (KBFConn.fCur.CurIsProfScope) ReloadAll();
		}

		private void mnuConfigure_Click(object sender, EventArgs e)
		{
			new frmConfigure().ShowDialog(this);
			ReloadAll();
		}

		public void mnuProfInfo_Click(object sender, EventArgs e)
		{
			BrowseUrl(KBFTurtles.ProfInfoFile(KBFConn.fCur.ActivePID), false);
		}

		public void mnuProfVar_Click(object sender, EventArgs e)
		{
			KBFConn.PickProFields(KBFConn.fCur.ActivePID);
		}

		private void mnuDatabase_Click(object sender, EventArgs e)
		{
			new frmDatabase().ShowDialog(this);
			KBFConn.ConnClose();
			KBFConn.RefreshDataLinks();
			ReloadAll();
		}

		private void mnuUsers_Click(object sender, EventArgs e)
		{
			KEntry.ShowLogin(true);
			ReloadAll();
		}

		private void mnuAbout_Click(object sender, EventArgs e) { new frmAbout().ShowDialog(this); }
		private void mnuExit_Click(object sender, EventArgs e) { Close(); }
	}
}
