/*
 * Holds the application's shared database state as static members: one Jet OLE DB connection to
 * the submission database, a set of data adapters bound to it, and the DataSets and flags that the
 * forms read and change. The static constructor wires every adapter's select command to that
 * single connection, so all queries here share one connection object and its open state. Path
 * helpers find database files under the startup, user app-data or configured database folder.
 * Refill methods load tables and bind them to grids, lists and combos, and column-change handlers
 * then clean up edited values. AddGridEvents needs the KSite, KSubmit and KSField tables to exist,
 * so it can only run after their first refill.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using System.Text.RegularExpressions;

using System.Data.OleDb;
using Microsoft.Win32;

using Reuse;

namespace MiroVan
{
	#region KBFConn class
	public sealed class KBFConn
	{
		public static bool SiteListRefilled = false;
		public static bool ProfsRefilled = false;
		/// <summary>
		/// Chooses what SaveRecord shows again after a save: true keeps the grid limited to
		/// CurDomain, false reloads the filtered list from the filter's SQL.
		/// </summary>
		public static bool Browsing = true;
		/// <summary>
		/// Gives the SQL builders (ApplySQL, SiteSQL, SubmitSQL, FormSQL) and the current ids
		/// (ActivePID, ActivePRJID, CurUser, CurRegPID) that nearly every method below reads.
		/// </summary>
		public static KBFilter fCur = new KBFilter();

		/// <summary>
		/// Set by FillProFields from the SCID of the loaded profile's first field row, and left as
		/// it was when the profile has no field rows.
		/// </summary>
		public static string CurPSCID = ""; // "" if none
		public static string CurDomain; // "" if none
		public static string CurSubmitURL = "";
		public static string CurSearchURL = "";
		public static string CurAuto = "N"; // not "N"="Y"

		/// <summary>
		/// Jet database password used by ConnData and RefreshDataLinks; the next field is the one
		/// ConnOpts uses.
		/// </summary>
		private static string dbpwd = "CHANGE_ME_DB_PASSWORD";
		private static string oppwd = "CHANGE_ME_OPTS_PASSWORD";

		// The DataSet for form data
		public static DataSet dataSetKey = null;
		public static DataSet dataSetKField2 = new DataSet();

		/// <summary>
		/// The site grid's "KSite" table; dataSetKSiteList holds a second, separate table with the
		/// same name for the site list box.
		/// </summary>
		public static DataSet dataSetKSite = new DataSet();
		/// <summary>
		/// Holds the "KSubmit" table for the submission grid.
		/// </summary>
		public static DataSet dataSetKSiteSub = new DataSet();
		public static DataSet dataSetKSField = new DataSet();
		public static DataSet dataSetKSiteList = new DataSet();
		public static DataSet dataSetKUser = new DataSet();
		public static DataSet dataSetKFilter = new DataSet();
		public static DataSet dataSetKProfs = new DataSet();

		// DataAdapters for KForm
		public static OleDbDataAdapter dadKProfile = new OleDbDataAdapter();
		public static OleDbDataAdapter dadKField2 = new OleDbDataAdapter();
		public static OleDbDataAdapter dadKPField = new OleDbDataAdapter();
		public static OleDbDataAdapter dadKField = new OleDbDataAdapter();
		public static OleDbDataAdapter dadKSClass = new OleDbDataAdapter();
		public static OleDbDataAdapter dadKStatus = new OleDbDataAdapter();
		public static OleDbDataAdapter dadKScope = new OleDbDataAdapter();
		public static OleDbDataAdapter dadKProject = new OleDbDataAdapter();
		public static OleDbDataAdapter dadKPProfs = new OleDbDataAdapter();
		public static OleDbDataAdapter dadKCust = new OleDbDataAdapter();

		public static OleDbDataAdapter dadKUser = new OleDbDataAdapter();

		public static OleDbDataAdapter dadKFilter = new OleDbDataAdapter();

		public static OleDbDataAdapter dadKSite = new OleDbDataAdapter();
		public static OleDbDataAdapter dadKSiteSub = new OleDbDataAdapter();
		public static OleDbDataAdapter dadKSField = new OleDbDataAdapter();

		// Active profile
		private static DataSet dsKCPField = new DataSet();
		private static OleDbDataAdapter oleDbDataAdapter1;
		private static OleDbConnection oleDbConnection1;
		/// <summary>
		/// Rows of the profile loaded last by FillProFields or PickProFields, ordered by FID; menu
		/// item indexes and Profile.FValue indexes line up with these rows.
		/// </summary>
		public static DataRowCollection drKCPField = null;

		// Database file names
		public static string strKBFSite = "KBFSite.mdb";
		public static string strKBFSub = "KBFSub.mdb";
		public static string strKBFUser = "KBFUser.mdb";
		public static string strHelp = "PriterioForm.chm";
		public static string strKBFOpts = "KBFOpts.mdb";

		// Events flag
		public static bool NoEvent = false;

		// Other user
		private static string othUser = "";

		/// <summary>
		/// Sends to Reuse.KData.RefreshLinks first the main connection string with the site
		/// database path, and then a backup-folder KBFUser connection once for the submission path
		/// and once for the site path.
		/// </summary>
		public static void RefreshDataLinks()
		{
			// Refresh KSite links
			string strDBFile = DataPath(strKBFSite);
			Reuse.KData.RefreshLinks(Conn.ConnectionString, strDBFile, dbpwd);

			// Refresh KSub and KUser links
			string strBack = ConnBack(strKBFUser);
			strDBFile = DataPath(strKBFSub);
			Reuse.KData.RefreshLinks(strBack, strDBFile, dbpwd);
			Reuse.KData.RefreshLinks(strBack, DataPath(strKBFSite), dbpwd);
		}

		/// <summary>
		/// Runs once, before any static member is first used. Only select commands are created for
		/// the dad* adapters; oleDbDataAdapter1 also gets insert, update and delete commands.
		/// </summary>
		static KBFConn()
		{
			oleDbDataAdapter1 = new System.Data.OleDb.OleDbDataAdapter();
			oleDbDataAdapter1.SelectCommand = new System.Data.OleDb.OleDbCommand();
			oleDbDataAdapter1.InsertCommand = new System.Data.OleDb.OleDbCommand();
			oleDbDataAdapter1.UpdateCommand = new System.Data.OleDb.OleDbCommand();
			oleDbDataAdapter1.DeleteCommand = new System.Data.OleDb.OleDbCommand();

			// 
			// oleDbConnection1
			// 

			oleDbConnection1 = new System.Data.OleDb.OleDbConnection();

			// Built when the type is first loaded, so KBFMisc.Config.DataFolder must already be
			// set by then. If the file is missing, FindPath shows a message and returns "", which
			// leaves Data Source empty.
			oleDbConnection1.ConnectionString = ConnData(strKBFSub);

			oleDbDataAdapter1.SelectCommand.Connection = oleDbConnection1;
			oleDbDataAdapter1.InsertCommand.Connection = oleDbConnection1;
			oleDbDataAdapter1.UpdateCommand.Connection = oleDbConnection1;
			oleDbDataAdapter1.DeleteCommand.Connection = oleDbConnection1;

			// 
			// dadKProfile
			// 
			dadKProfile.SelectCommand = new System.Data.OleDb.OleDbCommand();
			dadKField2.SelectCommand = new System.Data.OleDb.OleDbCommand();
			dadKPField.SelectCommand = new System.Data.OleDb.OleDbCommand();
			dadKField.SelectCommand = new System.Data.OleDb.OleDbCommand();
			dadKSClass.SelectCommand = new System.Data.OleDb.OleDbCommand();
			dadKStatus.SelectCommand = new System.Data.OleDb.OleDbCommand();
			dadKScope.SelectCommand = new System.Data.OleDb.OleDbCommand();
			dadKProject.SelectCommand = new System.Data.OleDb.OleDbCommand();
			dadKPProfs.SelectCommand = new System.Data.OleDb.OleDbCommand();
			dadKCust.SelectCommand = new System.Data.OleDb.OleDbCommand();
			dadKUser.SelectCommand = new System.Data.OleDb.OleDbCommand();
			dadKFilter.SelectCommand = new System.Data.OleDb.OleDbCommand();
			dadKSite.SelectCommand = new System.Data.OleDb.OleDbCommand();
			dadKSiteSub.SelectCommand = new System.Data.OleDb.OleDbCommand();
			dadKSField.SelectCommand = new System.Data.OleDb.OleDbCommand();

			// 
			// dadKProfile
			// 
			dadKProfile.SelectCommand.Connection = oleDbConnection1;
			dadKField2.SelectCommand.Connection = oleDbConnection1;
			dadKPField.SelectCommand.Connection = oleDbConnection1;
			dadKField.SelectCommand.Connection = oleDbConnection1;
			dadKSClass.SelectCommand.Connection = oleDbConnection1;
			dadKStatus.SelectCommand.Connection = oleDbConnection1;
			dadKScope.SelectCommand.Connection = oleDbConnection1;
			dadKProject.SelectCommand.Connection = oleDbConnection1;
			dadKPProfs.SelectCommand.Connection = oleDbConnection1;
			dadKCust.SelectCommand.Connection = oleDbConnection1;
			dadKUser.SelectCommand.Connection = oleDbConnection1;
			dadKFilter.SelectCommand.Connection = oleDbConnection1;
			dadKSite.SelectCommand.Connection = oleDbConnection1;
			dadKSiteSub.SelectCommand.Connection = oleDbConnection1;
			dadKSField.SelectCommand.Connection = oleDbConnection1;
		}

		private static string ConnDB(string strMDB, bool hasPwd, string strPwd)
		{
			return ConnString(DataPath(strMDB), hasPwd, strPwd);
		}
		public static string ConnOpts(string strMDB)
		{
			return ConnString(DataPath(strMDB), true, oppwd);
		}
		public static string ConnData(string strMDB)
		{
			return ConnString(DataPath(strMDB), true, dbpwd);
		}
		/// <summary>
		/// Looks in the backup folder and uses KBFMisc.Config.KBFUserPwd in place of dbpwd.
		/// </summary>
		public static string ConnBack(string strMDB)
		{
			return ConnString(BackPath(strMDB), true, KBFMisc.Config.KBFUserPwd);
		}
		/// <summary>
		/// Example: path C:\d\a.mdb with hasPwd true gives "Provider=Microsoft.Jet.OLEDB.4.0; Data
		/// Source=C:\d\a.mdb; Jet OLEDB:Database Password=" followed by the password and ";"; with
		/// hasPwd false the string ends right after the path with ";".
		/// </summary>
		private static string ConnString(string strMDBPath, bool hasPwd, string strPwd)
		{
			return "Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + strMDBPath +
				(hasPwd ? "; Jet OLEDB:Database Password=" + strPwd + ";" : ";");
		}
		public static string DataPath(string strDBFile)
		{
			return FindPath(KBFMisc.Config.DataFolder + "\\" + strDBFile, false);
		}
		public static string DataPath(string strDBFile, bool silent)
		{
			return FindPath(KBFMisc.Config.DataFolder + "\\" + strDBFile, silent);
		}
		public static string BackPath(string strDBFile)
		{
			return FindPath(KBFMisc.Config.BackupFolder + "\\" + strDBFile, false);
		}
		/// <summary>
		/// Looks for the name under the same three roots as the database files, without the data
		/// folder prefix and without any not-found message.
		/// </summary>
		public static string FilePath(string strFile)
		{
			return FindPath(strFile, true);
		}
		/// <summary>
		/// Returns the first path that exists, checking in order the startup folder,
		/// Application.UserAppDataPath and KBFMisc.Config.DatabaseDir. Example: "Data\KBFSub.mdb"
		/// is tried as StartupPath\Data\KBFSub.mdb first. If all three miss, it returns "", and
		/// unless silent the message names the DatabaseDir candidate.
		/// </summary>
		public static string FindPath(string strFile, bool silent)
		{
			string strPath = Application.StartupPath + "\\" + strFile;

			// Check executable folder
			if (!File.Exists(strPath))
			{
				// Check user folder
				strPath = Application.UserAppDataPath + "\\" + strFile;
				if (!File.Exists(strPath))
				{
					// Check database folder
					strPath = KBFMisc.Config.DatabaseDir + "\\" + strFile;
					if (!File.Exists(strPath))
					{
						if (!silent)
							KPrompt.InformEx(strPath + " Not Found", "Database");
						strPath = "";
					}
				}
			}
			return strPath;
		}
		/// <summary>
		/// Both methods pass the shared connection to KData, so they open and close the same object
		/// that every adapter and command here uses.
		/// </summary>
		public static OleDbConnection ConnOpen()
		{
			return KData.ConnOpen(oleDbConnection1);
		}
		public static void ConnClose()
		{
			KData.ConnClose(oleDbConnection1);
		}

		public static OleDbConnection Conn
		{ get { return oleDbConnection1; } }
		public static OleDbDataAdapter Adapt
		{ get { return oleDbDataAdapter1; } }

		/// <summary>
		/// Keeps the list box's current text so the same domain can be reselected after rebinding.
		/// The list is rebound only when fCur.ApplySQL returns true, and a domain that no longer
		/// appears leaves the default selection.
		/// </summary>
		public static void RefillSiteList(ListBox lst, bool aplyFilter)
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				string strDomain = lst.Text;
				if (fCur.ApplySQL(true, aplyFilter))
				{
					lst.DataSource = dataSetKSiteList.Tables["KSite"];
					lst.DisplayMember = "STDOMAIN";
					SiteListRefilled = true;
					int idx = lst.FindStringExact(strDomain, 0);
					if (idx > -1)
						lst.SelectedIndex = idx;
				}
			}
			catch (System.Exception ex)
			{ KPrompt.Oops(ex.Message, "Site List"); }
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Binds the "KPProfs" table that ProjFilter fills, so ProjFilter should run first. The
		/// active profile id is reselected when it is still in the list.
		/// </summary>
		public static void RefillProfsList(ListBox lst)
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				string strPID = KBFConn.fCur.ActivePID;
				lst.DataSource = dataSetKProfs.Tables["KPProfs"];
				lst.DisplayMember = "PID";
				ProfsRefilled = true;
				int idx = lst.FindStringExact(strPID, 0);
				if (idx > -1)
					lst.SelectedIndex = idx;
			}
			catch (System.Exception ex)
			{ KPrompt.Oops(ex.Message, "Project Profiles"); }
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Builds "SELECT display[,value] FROM table where". Unless DummyIDs is "X", it adds a
		/// UNION ALL over the Dummy table, with DummyIDs as that query's trailing clause. ODesc
		/// appears twice when there are two columns, so both halves have the same column count.
		/// Example: table T, display D, value V, where "" gives "SELECT D,V FROM T  UNION ALL
		/// SELECT ODesc, ODesc FROM Dummy ... ORDER BY D", and the ORDER BY sorts the whole union.
		/// </summary>
		public static void RefillCombo(ComboBox combo, string strTable, string strWhere, string strDisplayField, string strValueField, string DummyIDs)
		{
			try
			{
				string strSQL;
				DataSet dsRef = new DataSet();
				OleDbDataAdapter dadCombo;

				// Temp Dataset for displaying combo data
				if (strValueField == "") // no value field
					strSQL = "SELECT " + strDisplayField
					+ " FROM " + strTable + " " + strWhere;
				else
					strSQL = "SELECT " + strDisplayField + "," + strValueField
					+ " FROM " + strTable + " " + strWhere;

				if (DummyIDs != "X")
					if (strValueField == "") // no value field
						strSQL += " UNION ALL SELECT ODesc"
						+ " FROM Dummy " + DummyIDs;
					else
						strSQL += " UNION ALL SELECT ODesc, ODesc"
						+ " FROM Dummy " + DummyIDs;

				strSQL += " ORDER BY " + strDisplayField;

				dadCombo = new OleDbDataAdapter(strSQL, Conn);
				dadCombo.Fill(dsRef, strTable);

				// DataSource is cleared before Items.Clear, because a ComboBox does not allow its
				// Items to be changed while a data source is set.
				combo.DataSource = null;
				combo.Items.Clear();
				// Named before the rows come, so the change events they raise read display text
				combo.DisplayMember = strDisplayField;
				combo.DataSource = dsRef.Tables[strTable];
				if (strValueField != "")
					combo.ValueMember = strValueField;
			}
			catch (System.Exception ex)
			{ KPrompt.Oops(ex.Message, "List of Values"); }
		}

		// Submission data as tab-separated text
		public static string GetSubmitTDF(string flds)
		{
			string strTab = "";

			// Create SQL
			string strSQL = fCur.SubmitSQL(flds);

			OleDbCommand cmd = new OleDbCommand(strSQL, Conn);
			try
			{
				ConnOpen();
				// SequentialAccess needs each row's columns to be read in rising order, as both
				// loops do.
				OleDbDataReader rdr = cmd.ExecuteReader(CommandBehavior.SequentialAccess);

				// Names
				int i;
				// The loop stops one field short so that, after it, i indexes the last column,
				// which gets "\n" instead of a tab. Example: columns A, B, C give "A\tB\tC\n". A
				// result with no columns makes GetName(0) throw, which the catch reports.
				for (i = 0; i < rdr.FieldCount - 1; i++)
					strTab += rdr.GetName(i).ToString() + "\t";
				strTab += rdr.GetName(i).ToString() + "\n";

				while (rdr.Read())
				{
					for (i = 0; i < rdr.FieldCount - 1; i++)
						strTab += rdr.GetValue(i).ToString() + "\t";
					strTab += rdr.GetValue(i).ToString() + "\n";
				}
				rdr.Close();
			}
			catch (System.Exception ex)
			{ KPrompt.Oops(ex.Message, "Submission Data"); }
			ConnClose();
			// After a failure the text built so far is still returned, possibly only the header
			// row.
			return strTab;
		}

		/// <summary>
		/// Writes the same rows as GetSubmitTDF, with a bold header cell for each column name. The
		/// closing &lt;/table&gt; is added on return, so even after a caught failure the caller
		/// gets a closed table.
		/// </summary>
		public static string GetSubmitHTM(string flds)
		{
			string strTab = "<table border=\"1\" cellspacing=\"0\" style=\"border-collapse: collapse\" width=\"100%\">";

			// Create SQL
			string strSQL = fCur.SubmitSQL(flds);
			OleDbCommand cmd = new OleDbCommand(strSQL, Conn);
			try
			{
				ConnOpen();
				OleDbDataReader rdr = cmd.ExecuteReader(CommandBehavior.SequentialAccess);
				// Names
				int fldscount = rdr.FieldCount;
				strTab += "<tr>";
				for (int i = 0; i < fldscount; i++)
					strTab += "<td><b>" + rdr.GetName(i).ToString() + "</b></td>";

				strTab += "</tr>";

				while (rdr.Read())
				{
					strTab += "<tr>";
					for (int i = 0; i < fldscount; i++)
						strTab += "<td>" + rdr.GetValue(i).ToString() + "</td>";
					strTab += "</tr>";
				}
				rdr.Close();
			}
			catch (System.Exception ex)
			{ KPrompt.Oops(ex.Message, "Submission File"); }
			ConnClose();

			return strTab + "</table>";
		}

		/// <summary>
		/// The menu item's index equals its drKCPField row index because FillProFields adds items
		/// in row order. The text may carry a "\t[n]" length suffix when ShowLen is on.
		/// </summary>
		private static void fidOnClick(object sender, EventArgs e)
		{
			// contextMenuVL
			string fid = ((MenuItem)sender).Text;
			int index = ((MenuItem)sender).Index;

			Profile.FillElem(KSubmit.SelectedElement, fid, index);
		}

		/// <summary>
		/// Same as fidOnClick, for the copy menu, whose labels carry a "Copy: " prefix.
		/// </summary>
		private static void fidcOnClick(object sender, EventArgs e)// Copy
		{
			// contextMenuVLc
			string fid = ((MenuItem)sender).Text;
			int index = ((MenuItem)sender).Index;

			Profile.CopyElem(fid, index);
		}
		// Profiles on Registration Page menu

		private static void pidOnClick(object sender, EventArgs e)
		{
			ContextMenu pmenu = KSubmit.contextMenuReg;
			for (int i = 0; i < pmenu.MenuItems.Count; i++)
				pmenu.MenuItems[i].Checked = false;

			KBFConn.fCur.CurRegPID = ((MenuItem)sender).Text;
			int index = ((MenuItem)sender).Index;
			pmenu.MenuItems[index].Checked = true;
		}

		/// <summary>
		/// Rebuilds the registration menu from profiles whose SCID is 'REG', checking the one equal
		/// to CurRegPID. i follows each added item's index. Errors are swallowed, so a failed query
		/// can leave the menu empty or partly filled.
		/// </summary>
		public static void FillRegProfiles()
		{
			try
			{
				int i = 0;
				string strPID;
				ContextMenu pmenu = KSubmit.contextMenuReg;
				pmenu.MenuItems.Clear();
				EventHandler eh = new EventHandler(pidOnClick);

				string strSQL = "SELECT PID FROM KProfile WHERE SCID='REG' " +
					"ORDER BY PID";

				OleDbCommand cmd = new OleDbCommand(strSQL, Conn);
				ConnOpen();
				OleDbDataReader rdr = cmd.ExecuteReader(CommandBehavior.SequentialAccess);
				while (rdr.Read())
				{
					strPID = rdr.GetValue(0).ToString();
					pmenu.MenuItems.Add(strPID, eh);
					pmenu.MenuItems[i].Checked = (strPID == KBFConn.fCur.CurRegPID);
					i++;
				}
				rdr.Close();
			}
			catch {}
			ConnClose();
		}

		/// <summary>
		/// Puts the check marks back in line with CurRegPID without running the query again.
		/// </summary>
		public static void CheckCurRegPID()
		{
			ContextMenu pmenu = KSubmit.contextMenuReg;
			// check only the current registration profile
			for (int i = 0; i < pmenu.MenuItems.Count; i++)
				pmenu.MenuItems[i].Checked = (pmenu.MenuItems[i].Text == KBFConn.fCur.CurRegPID);
		}

		/// <summary>
		/// Loads the profile's field rows, which replaces the shared drKCPField that the value
		/// menus use. It resets Profile's sequence before the loop, then runs each value through
		/// Profile.PickShuffle. Fields whose picked value differs from the stored one are shown in
		/// bold. The table is written to StartupPath\Temp\Variation.html through KPage.GenerateCode
		/// and opened in the app's browser. Any failure is swallowed.
		/// </summary>
		public static void PickProFields(string strPID)
		{
			try
			{
				// Get field data (KCPField rows)
				dsKCPField.Clear();
				Profile.ResetSequence();

				string strSQL = "SELECT * FROM KCPField WHERE PID=? ORDER BY FID";
				OleDbDataAdapter dadKCPField = new OleDbDataAdapter(strSQL, Conn);
				dadKCPField.SelectCommand.Parameters.AddWithValue("@PID", strPID);
				dadKCPField.Fill(dsKCPField, "KCPField");
				drKCPField = dsKCPField.Tables["KCPField"].Rows;

				// Each solved field 
				int i;
				string strVari = "<table>";
				string fid;
				string fvalue;
				string fsolved;
				string fpath;
				for (i = 0; i < drKCPField.Count; i++)
				{
					fid = drKCPField[i]["FID"].ToString();
					fvalue = Profile.FValue(i);
					fsolved = Profile.PickShuffle(fvalue);
					if (fsolved == fvalue)
						strVari += "<tr><td>" + fid + "</td><td>" + fsolved + "</td></tr>";
					else
						strVari += "<tr><td>" + fid + "</td><td><b>" + fsolved + "</b></td></tr>";
				}
				strVari += "</table>";
				fpath = Application.StartupPath + "\\Temp\\Variation.html";
				KPage.GenerateCode(fpath, "Profile -" + strPID, strVari, false);
				KBFMisc.AppWindow.BrowseUrl(fpath, false);
			}
			catch {}
		}

		/// <summary>
		/// The first field row also carries the profile-wide settings. Each row becomes one fill
		/// item and one "Copy: " item, so item indexes match row indexes. Example: FID "EMAIL" with
		/// ShowLen on and PickLen returning 12 gives labels "EMAIL\t[12]" and "Copy: EMAIL\t[12]".
		/// </summary>
		public static void FillProFields(string strPID)
		{
			try
			{
				// Get field data (KCPField rows)
				dsKCPField.Clear();

				string strSQL = "SELECT * FROM KCPField WHERE PID=? ORDER BY FID";
				OleDbDataAdapter dadKCPField = new OleDbDataAdapter(strSQL, Conn);
				dadKCPField.SelectCommand.Parameters.AddWithValue("@PID", strPID);
				dadKCPField.Fill(dsKCPField, "KCPField");
				drKCPField = dsKCPField.Tables["KCPField"].Rows;

				if (drKCPField.Count > 0)
				{
					KBFMisc.ProfColor = KInterface.Tag2UInt32(drKCPField[0]["FillColor"].ToString());
					KBFMisc.ProfShowLen = System.Convert.ToBoolean(drKCPField[0]["ShowLen"]);
					CurPSCID = drKCPField[0]["SCID"].ToString();
				}
				else
				{
					// A profile with no field rows gets this fixed colour and no lengths, and
					// CurPSCID keeps its previous value.
					KBFMisc.ProfColor = 16777215u;
					KBFMisc.ProfShowLen = false;
				}

				// Populate contextMenu items
				ContextMenu pmenu = KSubmit.contextMenuVL;
				ContextMenu pmenuc = KSubmit.contextMenuVLc;
				pmenu.MenuItems.Clear();
				pmenuc.MenuItems.Clear();

				EventHandler eh = new EventHandler(fidOnClick);
				EventHandler ehc = new EventHandler(fidcOnClick);

				int i;
				// Each field 
				for (i = 0; i < drKCPField.Count; i++)
				{
					string pstr = drKCPField[i]["FID"].ToString();
					if (KBFMisc.ProfShowLen)
					{
						string fvalue = Profile.FValue(i);
						pstr += "\t[" + KString.PickLen(fvalue).ToString() + "]";
					}

					pmenu.MenuItems.Add(pstr, eh);
					pmenuc.MenuItems.Add("Copy: " + pstr, ehc);
				}
			}
			catch {}
		}

		/// <summary>
		/// Has no catch, so fill errors reach the caller.
		/// </summary>
		public static void RefillKFilter(DataGrid dg)
		{
			dataSetKFilter.Clear();
			dadKFilter.SelectCommand.CommandText = "SELECT * FROM KFilter ORDER BY FilterID";
			dadKFilter.Fill(dataSetKFilter, "KFilter");
			dg.DataSource = dataSetKFilter.Tables["KFilter"];
			dg.DataMember = "";
		}

		/// <summary>
		/// Returns "" when row is at or past the row count of the loaded KSite table.
		/// </summary>
		public static string KSiteInfo(int row)
		{
			// If data row exists
			if (dataSetKSite.Tables["KSite"].Rows.Count > row)
			{
				return dataSetKSite.Tables["KSite"].Rows[row]["SiteNote"].ToString();
			}
			return "";
		}

		/// <summary>
		/// Refills set these columns read-only; AddRecord lifts the lock briefly on the submission
		/// columns to stamp them.
		/// </summary>
		static void KSiteReadOnlyFields(bool read)
		{
			dataSetKSite.Tables["KSite"].Columns["LastChanged"].ReadOnly = read;
			dataSetKSite.Tables["KSite"].Columns["IsFactory"].ReadOnly = read;
		}

		/// <summary>
		/// NoEvent is raised so the column handlers ignore changes while loading. An empty domain
		/// uses the filter's site SQL, and any other domain loads that one site. Parameters are
		/// cleared because the adapter is reused, and a stale parameter would otherwise go along
		/// with the filter SQL. Errors are swallowed, but NoEvent is always reset afterwards.
		/// </summary>
		public static void RefillKSite(DataGrid dg, string strDomain)
		{
			NoEvent = true;
			try
			{
				dataSetKSite.Clear();
				dadKSite.SelectCommand.CommandText =
					(strDomain == "") ? fCur.SiteSQL("*", true) :
					"SELECT * FROM KSite WHERE STDOMAIN=?";
				dadKSite.SelectCommand.Parameters.Clear();
				if (strDomain != "")
					dadKSite.SelectCommand.Parameters.AddWithValue("@STDOMAIN", strDomain);

				dadKSite.Fill(dataSetKSite, "KSite");
				// Before binding: the grid takes a column's read-only flag when first bound, and
				// Mono's check-box column writes IsFactory back otherwise
				KSiteReadOnlyFields(true);
				dg.DataSource = dataSetKSite.Tables["KSite"];
				dg.DataMember = "";
			}
			catch {}

			NoEvent = false;
		}

		public static string KSiteSubInfo(int row)
		{
			// If data row exists
			if (dataSetKSiteSub.Tables["KSubmit"].Rows.Count > row)
			{
				return dataSetKSiteSub.Tables["KSubmit"].Rows[row]["SubNote"].ToString();
			}
			return "";
		}

		static void KSiteSubReadOnlyFields(bool read)
		{
			dataSetKSiteSub.Tables["KSubmit"].Columns["UserName"].ReadOnly = read;
			dataSetKSiteSub.Tables["KSubmit"].Columns["LastChanged"].ReadOnly = read;
		}

		/// <summary>
		/// Works like RefillKSite for the KSubmit table, using fCur.SubmitSQL when no domain is
		/// given.
		/// </summary>
		public static void RefillKSiteSub(DataGrid dg, string strDomain, string strPID)
		{
			NoEvent = true;
			try
			{
				dataSetKSiteSub.Clear();
				dadKSiteSub.SelectCommand.CommandText =
					(strDomain == "") ? fCur.SubmitSQL("*") :
					"SELECT * FROM KSubmit WHERE SMDOMAIN=?";
				dadKSiteSub.SelectCommand.Parameters.Clear();
				if (strDomain != "")
					dadKSiteSub.SelectCommand.Parameters.AddWithValue("@SMDOMAIN", strDomain);
				dadKSiteSub.Fill(dataSetKSiteSub, "KSubmit");
				dg.DataSource = dataSetKSiteSub.Tables["KSubmit"];
				dg.DataMember = "";
				KSiteSubReadOnlyFields(true);
			}
			catch {}
			NoEvent = false;
		}

		static void KSFieldReadOnlyFields(bool read)
		{
			dataSetKSField.Tables["KSField"].Columns["IsFactory"].ReadOnly = true;
		}

		/// <summary>
		/// Works like RefillKSite for the KSField table, using fCur.FormSQL when no domain is
		/// given.
		/// </summary>
		public static void RefillKSField(DataGrid dg, string strDomain)
		{
			NoEvent = true;
			try
			{
				dataSetKSField.Clear();
				dadKSField.SelectCommand.CommandText =
					(strDomain == "") ? fCur.FormSQL("*", true) :
					"SELECT * FROM KSField WHERE SDOMAIN=?";
				dadKSField.SelectCommand.Parameters.Clear();
				if (strDomain != "")
					dadKSField.SelectCommand.Parameters.AddWithValue("@SDOMAIN", strDomain);
				dadKSField.Fill(dataSetKSField, "KSField");
				KSFieldReadOnlyFields(true);	// before binding, as in RefillKSite
				dg.DataSource = dataSetKSField.Tables["KSField"];
				dg.DataMember = "";
			}
			catch {}
			NoEvent = false;
		}

		/// <summary>
		/// Passes the call to KData.UpdateData and shows any failure in a message instead of
		/// throwing. lcDate is true for sites, submissions and filters, and false for form fields
		/// and users.
		/// </summary>
		public static void UpdateData(OleDbDataAdapter dad, DataSet ds, bool lcDate, int tIdx, bool delay)
		{
			try
			{
				KData.UpdateData(dad, ds, lcDate, tIdx, delay);
			}
			catch (System.Exception ex)
			{ KPrompt.Oops(ex.Message, "Saving Record"); }
		}

		/// <summary>
		/// 0 is sites and 1 is submissions; other indexes do nothing. RejectChanges undoes every
		/// pending change in that DataSet, not just the current row.
		/// </summary>
		public static void UndoRecord(int idx)
		{
			switch (idx)
			{
				case 0: dataSetKSite.RejectChanges(); break;
				case 1: dataSetKSiteSub.RejectChanges(); break;
			}
		}

		/// <summary>
		/// Index map: 0 KSite, 1 KSubmit, 2 KFilter, 3 KSField. Each save is followed by a requery,
		/// so the grid shows what was stored.
		/// </summary>
		public static void SaveRecord(int idx, DataGrid dg)
		{
			switch (idx)
			{
				case 0:
					UpdateData(dadKSite, dataSetKSite, true, 0, false);
					RefillKSite(dg, Browsing ? CurDomain : "");
					break;
				case 1:
					UpdateData(dadKSiteSub, dataSetKSiteSub, true, 0, false);
					RefillKSiteSub(dg, Browsing ? CurDomain : "", KBFConn.fCur.ActivePID);
					break;
				case 2:
					UpdateData(dadKFilter, dataSetKFilter, true, 0, false);
					RefillKFilter(dg);
					break;
				case 3:
					UpdateData(dadKSField, dataSetKSField, false, 0, false);
					RefillKSField(dg, Browsing ? CurDomain : "");
					break;
			}
		}

		/// <summary>
		/// lastrow is the current row count, which is the zero-based index the next added row will
		/// take. Example: with 5 rows it selects index 5, the sixth row. This is why AddRecord
		/// calls it before adding.
		/// </summary>
		public static void SelNewRecord(int idx, DataGrid dg)
		{
			int irow;
			int lastrow = 0;
			irow = dg.CurrentRowIndex;
			if (irow > -1)
				dg.UnSelect(irow);	// off formerly selected

			switch (idx)
			{
				case 0: lastrow = dataSetKSite.Tables["KSite"].Rows.Count; break;
				case 1: lastrow = dataSetKSiteSub.Tables["KSubmit"].Rows.Count; break;
				case 2: lastrow = dataSetKFilter.Tables["KFilter"].Rows.Count; break;
				case 3: lastrow = dataSetKSField.Tables["KSField"].Rows.Count; break;
			}
			dg.Select(lastrow);	// on newly added row
		}

		public static void AddRecord(int idx, DataGrid dg, DataSet ds, string strTable)
		{
			try
			{
				SelNewRecord(idx, dg);
				object[] iparms;
				DataRow dr;

				switch (idx)
				{
					// The array values go into the table's columns by position: domain, active
					// profile, now, "W", null. Later columns keep their defaults.
					case 1: // KSubmit
						iparms = new object[] { CurDomain, fCur.ActivePID, DateTime.Now, "W", null };
						dr = ds.Tables[strTable].Rows.Add(iparms);
						// USERNAME and LastChanged are read-only after a refill, so the lock is
						// lifted just long enough to stamp them.
						KSiteSubReadOnlyFields(false);
						dr["USERNAME"] = fCur.CurUser;
						dr["LastChanged"] = DateTime.Now;
						KSiteSubReadOnlyFields(true);
						break;
					case 2: // KFilter
						iparms = new object[] { "FILTERID", "Enter Filter Description" };
						dr = ds.Tables[strTable].Rows.Add(iparms);
						break;
				}
			}
			catch (System.Exception ex)
			{ KPrompt.Oops(ex.Message, "Add Record"); }
		}

		/// <summary>
		/// Deletes the row shown at the grid's current index, taken from the table's default view
		/// as the grid shows it. The delete stays pending until SaveRecord. An index of -1 throws
		/// and is reported.
		/// </summary>
		public static void DelRecord(int idx, DataGrid dg)
		{
			try
			{
				int irow = dg.CurrentRowIndex;
				dg.Select(irow);

				switch (idx)
				{
					case 0: dataSetKSite.Tables["KSite"].DefaultView[irow].Delete(); break;
					case 1: dataSetKSiteSub.Tables["KSubmit"].DefaultView[irow].Delete(); break;
					case 2: dataSetKFilter.Tables["KFilter"].DefaultView[irow].Delete(); break;
					case 3: dataSetKSField.Tables["KSField"].DefaultView[irow].Delete(); break;
				}
			}
			catch (System.Exception ex)
			{ KPrompt.Oops(ex.Message, "Delete Record"); }
		}

		/// <summary>
		/// The tables must already exist from a refill. Each call adds another set of handlers.
		/// </summary>
		public static void AddGridEvents()
		{
			dataSetKSite.Tables["KSite"].ColumnChanged +=
				new DataColumnChangeEventHandler(KSite_ColumnChanged);
			dataSetKSiteSub.Tables["KSubmit"].ColumnChanging +=
				new DataColumnChangeEventHandler(KSiteSub_ColumnChanging);
			dataSetKSiteSub.Tables["KSubmit"].ColumnChanged +=
				new DataColumnChangeEventHandler(KSiteSub_ColumnChanged);
			dataSetKSField.Tables["KSField"].ColumnChanged +=
				new DataColumnChangeEventHandler(KSField_ColumnChanged);
		}

		private static void KSite_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			if (NoEvent)
				return;
			NoEvent = true;
			if (e.Column.ColumnName.ToUpper() == "STDOMAIN")
			{
				string strDomain = e.Row["STDOMAIN"].ToString();
				e.Row["STDOMAIN"] = KString.GetDomain(strDomain);
				if (strDomain.ToLower().IndexOf("www.", 0) != -1)
					e.Row["Www"] = "www.";
			}
			if (e.Column.ColumnName.ToUpper() == "CID")
				e.Row["SCID"] = KData.GetFld("KSClass", "SCID", "CID", e.Row["CID"].ToString());
			NoEvent = false;

			KBFMisc.AppWindow.SiteIsDirty(true);
		}

		/// <summary>
		/// In ColumnChanging, e.Row still holds the old value. If the old USERNAME is not
		/// fCur.CurUser (compared case-insensitively), that old name is kept in othUser.
		/// Example: old "guest", current "admin" gives othUser "guest"; old "Admin" gives "".
		/// </summary>
		private static void KSiteSub_ColumnChanging(object sender, DataColumnChangeEventArgs e)
		{
			if (NoEvent)
				return;
			NoEvent = true;
			if (e.Column.ColumnName.ToUpper() == "USERNAME")
			{
				if (!Regex.Match(e.Row["USERNAME"].ToString(), "^" + Regex.Escape(fCur.CurUser) + "$", RegexOptions.IgnoreCase).Success)
					othUser = e.Row["USERNAME"].ToString();
				else
					othUser = "";
			}
			NoEvent = false;
		}

		/// <summary>
		/// Together with the ColumnChanging handler, this writes back the earlier owner's name when
		/// there was one (othUser), and otherwise fCur.CurUser. NoEvent is raised first so that
		/// these writes do not call the handlers again.
		/// </summary>
		private static void KSiteSub_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			if (NoEvent)
				return;
			NoEvent = true;
			if (e.Column.ColumnName.ToUpper() == "STDOMAIN")
				e.Row["STDOMAIN"] = KString.GetDomain(e.Row["STDOMAIN"].ToString());
			else
				if (e.Column.ColumnName.ToUpper() == "USERNAME")
				if (othUser != "")
					e.Row["USERNAME"] = othUser;
				else
					e.Row["USERNAME"] = fCur.CurUser;

			NoEvent = false;

			KBFMisc.AppWindow.SubmitIsDirty(true);
		}

		/// <summary>
		/// Does not check NoEvent, so every KSField column change marks the form fields dirty.
		/// </summary>
		private static void KSField_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			KBFMisc.AppWindow.FormFieldIsDirty(true);
		}

		/// <summary>
		/// Loads the user's row and replaces all its columns with ud, which needs one value per
		/// column in table order. It then saves and accepts the changes. An empty user name does
		/// nothing. When no row matches, Rows[0] throws to the caller.
		/// </summary>
		public static void SetUserData(object[] ud, string strUser)
		{
			if (strUser != "")
			{
				dataSetKUser.Clear();
				dadKUser.SelectCommand.CommandText =
					"SELECT * FROM KUser WHERE UserName=?";
				dadKUser.SelectCommand.Parameters.Clear();
				dadKUser.SelectCommand.Parameters.AddWithValue("@UserName", strUser ?? "");
				dadKUser.Fill(dataSetKUser, "KUser");
				dataSetKUser.Tables["KUser"].Rows[0].ItemArray = ud;
				UpdateData(dadKUser, dataSetKUser, false, 0, false);
				dataSetKUser.AcceptChanges();
			}
		}

		/// <summary>
		/// Returns the first matching row's ItemArray, which is a new array, so changing it does
		/// not touch the row. SetUserData takes the same layout back. It throws when no user row
		/// exists.
		/// </summary>
		public static object[] GetUserData(string strUser)
		{
			dataSetKUser.Clear();
			dadKUser.SelectCommand.CommandText =
				"SELECT * FROM KUser WHERE UserName=?";
			dadKUser.SelectCommand.Parameters.Clear();
			dadKUser.SelectCommand.Parameters.AddWithValue("@UserName", strUser ?? "");
			dadKUser.Fill(dataSetKUser, "KUser");
			return dataSetKUser.Tables["KUser"].Rows[0].ItemArray;
		}

		/// <summary>
		/// Fills the "KPProfs" table that RefillProfsList binds with the profile ids of the active
		/// project. The local adapter hides the static dadKPProfs field. Errors are swallowed.
		/// </summary>
		public static void ProjFilter()
		{
			try
			{
				dataSetKProfs.Clear();
				string strSQL = "SELECT PID FROM KPProfs WHERE PRJID=?";
				OleDbDataAdapter dadKPProfs = new OleDbDataAdapter(strSQL, Conn);
				dadKPProfs.SelectCommand.Parameters.AddWithValue("@PRJID", fCur.ActivePRJID ?? "");
				dadKPProfs.Fill(dataSetKProfs, "KPProfs");
			}
			catch {}
		}

		/// <summary>
		/// Checks the SQL by actually filling dataSetKSiteList, so a passing check also replaces
		/// the site list data. Silent hides only the success message.
		/// </summary>
		public static bool CheckSiteFilter(string sql, bool Silent)
		{
			bool ok = false;

			try
			{
				dataSetKSiteList.Clear();
				OleDbDataAdapter dadKSiteList = new OleDbDataAdapter(sql, Conn);
				dadKSiteList.Fill(dataSetKSiteList, "KSite");
				if (!Silent)
					KPrompt.InformEx("SQL Syntax is OK", "Filter Verification");
				ok = true;
			}
			catch (System.Exception ex)
			{
				ok = false;
				KPrompt.Oops(ex.Message, "Filter Verification");
			}

			return ok;
		}

		/// <summary>
		/// sql must hold "@" where the select list goes. submit 1 counts distinct domains in a
		/// subquery plus all rows, -1 counts rows only, 0 counts sites only, and any other value
		/// leaves both at -1. XScaler falls back to "-1", and a -1 count drops that part of the
		/// message. Example: 12 and 30 give "12 Sites" and "30 Submissions" joined by KString.Conj
		/// with " and ", then " found.".
		/// </summary>
		public static void CountSiteFilter(string sql, int submit)
		{
			int num = -1;
			int numSub = -1;
			string ss = "";
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				if (submit != 0)
				{
					if (submit == 1)
					{	// Both
						num = Convert.ToInt32(KData.XScaler(
							"SELECT Count(STDOMAIN) FROM (" + sql.Replace("@", "DISTINCT STDOMAIN") + ")", "-1"));
						numSub = Convert.ToInt32(KData.XScaler(sql.Replace("@", "Count(STDOMAIN)"), "-1"));
					}
					else
						// Submission only
						if (submit == -1)
					{
						num = Convert.ToInt32(KData.XScaler(sql.Replace("@", "Count(STDOMAIN)"), "-1"));
						numSub = 0;
					}
				}
				else
				{
					// Sites only
					num = Convert.ToInt32(KData.XScaler(sql.Replace("@", "Count(STDOMAIN)"), "-1"));
					numSub = -1;
				}

				if (num > -1)
					ss = num + " Sites";
				if (numSub > -1)
					ss = KString.Conj(ss, " and ", numSub + " Submissions");

				if (ss != "")
					ss += " found.";
				if (ss != "")
					KPrompt.InformEx(ss, "Site && Submission Count");
			}
			catch (System.Exception ex)
			{ KPrompt.Oops(ex.Message, "Site & Submission Count"); }

			Cursor.Current = Cursors.Default;
		}

		// Get login info for a subscribed site
		public static void GetUInfo(out ArrayList suids, out ArrayList spwds, string suid)
		{
			string domain = KBFMisc.AppWindow.AssumeDomain();
			string strSQL = "SELECT SUid, SPasswd FROM KUInfo WHERE SMDOMAIN=?" +
				" AND UserName=?" + ((suid == "") ? "" : " AND SUID=?");

			OleDbCommand cmd = new OleDbCommand(strSQL, Conn);
			cmd.Parameters.AddWithValue("@SMDOMAIN", domain ?? "");
			cmd.Parameters.AddWithValue("@UserName", fCur.CurUser ?? "");
			if (suid != "")
				cmd.Parameters.AddWithValue("@SUID", suid ?? "");
			suids = new ArrayList();
			spwds = new ArrayList();
			suids.Clear();
			spwds.Clear();
			try
			{
				ConnOpen();
				OleDbDataReader rdr = cmd.ExecuteReader(CommandBehavior.SequentialAccess);
				while (rdr.Read())
				{
					suids.Add(rdr.GetValue(0).ToString());
					spwds.Add(rdr.GetValue(1).ToString());
				}
				rdr.Close();
			}
			catch {}
			ConnClose();
		}

		// Get script domains for a site class, most frequent first
		public static ArrayList GetKScript(string SCID)
		{
			ArrayList options = new ArrayList();
			string strSQL = "SELECT PbDomain FROM KScript WHERE SCID=? ORDER BY [Freq] Desc";

			OleDbCommand cmd = new OleDbCommand(strSQL, Conn);
			cmd.Parameters.AddWithValue("@SCID", SCID ?? "");
			try
			{
				ConnOpen();
				OleDbDataReader rdr = cmd.ExecuteReader(CommandBehavior.SequentialAccess);
				while (rdr.Read())
					options.Add(rdr.GetValue(0).ToString());
				rdr.Close();
			}
			catch {}
			ConnClose();
			return options;
		}

		// Update sign-in info
		//mode=1 update
		//mode=2 create
		public static void UpdateLoginInfo(string domain, string suid, string spwd, string surl, int mode)
		{
			if (suid != "")
			{
				string strSQL;
				int rows = 0;
				switch (mode)
				{
					case 1:
						strSQL = "UPDATE KUInfo SET SUid=?, SPasswd=?, SignInUrl=?" +
							" WHERE SMDOMAIN=? AND UserName=?";
						rows = RunLoginSQL(strSQL, new object[] { suid ?? "", KCrypt.EncrPwd(spwd) ?? "", surl ?? "",
							domain ?? "", fCur.CurUser ?? "" });
						if (rows > 0)
							KPrompt.InformEx("Sign-in info updated", "Sign-in Info");
						break;
					case 2:
						strSQL = "INSERT INTO KUInfo (SMDOMAIN, UserName, SUid, SPasswd, SignInUrl) VALUES (?,?,?,?,?)";
						rows = RunLoginSQL(strSQL, new object[] { domain ?? "", fCur.CurUser ?? "", suid ?? "",
							KCrypt.EncrPwd(spwd) ?? "", surl ?? "" });
						if (rows > 0)
							KPrompt.InformEx("Sign-in info created", "Sign-in Info");
						break;
				}
			}
			else
				KPrompt.Oops("Userid and password of sign-in info not found", "Sign-in Info");
		}

		private static int RunLoginSQL(string strSQL, object[] values)
		{
			int rows = 0;
			try
			{
				ConnOpen();
				OleDbCommand cmd = Conn.CreateCommand();
				cmd.CommandText = strSQL;
				for (int i = 0; i < values.Length; i++)
					cmd.Parameters.AddWithValue("@p" + i, values[i]);
				rows = cmd.ExecuteNonQuery();
			}
			catch (System.Exception ex)
			{ KPrompt.Oops(ex.Message, "Sign-in Info"); }
			ConnClose();
			return rows;
		}

		/// <summary>
		/// ExecuteScalar returns null when no row matches, and the ToString call then throws inside
		/// the try, so the result is "". ConnOpen is outside the try, so its failures reach the
		/// caller.
		/// </summary>
		public static string GetFormFName(string sdomain, string fid)
		{
			string elem = "";
			ConnOpen();
			OleDbCommand cmd = Conn.CreateCommand();
			cmd.CommandText = "SELECT [FName] FROM [KSField] WHERE [SDomain]=?" +
				" AND [FID]=?";
			cmd.Parameters.AddWithValue("@SDomain", sdomain ?? "");
			cmd.Parameters.AddWithValue("@FID", fid ?? "");
			try
			{
				elem = cmd.ExecuteScalar().ToString();
			}
			catch {}
			ConnClose();
			return elem;
		}

		/// <summary>
		/// Reverse of GetFormFName: finds the FID for a site's field name, or "" when there is
		/// none.
		/// </summary>
		public static string GetFormFID(string sdomain, string elem)
		{
			string fid = "";
			ConnOpen();
			OleDbCommand cmd = Conn.CreateCommand();
			cmd.CommandText = "SELECT [FID] FROM [KSField] WHERE [SDomain]=?" +
				" AND [FName]=?";
			cmd.Parameters.AddWithValue("@SDomain", sdomain ?? "");
			cmd.Parameters.AddWithValue("@FName", elem ?? "");
			try
			{
				fid = cmd.ExecuteScalar().ToString();
			}
			catch {}
			ConnClose();
			return fid;
		}

		/// <summary>
		/// Returns the active profile's SCID, or "" when the profile is missing.
		/// </summary>
		public static string GetCurProfScope()
		{
			// First Scope
			string strSCID = "";
			ConnOpen();
			OleDbCommand cmd = Conn.CreateCommand();
			cmd.CommandText = "SELECT SCID FROM KProfile WHERE PID=?";
			cmd.Parameters.AddWithValue("@PID", fCur.ActivePID ?? "");
			try
			{
				strSCID = cmd.ExecuteScalar().ToString();
			}
			catch {}
			ConnClose();
			return strSCID;
		}

		/// <summary>
		/// The stored user name is upper-cased before the exact comparison, so puser only matches
		/// when it is passed in upper case. The password is compared after KCrypt.DecrPwd.
		/// </summary>
		public static bool UserValid(string puser, string pwd)
		{
			ConnOpen();
			bool valid = false;
			OleDbCommand cmd = Conn.CreateCommand();
			cmd.CommandText = "SELECT UserName, UserPwd, IsAdmin FROM KUser WHERE UserName=?;";
			cmd.Parameters.AddWithValue("@UserName", puser ?? "");
			OleDbDataReader rdr = cmd.ExecuteReader();
			while (rdr.Read())
			{
				string tuser = rdr[0].ToString().ToUpper();
				string tpwd = KCrypt.DecrPwd(rdr[1].ToString());
				if ((puser == tuser) && (pwd == tpwd))
					valid = true;
			}
			ConnClose();
			return valid;
		}
	}

	#endregion
}
