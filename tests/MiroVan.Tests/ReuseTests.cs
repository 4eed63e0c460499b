/*
 * Tests the Reuse library's scraping, site update, site search, XML export and import, data saving
 * and stored passwords. Server starts a LocalServer whose Answer returns a fixed page per path,
 * and points KScrap's URL templates and AWIS.UrlInfo.ServiceUrl at it, so every scraped number is
 * known in advance. Db makes sure the database copy exists, then opens and closes KBFConn's
 * connection before a test uses its adapters or KData.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Reuse;
using Xunit;

namespace MiroVan.Tests
{
    public class ReuseTests
    {
        // Pages a search engine, the Alexa data page, the rank service and a site answer with.
        static string Answer(string q)
        {
            // Paths are matched by prefix. /link and /search report 1,234 results, and a search
            // containing 'nothing' gives the no-match text. /data gives XML with popularity 4321
            // and 77 links in, /awis gives 12,345, and any other path gets a page with a title and
            // a description.
            if (q.StartsWith("/link")) return "Results 1 - 10 of about <b>1,234</b> linking to";
            if (q.StartsWith("/search")) return q.Contains("nothing") ? "Your search did not match any documents"
                : "Results 1 - 10 of about <b>1,234</b> from a.test";
            if (q.StartsWith("/data")) return "\n<?xml version=\"1.0\"?><ALEXA><SD><POPULARITY TEXT=\"4321\"/><LINKSIN NUM=\"77\"/></SD></ALEXA>";
            if (q.StartsWith("/awis")) return "12,345";
            return "<html><head><title>Site</title><meta name=\"description\" content=\"A test site\"></head><body></body></html>";
        }

        static LocalServer Server()
        {
            LocalServer s = new LocalServer(r => Answer(r.Url.PathAndQuery));
            // {0} and {1} are the format slots KScrap fills; site%3A is the percent-encoded form
            // of site:.
            KScrap.GBL_SITE_URL = s.Url + "link?q=link:{0}";
            KScrap.GSITE_SRCH_URL = s.Url + "search?q={0} site%3A{1}";
            KScrap.ASITE_SRCH_URL = s.Url + "data?url={0}";
            AWIS.UrlInfo.ServiceUrl = s.Url + "awis";
            return s;
        }

        static void Db()
        {
            Fixture.Database();
            KBFConn.ConnOpen();
            KBFConn.ConnClose();
        }

        [Fact]
        public void ScrapCountsAndRanksComeFromThePages()
        {
            using (Server())
            {
                // '1,234' on the page reads as 1234, and the no-match page reads as 0.
                Assert.Equal(1234, KScrap.GoogleBL("a.test"));
                Assert.Equal(1234, KScrap.GoogleSrchSite("a.test", "some phrase"));
                Assert.Equal(0, KScrap.GoogleSrchSite("a.test", "nothing"));
                // With ALEXA_PAID_RANK false, the rank 4321 and the 77 links come from the /data
                // XML. With it true, the rank comes from /awis, and 12,345 reads as 12345; the
                // flag is left true.
                KScrap.ALEXA_PAID_RANK = false;
                Assert.Equal(4321, KScrap.AlexaRank("a.test"));
                Assert.Equal(77, KScrap.AlexaBL("a.test"));
                KScrap.ALEXA_PAID_RANK = true;
                Assert.Equal(12345, KScrap.AlexaRank("www.a.test"));
            }
        }

        [Fact]
        public void ThisSiteUpdateWritesTheFiguresIntoTheRow()
        {
            Db();
            DataSet ds = new DataSet();
            // The query is replaced to read every KSite row, and its parameters are cleared
            // because the new text has no ? slots.
            KBFConn.dadKSite.SelectCommand.CommandText = "SELECT * FROM KSite";
            KBFConn.dadKSite.SelectCommand.Parameters.Clear();
            KBFConn.dadKSite.Fill(ds, "KSite");
            DataRow dr = ds.Tables["KSite"].NewRow();
            dr["STDOMAIN"] = "update.test";
            ds.Tables["KSite"].Rows.Add(dr);

            bool saved = false;
            // The save delegate is swapped for one that only sets saved and is put back
            // afterwards, so the test can see that the update asks for a save without a row being
            // written.
            DelegateSaveSite save = KBFMisc.m_DelegateSaveSite;
            KBFMisc.m_DelegateSaveSite = () => saved = true;
            using (KInterface.Prog = new frmProgress("Site Update", 100))
            using (LocalServer s = Server())
            {
                // Reading Handle creates the progress form's handle; the form is never shown.
                IntPtr h = KInterface.Prog.Handle;
                KScrap.ALEXA_PAID_RANK = false;
                // The site address is passed without its scheme and points at the server's /site
                // page.
                string url = s.Url.Replace("http://", "") + "site";
                string stt = KBFTurtles.Tool_ThisSiteUpdate(2 | 4096, new int[17], dr, url, true);
                // The statics are restored before the assert, so a failure still leaves the shared
                // progress form, delegate and flag as other tests expect.
                KInterface.Prog = null;
                KBFMisc.m_DelegateSaveSite = save;
                KScrap.ALEXA_PAID_RANK = true;
                Assert.StartsWith("Err[0,0,0,", stt);
            }
            Assert.True(saved);
            // The rank 4321 comes from the /data XML and the description from the site page's meta
            // tag.
            Assert.Equal(4321, Convert.ToInt32(dr["AlexaRank"]));
            Assert.Equal("A test site", dr["StDesc"]);
        }

        [Fact]
        public void SiteSearchOfOneAddressSearchesThatAddress()
        {
            string path;
            int stop;
            using (KInterface.Prog = new frmProgress("Search Sites", 1))
            using (Server())
            {
                IntPtr h = KInterface.Prog.Handle;
                // Searches only one.test for the phrase; the result goes to a file whose path is
                // returned.
                path = KBFTurtles.Tool_BatchSiteSearch(1, 0, 5, "phrase", "one.test", out stop);
                KInterface.Prog = null;
            }
            Assert.Contains("1234 phrase found by Google on [one.test]", File.ReadAllText(path));
        }

        [Fact]
        public void XmlExportImportsBackUpdatingByKeyAndInsertingNewKeys()
        {
            Db();
            // C1 starts with City Old; the exported XML is then edited to say New and to gain a C2
            // row before the import.
            Fixture.Exec("INSERT INTO KCust (CUSTID, City) VALUES (?,?)", "C1", "Old");

            string file = Path.Combine(Fixture.Dir, "Temp", "cust.com.xml");
            KXml.SingleTable2XML(KBFConn.Conn, "SELECT * FROM KCust WHERE CUSTID='C1'", "KCust", file);
            File.WriteAllText(file, File.ReadAllText(file).Replace("Old", "New")
                .Replace("</NewDataSet>", "<KCust><CUSTID>C2</CUSTID><City>Two</City></KCust></NewDataSet>"));
            // With mode 1, the import must update C1 in place, keeping one row, and insert C2.
            KXml.XML2SingleTable(KBFConn.Conn, "KCust", file, 1);

            Assert.Equal("1", KData.XScaler("SELECT Count(*) FROM KCust WHERE CUSTID='C1'", ""));
            Assert.Equal("New", KData.GetFld("KCust", "City", "CUSTID", "C1"));
            Assert.Equal("Two", KData.GetFld("KCust", "City", "CUSTID", "C2"));
        }

        [Fact]
        public void UpdateDataSavesAddedAndChangedRowsStampingLastChanged()
        {
            Db();
            Fixture.Exec("INSERT INTO KSite (STDOMAIN) VALUES (?)", "changed.test");

            DataSet ds = new DataSet();
            var site = KBFConn.dadKSite;
            var cust = KBFConn.dadKCust;
            site.SelectCommand.CommandText = "SELECT * FROM KSite";
            site.SelectCommand.Parameters.Clear();
            cust.SelectCommand.CommandText = "SELECT * FROM KCust";
            site.Fill(ds, "KSite");
            cust.Fill(ds, "KCust");
            DataTable t = ds.Tables["KSite"];
            // LastChanged is made read-only in the table, yet both saved rows must still receive a
            // LastChanged value.
            t.Columns["LastChanged"].ReadOnly = true;
            t.Select("STDOMAIN='changed.test'")[0]["SiteNote"] = "note";
            DataRow added = t.NewRow();
            added["STDOMAIN"] = "added.test";
            t.Rows.Add(added);
            DataRow c = ds.Tables["KCust"].NewRow();
            c["CUSTID"] = "CX";
            ds.Tables["KCust"].Rows.Add(c);

            // After site is saved, the KCust row added to the same data set is still Added, so
            // this call leaves other tables alone; the second call saves that row.
            KData.UpdateData(site, ds, true, 0, true);
            Assert.Equal(DataRowState.Added, c.RowState);
            KData.UpdateData(cust, ds, false, 1, false);

            // Both the changed and the added site must have LastChanged set.
            Assert.Equal("2", KData.XScaler("SELECT Count(*) FROM KSite WHERE STDOMAIN IN ('changed.test','added.test') AND LastChanged IS NOT NULL", ""));
            Assert.Equal("note", KData.GetFld("KSite", "SiteNote", "STDOMAIN", "changed.test"));
            Assert.Equal("CX", KData.XScaler("SELECT CUSTID FROM KCust WHERE CUSTID='CX'", ""));
        }

        [Fact]
        public void SignInPasswordIsStoredEncryptedAndDecryptsBack()
        {
            Db();
            KPrompt.Silent();
            // Sets the main window, the current domain and the user before the sign-in for
            // signin.test is stored.
            KBFMisc.AppWindow = new frmBrowser();
            KBFConn.CurDomain = "signin.test";
            KBFConn.fCur.CurUser = "ADMIN";
            KBFConn.UpdateLoginInfo("signin.test", "me", "s3cret Pw!", "http://signin.test/login", 2);
            ArrayList ids, pwds;
            // The connection is closed before and after GetUInfo.
            KBFConn.ConnClose();
            KBFConn.GetUInfo(out ids, out pwds, "");
            KBFConn.ConnClose();
            KPrompt.Talk();

            Assert.Equal("me", ids[0]);
            // The stored password differs from the plain text but decrypts back to it, and an
            // empty password encrypts to an empty string.
            Assert.NotEqual("s3cret Pw!", pwds[0]);
            Assert.Equal("s3cret Pw!", KCrypt.DecrPwd((string)pwds[0]));
            Assert.Equal("", KCrypt.EncrPwd(""));
        }
    }
}
