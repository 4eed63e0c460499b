/*
 * Exercises the program's database layer against the copied database files. Each test inserts its
 * own rows through Fixture.Exec, then checks what the program's login check, filter SQL, option
 * storage, profile export or site update reads back or writes. The constructor calls
 * Fixture.Database before every test, so the files are copied once per run and KBFConn's
 * connection points at the copy. Rows are read back through Column or Fixture.Scalar on the same
 * connection, which KBFConn opens and closes on each call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Reuse;
using Xunit;

namespace MiroVan.Tests
{
	/// <summary>
	/// The Jet stand-in and the built database files, through the program's own connection and SQL.
	/// </summary>
	public class DatabaseTests
	{
		public DatabaseTests() { Fixture.Database(); }

		/// <summary>
		/// Runs sql on KBFConn's connection and returns the named column of each row as text, in
		/// reader order. The reader is closed before KBFConn.ConnClose runs.
		/// </summary>
		private static List<string> Column(string sql, string column)
		{
			var cmd = KBFConn.ConnOpen().CreateCommand();
			cmd.CommandText = sql;
			var rdr = cmd.ExecuteReader();
			List<string> values = new List<string>();
			while (rdr.Read())
				values.Add(rdr[column].ToString());
			rdr.Close();
			KBFConn.ConnClose();
			return values;
		}

		[Fact]
		public void FactoryGuestLogsInWithEmptyPasswordOnly()
		{
			// GUEST, as stored in the built database, accepts the empty password; any other
			// password must fail.
			Assert.True(KBFConn.UserValid("GUEST", ""));
			Assert.False(KBFConn.UserValid("GUEST", "wrong"));
		}

		[Fact]
		public void SiteFilterModeZeroWithShowAndHideReachesLinkedKSite()
		{
			// Three KSite rows under CID DBTEST: only paid.dbtest has IsFreeSub 'N', and only
			// sent.dbtest gets a KSubmit row. So the free filter keeps two sites, and the status
			// filter splits those two.
			foreach (string d in new[] { "free.dbtest", "paid.dbtest", "sent.dbtest" })
				Fixture.Exec("INSERT INTO KSite (STDOMAIN, CID, IsFreeSub) VALUES (?,?,?)", d, "DBTEST", d == "paid.dbtest" ? "N" : "Y");
			Fixture.Exec("INSERT INTO KSubmit (SMDOMAIN, PID, SubDate, Status, USERNAME) VALUES (?,?,?,?,?)",
				"sent.dbtest", "P1", DateTime.Now, "W", "GUEST");

			KBFilter f = new KBFilter();
			f.CurCID = "DBTEST";
			f.CurFree = "Confirmed Yes";
			// Assert.Equal compares arrays in order, so with CurFree 'Confirmed Yes' the rows must
			// come back as free.dbtest then sent.dbtest, with paid.dbtest dropped.
			Assert.Equal(new[] { "free.dbtest", "sent.dbtest" }, Column(f.SiteSQL("*", true), "STDOMAIN"));
			// '(Submitted)' keeps only the site that has a KSubmit row; '(Not Submitted)' keeps
			// only the one without.
			f.CurStatus = "(Submitted)";
			Assert.Equal(new[] { "sent.dbtest" }, Column(f.SiteSQL("*", true), "STDOMAIN"));
			f.CurStatus = "(Not Submitted)";
			Assert.Equal(new[] { "free.dbtest" }, Column(f.SiteSQL("*", true), "STDOMAIN"));
		}

		[Fact]
		public void SubmissionDateFilterSelectsByDate()
		{
			// The two times sit on either side of the range. 4 March 15:00 is before the 5 March
			// start, and 6 March 09:00 is later on the end day yet still passes, so the To date
			// takes in its whole day.
			Fixture.Exec("INSERT INTO KSubmit (SMDOMAIN, PID, SubDate, Status) VALUES (?,?,?,?)", "old.datetest", "P1", new DateTime(2001, 3, 4, 15, 0, 0), "W");
			Fixture.Exec("INSERT INTO KSubmit (SMDOMAIN, PID, SubDate, Status) VALUES (?,?,?,?)", "new.datetest", "P1", new DateTime(2001, 3, 6, 9, 0, 0), "W");

			KBFilter f = new KBFilter();
			f.CurIsSDFrom = true;
			f.CurSDFrom = new DateTime(2001, 3, 5);
			f.CurIsSDTo = true;
			f.CurSDTo = new DateTime(2001, 3, 6);
			Assert.Equal(new[] { "new.datetest" }, Column(f.SubmitSQL("*"), "SMDOMAIN"));
		}

		[Fact]
		public void OptionsWrittenAreReadBack()
		{
			KBFOpts opts = new KBFOpts();
			opts.KBF_HOME = "http://127.0.0.1:1/home";
			opts.MAX_BATCH_SEARCH = 42;
			// A second, fresh KBFOpts reads the options back, so the asserts cannot pass on the
			// first object's own fields.
			opts.WriteKeysToOpts();

			KBFOpts read = new KBFOpts();
			read.ReadKeysFromOpts();
			Assert.Equal("http://127.0.0.1:1/home", read.KBF_HOME);
			Assert.Equal(42, read.MAX_BATCH_SEARCH);
		}

		// Profile > Configure... Copy of the starter profile makes the user's own profile, which
		// File > Manage Databases > Export Configuration writes out.
		[Fact]
		public void CopiedStarterProfileIsExported()
		{
			string file = Path.Combine(Fixture.Dir, "Temp", "copy.cfg.xml");
			// Answers the new key, Yes, and the file to save.
			Timer t = new Timer { Interval = 200 };
			// On each tick, fills any modal dialog: a TextBox gets MYCOPY and an editable ComboBox
			// gets the path. OK, Yes or Save is clicked through BeginInvoke, so the click runs
			// after the tick returns. The exact type checks skip controls derived from TextBox or
			// ComboBox.
			t.Tick += delegate
			{
				foreach (Form d in Application.OpenForms)
					if (d.Modal)
						foreach (Control x in d.Controls)
						{
							if (x.GetType() == typeof(TextBox)) x.Text = "MYCOPY";
							if (x.GetType() == typeof(ComboBox) && ((ComboBox)x).DropDownStyle == ComboBoxStyle.DropDown) x.Text = file;
							if (x is Button && (x.Text == "OK" || x.Text == "Yes" || x.Text == "Save"))
								d.BeginInvoke((MethodInvoker)((Button)x).PerformClick);
						}
			};
			t.Start();
			// The clicks below open modal prompts that block until the timer answers them, so the
			// timer is already running before the admin login and the forms.
			Assert.True(KBFConn.UserValid("ADMIN", ""));
			KBFConn.fCur.ActivePID = "DEFAULT";
			using (frmConfigure c = new frmConfigure())
			{
				c.Show();
				((Button)c.Controls.Find("btnCopy", true)[0]).PerformClick();
			}
			using (frmDatabase db = new frmDatabase())
			{
				db.Show();
				((Button)db.Controls.Find("btnExportConf", true)[0]).PerformClick();
			}
			// The timer stops only after both forms are disposed; the exported file must then hold
			// the copied profile's key.
			t.Stop();
			Assert.Contains("<PID>MYCOPY</PID>", File.ReadAllText(file));
		}

		/// <summary>
		/// Holds the RankServiceUrl setting so the test can write it into the program's
		/// configuration through wwAppConfiguration.
		/// </summary>
		class RankSetting : Westwind.Tools.wwAppConfiguration { public string RankServiceUrl = ""; }

		// Update This Site stores the rank answered by the service that the RankServiceUrl setting
		// names (the rank alone is chosen: the other figures come from Internet addresses).
		[Fact]
		public void SiteUpdateStoresTheRankOfTheServiceInTheSettings()
		{
			Fixture.Exec("INSERT INTO KSite (Www, STDOMAIN) VALUES (?,?)", "", "rank.dbtest");
			Fixture.Login("ADMIN");
			KBFConn.fCur.CurIsProfScope = false;
			// The window is set as KBFMisc.AppWindow and shown before the site list is filled from
			// it.
			frmBrowser w = KBFMisc.AppWindow = new frmBrowser();
			w.Show();
			KBFConn.RefillSiteList(w.lstSite, false);
			// Selects rank.dbtest through the program's own delegate, so w.SiteRow returns that
			// row below.
			KBFMisc.m_DelegateSiteUrl(w.lstSite.FindStringExact("rank.dbtest"));
			// Clears the AWIS address, which ReuseTests points at a local server.
			AWIS.UrlInfo.ServiceUrl = "";
			RankSetting setting = new RankSetting();
			// Answers 4,321 to action=rank and an empty page to anything else; the stored 4321
			// shows the thousands separator is dropped.
			using (LocalServer s = new LocalServer(r => r.QueryString["action"] == "rank" ? "4,321" : ""))
			using (KInterface.Prog = new frmProgress("Site Update", 100))
			{
				setting.RankServiceUrl = s.Url;
				setting.WriteKeysToConfig();
				// Reading Handle creates the progress form's window handle even though the form is
				// never shown.
				IntPtr h = KInterface.Prog.Handle;
				KBFTurtles.Tool_ThisSiteUpdate(2, new int[17], w.SiteRow(), "www.rank.dbtest", false);
			}
			KInterface.Prog = null;
			w.Dispose();
			// Clears the saved setting so later tests do not reach the closed server.
			setting.RankServiceUrl = "";
			setting.WriteKeysToConfig();
			Assert.Equal(4321, Convert.ToInt32(Fixture.Scalar("SELECT AlexaRank FROM KSite WHERE STDOMAIN=?", "rank.dbtest")));
		}
	}
}
