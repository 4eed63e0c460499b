/*
 * Drives the main window, frmBrowser, against the copied database with GUEST logged in. OpenWindow
 * logs in, creates and shows the window, registers it as KBFMisc.AppWindow and pumps messages
 * once. Tests add KSite, KSubmit and KSField rows, pick a site through the list and SelectSite,
 * then run a batch update, an auto-submit or a grid edit, with LocalServer answering the web
 * requests. Results are read from KBFConn's shared data sets, the window's row accessors or the
 * database. Each test disposes its window in finally.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Reuse;
using Xunit;

namespace MiroVan.Tests
{
    public class MainWindowTests
    {
        static void AddSite(string domain, string submitUrl, string auto)
        {
            // Www is always empty and IsAutoSub is the Y or N passed in; the submit tests pass a
            // LocalServer page as SubmitURL.
            Fixture.Exec("INSERT INTO KSite (Www, STDOMAIN, SubmitURL, IsAutoSub) VALUES (?,?,?,?)", "", domain, submitUrl, auto);
        }

        /// <summary>
        /// Logs GUEST in as frmUser does, then opens the main window as KEntry does.
        /// </summary>
        static frmBrowser OpenWindow()
        {
            // UserValid is asserted first, so a failed login fails here rather than in a later
            // step.
            Assert.True(KBFConn.UserValid("GUEST", ""));
            Fixture.Login("GUEST");
            KBFMisc.Config.ShowHome = false;
            frmBrowser w = new frmBrowser();
            KBFMisc.AppWindow = w;
            w.Show();
            // DoEvents lets the window's startup messages run before the test reads its list.
            Application.DoEvents();
            return w;
        }

        static void Select(frmBrowser w, string domain)
        {
            // The selection alone is not enough: SelectSite is what the tests rely on to set
            // KBFConn.CurDomain and refill the submit and field tables.
            w.lstSite.SelectedIndex = w.lstSite.FindStringExact(domain);
            w.SelectSite();
        }

        [Fact]
        public void WindowListsTheSitesAndSelectingOneFillsTheThreeGrids()
        {
            Fixture.Database();
            AddSite("grid-a.test", "", "N");
            AddSite("grid-b.test", "", "N");
            // Only grid-b.test gets a submission and a form field row, so selecting grid-a.test
            // afterwards must empty the submit table.
            Fixture.Exec("INSERT INTO KSubmit (SMDOMAIN, PID, SubDate, Status) VALUES (?,?,?,?)", "grid-b.test", "P1", DateTime.Now, "W");
            Fixture.Exec("INSERT INTO KSField (SDomain, FID, FName) VALUES (?,?,?)", "grid-b.test", "NAME", "fullname");
            frmBrowser w = OpenWindow();
            try
            {
                Assert.True(w.lstSite.FindStringExact("grid-a.test") >= 0);
                Assert.True(w.lstSite.FindStringExact("grid-b.test") >= 0);

                Select(w, "grid-b.test");
                Assert.Equal("grid-b.test", KBFConn.CurDomain);
                Assert.Equal("grid-b.test", w.SiteRow()["STDOMAIN"]);
                Assert.Equal(1, KBFConn.dataSetKSiteSub.Tables["KSubmit"].Rows.Count);
                Assert.Equal("grid-b.test", w.SubmitRow()["SMDOMAIN"]);
                Assert.Equal("fullname", KBFConn.dataSetKSField.Tables["KSField"].Rows[0]["FName"]);

                Select(w, "grid-a.test");
                Assert.Equal(0, KBFConn.dataSetKSiteSub.Tables["KSubmit"].Rows.Count);
                // With no submit rows, SubmitRow returns null.
                Assert.Null(w.SubmitRow());
            }
            finally { w.Dispose(); }
        }

        [Fact]
        public void BatchSiteUpdateWritesTheFiguresOfEachSiteAndPostsProgress()
        {
            Fixture.Database();
            AddSite("batch-a.test", "", "N");
            AddSite("batch-b.test", "", "N");
            ArrayList lines = new ArrayList();
            // Every request gets a page reporting about 1,234 results, so GoogleBL must be stored
            // as 1234 for both sites.
            using (LocalServer srv = new LocalServer(r => "Results 1 - 10 of about <b>1,234</b> linking to " + r.Url.Query))
            {
                frmBrowser w = OpenWindow();
                // After the login, which reads the stored options
                KScrap.GBL_SITE_URL = srv.Url + "bl?q={0}";
                // The progress dialog stays until it is closed; this presses its Close button once
                // the worker has ended, keeping its lines.
                Timer t = new Timer();
                t.Interval = 200;
                // Each tick copies the lines of the frmProgress form's ListBox and clicks its
                // Close button. The lines copied on the last tick before the form goes are what
                // the asserts read.
                t.Tick += delegate
                {
                    Form prog = null;
                    foreach (Form f in Application.OpenForms)
                        if (f is frmProgress) prog = f;
                    if (prog == null) return;
                    foreach (Control c in prog.Controls)
                        if (c is ListBox) { lines.Clear(); lines.AddRange(((ListBox)c).Items); }
                    foreach (Control c in prog.Controls)
                        if (c.Text == "Close") ((Button)c).PerformClick();
                };
                t.Start();
                try
                {
                    KBFMisc.SiteUpdateIfNull = true;
                    // Starts from batch-a.test's list index; the asserts expect batch-b.test,
                    // which sorts next to it, to be covered as well.
                    w.BatchSiteUpdate(4, w.lstSite.FindStringExact("batch-a.test"), 2);
                }
                finally { t.Stop(); w.Dispose(); }
            }
            Assert.Equal(1234, Convert.ToInt32(Fixture.Scalar("SELECT GoogleBL FROM KSite WHERE STDOMAIN=?", "batch-a.test")));
            Assert.Equal(1234, Convert.ToInt32(Fixture.Scalar("SELECT GoogleBL FROM KSite WHERE STDOMAIN=?", "batch-b.test")));
            // The progress lines name each site with its figure, and an end marker line closes the
            // run.
            Assert.Contains("batch-b.test: GoogleBL = 1234", lines.ToArray());
            Assert.Contains("=== END OF PROCESS ===", lines.ToArray());
        }

        [Fact]
        public void AutoSubmitFillsTheSubmitPageFromTheActiveProfileAndRecordsTheSubmission()
        {
            Fixture.Database();
            Fixture.Exec("INSERT INTO KProfile (PID, PDesc) VALUES (?,?)", "P_AUTO", "auto-submit test");
            // CFNames holds two entries separated by ';'. The page has no fullname input, so
            // your.?name is the entry that must match the page's your_name box for the profile
            // value to fill it.
            Fixture.Exec("INSERT INTO KField (FID, CFNames) VALUES (?,?)", "F_AUTO_NAME", "fullname;your.?name");
            Fixture.Exec("INSERT INTO KPField (PID, FID, FValue) VALUES (?,?,?)", "P_AUTO", "F_AUTO_NAME", "Alice Example");
            string posted = null;
            // A GET returns a form with a your_name box that posts to /done. The POST body is kept
            // in posted on the server thread and answered with a Thanks page.
            using (LocalServer srv = new LocalServer(r =>
            {
                if (r.HttpMethod == "POST")
                {
                    posted = new StreamReader(r.InputStream).ReadToEnd();
                    return "<html><title>Thanks</title></html>";
                }
                return "<html><body><form method='post' action='/done'><input type='text' name='your_name'>" +
                    "<input type='submit' name='go' value='Send'></form></body></html>";
            }))
            {
                AddSite("auto.test", srv.Url + "submit", "Y");
                frmBrowser w = OpenWindow();
                try
                {
                    // Makes P_AUTO active and loads its field values before the site is selected,
                    // so auto-submit fills from them.
                    KBFConn.fCur.ActivePID = "P_AUTO";
                    KBFConn.FillProFields("P_AUTO");
                    Select(w, "auto.test");
                    Assert.Equal("auto.test: form filled (profile P_AUTO)", w.AutoSubmit());
                }
                finally { w.Dispose(); }
            }
            // The form body is URL-encoded, so + is turned into a space before unescaping.
            Assert.Contains("your_name=Alice Example", Uri.UnescapeDataString(posted.Replace('+', ' ')));
            // Exactly one KSubmit row for this site and profile records the submission.
            Assert.Equal(1, Convert.ToInt32(Fixture.Scalar("SELECT Count(*) FROM KSubmit WHERE SMDOMAIN=? AND PID=?", "auto.test", "P_AUTO")));
        }

        [Fact]
        public void AutoSubmitRecordsAnotherSubmissionWhileTheSitesTabShows()
        {
            Fixture.Database();
            // A submission already exists, so a second auto-submit must bring the total to two
            // rows.
            Fixture.Exec("INSERT INTO KSubmit (SMDOMAIN, PID, SubDate, Status) VALUES (?,?,?,?)", "again.test", "P1", DateTime.Now, "W");
            using (LocalServer srv = new LocalServer(r => "<html><body><form method='post' action='/done'><input type='text' name='your_name'></form></body></html>"))
            {
                AddSite("again.test", srv.Url + "submit", "Y");
                // As at the program's start (earlier windows' grids stay bound to the table)
                KBFConn.dataSetKSiteSub.Tables.Clear();
                frmBrowser w = OpenWindow();
                // Messages are kept, as in a batch, instead of waiting for OK
                KPrompt.Silent();
                try
                {
                    Select(w, "again.test");
                    // The expected text uses whichever profile is active after GUEST's login.
                    Assert.Equal("again.test: form filled (profile " + KBFConn.fCur.ActivePID + ")", w.AutoSubmit());
                }
                finally { KPrompt.Talk(); w.Dispose(); }
            }
            Assert.Equal(2, Convert.ToInt32(Fixture.Scalar("SELECT Count(*) FROM KSubmit WHERE SMDOMAIN=?", "again.test")));
        }

        [Fact]
        public void AnEditedFormFieldRowIsSavedAfterTheCursorPassedItsIsFactoryBox()
        {
            Fixture.Database();
            AddSite("field-edit.test", "", "N");
            Fixture.Exec("INSERT INTO KSField (SDomain, FID, FName) VALUES (?,?,?)", "field-edit.test", "A_NAME", "fullname");
            Fixture.Exec("INSERT INTO KSField (SDomain, FID, FName) VALUES (?,?,?)", "field-edit.test", "B_MAIL", "email");
            // As at the program's start, the window's first refill makes the table
            KBFConn.dataSetKSField.Tables.Clear();
            frmBrowser w = OpenWindow();
            try
            {
                // dgFields and btnSave3 are private fields of frmBrowser and are reached by
                // reflection.
                BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance;
                DataGrid dg = (DataGrid)typeof(frmBrowser).GetField("dgFields", hidden).GetValue(w);
                Select(w, "field-edit.test");
                ((TabControl)dg.Parent.Parent).SelectedIndex = 2;
                // Types a new FName in the first row, tabs on to IsFactory, goes to the next row and
                // presses Save
                dg.CurrentCell = new DataGridCell(0, 2);
                // Writes into the grid's visible edit box. Clearing IsInEditOrNavigateMode marks
                // the cell as edited, as typing would, so leaving the cell keeps the new text.
                foreach (Control c in dg.Controls)
                    if (c.Visible && c is DataGridTextBox)
                    {
                        c.Text = "your_name";
                        ((DataGridTextBox)c).IsInEditOrNavigateMode = false;
                    }
                dg.CurrentCell = new DataGridCell(0, 3);
                dg.CurrentCell = new DataGridCell(1, 0);
                ((Button)typeof(frmBrowser).GetField("btnSave3", hidden).GetValue(w)).PerformClick();
            }
            finally { w.Dispose(); }
            // The FName change must reach the database under A_NAME.
            Assert.Equal("your_name", Fixture.Scalar("SELECT FName FROM KSField WHERE FID=?", "A_NAME"));
        }
    }
}
