/*
 * Drives the program's dialogs and forms the way a user would. OnShown starts a Windows Forms
 * timer that waits for the next modal form and acts on it; the test thread then makes the blocking
 * ShowDialog or prompt call whose result is checked. Non-modal forms are shown, and their controls
 * are found by name and clicked directly. Several tests call KPrompt.Silent first and KPrompt.Talk
 * later to collect the messages the program would have shown, using them as assertion text. Rows
 * come from Fixture, and its copied files and KBFConn's static state persist from test to test.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Reuse;
using Xunit;

namespace MiroVan.Tests
{
    public class DialogTests
    {
        /// <summary>Runs act on the next modal dialog once it is shown.</summary>
        internal static void OnShown(Action<Form> act)
        {
            // A Windows Forms timer ticks on the UI thread only while a message loop runs, which
            // the modal dialog's own loop provides. The timer stops and disposes itself before
            // calling act, so act runs once.
            Timer t = new Timer();
            t.Interval = 100;
            t.Tick += (s, e) =>
            {
                // Takes the first modal form in Application.OpenForms; if none is open yet, the
                // tick does nothing and the next tick tries again.
                foreach (Form f in Application.OpenForms)
                    if (f.Modal) { t.Stop(); t.Dispose(); act(f); return; }
            };
            t.Start();
        }

        /// <summary>Answers an Open file dialog with the file.</summary>
        internal static void OpenFile(Form d, string file)
        {
            // Sets the path in the editable ComboBox first, then clicks Open through BeginInvoke,
            // so the click runs after the text is in place.
            foreach (Control x in d.Controls)
                if (x.GetType() == typeof(ComboBox) && ((ComboBox)x).DropDownStyle == ComboBoxStyle.DropDown) x.Text = file;
            foreach (Control x in d.Controls)
                if (x.Text == "Open") d.BeginInvoke((MethodInvoker)((Button)x).PerformClick);
        }

        /// <summary>
        /// Searches nested containers and takes the first match; a name that is not found throws
        /// IndexOutOfRangeException.
        /// </summary>
        static Control Find(Form f, string name) { return f.Controls.Find(name, true)[0]; }
        static void Click(Form f, string name) { ((Button)Find(f, name)).PerformClick(); }

        [Fact]
        public void InfoActAnswersTheButtonNumber()
        {
            // btn1 to btn3 are expected to give the answers 1 to 3. b is declared inside the loop,
            // so each lambda clicks its own button.
            string[] buttons = { "btn1", "btn2", "btn3" };
            for (int i = 0; i < 3; i++)
            {
                string b = buttons[i];
                OnShown(f => Click(f, b));
                // InfoAct blocks in its modal loop, and during that loop the timer clicks the
                // button.
                Assert.Equal(i + 1, KPrompt.InfoAct("Save changes?", "Site", "Save", "Discard", "Cancel"));
            }
        }

        [Fact]
        public void AskInputAnswersTheTypedTextAndNothingOnCancel()
        {
            // OK returns the typed text. Cancel returns empty even though OTHER was typed and
            // NEWPROF was the default, and it leaves Cancel in InputDialogResult.
            OnShown(f => { Find(f, "txtInput").Text = "NEWPROF"; Click(f, "btnOK"); });
            Assert.Equal("NEWPROF", KPrompt.AskInput("Enter Profile", "Add Profile", ""));
            OnShown(f => { Find(f, "txtInput").Text = "OTHER"; Click(f, "btnCancel"); });
            Assert.Equal("", KPrompt.AskInput("Enter Profile", "Add Profile", "NEWPROF"));
            Assert.Equal(DialogResult.Cancel, KPrompt.InputDialogResult);
        }

        [Fact]
        public void GuestLogsInThroughTheLoginButton()
        {
            Fixture.Database();
            // Silent keeps messages instead of showing them, so a failed login's text comes back
            // from Talk as the assert message.
            KPrompt.Silent();
            frmUser f = new frmUser();
            // The plain login here passes false; the admin tests below pass true.
            f.Manage(false);
            f.Show();
            Find(f, "txtUser").Text = "GUEST";
            Click(f, "btnUser");
            Assert.True(frmUser.Success, KPrompt.Talk());
        }

        [Fact]
        public void FieldValuesAreListedThenPickedToTheClipboard()
        {
            Fixture.Database();
            KPrompt.Silent();
            // The value dialogs work on the field named in KBFMisc.PrfFID.
            KBFMisc.PrfFID = "si_Colour";
            OnShown(f =>
            {
                // Adds Blue with ValSeq 2 and Red with no ValSeq to the grid's KFieldVals table,
                // then clicks OK. If the dialog stays open it is closed, so ShowDialog returns and
                // the result check fails instead of hanging.
                DataTable t = ((DataSet)((DataGrid)Find(f, "dgVals")).DataSource).Tables["KFieldVals"];
                DataRow r = t.NewRow(); r["ValSeq"] = 2; r["FValue"] = "Blue"; t.Rows.Add(r);
                r = t.NewRow(); r["FValue"] = "Red"; t.Rows.Add(r);
                Click(f, "btnOK");
                if (f.DialogResult != DialogResult.OK) f.Close();
            });
            frmPrfvals upd = new frmPrfvals();
            // This first dialog edits the values; the second one, left at its default, is the pick
            // list.
            upd.IsSelectMode = false;
            DialogResult saved = upd.ShowDialog();
            OnShown(f =>
            {
                ListBox l = (ListBox)Find(f, "lstVals");
                // Selects both values when exactly two are listed. The expected clipboard text
                // Red~Blue puts Red, which had no ValSeq, before Blue with ValSeq 2, joined with
                // ~.
                if (l.Items.Count == 2) { l.SetSelected(0, true); l.SetSelected(1, true); }
                Click(f, "btnOK");
            });
            DialogResult picked = new frmPrfvals().ShowDialog();
            string msgs = KPrompt.Talk();
            // Both dialog results are checked together, with the collected messages as the failure
            // text.
            Assert.True(saved == DialogResult.OK && picked == DialogResult.OK, msgs);
            Assert.Equal("Red~Blue", Clipboard.GetDataObject().GetData(DataFormats.Text));
        }

        [Fact]
        public void ConfigureListsTheFieldsOfTheChosenProfile()
        {
            Fixture.Database();
            // CFG_A gets two fields and CFG_B one, so the field count shows which profile the list
            // holds.
            Fixture.Exec("INSERT INTO KProfile (PID) VALUES (?)", "CFG_A");
            Fixture.Exec("INSERT INTO KProfile (PID) VALUES (?)", "CFG_B");
            Fixture.Exec("INSERT INTO KPField (PID, FID, FValue) VALUES (?,?,?)", "CFG_A", "si_UserID", "alice");
            Fixture.Exec("INSERT INTO KPField (PID, FID, FValue) VALUES (?,?,?)", "CFG_A", "si_Password", "pw");
            Fixture.Exec("INSERT INTO KPField (PID, FID, FValue) VALUES (?,?,?)", "CFG_B", "si_UserID", "bob");
            KBFConn.fCur.ActivePID = "CFG_A";
            using (frmConfigure c = new frmConfigure())
            {
                c.Show();
                ListBox keys = (ListBox)Find(c, "lstKey");
                CheckedListBox fields = (CheckedListBox)Find(c, "clstPFID");
                // With CFG_A active, the key list starts on it.
                Assert.Equal("CFG_A", keys.Text);
                Assert.Equal(2, fields.Items.Count);
                fields.SelectedIndex = fields.FindStringExact("si_UserID");
                Assert.Equal("alice", Find(c, "txtPFValue").Text);

                // Saving reloads every table; the lists then show the reloaded rows.
                Find(c, "txtPFValue").Text = "carol";
                // WriteValue pushes the text into the bound row now; a Binding otherwise writes it
                // back only on validation.
                Find(c, "txtPFValue").DataBindings[0].WriteValue();
                Click(c, "btnUpd");
                Assert.Equal("carol", Fixture.Scalar("SELECT FValue FROM KPField WHERE PID=? AND FID=?", "CFG_A", "si_UserID"));
                // Formats every key item after the save; each item must still format once the
                // tables are reloaded.
                foreach (object o in keys.Items) keys.GetItemText(o);
                Assert.Equal(2, fields.Items.Count);

                keys.SelectedIndex = keys.FindStringExact("CFG_B");
                // DoEvents lets the selection change run its handlers before the field list is
                // checked.
                Application.DoEvents();
                Assert.Equal(1, fields.Items.Count);
                Assert.Equal("si_UserID", fields.GetItemText(fields.Items[0]));
                Assert.Equal("bob", Find(c, "txtPFValue").Text);
            }
        }

        [Fact]
        public void FilterDialogShowsTheChoicesOfTheCurrentFilter()
        {
            Fixture.Database();
            // Sets the shared filter before the dialog opens: the stored Y shows as Yes, and
            // cmbPaid, not set here, shows (Any).
            KBFConn.fCur.CurFree = "(Known)";
            KBFConn.fCur.CurReci = "Y";
            using (frmFilter f = new frmFilter())
            {
                f.Show();
                Assert.Equal("(Known)", Find(f, "cmbFree").Text);
                Assert.Equal("Yes", Find(f, "cmbReci").Text);
                Assert.Equal("(Any)", Find(f, "cmbPaid").Text);
            }
            // CurReci is reset because KBFConn.fCur is static and shared with the tests that
            // follow.
            KBFConn.fCur.CurReci = "(Any)";
        }

        // An admin who drops his own account becomes GUEST, who can then neither drop users nor
        // reach the admin actions.
        [Fact]
        public void AdminWhoDropsHisOwnAccountLosesTheAdminActions()
        {
            Fixture.Database();
            KPrompt.Silent();
            // BOSS is an administrator with no UserPwd value; VICTIM has the encrypted password
            // pw.
            Fixture.Exec("INSERT INTO KUser (UserName, IsAdmin) VALUES (?,?)", "BOSS", true);
            Fixture.Exec("INSERT INTO KUser (UserName, UserPwd) VALUES (?,?)", "VICTIM", KCrypt.EncrPwd("pw"));
            Fixture.Login("BOSS");
            using (frmUser f = new frmUser())
            {
                f.Manage(true);
                f.Show();
                Menu.MenuItemCollection items = f.Menu.MenuItems[0].MenuItems;
                // Runs item 6 of the first menu, then submits BOSS and VICTIM in turn. Once BOSS
                // is dropped the current user is GUEST, so VICTIM's row must remain.
                items[6].PerformClick();
                Find(f, "txtUser").Text = "BOSS";
                Click(f, "btnUser");
                Find(f, "txtUser").Text = "VICTIM";
                Click(f, "btnUser");
                string msgs = KPrompt.Talk();
                Assert.Equal("GUEST", KBFConn.fCur.CurUser);
                Assert.Equal(1, Convert.ToInt32(Fixture.Scalar("SELECT COUNT(*) FROM KUser WHERE UserName=?", "VICTIM")));
                // Items 3 to 6 must all be disabled; the item text and the messages explain any
                // failure.
                for (int i = 3; i < 7; i++) Assert.False(items[i].Enabled, items[i].Text + " " + msgs);
            }
        }

        // A user added with the Admin User box ticked is stored as an administrator.
        [Fact]
        public void AdminAddsAnAdministrator()
        {
            Fixture.Database();
            KPrompt.Silent();
            Fixture.Login("ADMIN");
            using (frmUser f = new frmUser())
            {
                f.Manage(true);
                f.Show();
                // As ADMIN, item 3 of the first menu starts the action before the name and the
                // Admin box are filled in.
                f.Menu.MenuItems[0].MenuItems[3].PerformClick();
                Find(f, "txtUser").Text = "DEPUTY";
                ((CheckBox)Find(f, "chkAdmin")).Checked = true;
                Click(f, "btnUser");
            }
            string msgs = KPrompt.Talk();
            Assert.True(Convert.ToBoolean(Fixture.Scalar("SELECT IsAdmin FROM KUser WHERE UserName=?", "DEPUTY")), msgs);
        }

        // Sign-in with no saved site asks the main window for nothing.
        [Fact]
        public void SignInWithNoSavedSitesDoesNothing()
        {
            Fixture.Database();
            KPrompt.Silent();
            Fixture.Login("GUEST");
            using (frmPassMan p = new frmPassMan())
            {
                p.Show();
                // With no saved sign-in rows, btnSign must raise no message, so Talk returns
                // empty.
                Click(p, "btnSign");
            }
            Assert.Equal("", KPrompt.Talk());
        }

        // The per-user import takes only the user's own rows of a file; a bad file is reported.
        [Fact]
        public void PasswordImportTakesOwnRowsAndReportsABadFile()
        {
            Fixture.Database();
            KPrompt.Silent();
            Fixture.Login("ADMIN");
            string file = System.IO.Path.Combine(Fixture.Dir, "Temp", "imp.upw.xml");
            // One KUInfo row for ADMIN and one for GUEST on imp.test; only ADMIN's row may arrive.
            System.IO.File.WriteAllText(file, "<NewDataSet><KUInfo><SMDOMAIN>imp.test</SMDOMAIN><UserName>ADMIN</UserName><SUid>a</SUid></KUInfo>"
                + "<KUInfo><SMDOMAIN>imp.test</SMDOMAIN><UserName>GUEST</UserName><SUid>g</SUid></KUInfo></NewDataSet>");
            using (frmPassMan p = new frmPassMan())
            {
                p.Show();
                Menu.MenuItemCollection items = p.Menu.MenuItems[0].MenuItems;
                string[] msgs = new string[3];
                // Run 0 imports the good file through item 1. The file is then overwritten with
                // 'not xml', and runs 1 and 2 use item 1 and item 4 on it; both must report a
                // message that is not a success.
                for (int i = 0; i < 3; i++)
                {
                    OnShown(d => OpenFile(d, file));
                    items[i == 2 ? 4 : 1].PerformClick();
                    // Silent returns the messages gathered since the last call and keeps
                    // collecting new ones.
                    msgs[i] = KPrompt.Silent();
                    System.IO.File.WriteAllText(file, "not xml");
                }
                // group_concat yields just ADMIN only if no GUEST row was taken.
                Assert.Equal("ADMIN", Fixture.Scalar("SELECT group_concat(UserName) FROM KUInfo WHERE SMDOMAIN=?", "imp.test"));
                Assert.DoesNotContain("successfully", msgs[1] + msgs[2]);
                Assert.NotEqual("", msgs[1]);
                Assert.NotEqual("", msgs[2]);
            }
        }
    }
}
