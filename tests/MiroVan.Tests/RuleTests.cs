using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Reuse;
using Xunit;

namespace MiroVan.Tests
{
    /// <summary>Rules of the dialogs, the filter SQL, the options and the look-ups that the jobs rest on, one test each.</summary>
    public class RuleTests
    {
        // The main window, as KEntry starts it after a login, with the given site made current
        // the way the batch jobs do it.
        static frmBrowser Window(string domain)
        {
            Fixture.Login("ADMIN");
            KBFConn.fCur.CurIsProfScope = false;
            KBFMisc.AppWindow = new frmBrowser();
            KBFMisc.AppWindow.Show();
            KBFConn.RefillSiteList(KBFMisc.AppWindow.lstSite, false);
            KBFMisc.m_DelegateSiteUrl(KBFMisc.AppWindow.lstSite.FindStringExact(domain));
            return KBFMisc.AppWindow;
        }

        static void ClickOk(Control c)
        {
            foreach (Control x in c.Controls)
                if (x is Button && x.Text == "OK") ((Button)x).PerformClick(); else ClickOk(x);
        }

        // The submission dialog shows the row's status, and OK keeps the edits.
        [Fact]
        public void SubmissionDialogShowsStatusAndKeepsEdits()
        {
            Fixture.Database();
            Fixture.Exec("INSERT INTO KStatus (Status, StDesc) VALUES (?,?)", "ZZ", "Zz status");
            Fixture.Exec("INSERT INTO KSite (STDOMAIN) VALUES (?)", "sub.dialog.test");
            Fixture.Exec("INSERT INTO KSubmit (SMDOMAIN, PID, SubDate, Status) VALUES (?,?,?,?)", "sub.dialog.test", "PX", DateTime.Today, "ZZ");
            frmBrowser w = Window("sub.dialog.test");
            using (frmSubmission s = new frmSubmission())
            {
                s.Show();
                Assert.Equal("ZZ", ((ComboBox)s.Controls.Find("cmbStatus", true)[0]).SelectedValue);
                s.Controls.Find("txtSubNote", true)[0].Text = "edited note";
                ((Button)s.Controls.Find("btnOK", true)[0]).PerformClick();
            }
            Assert.Equal("ZZ", w.SubmitRow()["Status"]);
            Assert.Equal("edited note", w.SubmitRow()["SubNote"]);
        }

        // OK in the site dialog keeps the edits of a site that has no category; No for instant approval reopens as No.
        [Fact]
        public void SiteDialogKeepsEditsWithoutCategory()
        {
            Fixture.Database();
            Fixture.Exec("INSERT INTO KSite (STDOMAIN) VALUES (?)", "site.dialog.test");
            frmBrowser w = Window("site.dialog.test");
            using (frmSite s = new frmSite())
            {
                s.Show();
                s.Controls.Find("txtGooglePR", true)[0].Text = "4";
                ((RadioButton)s.Controls.Find("rbIsInstantN", true)[0]).Checked = true;
                ((Button)s.Controls.Find("btnOK", true)[0]).PerformClick();
            }
            Assert.Equal(4.0, Convert.ToDouble(w.SiteRow()["GooglePR"]));
            using (frmSite s = new frmSite())
                Assert.True(((RadioButton)s.Controls.Find("rbIsInstantN", true)[0]).Checked);
            w.btnUndo_Click(null, null);
        }

        // The fill colour chosen for a profile is saved with it.
        [Fact]
        public void ProfileColourIsSaved()
        {
            Fixture.Database();
            Fixture.Exec("INSERT INTO KProfile (PID) VALUES (?)", "COLOUR");
            Fixture.Login("ADMIN");
            using (frmConfigure c = new frmConfigure())
            {
                c.Show();
                string pid = c.Controls.Find("lstKey", true)[0].Text;
                BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance;
                ((ColorDialog)typeof(frmConfigure).GetField("colorDialog1", hidden).GetValue(c)).Color = Color.Red;
                System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 100 };
                t.Tick += delegate
                {
                    Form d = null;
                    foreach (Form f in Application.OpenForms) if (f.Modal) d = f;
                    if (d != null) { t.Stop(); ClickOk(d); }
                };
                t.Start();
                typeof(frmConfigure).GetMethod("lblColor_Click", hidden).Invoke(c, new object[] { null, EventArgs.Empty });
                ((Button)c.Controls.Find("btnUpd", true)[0]).PerformClick();
                string saved = Convert.ToString(Fixture.Scalar("SELECT FillColor FROM KProfile WHERE PID=?", pid));
                Assert.Equal(Convert.ToString(KInterface.Color2Tag(Color.Red)), saved);
            }
        }

        // Import Configuration writes back the project profiles that Export Configuration wrote.
        [Fact]
        public void ConfigurationImportRestoresProjectProfiles()
        {
            Fixture.Database();
            Fixture.Exec("INSERT INTO KProfile (PID) VALUES (?)", "IMP_A");
            Fixture.Exec("INSERT INTO KProject (PRJID) VALUES (?)", "IMP_P");
            Fixture.Exec("INSERT INTO KPProfs (PRJID, PID) VALUES (?,?)", "IMP_P", "IMP_A");
            string file = System.IO.Path.Combine(Fixture.Dir, "Temp", "projects.cfg.xml");
            // Answers the file dialog with the file, and any question with Yes.
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 200 };
            t.Tick += delegate
            {
                Form d = null;
                foreach (Form f in Application.OpenForms) if (f.Modal) d = f;
                if (d == null) return;
                foreach (Control x in d.Controls)
                    if (x.GetType() == typeof(ComboBox) && ((ComboBox)x).DropDownStyle == ComboBoxStyle.DropDown) x.Text = file;
                foreach (Control x in d.Controls)
                    if (x is Button && (x.Text == "Save" || x.Text == "Open" || x.Text == "Yes" || x.Text == "OK"))
                    {
                        // Clicked after this tick, so the timer ticks on in the dialog it opens
                        Button b = (Button)x;
                        d.BeginInvoke((MethodInvoker)delegate { b.PerformClick(); });
                        break;
                    }
            };
            t.Start();
            using (frmDatabase db = new frmDatabase())
            {
                db.Show();
                ((Button)db.Controls.Find("btnExportConf", true)[0]).PerformClick();
                Fixture.Exec("DELETE FROM KPProfs WHERE PRJID=?", "IMP_P");
                ((Button)db.Controls.Find("btnImportConf", true)[0]).PerformClick();
            }
            t.Stop();
            Assert.Equal(1, Convert.ToInt32(Fixture.Scalar("SELECT Count(*) FROM KPProfs WHERE PRJID=? AND PID=?", "IMP_P", "IMP_A")));
        }

        // Import of a record file that is not XML tells the user that it failed.
        [Fact]
        public void ConfigureImportOfBadFileSaysSo()
        {
            Fixture.Database();
            Fixture.Login("ADMIN");
            string file = System.IO.Path.Combine(Fixture.Dir, "Temp", "bad.prf.xml");
            System.IO.File.WriteAllText(file, "no xml");
            KPrompt.Silent();
            DialogTests.OnShown(d => DialogTests.OpenFile(d, file));
            using (frmConfigure c = new frmConfigure())
            {
                c.Show();
                ((Button)c.Controls.Find("btnImport", true)[0]).PerformClick();
            }
            Assert.Contains("Profile Import", KPrompt.Talk());
        }

        // Saving the options keeps the Alexa e-mail pattern that reading them restores.
        [Fact]
        public void OptionsSaveKeepsEmailPattern()
        {
            Fixture.Database();
            FieldInfo email = typeof(KBFOpts).Assembly.GetType("Reuse.KScrap").GetField("ASITE_EMAIL");
            object keep = email.GetValue(null);
            email.SetValue(null, "//EMAIL/@TEST");
            KBFMisc.Opts.WriteKeysToOpts();
            email.SetValue(null, keep);
            KBFMisc.Opts.ReadKeysFromOpts();
            object read = email.GetValue(null);
            email.SetValue(null, keep);
            Assert.Equal("//EMAIL/@TEST", read);
        }

        // The form-field grid of the filtered list holds the fields of the sites the filter selects.
        [Fact]
        public void FormSqlSelectsFieldsOfFilteredSites()
        {
            KBFilter f = new KBFilter();
            f.CurCID = "ART";
            Assert.Equal("SELECT * FROM KSField WHERE SDOMAIN IN (SELECT STDOMAIN FROM KSite WHERE CID='ART' ) ORDER BY SDOMAIN, FID",
                f.FormSQL("*", true));
        }

        // A submit condition without $SHOW/$HIDE joins with WHERE when the site filter is empty.
        [Fact]
        public void SiteSqlJoinsPlainSubmitCondition()
        {
            Fixture.Database();
            KBFilter f = new KBFilter();
            f.CurFilterMode = 1;
            f.CurSubmitFilter = "IsFreeSub='Y'";
            Assert.Matches("^SELECT STDOMAIN FROM KSite WHERE +IsFreeSub='Y' *$", f.SiteSQL("STDOMAIN", false));
            f.CurSiteFilter = "CID='ART'";
            Assert.Matches("^SELECT STDOMAIN FROM KSite WHERE +CID='ART' AND +IsFreeSub='Y' *$", f.SiteSQL("STDOMAIN", false));
        }

        // Lower-case "where" and "order by" typed as ad hoc SQL still get the regular-site and
        // profile-scope conditions.
        [Fact]
        public void AdhocSqlInLowerCaseKeepsStateAndScope()
        {
            Fixture.Database();
            Fixture.Exec("INSERT INTO KProfile (PID, SCID) VALUES (?,?)", "LOWCASE", "REG");
            Fixture.Exec("INSERT INTO KSite (STDOMAIN, SCID) VALUES (?,?)", "low-on.test", "REG");
            Fixture.Exec("INSERT INTO KSite (STDOMAIN, SCID, IsInactive) VALUES (?,?,?)", "low-off.test", "REG", "Y");
            Fixture.Exec("INSERT INTO KSite (STDOMAIN) VALUES (?)", "low-other.test");
            KBFConn.fCur.ActivePID = "LOWCASE";
            KBFilter f = new KBFilter();
            f.CurFilterMode = 1;
            f.CurSiteFilter = "where STDOMAIN like 'low-%'";
            f.CurSiteOrder = "order by STDOMAIN";
            KPrompt.Silent();
            Assert.True(f.ApplySQL(true, true), KPrompt.Talk());
            DataRowCollection rows = KBFConn.dataSetKSiteList.Tables["KSite"].Rows;
            Assert.Single(rows);
            Assert.Equal("low-on.test", rows[0]["STDOMAIN"]);
        }

        // The submission dates are written as Jet reads them whatever the machine's culture.
        [Fact]
        public void DateFilterIsTheSameInEveryCulture()
        {
            System.Globalization.CultureInfo keep = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            KBFilter f = new KBFilter();
            f.CurIsSDFrom = true;
            f.CurSDFrom = new DateTime(2024, 3, 5);
            string sql = f.SubmitSQL("*");
            System.Threading.Thread.CurrentThread.CurrentCulture = keep;
            Assert.Contains("SubDate>=#2024-03-05#", sql);
        }

        // After Delete Preset the grid no longer shows the deleted row; later rows are the ones shown.
        [Fact]
        public void PresetRowsFollowTheGridAfterDelete()
        {
            Fixture.Database();
            using (frmFilter f = new frmFilter())
            {
                f.Show();
                Application.DoEvents();
                DataGrid dg = (DataGrid)f.Controls.Find("dgPreset", true)[0];
                IntPtr handle = dg.Handle;
                DataTable t = KBFConn.dataSetKFilter.Tables["KFilter"];
                t.Clear();
                foreach (string id in new[] { "A", "B", "C" }) t.Rows.Add(id, id);
                t.AcceptChanges();
                dg.CurrentRowIndex = 0;
                KBFConn.DelRecord(2, dg);       // A
                dg.CurrentRowIndex = 1;
                KBFConn.DelRecord(2, dg);       // the grid shows B, C: C goes
                Assert.Equal(DataRowState.Unchanged, t.Rows[1].RowState);
                dg.CurrentRowIndex = 0;
                Assert.Equal("B", f.FilterRow()["FILTERID"]);
            }
        }

        // A look-up on the shared connection closes it again, so the next look-up works too.
        [Fact]
        public void ScriptListSurvivesRepeatedCall()
        {
            Fixture.Database();
            Fixture.Exec("INSERT INTO KScript (SCID, PbDomain, Freq) VALUES (?,?,?)", "TWICE", "script.test", 1);
            Assert.Single(KBFConn.GetKScript("TWICE"));
            Assert.Single(KBFConn.GetKScript("TWICE"));
        }

        // A submission export or report whose filter fails still closes the shared connection.
        [Fact]
        public void FailedSubmissionExportClosesConnection()
        {
            Fixture.Database();
            KBFilter keep = KBFConn.fCur;
            KBFConn.fCur = new KBFilter { CurFilterMode = 1, CurSubmitFilter = "NoSuchColumn=1" };
            KPrompt.Silent();
            KBFConn.GetSubmitTDF("*");
            bool tdfOpen = KBFConn.Conn.State != ConnectionState.Closed;
            KBFConn.GetSubmitHTM("*");
            string msgs = KPrompt.Talk();
            KBFConn.fCur = keep;
            Assert.Contains("Submission File", msgs);
            Assert.False(tdfOpen);
            Assert.Equal(ConnectionState.Closed, KBFConn.Conn.State);
        }

        // A batch report is named by year, month, day, 24-hour hour and minute.
        [Fact]
        public void ReportTagHasMonthAnd24Hour()
        {
            KInterface.Prog = new frmProgress("Batch Auto-Submit", 10);
            IntPtr handle = KInterface.Prog.Handle;
            int stop;
            string path = KBFTurtles.Tool_BatchSiteSubmit(0, 0, out stop);
            KInterface.Prog.Dispose();
            KInterface.Prog = null;
            Assert.Matches("SiteSubmit_" + DateTime.Now.ToString("yyMMdd_HH") + @"\d\d\.html$", path);
        }

        // A value picked from a field's value list is saved with the profile.
        [Fact]
        public void PickedFieldValueIsSaved()
        {
            Fixture.Database();
            Fixture.Exec("INSERT INTO KField (FID, HasList) VALUES (?,?)", "si_Pick", true);
            Fixture.Exec("INSERT INTO KFieldVals (FID, FValue) VALUES (?,?)", "si_Pick", "Green");
            Fixture.Exec("INSERT INTO KProfile (PID) VALUES (?)", "PICKED");
            Fixture.Exec("INSERT INTO KPField (PID, FID) VALUES (?,?)", "PICKED", "si_Pick");
            Fixture.Exec("INSERT INTO KPField (PID, FID) VALUES (?,?)", "PICKED", "si_UserID");
            Fixture.Login("ADMIN");
            KBFConn.fCur.ActivePID = "PICKED";
            using (frmConfigure c = new frmConfigure())
            {
                c.Show();
                ListBox fields = (ListBox)c.Controls.Find("clstPFID", true)[0];
                fields.SelectedIndex = fields.FindStringExact("si_Pick");
                DialogTests.OnShown(d =>
                {
                    ((ListBox)d.Controls.Find("lstVals", true)[0]).SetSelected(0, true);
                    ClickOk(d);
                });
                typeof(frmConfigure).GetMethod("lnkProfValues_LinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(c, new object[] { null, null });
                ((Button)c.Controls.Find("btnUpd", true)[0]).PerformClick();
            }
            Assert.Equal("Green", Fixture.Scalar("SELECT FValue FROM KPField WHERE PID=? AND FID=?", "PICKED", "si_Pick"));
        }

        // An edit to the only row of a table, here the one field of a profile, is saved.
        [Fact]
        public void EditOfOnlyRowIsSaved()
        {
            Fixture.Database();
            Fixture.Exec("INSERT INTO KProfile (PID) VALUES (?)", "ONEROW");
            Fixture.Exec("INSERT INTO KPField (PID, FID, FValue) VALUES (?,?,?)", "ONEROW", "si_UserID", "old");
            Fixture.Login("ADMIN");
            KBFConn.fCur.ActivePID = "ONEROW";
            using (frmConfigure c = new frmConfigure())
            {
                c.Show();
                Control v = c.Controls.Find("txtPFValue", true)[0];
                v.Text = "new";
                v.DataBindings[0].WriteValue();     // as leaving the box does
                ((Button)c.Controls.Find("btnUpd", true)[0]).PerformClick();
            }
            Assert.Equal("new", Fixture.Scalar("SELECT FValue FROM KPField WHERE PID=? AND FID=?", "ONEROW", "si_UserID"));
        }

        // OK with a bad number in the site dialog closes it and leaves the row as it was.
        [Fact]
        public void SiteDialogBadNumberLeavesRowAsBefore()
        {
            Fixture.Database();
            Fixture.Exec("INSERT INTO KSite (STDOMAIN) VALUES (?)", "bad.dialog.test");
            frmBrowser w = Window("bad.dialog.test");
            DialogTests.OnShown(d =>
            {
                ((RadioButton)d.Controls.Find("rbIsFreeSubY", true)[0]).Checked = true;
                d.Controls.Find("txtAlexaRank", true)[0].Text = "n/a";
                try { ((Button)d.Controls.Find("btnOK", true)[0]).PerformClick(); }
                catch (FormatException) { }
            });
            new frmSite().ShowDialog(w);
            Assert.Equal(DBNull.Value, w.SiteRow()["IsFreeSub"]);
        }

        // OK in the submission dialog returns OK and keeps the unsaved edits of another submission.
        [Fact]
        public void SubmissionDialogOkKeepsOtherUnsavedEdits()
        {
            Fixture.Database();
            Fixture.Exec("INSERT INTO KSite (STDOMAIN) VALUES (?)", "two.dialog.test");
            foreach (string pid in new[] { "P1", "P2" })
                Fixture.Exec("INSERT INTO KSubmit (SMDOMAIN, PID, SubDate) VALUES (?,?,?)", "two.dialog.test", pid, DateTime.Today);
            frmBrowser w = Window("two.dialog.test");
            DataTable t = KBFConn.dataSetKSiteSub.Tables["KSubmit"];
            DataRow other = t.Rows[0] == w.SubmitRow() ? t.Rows[1] : t.Rows[0];
            other["SubNote"] = "unsaved";
            DialogTests.OnShown(d => ((Button)d.Controls.Find("btnOK", true)[0]).PerformClick());
            Assert.Equal(DialogResult.OK, new frmSubmission().ShowDialog(w));
            Assert.Equal("unsaved", other["SubNote"]);
        }

        // OK with a date that does not convert closes the dialog, not as OK, with the grids' events on.
        [Fact]
        public void SubmissionDialogBadDateLeavesEventsOn()
        {
            Fixture.Database();
            Fixture.Exec("INSERT INTO KSite (STDOMAIN) VALUES (?)", "date.dialog.test");
            Fixture.Exec("INSERT INTO KSubmit (SMDOMAIN, PID, SubDate) VALUES (?,?,?)", "date.dialog.test", "PX", DateTime.Today);
            frmBrowser w = Window("date.dialog.test");
            DialogTests.OnShown(d =>
            {
                d.Controls.Find("txtPubDate", true)[0].Text = "soon";
                try { ((Button)d.Controls.Find("btnOK", true)[0]).PerformClick(); }
                catch (FormatException) { }
            });
            Assert.NotEqual(DialogResult.OK, new frmSubmission().ShowDialog(w));
            Assert.False(KBFConn.NoEvent);
        }
    }
}
